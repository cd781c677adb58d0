using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    #region UserLookupCodes

    /// <summary>
    /// This class implements the UserLookupCode Collection
    /// </summary>
    [Serializable()]
    public class UserLookupCodes : BusinessListBase<UserLookupCodes, UserLookupCode>
    {
        #region BusinessListBase

        /// <summary>
        /// Adds the new core
        /// </summary>
        /// <returns></returns>
        protected override object AddNewCore()
        {
            UserLookupCode ulc = UserLookupCode.NewUserLookupCode();
            this.Add(ulc);
            return ulc;
        }

        #endregion : BusinessListBase

        #region Factory Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="UserLookupCodes"/> class
        /// </summary>
        private UserLookupCodes()
        {
            /* require use of factory methods */
        }


        /// <summary>
        /// New userlookupcodes
        /// </summary>
        /// <returns></returns>
        public static UserLookupCodes NewUserLookupCodes()
        {
            return new UserLookupCodes();
        }

        /// <summary>
        /// Gets all codes of the given user lookup
        /// </summary>
        /// <returns></returns>

        public static UserLookupCodes GetUserLookupCodes(int userlookupid)
        {
            // Only codes belonging to the given lookup id are loaded; an id with no codes gives an
            // empty list.
            return DataPortal.Fetch<UserLookupCodes>(new FilterCriteria(userlookupid));
        }

        /// <summary>
        /// Filter Criteria
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public int userlookupid;

            public FilterCriteria(int userlookupid)
            {
                this.userlookupid = userlookupid;
            }
        }
        #endregion : Factory Methods

        #region Data Access

        /// <summary>
        /// Loads a <see cref="UserLookupCodes"/> collection from the database.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Events stay off while rows are added so bound lists refresh once, not per row.
            this.RaiseListChangedEvents = false;

            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }

            this.RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Executes the fetch
        /// </summary>
        /// <param name="cn"></param>
        /// <param name="criteria"></param>
        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "GetUserLookupCodesByUserLookup_ID";
                // Zero removes the command timeout, so a slow fetch is never cut off by the
                // client.
                cm.CommandTimeout = 0;
                cm.Parameters.AddWithValue("@UserLookup_ID", criteria.userlookupid);


                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        this.Add(UserLookupCode.GetUserLookupCode(dr));
                    }
                }
            }
        }

        /// <summary>
        /// Transactional update
        /// </summary>
        /// <returns></returns>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            // All deletes, inserts and updates share one connection inside the transaction scope,
            // so a failure rolls back the whole save.
            this.RaiseListChangedEvents = false;

            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();

                // delete all deleted child objects
                foreach (UserLookupCode ulc in DeletedList)
                {
                    // Deleting first frees keys before new codes are inserted in the same
                    // transaction.
                    ulc.DeleteSelf(cn);
                }

                // empty deleted list
                DeletedList.Clear();

                // update all current and deleting child
                // objects as necessary
                foreach (UserLookupCode ulc in this)
                {
                    if (ulc.IsNew)
                        ulc.Insert(cn, this);
                    else
                        ulc.Update(cn, this);
                }
            }

            this.RaiseListChangedEvents = true;

        }

        #endregion : Data Access
    }

    #endregion
}
