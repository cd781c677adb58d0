/*
 * Loads a read-only list of line item detail rows by running the ReportLineItemDetail stored
 * procedure. GetLineItemDetailList packs its arguments into a FilterCriteria, which turns unset
 * optional values into a marker string or -1, and hands it to DataPortal.Fetch. CSLA then calls
 * DataPortal_Fetch, which opens a connection and unlocks the list. ExecuteFetch maps each criteria
 * field to a procedure parameter and adds one child per returned row, and then the list is locked
 * again.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Read-only list of line item details for the line item detail report.
    /// </summary>
    [Serializable()]
    public class LineItemDetailList : ReadOnlyListBase<LineItemDetailList, LineItemDetail>
    {
        #region "Factory Methods "

        /// <summary>
        /// Holds the filter values carried through the data portal; it is marked Serializable so
        /// the portal can move it between tiers.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public int CompanyID = 0;
            public int LocationID = 0;
            public string DocumentType;
            public string DocumentStatus;
            public string LineType;
            public int Salesman;
            public int CustomerID;
            public DateTime From;
            public DateTime To;
            public string CustomerPO;
            public int DocumentNumber;
            public int InvoiceNumber;
            public string ItemNumber;
            /// <summary>
            /// Marker sent in place of a null or empty string for the optional text filters, so
            /// those parameters never carry null and the Replace calls in ExecuteFetch always have
            /// a string to work on.
            /// </summary>
            static string BLANK_VALUE = "TELLATIA_BLANK_FIELD";
            public string DateFilterType = string.Empty;
            public string WGSN;
            public string ItemSN;
            public FilterCriteria(int companyid, int locationid, DateTime startdate, DateTime enddate, string documenttype, string documentstatus, string linetype,
            int salesman, int customerid, string customerpo, int documentnumber, int invoicenumber, string itemnumber, string wgsn, string itemsn, string datefiltertype,int loglocationid)
            {
                this.CompanyID = companyid;
                this.From = startdate;
                this.To = enddate;
                // DateFilterType is stored exactly as given, with no marker substitution, unlike
                // the other text filters.
                this.DateFilterType = datefiltertype;

                // A location of zero or below keeps the field initializer value 0; for example, -5
                // becomes 0.
                if (locationid > 0)
                    this.LocationID = locationid;
                this.DocumentType = BLANK_VALUE;
                if (!string.IsNullOrEmpty(documenttype))
                    this.DocumentType = documenttype;
                this.DocumentStatus = BLANK_VALUE;
                if (!string.IsNullOrEmpty(documentstatus))
                    this.DocumentStatus = documentstatus;
                this.LineType = BLANK_VALUE;
                if (!string.IsNullOrEmpty(linetype))
                    this.LineType = linetype;
                // Salesman, DocumentNumber and InvoiceNumber use -1 for "not given", so any input
                // of zero or below, for example 0, is sent as -1.
                this.Salesman = -1;
                if (salesman > 0)
                    this.Salesman = salesman;
                // CustomerID is copied unchanged, including zero or negative values.
                this.CustomerID = customerid;
                this.CustomerPO = BLANK_VALUE;
                if (!string.IsNullOrEmpty(customerpo))
                    this.CustomerPO = customerpo;
                this.DocumentNumber = -1;
                if (documentnumber > 0)
                    this.DocumentNumber = documentnumber;
                this.InvoiceNumber = -1;
                if (invoicenumber > 0)
                    this.InvoiceNumber = invoicenumber;
                this.ItemNumber = BLANK_VALUE;
                if (!string.IsNullOrEmpty(itemnumber))
                    this.ItemNumber = itemnumber;
                this.ItemSN = BLANK_VALUE;
                if (!string.IsNullOrEmpty(itemsn))
                    this.ItemSN = itemsn;

                this.WGSN = BLANK_VALUE;
                if (!string.IsNullOrEmpty(wgsn))
                    this.WGSN = wgsn;

                this.LogLocationID = loglocationid;
            }
            public int LogLocationID;
        }
        /// <summary>
        /// The private constructor forces callers to go through GetLineItemDetailList.
        /// </summary>
        private LineItemDetailList()
        { /* require use of factory method */ }

        /// <summary>
        /// Builds the criteria and runs the fetch through the CSLA data portal, which creates the
        /// list and calls DataPortal_Fetch.
        /// </summary>
        public static LineItemDetailList GetLineItemDetailList(int companyid, int locationid, DateTime startdate, DateTime enddate, string documenttype, string documentstatus, string linetype,
            int salesman, int customerid, string customerpo, int documentnumber, int invoicenumber, string itemnumber, string wgsn, string itemsn, string datefiltertype, int loglocatoinid)
        {
            return DataPortal.Fetch<LineItemDetailList>(new FilterCriteria(companyid, locationid, startdate, enddate, documenttype, documentstatus, linetype, salesman, customerid, customerpo, documentnumber, invoicenumber, itemnumber, wgsn, itemsn, datefiltertype, loglocatoinid));
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Add is not allowed on a locked read-only list, so the list is unlocked and change
            // notifications are suppressed while rows are loaded. Both are restored after the
            // connection closes.
            this.RaiseListChangedEvents = false;
            this.IsReadOnly = false;
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                this.ExecuteFetch(cn, criteria);
            }
            this.IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }
        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                // A timeout of 0 lets the report query run with no time limit.
                cm.CommandTimeout = 0;
                cm.CommandText = "ReportLineItemDetail";
                cm.Parameters.AddWithValue("@Company_ID", criteria.CompanyID);
                cm.Parameters.AddWithValue("@Location_ID", criteria.LocationID);
                cm.Parameters.AddWithValue("@StartDate", criteria.From);
                cm.Parameters.AddWithValue("@EndDate", criteria.To);
                cm.Parameters.AddWithValue("@DocumentType", criteria.DocumentType);
                cm.Parameters.AddWithValue("@DocumentStatus", criteria.DocumentStatus);
                cm.Parameters.AddWithValue("@LineType", criteria.LineType);
                cm.Parameters.AddWithValue("@Salesman", criteria.Salesman);
                cm.Parameters.AddWithValue("@CustomerID", criteria.CustomerID);
                // A '*' in user input becomes the SQL '%' wildcard; for example, "PO12*" is sent
                // as "PO12%". The blank marker contains no '*', so it passes through unchanged.
                cm.Parameters.AddWithValue("@CustomerPO", criteria.CustomerPO.Replace('*', '%'));
                cm.Parameters.AddWithValue("@DocumentNumber", criteria.DocumentNumber);
                cm.Parameters.AddWithValue("@InvoiceNumber", criteria.InvoiceNumber);
                cm.Parameters.AddWithValue("@ItemNumber", criteria.ItemNumber.Replace('*', '%'));
                cm.Parameters.AddWithValue("@WGSN", criteria.WGSN.Replace('*', '%'));
                cm.Parameters.AddWithValue("@ItemSN", criteria.ItemSN.Replace('*', '%'));
                cm.Parameters.AddWithValue("@DateFilterType", criteria.DateFilterType);
                cm.Parameters.AddWithValue("@LogLocationID", criteria.LogLocationID);

                // The CSLA SafeDataReader returns default values in place of database nulls before
                // the rows reach LineItemDetail.
                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Each row becomes one child object, kept in the order the procedure
                        // returns the rows.
                        this.Add(LineItemDetail.GetLineItemDetail(dr));
                    }
                }
            }
        }
        #endregion "Factory Methods "
    }
}
