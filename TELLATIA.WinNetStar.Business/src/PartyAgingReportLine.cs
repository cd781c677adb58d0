/*
 * Holds one row of an aging report as an editable CSLA child object and moves it to and from the
 * database. A parent loads it through GetPartyAgingReportLine, which fills the key, party,
 * document, date and amount fields from a SafeDataReader and marks it clean.
 * NewPartyAgingReportLine gives an empty new line instead. Setters check write permission, store a
 * value only when it differs, and flag the object dirty. Insert and Update test that flag before
 * calling their stored procedures on the connection the caller passes. DeleteSelf removes a stored
 * row and turns the object back into a new one.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// One open document of a customer or supplier aging report (item of PartyAgingReport): its
    /// party, dates, original and remaining amounts, and the aging buckets the report fills from
    /// the remaining amount. Saved with AddPartyAgingReportLine, UpdatePartyAgingReportLine and
    /// DeletePartyAgingReportLine.
    /// </summary>
    [Serializable()]
    public class PartyAgingReportLine : BusinessBase<PartyAgingReportLine>
    {
        #region Business Methods

        /// <summary>
        /// Database identity of the row and the value GetIdValue returns. It stays zero on a new
        /// line until Insert reads the real value back from the output parameter.
        /// </summary>
        private int _id;
        private int _partyID;
        private string _documentType = string.Empty;
        private int _documentReferenceID;
        /// <summary>
        /// SmartDate(false) makes an empty date count as the latest possible date rather than the
        /// earliest. Fetch passes the same EmptyIsMin flag, so loaded dates keep that rule.
        /// </summary>
        private SmartDate _documentDate = new SmartDate(false);
        private SmartDate _dueDate = new SmartDate(false);
        private string _locationName = string.Empty;
        private decimal _originalAmount;
        private decimal _remainingAmount;
        /// <summary>
        /// The eight bucket fields start at zero on every new or loaded line and change only
        /// through their setters. AddParameters sends all eight with each Insert or Update.
        /// </summary>
        private decimal _bucketCurrent;
        private decimal _bucket30;
        private decimal _bucket60;
        private decimal _bucket90;
        private decimal _bucket120;
        private decimal _bucket150;
        private decimal _bucket180;
        private decimal _bucket180Plus;

        /// <summary>
        /// Joins the description of each broken rule, each one followed by a newline. For example,
        /// two broken rules give two lines, and nothing broken gives an empty string.
        /// </summary>
        public string BrokenRules
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (BrokenRule b in this.BrokenRulesCollection)
                {
                    sb.Append(b.Description + Environment.NewLine);
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// Marks ID as the key and identity column for data-binding designers. It has no setter
        /// because only Fetch and Insert assign it.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int ID
        {
            get
            {
                // The true argument makes a denied read throw instead of returning false, so a
                // caller never gets the value without permission.
                CanReadProperty("ID", true);
                return _id;
            }
        }

        public int PartyID
        {
            get
            {
                CanReadProperty("PartyID", true);
                return _partyID;
            }
            set
            {
                CanWriteProperty("PartyID", true);
                // Assigning the current value is ignored, so the object stays clean and no change
                // notification fires. A different value goes through PropertyHasChanged, which
                // flags the object dirty so the next save sends it.
                if (!_partyID.Equals(value))
                {
                    _partyID = value;
                    PropertyHasChanged("PartyID");
                }
            }
        }

        public string DocumentType
        {
            get
            {
                CanReadProperty("DocumentType", true);
                return _documentType;
            }
            set
            {
                CanWriteProperty("DocumentType", true);
                // Null is stored as an empty string, so the field never holds null and the Equals
                // call below cannot throw.
                if (value == null) value = string.Empty;
                if (!_documentType.Equals(value))
                {
                    _documentType = value;
                    PropertyHasChanged("DocumentType");
                }
            }
        }

        public int DocumentReferenceID
        {
            get
            {
                CanReadProperty("DocumentReferenceID", true);
                return _documentReferenceID;
            }
            set
            {
                CanWriteProperty("DocumentReferenceID", true);
                if (!_documentReferenceID.Equals(value))
                {
                    _documentReferenceID = value;
                    PropertyHasChanged("DocumentReferenceID");
                }
            }
        }

        public DateTime DocumentDate
        {
            get
            {
                CanReadProperty("DocumentDate", true);
                return _documentDate.Date;
            }
            set
            {
                CanWriteProperty("DocumentDate", true);
                // The SmartDate is replaced only when the date differs, so setting the current
                // date leaves the object clean.
                if (!_documentDate.Date.Equals(value))
                {
                    _documentDate = new SmartDate(value);
                    PropertyHasChanged("DocumentDate");
                }
            }
        }

        public string DocumentDateString
        {
            get
            {
                CanReadProperty("DocumentDateString", true);
                // Returns the text form of the same SmartDate that DocumentDate reads, so the two
                // properties always agree. An empty date gives empty text.
                return _documentDate.Text;
            }
            set
            {
                CanWriteProperty("DocumentDateString", true);
                if (value == null) value = string.Empty;
                if (!_documentDate.Equals(value))
                {
                    // Setting Text parses the string into the stored field itself. The date and
                    // string properties therefore share one value.
                    _documentDate.Text = value;
                    PropertyHasChanged("DocumentDateString");
                }
            }
        }

        public DateTime DueDate
        {
            get
            {
                CanReadProperty("DueDate", true);
                return _dueDate.Date;
            }
            set
            {
                CanWriteProperty("DueDate", true);
                if (!_dueDate.Date.Equals(value))
                {
                    _dueDate = new SmartDate(value);
                    PropertyHasChanged("DueDate");
                }
            }
        }

        public string DueDateString
        {
            get
            {
                CanReadProperty("DueDateString", true);
                return _dueDate.Text;
            }
            set
            {
                CanWriteProperty("DueDateString", true);
                if (value == null) value = string.Empty;
                if (!_dueDate.Equals(value))
                {
                    _dueDate.Text = value;
                    PropertyHasChanged("DueDateString");
                }
            }
        }

        public string LocationName
        {
            get
            {
                CanReadProperty("LocationName", true);
                return _locationName;
            }
            set
            {
                CanWriteProperty("LocationName", true);
                if (value == null) value = string.Empty;
                if (!_locationName.Equals(value))
                {
                    _locationName = value;
                    PropertyHasChanged("LocationName");
                }
            }
        }

        public decimal OriginalAmount
        {
            get
            {
                CanReadProperty("OriginalAmount", true);
                return _originalAmount;
            }
            set
            {
                CanWriteProperty("OriginalAmount", true);
                if (!_originalAmount.Equals(value))
                {
                    _originalAmount = value;
                    PropertyHasChanged("OriginalAmount");
                }
            }
        }

        public decimal RemainingAmount
        {
            get
            {
                CanReadProperty("RemainingAmount", true);
                return _remainingAmount;
            }
            set
            {
                CanWriteProperty("RemainingAmount", true);
                if (!_remainingAmount.Equals(value))
                {
                    _remainingAmount = value;
                    PropertyHasChanged("RemainingAmount");
                }
            }
        }

        public decimal BucketCurrent
        {
            get
            {
                CanReadProperty("BucketCurrent", true);
                return _bucketCurrent;
            }
            set
            {
                CanWriteProperty("BucketCurrent", true);
                if (!_bucketCurrent.Equals(value))
                {
                    _bucketCurrent = value;
                    PropertyHasChanged("BucketCurrent");
                }
            }
        }

        public decimal Bucket30
        {
            get
            {
                CanReadProperty("Bucket30", true);
                return _bucket30;
            }
            set
            {
                CanWriteProperty("Bucket30", true);
                if (!_bucket30.Equals(value))
                {
                    _bucket30 = value;
                    PropertyHasChanged("Bucket30");
                }
            }
        }

        public decimal Bucket60
        {
            get
            {
                CanReadProperty("Bucket60", true);
                return _bucket60;
            }
            set
            {
                CanWriteProperty("Bucket60", true);
                if (!_bucket60.Equals(value))
                {
                    _bucket60 = value;
                    PropertyHasChanged("Bucket60");
                }
            }
        }

        public decimal Bucket90
        {
            get
            {
                CanReadProperty("Bucket90", true);
                return _bucket90;
            }
            set
            {
                CanWriteProperty("Bucket90", true);
                if (!_bucket90.Equals(value))
                {
                    _bucket90 = value;
                    PropertyHasChanged("Bucket90");
                }
            }
        }

        public decimal Bucket120
        {
            get
            {
                CanReadProperty("Bucket120", true);
                return _bucket120;
            }
            set
            {
                CanWriteProperty("Bucket120", true);
                if (!_bucket120.Equals(value))
                {
                    _bucket120 = value;
                    PropertyHasChanged("Bucket120");
                }
            }
        }

        public decimal Bucket150
        {
            get
            {
                CanReadProperty("Bucket150", true);
                return _bucket150;
            }
            set
            {
                CanWriteProperty("Bucket150", true);
                if (!_bucket150.Equals(value))
                {
                    _bucket150 = value;
                    PropertyHasChanged("Bucket150");
                }
            }
        }

        public decimal Bucket180
        {
            get
            {
                CanReadProperty("Bucket180", true);
                return _bucket180;
            }
            set
            {
                CanWriteProperty("Bucket180", true);
                if (!_bucket180.Equals(value))
                {
                    _bucket180 = value;
                    PropertyHasChanged("Bucket180");
                }
            }
        }

        public decimal Bucket180Plus
        {
            get
            {
                CanReadProperty("Bucket180Plus", true);
                return _bucket180Plus;
            }
            set
            {
                CanWriteProperty("Bucket180Plus", true);
                if (!_bucket180Plus.Equals(value))
                {
                    _bucket180Plus = value;
                    PropertyHasChanged("Bucket180Plus");
                }
            }
        }

        /// <summary>
        /// The base class compares objects by this value. Every line not yet inserted returns zero.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion

        #region Validation Rules

        /// <summary>
        /// No rules are registered, so the CheckRules calls in the constructor and in Fetch find
        /// nothing broken in this class.
        /// </summary>
        protected override void AddBusinessRules()
        {
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Internal, so only code in this assembly, such as the owning report, can create lines.
        /// </summary>
        internal static PartyAgingReportLine NewPartyAgingReportLine()
        {
            return new PartyAgingReportLine();
        }

        internal static PartyAgingReportLine GetPartyAgingReportLine(SafeDataReader dr)
        {
            return new PartyAgingReportLine(dr);
        }

        /// <summary>
        /// A freshly constructed object is both new and dirty, so its first save goes through
        /// Insert.
        /// </summary>
        private PartyAgingReportLine()
        {
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        private PartyAgingReportLine(SafeDataReader dr)
        {
            // Marked as a child before loading, so the base class treats it as saved through its
            // parent rather than on its own.
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// The buckets are not read: the report fills them after loading.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            // These column names must match the reader's result set. Location_Name differs from
            // the property name and is also the stored procedure parameter name.
            _id = dr.GetInt32("ID");
            _partyID = dr.GetInt32("PartyID");
            _documentType = dr.GetString("DocumentType");
            _documentReferenceID = dr.GetInt32("DocumentReferenceID");
            // GetSmartDate turns a database null into an empty date that follows the field's
            // EmptyIsMin rule.
            _documentDate = dr.GetSmartDate("DocumentDate", _documentDate.EmptyIsMin);
            _dueDate = dr.GetSmartDate("DueDate", _dueDate.EmptyIsMin);
            _locationName = dr.GetString("Location_Name");
            _originalAmount = dr.GetDecimal("OriginalAmount");
            _remainingAmount = dr.GetDecimal("RemainingAmount");
            // MarkOld clears the new and dirty flags, so an unchanged loaded line is skipped by
            // Insert and Update.
            MarkOld();
            ValidationRules.CheckRules();
        }

        internal void Insert(SqlConnection cn)
        {
            // A clean line costs no database call.
            if (!IsDirty) return;

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                // A timeout of zero lets the procedure run with no time limit.
                cm.CommandTimeout = 0;
                cm.CommandText = "AddPartyAgingReportLine";
                AddParameters(cm);
                // The current _id only seeds the output parameter; the procedure's value replaces
                // it. For example, a new line with ID 0 might come back as 57. The int cast throws
                // InvalidCastException if the output is null.
                cm.Parameters.AddWithValue("@NewID", _id);
                cm.Parameters["@NewID"].Direction = ParameterDirection.Output;
                cm.ExecuteNonQuery();
                _id = (int)cm.Parameters["@NewID"].Value;
            }
            // After MarkOld the line counts as stored, so its next save goes through Update.
            MarkOld();
        }

        internal void Update(SqlConnection cn)
        {
            if (!IsDirty) return;

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdatePartyAgingReportLine";
                // Stored procedure parameters bind by name, so adding @ID before the shared
                // parameters does not matter for order.
                cm.Parameters.AddWithValue("@ID", _id);
                AddParameters(cm);
                cm.ExecuteNonQuery();
            }
            MarkOld();
        }

        /// <summary>
        /// Shared by Insert and Update, so both procedures receive the same sixteen values. DBValue
        /// sends an empty date as DBNull rather than as a sentinel date.
        /// </summary>
        private void AddParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@PartyID", _partyID);
            cm.Parameters.AddWithValue("@DocumentType", _documentType);
            cm.Parameters.AddWithValue("@DocumentReferenceID", _documentReferenceID);
            cm.Parameters.AddWithValue("@DocumentDate", _documentDate.DBValue);
            cm.Parameters.AddWithValue("@DueDate", _dueDate.DBValue);
            cm.Parameters.AddWithValue("@Location_Name", _locationName);
            cm.Parameters.AddWithValue("@OriginalAmount", _originalAmount);
            cm.Parameters.AddWithValue("@RemainingAmount", _remainingAmount);
            cm.Parameters.AddWithValue("@BucketCurrent", _bucketCurrent);
            cm.Parameters.AddWithValue("@Bucket30", _bucket30);
            cm.Parameters.AddWithValue("@Bucket60", _bucket60);
            cm.Parameters.AddWithValue("@Bucket90", _bucket90);
            cm.Parameters.AddWithValue("@Bucket120", _bucket120);
            cm.Parameters.AddWithValue("@Bucket150", _bucket150);
            cm.Parameters.AddWithValue("@Bucket180", _bucket180);
            cm.Parameters.AddWithValue("@Bucket180Plus", _bucket180Plus);
        }

        internal void DeleteSelf(SqlConnection cn)
        {
            // A line that was never stored has no row to delete, so no command is sent.
            if (IsNew) return;

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeletePartyAgingReportLine";
                cm.Parameters.AddWithValue("@ID", _id);
                cm.ExecuteNonQuery();
            }
            // MarkNew resets the object to unsaved, so saving it again would insert a fresh row
            // with a new ID.
            MarkNew();
        }

        #endregion
    }
}
