/*
 * Loads all buy-back statuses into a bindable list through the CSLA data portal and saves the
 * list's changes back in one pass. GetCSPS_Config_BuyBackStatuses runs DataPortal_Fetch, which
 * reads each row of the GetCSPS_BuyBackStatuses procedure into a child item; DataPortal_Update
 * then deletes removed items and inserts or updates the rest on one connection. FindByCode looks
 * an item up by its Code.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using System.Windows.Forms;



namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class CSPS_Config_BuyBackStatuses : BusinessListBase<CSPS_Config_BuyBackStatuses, CSPS_Config_BuyBackStatus>
    {
        #region methods

        public CSPS_Config_BuyBackStatus FindByCode(string code)
        {
            // Linear scan with an exact, case-sensitive match that returns the first match or
            // null; Codes are trimmed when set, so " A1" never matches a stored "A1".
            foreach (CSPS_Config_BuyBackStatus status in this)
            {
                if (status.Code == code)
                    return status;
            }

            return null;
        }

        #endregion

        #region add new core

        /// <summary>
        /// Called when data binding adds a row, such as a new grid line; the item joins the list
        /// unsaved and with its rules already checked.
        /// </summary>
        protected override object AddNewCore()
        {
            //create a new item and add it to the collection
            CSPS_Config_BuyBackStatus item = CSPS_Config_BuyBackStatus.NewCSPS_Config_BuyBackStatus();
            Add(item);
            return item;
        }

        #endregion

        #region factory methods

        private CSPS_Config_BuyBackStatuses()
        {
            // Use factory methods and do not use direct creation.
        }

        public static CSPS_Config_BuyBackStatuses NewCSPS_Config_BuyBackStatuses()
        {
            return new CSPS_Config_BuyBackStatuses();
        }

        public static CSPS_Config_BuyBackStatuses GetCSPS_Config_BuyBackStatuses()
        {
            // The data portal creates the list and calls DataPortal_Fetch with this criteria.
            return DataPortal.Fetch<CSPS_Config_BuyBackStatuses>(new FilterCriteria());
        }

        #endregion

        #region DataAccess

        /// <summary>
        /// Has no fields; its type alone selects which DataPortal_Fetch runs, and Serializable lets
        /// it pass through the data portal.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public FilterCriteria()
            { }
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // List-changed events are off while rows are added, so bound controls are not notified
            // once per row.
            RaiseListChangedEvents = false;

            using (SqlConnection connection = new SqlConnection(Database.WinNetStarAppConnection))
            {
                connection.Open();
                ExecuteFetch(connection, criteria);
            }

            RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandTimeout = 0;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "GetCSPS_BuyBackStatuses";

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Each row becomes a clean child item through the item's reader factory.
                        Add(CSPS_Config_BuyBackStatus.GetCSPS_Config_BuyBackStatus(dr));
                    }
                }
            }
        }

        /// <summary>
        /// Deletes removed items first, then inserts new items and updates edited ones, on one
        /// connection with no transaction.
        /// </summary>
        protected override void DataPortal_Update()
        {
            RaiseListChangedEvents = false;

            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // DeletedList holds existing items removed from the list; deleting them first
                // means a Code freed by a removal is deleted before any new item using it is
                // written.
                foreach (CSPS_Config_BuyBackStatus item in DeletedList)
                {
                    item.DeleteSelf(cn);
                }
                // Cleared so the next save does not delete the same rows again.
                DeletedList.Clear();
                foreach (CSPS_Config_BuyBackStatus item in this)
                {
                    // The item's IsNew state picks Insert or Update, and each returns at once when
                    // the item is not dirty.
                    if (item.IsNew)
                    {
                        item.Insert(cn, this);
                    }
                    else
                    {
                        item.Update(cn, this);
                    }
                }
            }

            RaiseListChangedEvents = true;
        }

        #endregion
    }
}
