/*
 * Represents one editable line of a tax calculation: tax name, section, description, priority, and
 * current and year-to-date amounts and hours. Both constructors call MarkAsChild, so the object is
 * persisted through a TaxCalculationDetails parent, which passes an open SqlConnection to Insert,
 * Update or DeleteSelf. Loading comes from a reader positioned on a row via
 * GetTaxCalculationDetail, after which the object is marked old and its length rules are checked.
 * Saving runs the Add, Update or Delete stored procedures and maps empty strings and zero numbers
 * to database NULL.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()] 
    public class TaxCalculationDetail : BusinessBase<TaxCalculationDetail>
    {
        private int _id;
        private string _taxName = string.Empty;
        private string _sectionName = string.Empty;
        private string _itemDescription = string.Empty;
        private decimal _amountCurrent;
        private int _priority;
        private decimal _amountYTD;
        private decimal _hoursCurrent;
        private decimal _hoursYTD;

        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        { get { return _id; }
        }

        public string TaxName
        {
            get { return _taxName; }
            set
            {
                // A null assignment is stored as an empty string, so the field never holds null
                // and the Equals call below cannot throw.
                if (value == null) value = string.Empty;
                if (!_taxName.Equals(value))
                {
                    _taxName = value;
                    // Reached only when the text really changes, so assigning the same value does
                    // not mark the object dirty or rerun its rules.
                    PropertyHasChanged("TaxName");
                }
            }
        }

        public string SectionName
        {
            get { return _sectionName; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_sectionName.Equals(value))
                {
                    _sectionName = value;
                    PropertyHasChanged("SectionName");
                }
            }
        }

        public string ItemDescription
        {
            get { return _itemDescription; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_itemDescription.Equals(value))
                {
                    _itemDescription = value;
                    PropertyHasChanged("ItemDescription");
                }
            }
        }

        public decimal AmountCurrent
        {
            get { return _amountCurrent; }
            set
            {
                // Decimal comparison is by value, so setting 1.00 over a stored 1.0 counts as no
                // change and leaves the object clean.
                if (!_amountCurrent.Equals(value))
                {
                    _amountCurrent = value;
                    PropertyHasChanged("AmountCurrent");
                }
            }
        }

        public int Priority
        {
            get { return _priority; }
            set
            {
                if (!_priority.Equals(value))
                {
                    _priority = value;
                    PropertyHasChanged("Priority");
                }
            }
        }

        public decimal AmountYTD
        {
            get { return _amountYTD; }
            set
            {
                if (!_amountYTD.Equals(value))
                {
                    _amountYTD = value;
                    PropertyHasChanged("AmountYTD");
                }
            }
        }

        public decimal HoursCurrent
        {
            get { return _hoursCurrent; }
            set
            {
                if (!_hoursCurrent.Equals(value))
                {
                    _hoursCurrent = value;
                    PropertyHasChanged("HoursCurrent");
                }
            }
        }

        public decimal HoursYTD
        {
            get { return _hoursYTD; }
            set
            {
                if (!_hoursYTD.Equals(value))
                {
                    _hoursYTD = value;
                    PropertyHasChanged("HoursYTD");
                }
            }
        }

        override protected object GetIdValue()
        {
          return _id;
        }
        
        private void AddCustomRules()
        {
            
        }

        private void AddCommonRules()
        {
            // The limits are 255, 50 and 100 characters. A longer value is still stored, but it
            // breaks the rule until it is shortened.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("TaxName", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("SectionName", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ItemDescription", 100));
        }

        /// <summary>
        /// CSLA calls this to register the rules for the type. The actual checks run in the
        /// constructors and in Fetch.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        /// <summary>
        /// Used for a brand-new line. Rules are checked immediately so the object's validity is
        /// known before any edit, and MarkAsChild ties saving to the parent.
        /// </summary>
        private TaxCalculationDetail()
        { /* require use of factory method */
            ValidationRules.CheckRules();
            MarkAsChild();
        }
        
        internal static TaxCalculationDetail NewTaxCalculationDetail()
        {
            return new TaxCalculationDetail();
        }

        internal static TaxCalculationDetail GetTaxCalculationDetail(SafeDataReader dr)
        {
            return new TaxCalculationDetail(dr);
        }
         
        private TaxCalculationDetail(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        private void Fetch(SafeDataReader dr)
        {  
            // Value properties
            FetchObject(dr);
            // The loaded values match the database, so MarkOld clears the new and dirty state.
            // Without it the object would still report itself as new and changed.
            MarkOld();
            // Rules run after loading, so a stored value over its limit, for example a
            // 60-character SectionName, is flagged as broken.
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            _id = dr.GetInt32("ID");
            _taxName = dr.GetString("TaxName");
            _sectionName = dr.GetString("SectionName");
            _itemDescription = dr.GetString("ItemDescription");
            _amountCurrent = dr.GetDecimal("AmountCurrent");
            _priority = dr.GetInt32("Priority");
            _amountYTD = dr.GetDecimal("AmountYTD");
            _hoursCurrent = dr.GetDecimal("HoursCurrent");
            _hoursYTD = dr.GetDecimal("HoursYTD");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        /// <summary>
        /// Unchanged objects are skipped. After the insert, MarkOld stops the object reporting
        /// itself as new, and _id already holds the key just returned.
        /// </summary>
        internal void Insert(SqlConnection cn, TaxCalculationDetails parent)
        {
            if (!IsDirty) return;

            ExecuteInsert(cn, parent);
            MarkOld();
            UpdateChildren(cn);
        }

        private void ExecuteInsert(SqlConnection cn, TaxCalculationDetails parent)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddTaxCalculationDetail";
                AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
                // The procedure returns the database-assigned key in this output parameter.
                // Storing it in _id lets later updates and deletes address the right row.
                _id = (int) cm.Parameters["@NewID"].Value;
                
            }
        }

        private void AddInsertParameters(SqlCommand cm, TaxCalculationDetails parent)
        {
            // Empty strings and zero values are sent as NULL, so a detail with AmountCurrent 0 is
            // stored with a NULL amount. SafeDataReader reads that NULL back as 0, so the value
            // still round-trips.
            if (_taxName.Length > 0)
            cm.Parameters.AddWithValue("@TaxName", _taxName);
            else cm.Parameters.AddWithValue("@TaxName", DBNull.Value); 
            if (_sectionName.Length > 0)
            cm.Parameters.AddWithValue("@SectionName", _sectionName);
            else cm.Parameters.AddWithValue("@SectionName", DBNull.Value); 
            if (_itemDescription.Length > 0)
            cm.Parameters.AddWithValue("@ItemDescription", _itemDescription);
            else cm.Parameters.AddWithValue("@ItemDescription", DBNull.Value); 
            if (!_amountCurrent.Equals(0))
             cm.Parameters.AddWithValue("@AmountCurrent", _amountCurrent);
            else cm.Parameters.AddWithValue("@AmountCurrent", DBNull.Value);
            if (!_priority.Equals(0))
             cm.Parameters.AddWithValue("@Priority", _priority);
            else cm.Parameters.AddWithValue("@Priority", DBNull.Value);
            if (!_amountYTD.Equals(0))
             cm.Parameters.AddWithValue("@AmountYTD", _amountYTD);
            else cm.Parameters.AddWithValue("@AmountYTD", DBNull.Value);
            if (!_hoursCurrent.Equals(0))
             cm.Parameters.AddWithValue("@HoursCurrent", _hoursCurrent);
            else cm.Parameters.AddWithValue("@HoursCurrent", DBNull.Value);
            if (!_hoursYTD.Equals(0))
             cm.Parameters.AddWithValue("@HoursYTD", _hoursYTD);
            else cm.Parameters.AddWithValue("@HoursYTD", DBNull.Value);
             // Declared as output so ExecuteInsert can read the new key after the call. The value
             // sent in is just the current id.
             cm.Parameters.AddWithValue("@NewID", _id).Direction = ParameterDirection.Output;

        }

        /// <summary>
        /// Does nothing for an unchanged object. Otherwise it writes every field against the
        /// existing id and clears the dirty state.
        /// </summary>
        internal void Update(SqlConnection cn, TaxCalculationDetails parent)
        {
            if (!IsDirty) return;

            if (IsDirty)
            {
                ExecuteUpdate(cn, parent);
                MarkOld();
            }
            UpdateChildren(cn);
        }

        private void ExecuteUpdate(SqlConnection cn, TaxCalculationDetails parent)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateTaxCalculationDetail";
                AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm, TaxCalculationDetails parent)
        {
            // The id set on insert or fetch identifies the row to change. The remaining parameters
            // follow the same NULL mapping as the insert.
            cm.Parameters.AddWithValue("@ID", _id); 
            if (_taxName.Length > 0)
            cm.Parameters.AddWithValue("@TaxName", _taxName);
            else cm.Parameters.AddWithValue("@TaxName", DBNull.Value);
            if (_sectionName.Length > 0)
            cm.Parameters.AddWithValue("@SectionName", _sectionName);
            else cm.Parameters.AddWithValue("@SectionName", DBNull.Value);
            if (_itemDescription.Length > 0)
            cm.Parameters.AddWithValue("@ItemDescription", _itemDescription);
            else cm.Parameters.AddWithValue("@ItemDescription", DBNull.Value);
            if (!_amountCurrent.Equals(0))
            cm.Parameters.AddWithValue("@AmountCurrent", _amountCurrent);
            else cm.Parameters.AddWithValue("@AmountCurrent", DBNull.Value);
            if (!_priority.Equals(0))
            cm.Parameters.AddWithValue("@Priority", _priority);
            else cm.Parameters.AddWithValue("@Priority", DBNull.Value);
            if (!_amountYTD.Equals(0))
            cm.Parameters.AddWithValue("@AmountYTD", _amountYTD);
            else cm.Parameters.AddWithValue("@AmountYTD", DBNull.Value);
            if (!_hoursCurrent.Equals(0))
            cm.Parameters.AddWithValue("@HoursCurrent", _hoursCurrent);
            else cm.Parameters.AddWithValue("@HoursCurrent", DBNull.Value);
            if (!_hoursYTD.Equals(0))
            cm.Parameters.AddWithValue("@HoursYTD", _hoursYTD);
            else cm.Parameters.AddWithValue("@HoursYTD", DBNull.Value);

        }

        private void UpdateChildren(SqlConnection cn)
        {
        }

        /// <summary>
        /// Returns without deleting when the object is unchanged or was never stored, since a new
        /// object has no row. After deletion, MarkNew makes it report itself as new again while
        /// keeping its old id.
        /// </summary>
        internal void DeleteSelf(SqlConnection cn)
        {
            if (!IsDirty) return;

            if (IsNew) return;
            ExecuteDelete(cn);
            MarkNew();
        }

        private void ExecuteDelete(SqlConnection cn)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteTaxCalculationDetail";
                cm.Parameters.AddWithValue("@ID", _id);
                cm.ExecuteNonQuery();
            }
        }
    }
}
