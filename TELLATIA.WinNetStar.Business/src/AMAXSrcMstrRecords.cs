/*
 * Loads every AMAX source master record into a CSLA list through the data portal and saves the
 * list's changes back. GetAMAXSrcMstrRecords sends an empty criteria object to DataPortal.Fetch,
 * which runs a stored procedure and adds one child per row. On save, DataPortal_Update opens one
 * connection, deletes the removed children, then inserts new children and updates existing ones.
 * The authorization checks all return true, so the factories as shown never throw.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using Csla;
using Csla.Core;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class AMAXSrcMstrRecords : BusinessListBase<AMAXSrcMstrRecords, AMAXSrcMstrRecord>
    {
        #region Authorization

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
        
        #region Construction
        
        private AMAXSrcMstrRecords()
        {
        }

        #endregion
        
        #region Factory Methods
        
        public static AMAXSrcMstrRecords NewAMAXSrcMstrRecords()
        {
            // Creates an empty list that is not yet saved; nothing is read from the database.
            if (!AMAXSrcMstrRecords.CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a AMAXSrcMstrRecords");
            
            return new AMAXSrcMstrRecords();
        }
        
        public static AMAXSrcMstrRecords GetAMAXSrcMstrRecords()
        {
            if (!AMAXSrcMstrRecords.CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a AMAXSrcMstrRecords");
            
            // The criteria type picks the matching DataPortal_Fetch overload; it carries no
            // filter, so every record is loaded.
            return DataPortal.Fetch<AMAXSrcMstrRecords>(new FilterCriteria());
        }
        
        [Serializable()]
        private class FilterCriteria
        {
            public FilterCriteria()
            {
            }
        }

        #endregion

        #region Data Access

        //this method is called on a new list by the data portal
        //after the list is created to allow population
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // List-changed events are turned off while rows are added so bound controls get no
            // event for each item during loading.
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
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "GetAMAXSrcMstrRecords";
                // A timeout of 0 lets the command wait as long as needed instead of failing after
                // the default period.
                cm.CommandTimeout = 0;
                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Each row becomes a child through the record's own factory, which reads
                        // its fields from the reader.
                        Add(AMAXSrcMstrRecord.GetAMAXSrcMstrRecord(dr));
                    }
                }
            }
        }
        
        protected override void DataPortal_Update()
        {
            RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                // One connection serves every delete, insert and update in this save.
                cn.Open();

                // update (thus deleting) any deleted child objects
                foreach (AMAXSrcMstrRecord item in DeletedList)
                    item.DeleteSelf(cn);

                // now that they are deleted, remove them from memory too
                DeletedList.Clear();

                // add/update any current child objects
                foreach (var item in this)
                {
                    // The choice depends on IsNew: records that were never saved are inserted, and
                    // loaded ones are updated.
                    if (item.IsNew)
                        item.Insert(cn);
                    else
                        item.Update(cn);
                }
            }
            RaiseListChangedEvents = true;
        }
        #endregion
    }
}
