/*
 * Represents one PartSmart-to-vendor mapping row as a CSLA child object that is created and saved
 * only through the owning PartSmartMappedVendors list. Instances come from internal factories,
 * either blank or loaded from a SafeDataReader row. Property setters turn null into an empty
 * string and mark the object dirty only on a real change, and four max-length rules validate the
 * strings. The parent passes its open SqlConnection to Insert, Update or DeleteSelf, which run
 * stored procedures. Empty strings are sent as database NULL, and Insert reads the new row ID
 * back, which replaces the temporary identity used before saving.
 */
using System;
using System.Web;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Validation;
using Csla.Data;
using System.Security.Principal;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class PartSmartMappedVendor : BusinessBase<PartSmartMappedVendor>
    {
        #region Business Methods

        /// <summary>
        /// A value of 0 means the row has not been stored yet, and GetIdValue then uses _tempId
        /// instead.
        /// </summary>
        private int _id = 0;
        /// <summary>
        /// A fresh Guid is generated for each instance, so two unsaved objects still have different
        /// identity values.
        /// </summary>
        private Guid _tempId = Guid.NewGuid();
        /// <summary>
        /// The string fields start empty, not null, so the setters can call Equals and the
        /// parameter code can read Length without null checks.
        /// </summary>
        private string _partSmartOEM = string.Empty;
        private string _partSmartName = string.Empty;
        private string _priceBook = string.Empty;
        private string _oEMVendorNumber = string.Empty;
        
        /// <summary>
        /// Marks Id as the primary key and an identity column for data-source controls that inspect
        /// DataObjectField.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get
            {
                // Passing true makes CSLA throw when reading is denied, instead of returning
                // false.
                CanReadProperty("Id", true);
                return _id;
            }
        }

        public string PartSmartOEM
        {
            get
            {
                CanReadProperty("PartSmartOEM", true);
                return _partSmartOEM;
            }
            set
            {
                CanWriteProperty("PartSmartOEM", true);
                // Null is stored as empty. For example, setting null over "ABC" stores "" and
                // marks the object dirty, while setting null over "" changes nothing.
                if (value == null) value = string.Empty;
                if (!_partSmartOEM.Equals(value))
                {
                    _partSmartOEM = value;
                    // PropertyHasChanged marks the object dirty, re-checks the rules for this
                    // property and raises the change notification.
                    PropertyHasChanged("PartSmartOEM");
                }
            }
        }

        public string PartSmartName
        {
            get
            {
                CanReadProperty("PartSmartName", true);
                return _partSmartName;
            }
            set
            {
                CanWriteProperty("PartSmartName", true);
                if (value == null) value = string.Empty;
                if (!_partSmartName.Equals(value))
                {
                    _partSmartName = value;
                    PropertyHasChanged("PartSmartName");
                }
            }
        }

        public string PriceBook
        {
            get
            {
                CanReadProperty("PriceBook", true);
                return _priceBook;
            }
            set
            {
                CanWriteProperty("PriceBook", true);
                if (value == null) value = string.Empty;
                if (!_priceBook.Equals(value))
                {
                    _priceBook = value;
                    PropertyHasChanged("PriceBook");
                }
            }
        }

        public string OEMVendorNumber
        {
            get
            {
                CanReadProperty("OEMVendorNumber", true);
                return _oEMVendorNumber;
            }
            set
            {
                CanWriteProperty("OEMVendorNumber", true);
                if (value == null) value = string.Empty;
                if (!_oEMVendorNumber.Equals(value))
                {
                    _oEMVendorNumber = value;
                    PropertyHasChanged("OEMVendorNumber");
                }
            }
        }
        
        /// <summary>
        /// CSLA uses this to tell objects apart; an unsaved object uses its own temporary value
        /// until it is inserted.
        /// </summary>
        protected override object GetIdValue()
        {
            if (_id == 0)
                return _tempId;
            return _id;
        }
        
        
            private void AddCustomRules()
        {
        }

        private void AddCommonRules()
        {
            // Lengths beyond these limits break a rule and leave the object invalid. For example,
            // an 11-character PartSmartOEM stays broken until it is shortened to 10 or fewer
            // characters.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PartSmartOEM", 10));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PartSmartName", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PriceBook", 10));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("OEMVendorNumber", 10));
        }

		protected override void AddBusinessRules()
        {
            // Add validation rules for trivial things like StringMaxLength, etc.
            AddCommonRules();

			// Add validation rules for more interesting business rules.
			AddCustomRules();
		}

		protected override void AddAuthorizationRules()
        {
        }


        /// <summary>
        /// Used by the owning list to add a blank entry.
        /// </summary>
        internal static PartSmartMappedVendor NewPartSmartMappedVendor()
        {
            return new PartSmartMappedVendor();
        }

        internal static PartSmartMappedVendor GetPartSmartMappedVendor(SafeDataReader dr)
        {
            return new PartSmartMappedVendor(dr);
        }

        #endregion
		
        #region Server-side code
        private PartSmartMappedVendor()
        { /* Require use of factory method */
            // Rules are checked at creation so the broken-rule state is correct from the start.
            // With all fields empty, no max-length rule is broken.
            ValidationRules.CheckRules();
            // As a child, the object is saved through its parent's data access rather than by
            // calling Save on it directly.
            MarkAsChild();
        }

        private PartSmartMappedVendor(SafeDataReader dr)
        {
            // The object is marked as a child before loading, so the fetched object is already a
            // child when Fetch finishes.
            MarkAsChild();
            Fetch(dr);
        }

        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            // MarkOld clears the new and dirty flags so a freshly read row is not inserted again.
            // The rules run after loading, so an over-long value read from the database shows as
            // broken.
            MarkOld();
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            // Column names must match the result set the parent reads. SafeDataReader returns an
            // empty string for NULL string columns, which keeps the fields non-null.
            _id = dr.GetInt32("ID");
            _partSmartOEM = dr.GetString("PartSmartOEM");
            _partSmartName = dr.GetString("PartSmartName");
            _priceBook = dr.GetString("PriceBook");
            _oEMVendorNumber = dr.GetString("OEMVendorNumber");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        internal void Insert(SqlConnection cn, PartSmartMappedVendors parent)
        {
            // A clean object needs no database call, so an unchanged new entry is never inserted.
            if (!IsDirty)
                return;
            
                ExecuteInsert(cn, parent);
                // After the insert the object counts as stored, so later saves go through Update
                // with the new ID.
                MarkOld();
                UpdateChildren(cn);
        }

        private void ExecuteInsert(SqlConnection cn, PartSmartMappedVendors parent)
        {
            // Only the command is disposed here. The connection stays open and belongs to the
            // caller.
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddPartSmartMappedVendor";
                AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
                // The stored procedure fills @NewID. From this point GetIdValue returns the
                // database ID instead of _tempId.
                _id = (int)cm.Parameters["@NewID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm, PartSmartMappedVendors parent)
        {
            // Empty strings are sent as DBNull, so a blank field is stored as NULL, not as an
            // empty string.
            if (_partSmartOEM.Length > 0)
            {
                cm.Parameters.AddWithValue("@PartSmartOEM", _partSmartOEM);
            }
            else
            {
                cm.Parameters.AddWithValue("@PartSmartOEM", DBNull.Value);
            }
            if (_partSmartName.Length > 0)
            {
                cm.Parameters.AddWithValue("@PartSmartName", _partSmartName);
            }
            else
            {
                cm.Parameters.AddWithValue("@PartSmartName", DBNull.Value);
            }
            if (_priceBook.Length > 0)
            {
                cm.Parameters.AddWithValue("@PriceBook", _priceBook);
            }
            else
            {
                cm.Parameters.AddWithValue("@PriceBook", DBNull.Value);
            }
            if (_oEMVendorNumber.Length > 0)
            {
                cm.Parameters.AddWithValue("@OEMVendorNumber", _oEMVendorNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@OEMVendorNumber", DBNull.Value);
            }
            // @NewID starts with the current _id, which is 0 for a new object, and is switched to
            // an output parameter so the procedure can return the generated key.
            cm.Parameters.AddWithValue("@NewID", _id);
            cm.Parameters["@NewID"].Direction = ParameterDirection.Output;
        }

        internal void Update(SqlConnection cn, PartSmartMappedVendors parent)
        {
            if (!IsDirty)
                return;

            // Only this object's own dirty state decides whether the update procedure runs.
            // UpdateChildren is called afterwards either way.
            if (base.IsDirty)
            {
                ExecuteUpdate(cn, parent);
                MarkOld();
            }
            UpdateChildren(cn);
        }

        private void ExecuteUpdate(SqlConnection cn, PartSmartMappedVendors parent)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdatePartSmartMappedVendor";
                AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm, PartSmartMappedVendors parent)
        {
            // The row is identified by @ID. No output parameter is added, so _id does not change
            // on update.
            cm.Parameters.AddWithValue("@ID", _id);
            if (_partSmartOEM.Length > 0)
            {
                cm.Parameters.AddWithValue("@PartSmartOEM", _partSmartOEM);
            }
            else
            {
                cm.Parameters.AddWithValue("@PartSmartOEM", DBNull.Value);
            }
            if (_partSmartName.Length > 0)
            {
                cm.Parameters.AddWithValue("@PartSmartName", _partSmartName);
            }
            else
            {
                cm.Parameters.AddWithValue("@PartSmartName", DBNull.Value);
            }
            if (_priceBook.Length > 0)
            {
                cm.Parameters.AddWithValue("@PriceBook", _priceBook);
            }
            else
            {
                cm.Parameters.AddWithValue("@PriceBook", DBNull.Value);
            }
            if (_oEMVendorNumber.Length > 0)
            {
                cm.Parameters.AddWithValue("@OEMVendorNumber", _oEMVendorNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@OEMVendorNumber", DBNull.Value);
            }
        }

        private void UpdateChildren(SqlConnection cn)
        {
        }

        internal void DeleteSelf(SqlConnection cn)
        {
            if (!IsDirty)
                return;

            // if we're new then don't update the database
            if (IsNew)
                return;

                ExecuteDelete(cn);
                // tell the business object that it's in a new state
                // because it will still be usable after being removed
                MarkNew();
        }

        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeletePartSmartMappedVendor";
                // The row is deleted by ID alone, with no other columns checked.
                cm.Parameters.AddWithValue("@ID", _id);
                cm.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
