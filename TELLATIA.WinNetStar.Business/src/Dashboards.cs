using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Editable root list of dashboard definitions; deletions are queued in DeletedList and only
    /// reach the database on save.
    /// </summary>
    [Serializable()]
    public class Dashboards : BusinessListBase<Dashboards, Dashboard>
    {
        private Dashboards()
        { /* require use of factory method */ }

        #region Criteria

        [Serializable()]
        private class FilterCriteria
        {
            public FilterCriteria()
            { /* default initialization to retrieve all data */  }
        }

        /// <summary>
        /// The criteria carries no filter, so the stored procedure returns every dashboard.
        /// </summary>
        public static Dashboards GetDashboards()
        {
            return DataPortal.Fetch<Dashboards>(new FilterCriteria());
        }

        public static Dashboards NewDashboards()
        {
            return new Dashboards();
        }

        /// <summary>
        /// Supports AddNew from bound grids; the new child starts with rules already checked, so a
        /// blank row is invalid until both text fields are filled.
        /// </summary>
        protected override object AddNewCore()
        {
            Dashboard item = Dashboard.NewDashboard();
            Add(item);
            return item;
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Loads a collection of Dashboard objects.
        /// </summary>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Suppressing change events while rows are added avoids one ListChanged notification
            // per row; they are switched back on only if the fetch does not throw.
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            this.RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Loads Dashboard objects.
        /// </summary>
        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                // A timeout of zero lets the procedure run without limit instead of the 30-second
                // default.
                cm.CommandTimeout = 0;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "GetDashboards";

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        this.Add(Dashboard.GetDashboard(dr));
                    }
                }
            }
        }

        protected override void DataPortal_Update()
        {
            // disable list changed events during the update since we
            // will be replacing each object in the list causing lots
            // of pointless events to occur
            this.RaiseListChangedEvents = false;

            // Loop through deleted Dashboard objects
            // and immediately delete them since these objects
            // are not part of the graph and have no parent
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                // Deletes run before inserts and updates on the same open connection, so a removed
                // row is gone before any new row is written.
                cn.Open();
                foreach (var item in DeletedList)
                {
                    item.DeleteSelf(cn);
                }
                // Clearing after the loop stops the same rows being deleted again on a later save.
                DeletedList.Clear();

                // Loop through each non-deleted Dashboard object
                // and call it's Insert() or Update() method
                foreach (Dashboard item in this)
                {
                    // New items get an INSERT that fills their ID; existing ones get an UPDATE;
                    // unchanged items return early inside Insert and Update.
                    if (item.IsNew)
                        item.Insert(cn, this);
                    else
                        item.Update(cn, this);
                }
            }
            this.RaiseListChangedEvents = true;
        }
        #endregion
    }
}
