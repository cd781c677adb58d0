/*
 * Holds one read-only row of the GetFreewayTRList result as a CSLA ReadOnlyBase object. It is
 * built only through the internal GetFreewayTRItem factory, which FreewayTRItems calls once per
 * reader row. The constructor copies every column into private fields in FetchObject, and the
 * properties return those fields, most of them after a CanReadProperty check. RequestID serves as
 * the object's identity and data-binding key. Three later columns are read inside try blocks, so
 * the item still loads when they cannot be read.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class FreewayTRItem : ReadOnlyBase<FreewayTRItem>
    {

        #region Business Methods

        //declare members
        private int _posId = 0;
        private int _posDocId = 0;
        private int _sdId = 0;
        private int _sdDocId = 0;
        private int _rdId = 0;
        private int _rdocId = 0;
        private string _location = string.Empty;
        private string _terminalId = string.Empty;
        private string _lastTR = string.Empty;
        private string _status = string.Empty;
        private string _authNum = string.Empty;
        private string _invoiceNum = string.Empty;
        private string _customer = string.Empty;
        /// <summary>
        /// Invoice date is read with GetString and kept as text, so no date parsing happens in this
        /// class.
        /// </summary>
        private string _invoiceDate = string.Empty;
        private decimal _grandTotalAmt = 0;
        private string _requestID = string.Empty;
        private string _acctNum = string.Empty;
        private string _firstName = string.Empty;
        private string _lastName = string.Empty;
        /// <summary>
        /// Stays Guid.Empty until FetchObject assigns it.
        /// </summary>
        private Guid _transactionID = Guid.Empty;
        private string _invoiceType = string.Empty;
        private string _merchantReferenceCode = string.Empty;
        private string _creditCardType = string.Empty;
        private string _emvCardHolderName = string.Empty;

        /// <summary>
        /// These three properties return their fields directly, without the CanReadProperty check
        /// that the other properties make.
        /// </summary>
        public string MerchantReferenceCode
        {
            get { return _merchantReferenceCode; }
        }

        public string CreditCardType
        {
            get { return _creditCardType; }
        }

        public string EMVCardHolderName
        {
            get { return _emvCardHolderName; }
        }

        public int PosId
        {
            get
            {
                // Passing true makes CanReadProperty throw rather than return false when reading
                // is not allowed.
                CanReadProperty("POSId", true);
                return _posId;
            }
        }

        public int PosDocId
        {
            get
            {
                CanReadProperty("POSDocId", true);
                return _posDocId;
            }
        }

        public int SdId
        {
            get
            {
                CanReadProperty("SDId", true);
                return _sdId;
            }
        }

        public int SdDocId
        {
            get
            {
                CanReadProperty("SDocId", true);
                return _sdDocId;
            }
        }

        public int RdId
        {
            get
            {
                CanReadProperty("RdId", true);
                return _rdId;
            }
        }

        public int RdocId
        {
            get
            {
                CanReadProperty("RdocId", true);
                return _rdocId;
            }
        }

        public string Location
        {
            get
            {
                CanReadProperty("Location", true);
                return _location;
            }
        }

        public string TerminalId
        {
            get
            {
                CanReadProperty("TerminalId", true);
                return _terminalId;
            }
        }

        public string LastTR
        {
            get
            {
                CanReadProperty("LastTR", true);
                return _lastTR;
            }
        }

        public string Status
        {
            get
            {
                CanReadProperty("Status", true);
                return _status;
            }
        }

        public string AuthNum
        {
            get
            {
                CanReadProperty("AuthNum", true);
                return _authNum;
            }
        }

        public string InvoiceNum
        {
            get
            {
                CanReadProperty("InvoiceNum", true);
                return _invoiceNum;
            }
        }

        public string Customer
        {
            get
            {
                CanReadProperty("Customer", true);
                return _customer;
            }
        }

        public string InvoiceDate
        {
            get
            {
                CanReadProperty("InvoiceDate", true);
                return _invoiceDate;
            }
        }

        public decimal GrandTotalAmt
        {
            get
            {
                CanReadProperty("GrandTotalAmt", true);
                return _grandTotalAmt;
            }
        }

        /// <summary>
        /// Flags RequestID as the key for data binding, matching the value returned by GetIdValue.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public string RequestID
        {
            get
            {
                CanReadProperty("RequestID", true);
                return _requestID;
            }
        }

        public string AcctNum
        {
            get
            {
                CanReadProperty("AcctNum", true);
                return _acctNum;
            }
        }

        public string FirstName
        {
            get
            {
                CanReadProperty("FirstName", true);
                return _firstName;
            }
        }

        public string LastName
        {
            get
            {
                CanReadProperty("LastName", true);
                return _lastName;
            }
        }

        public Guid TransactionID
        {
            get
            {
                CanReadProperty("TransactionID", true);
                return _transactionID;
            }
        }

        public string InvoiceType
        {
            get
            {
                CanReadProperty("InvoiceType", true);
                return _invoiceType;
            }
        }

        /// <summary>
        /// CSLA takes the object's identity from this value; here it is the request ID string, not
        /// one of the integer columns.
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

        internal static FreewayTRItem GetFreewayTRItem(SafeDataReader dr)
        {
            return new FreewayTRItem(dr);
        }

        private FreewayTRItem(SafeDataReader dr)
        {
            // This is the only constructor, and it fills every field from the current reader row;
            // there are no setters afterwards.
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

        private void FetchObject(SafeDataReader dr)
        {
            // SafeDataReader turns NULL columns into defaults such as 0 or an empty string, but a
            // column name the result set lacks still throws and stops the load.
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
            // The total is read as decimal, so the column must convert to decimal without loss.
            _grandTotalAmt = dr.GetDecimal("GrandTotalAmt");
            _requestID = dr.GetString("requestID");
            _acctNum = dr.GetString("AcctNum");
            _firstName = dr.GetString("FirstName");
            _lastName = dr.GetString("LastName");
            _transactionID = dr.GetGuid("TransactionID");
            _invoiceType = dr.GetString("InvoiceType");

            // If MerchantReferenceCode cannot be read, for example because the result set has no
            // such column, the exception is swallowed and CreditCardType is skipped too, so both
            // keep their empty defaults.
            try
            {
                _merchantReferenceCode = dr.GetString("MerchantReferenceCode");
                _creditCardType = dr.GetString("CreditCardType");
            }
            catch
            {
                
            }

            // This read sits in its own block, so a failure here leaves the two fields above
            // untouched and the cardholder name empty.
            try
            {
                _emvCardHolderName = dr.GetString("emvCardHolderName");
            }
            catch
            {

            }
        }

        private void FetchChildren(SafeDataReader dr)
        {

        }

        #endregion
    }
}
