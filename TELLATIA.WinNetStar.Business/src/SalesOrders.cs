/*
 * Editable CSLA list of SalesOrder children for one IR bill. GetSalesOrders sends a FilterCriteria
 * through the data portal, which calls DataPortal_Fetch. That method opens a connection, and
 * ExecuteFetch adds one SalesOrder for each row the GetIRBillSalesOrders procedure returns. Saving
 * runs DataPortal_Update, which first deletes removed orders and then inserts or updates the rest
 * over one shared connection.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Security;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class SalesOrders : BusinessListBase<SalesOrders, SalesOrder>
    {

        #region business properties and methods

        /// <summary>
        /// Called by data binding when a grid or binding source adds a row: it creates a blank
        /// SalesOrder, adds it to the list and returns it so the UI can edit it.
        /// </summary>
        protected override object AddNewCore()
        {
            SalesOrder item = SalesOrder.NewSalesOrder();
            Add(item);
            return item;
        }
        #endregion

        #region factory methods
        
        /// <summary>
        /// Private, so lists come only from the two factory methods below.
        /// </summary>
        private SalesOrders()
        {}

        public static SalesOrders NewSalesOrders()
        {
            return new SalesOrders();
        }

        public static SalesOrders GetSalesOrders(int irbillid)
        {
            return DataPortal.Fetch<SalesOrders>(new FilterCriteria(irbillid));
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Stops a ListChanged event for each added row during the bulk load; events are turned
            // back on after the connection closes.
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
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "GetIRBillSalesOrders";
                // A timeout of 0 lets the procedure run with no time limit.
                cm.CommandTimeout = 0;
                cm.Parameters.AddWithValue("@IRBillID", criteria.IRBillID);

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    // Each row becomes one SalesOrder child; an empty result leaves the list
                    // empty.
                    while (dr.Read())
                    {
                        Add(SalesOrder.GetSalesOrder(dr));
                    }
                }
            }
        }
        #endregion

        #region Updatable Collection
        
        protected override void DataPortal_Update()
        {
            RaiseListChangedEvents = false;

            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();

                // Deletions run before inserts and updates. DeletedList is then cleared so the
                // same orders are not deleted again on the next save.
                foreach (var item in DeletedList)
                    item.DeleteSelf(cn);

                DeletedList.Clear();

                foreach (var item in this)
                {
                    // New orders are inserted and existing ones updated; each gets the open
                    // connection and this list as its parent.
                    if (item.IsNew)
                        item.Insert(cn, this);
                    else
                        item.Update(cn, this);
                }
            }

            RaiseListChangedEvents = true;
        }
        #endregion

        #region criteria definition
        
        /// <summary>
        /// Serializable because the CSLA data portal may send the criteria to another process.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public int IRBillID;

            public FilterCriteria(int irbillid)
            {
                IRBillID = irbillid;
            }
        }
        #endregion
    }
}
