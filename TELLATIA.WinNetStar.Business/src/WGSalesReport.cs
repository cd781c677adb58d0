/*
 * Loads sales report rows from the ReportWGSales stored procedure into a CSLA editable list, and
 * can write item changes back. GetWGSalesReport turns the caller's filters into a FilterCriteria
 * and passes it to DataPortal.Fetch, which runs DataPortal_Fetch; that opens a connection, and
 * ExecuteFetch adds one item per returned row. DataPortal_Update uses one connection to delete
 * removed items first, then inserts new items and updates the rest. Both data portal methods
 * switch off list change events while they modify the list.
 */
using TELLATIA.WinNetStar.Business;
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Core;
using Csla.Data;
using Newtonsoft.Json;
using RestSharp;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Converters;
using System.Net;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class WGSalesReport : BusinessListBase<WGSalesReport, WGSalesReportItem>
    {

        #region Criteria
        
        [Serializable()]
        private class FilterCriteria
        {

            /// <summary>
            /// Text filters the caller leaves null or empty keep this marker rather than null, so
            /// each of the four text parameters always carries a string.
            /// </summary>
            private static string WGSR_BLANK_VALUE = "*$*$TELLATIA_BLANK_FIELD*$*$";

            public int CompanyID;
            public DateTime From;
            public DateTime To;
            /// <summary>
            /// A value of -1 means no location filter; it stays unless the caller passes a positive
            /// ID.
            /// </summary>
            public int LocationID = -1;
            public int SystemID = -1;
            public string StockNum = WGSR_BLANK_VALUE;
            public string SerialNum = WGSR_BLANK_VALUE;
            public string Salesman = WGSR_BLANK_VALUE;
            public string Customer = WGSR_BLANK_VALUE;
            /// <summary>
            /// The constructor always replaces this default with its department argument, passed
            /// through unchanged.
            /// </summary>
            public string Department = "ALL";

            public FilterCriteria(int companyID, DateTime fromDate, DateTime toDate, int locationID, int sys, string stock, string serial, 
                string sales, string customer, string department)
            {
                CompanyID = companyID;
                From = fromDate;
                To = toDate;

                // Only positive IDs replace the -1 default, so a locationID of 0 or -5 is sent as
                // -1.
                if (locationID > 0)
                {
                    LocationID = locationID;
                }
                if (sys > 0)
                {
                    SystemID = sys;
                }
                if (!string.IsNullOrEmpty(stock))
                {
                    // Asterisks are stripped and the text is wrapped in percent signs for a
                    // substring match, so "AB*12" becomes "%AB12%" and "*" alone becomes "%%".
                    StockNum = "%" + stock.Replace("*", "") + "%";
                }
                if (!string.IsNullOrEmpty(serial))
                {
                    SerialNum = "%" + serial.Replace("*", "") + "%";
                }
                if (!string.IsNullOrEmpty(sales))
                {
                    Salesman = "%" + sales.Replace("*", "") + "%";
                }
                if (!string.IsNullOrEmpty(customer))
                {
                    Customer = "%" + customer.Replace("*", "") + "%";
                }

                Department = department;
            }       // FilterCriteria
        }       // FilterCriteria
        #endregion

        #region Authorization Rules

        /// <summary>
        /// All four checks return true, so the SecurityException branches in the factory methods
        /// cannot be reached as written.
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

        #region Factory Methods

        /// <summary>
        /// Being private forces callers through NewWGSalesReport or GetWGSalesReport; the data
        /// portal still creates instances for fetching.
        /// </summary>
        private WGSalesReport()
        { /* require use of factory methods */ }


        /// <summary>
        /// Returns an empty list without touching the database.
        /// </summary>
        public static WGSalesReport NewWGSalesReport()
        {
            if (!CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a WGSalesReport");

            return new WGSalesReport();
        }

        public static WGSalesReport GetWGSalesReport(int CompanyID, DateTime From, DateTime To, int LocationID, int SystemID, 
            string StockNum, string SerialNum, string Salesman, string Customer, string department)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a WGSalesReport");

            // The data portal creates the list and calls DataPortal_Fetch with this criteria
            // object.
            return Csla.DataPortal.Fetch<WGSalesReport>(new FilterCriteria(CompanyID, From, To, LocationID, SystemID,
                StockNum, SerialNum,
                Salesman, Customer, department));
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Off while loading so each Add does not raise a ListChanged notification; it is
            // turned back on once the connection is closed.
            this.RaiseListChangedEvents = false;
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }

            this.RaiseListChangedEvents = true;
        }        // DataPortal_Fetch

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "ReportWGSales";
                // A timeout of 0 makes ADO.NET wait without limit for the procedure to finish.
                cm.CommandTimeout = 0;          // it can take a while the first time
                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                cm.Parameters.AddWithValue("@FromDate", criteria.From);
                cm.Parameters.AddWithValue("@ToDate", criteria.To);
                cm.Parameters.AddWithValue("@LocationID", criteria.LocationID);
                cm.Parameters.AddWithValue("@SystemID", criteria.SystemID);
                cm.Parameters.AddWithValue("@StockNum", criteria.StockNum);
                cm.Parameters.AddWithValue("@SerialNum", criteria.SerialNum);
                cm.Parameters.AddWithValue("@Salesman", criteria.Salesman);
                cm.Parameters.AddWithValue("@Customer", criteria.Customer);
                cm.Parameters.AddWithValue("@Department", criteria.Department);

                // SafeDataReader wraps the raw reader so that database nulls come back as default
                // values when the item reads its fields.
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {

                    while (dr.Read())
                    {
                        // Each row becomes one item, built by the item's factory from the reader's
                        // current row, in the order the procedure returns them.
                        Add(WGSalesReportItem.GetWGSalesReportItem(dr));
                    }
                }
            }
        }


        /// <summary>
        /// Updates in the database all changes made to our collection.
        /// </summary>
        protected override void DataPortal_Update()
        {
            // Events are paused during saving for the same reason as in DataPortal_Fetch.
            this.RaiseListChangedEvents = false;
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();

                // Delete
                foreach (WGSalesReportItem deleted in DeletedList)
                {
                    // Each removed item deletes itself over the shared open connection.
                    deleted.DeleteSelf(cn);
                }

                // Now that they are deleted, we can clear that collection.  This
                // is necessary (and not just a nicety) so that if the user
                // deletes and then adds an item, we don't end up trying to
                // delete a new item later.
                DeletedList.Clear();

                // Add/Update
                foreach (WGSalesReportItem item in this)
                {
                    // IsNew picks between an insert and an update; every item still in the list
                    // takes one of the two paths.
                    if (item.IsNew)
                    {
                        item.Insert(cn);
                    }
                    else
                    {
                        item.Update(cn);
                    }
                }
            }

            this.RaiseListChangedEvents = true;
        }
        #endregion
    }
}
