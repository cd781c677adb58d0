/*
 * Holds one read-only line of the customer purchase order report. The line carries the purchase
 * order's amounts and dates together with the customer's name, address and contact details.
 * CustomerPurchaseOrderReportLines creates one instance per result row through the internal
 * factory, which passes the reader to the private constructor. Fetch copies every column into a
 * private field, and the properties only return those fields. The start and end dates treat an
 * empty value differently, so an open-ended order has a lower bound of DateTime.MinValue and an
 * upper bound of DateTime.MaxValue.
 */
using System;
using Csla;
using Csla.Data;
using System.Data.SqlClient;
namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class CustomerPurchaseOrderReportLine : ReadOnlyBase<CustomerPurchaseOrderReportLine>
    {
        #region Class Properties

        /// <summary>
        /// Key of the line, read from the ID column and returned by GetIdValue as the object's
        /// identity.
        /// </summary>
        private int _id = 0;
        /// <summary>
        /// Marks Id as both the primary key and an identity column for data-bound designers.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }

        private int _companyID = 0;
        public int CompanyID
        {
            get { return _companyID; }
        }

        private int _customerID = 0;
        public int CustomerID
        {
            get { return _customerID; }
        }

        private string _purchaseOrderNumber = string.Empty;
        public string PurchaseOrderNumber
        {
            get { return _purchaseOrderNumber; }
        }

        private string _description = string.Empty;
        public string Description
        {
            get { return _description; }
        }

        private string _notes = string.Empty;
        public string Notes
        {
            get { return _notes; }
        }

        /// <summary>
        /// This is the only date built with emptyIsMin true. A null StartDate therefore reads as
        /// DateTime.MinValue, while a null EndDate reads as DateTime.MaxValue. A range with both
        /// ends empty thus covers every date.
        /// </summary>
        private SmartDate _startDate = new SmartDate(true);
        public DateTime StartDate
        {
            get { return _startDate.Date; }
        }

        /// <summary>
        /// Gives an empty string for an empty start date, rather than the DateTime.MinValue that
        /// StartDate returns.
        /// </summary>
        public string StartDateString
        {
            get { return _startDate.Text; }
        }

        /// <summary>
        /// With emptyIsMin false, an empty end date reads as DateTime.MaxValue through EndDate and
        /// as "" through EndDateString.
        /// </summary>
        private SmartDate _endDate = new SmartDate(false);
        public DateTime EndDate
        {
            get { return _endDate.Date; }
        }

        public string EndDateString
        {
            get { return _endDate.Text; }
        }

        private decimal _purchaseOrderAmount = 0;
        public decimal PurchaseOrderAmount
        {
            get { return _purchaseOrderAmount; }
        }

        private string _eligibleDocumentType = string.Empty;
        public string EligibleDocumentType
        {
            get { return _eligibleDocumentType; }
        }

        /// <summary>
        /// GetBoolean yields false for a null Inactive column, so a line with no value counts as
        /// active.
        /// </summary>
        private bool _inactive = false;
        public bool Inactive
        {
            get { return _inactive; }
        }

        private string _lastModifiedBy = string.Empty;
        public string LastModifiedBy
        {
            get { return _lastModifiedBy; }
        }

        private SmartDate _lastModifiedDate = new SmartDate(false);
        public DateTime LastModifiedDate
        {
            get { return _lastModifiedDate.Date; }
        }

        public string LastModifiedDateString
        {
            get { return _lastModifiedDate.Text; }
        }

        /// <summary>
        /// The spelling matches the Tolerence column read in FetchObject and the public property
        /// name. Changing one without the other breaks loading, or breaks callers bound to the
        /// property.
        /// </summary>
        private decimal _tolerence = 0;
        public decimal Tolerence
        {
            get { return _tolerence; }
        }

        /// <summary>
        /// Used, Committments, Estimates, Subtotal, NetRemaining and NetUnused are copied as the
        /// report procedure returns them. Nothing in this class computes one from another, so any
        /// change to how they are derived belongs in the procedure.
        /// </summary>
        private decimal _used = 0;
        public decimal Used
        {
            get { return _used; }
        }

        private decimal _committments = 0;
        public decimal Committments
        {
            get { return _committments; }
        }

        private decimal _estimates = 0;
        public decimal Estimates
        {
            get { return _estimates; }
        }

        private decimal _subtotal = 0;
        public decimal Subtotal
        {
            get { return _subtotal; }
        }

        private decimal _netRemaining = 0;
        public decimal NetRemaining
        {
            get { return _netRemaining; }
        }

        private decimal _netUnused = 0;
        public decimal NetUnused
        {
            get { return _netUnused; }
        }

        /// <summary>
        /// The customer and contact columns are read from the same row as the order. Each line
        /// therefore carries its own copy of these details.
        /// </summary>
        private string _customerName = string.Empty;
        public string CustomerName
        {
            get { return _customerName; }
        }

        private string _businessAddress1 = string.Empty;
        public string BusinessAddress1
        {
            get { return _businessAddress1; }
        }

        private string _businessAddress2 = string.Empty;
        public string BusinessAddress2
        {
            get { return _businessAddress2; }
        }

        private string _businessAddressCity = string.Empty;
        public string BusinessAddressCity
        {
            get { return _businessAddressCity; }
        }

        private string _businessAddressState = string.Empty;
        public string BusinessAddressState
        {
            get { return _businessAddressState; }
        }

        private string _businessAddressPostalCode = string.Empty;
        public string BusinessAddressPostalCode
        {
            get { return _businessAddressPostalCode; }
        }

        private string _businessPhoneNumber = string.Empty;
        public string BusinessPhoneNumber
        {
            get { return _businessPhoneNumber; }
        }

        private string _businessEmail = string.Empty;
        public string BusinessEmail
        {
            get { return _businessEmail; }
        }

        private string _primaryContactName = string.Empty;
        public string PrimaryContactName
        {
            get { return _primaryContactName; }
        }

        private string _primaryContactBusinessPhoneNumber = string.Empty;
        public string PrimaryContactBusinessPhoneNumber
        {
            get { return _primaryContactBusinessPhoneNumber; }
        }

        private string _primaryContactEmail = string.Empty;
        public string PrimaryContactEmail
        {
            get { return _primaryContactEmail; }
        }

        #endregion

        #region Factory Methods
        /// <summary>
        /// Returns the ID value the CSLA base class uses to tell instances apart.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        /// <summary>
        /// Called once per row by CustomerPurchaseOrderReportLines.ExecuteFetch, after the reader
        /// has been advanced with Read.
        /// </summary>
        internal static CustomerPurchaseOrderReportLine GetCustomerPurchaseOrderReportLine(SafeDataReader dr)
        {
            return new CustomerPurchaseOrderReportLine(dr);
        }

        private CustomerPurchaseOrderReportLine(SafeDataReader dr)
        {
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            FetchChildren(dr);
        }

        /// <summary>
        /// Every name here must match a column returned by GetCustomerPurchaseOrderReport, or the
        /// lookup throws. Null values come back as 0, an empty string, false or an empty SmartDate.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            _id = dr.GetInt32("ID");
            _companyID = dr.GetInt32("CompanyID");
            _customerID = dr.GetInt32("CustomerID");
            _purchaseOrderNumber = dr.GetString("PurchaseOrderNumber");
            _description = dr.GetString("Description");
            _notes = dr.GetString("Notes");
            // Passing each field's own EmptyIsMin keeps the start date's empty-as-min and the
            // other dates' empty-as-max settings after loading.
            _startDate = dr.GetSmartDate("StartDate", _startDate.EmptyIsMin);
            _endDate = dr.GetSmartDate("EndDate", _endDate.EmptyIsMin);
            _purchaseOrderAmount = dr.GetDecimal("PurchaseOrderAmount");
            _eligibleDocumentType = dr.GetString("EligibleDocumentType");
            _inactive = dr.GetBoolean("Inactive");
            _lastModifiedBy = dr.GetString("LastModifiedBy");
            _lastModifiedDate = dr.GetSmartDate("LastModifiedDate", _lastModifiedDate.EmptyIsMin);
            _tolerence = dr.GetDecimal("Tolerence");
            _used = dr.GetDecimal("Used");
            _committments = dr.GetDecimal("Committments");
            _estimates = dr.GetDecimal("Estimates");
            _subtotal = dr.GetDecimal("Subtotal");
            _netRemaining = dr.GetDecimal("NetRemaining");
            _netUnused = dr.GetDecimal("NetUnused");
            _customerName = dr.GetString("CustomerName");
            _businessAddress1 = dr.GetString("BusinessAddress1");
            _businessAddress2 = dr.GetString("BusinessAddress2");
            _businessAddressCity = dr.GetString("BusinessAddressCity");
            _businessAddressState = dr.GetString("BusinessAddressState");
            _businessAddressPostalCode = dr.GetString("BusinessAddressPostalCode");
            _businessPhoneNumber = dr.GetString("BusinessPhoneNumber");
            _businessEmail = dr.GetString("BusinessEmail");
            _primaryContactName = dr.GetString("PrimaryContactName");
            _primaryContactBusinessPhoneNumber = dr.GetString("PrimaryContactBusinessPhoneNumber");
            _primaryContactEmail = dr.GetString("PrimaryContactEmail");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        #endregion
    }
}
