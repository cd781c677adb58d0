/*
 * Loads a read-only list of rental invoice items from SQL Server through the CSLA data portal,
 * either by a company, location, invoice, status, customer and date filter or by a single contract
 * id. Each factory method packs its arguments into a private FilterCriteria whose Command value
 * selects the path. DataPortal_Fetch opens the connection and unlocks the list. ExecuteFetch then
 * picks the stored procedure from Command and adds one item per reader row, after which the list
 * is locked again.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class RentalInvoiceLookup : ReadOnlyListBase<RentalInvoiceLookup, RentalInvoiceItem>
    {
        private RentalInvoiceLookup()
        { /* require use of factory methods */ }

        public static RentalInvoiceLookup GetRentalInvoiceLookup(int companyid, int locationid, int invoicenumber, int invoicestatus, string customer, DateTime startdate, DateTime enddate)
        {
            // Command 0 selects the filtered search, and the contract id is passed as 0 because
            // this path never reads it.
            return DataPortal.Fetch<RentalInvoiceLookup>(new FilterCriteria(0, companyid, locationid, invoicenumber, invoicestatus, customer, startdate, enddate, 0));
        }

        public static RentalInvoiceLookup GetRentalInvoiceLookup(int contractid)
        {
            // Command 1 selects the contract lookup; the by-contract branch reads only ContractID,
            // so the zeros, empty customer and DateTime.Now values have no effect.
            return DataPortal.Fetch<RentalInvoiceLookup>(new FilterCriteria(1, 0, 0, 0, 0, string.Empty, DateTime.Now, DateTime.Now, contractid));
        }

        [Serializable()]
        private class FilterCriteria
        {
            /// <summary>
            /// Chooses which branch of the switch in ExecuteFetch sets the procedure name and
            /// parameters.
            /// </summary>
            public int Command;
            public int CompanyID;
            public int LocationID;
            public int InvoiceNumber;
            public int InvoiceStatus;
            public string Customer = string.Empty;
            public DateTime StartDate;
            public DateTime EndDate;
            public int ContractID;

            public FilterCriteria(int command, int companyid, int locationid, int invoicenumber, int invoicestatus, string customer, DateTime startdate, DateTime enddate, int contractid)
            {
                Command = command;
                CompanyID = companyid;
                LocationID = locationid;
                InvoiceNumber = invoicenumber;
                InvoiceStatus = invoicestatus;
                Customer = customer;
                StartDate = startdate;
                EndDate = enddate;
                ContractID = contractid;
            }
        }
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Change notifications are suppressed and the read-only flag lifted so Add can fill
            // the list; both are restored once the connection is disposed.
            this.RaiseListChangedEvents = false;
            IsReadOnly = false;
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            } 
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                // A timeout of 0 lets SqlCommand wait without limit for the procedure to finish.
                cm.CommandTimeout = 0;
                switch (criteria.Command)
                {
                    case 0:
                        cm.CommandText = "GetRentalInvoiceDocuments";
                        cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                        cm.Parameters.AddWithValue("@LocationID", criteria.LocationID);
                        cm.Parameters.AddWithValue("@InvoiceNumber", criteria.InvoiceNumber);
                        cm.Parameters.AddWithValue("@InvoiceStatus", criteria.InvoiceStatus);
                        // User '*' wildcards are turned into '%' before reaching the procedure, so
                        // "SMI*" is sent as "SMI%".
                        cm.Parameters.AddWithValue("@Customer", criteria.Customer.Replace('*', '%'));
                        cm.Parameters.AddWithValue("@StartDate", criteria.StartDate);
                        cm.Parameters.AddWithValue("@EndDate", criteria.EndDate);
                        break;
                    case 1:
                        cm.CommandText = "GetRentalInvoiceDocumentsByContract";
                        cm.Parameters.AddWithValue("@ContractID", criteria.ContractID);
                        break;
                }

                // SafeDataReader wraps the raw reader so item construction reads columns through
                // CSLA's null-tolerant accessors; both readers are disposed after the loop.
                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Each row becomes one item through RentalInvoiceItem's factory, in the
                        // order the procedure returns them.
                        Add(RentalInvoiceItem.GetRentalInvoiceItem(dr));
                    }
                }
            }
        }
    }
}
