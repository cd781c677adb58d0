/*
 * Builds a read-only CSLA list of service documents from one search. The search options are packed
 * into a serializable criteria object and sent through the DataPortal, which then calls the fetch
 * method. The fetch method runs one of two stored procedures, and each row it returns becomes a
 * ServiceDocumentItem. Filters that are not supplied are sent as sentinels instead: -1 for numbers
 * and a fixed marker string for text. Before text filters are sent, any '*' in them becomes the
 * SQL '%' wildcard and the text is trimmed. The list accepts additions only while it is being
 * filled and is read-only after that.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// ServiceDocumentLookup (read only list) of <see cref="ServiceDocumentItem"/> objects.
	/// </summary>
    [Serializable]
    public class ServiceDocumentLookup : ReadOnlyListBase<ServiceDocumentLookup, ServiceDocumentItem>
    {
        #region Factory Methods
        /// <summary>
        /// Holds every search option for the DataPortal.Fetch call, and it is marked Serializable
        /// so CSLA can pass it to the data portal.
        /// </summary>
        [Serializable]
        private class FilterCriteria
        {
            /// <summary>
            /// Every text filter starts as this marker and keeps it whenever the caller passes null
            /// or an empty string, so no text parameter is ever sent as null or empty.
            /// </summary>
            private static string BLANK_VALUE = "TELLATIA_BLANK_FIELD";
            public string CompletionStatus = BLANK_VALUE;
            public string CustomerInvoiceStatus = BLANK_VALUE;
            public string WarrantyInvoiceStatus = BLANK_VALUE;
            public string Customer = BLANK_VALUE;
            /// <summary>
            /// Every integer filter and Total start at -1, which is the value sent when that filter
            /// is not used.
            /// </summary>
            public int Salesman = -1;
            public int DocumentNumber = -1;
            public int InvoiceNumber = -1;
            public decimal Total = -1;
            public string CustomerPO = BLANK_VALUE;
            public int ServiceWriter = -1;
            public int WholegoodID = -1;
            public string Make = BLANK_VALUE;
            public string Model = BLANK_VALUE;
            public string Description = BLANK_VALUE;
            public string SerialNumber = BLANK_VALUE;
            /// <summary>
            /// The dates, location, company, document type and the two flags have no sentinel; the
            /// constructor copies them exactly as given.
            /// </summary>
            public DateTime StartDate;
            public DateTime EndDate;
            public int Location_ID;
            public int Company_ID;
            public string StockNumber = BLANK_VALUE;
            public ServiceMaster.eDocumentType DocType;
            public bool IncludeUDF;
            public string DateFilterType;
            /// <summary>
            /// Chooses between the full and light stored procedures in ExecuteFetch.
            /// </summary>
            public bool LightVersion;

            /// <summary>
            /// Each optional argument replaces its default only when it passes a test. Strings must
            /// be non-empty, and integer IDs must be greater than zero, so a salesman of 0 or -5 is
            /// stored as -1.
            /// </summary>
            public FilterCriteria(ServiceMaster.eDocumentType doctype, int locationid, int companyid, DateTime startdate, 
                DateTime enddate, string completionstatus, string customerinvoicestatus, string warrantyinvoicestatus, string customer, 
                int salesman, int documentnumber, int invoicenumber, Decimal total, string custpo, int servicewriter, int wholegoodid, 
                string make, string model, string description, string serialnumber, string datefiltertype, string stocknumber, bool includeudf, 
                bool lightversion)
            {
                DocType = doctype;
                Location_ID = locationid;
                Company_ID = companyid;
                StartDate = startdate;
                EndDate = enddate;
                IncludeUDF = includeudf;
                LightVersion = lightversion;

                if (!string.IsNullOrEmpty(completionstatus))
                {
                    CompletionStatus = completionstatus;
                }
                if (!string.IsNullOrEmpty(customerinvoicestatus))
                {
                    CustomerInvoiceStatus = customerinvoicestatus;
                }
                if (!string.IsNullOrEmpty(warrantyinvoicestatus))
                {
                    WarrantyInvoiceStatus = warrantyinvoicestatus;
                }
                if (!string.IsNullOrEmpty(customer))
                {
                    Customer = customer;
                }
                if (salesman > 0)
                {
                    Salesman = salesman;
                }
                if (documentnumber > 0)
                {
                    DocumentNumber = documentnumber;
                }
                if (invoicenumber > 0)
                {
                    InvoiceNumber = invoicenumber;
                }
                // Unlike the integer IDs, Total is compared only with -1. A total of 0 is
                // therefore kept and sent as a filter of 0, while any negative other than -1 is
                // also kept.
                if (total != -1)
                {
                    Total = total;
                }
                if (!string.IsNullOrEmpty(custpo))
                {
                    CustomerPO = custpo;
                }
                if(servicewriter > 0)
                {
                    ServiceWriter = servicewriter;
                }
                if(wholegoodid > 0)
                {
                    WholegoodID = wholegoodid;
                }
                if (!string.IsNullOrEmpty(make))
                {
                    Make = make;
                }
                if (!string.IsNullOrEmpty(model))
                {
                    Model = model;
                }
                if (!string.IsNullOrEmpty(description))
                {
                    Description = description;
                }
                if (!string.IsNullOrEmpty(serialnumber))
                {
                    SerialNumber = serialnumber;
                }
                // Assigned without any test or default, so a null or empty value reaches the
                // stored procedure unchanged.
                DateFilterType = datefiltertype;
                if (!string.IsNullOrEmpty(stocknumber))
                {
                    StockNumber = stocknumber;
                }
            }
        }

        /// <summary>
        /// Private, so instances come only from the factory method through the DataPortal.
        /// </summary>
        private ServiceDocumentLookup()
        {
        }

        /// <summary>
        /// Passes every argument, in order, into a new FilterCriteria. DataPortal.Fetch then
        /// creates the list and runs DataPortal_Fetch with those criteria.
        /// </summary>
        public static ServiceDocumentLookup GetServiceDocumentLookup(ServiceMaster.eDocumentType doctype, int locationid, int companyid, 
            DateTime startdate, DateTime enddate, string completionstatus, string customerinvoicestatus, string warrantyinvoicestatus, 
            string customer, int salesman, int docnum, int invnum, Decimal total, string custpo, int servicewriter, int wholegoodid,
            string make, string model, string description, string serialnumber, string datefiltertype, string stocknumber, bool includeudf,
            bool lightversion)
        {
            return DataPortal.Fetch<ServiceDocumentLookup>(new FilterCriteria(doctype, locationid, companyid, startdate, enddate, 
                completionstatus, customerinvoicestatus, warrantyinvoicestatus, customer, salesman,
                docnum, invnum, total, custpo, servicewriter, wholegoodid, make, model, description, serialnumber, 
                datefiltertype, stocknumber, includeudf, lightversion));
        }

        #endregion

        #region Data Access

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Events are off while rows are added, so bound controls are not notified once per
            // row; both settings are restored after the connection closes.
            RaiseListChangedEvents = false;
            // ReadOnlyListBase refuses Add while IsReadOnly is true, so the list must be unlocked
            // before ExecuteFetch fills it.
            IsReadOnly = false;
            // The connection is opened here and disposed when the using block ends, after all rows
            // are read.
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
            using (var cmd = cn.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                // With a value of 0, ADO.NET waits as long as the server needs, so a wide date
                // range or many wildcards can keep this call blocked.
                cmd.CommandTimeout = 0; // no timeout

                //Here we decide which stored procedure to use
                if (!criteria.LightVersion)
                {
                    // Both procedures receive exactly the same parameter list below.
                    cmd.CommandText = "GetServiceDocuments";
                }
                else
                {
                    cmd.CommandText = "GetServiceDocumentsLight";
                }

                // The enum is sent as its integer value.
                cmd.Parameters.AddWithValue("@DocumentType", (int)criteria.DocType);
                cmd.Parameters.AddWithValue("@Location_ID", criteria.Location_ID);
                cmd.Parameters.AddWithValue("@Company_ID", criteria.Company_ID);
                cmd.Parameters.AddWithValue("@StartDate", criteria.StartDate);
                cmd.Parameters.AddWithValue("@EndDate", criteria.EndDate);
                cmd.Parameters.AddWithValue("@CompletionStatus", criteria.CompletionStatus);
                cmd.Parameters.AddWithValue("@CustomerInvoiceStatus", criteria.CustomerInvoiceStatus);
                cmd.Parameters.AddWithValue("@WarrantyInvoiceStatus", criteria.WarrantyInvoiceStatus);
                // For example, " SMI* " becomes "SMI%" after the wildcard swap and Trim. The blank
                // marker contains no '*' or outer spaces, so an unused filter passes through
                // unchanged.
                cmd.Parameters.AddWithValue("@Customer", criteria.Customer.Replace("*", "%").Trim());
                cmd.Parameters.AddWithValue("@Salesman", criteria.Salesman);
                cmd.Parameters.AddWithValue("@DocumentNumber", criteria.DocumentNumber);
                cmd.Parameters.AddWithValue("@InvoiceNumber", criteria.InvoiceNumber);
                cmd.Parameters.AddWithValue("@Total", criteria.Total);
                cmd.Parameters.AddWithValue("@CustomerPO", criteria.CustomerPO.Replace("*", "%").Trim());
                cmd.Parameters.AddWithValue("@ServiceWriter", criteria.ServiceWriter);
                cmd.Parameters.AddWithValue("@WholegoodID", criteria.WholegoodID);
                cmd.Parameters.AddWithValue("@Make", criteria.Make.Replace("*", "%").Trim());
                cmd.Parameters.AddWithValue("@Model", criteria.Model.Replace("*", "%").Trim());
                cmd.Parameters.AddWithValue("@Description", criteria.Description.Replace("*", "%").Trim());
                cmd.Parameters.AddWithValue("@SerialNumber", criteria.SerialNumber.Replace("*", "%").Trim());
                cmd.Parameters.AddWithValue("@DateFilterType", criteria.DateFilterType);
                cmd.Parameters.AddWithValue("@StockNumber", criteria.StockNumber.Replace("*", "%").Trim());
                // All parameter types are inferred by AddWithValue from the criteria field types,
                // for example int, decimal, DateTime and bool.
                cmd.Parameters.AddWithValue("@IncludeUDF", criteria.IncludeUDF);

                // CSLA's SafeDataReader returns default values instead of DBNull. The reader is
                // disposed before the command and the connection.
                using (var dr = new SafeDataReader(cmd.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Each row is turned into one child by
                        // ServiceDocumentItem.GetServiceDocumentItem, and the list keeps the order
                        // in which the procedure returns rows.
                        Add(ServiceDocumentItem.GetServiceDocumentItem(dr));
                    }
                }
            }
        }

        #endregion
    }
}
