/*
 * Editable child object for one dashboard row: an id, a description, a definition string, and the
 * application connection string it was loaded with. Instances come only from the internal
 * factories. A new one starts blank; a loaded one is filled from the current row of a
 * SafeDataReader. Both are marked as children, so they are saved through the Dashboards list. That
 * list's DataPortal_Update opens one connection and calls DeleteSelf for removed items, Insert for
 * new ones and Update for the rest. Each of these runs a stored procedure. Property setters mark
 * the object dirty, and all three save paths return at once when it is not dirty.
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
    public class Dashboard : BusinessBase<Dashboard>
    {
        #region Business Methods
        private int _id = 0;

        /// <summary>
        /// Flags Id to data-bound designers as the primary key and an identity column. It has no
        /// setter, so only fetching or inserting changes it.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }

        private string _dashboardDescription = string.Empty;
        public string DashboardDescription
        {
            get
            {
                return this._dashboardDescription;
            }
            set
            {
                // Null is stored as an empty string, so the Equals call below never runs on null
                // and StringRequired treats null and empty alike.
                if (value == null) value = string.Empty;
                // Assigning the current value again leaves the object clean. Only a real change
                // reaches PropertyHasChanged, which marks the object dirty and rechecks the rules
                // for this property.
                if (!_dashboardDescription.Equals(value))
                {
                    this._dashboardDescription = value;
                    PropertyHasChanged("DashboardDescription");
                }
            }
        }

        private string _dashboardDefinition = string.Empty;
        public string DashboardDefinition
        {
            get
            {
                return this._dashboardDefinition;
            }
            set
            {
                // Uses the same null-to-empty conversion and change check as DashboardDescription.
                if (value == null) value = string.Empty;
                if (!_dashboardDefinition.Equals(value))
                {
                    this._dashboardDefinition = value;
                    PropertyHasChanged("DashboardDefinition");
                }
            }
        }

        /// <summary>
        /// Filled only by FetchObject, from Database.WinNetStarAppConnection. A new, unsaved object
        /// keeps an empty string here.
        /// </summary>
        private string _dashboardConnstring = string.Empty;
        public string DashboardConnString
        {
            get { return this._dashboardConnstring; }
        }

        /// <summary>
        /// The database key serves as the object's identity, so a new object reports 0 until it is
        /// inserted.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion

        #region Validation Rules

        /// <summary>
        /// Adds no rules. AddBusinessRules calls it after the common rules.
        /// </summary>
        private void AddCustomRules()
        {

        }

        private void AddCommonRules()
        {
            // The description must be non-empty and at most 50 characters. A 51-character text
            // breaks the second rule; an empty one breaks the first.
            ValidationRules.AddRule(CommonRules.StringRequired, "DashboardDescription");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DashboardDescription", 50));
            // The definition must be non-empty but has no length limit here.
            ValidationRules.AddRule(CommonRules.StringRequired, "DashboardDefinition");
        }

        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        #endregion Validation Rules

        #region Factory Methods

        /// <summary>
        /// Factory method. Creates a new Dashboard object.
        /// </summary>
        /// <returns>A reference to the created object.</returns>
        internal static Dashboard NewDashboard()
        {
            return new Dashboard();
        }

        /// <summary>
        /// Factory method. Loads an existing Dashboard object.
        /// </summary>
        /// <param name="dr">Data reader to load the object from.</param>
        /// <returns>A reference to the fetched object.</returns>
        internal static Dashboard GetDashboard(SafeDataReader dr)
        {
            return new Dashboard(dr);
        }

        /// <summary>
        /// Constructor. Creates a new Dashboard object.
        /// </summary>
        private Dashboard()
        {
            // Checking the rules at creation makes a blank dashboard start invalid, because both
            // empty strings fail StringRequired. It stays invalid until both texts are set.
            this.ValidationRules.CheckRules();
            MarkAsChild();
        }

        /// <summary>
        /// Constructor. Loads an existing Dashboard object.
        /// </summary>
        /// <param name="dr">Data reader to load the object from.</param>
        private Dashboard(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        private void Fetch(SafeDataReader dr)
        {
            // value properties
            FetchObject(dr);
            // MarkOld clears the new and dirty flags, so the list later saves this object with
            // Update rather than Insert. The rules are checked after loading, against the stored
            // values, so a stored description over 50 characters shows as broken.
            this.MarkOld();
            ValidationRules.CheckRules();
            // child properties
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            // value properties
            this._id = dr.GetInt32("ID");
            // Column names must match the result set. SafeDataReader turns null columns into an
            // empty string or 0.
            this._dashboardDescription = dr.GetString("DashboardDescription");
            this._dashboardDefinition = dr.GetString("DashboardDefinition");
            // This value is not read from the row; every loaded dashboard gets the application's
            // shared connection string.
            this._dashboardConnstring = Database.WinNetStarAppConnection;
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        #endregion //Factory Methods

        #region Data Access

        // called to insert new Dashboard
        internal void Insert(SqlConnection cn, Dashboards parent)
        {
            // An unchanged object skips the database. Otherwise the row is added and the object is
            // marked old, so its next save takes the Update path; then children are saved.
            if (!IsDirty) return;

            ExecuteInsert(cn, parent);
            MarkOld();

            // update child objects
            UpdateChildren(cn);
        }

        private void ExecuteInsert(SqlConnection cn, Dashboards parent)
        {

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "AddDashboard";
                AddInsertParameters(cm, parent);

                cm.ExecuteNonQuery();
                // AddDashboard must set @NewID. The cast to int throws if the output comes back as
                // DBNull.
                _id = (int)(cm.Parameters["@NewID"].Value);
            }
        }

        // called to insert Dashboard
        private void AddInsertParameters(SqlCommand cm, Dashboards parent)
        {
            // value properties
            cm.Parameters.AddWithValue("@DashboardDescription", _dashboardDescription);
            cm.Parameters.AddWithValue("@DashboardDefinition", _dashboardDefinition);
            // The output parameter is seeded with the current _id (0 for a new object), and
            // AddWithValue infers an int type from it. Its value on return replaces _id.
            cm.Parameters.AddWithValue("@NewID", _id).Direction = ParameterDirection.Output;
        }

        // called to update existing Dashboard
        internal void Update(SqlConnection cn, Dashboards parent)
        {
            if (!IsDirty) return;

            // Only a dirty object writes its row. MarkOld afterward clears the dirty flag, so
            // saving again with no edits does nothing.
            if (base.IsDirty)
            {
                ExecuteUpdate(cn, parent);
                MarkOld();
            }

            // update child objects
            UpdateChildren(cn);
        }

        private void ExecuteUpdate(SqlConnection cn, Dashboards parent)
        {

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateDashboard";
                AddUpdateParameters(cm, parent);


                cm.ExecuteNonQuery();
            }
        }

        // called to update Dashboard
        private void AddUpdateParameters(SqlCommand cm, Dashboards parent)
        {
            // value properties
            cm.Parameters.AddWithValue("@ID", _id);
            // @ID selects the row to change. Both texts are written in full, whether they changed
            // or not.
            cm.Parameters.AddWithValue("@DashboardDescription", _dashboardDescription);
            cm.Parameters.AddWithValue("@DashboardDefinition", _dashboardDefinition);
        }
        private void UpdateChildren(SqlConnection cn)
        {
        }

        // called to DeleteSelf Dashboard
        internal void DeleteSelf(SqlConnection cn)
        {
            if (!IsDirty) return;

            // A new object was never inserted, so there is no row to delete.
            if (base.IsNew) return;

            ExecuteDelete(cn);
            // MarkNew flags the object as having no database row, so it counts as new again.
            MarkNew();
        }

        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteDashboard";
                cm.Parameters.AddWithValue("@ID", _id);
                cm.ExecuteNonQuery();
            }
        }
        #endregion
    }
}
