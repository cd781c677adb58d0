/*
 * Keeps an editable list of undeposited receipts for one company and location, loaded from the
 * GetUndepositedReceipts stored procedure and saved item by item. NewUndepositedReceipts builds an
 * empty list directly, while GetUndepositedReceipts goes through the data portal to
 * DataPortal_Fetch, which adds one UndepositedReceipt per row. On save, DataPortal_Update first
 * deletes the items removed from the list, then inserts or updates each remaining item over one
 * shared connection.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using System.Security;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class UndepositedReceipts : BusinessListBase<UndepositedReceipts, UndepositedReceipt>
    {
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

        #region Constructor

        private UndepositedReceipts()
        { 
        }
        #endregion Constructor

        #region Factory Methods

        /// <summary>
        /// Constructed directly instead of through DataPortal.Create, so no data access happens and
        /// the list starts empty.
        /// </summary>
        public static UndepositedReceipts NewUndepositedReceipts()
        {
            if (!CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a UndepositedReceipts");
            return new UndepositedReceipts();
        }

        public static UndepositedReceipts GetUndepositedReceipts(int CompanyID, int LocationID)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a UndepositedReceipts");
            return DataPortal.Fetch<UndepositedReceipts>(new FilterCriteria(CompanyID, LocationID));
        }

        #endregion Factory Methods

        #region Data Access

        [Serializable()]
        private class FilterCriteria
        {
            public int CompanyID;
            public int LocationID;

            public FilterCriteria(int companyID, int locationID)
            {
                CompanyID = companyID;
                LocationID = locationID;
            }
        }

        /// <summary>
        /// Change events are suspended while rows are added and turned back on once the connection
        /// is closed.
        /// </summary>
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
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "GetUndepositedReceipts";

                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                cm.Parameters.AddWithValue("@LocationID", criteria.LocationID);

                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        this.Add(UndepositedReceipt.GetUndepositedReceipt(dr));
                    }
                }
            }
        }

        /// <summary>
        /// Deletes run before inserts and updates. DeletedList is cleared once they finish, so a
        /// later save does not try to delete the same items again.
        /// </summary>
        protected override void DataPortal_Update()
        {
            // Has the same effect as assigning false outright; events are set back to true at the
            // end, whatever their state was before.
            if (base.RaiseListChangedEvents == true)
                base.RaiseListChangedEvents = false;

            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();

                // do deletes
                foreach (var rec in DeletedList)
                    rec.DeleteSelf(cn);

                DeletedList.Clear();

                // do individual saves
                foreach (var rec in this)
                {
                    // Each item chooses Insert or Update from its own IsNew, and every item still
                    // in the list gets one of the two calls whether or not it was changed.
                    if (rec.IsNew)
                        rec.Insert(cn);
                    else
                        rec.Update(cn);
                }
            }

            base.RaiseListChangedEvents = true;
        }
        #endregion Data Access
    }
}
