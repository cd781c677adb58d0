/*
 * Loads every row returned by GetCSPS_BDASubsystems into a CSLA editable list of
 * CSPS_Config_BDASubsystem children, and saves all pending changes back in one pass.
 * GetCSPS_Config_BDASubsystems goes through the data portal, which calls DataPortal_Fetch. Saving
 * the list reaches DataPortal_Update, which opens one connection and hands it to each child's
 * DeleteSelf, Insert or Update.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class CSPS_Config_BDASubsystems : BusinessListBase<CSPS_Config_BDASubsystems, CSPS_Config_BDASubsystem>
    {

        /// <summary>
        /// Runs when a bound control adds a row; the item starts new and empty, with its
        /// Description rule already broken.
        /// </summary>
        protected override object AddNewCore()
        {
            CSPS_Config_BDASubsystem item = CSPS_Config_BDASubsystem.NewCSPS_Config_BDASubsystem();
            Add(item);
            return item;
        }

        #region " Factory Methods "

        private CSPS_Config_BDASubsystems()
        { /* require use of factory methods */ }

        public static CSPS_Config_BDASubsystems NewCSPS_Config_BDASubsystems()
        {
            return new CSPS_Config_BDASubsystems();
        }

        public static CSPS_Config_BDASubsystems GetCSPS_Config_BDASubsystems()
        {
            // The criteria carry no filter, so the fetch always loads the full set; their type
            // lets the data portal route the call to DataPortal_Fetch.
            return DataPortal.Fetch<CSPS_Config_BDASubsystems>(new FilterCriteria());
        }
        #endregion

        #region " Data Access "

        [Serializable()]
        private class FilterCriteria
        {
            public FilterCriteria()
            {
            }
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Change events stay off while rows are added, so bound controls are not notified once
            // per row.
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                this.ExecuteFetch(cn, criteria);
            }
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandTimeout = 0;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "GetCSPS_BDASubsystems";
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Each child is built from the current reader row and comes back already
                        // marked old and validated.
                        Add(CSPS_Config_BDASubsystem.GetCSPS_Config_BDASubsystem(dr));
                    }
                }

            }
        }

        /// <summary>
        /// Removed rows are deleted first, then new rows are inserted and changed rows updated.
        /// </summary>
        protected override void DataPortal_Update()
        {
            this.RaiseListChangedEvents = false;
            // delete each removed child object, then call Insert() or Update() on the others
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // Deletes come first because rows are keyed by Code: if a row "A" is removed and a
                // new "A" added, the old row is deleted before the insert, while the reverse order
                // would erase the new row.
                foreach (CSPS_Config_BDASubsystem obj in DeletedList)
                    obj.DeleteSelf(cn);
                // Clearing keeps a later save from deleting the same rows again.
                DeletedList.Clear();
                foreach (CSPS_Config_BDASubsystem obj in this)
                {
                    // Insert and Update each return at once for items that are not dirty.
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
