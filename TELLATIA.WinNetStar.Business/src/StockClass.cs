using System;
using System.Data;
using System.Data.SqlClient;
using System.Security.Principal;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    #region StockClass

    /// <summary>
    /// <see cref="StockClass" />(Editable Child Object).
    /// </summary>
    [Serializable()]
    public class StockClass : BusinessBase<StockClass>
    {
		#region Instance (Member) Fields
        private int _databaseId;
        private int _locationId;
        private string _code = string.Empty;
        private string _description = string.Empty;
        private bool _isDefault;
        private bool _inactive;
        private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);
		#endregion

        #region Filters

        /// <summary>
        /// Shows certain items based on status.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="filtervalue">The filter value.</param>
        /// <returns></returns>
        public static bool FilterInactive(object item, object filtervalue)
        {
            // Keeps every active item, plus the single inactive item whose ID equals filtervalue.
            // This lets a record that already uses an inactive class still show it. filtervalue
            // must be a boxed int, or the cast throws.
            if (!((StockClass)item).Inactive)
                return true;
            else
                if (((StockClass)item).DatabaseId == (int)filtervalue)
                return true;
            else
                return false;
        }
        #endregion
		
        #region Properties

        /// <summary>
        /// Gets DatabaseId
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int DatabaseId
        {
            get { return _databaseId; }
        }

        /// <summary>
        /// Gets and sets LocationId
        /// </summary>
        public int LocationId
        {
            get { return _locationId; }
            set
            {
                if (!_locationId.Equals(value))
                {
                    _locationId = value;
                    PropertyHasChanged("LocationId");
                }
            }
        }

        /// <summary>
        /// Gets and sets Code
        /// </summary>
        public string Code
        {
            get { return _code; }
            set
            {
                if (value == null)
                    value = string.Empty;
                value = value.Trim();
                value = value.ToUpper();
                if (!_code.Equals(value))
                {
                    _code = value;
                    PropertyHasChanged("Code");
                }
            }
        }

        /// <summary>
        /// Gets and sets Description
        /// </summary>
        public string Description
        {
            get { return _description; }
            set
            {
                if (value == null)
                    value = string.Empty;
                value = value.Trim();
                if (!_description.Equals(value))
                {
                    _description = value;
                    PropertyHasChanged("Description");
                }
            }
        }

        /// <summary>
        /// Gets and sets IsDefault
        /// </summary>
        public bool IsDefault
        {
            get { return _isDefault; }
            set
            {
                if (!_isDefault.Equals(value))
                {
                    _isDefault = value;
                    PropertyHasChanged("IsDefault");
                }
            }
        }

        /// <summary>
        /// Gets and sets Inactive
        /// </summary>
        public bool Inactive
        {
            get { return _inactive; }
            set
            {
                if (!_inactive.Equals(value))
                {
                    _inactive = value;
                    PropertyHasChanged("Inactive");
                }
            }
        }

        /// <summary>
        /// Gets and sets LastModifiedBy
        /// </summary>
        public string LastModifiedBy
        {
            get { return _lastModifiedBy; }
            set
            {
                if (value == null)
                    value = string.Empty;
                if (!_lastModifiedBy.Equals(value))
                {
                    _lastModifiedBy = value;
                    PropertyHasChanged("LastModifiedBy");
                }
            }
        }

        /// <summary>
        /// Gets LastModifiedDate
        /// </summary>
        public DateTime LastModifiedDate
        {
            get { return _lastModifiedDate.Date; }
        }

        /// <summary>
        /// Gets and sets LastModifiedDate as formatted text
        /// </summary>
        public string LastModifiedDateString
        {
            get { return _lastModifiedDate.Text; }
            set
            {
                if (value == null)
                    value = string.Empty;
                if (!_lastModifiedDate.Equals(value))
                {
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }

        /// <summary>
        /// The result is Code and Description joined by " - " with outer spaces trimmed. For
        /// example, Code "ABC" with an empty Description gives "ABC -", and both empty gives an
        /// empty string.
        /// </summary>
        public string LookupDescription
        {
            get
            {
                if (string.IsNullOrEmpty(Code) && string.IsNullOrEmpty(Description))
                    return System.String.Empty;
                else
                    return (Code + " - " + Description).Trim();
            }

        }
        #endregion
        
        #region Methods

        /// <summary>
        /// Used by the framework to access the value of this object's main identifier.
        /// It will return a value appropriate to the type of the property defined as
        /// the identifier.
        /// </summary>
        protected override object GetIdValue()
        {
            return _databaseId;
        }

        #endregion

		#region Validation Rules

        /// <summary>
        /// Adds the business rules.
        /// </summary> 
        private void AddCustomRules()
        {
        }

        /// <summary>
        /// Adds the general business rules.
        /// </summary>
        private void AddCommonRules()
        {
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "Code");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Code", 3));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Description", 50));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "LastModifiedDateString");
        }

        /// <summary>
        /// Adds the business rules.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }
        #endregion

        #region Factory Methods
        
        internal static StockClass NewStockClass()
        {
            return new StockClass();
        }

        internal static StockClass GetStockClass(SafeDataReader dr)
        {
            return new StockClass(dr);
        }

        /// <summary>
        /// Builds a lightweight item for lookup lists only. It is not marked as a child, has no
        /// rules checked, and leaves the other fields at their defaults.
        /// </summary>
        internal static StockClass GetStockClass_ForLookupOnly(int id, string number, string description)
        {
            return new StockClass(id, number, description);
        }
        #endregion
        
        #region Constructors
        
        /// <summary>
        /// Rules run straight away, so a new item with an empty Code is invalid until a Code is
        /// set. MarkAsChild ties saving to the parent collection.
        /// </summary>
        private StockClass()
        {
            // Prevent direct creation
            ValidationRules.CheckRules();
            MarkAsChild();
        }  
        

        private StockClass(SafeDataReader dr)
        {
            // Prevent direct creation
            MarkAsChild();
            Fetch(dr);
        }

        /// <summary>
        /// The values are stored as given. They skip the Code trimming, the upper-casing and the
        /// null handling of the property setters.
        /// </summary>
        private StockClass(int id, string number, string description)
        {
            // Prevent direct creation
            _databaseId = id;
            _code = number;
            _description = description;
        }
        #endregion

		#region Data Access (DataPortal_XYZ Methods)

        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            // The object is marked old after loading, so freshly read rows are not treated as new
            // or dirty.
            MarkOld();
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            _databaseId = dr.GetInt32("Database_ID");
            _locationId = dr.GetInt32("Location_ID");
            _code = dr.GetString("Code");
            _description = dr.GetString("Description");
            _isDefault = dr.GetBoolean("Is_Default");
            _inactive = dr.GetBoolean("Inactive");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // Database nulls for the date keep the empty-date handling of the default value.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        internal void Insert(SqlConnection cn)
        {
            // A new item left unedited is never inserted.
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
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddStockClass";
                AddInsertParameters(cm);
                cm.ExecuteNonQuery();
                // The key assigned by the database is available only after ExecuteNonQuery has
                // run.
                _databaseId = (int)cm.Parameters["@NewDatabase_ID"].Value;
            }
        }

        /// <summary>
        /// Adds the insert parameters.
        /// </summary>
        /// <param name="cm">SqlCommand.</param> 
        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Location_ID", _locationId);
            cm.Parameters.AddWithValue("@Code", _code);
            if (_description.Length > 0)
                cm.Parameters.AddWithValue("@Description", _description);
            else // when empty - required for export to sql proc
                cm.Parameters.AddWithValue("@Description", DBNull.Value);
            // if this is blank, we need to pass DBNull.Value
            // (invalid length parameter passed to the LEFT or SUBSTRING function during export if only pass the empty string, for that we have to pass null)
            cm.Parameters.AddWithValue("@Is_Default", _isDefault);
            cm.Parameters.AddWithValue("@Inactive", _inactive);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@NewDatabase_ID", _databaseId);
            cm.Parameters["@NewDatabase_ID"].Direction = ParameterDirection.Output;
        }

        internal void Update(SqlConnection cn)
        {
            if (!IsDirty)
                return;

            if (base.IsDirty)
            {
                ExecuteUpdate(cn);
                MarkOld();
            }

            UpdateChildren(cn);
        }

        private void ExecuteUpdate(SqlConnection cn)
        {
            // Updates always restamp the audit fields with the current user and time, whatever the
            // properties hold.
            _lastModifiedBy = ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateStockClass";
                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Adds the update parameters.
        /// </summary>
        /// <param name="cm">SqlCommand.</param> 
        private void AddUpdateParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Database_ID", _databaseId);
            cm.Parameters.AddWithValue("@Location_ID", _locationId);
            cm.Parameters.AddWithValue("@Code", _code);
            if (_description.Length > 0)
                cm.Parameters.AddWithValue("@Description", _description);
            else // when empty - required for export to sql proc
                cm.Parameters.AddWithValue("@Description", DBNull.Value);
            // if this is blank, we need to pass DBNull.Value
            // (invalid length parameter passed to the LEFT or SUBSTRING function during export if only pass the empty string, for that we have to pass null)
            cm.Parameters.AddWithValue("@Is_Default", _isDefault);
            cm.Parameters.AddWithValue("@Inactive", _inactive);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
        }

        private void UpdateChildren(SqlConnection cn)
        {
        }

        /// <summary>
        /// Only items that are both dirty and already stored are deleted from the database.
        /// </summary>
        internal void DeleteSelf(SqlConnection cn)
        {
            // if we're not dirty then don't update the database
            if (!this.IsDirty)
                return;

            // if we're new then don't update the database
            if (this.IsNew)
                return;

            ExecuteDelete(cn);
            // After deletion the object counts as new again, so saving it once more would insert a
            // fresh row.
            MarkNew();
        }

        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteStockClass";
                cm.Parameters.AddWithValue("@Database_ID", this.DatabaseId);
                cm.ExecuteNonQuery();
            }
        }

        #endregion
    }
    #endregion
}
