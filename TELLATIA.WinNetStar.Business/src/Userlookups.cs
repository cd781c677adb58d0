using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    #region UserLookups

    /// <summary>
    /// This class implements the UserLookup Collection
    /// </summary>
    [Serializable()]
    public class UserLookups : BusinessListBase<UserLookups, UserLookup>
    {
        #region BusinessListBase

        /// <summary>
        /// Adds the new core
        /// </summary>
        /// <returns></returns>
        protected override object AddNewCore()
        {
            UserLookup ul = UserLookup.NewUserLookup();
            this.Add(ul);
            return ul;
        }

        #endregion : BusinessListBase

        #region Factory Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="UserLookups"/> class
        /// </summary>
        private UserLookups()
        {
            /* require use of factory methods */
        }


        /// <summary>
        /// New userlookups
        /// </summary>
        /// <returns></returns>
        public static UserLookups NewUserLookups()
        {
            return new UserLookups();
        }

        /// <summary>
        /// No parameters because we want ALL OF THEM
        /// </summary>
        /// <returns></returns>

        public static UserLookups GetUserLookups()
        {
            // An empty criteria object lets the data portal pick the parameterless fetch that
            // loads every lookup.
            return DataPortal.Fetch<UserLookups>(new FilterCriteria());
        }

        /// <summary>
        /// Filter Criteria
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public FilterCriteria()
            {
                /* no parameters */
            }
        }
        #endregion : Factory Methods

        #region Data Access

        /// <summary>
        /// Loads a <see cref="UserLookups"/> collection from the database.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // List change events are off while rows are added so bound controls do not refresh
            // once per row.
            this.RaiseListChangedEvents = false;

            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }

            // This line is skipped if the fetch throws, leaving events off on that instance.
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
                cm.CommandText = "GetUserLookups";
                // A zero timeout lets the query run without limit.
                cm.CommandTimeout = 0;

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        this.Add(UserLookup.GetUserLookup(dr));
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
            // Deletions run first so a removed row cannot clash with an insert or update of the
            // same key in one save.
            this.RaiseListChangedEvents = false;

            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();

                // delete all deleted child objects
                foreach (UserLookup ul in DeletedList)
                {
                    ul.DeleteSelf(cn);
                }

                // empty deleted list
                DeletedList.Clear();

                // update all current and deleting child
                // objects as necessary
                foreach (UserLookup ul in this)
                {
                    // New items go through Insert and existing ones through Update; each skips
                    // itself if not dirty.
                    if (ul.IsNew)
                        ul.Insert(cn, this);
                    else
                        ul.Update(cn, this);
                }
            }

            this.RaiseListChangedEvents = true;

        }

        #endregion : Data Access
    }

    #endregion
}
