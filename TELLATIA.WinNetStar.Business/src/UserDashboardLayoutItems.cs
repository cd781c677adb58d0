/*
 * Holds one user's dashboard layout items for one company. GetUserDashboardLayoutItems sends a
 * company/user criteria object through the CSLA data portal. DataPortal_Fetch opens a connection,
 * and ExecuteFetch turns each row of a stored procedure into a child item. Saving goes through
 * DataPortal_Update, which deletes removed children first and then inserts new ones and updates
 * existing ones on one shared connection. Both data portal methods run inside a transaction scope
 * and switch off list-change events while the list is rebuilt or saved.
 */
using System;
using Csla;
using Csla.Data;
using System.Data.SqlClient;
using System.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class UserDashboardLayoutItems : BusinessListBase<UserDashboardLayoutItems, UserDashboardLayoutItem>
    {

        #region Business Methods

        /// <summary>
        /// A linear search that returns the first child whose DashboardID matches. If two children
        /// share an ID, the one loaded earlier wins. An empty list or no match gives null.
        /// </summary>
        public UserDashboardLayoutItem GetDashboardLayout(int dashboardID)
        {
            foreach (UserDashboardLayoutItem child in this)
            {
                if (child.DashboardID == dashboardID)
                {
                    return child;
                }
            }

            return null;
        }

        /// <summary>
        /// Data binding calls this when it asks the list for a new row. The item is made by the
        /// child's factory and added to the list before it is returned, so the bound control sees
        /// it as a member.
        /// </summary>
        protected override object AddNewCore()
        {
            UserDashboardLayoutItem item = UserDashboardLayoutItem.NewUserDashboardLayoutItem();
            this.Add(item);
            return item;
        }
        #endregion

        #region Factory Methods

        private UserDashboardLayoutItems()
        {
            /* require use of factory methods */
        }
        public static UserDashboardLayoutItems NewUserDashboardLayoutItems()
        {
            return new UserDashboardLayoutItems();
        }
        /// <summary>
        /// The data portal builds the list through the private constructor and then calls
        /// DataPortal_Fetch with this criteria.
        /// </summary>
        public static UserDashboardLayoutItems GetUserDashboardLayoutItems(int companyid, int userid)
        {
            return DataPortal.Fetch<UserDashboardLayoutItems>(new FilterCriteria(companyid, userid));
        }
        #endregion

        #region Data Access 

        /// <summary>
        /// Marked serializable so the two filter values can cross the data portal on their way to
        /// the stored procedure.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {


            public int CompanyID;
            public int UserID;


            public FilterCriteria(int companyid, int userid)
            {
                this.CompanyID = companyid;
                this.UserID = userid;
            }
        }
        [Transactional(TransactionalTypes.TransactionScope)]
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Turns off ListChanged events while rows are added one by one, so bound controls are
            // not refreshed once per row.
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
                // A timeout of zero removes the command time limit, so a slow procedure is waited
                // on rather than cancelled.
                cm.CommandTimeout = 0;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "GetDashboardLayoutsByCompanyIDAndUserID";
                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                cm.Parameters.AddWithValue("@UserID", criteria.UserID);
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // SafeDataReader gives the child factory default values instead of DBNull
                        // for null columns.
                        this.Add(UserDashboardLayoutItem.GetUserDashboardLayoutItem(dr));
                    }
                }
            }
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            this.RaiseListChangedEvents = false;

            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // Deletions run before inserts and updates. DeletedList is cleared afterwards so a
                // later save does not delete the same rows again.
                foreach (UserDashboardLayoutItem obj in DeletedList)
                    obj.DeleteSelf(cn);
                DeletedList.Clear();
                foreach (UserDashboardLayoutItem obj in this)
                {
                    // Each child receives this list as its parent. IsNew decides between insert
                    // and update.
                    if (obj.IsNew)
                        obj.Insert(cn, this);
                    else
                        obj.Update(cn, this);
                }
            }

            this.RaiseListChangedEvents = true;
        }


        #endregion
    }
}
