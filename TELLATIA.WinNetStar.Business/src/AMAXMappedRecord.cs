/*
 * Holds one AMAX mapping record (a location and pricebook paired with an AMAX source code, plus
 * audit and flag fields) as a CSLA child object that a parent list loads and saves. Records enter
 * through two factories: one builds an empty record, the other reads a row from a SafeDataReader
 * and marks it old. The parent passes in an open SqlConnection and calls Insert, Update or
 * DeleteSelf, each of which runs a stored procedure using the current field values. Property
 * setters go through CSLA read/write checks and mark the object dirty only when a value actually
 * changes.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Text;
using Csla;
using Csla.Core;
using Csla.Validation;
using Csla.Data;


namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class AMAXMappedRecord : BusinessBase<AMAXMappedRecord>
    {
        int _databaseId;
        int _locationId;
        int _pricebookId;
        string _pricebookCode = string.Empty;
        string _aMAXSrcCode = string.Empty;
        string _lastModifiedBy = string.Empty;
        /// <summary>
        /// A new record starts with today's date, so LastModifiedDateString passes its required
        /// rule without being set.
        /// </summary>
        SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);
        bool _disableUpload;
        bool _inactive;

        /// <summary>
        /// Marks DatabaseId as the key (not an identity) for data-binding tools; it has no setter
        /// and changes only in FetchObject or from the insert's output parameter.
        /// </summary>
        [DataObjectField(true, false)]
        public int DatabaseId
        {
            get
            {
                CanReadProperty("DatabaseId", true);
                return _databaseId;
            }
        }

        public int LocationId
        {
            get
            {
                CanReadProperty("LocationId", true);
                return _locationId;
            }
            set
            {
                // Setter pattern used throughout: check write access, then assign and call
                // PropertyHasChanged only on a real change, which marks the object dirty and
                // reruns rules for that property.
                CanWriteProperty("LocationId", true);
                if (!_locationId.Equals(value))
                {
                    _locationId = value;
                    PropertyHasChanged("LocationId");
                }
            }
        }

        public int PricebookId
        {
            get
            {
                CanReadProperty("PricebookId", true);
                return _pricebookId;
            }
            set
            {
                CanWriteProperty("PricebookId", true);
                if (!_pricebookId.Equals(value))
                {
                    _pricebookId = value;
                    PropertyHasChanged("PricebookId");
                }
            }
        }

        public string PricebookCode
        {
            get
            {
                CanReadProperty("PricebookCode", true);
                return _pricebookCode;
            }
            set 
            {
                CanWriteProperty("PricebookCode", true);
                // Null becomes empty so the field never holds null and the Equals call below
                // cannot throw.
                if (value == null)
                    value = string.Empty;
                if (!(_pricebookCode.Equals(value)))
                {
                    _pricebookCode = value;
                    PropertyHasChanged("PricebookCode");
                }
            }
        }

        public string AMAXSrcCode
        {
            get
            {
                CanReadProperty("AMAXSrcCode", true);
                return _aMAXSrcCode;
            }
            set
            {
                CanWriteProperty("AMAXSrcCode", true);
                if (value == null)
                    value = string.Empty;
                if (!_aMAXSrcCode.Equals(value))
                {
                    _aMAXSrcCode = value;
                    PropertyHasChanged("AMAXSrcCode");
                }
            }
        }

        public string LastModifiedBy
        {
            get
            {
                CanReadProperty("LastModifiedBy", true);
                return _lastModifiedBy;
            }
            set
            {
                CanWriteProperty("LastModifiedBy", true);
                if (value == null)
                    value = string.Empty;
                if (!_lastModifiedBy.Equals(value))
                {
                    _lastModifiedBy = value;
                    PropertyHasChanged("LastModifiedBy");
                }
            }
        }
        
        public DateTime LastModifiedDate
        {
            get
            {
                CanReadProperty("LastModifiedDate", true);
                return _lastModifiedDate.Date;
            }
        }

        public string LastModifiedDateString
        {
            get
            {
                CanReadProperty("LastModifiedDateString", true);
                return _lastModifiedDate.Text;
            }
            set
            {
                CanWriteProperty("LastModifiedDateString", true);
                if (value == null)
                    value = string.Empty;
                // Comparing before assigning means setting the same text again does not mark the
                // record dirty.
                if (!_lastModifiedDate.Equals((object)value))
                {
                    // Assigning Text makes SmartDate parse the string, so Date and DBValue reflect
                    // the new value.
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }
        
        public bool DisableUpload
        {
            get
            {
                CanReadProperty("DisableUpload", true);
                return _disableUpload;
            }
            set
            {
                CanWriteProperty("DisableUpload", true);
                if (!_disableUpload.Equals(value))
                {
                    _disableUpload = value;
                    PropertyHasChanged("DisableUpload");
                }
            }
        }
        
        public bool Inactive
        {
            get
            {
                CanReadProperty("Inactive", true);
                return _inactive;
            }
            set
            {
                CanWriteProperty("Inactive", true);
                if (!_inactive.Equals(value))
                {
                    _inactive = value;
                    PropertyHasChanged("Inactive");
                }
            }
        }
        
        /// <summary>
        /// Returns DatabaseId as the identity CSLA uses to tell records apart; it stays 0 for every
        /// unsaved record.
        /// </summary>
        protected override object GetIdValue()
        {
            return _databaseId;
        }

        private void AddCustomRules()
        {
        }
        
        /// <summary>
        /// Example: an AMAXSrcCode of 11 characters breaks the max-length rule, and a new record
        /// with LastModifiedBy still empty is invalid until it is set.
        /// </summary>
        private void AddCommonRules()
        {
            ValidationRules.AddRule(CommonRules.StringRequired, "AMAXSrcCode");
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("AMAXSrcCode", 10));
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
        }

        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        /// <summary>
        /// Is the current user authorized to change
        /// this object's data?
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }
        
        internal static AMAXMappedRecord NewAMAXMappedRecord()
        {
            return new AMAXMappedRecord();
        }

        internal static AMAXMappedRecord GetAMAXMappedRecord(SafeDataReader dr)
        {
            return new AMAXMappedRecord(dr);
        }
        
        #region Construction

        /// <summary>
        /// Checking rules at creation makes a new record report its broken required fields right
        /// away; MarkAsChild ties saving to the parent list.
        /// </summary>
        private AMAXMappedRecord()
        {
            // Use factory methods and do not use direct creation.
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        private AMAXMappedRecord(SafeDataReader dr)
        {
            MarkAsChild();
            // MarkAsChild comes before Fetch so the loaded record is a child before it is marked
            // old.
            Fetch(dr);
        }
        #endregion
        
        #region Data Access (Fetch)

        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            // Marking the record old after loading clears IsNew and IsDirty, so an untouched
            // record is skipped by Update.
            MarkOld();
            // Rules are rechecked only after the fields are filled, so broken rules describe the
            // loaded data and not the defaults.
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            _databaseId = dr.GetInt32("Database_ID");
            _locationId = dr.GetInt32("Location_ID");
            _pricebookId = dr.GetInt32("PriceBook_ID");
            _pricebookCode = dr.GetString("Code");
            _aMAXSrcCode = dr.GetString("AMAXSrcCode");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // The current value's EmptyIsMin setting is passed along, so an empty database date is
            // read the same way as the default.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            _disableUpload = dr.GetBoolean("DisableUpload");
            _inactive = dr.GetBoolean("Inactive");
        }
        
        private void FetchChildren(SafeDataReader dr)
        {
        }
        #endregion
        
        #region Data Access (Insert, Update, Delete)

        /// <summary>
        /// Records with no pending changes are skipped. After the insert, MarkOld makes the next
        /// save go through Update rather than inserting again.
        /// </summary>
        internal void Insert(SqlConnection cn)
        {
            if (!IsDirty)
                return;
            
            ExecuteInsert(cn);
            MarkOld();
            UpdateChildren(cn);
        }

        private void ExecuteInsert(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "AddAMAXMappedRecord";
                AddInsertParameters(cm);
                cm.ExecuteNonQuery();
                // The procedure returns the new key through the output parameter, and it becomes
                // this record's DatabaseId and identity.
                _databaseId = (int)cm.Parameters["@NewDatabaseID"].Value;
            }
        }
        
        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Location_ID", _locationId);
            cm.Parameters.AddWithValue("@PriceBook_ID", _pricebookId);
            cm.Parameters.AddWithValue("@AMAXSrcCode", _aMAXSrcCode);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@DisableUpload", _disableUpload);
            cm.Parameters.AddWithValue("@Inactive", _inactive);
            // The current DatabaseId (0 for a new record) is passed only to create the parameter;
            // the direction change below turns it into an output.
            cm.Parameters.AddWithValue("@NewDatabaseID", _databaseId);
            cm.Parameters["@NewDatabaseID"].Direction = System.Data.ParameterDirection.Output;
        }
        
        internal void Update(SqlConnection cn)
        {
            if (!IsDirty)
                return;
            
            // The object is saved and then marked old, so a second Update with no further changes
            // does nothing.
            if (base.IsDirty)
            {
                ExecuteUpdate(cn);
                MarkOld();
            }
            UpdateChildren(cn);
        }
        
        private void ExecuteUpdate(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "UpdateAMAXMappedRecord";
                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
            }
        }
        
        private void AddUpdateParameters(SqlCommand cm)
        {
            // DatabaseId selects the row to change; the other values overwrite its columns.
            cm.Parameters.AddWithValue("@Database_ID", _databaseId);
            cm.Parameters.AddWithValue("@Location_ID", _locationId);
            cm.Parameters.AddWithValue("@PriceBook_ID", _pricebookId);
            cm.Parameters.AddWithValue("@AMAXSrcCode", _aMAXSrcCode);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@DisableUpload", _disableUpload);
            cm.Parameters.AddWithValue("@Inactive", _inactive);
        }
        
        private void UpdateChildren(SqlConnection cn)
        {
        }

        internal void DeleteSelf(SqlConnection cn)
        {
            if (!IsDirty)
                return;
            
            // if we're new then don't update.
            if (this.IsNew)
                return;

            ExecuteDelete(cn);
            // Once the row is removed, the record is marked new because it no longer has a stored
            // counterpart.
            MarkNew();
        }

        private void ExecuteDelete(SqlConnection cn)
        {
          using (var cm = cn.CreateCommand())
          {
            cm.CommandType = System.Data.CommandType.StoredProcedure;
            cm.CommandText = "DeleteAMAXMappedRecord";
            // Only the key is sent; the procedure needs no other field to find the row.
            cm.Parameters.AddWithValue("@Database_ID", _databaseId);
            cm.ExecuteNonQuery();
          }
        }

        #endregion
    }
}
