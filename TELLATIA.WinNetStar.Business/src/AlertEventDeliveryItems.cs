/*
 * Holds an editable list of alert event delivery items and writes its changes back over one SQL
 * connection. The list is either created empty, as the child container of an alert event, or
 * filled by DataPortal.Fetch from the parameterless GetAlertEventDeliveryItems stored procedure,
 * one child per row. On save, removed children are deleted first, then each remaining child
 * inserts or updates itself with this list passed as its parent.
 */
using System;
using Csla;
using Csla.Data;
using System.Data;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class AlertEventDeliveryItems : BusinessListBase<AlertEventDeliveryItems, AlertEventDeliveryItem>
    {

       #region Factory Methods

        private AlertEventDeliveryItems() { /* require use of factory methods */ }

        public static AlertEventDeliveryItems NewAlertEventDeliveryItems()
        {
            return new AlertEventDeliveryItems();
        }

        public static AlertEventDeliveryItems GetAlertEventDeliveryItems()
        {
            // The empty criteria object only selects the DataPortal_Fetch(FilterCriteria) overload
            // below; no filter value reaches the stored procedure.
            return DataPortal.Fetch<AlertEventDeliveryItems>(new FilterCriteria());
        }

        #endregion

        #region Data Access

        [Serializable()]
        private class FilterCriteria
        {
            public FilterCriteria()
            { }
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Change notifications are paused while rows are added, so bound controls are not
            // notified once per row during the load.
            RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(WinNetStar.Business.Database.WinNetStarAppConnection))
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
                cm.CommandText = "GetAlertEventDeliveryItems";

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        this.Add(AlertEventDeliveryItem.GetAlertEventDeliveryItem(dr));
                    }
                }
            }
        }

        protected override void DataPortal_Update()
        {
            RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(WinNetStar.Business.Database.WinNetStarAppConnection))
            {
                cn.Open();

                // Deletes run before inserts and updates, on the same open connection, and
                // DeletedList is cleared only after every delete has returned, so a delete that
                // throws leaves the removed items still queued.
                foreach (AlertEventDeliveryItem item in DeletedList)
                    item.DeleteSelf(cn);

                DeletedList.Clear();

                foreach (AlertEventDeliveryItem item in this)
                {
                    // IsNew chooses the path: items created in memory are inserted, and items that
                    // came from the database are updated.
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
