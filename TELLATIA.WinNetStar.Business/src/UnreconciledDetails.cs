/*
 * Loads and saves the list of UnreconciledDetail children for one GL account ID as a CSLA editable
 * root collection. GetUnreconciledDetails passes a FilterCriteria through DataPortal.Fetch to
 * DataPortal_Fetch, which runs the GetUnreconciledDetails stored procedure and wraps each row as a
 * child. DataPortal_Update opens one connection, deletes the removed items, then inserts new items
 * and updates existing ones.
 */
using System;
using System.Security;
using Csla;
using SDC=Csla.Data;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class UnreconciledDetails : BusinessListBase<UnreconciledDetails, UnreconciledDetail>
    {

        #region AUTHORIZATION RULES

        /// <summary>
        /// All four checks return true, so the SecurityException branches in the factory methods
        /// are never reached.
        /// </summary>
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
        #endregion

        private UnreconciledDetails() { }

        public static UnreconciledDetails NewUnreconciledDetails()
        {
            if (!CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a UnreconciledDetails");
            return new UnreconciledDetails();
        }

        public static UnreconciledDetails GetUnreconciledDetails(int GLAccountID)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a UnreconciledDetails");
            // The data portal creates the list with the private constructor and calls
            // DataPortal_Fetch with this criteria.
            return DataPortal.Fetch<UnreconciledDetails>(new FilterCriteria(GLAccountID));
        }

        [Serializable()]
        private class FilterCriteria
        {
            #region CRITERIA VALUES

            public int ID;

            #endregion

            public FilterCriteria(int id)
            {
                ID = id;
            }
        }

        #region DATA ACCESS

        private void DataPortal_Fetch(FilterCriteria criteria)
        {

            // List-changed events are switched off during the bulk load, so bound controls are not
            // notified once per row; they are switched back on afterwards.
            RaiseListChangedEvents = false;

            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "GetUnreconciledDetails";
                // Each row returned is turned into a child by
                // UnreconciledDetail.GetUnreconciledDetail and appended in reader order.
                cm.Parameters.AddWithValue("@GLAccountID", criteria.ID);
                using (SDC.SafeDataReader dr = new SDC.SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                        this.Add(UnreconciledDetail.GetUnreconciledDetail(dr));
                }
            }
        }

        protected override void DataPortal_Update()
        {

            RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();

                // Removed items are deleted before the remaining items are saved, all on the same
                // open connection.
                foreach (UnreconciledDetail unreconciledDetailDeleted in this.DeletedList)
                    unreconciledDetailDeleted.DeleteSelf(cn);

                //Flush the List of the deleted items since the DeleteSelf()
                //marks them as new again
                DeletedList.Clear();

                // IsNew chooses the insert path for unsaved children and the update path for
                // loaded ones.
                foreach (UnreconciledDetail unreconciledDetail in this)
                {
                    if (unreconciledDetail.IsNew)
                        unreconciledDetail.Insert(cn);
                    else
                        unreconciledDetail.Update(cn);
                }
            }
            RaiseListChangedEvents = true;
        }


        #endregion
    }
}
