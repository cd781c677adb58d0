using System;
using System.Data;
using System.Data.SqlClient;
using System.Security.Principal;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    #region StockClassBases

    /// <summary>
    /// Updatable Collection of <see cref="StockClassBase" /> objects.
    /// </summary>
    [Serializable()]
    public class StockClassBases : BusinessListBase<StockClassBases, StockClassBase>
    {
        
        #region Business Methods

        /// <summary>
        /// Add a new <see cref="StockClassBase" /> to the collection.
        /// </summary>
        /// <returns>The added <see cref="StockClassBase" /> object.</returns>
        protected override object AddNewCore()
        {
            // Called when bound controls add a new row, such as a grid. The new item is already in
            // the collection and counts as new until it is saved.
            StockClassBase item = StockClassBase.NewStockClassBase();
            Add(item);
            return item;
        }

       

        #endregion

        #region Authorization Rules

        /// <summary>
        /// Determine if the caller can get the object.
        /// </summary>
        public static bool CanGetObject()
        {
            // These checks always allow every action; the factories below still call them before
            // acting.
            return true;
        }

        /// <summary>
        /// Determine if the caller can add a new object.
        /// </summary>
        public static bool CanAddObject()
        {
            return true;
        }

        /// <summary>
        /// Determine if the caller can edit the object.
        /// </summary>
        public static bool CanEditObject()
        {
            return true;
        }

        /// <summary>
        /// Determine if the caller can delete a object.
        /// </summary>
        public static bool CanDeleteObject()
        {
            return true;
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Create a new <see cref="StockClassBases" /> collection.
        /// </summary>
        /// <returns>A reference to the created <see cref="StockClassBases" /> collection.</returns>
        public static StockClassBases NewStockClassBases()
        {
            if (!CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a StockClassBases");
            return new StockClassBases();
        }

        /// <summary>
        /// Returns a filed <see cref="StockClassBases" /> list object.
        /// </summary>
        /// <returns>A reference to the fetched <see cref="StockClassBases" /> list.</returns>
        public static StockClassBases GetStockClassBases()
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a StockClassBases");
            // The empty criteria only selects which DataPortal_Fetch overload runs.
            return DataPortal.Fetch<StockClassBases>(new FilterCriteria());
        }

        [Serializable()]
        private class FilterCriteria
        {
            public FilterCriteria()
            {
            }
        }

		/// <summary>
		/// Private so that callers must go through the factories and their authorization checks.
		/// </summary>
		private StockClassBases() {}

        #endregion
        
        #region DataPortal methods 

        /// <summary>
        /// Loads a <see cref="StockClassBases" /> collection from the database.
        /// </summary>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Change events are muted while loading, so bound views update once at the end and not
            // for every row.
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "GetStockClassBases";
                // A timeout of 0 means the fetch waits without limit.
                cm.CommandTimeout = 0;
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        this.Add(StockClassBase.GetStockClassBase(dr));
                    }
                }
            }
        }

        /// <summary>
        /// Updates all changes made to the <see cref="StockClassBases" /> collection.
        /// </summary>
        protected override void DataPortal_Update()
        {
            // Saves all pending changes over one shared connection. Deletes run first, then
            // inserts or updates for the remaining items.
            this.RaiseListChangedEvents = false;

            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                foreach (StockClassBase item in DeletedList)
                    item.DeleteSelf(cn);

                // The deleted list is cleared only after every delete has succeeded, so a failure
                // part way through leaves the list for another try.
                DeletedList.Clear();

                // Each item decides for itself whether to save; clean items return without
                // touching the database.
                foreach (StockClassBase item in this)
                {
                    if (item.IsNew)
                        item.Insert(cn);
                    else
                        item.Update(cn);
                }
            }
            this.RaiseListChangedEvents = true;
        }
        #endregion
    }

    #endregion

    #region StockClassBase

    /// <summary>
    /// <see cref="StockClassBase" />(Editable Child Object).
    /// </summary>
    [Serializable()]
    public class StockClassBase : BusinessBase<StockClassBase>
    {
		#region Instance (Member) Fields
		
        private int _databaseId;
        private string _code = string.Empty;
        private string _description = string.Empty;
        /// <summary>
        /// New objects start stamped with the current user and time. Inserts send these
        /// creation-time values, while updates restamp them in ExecuteUpdate.
        /// </summary>
        private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);
		#endregion
		
        #region Properties and Methods

        /// <summary>
        /// Gets DatabaseId
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int DatabaseId
        {
            get { return _databaseId; }
        }

        /// <summary>
        /// Gets and sets Code
        /// </summary>
        public string Code
        {
            // Values are stored trimmed and upper-cased. A value that differs only in spacing or
            // case does not mark the object dirty. The length limit of 3 is checked after
            // trimming.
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
                // Null is stored as empty, and an empty description is sent to the database as
                // DBNull.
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
            // Code is required and may be 1–3 characters. Description may be empty but no longer
            // than 50. The audit fields must be set.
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

        internal static StockClassBase NewStockClassBase()
        {
            return new StockClassBase();
        }

        internal static StockClassBase GetStockClassBase(SafeDataReader dr)
        {
            return new StockClassBase(dr);
        }
        #endregion
        
        #region Constructors
        /// <summary>
        /// Rules run straight away, so a new item with an empty Code is invalid until a Code is
        /// set. MarkAsChild makes it savable only through its parent list.
        /// </summary>
        private StockClassBase()
        {
            // Prevent direct creation
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        private StockClassBase(SafeDataReader dr)
        {
            // Prevent direct creation
            MarkAsChild();
            Fetch(dr);
        }
        #endregion

		#region Data Access (DataPortal_XYZ Methods)

        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            // MarkOld comes after loading so that loaded rows are neither new nor dirty. Rules are
            // then checked against the loaded values.
            MarkOld();
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            _databaseId = dr.GetInt32("Database_ID");
            _code = dr.GetString("Code");
            _description = dr.GetString("Description");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // EmptyIsMin keeps the existing empty-date handling when the database column is null.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        internal void Insert(SqlConnection cn)
        {
            // A new item that was never edited is skipped and is not inserted.
            if (!IsDirty)
                return;

            ExecuteInsert(cn);

            // Once an item is marked old, later saves go through Update and not through Insert.
            MarkOld();
            UpdateChildren(cn);
        }

        private void ExecuteInsert(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddStockClassBase";
                AddInsertParameters(cm);
                cm.ExecuteNonQuery();
                // The new key is read from the output parameter after the procedure runs. Before
                // that, a new item holds ID 0.
                _databaseId = (int)cm.Parameters["@NewDatabase_ID"].Value;
            }
        }

        /// <summary>
        /// Adds the insert parameters.
        /// </summary>
        /// <param name="cm">SqlCommand.</param> 
        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Code", _code);
            if (_description.Length > 0)
                cm.Parameters.AddWithValue("@Description", _description);
            else // when empty - required for export to sql proc
                cm.Parameters.AddWithValue("@Description", DBNull.Value);
            // if this is blank, we need to pass DBNull.Value
            // (invalid length parameter passed to the LEFT or SUBSTRING function during export if only pass the empty string, for that we have to pass null)
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            // The value passed here only fixes the parameter type as int; the procedure sets the
            // output.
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
            // Each update restamps the audit fields with the current user and time, overwriting
            // any value set through the properties.
            _lastModifiedBy = ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateStockClassBase";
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
            cm.Parameters.AddWithValue("@Code", _code);
            if (_description.Length > 0)
                cm.Parameters.AddWithValue("@Description", _description);
            else // when empty - required for export to sql proc
                cm.Parameters.AddWithValue("@Description", DBNull.Value);
            // if this is blank, we need to pass DBNull.Value
            // (invalid length parameter passed to the LEFT or SUBSTRING function during export if only pass the empty string, for that we have to pass null)
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
        }

        private void UpdateChildren(SqlConnection cn)
        {
        }

        /// <summary>
        /// Items that were never saved are not in the database, so they have nothing to delete.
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
            // Once marked new, the object would be inserted again if it were added back and saved.
            MarkNew();
        }

        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteStockClassBase";
                cm.Parameters.AddWithValue("@Database_ID", this.DatabaseId);
                cm.ExecuteNonQuery();
            }
        }

        #endregion
    }
    #endregion
}
