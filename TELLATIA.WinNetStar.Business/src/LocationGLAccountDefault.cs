/*
 * Represents one row of location GL account defaults as a CSLA child business object, which the
 * LocationGLAccountDefaults list loads and saves. The list builds items through two internal
 * factories: NewLocationGLAccountDefault for blank rows, and GetLocationGLAccountDefault for a row
 * under a SafeDataReader. The reader path runs Fetch, which copies the columns, marks the object
 * old and checks its rules. When the list saves, it passes one open SqlConnection to Insert,
 * Update or DeleteSelf; each of these runs a stored procedure and then resets the new/dirty flags.
 * The string and integer setters skip PropertyHasChanged when the value is unchanged, so repeated
 * assignments leave the object clean.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;
using System.ComponentModel;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Serializable so the data portal can move the object between tiers; as a child it is never
    /// saved on its own, only through the parent list's DataPortal_Update.
    /// </summary>
    [Serializable]
    public class LocationGLAccountDefault : BusinessBase<LocationGLAccountDefault>
    {

        #region Business Methods

        private int _databaseId = 0;
        private string _defaultTypeDesc = string.Empty;
        private int _locationId = 0;
        private int _glAccountId = 0;
        private string _glAccountDesc = string.Empty;
        /// <summary>
        /// Both audit defaults are taken when the object is constructed, the current CSLA user name
        /// and the local time, so a blank item already satisfies the required rules on these two
        /// fields; Fetch overwrites them with stored values.
        /// </summary>
        private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);

        /// <summary>
        /// Marks the property as primary key and identity for data-binding tools; it has no setter
        /// because only the fetch and the insert assign the id.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int DatabaseId
        {
            get { return _databaseId; }
        }

        public string DefaultTypeDesc
        {
            get
            {
                return this._defaultTypeDesc;
            }
            set
            {
                // Null becomes empty so the Equals call below never runs on null and the length
                // rule always sees a string; unlike GlAccountDesc, the text is not trimmed.
                if (value == null)
                    value = string.Empty;
                if (!_defaultTypeDesc.Equals(value))
                {
                    _defaultTypeDesc = value;
                    // PropertyHasChanged marks the object dirty and re-checks the rules for this
                    // property, so the 50-character limit is tested on every real change.
                    PropertyHasChanged("DefaultTypeDesc");
                }
            }
        }

        public int LocationId
        {
            get
            {
                return _locationId;
            }
            set
            {
                if (!_locationId.Equals(value))
                {
                    _locationId = value;
                    PropertyHasChanged("LocationId");
                }
            }
        }

        public int GlAccountId
        {
            get
            {
                return _glAccountId;
            }
            set
            {
                if (!_glAccountId.Equals(value))
                {
                    _glAccountId = value;
                    PropertyHasChanged("GlAccountId");
                }
            }
        }

        public string GlAccountDesc
        {
            get
            {
                return this._glAccountDesc;
            }
            set
            {
                if (value == null)
                    value = string.Empty;
                // Trimming happens before the compare, so assigning "Cash " over a stored "Cash"
                // counts as no change and raises nothing.
                value = value.Trim();
                if (!_glAccountDesc.Equals(value))
                {
                    _glAccountDesc = value;
                    PropertyHasChanged("GlAccountDesc");
                }
            }
        }

        public string LastModifiedBy
        {
            get
            {
                return this._lastModifiedBy;
            }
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

        public DateTime LastModifiedDate
        {
            get { return this._lastModifiedDate.Date; }
        }

        public string LastModifiedDateString
        {
            get
            {
                return this._lastModifiedDate.Text;
            }
            set
            {
                if (value == null)
                    value = string.Empty;
                if (!_lastModifiedDate.Equals(value))
                {
                    // Setting Text parses the string into the SmartDate; an empty string gives an
                    // empty date, which fails the required rule on this property.
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }

        /// <summary>
        /// CSLA uses this value as the object's identity, so every unsaved item returns 0 until its
        /// insert assigns a key.
        /// </summary>
        protected override object GetIdValue()
        {
            return _databaseId;
        }

        private void AddCustomRules()
        {
        }

        /// <summary>
        /// Both descriptions and the user name are capped at 50 characters, and both audit fields
        /// must be non-empty.
        /// </summary>
        private void AddCommonRules()
        {
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DefaultTypeDesc", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("GlAccountDesc", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
        }

        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }
        #endregion

        #region Factory Methods

        /// <summary>
        /// Used by the list's AddNewCore; the private constructor checks the rules at once, so a
        /// blank item's broken rules are visible immediately.
        /// </summary>
        internal static LocationGLAccountDefault NewLocationGLAccountDefault()
        {
            return new LocationGLAccountDefault();
        }

        internal static LocationGLAccountDefault GetLocationGLAccountDefault(SafeDataReader dr)
        {
            return new LocationGLAccountDefault(dr);
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LocationGLAccountDefault"/> class
        /// </summary>
        private LocationGLAccountDefault()
        { /* require use of factory method */
            // Rules run before any property is set, so they judge the audit defaults taken at
            // construction and the empty descriptions.
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LocationGLAccountDefault"/> class
        /// </summary>
        /// <param name="dr">The SafeDataReader that is loading the record</param>
        private LocationGLAccountDefault(SafeDataReader dr)
        {
            // Marked as a child before loading, so the object is saved only through its parent
            // list.
            MarkAsChild();
            Fetch(dr);
        }
        #endregion

        #region Data Access
        /// <summary>
        /// MarkOld after the copy turns the object from new to old, so the list later routes it to
        /// Update rather than Insert; the rules are checked against the loaded values.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            // FetchObject
            FetchObject(dr);
            // Mark the object as unmodified
            this.MarkOld();
            // Check the rules, then add the child objects
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            // Populate the properties
            this._databaseId = dr.GetInt32("Database_ID");
            // SafeDataReader returns empty strings and zeros for null columns, which mirrors the
            // way the parameter builders send empty strings and zero ids back as DBNull.
            this._defaultTypeDesc = dr.GetString("Default_Type_Desc");
            this._locationId = dr.GetInt32("Location_ID");
            this._glAccountId = dr.GetInt32("GL_Account_ID");
            this._glAccountDesc = dr.GetString("GL_Account_Desc");
            this._lastModifiedBy = dr.GetString("Last_Modified_By");
            // A null date column becomes an empty SmartDate that keeps the empty-is-min setting of
            // the default value.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
        }

        /// <summary>
        /// FetchChildren method to check for child tables when it was used as a Child instance...
        /// Currently this class has no child tables...
        /// </summary>
        /// <param name="dr"></param>
        private void FetchChildren(SafeDataReader dr)
        {
        }

        /// <summary>
        /// Inserts a new <see cref="LocationGLAccountDefault"/> object in the database.
        /// </summary>
        internal void Insert(SqlConnection cn)
        {
            // if we're not dirty then don't update the database
            if (!this.IsDirty) return;
            // A new item is dirty, so it reaches the insert; MarkOld afterwards sends later saves
            // through Update.
            ExecuteInsert(cn);
            MarkOld();
            UpdateChildren(cn);
        }

        private void ExecuteInsert(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;    // no timeout
                cm.CommandText = "AddLocationGLAccountDefault";
                AddInsertParameters(cm);
                cm.ExecuteNonQuery();
                // The procedure's output parameter carries the new key; the cast expects an int
                // there.
                _databaseId = (int)cm.Parameters["@NewDatabase_ID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm)
        {
            // Empty text and zero ids are sent as DBNull, so a LocationId of 0 is stored as NULL
            // rather than as the number 0.
            if (_defaultTypeDesc.Length > 0)
                cm.Parameters.AddWithValue("@Default_Type_Desc", _defaultTypeDesc);
            else
                cm.Parameters.AddWithValue("@Default_Type_Desc", DBNull.Value);
            if (_locationId != 0)
                cm.Parameters.AddWithValue("@Location_ID", _locationId);
            else
                cm.Parameters.AddWithValue("@Location_ID", DBNull.Value);
            if (_glAccountId != 0)
                cm.Parameters.AddWithValue("@GL_Account_ID", _glAccountId);
            else
                cm.Parameters.AddWithValue("@GL_Account_ID", DBNull.Value);
            if (_glAccountDesc.Length > 0)
                cm.Parameters.AddWithValue("@GL_Account_Desc", _glAccountDesc);
            else
                cm.Parameters.AddWithValue("@GL_Account_Desc", DBNull.Value);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);

            // Declared as an output parameter; the current value of 0 only gives the parameter its
            // type.
            cm.Parameters.AddWithValue("@NewDatabase_ID", _databaseId);
            cm.Parameters["@NewDatabase_ID"].Direction = System.Data.ParameterDirection.Output;
        }

        /// <summary>
        /// Updates in the database all changes made to the <see cref="LocationGLAccountDefault"/> object.
        /// </summary>
        internal void Update(SqlConnection cn)
        {
            // if we're not dirty then don't update the database
            if (!this.IsDirty) return;

            if (base.IsDirty)
            {
                ExecuteUpdate(cn);
                MarkOld();
            }
            UpdateChildren(cn);
        }

        private void ExecuteUpdate(SqlConnection cn)
        {
            // The audit fields are stamped with the current user and time just before the update,
            // and assigned directly so no PropertyHasChanged fires; the insert path instead sends
            // whatever values were set at construction or by callers.
            _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;    // no timeout
                cm.CommandText = "UpdateLocationGLAccountDefault";
                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm)
        {
            // Database_ID selects the row to change; the other values follow the same
            // empty-or-zero-to-DBNull mapping as the insert.
            cm.Parameters.AddWithValue("@Database_ID", _databaseId);
            if (this._defaultTypeDesc.Length > 0)
                cm.Parameters.AddWithValue("@Default_Type_Desc", _defaultTypeDesc);
            else
                cm.Parameters.AddWithValue("@Default_Type_Desc", DBNull.Value);
            if (_locationId != 0)
                cm.Parameters.AddWithValue("@Location_ID", _locationId);
            else
                cm.Parameters.AddWithValue("@Location_ID", DBNull.Value);
            if (_glAccountId != 0)
                cm.Parameters.AddWithValue("@GL_Account_ID", _glAccountId);
            else
                cm.Parameters.AddWithValue("@GL_Account_ID", DBNull.Value);
            if (_glAccountDesc.Length > 0)
                cm.Parameters.AddWithValue("@GL_Account_Desc", _glAccountDesc);
            else
                cm.Parameters.AddWithValue("@GL_Account_Desc", DBNull.Value);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
        }

        private void UpdateChildren(SqlConnection cn)
        {
        }

        /// <summary>
        /// Self deletes the <see cref="LocationGLAccountDefault"/> object from database.
        /// </summary>
        internal void DeleteSelf(SqlConnection cn)
        {
            // if we're not dirty then don't update the database
            if (!this.IsDirty) return;
            // if we're new then don't update the database
            if (this.IsNew) return;
            // Only an old, dirty object reaches the delete; MarkNew afterwards flags it as no
            // longer stored in the database.
            ExecuteDelete(cn);
            // flag the object as new
            MarkNew();
        }

        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;    // no timeout
                cm.CommandText = "DeleteLocationGLAccountDefault";
                cm.Parameters.AddWithValue("@Database_ID", _databaseId);
                cm.ExecuteNonQuery();
            }
        }
        #endregion

    }
}
