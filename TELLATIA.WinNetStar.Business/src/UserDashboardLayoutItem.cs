/*
 * Represents one saved dashboard layout row as an editable CSLA child object that a
 * UserDashboardLayoutItems parent loads and saves. NewUserDashboardLayoutItem creates a blank
 * item, and GetUserDashboardLayoutItem copies the reader's current row into an item marked old.
 * Property setters mark the object dirty only when a value really changes. The parent later calls
 * Insert, Update or DeleteSelf with an already open SqlConnection, and each runs one stored
 * procedure and then resets the new/dirty state. Insert reads the database key back into _id
 * through an output parameter.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Serializable so the CSLA data portal can move the object between client and server; because
    /// both constructors call MarkAsChild, it is saved through its parent rather than on its own.
    /// </summary>
    [Serializable]
    public class UserDashboardLayoutItem : BusinessBase<UserDashboardLayoutItem>
    {

        #region Business Properties and Methods

        private int _id;

        /// <summary>
        /// Marks Id as primary key and identity for data-binding tools that read this attribute.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }

        /// <summary>
        /// Starts empty, the Layout setter turns null into empty, and SafeDataReader gives empty
        /// for a NULL column, so the Length and Equals calls below do not meet null.
        /// </summary>
        private string _layout = string.Empty;
        private int _companyID;
        public int CompanyID
        {
            get { return _companyID; }
            set
            {
                // Comparing first means reassigning the current value leaves IsDirty untouched;
                // only a real change reaches PropertyHasChanged, which marks the object dirty.
                if (!_companyID.Equals(value))
                {
                    _companyID = value;
                    PropertyHasChanged("CompanyID");
                }
            }
        }

        private int _userID;
        public int UserID
        {
            get { return _userID; }
            set
            {
                if (!_userID.Equals(value))
                {
                    _userID = value;
                    PropertyHasChanged("UserID");
                }
            }
        }

        private int _dashboardID;
        public int DashboardID
        {
            get { return _dashboardID; }
            set
            {
                if (!_dashboardID.Equals(value))
                {
                    _dashboardID = value;
                    PropertyHasChanged("DashboardID");
                }
            }
        }

        public string Layout
        {
            get { return _layout; }
            set
            {
                // A null assignment is stored as empty, so setting null when Layout is already
                // empty counts as no change.
                if (value == null)
                {
                    value = string.Empty;
                }
                if (!_layout.Equals(value))
                {
                    _layout = value;
                    PropertyHasChanged("Layout");
                }
            }
        }

        /// <summary>
        /// New items start with the title Dashboard; FetchObject overwrites it for stored rows, and
        /// an empty Title is sent to the database as DBNull.
        /// </summary>
        private string _title = "Dashboard";

        public string Title
        {
            get { return _title; }
            set
            {
                if (value == null) { value = string.Empty; }
                if (!_title.Equals(value))
                {
                    _title = value;
                    PropertyHasChanged("Title");
                }
            }
        }

        /// <summary>
        /// CSLA uses this value as the object's identity; every unsaved item returns 0 until Insert
        /// stores the new key.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion

        #region Validation Rules

        private void AddCustomRules()
        {
            // add custom validation rules

        }

        private void AddCommonRules()
        {
            // add validation rules common to all environments

        }

        /// <summary>
        /// Called by CSLA when rules are set up; common rules are registered before custom ones.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Private so items are only made through the factory methods; rules are checked at once so
        /// a new item starts with a current broken-rules list.
        /// </summary>
        private UserDashboardLayoutItem()
        { /* require use of factory method */
            ValidationRules.CheckRules();
            /* require use of factory methods */
            MarkAsChild();
        }

        /// <summary>
        /// Builds a blank item that is new and dirty, so the parent's save sends it to Insert.
        /// </summary>
        internal static UserDashboardLayoutItem NewUserDashboardLayoutItem()
        {
            return new UserDashboardLayoutItem();
        }

        /// <summary>
        /// Builds an item from an existing row; the caller's Read loop must already have positioned
        /// the reader on that row.
        /// </summary>
        internal static UserDashboardLayoutItem GetUserDashboardLayoutItem(SafeDataReader dr)
        {
            return new UserDashboardLayoutItem(dr);
        }

        private UserDashboardLayoutItem(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// MarkOld turns the new, dirty state every CSLA object starts with into old and clean, so
        /// a later Update only runs after a property changes; rules are checked against the loaded
        /// values.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            // value properties

            _id = dr.GetInt32("ID");
            // Fields are set directly rather than through the setters, so loading marks nothing
            // dirty; each column name must exist in the result set or the lookup throws.
            _companyID = dr.GetInt32("CompanyID");
            _userID = dr.GetInt32("UserID");
            _dashboardID = dr.GetInt32("DashboardID");
            _layout = dr.GetString("Layout");
            _title = dr.GetString("Title");
        }



        private void FetchChildren(SafeDataReader dr)
        {
            // load child objects

        }

        // This is called by the parent's Update method to cause the
        // child object to be inserted into the database
        internal void Insert(SqlConnection cn, UserDashboardLayoutItems parent)
        {
            // A clean item is skipped, so the parent can call Insert on every child and only
            // changed ones reach the database.
            if (!IsDirty) return;

            ExecuteInsert(cn, parent);

            // Once the row exists the item becomes old and clean, so the parent's next save routes
            // it to Update instead of inserting it again.
            MarkOld();

            // update child objects
            UpdateChildren(cn);
        }

        private void ExecuteInsert(SqlConnection cn, UserDashboardLayoutItems parent)
        {

            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddDashboardLayout";

                AddInsertParameters(cm, parent);

                cm.ExecuteNonQuery();
                // The stored procedure writes the new key into the output parameter; the cast
                // expects an int there.
                _id = (int)cm.Parameters["@NewID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm, UserDashboardLayoutItems parent)
        {
            cm.Parameters.AddWithValue("@CompanyID", _companyID);
            cm.Parameters.AddWithValue("@UserID", _userID);
            cm.Parameters.AddWithValue("@DashboardID", _dashboardID);
            // An empty string is sent as DBNull, so an empty Layout is stored as NULL rather than
            // as an empty string; Title below follows the same rule.
            if (_layout.Length > 0)
            {
                cm.Parameters.AddWithValue("@Layout", _layout);
            }
            else
            {
                cm.Parameters.AddWithValue("@Layout", System.DBNull.Value);
            }
            if (_title.Length > 0)
            {
                cm.Parameters.AddWithValue("@Title", _title);
            }
            else
            {
                cm.Parameters.AddWithValue("@Title", System.DBNull.Value);
            }

            // Declared as an output parameter so ExecuteInsert can read the generated key back
            // after execution; its starting value is the current _id.
            cm.Parameters.AddWithValue("@NewID", _id);
            cm.Parameters["@NewID"].Direction = ParameterDirection.Output;
        }

        // This is called by the parent's Update method to cause the
        // child object to be updated in the database
        internal void Update(SqlConnection cn, UserDashboardLayoutItems parent)
        {
            // A clean item returns at once with no database call; after the update MarkOld clears
            // the dirty flag.
            if (!IsDirty) return;

            if (IsDirty)
            {
                ExecuteUpdate(cn, parent);
                MarkOld();
            }

            // update child objects
            UpdateChildren(cn);
        }

        private void ExecuteUpdate(SqlConnection cn, UserDashboardLayoutItems parent)
        {

            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateDashboardLayout";

                AddUpdateParameters(cm, parent);

                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm, UserDashboardLayoutItems parent)
        {
            // @ID selects the row to change, so the item must have been fetched or inserted first
            // for _id to hold its key.
            cm.Parameters.AddWithValue("@ID", _id);
            cm.Parameters.AddWithValue("@CompanyID", _companyID);
            cm.Parameters.AddWithValue("@UserID", _userID);
            cm.Parameters.AddWithValue("@DashboardID", _dashboardID);
            if (_layout.Length > 0)
            {
                cm.Parameters.AddWithValue("@Layout", _layout);
            }
            else
            {
                cm.Parameters.AddWithValue("@Layout", System.DBNull.Value);
            }
            if (_title.Length > 0)
            {
                cm.Parameters.AddWithValue("@Title", _title);
            }
            else
            {
                cm.Parameters.AddWithValue("@Title", System.DBNull.Value);
            }
        }

        private void UpdateChildren(SqlConnection cn)
        {
            // update (thus deleting) child objects

        }

        /// <summary>
        /// Self deletes the UserDashboardLayoutItem object from database.
        /// </summary>
        internal void DeleteSelf(SqlConnection cn)
        {
            // if we're not dirty then don't update the database
            if (!this.IsDirty) return;

            // if we're new then don't update the database
            if (this.IsNew) return;

            // Reached only for an item that is both dirty and already stored; MarkNew afterwards
            // flags it as new, since its row no longer exists.
            ExecuteDelete(cn);
            MarkNew();
        }

        private void ExecuteDelete(SqlConnection cn)
        {

            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                // Only @ID is sent, so the row is removed by its key alone.
                cm.CommandText = "DeleteUserDashboardLayoutItem";

                cm.Parameters.AddWithValue("@ID", this._id);

                cm.ExecuteNonQuery();
            }
        }
        #endregion

    }
}
