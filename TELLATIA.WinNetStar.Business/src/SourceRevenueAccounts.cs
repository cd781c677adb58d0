/*
 * Holds an editable list of SourceRevenueAccount children for one source ID. Fetching runs
 * GetSourceRevenueAccountsBySourceID and adds one child per row. Saving goes through
 * DataPortal_Update: it deletes the removed children, then inserts the new ones and updates the
 * rest, all on one connection. The authorization checks all return true, so the factories'
 * SecurityException paths never fire as written.
 */
using System;
using System.Security;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class SourceRevenueAccounts :
        BusinessListBase<SourceRevenueAccounts, SourceRevenueAccount>
    {
        #region Business Methods

        /// <summary>
        /// Data binding calls this to add a blank row; the new child is appended before being
        /// returned, so it is saved as an insert.
        /// </summary>
        protected override object AddNewCore()
        {
            SourceRevenueAccount item = SourceRevenueAccount.NewSourceRevenueAccount();
            this.Add(item);
            return item;
        }

        #endregion Business Methods

        #region Authorization Rules

        public static bool CanGetObject()
        {
            return true;
        }

        public static bool CanAddObject()
        {
            return true;
        }

        public static bool CanEditObject()
        {
            return true;
        }

        public static bool CanDeleteObject()
        {
            return true;
        }

        #endregion Authorization Rules

        #region Factory Methods

        private SourceRevenueAccounts()
        {
            /* require use of factory methods */
        }

        /// <summary>
        /// Returns an empty list without touching the database.
        /// </summary>
        public static SourceRevenueAccounts NewSourceRevenueAccounts()
        {
            if (!CanAddObject())
                throw new System.Security.SecurityException(
                  "User not authorized to add a SourceRevenueAccounts");

            return new SourceRevenueAccounts();
        }

        public static SourceRevenueAccounts GetSourceRevenueAccounts(int sourceID)
        {
            if (!CanGetObject())
                throw new SecurityException(
                  "User not authorized to view a SourceRevenueAccounts");

            // The portal routes the criteria to DataPortal_Fetch through the private
            // FilterCriteria type.
            return DataPortal.Fetch<SourceRevenueAccounts>(
                new FilterCriteria(sourceID));
        }

        #endregion Factory Methods

        #region Data Access

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Suppressing ListChanged events keeps bound controls from refreshing once per row
            // while loading.
            this.RaiseListChangedEvents = false;
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            this.RaiseListChangedEvents = true;
        }

        [Serializable()]
        private class FilterCriteria
        {
            public int SourceID;

            public FilterCriteria(int sourceID)
            {
                this.SourceID = sourceID;
            }
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "GetSourceRevenueAccountsBySourceID";
                cm.Parameters.AddWithValue("@SourceID",
                  criteria.SourceID).DbType = System.Data.DbType.Int32;

                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Each child reads its own fields from the current row; the loop ends when
                        // the result set is exhausted.
                        this.Add(SourceRevenueAccount.GetSourceRevenueAccount(dr));
                    }
                }
            }
        }

        /// <summary>
        /// Deletes run before inserts and updates on one connection within a transaction, so a
        /// failure partway rolls back earlier changes.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            this.RaiseListChangedEvents = false;
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();

                // loop through each deleted child object
                foreach (SourceRevenueAccount obj in DeletedList)
                {
                    // and tell it to delete itself
                    obj.DeleteSelf(cn);
                }
                // then clear the list of deleted objects 
                // because they are truly gone now
                DeletedList.Clear();

                // loop through each non-deleted child object
                foreach (SourceRevenueAccount obj in this)
                {
                    // IsNew chooses insert versus update; every child that is not new is passed to
                    // Update.
                    if (obj.IsNew)
                    {
                        // tell it to insert itself
                        obj.Insert(cn);
                    }
                    else
                    {
                        // tell it to update itself
                        obj.Update(cn);
                    }
                }
            }
            this.RaiseListChangedEvents = true;
        }

        #endregion Data Access
    }
}
