/*
 * Represents one sales-tax-type entry within a sales tax group as a CSLA child object, which is
 * created and saved only through its parent list. A row is either made empty by
 * NewSalesGroup_SalesTaxType or read from a SafeDataReader by GetSalesGroup_SalesTaxType; both
 * constructors mark the object as a child and run the validation rules. The parent list later
 * calls Insert, Update or DeleteSelf with its own open connection, and each of these calls a
 * stored procedure. Property setters normalise input, record changes through PropertyHasChanged,
 * and so drive IsDirty and the re-checking of rules.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class SalesGroup_SalesTaxType : BusinessBase<SalesGroup_SalesTaxType>
    {
        #region Business Properties

        private int _salesgroupSalestaxId;
        private int _salesTaxGroupId;
        private int _salesTaxTypeId;
        private decimal _rate;
        private bool _inactive;
        private string _salesTaxName = string.Empty;
        private string _description = string.Empty;
        /// <summary>
        /// A new object is stamped with the current user and time, so the required rules on these
        /// two fields pass from the start.
        /// </summary>
        private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
        /// <summary>
        /// SmartDate keeps the date and its text form together; LastModifiedDate and
        /// LastModifiedDateString both read from this one field.
        /// </summary>
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);

        /// <summary>
        /// Marks the id as primary key and identity for data-bound controls; it is zero until an
        /// insert fills it from the output parameter.
        /// </summary>
        [DataObjectField(true, true)]
        public int SalesgroupSalestaxId
        {
          get
          {
            CanReadProperty("SalesgroupSalestaxId", true);
            return _salesgroupSalestaxId;
          }
        }
    
        public decimal Rate
        {
            get
            {
                CanReadProperty("Rate", true);
                return _rate;
            }
            set
            {
                CanWriteProperty("Rate", true);
                // Only a real change marks the object dirty; setting the same rate again raises no
                // change notification.
                if (!_rate.Equals(value))
                {
                    _rate = value;
                    PropertyHasChanged("Rate");
                }
            }
        }
    
        public string Description
        {
            get
            {
                CanReadProperty("Description", true);
                return _description;
            }
            set
            {
                CanWriteProperty("Description", true);
                // Null becomes empty and surrounding blanks are cut before comparing, so " VAT "
                // and "VAT" count as the same value and the second setting changes nothing.
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_description.Equals(value))
                {
                    _description = value;
                    PropertyHasChanged("Description");
                }
            }
        }
    
        public int SalesTaxGroupId
        {
            get
            {
                CanReadProperty("SalesTaxGroupId", true);
                return _salesTaxGroupId;
            }
            set
            {
                CanWriteProperty("SalesTaxGroupId", true);
                if (!_salesTaxGroupId.Equals(value))
                {
                    _salesTaxGroupId = value;
                    PropertyHasChanged("SalesTaxGroupId");
                }
            }
        }
    
        public int SalesTaxTypeId
        {
            get
            {
                CanReadProperty("SalesTaxTypeId", true);
                return _salesTaxTypeId;
            }
            set
            {
                CanWriteProperty("SalesTaxTypeId", true);
                if (!_salesTaxTypeId.Equals(value))
                {
                    _salesTaxTypeId = value;
                    PropertyHasChanged("SalesTaxTypeId");
                }
            }
        }
    
        public string SalesTaxName
        {
            get
            {
                CanReadProperty("SalesTaxName", true);
                return _salesTaxName;
            }
            set
            {
                CanWriteProperty("SalesTaxName", true);
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_salesTaxName.Equals(value))
                {
                    _salesTaxName = value;
                    PropertyHasChanged("SalesTaxName");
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
                // Unlike the name setters, this one does not trim, so trailing spaces are stored
                // and count toward the 50-character limit.
                if (value == null) value = string.Empty;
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
                // Returns the date part of the SmartDate; the text form is exposed separately
                // through LastModifiedDateString.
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
                if (value == null) value = string.Empty;
                // The comparison is made against the whole SmartDate, and an assigned text is
                // parsed into the date through the Text property.
                if (!_lastModifiedDate.Equals(value))
                {
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }
        
        /// <summary>
        /// CSLA uses this value as the object's identity, so every unsaved item reports 0 until its
        /// insert has returned a new id.
        /// </summary>
        protected override object GetIdValue()
        {
            return _salesgroupSalestaxId;
        }

        #endregion // Business Properties

        #region Validation Rules

        private void AddCommonRules()
        {
            // A blank name breaks the required rule and a name over 50 characters breaks the
            // length rule; either leaves IsValid false.
            ValidationRules.AddRule(CommonRules.StringRequired, "SalesTaxName");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("SalesTaxName", 50));

            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));

            // Only presence is checked here; the date text is parsed by SmartDate itself when it
            // is set.
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
        }

        protected override void AddBusinessRules()
        {
            // Called by CSLA when the object is built; AddCustomRules is left for project-specific
            // rules and adds none yet.
            AddCommonRules();
            AddCustomRules();
        }


        private void AddCustomRules()
        {
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Internal so only the parent lists in this assembly create children, keeping them bound
        /// to a list that saves them.
        /// </summary>
        internal static SalesGroup_SalesTaxType NewSalesGroup_SalesTaxType()
        {
            return new SalesGroup_SalesTaxType();
        }

        /// <summary>
        /// Wraps the reader constructor; the reader must already be positioned on a row by the
        /// caller's Read loop.
        /// </summary>
        internal static SalesGroup_SalesTaxType GetSalesGroup_SalesTaxType(SafeDataReader dr)
        {
           return new SalesGroup_SalesTaxType(dr);
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Rules run at creation, so a new item with an empty name is invalid at once and the grid
        /// can show the broken rule before any edit.
        /// </summary>
        private SalesGroup_SalesTaxType() 
        { /* require use of factory methods */ 
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        /// <summary>
        /// MarkAsChild comes first, so the object is a child before any data or rules are applied
        /// to it.
        /// </summary>
        private SalesGroup_SalesTaxType(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// MarkOld follows the field copy so the loaded row counts as existing and clean, and a
        /// later save sends an update, not an insert.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();
            // Left empty, as this type has no child collections to load.
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
          _salesgroupSalestaxId = dr.GetInt32("SalesGroup_SalesTax_ID");
          _salesTaxGroupId = dr.GetInt32("Sales_Tax_Group_ID");
          _salesTaxTypeId = dr.GetInt32("Sales_Tax_Type_ID");
          _salesTaxName = dr.GetString("Sales_Tax_Name");
          _inactive = dr.GetBoolean("Inactive");
          _lastModifiedBy = dr.GetString("Last_Modified_By");
          // SafeDataReader turns a database null into an empty SmartDate, using the same
          // empty-is-min setting as the default date.
          _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
          _rate = dr.GetDecimal("Rate");
          _description = dr.GetString("Description");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        /// <summary>
        /// Returns without a database call when nothing is dirty; after the insert MarkOld makes
        /// the item existing, so the next save routes it to Update.
        /// </summary>
        internal void Insert(SqlConnection cn)
        {
            if (!IsDirty) return;

            ExecuteInsert(cn);
            MarkOld();
            UpdateChildren(cn);
        }

        private void ExecuteInsert(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddSalesGroup_SalesTaxType";

                AddInsertParameters(cm);
                cm.ExecuteNonQuery();
                // The procedure returns the new key through the output parameter, which is read
                // only after ExecuteNonQuery has run.
                _salesgroupSalestaxId = (int)cm.Parameters["@NewSalesGroup_SalesTax_ID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Sales_Tax_Group_ID", _salesTaxGroupId);
            cm.Parameters.AddWithValue("@Sales_Tax_Type_ID", _salesTaxTypeId);
            cm.Parameters.AddWithValue("@Sales_Tax_Name", _salesTaxName);
            cm.Parameters.AddWithValue("@Inactive", _inactive);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@NewSalesGroup_SalesTax_ID", _salesgroupSalestaxId);
            // The parameter is created with the current id (0 for a new item) and then switched to
            // output so the procedure can write the new key into it.
            cm.Parameters["@NewSalesGroup_SalesTax_ID"].Direction = System.Data.ParameterDirection.Output;
        }

        /// <summary>
        /// Skips clean items; for dirty ones it writes the row and then MarkOld clears the dirty
        /// state.
        /// </summary>
        internal void Update(SqlConnection cn)
        {
            if (!IsDirty) return;

            if (this.IsDirty)
            {
                ExecuteUpdate(cn);
                MarkOld();
            }

            UpdateChildren(cn);
        }

        private void ExecuteUpdate(SqlConnection cn)
        {
            // The audit fields are re-stamped with the current time and user just before the
            // update is sent, so the stored row records who saved it last.
            _lastModifiedDate = new SmartDate(DateTime.Now);
            _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateSalesGroup_SalesTaxType";

                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@SalesGroup_SalesTax_ID", _salesgroupSalestaxId);
            cm.Parameters.AddWithValue("@Sales_Tax_Group_ID", _salesTaxGroupId);
            cm.Parameters.AddWithValue("@Sales_Tax_Type_ID", _salesTaxTypeId);
            cm.Parameters.AddWithValue("@Sales_Tax_Name", _salesTaxName);
            cm.Parameters.AddWithValue("@Inactive", _inactive);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
        }

        private void UpdateChildren(SqlConnection cn)
        {
        }

        /// <summary>
        /// Called by the parent for items in its DeletedList, each with the parent's open
        /// connection.
        /// </summary>
        internal void DeleteSelf(SqlConnection cn)
        {
            // if we're not dirty then don't update the database
            if (!this.IsDirty) return;

            // if we're new then don't update the database
            if (this.IsNew) return;

            // Only an item that was loaded or already inserted reaches this point, so the id sent
            // always belongs to a stored row.
            ExecuteDelete(cn);
            // MarkNew leaves the object in the state of a never-saved item, so if it is added back
            // to a list its next save performs an insert.
            MarkNew();
        }

        private void ExecuteDelete(SqlConnection cn)
        {

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteSalesGroup_SalesTaxType";
                cm.Parameters.AddWithValue("@SalesGroup_SalesTax_ID", _salesgroupSalestaxId);
                cm.ExecuteNonQuery();
            }
        }

        #endregion Data Access
    }
}
