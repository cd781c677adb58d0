/*
 * Runs a filtered search and returns the matching rows as a read-only list. GetFleetChargeTRItems
 * packs its six arguments into a FilterCriteria and passes it to the data portal, which calls
 * DataPortal_Fetch. ExecuteFetch sends each criteria field as a parameter of the
 * GetFleetChargeTRList stored procedure and adds one FleetChargeTRItem per returned row. Each item
 * reads twenty-one columns through SafeDataReader in FetchObject and exposes them through
 * read-checked getters. Nothing can be changed once the list is built.
 */
using System;
using System.Security;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class FleetChargeTRItems : ReadOnlyListBase<FleetChargeTRItems, FleetChargeTRItem>
    {
        /// <summary>
        /// Always returns true, so the SecurityException in the factory method is never thrown as
        /// the code stands.
        /// </summary>
        public static bool CanGetObject()
        {
            return true;
        }

        #region Factory Methods

        private FleetChargeTRItems()
        { /* require use of factory method */ }

        public static FleetChargeTRItems GetFleetChargeTRItems(int companyid, string customername, int invoicenumber, int referencenumber, DateTime startdate, DateTime enddate)
        {
            if (!CanGetObject())
                throw new SecurityException("User not authorized to view a FleetChargeTRItems");

            // Arguments are passed through unchanged. No check is made here on dates or on zero or
            // empty filter values, so how such values narrow the search depends only on the stored
            // procedure.
            return DataPortal.Fetch<FleetChargeTRItems>(new FilterCriteria(companyid, customername, invoicenumber, referencenumber, startdate, enddate));
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Holds the filter values between the factory method and ExecuteFetch. It must be
        /// Serializable because the data portal may send it to another process before
        /// DataPortal_Fetch runs.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public int CompanyID;
            public string CustomerName = string.Empty;
            public int InvoiceNumber;
            public int ReferenceNumber;
            public DateTime StartDate;
            public DateTime EndDate;

            public FilterCriteria(int companyid, string customername, int invoicenumber, int referencenumber, DateTime startdate, DateTime enddate)
            {
                CompanyID = companyid;
                CustomerName = customername;
                InvoiceNumber = invoicenumber;
                ReferenceNumber = referencenumber;
                StartDate = startdate;
                EndDate = enddate;
            }
        }

        /// <summary>
        /// Lifting IsReadOnly lets Add fill the list, and muting change events avoids one
        /// notification per row; both are restored after the connection is disposed.
        /// </summary>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            this.RaiseListChangedEvents = false;
            IsReadOnly = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }

            IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "GetFleetChargeTRList";
                // A timeout of 0 removes the time limit, so a broad date range can make the call
                // block for as long as the query takes.
                cm.CommandTimeout = 0;
                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                // A null customer name is sent as an empty string. A parameter whose value is null
                // would count as not supplied, and the procedure call would fail.
                cm.Parameters.AddWithValue("@CustomerName", criteria.CustomerName ?? string.Empty);
                cm.Parameters.AddWithValue("@InvoiceNumber", criteria.InvoiceNumber);
                cm.Parameters.AddWithValue("@ReferenceNumber", criteria.ReferenceNumber);
                // AddWithValue maps DateTime to the SQL datetime type, so both dates must lie
                // inside its range; default(DateTime) (year 1) fails when the command runs.
                cm.Parameters.AddWithValue("@StartDate", criteria.StartDate);
                cm.Parameters.AddWithValue("@EndDate", criteria.EndDate);

                // SafeDataReader replaces NULLs with defaults: 0 for the int IDs, an empty string
                // for text, 0 for GrandTotalAmt and Guid.Empty for TransactionID.
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        Add(FleetChargeTRItem.GetFleetChargeTRItem(dr));
                    }
                }
            }
        }

        #endregion
    }

    [Serializable()]
    public class FleetChargeTRItem : ReadOnlyBase<FleetChargeTRItem>
    {
        #region Business Methods

        private int _posId = 0;
        public int PosId
        {
            get
            {
                // The string passed here is the name CanReadProperty checks, and true makes it
                // throw on denial. AddAuthorizationRules adds no rules for this class.
                CanReadProperty("POSId", true);
                return _posId;
            }
        }

        private int _posDocId = 0;
        public int PosDocId
        {
            get
            {
                CanReadProperty("POSDocId", true);
                return _posDocId;
            }
        }

        private int _sdId = 0;
        public int SdId
        {
            get
            {
                CanReadProperty("SDId", true);
                return _sdId;
            }
        }

        private int _sdDocId = 0;
        public int SdDocId
        {
            get
            {
                CanReadProperty("SDocId", true);
                return _sdDocId;
            }
        }

        private int _rdId = 0;
        public int RdId
        {
            get
            {
                CanReadProperty("RdId", true);
                return _rdId;
            }
        }

        private int _rdocId = 0;
        public int RdocId
        {
            get
            {
                CanReadProperty("RdocId", true);
                return _rdocId;
            }
        }

        private string _location = string.Empty;
        public string Location
        {
            get
            {
                CanReadProperty("Location", true);
                return _location;
            }
        }

        private string _terminalId = string.Empty;
        public string TerminalId
        {
            get
            {
                CanReadProperty("TerminalId", true);
                return _terminalId;
            }
        }

        private string _lastTR = string.Empty;
        public string LastTR
        {
            get
            {
                CanReadProperty("LastTR", true);
                return _lastTR;
            }
        }

        private string _status = string.Empty;
        public string Status
        {
            get
            {
                CanReadProperty("Status", true);
                return _status;
            }
        }

        private string _authNum = string.Empty;
        public string AuthNum
        {
            get
            {
                CanReadProperty("AuthNum", true);
                return _authNum;
            }
        }

        private string _invoiceNum = string.Empty;
        public string InvoiceNum
        {
            get
            {
                CanReadProperty("InvoiceNum", true);
                return _invoiceNum;
            }
        }

        private string _customer = string.Empty;
        public string Customer
        {
            get
            {
                CanReadProperty("Customer", true);
                return _customer;
            }
        }

        private string _invoiceDate = string.Empty;
        public string InvoiceDate
        {
            get
            {
                CanReadProperty("InvoiceDate", true);
                return _invoiceDate;
            }
        }

        private decimal _grandTotalAmt = 0;
        public decimal GrandTotalAmt
        {
            get
            {
                CanReadProperty("GrandTotalAmt", true);
                return _grandTotalAmt;
            }
        }

        private string _requestID = string.Empty;
        [System.ComponentModel.DataObjectField(true, false)]
        public string RequestID
        {
            get
            {
                CanReadProperty("RequestID", true);
                return _requestID;
            }
        }

        private string _acctNum = string.Empty;
        public string AcctNum
        {
            get
            {
                CanReadProperty("AcctNum", true);
                return _acctNum;
            }
        }

        private string _firstName = string.Empty;
        public string FirstName
        {
            get
            {
                CanReadProperty("FirstName", true);
                return _firstName;
            }
        }

        private string _lastName = string.Empty;
        public string LastName
        {
            get
            {
                CanReadProperty("LastName", true);
                return _lastName;
            }
        }

        private Guid _transactionID = Guid.Empty;
        public Guid TransactionID
        {
            get
            {
                CanReadProperty("TransactionID", true);
                return _transactionID;
            }
        }

        private string _invoiceType = string.Empty;
        public string InvoiceType
        {
            get
            {
                CanReadProperty("InvoiceType", true);
                return _invoiceType;
            }
        }

        /// <summary>
        /// RequestID, not one of the int IDs, serves as the object's identity for CSLA, so rows
        /// sharing a requestID are treated as the same object.
        /// </summary>
        protected override object GetIdValue()
        {
            return _requestID;
        }

        #endregion

        #region Authorization Rules

        protected override void AddAuthorizationRules()
        {
        }

        #endregion

        #region Factory Methods

        internal static FleetChargeTRItem GetFleetChargeTRItem(SafeDataReader dr)
        {
            return new FleetChargeTRItem(dr);
        }

        #endregion

        #region Constructor

        private FleetChargeTRItem(SafeDataReader dr)
        {
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);

            // get child objects
            FetchChildren(dr);
        }

        /// <summary>
        /// Names are looked up by column, so the order of the result columns does not matter, but
        /// each listed column must exist or the reader throws and the whole fetch fails. Dates such
        /// as InvoiceDate are read as text and are not parsed here.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            _posId = dr.GetInt32("POSId");
            _posDocId = dr.GetInt32("POSDocId");
            _sdId = dr.GetInt32("SDId");
            _sdDocId = dr.GetInt32("SDocId");
            _rdId = dr.GetInt32("RdId");
            _rdocId = dr.GetInt32("RdocId");
            _location = dr.GetString("Location");
            _terminalId = dr.GetString("TerminalId");
            _lastTR = dr.GetString("LastTR");
            _status = dr.GetString("Status");
            _authNum = dr.GetString("AuthNum");
            _invoiceNum = dr.GetString("InvoiceNum");
            _customer = dr.GetString("Customer");
            _invoiceDate = dr.GetString("InvoiceDate");
            _grandTotalAmt = dr.GetDecimal("GrandTotalAmt");
            _requestID = dr.GetString("requestID");
            _acctNum = dr.GetString("AcctNum");
            _firstName = dr.GetString("FirstName");
            _lastName = dr.GetString("LastName");
            _transactionID = dr.GetGuid("TransactionID");
            _invoiceType = dr.GetString("InvoiceType");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        #endregion
    }
}
