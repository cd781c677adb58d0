// Stand-in for the CSLA framework (see Core.cs): a date that may be empty, and a data reader that
// reads database nulls as empty values.
using System;
using System.Data;

namespace Csla
{
    /// <summary>
    /// A date that may be empty. An empty date holds DateTime.MinValue when EmptyIsMin, else
    /// DateTime.MaxValue; its Text is "" and its DBValue is DBNull.
    /// </summary>
    [Serializable]
    public struct SmartDate : IComparable
    {
        private DateTime _date;
        // Stored inverted so that default(SmartDate) is an empty date with EmptyIsMin.
        private bool _emptyIsMax;

        public SmartDate(bool emptyIsMin)
        {
            _emptyIsMax = !emptyIsMin;
            _date = emptyIsMin ? DateTime.MinValue : DateTime.MaxValue;
        }

        public SmartDate(DateTime value)
            : this(value, true)
        {
        }

        public SmartDate(DateTime value, bool emptyIsMin)
        {
            _emptyIsMax = !emptyIsMin;
            _date = value;
        }

        public SmartDate(string value)
            : this(true)
        {
            Text = value;
        }

        public bool EmptyIsMin
        {
            get { return !_emptyIsMax; }
        }

        public DateTime Date
        {
            get { return _date; }
            set { _date = value; }
        }

        public bool IsEmpty
        {
            get { return _date == (EmptyIsMin ? DateTime.MinValue : DateTime.MaxValue); }
        }

        /// <summary>The short date, or "" when empty. Setting "" empties the date; other text is parsed.</summary>
        public string Text
        {
            get { return IsEmpty ? string.Empty : _date.ToString("d"); }
            set
            {
                // Non-empty text goes straight to DateTime.Parse in this stub, which throws on
                // text it cannot read; CSLA's SmartDate also accepts shortcut strings, such as "t"
                // for today, before it parses.
                if (string.IsNullOrEmpty(value) || value.Trim().Length == 0)
                    _date = EmptyIsMin ? DateTime.MinValue : DateTime.MaxValue;
                else
                    _date = DateTime.Parse(value);
            }
        }

        public object DBValue
        {
            get { return IsEmpty ? (object)DBNull.Value : _date; }
        }

        public override string ToString()
        {
            return Text;
        }

        public bool Equals(SmartDate other)
        {
            if (IsEmpty || other.IsEmpty)
                return IsEmpty && other.IsEmpty;
            return _date.Equals(other._date);
        }

        /// <summary>Equal to a SmartDate or DateTime of the same date, or to a string of the same Text.</summary>
        public override bool Equals(object obj)
        {
            if (obj is SmartDate)
                return Equals((SmartDate)obj);
            if (obj is DateTime)
                return Equals(new SmartDate((DateTime)obj, EmptyIsMin));
            string text = obj as string;
            if (text != null)
                return Text == text;
            return false;
        }

        public override int GetHashCode()
        {
            return _date.GetHashCode();
        }

        public int CompareTo(object obj)
        {
            if (obj is SmartDate)
                return _date.CompareTo(((SmartDate)obj)._date);
            return _date.CompareTo(obj);
        }

        public static implicit operator SmartDate(DateTime dateValue)
        {
            return new SmartDate(dateValue);
        }

        public static implicit operator SmartDate(DateTime? dateValue)
        {
            return dateValue.HasValue ? new SmartDate(dateValue.Value) : new SmartDate(true);
        }

        public static implicit operator DateTime(SmartDate obj)
        {
            return obj.Date;
        }

        public static bool operator ==(SmartDate obj1, SmartDate obj2)
        {
            return obj1.Equals(obj2);
        }

        public static bool operator !=(SmartDate obj1, SmartDate obj2)
        {
            return !obj1.Equals(obj2);
        }

        public static bool operator ==(SmartDate obj1, DateTime obj2)
        {
            return obj1.Equals((object)obj2);
        }

        public static bool operator !=(SmartDate obj1, DateTime obj2)
        {
            return !obj1.Equals((object)obj2);
        }

        public static bool operator <(SmartDate obj1, SmartDate obj2)
        {
            return obj1._date < obj2._date;
        }

        public static bool operator >(SmartDate obj1, SmartDate obj2)
        {
            return obj1._date > obj2._date;
        }
    }
}

namespace Csla.Data
{
    /// <summary>Reads columns by name, giving empty values (0, "", false, MinValue, empty date) for nulls.</summary>
    public class SafeDataReader : IDisposable
    {
        private readonly IDataReader _dataReader;

        /// <summary>
        /// This stub wraps only IDisposable and the members shown. CSLA's SafeDataReader implements
        /// IDataReader, so it can be passed wherever a data reader is expected, and it also offers
        /// getters by ordinal.
        /// </summary>
        public SafeDataReader(IDataReader dataReader)
        {
            _dataReader = dataReader;
        }

        private bool IsNull(string name, out int ordinal)
        {
            ordinal = _dataReader.GetOrdinal(name);
            return _dataReader.IsDBNull(ordinal);
        }

        public bool Read()
        {
            return _dataReader.Read();
        }

        public bool NextResult()
        {
            return _dataReader.NextResult();
        }

        public int FieldCount
        {
            get { return _dataReader.FieldCount; }
        }

        public DataTable GetSchemaTable()
        {
            return _dataReader.GetSchemaTable();
        }

        public string GetString(string name)
        {
            int i;
            return IsNull(name, out i) ? string.Empty : _dataReader.GetString(i);
        }

        public int GetInt32(string name)
        {
            int i;
            // In this stub, a column of any convertible type goes through Convert. CSLA's
            // SafeDataReader calls the reader's typed getter instead, which throws when the column
            // holds another type. The same difference applies to GetInt16, GetDecimal, GetDouble
            // and GetBoolean below.
            return IsNull(name, out i) ? 0 : Convert.ToInt32(_dataReader.GetValue(i));
        }

        public short GetInt16(string name)
        {
            int i;
            return IsNull(name, out i) ? (short)0 : Convert.ToInt16(_dataReader.GetValue(i));
        }

        public decimal GetDecimal(string name)
        {
            int i;
            return IsNull(name, out i) ? 0m : Convert.ToDecimal(_dataReader.GetValue(i));
        }

        public double GetDouble(string name)
        {
            int i;
            return IsNull(name, out i) ? 0d : Convert.ToDouble(_dataReader.GetValue(i));
        }

        public bool GetBoolean(string name)
        {
            int i;
            return IsNull(name, out i) ? false : Convert.ToBoolean(_dataReader.GetValue(i));
        }

        public Guid GetGuid(string name)
        {
            int i;
            return IsNull(name, out i) ? Guid.Empty : _dataReader.GetGuid(i);
        }

        public virtual DateTime GetDateTime(string name)
        {
            int i;
            return IsNull(name, out i) ? DateTime.MinValue : _dataReader.GetDateTime(i);
        }

        public SmartDate GetSmartDate(string name)
        {
            return GetSmartDate(name, true);
        }

        public SmartDate GetSmartDate(string name, bool minIsEmpty)
        {
            int i;
            return IsNull(name, out i) ? new SmartDate(minIsEmpty) : new SmartDate(_dataReader.GetDateTime(i), minIsEmpty);
        }

        /// <summary>The column's value, or null for a database null.</summary>
        public object this[string name]
        {
            get
            {
                object value = _dataReader[name];
                return value is DBNull ? null : value;
            }
        }

        public virtual object this[int i]
        {
            get
            {
                object value = _dataReader[i];
                return value is DBNull ? null : value;
            }
        }

        public void Dispose()
        {
            _dataReader.Dispose();
        }
    }
}
