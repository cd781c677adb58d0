using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;
using System.Security.Principal;

namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  /// RolePermission (editable child object).<br />
  /// This is a generated <see cref="RolePermission"/> business object.
  /// This class is an editable child object.<br />
  /// </summary>
  [global::System.Serializable]
  public class RolePermission : Csla.BusinessBase<RolePermission>
  {
        #region Private Fields
        static int _lastId;
        private int _databaseId;
        private int _roleId;
        private int _permissionId;
        private string _functionalarea = string.Empty;
        private string _permissiondescription = string.Empty;
        private string _accessLevel = string.Empty;
        private string _permissionname;
        private string _objectName = string.Empty;
        /// <summary>
        /// Captured from the current principal when the object is built, so a new item carries the
        /// creating user even before any save.
        /// </summary>
        private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
        private int _locationId;
        private Csla.SmartDate _lastModifiedDate = new Csla.SmartDate(DateTime.Now);

        #endregion
        #region Private Fields - French
        private string _FunctionalArea_French;
        private string _ObjectName_French;
        private string _Description_French;
        public string FunctionalAreaFrench
        {
            get { return _FunctionalArea_French; }
        }
        public string ObjectNameFrench
        {
            get { return _ObjectName_French; }
        }
        public string DescriptionFrench
        {
            get { return _Description_French; }
        }

        #endregion

  #region Business Methods

    /// <summary>
    /// Gets the DatabaseId.
    /// </summary>
    /// <value>
    /// The Database Id.
    /// </value>
    [System.ComponentModel.DataObjectField(true, true)]
    public int DatabaseId
    {
      get { return _databaseId; }
    }

    /// <summary>
    /// Gets or sets the RoleId.
    /// </summary>
    /// <value>
    /// The Role Id.
    /// </value>
    public int RoleId
    {
      get { return _roleId; }
      set
      {
        if (!_roleId.Equals(value))
        {
          _roleId = value;
          PropertyHasChanged("RoleId");
        }
      }
    }

    /// <summary>
    /// Gets or sets the PermissionId.
    /// </summary>
    /// <value>
    /// The Permission Id.
    /// </value>
    public int PermissionId
    {
      get { return _permissionId; }
      set
      {
        if (!_permissionId.Equals(value))
        {
          _permissionId = value;
          PropertyHasChanged("PermissionId");
        }
      }
    }

    /// <summary>
    /// Gets the Functional Area.
    /// </summary>
    /// <value>
    /// The Functional Area.
    /// </value>
    public string FunctionalArea
    {
        get { return _functionalarea; }
    }

    /// <summary>
    /// Gets the Permission Description.
    /// </summary>
    /// <value>
    /// The Permission Description.
    /// </value>
    public string PermissionDescription
    {
        get { return _permissiondescription; }
    }

    /// <summary>
    /// Gets or sets the Access Level.
    /// </summary>
    /// <value>
    /// The Access Level.
    /// </value>
    public string AccessLevel
    {
      get { return _accessLevel; }
      set
      {
        // Null is stored as an empty string so the Equals call below never runs on null and the
        // required rule sees an empty value.
        if (value == null) value = string.Empty;
        if (!_accessLevel.Equals(value))
        {
          _accessLevel = value;
          PropertyHasChanged("AccessLevel");
        }
      }
    }

    /// <summary>
    /// Gets the PermissionName.
    /// </summary>
    /// <value>
    /// The Permission Name.
    /// </value>
    public string PermissionName
    {
        get { return _permissionname; }
    }

     /// <summary>
    /// Gets the ObjectName.
    /// </summary>
    /// <value>
    /// The Object Name.
    /// </value>
    public string ObjectName
    {
        get { return _objectName; }
    }

      /// <summary>
      /// Gets or sets the Last_Modified_By.
      /// </summary>
      /// <value>
      /// The Last_Modified_By.
      /// </value>
    public string LastModifiedBy
    {
      get { return _lastModifiedBy; }
      set
      {
          if (value == null) value = string.Empty;
          if (!_lastModifiedBy.Equals(value))
        {
            _lastModifiedBy = value;
            PropertyHasChanged("LastModifiedBy");
        }
      }
    }

    /// <summary>
    /// Gets the Last_Modified_Date.
    /// </summary>
    /// <value>
    /// The Last_Modified_Date.
    /// </value>
    public DateTime LastModifiedDate
    {
      get { return _lastModifiedDate.Date; }
    }

    /// <summary>
    /// Gets or sets the Last_Modified_Date as a string.
    /// </summary>
    /// <value>
    /// The Last_Modified_Date.
    /// </value>
    public string LastModifiedDateString
    {
      get { return _lastModifiedDate.Text; }
      set
      {
        if (value == null) value = string.Empty;
        // SmartDate compares against the text here, so setting the same text again raises no
        // change notification.
        if (!_lastModifiedDate.Equals(value))
        {
          _lastModifiedDate.Text = value;
          PropertyHasChanged("LastModifiedDateString");
        }
      }
    }

        /// <summary>
        /// Gets or sets the location Id.
        /// </summary>
        /// <value>
        /// The Location Id.
        /// </value>
        public int LocationID
        {
            get { return _locationId; }
            set
            {
                if (!_locationId.Equals(value))
                {
                    _locationId = value;
                    PropertyHasChanged("LocationID");
                }
            }
        }

        /// <summary>
        /// Gets the identity value of the object.
        /// </summary>
        /// <returns>The Database Id.</returns>
        protected override object GetIdValue()
        {
            return _databaseId;
        }
    #endregion

    #region Factory Methods

    /// <summary>
    /// Factory method. Creates a new <see cref="RolePermission"/> object.
    /// </summary>
    /// <returns>A reference to the created <see cref="RolePermission"/> object.</returns>
    internal static RolePermission NewRolePermission()
    {
        return new RolePermission();
    }

    /// <summary>
    /// Factory method. Loads a <see cref="RolePermission"/> object from the given SafeDataReader.
    /// </summary>
    /// <param name="dr">The SafeDataReader to use.</param>
    /// <returns>A reference to the fetched <see cref="RolePermission"/> object.</returns>
    internal static RolePermission GetRolePermission(SafeDataReader dr)
    {
      return new RolePermission(dr);
    }

    #endregion

    #region DataAnnotations
        #region Common Rules
      /// <summary>
      /// Adds the validation rules.
      /// </summary>
      private void AddCommonRules()
      {
          // AccessLevel must be present and no longer than 15 characters before the object is
          // valid.
          ValidationRules.AddRule(CommonRules.StringRequired, "AccessLevel");
          ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("AccessLevel", 15));
      }
        #endregion
    /// <summary>
      /// Allows the set up of Custom Rules.
      /// </summary>
      private void AddCustomRules()
      {
      }
    #region AddBusinessRules
    /// <summary>
    /// Adds the business rules.
    /// </summary>
    protected override void AddBusinessRules()
    {
      AddCommonRules();
      AddCustomRules();
    }
    #endregion
    #endregion

    #region Constructor

      /// <summary>
      /// Initializes a new instance of the <see cref="RolePermission"/> class.
      /// </summary>
      /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
    private RolePermission()
    {
      /* This is a child object. */
            base.ValidationRules.CheckRules();
          MarkAsChild();
          // New objects take a negative, decreasing temporary id (-1, -2, ...) shared across all
          // instances, so unsaved items never collide with each other or with positive database
          // ids. Interlocked keeps the counter unique when several threads create objects at once.
          _databaseId = System.Threading.Interlocked.Decrement(ref _lastId);
    }

      /// <summary>
      /// Initializes a new instance of the <see cref="RolePermission"/> class.
      /// </summary>
      /// <param name="dr">The SafeDataReader.</param>
      /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
    private RolePermission(SafeDataReader dr)
    {
      MarkAsChild();
      Fetch(dr);
    }
    #endregion

    #region Data Access

      /// <summary>
      /// Loads a <see cref="RolePermission"/> object from the given <see cref="SafeDataReader"/>.
      /// </summary>
      /// <param name="dr">The SafeDataReader to use.</param>
    private void Fetch(SafeDataReader dr)
    {
      // Value properties
      FetchObject(dr);
      // MarkOld runs before the rules are checked so the loaded object is treated as existing and
      // clean, not as a new insert.
      MarkOld();
      // check all object rules and property rules
      base.ValidationRules.CheckRules();
      FetchChildren(dr);
    }

      /// <summary>
      /// Loads the properties of a <see cref="RolePermission"/> object from the given <see cref="SafeDataReader"/>.
      /// </summary>
      /// <param name="dr">The SafeDataReader to use.</param>
    private void FetchObject(SafeDataReader dr)
    {
        _databaseId = dr.GetInt32("Database_ID");
        _roleId = dr.GetInt32("Role_ID");
        _permissionId = dr.GetInt32("Permission_ID");
        _functionalarea = dr.GetString("FunctionalArea");
        _permissiondescription = dr.GetString("Description");
        _accessLevel = dr.GetString("AccessLevel");
        _permissionname = dr.GetString("PermissionName");
        _objectName = dr.GetString("ObjectName");
        _locationId = dr.GetInt32("Location_ID");

        // The French columns are read only when the result set has them; a reader without these
        // columns throws, and the catch leaves the French fields null instead of failing the whole
        // fetch.
        try
        {
            _FunctionalArea_French = dr.GetString("FunctionalArea_French");
            _ObjectName_French = dr.GetString("ObjectName_French");
            _Description_French = dr.GetString("Description_French");
        }
        catch {}
    }

    /// <summary>
    /// Loads any child objects from the given <see cref="SafeDataReader"/>.
    /// </summary>
    /// <param name="dr">The SafeDataReader to use.</param>
    private void FetchChildren(SafeDataReader dr)
    {
    }

        /// <summary>
        /// Inserts a new <see cref="RolePermission"/> object in the database.
        /// </summary>
        /// <param name="cn">The connection to use.</param>
    internal void Insert(SqlConnection cn)
    {
            // Only dirty objects are written; a new object that was never changed is skipped and
            // keeps its temporary id.
            if (!IsDirty)
                return;
          ExecuteInsert(cn);
          // After the insert the object is marked old, so a later save goes through Update instead
          // of inserting a second row.
          MarkOld();
            UpdateChildren(cn);
    }

      /// <summary>
      /// Executes an Insert of a <see cref="RolePermission"/> object.
      /// </summary>
      /// <param name="cn">The connection to use.</param>
    private void ExecuteInsert(SqlConnection cn)
    {
      using (var cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        // A timeout of zero lets the stored procedure run without any client-side time limit.
        cm.CommandTimeout = 0;
        cm.CommandText = "AddRolePermission";

                AddInsertParameters(cm);

                cm.ExecuteNonQuery();
                // The stored procedure returns the real key through this output parameter,
                // replacing the negative temporary id assigned in the constructor.
                _databaseId = (int)cm.Parameters["@NewDatabase_ID"].Value;
      }
    }
        /// <summary>
        /// Adds the insert parameters.
        /// </summary>
        /// <param name="cm">The cm.</param>
    private void AddInsertParameters(SqlCommand cm)
    {
        // Insert
        cm.Parameters.AddWithValue("@Role_ID", _roleId);
        cm.Parameters.AddWithValue("@Permission_ID", _permissionId);
        cm.Parameters.AddWithValue("@AccessLevel", _accessLevel);
        cm.Parameters.AddWithValue("@Location_ID", _locationId);
        // The output parameter is seeded with the temporary id so it has a type and value before
        // the call; the procedure overwrites it.
        cm.Parameters.AddWithValue("@NewDatabase_ID", _databaseId).Direction = ParameterDirection.Output;
    }


        /// <summary>
        /// Updates in the database all changes made to the <see cref="RolePermission"/> object.
        /// </summary>
        /// <param name="cn">The connection to use.</param>
        internal void Update(SqlConnection cn)
    {
            if (!IsDirty)
                return;
          if (IsDirty)
          {
      ExecuteUpdate(cn);
            MarkOld();
          }
            UpdateChildren(cn);
        }

        /// <summary>
        /// Executes an Update of a <see cref="RolePermission"/> object.
        /// </summary>
        /// <param name="cn">The connection to use.</param>
        private void ExecuteUpdate(SqlConnection cn)
        {
            // The audit fields are stamped just before the update call so the database always
            // receives the saving user and time, not values left over from the fetch.
            _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new Csla.SmartDate(DateTime.Now);

            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateRolePermission";

                AddUpdateParameters(cm);

                cm.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Adds the update parameters.
        /// </summary>
        /// <param name="cm">The cm.</param>
        private void AddUpdateParameters(SqlCommand cm)
        {
            // Update
            cm.Parameters.AddWithValue("@Database_ID", _databaseId);
            cm.Parameters.AddWithValue("@Role_ID", _roleId);
            cm.Parameters.AddWithValue("@Permission_ID", _permissionId);
            cm.Parameters.AddWithValue("@AccessLevel", _accessLevel);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@Location_ID", _locationId);
        }

        /// <summary>
        /// Updates the children.
        /// </summary>
        /// <param name="cn">The connection.</param>
        private void UpdateChildren(SqlConnection cn)
        {
        }

        /// <summary>
        /// Self deletes the <see cref="RolePermission"/> object from database.
        /// </summary>
        /// <param name="cn">The connection to use.</param>
        internal void DeleteSelf(SqlConnection cn)
    {
            // An object that is not dirty, or was never saved, has no row to delete, so the call
            // returns without touching the database.
            if (!IsDirty)
                return;
            if (this.IsNew)
                return;

      ExecuteDelete(cn);
      // After deletion the object counts as new again; saving it afterwards would insert a fresh
      // row.
      MarkNew();
    }

      /// <summary>
      /// Executes the delete RolePermission functionality.
      /// </summary>
      /// <param name="cn">The connection.</param>
      private void ExecuteDelete(SqlConnection cn)
    {
      // Delete RolePermission
      using (var cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandTimeout = 0;
        cm.CommandText = "DeleteRolePermission";
        cm.Parameters.AddWithValue("@Database_ID", _databaseId);

        cm.ExecuteNonQuery();
      }
    }
    #endregion
  }

  /// <summary>
  /// RolePermissionRecords (command object).<br />
  /// Runs role permission commands against the database.
  /// </summary>
  [Serializable()]
  public class RolePermissionRecords : Csla.CommandBase
  {

        /// <summary>
        /// Runs a stored procedure that takes no arguments. The result is true whenever it returns
        /// without an exception; a failure surfaces as an exception, not as false.
        /// </summary>
        public static bool CreateDeleteRolePermissions()
        {
            var cmd = Csla.DataPortal.Execute<CreateDeleteRolePermissionsCommand>(new CreateDeleteRolePermissionsCommand());
            return cmd.CreateDeleteRolePermissions;
        }

        /// <summary>
        /// Copies a role's permissions for one functional area from one location to the locations
        /// packed into the byte array. The array is passed to the database unchanged as a binary
        /// parameter, and its layout is defined by the stored procedure.
        /// </summary>
        public static bool CopyRolePermissionsToLocations(int fromroleid, string functionalarea, int fromlocationid, Byte[] companylocations)
        {
            var cmd = Csla.DataPortal.Execute<CopyRolePermissionsToLocationsCommand>(new CopyRolePermissionsToLocationsCommand(fromroleid, functionalarea, fromlocationid, companylocations));
            return cmd.CopyRolePermissionsToLocations;
        }

        #region Command Objects
        [Serializable()]
        private class CreateDeleteRolePermissionsCommand : Csla.CommandBase
        {
            private bool _CreateDeleteRolePermissions = false;

            public bool CreateDeleteRolePermissions
            {
                get { return _CreateDeleteRolePermissions; }
            }

            protected override void DataPortal_Execute()
            {
                using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
                {
                    cn.Open();

                    using (var cm = cn.CreateCommand())
                    {
                        cm.CommandType = CommandType.StoredProcedure;
                        cm.CommandTimeout = 0;
                        cm.CommandText = "CreateDeleteRolePermissions";
                        cm.ExecuteNonQuery();


                        _CreateDeleteRolePermissions = true;
                    }
                }
            }
        }

        [Serializable()]
        private class CopyRolePermissionsToLocationsCommand : Csla.CommandBase
        {
            private int FromRoleID;
            private string FunctionalArea;
            private int FromLocationID;
            private Byte[] CompanyLocations;

            private bool _CopyRolePermissionsToLocations = false;

            public bool CopyRolePermissionsToLocations
            {
                get { return _CopyRolePermissionsToLocations; }
            }

            // this constructor is created to take the needed input parameters
            internal CopyRolePermissionsToLocationsCommand(int fromroleid, string functionalarea, int fromlocationid, Byte[] companylocations)
            {
                FromRoleID = fromroleid;
                FunctionalArea = functionalarea;
                FromLocationID = fromlocationid;
                CompanyLocations = companylocations;
            }

            protected override void DataPortal_Execute()
            {
                using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
                {
                    cn.Open();

                    using (var cm = cn.CreateCommand())
                    {
                        cm.CommandType = CommandType.StoredProcedure;
                        cm.CommandTimeout = 0;
                        cm.CommandText = "CopyRolePermissionsToLocations";

                        cm.Parameters.AddWithValue("@FromRole_ID", FromRoleID);
                        cm.Parameters.AddWithValue("@FunctionalArea", FunctionalArea);
                        cm.Parameters.AddWithValue("@FromLocation_ID", FromLocationID);
                        // AddWithValue is given the SqlDbType enum as the value here; the next
                        // line replaces that value with the byte array.
                        var param = cm.Parameters.AddWithValue("@CompanyLocations", System.Data.SqlDbType.Binary);
                        param.Value = CompanyLocations;

                        cm.ExecuteNonQuery();


                        // Set only after ExecuteNonQuery returns, so true means the procedure
                        // finished without raising an error.
                        _CopyRolePermissionsToLocations = true;
                    }
                }
            }
        }
        #endregion
    }

  /// <summary>
  /// FunctionalAreas (editable child list).<br />
  /// This is a generated <see cref="FunctionalAreas"/> business object.
  /// </summary>
  [Serializable()]
  public class FunctionalAreas : Csla.BusinessListBase<FunctionalAreas, FunctionalArea>
  {
   /// <summary>
   /// Matching is case-insensitive through upper-casing both names. Returns null when no area
   /// matches, and a null sName throws.
   /// </summary>
   public FunctionalArea FindByName(string sName)
   {
       foreach (FunctionalArea functionalarea in this)
       {
           if (functionalarea.FunctionalAreaName.ToString().ToUpper() == sName.ToUpper())
               return functionalarea;
       }
       return null;
   }
  #region Constructor

      /// <summary>
      /// Initializes a new instance of the <see cref="FunctionalAreas"/> class.
      /// </summary>
      /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
    private FunctionalAreas()
    { /* require use of factory method */ }
    #endregion

    #region Factory Methods

    /// <summary>
    /// The first row returned by the fetch is taken to be the "all" entry, and it is removed when
    /// the caller does not want it. The fetch must return at least one row, or RemoveAt throws.
    /// </summary>
    public static FunctionalAreas GetFunctionalAreas(bool WithAllOption)
    {
        FunctionalAreas x = Csla.DataPortal.Fetch<FunctionalAreas>(new FilterCriteria(false));
        if (!WithAllOption)
        {
            x.RemoveAt(0);
        }
      return x;
    }

    /// <summary>
    /// The list comes back exactly as the procedure returns it, with no first-row removal.
    /// </summary>
    public static FunctionalAreas GetFunctionalAreasAssociatedWithPermissions()
    {
        return Csla.DataPortal.Fetch<FunctionalAreas>(new FilterCriteria(true));
    }

    #endregion

    #region Criteria

    [Serializable()]
    private class FilterCriteria
    {
        public bool AssociatedWithPermissions;

        public FilterCriteria(bool associatedwithpermissions)
        {
            AssociatedWithPermissions = associatedwithpermissions;
        }
    }

    #endregion

    #region Data Access

      /// <summary>
      /// Loads all <see cref="FunctionalArea"/> objects.
      /// </summary>
      /// <param name="criteria">The fetch criteria.</param>
    [Transactional(TransactionalTypes.TransactionScope)]
    private void DataPortal_Fetch(FilterCriteria criteria)
    {
      // List change events are turned off while rows are added, so bound controls refresh once
      // rather than once per row. They are turned back on at the end.
      this.RaiseListChangedEvents = false;
      using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
      {
        cn.Open();
        ExecuteFetch(cn, criteria);
      }
      this.RaiseListChangedEvents = true;
    }

    private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
    {
      using (var cm = cn.CreateCommand())
      {
          cm.CommandTimeout = 0;
        cm.CommandType = CommandType.StoredProcedure;

        if (criteria.AssociatedWithPermissions)
        {
            cm.CommandText = "GetFunctionalAreasAssociatedWithPermissions";
        }
        else
        {
            cm.CommandText = "GetFunctionalAreas";
        }

        using (var dr = new SafeDataReader(cm.ExecuteReader()))
        {
          while (dr.Read())
          {
            Add(FunctionalArea.GetFunctionalArea(dr));
          }
        }
      }
    }

    /// <summary>
    /// Updates in the database all changes made to the <see cref="FunctionalArea"/> object.
    /// </summary>
    [Transactional(TransactionalTypes.TransactionScope)]
    protected override void DataPortal_Update()
    {
      this.RaiseListChangedEvents = false;
      using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
      {
        cn.Open();

        // Deleted items are not processed here, so removing an area from this list does not delete
        // it from the database.
        foreach (FunctionalArea obj in this)
        {
          if (obj.IsNew)
          {
            obj.Insert(cn, this);
          }
          else
          {
            obj.Update(cn, this);
          }
        }
      }
      this.RaiseListChangedEvents = true;
    }

    #endregion
  }

  /// <summary>
  /// FunctionalArea (editable child object).<br />
  /// This is a generated <see cref="FunctionalArea"/> business object.
  /// </summary>
  [Serializable()]
  public class FunctionalArea : Csla.BusinessBase<FunctionalArea>
  {
    #region Business Methods

      private string _functionalAreaName = string.Empty;
      private string _lastModifiedBy = string.Empty;
      private Csla.SmartDate _lastModifiedDate = new Csla.SmartDate(DateTime.Today);

      /// <summary>
      /// Gets the FunctionalAreaName.
      /// </summary>
      /// <value>
      /// The FunctionalAreaName.
      /// </value>
     [System.ComponentModel.DataObjectField(true, false)]
    public string FunctionalAreaName
    {
        get { return _functionalAreaName; }
    }

        private int _sortOrder;
      /// <summary>
      /// Gets or sets the SortOrder.
      /// </summary>
      /// <value>
      /// The SortOrder.
      /// </value>
      public int SortOrder
      {
          get { return _sortOrder; }
          set
          {
              if (!_sortOrder.Equals(value))
              {
                  _sortOrder = value;
                  PropertyHasChanged("SortOrder");
              }
          }
      }

      /// <summary>
      /// Gets or sets the Last_Modified_By.
      /// </summary>
      /// <value>
      /// The Last_Modified_By.
      /// </value>
        public string LastModifiedBy
    {
      get { return _lastModifiedBy; }
      set
      {
          if (value == null) value = string.Empty;
          if (!_lastModifiedBy.Equals(value))
        {
            _lastModifiedBy = value;
            PropertyHasChanged("LastModifiedBy");
        }
      }
    }

    /// <summary>
    /// Gets the Last_Modified_Date.
    /// </summary>
    /// <value>
    /// The Last_Modified_Date.
    /// </value>
    public DateTime LastModifiedDate
    {
      get { return _lastModifiedDate.Date; }
    }

    /// <summary>
    /// Gets or sets the Last_Modified_Date as a string.
    /// </summary>
    /// <value>
    /// The Last_Modified_Date.
    /// </value>
    public string LastModifiedDateString
    {
      get { return _lastModifiedDate.Text; }
      set
      {
        if (value == null) value = string.Empty;
        if (!_lastModifiedDate.Equals(value))
        {
          _lastModifiedDate.Text = value;
          PropertyHasChanged("LastModifiedDateString");
        }
      }
    }

      private bool _enabled;
      /// <summary>
      /// Gets or sets the Enabled.
      /// </summary>
      /// <value>
      /// The Enabled.
      /// </value>
      public bool Enabled
      {
          get { return _enabled; }
          set
          {
              if (!_enabled.Equals(value))
              {
                  _enabled = value;
                  PropertyHasChanged("Enabled");
              }
          }
      }

      /// <summary>
      /// Gets the identity value of the object.
      /// </summary>
      /// <returns>The FunctionalAreaName.</returns>
      protected override object GetIdValue()
      {
          // The name is the identity, so two areas with the same name count as the same object.
          return _functionalAreaName;
      }

    #endregion

    #region Factory Methods

    /// <summary>
    /// Factory method. Creates a new <see cref="FunctionalArea"/> object.
    /// </summary>
    /// <returns>A reference to the created <see cref="FunctionalArea"/> object.</returns>
    internal static FunctionalArea NewFunctionalArea(string name)
    {
        return new FunctionalArea(name);
    }

    /// <summary>
    /// Factory method. Loads a <see cref="FunctionalArea"/> object from the given SafeDataReader.
    /// </summary>
    /// <param name="dr">The SafeDataReader to use.</param>
    /// <returns>A reference to the fetched <see cref="FunctionalArea"/> object.</returns>
    internal static FunctionalArea GetFunctionalArea(SafeDataReader dr)
    {
      return new FunctionalArea(dr);
    }

    #endregion

    #region DataAnnotations
        #region Common Rules
      /// <summary>
      /// Adds the validation rules.
      /// </summary>
      private void AddCommonRules()
      {
          ValidationRules.AddRule(CommonRules.StringRequired, "FunctionalAreaName");
          // The name is required and limited to 50 characters; the audit user and date must also
          // be present.
          ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("FunctionalAreaName", 50));
          ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
          ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
          ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
      }
        #endregion
    /// <summary>
      /// Allows the set up of Custom Rules.
      /// </summary>
      private void AddCustomRules()
      {
      }
    #region AddBusinessRules
    /// <summary>
    /// Adds the business rules.
    /// </summary>
    protected override void AddBusinessRules()
    {
      AddCommonRules();
      AddCustomRules();
    }
    #endregion
    #endregion

    #region Constructor

      /// <summary>
      /// Initializes a new instance of the <see cref="FunctionalArea"/> class.
      /// </summary>
      /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
    private FunctionalArea(string name)
    {
      /* This is a child object. */
        _functionalAreaName = name;
        base.ValidationRules.CheckRules();
      MarkAsChild();
    }

      /// <summary>
      /// Initializes a new instance of the <see cref="FunctionalArea"/> class.
      /// </summary>
      /// <param name="dr">The SafeDataReader.</param>
      /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
    private FunctionalArea(SafeDataReader dr)
    {
      MarkAsChild();
      Fetch(dr);
    }
    #endregion

    #region Data Access

      /// <summary>
      /// Loads a <see cref="FunctionalArea"/> object from the given <see cref="SafeDataReader"/>.
      /// </summary>
      /// <param name="dr">The SafeDataReader to use.</param>
    private void Fetch(SafeDataReader dr)
    {
      // Value properties
      FetchObject(dr);
      MarkOld();
      // check all object rules and property rules
      base.ValidationRules.CheckRules();
      FetchChildren(dr);
    }

      /// <summary>
      /// Loads the properties of a <see cref="FunctionalArea"/> object from the given <see cref="SafeDataReader"/>.
      /// </summary>
      /// <param name="dr">The SafeDataReader to use.</param>
    private void FetchObject(SafeDataReader dr)
    {
      _functionalAreaName = dr.GetString("FunctionalAreaName");
        _sortOrder = dr.GetInt32("SortOrder");
        _lastModifiedBy = dr.GetString("Last_Modified_By");
        // An empty date from the database becomes the minimum SmartDate, following the EmptyIsMin
        // setting of the default value.
        _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
        _enabled = dr.GetBoolean("Enabled");
    }

    /// <summary>
    /// Loads any child objects from the given <see cref="SafeDataReader"/>.
    /// </summary>
    /// <param name="dr">The SafeDataReader to use.</param>
    private void FetchChildren(SafeDataReader dr)
    {
    }

        /// <summary>
        /// Inserts a new <see cref="FunctionalArea"/> object in the database.
        /// </summary>
        /// <param name="cn">The connection to use.</param>
        internal void Insert(SqlConnection cn, FunctionalAreas parent)
    {
            if (!IsDirty)
                return;
          ExecuteInsert(cn, parent);
          MarkOld();
            UpdateChildren(cn);
    }

      /// <summary>
      /// Executes an Insert of a <see cref="FunctionalArea"/> object.
      /// </summary>
      /// <param name="cn">The connection to use.</param>
      private void ExecuteInsert(SqlConnection cn, FunctionalAreas parent)
    {
      using (var cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "AddFunctionalArea";

        AddInsertParameters(cm, parent);

        cm.ExecuteNonQuery();
      }
    }
        /// <summary>
        /// Adds the insert parameters.
        /// </summary>
        /// <param name="cm">The cm.</param>
        /// <param name="parent">The parent.</param>
        private void AddInsertParameters(SqlCommand cm, FunctionalAreas parent)
    {
            // Insert
            cm.Parameters.AddWithValue("@FunctionalAreaName", _functionalAreaName);
            // A sort order of 0 is sent as NULL, leaving the value up to the database.
            if (_sortOrder != 0)
            {
                cm.Parameters.AddWithValue("@SortOrder", _sortOrder);
            }
            else
            {
                cm.Parameters.AddWithValue("@SortOrder", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            // False is sent as NULL rather than as 0, so the database decides what a disabled area
            // stores.
            if (_enabled)
            {
                cm.Parameters.AddWithValue("@Enabled", _enabled);
            }
            else
            {
                cm.Parameters.AddWithValue("@Enabled", System.DBNull.Value);
            }
        }

        /// <summary>
        /// Updates in the database all changes made to the <see cref="FunctionalArea"/> object.
        /// </summary>
        /// <param name="cn">The connection to use.</param>
        internal void Update(SqlConnection cn, FunctionalAreas parent)
    {
            if (!IsDirty)
                return;
          if (IsDirty)
          {
      ExecuteUpdate(cn, parent);
            MarkOld();
          }
            UpdateChildren(cn);
        }

      /// <summary>
      /// Executes the update FunctionalArea functionality.
      /// </summary>
      /// <param name="cn">The connection.</param>
      /// <param name="parent">The parent.</param>
      private void ExecuteUpdate(SqlConnection cn, FunctionalAreas parent)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateFunctionalArea";

                AddUpdateParameters(cm, parent);

                cm.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Adds the update parameters.
        /// </summary>
        /// <param name="cm">The cm.</param>
        /// <param name="parent">The parent.</param>
        private void AddUpdateParameters(SqlCommand cm, FunctionalAreas parent)
        {
            // Update
            cm.Parameters.AddWithValue("@FunctionalAreaName", _functionalAreaName);
            if (_sortOrder != 0)
            {
                cm.Parameters.AddWithValue("@SortOrder", _sortOrder);
            }
            else
            {
                cm.Parameters.AddWithValue("@SortOrder", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            if (_enabled)
            {
                cm.Parameters.AddWithValue("@Enabled", _enabled);
            }
            else
            {
                cm.Parameters.AddWithValue("@Enabled", System.DBNull.Value);
            }
        }

        /// <summary>
        /// Updates the children.
        /// </summary>
        /// <param name="cn">The connection.</param>
        private void UpdateChildren(SqlConnection cn)
        {
        }

        /// <summary>
        /// Self deletes the <see cref="FunctionalArea"/> object from database.
        /// </summary>
        /// <param name="cn">The connection to use.</param>
        internal void DeleteSelf(SqlConnection cn)
    {
            if (!IsDirty)
                return;
            if (this.IsNew)
                return;

      ExecuteDelete(cn);
      MarkNew();
    }

      /// <summary>
      /// Executes the delete FunctionalArea functionality.
      /// </summary>
      /// <param name="cn">The connection.</param>
      private void ExecuteDelete(SqlConnection cn)
    {
      // Delete FunctionalArea
      using (var cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "DeleteFunctionalArea";
        cm.Parameters.AddWithValue("@FunctionalAreaName", _functionalAreaName);

        cm.ExecuteNonQuery();
      }
    }
    #endregion
  }

    /// <summary>
    /// DefaultFees (editable root list).<br />
    /// This is a generated <see cref="DefaultFees"/> business object.
    /// </summary>
    [Serializable()]
    public class DefaultFees : Csla.BusinessListBase<DefaultFees, DefaultFee>
    {

    #region Factory Methods

        /// <summary>
        /// Creates a new child item, adds it to the list and returns it, which lets grid "add new
        /// row" work on this list.
        /// </summary>
        protected override object AddNewCore()
        {
            DefaultFee item = DefaultFee.NewDefaultFee();
            this.Add(item);
            return item;
        }

        /// <summary>
        /// Determines whether the current user can retrieve the requested object(s).
        /// </summary>
        public static bool CanGetObject()
        {
            // Every permission check returns true, so the security exceptions in the factories are
            // never thrown.
            return true;
        }

        /// <summary>
        /// Determines whether the current user can create a new object.
        /// </summary>
        public static bool CanAddObject()
        {
            return true;
        }

        /// <summary>
        /// Determines whether the current user can modify the object.
        /// </summary>
        public static bool CanEditObject()
        {
            return true;
        }

        /// <summary>
        /// Determines whether the current user can delete the object.
        /// </summary>
        public static bool CanDeleteObject()
        {
            return true;
        }

      /// <summary>
      /// Initializes a new instance of the <see cref="DefaultFees"/> class.
      /// </summary>
      /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private DefaultFees()
        {
            /* require use of factory method */
        }

        /// <summary>
        /// Factory method. Creates a new <see cref="DefaultFees"/> object.
        /// </summary>
        /// <returns>A reference to the created <see cref="DefaultFees"/> object.</returns>
        public static DefaultFees NewDefaultFees()
        {
            if (!CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a DefaultFees");

            return new DefaultFees();
        }

        /// <summary>
        /// Factory method. Synchronously loads an existing <see cref="DefaultFees"/> object.
        /// </summary>
        /// <returns>A reference to the fetched <see cref="DefaultFees"/> object.</returns>
        public static DefaultFees GetDefaultFees()
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a DefaultFees");

            return Csla.DataPortal.Fetch<DefaultFees>(new FilterCriteria());
        }

    #endregion

    #region Criteria

        [Serializable()]
        private class FilterCriteria
        {
            public FilterCriteria()
            {
            }
        }

    #endregion

    #region Data Access

        /// <summary>
        /// Loads all <see cref="DefaultFee"/> objects.
        /// </summary>
        /// <param name="criteria">The selection criteria.</param>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            this.RaiseListChangedEvents = false;
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "GetDefaultFees";

                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        Add(DefaultFee.GetDefaultFee(dr));
                    }
                }
            }
        }

        /// <summary>
        /// Updates in the database all changes made to the <see cref="DefaultFees"/> object.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            this.RaiseListChangedEvents = false;
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();

                // Deletions run first and the deleted list is then cleared, so a later save does
                // not try to delete the same rows again.
                foreach (var obj in DeletedList)
                    obj.DeleteSelf(cn);
                DeletedList.Clear();

                // New items are inserted and existing ones updated; each child decides for itself
                // whether it is dirty enough to write.
                foreach (DefaultFee obj in this)
                {
                    if (obj.IsNew)
                        obj.Insert(cn);
                    else
                        obj.Update(cn);
                }
            }
            this.RaiseListChangedEvents = true;
        }

    #endregion
    }
}
