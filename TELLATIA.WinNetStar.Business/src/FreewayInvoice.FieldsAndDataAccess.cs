/*
 * Represents one stored payment invoice as a CSLA editable business object. It holds a large set
 * of string fields plus a collection of invoice items, and every load, create and save goes
 * through the CSLA DataPortal. Creation runs locally and only runs the validation rules. A fetch
 * opens a connection and picks one of two stored procedures from the criteria. It then copies the
 * first result row into the fields, runs validation, and loads the items from the next result set.
 * An insert runs inside a transaction scope, writing the header row before the child records.
 */
using System;
using System.Security;
using System.Data.SqlClient;
using System.Data;
using Csla;
using Csla.Data;
using Database = TELLATIA.WinNetStar.Business.Database;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business {
    /// <summary>
    /// BusinessBase template.
    /// </summary>
    public partial class FreewayInvoice : BusinessBase<FreewayInvoice> {
        #region Business Methods

        /// <summary>
        /// Each instance starts with a fresh random Guid, so a new invoice already has a key before
        /// it is first saved. FetchObject overwrites it with the stored value when the object is
        /// loaded.
        /// </summary>
        private Guid _transactionID = System.Guid.NewGuid();

        /// <summary>
        /// Common rules are registered before the custom ones. The CheckRules calls in
        /// DataPortal_Create and ExecuteFetch then evaluate both sets together.
        /// </summary>
        protected override void AddBusinessRules() {
            AddCommonRules();
            AddCustomRules();
        }

        /// <summary>
        /// Adds the object authorization rules.
        /// </summary>
        protected override void AddAuthorizationRules() {
        }

        /// <summary>
        /// Allows the user to test if they can retreive this object.
        /// </summary>
        public static bool CanGetObject() {
            // Each of the four Can* checks returns true with no condition. As they stand, the
            // SecurityException branches in NewFreewayInvoice, DeleteFreewayInvoice and Save are
            // never reached. Making any of them conditional changes which of those calls throw.
            return true;
        }

        /// <summary>
        /// Allows the user to test if they can create a FreewayInvoice.
        /// </summary>
        public static bool CanAddObject() {
            return true;
        }

        /// <summary>
        /// Allows the user to test if they can edit a FreewayInvoice.
        /// </summary>
        public static bool CanEditObject() {
            return true;
        }

        /// <summary>
        /// Allows the user to test if they can delete a FreewayInvoice.
        /// </summary>
        public static bool CanDeleteObject() {
            return true;
        }

        /// <summary>
        /// Every string field starts as string.Empty rather than null, so a new invoice never
        /// exposes null text. On fetch, SafeDataReader.GetString turns a database null into an
        /// empty string as well, so loaded fields keep the same non-null state.
        /// </summary>
        private string _lastTransaction = string.Empty;
        private string _clientId = string.Empty;
        private string _storeId = string.Empty;
        private string _terminalId = string.Empty;
        private string _ipAddress = string.Empty;
        private string _customerID = string.Empty;
        private string _dateOfBirth = string.Empty;
        private string _driversLicenseNumber = string.Empty;
        private string _driversLicenseState = string.Empty;
        private string _company = string.Empty;
        private string _title = string.Empty;
        private string _firstName = string.Empty;
        private string _middleName = string.Empty;
        private string _lastName = string.Empty;
        private string _suffix = string.Empty;
        private string _street1 = string.Empty;
        private string _street2 = string.Empty;
        private string _street3 = string.Empty;
        private string _street4 = string.Empty;
        private string _city = string.Empty;
        private string _state = string.Empty;
        private string _postalCode = string.Empty;
        private string _country = string.Empty;
        private string _phoneNumber = string.Empty;
        private string _faxNumber = string.Empty;
        private string _email = string.Empty;
        private string _billToSSN = string.Empty;
        private string _accountNumber = string.Empty;
        private string _cardType = string.Empty;
        private string _cardIssuer = string.Empty;
        private string _cvIndicator = string.Empty;
        private string _cvNumber = string.Empty;
        private string _serviceRestrictionCode = string.Empty;
        private string _pinKsn = string.Empty;
        private string _pinBlock = string.Empty;
        private string _authType = string.Empty;
        private string _verbalAuthCode = string.Empty;
        private string _cavv = string.Empty;
        private string _xid = string.Empty;
        /// <summary>
        /// Three groups of similar settings carry the prefixes AS, CS and ccCS. Each field is read
        /// from the column with the same prefix, so a mapping change has to touch the matching
        /// member of the right group. _enableAVS sits among the AS group but carries no prefix.
        /// </summary>
        private string _aSallowPartial = string.Empty;
        private string _aSbillPayment = string.Empty;
        private string _aSpartialPaymentID = string.Empty;
        private string _aScommerceIndicator = string.Empty;
        private string _enableAVS = string.Empty;
        private string _aSindustryDatatype = string.Empty;
        private string _cSpurchasingLevel = string.Empty;
        private string _isSplitTransaction = string.Empty;
        private string _cSallowPartial = string.Empty;
        private string _cSbillPayment = string.Empty;
        private string _cSpartialPaymentID = string.Empty;
        private string _cScommerceIndicator = string.Empty;
        private string _cSindustryDatatype = string.Empty;
        private string _ccCSpurchasingLevel = string.Empty;
        private string _ccCSallowPartial = string.Empty;
        private string _ccCSbillPayment = string.Empty;
        private string _ccCSpartialPaymentID = string.Empty;
        private string _ccCScommerceIndicator = string.Empty;
        private string _ccCSindustryDatatype = string.Empty;
        private string _clerkId = string.Empty;
        private string _clientApplication = string.Empty;
        private string _clientApplicationUser = string.Empty;
        private string _clientApplicationVersion = string.Empty;
        private string _clientEnvironment = string.Empty;
        private string _clientLibrary = string.Empty;
        private string _clientLibraryVersion = string.Empty;
        private string _clientSecurityLibraryVersion = string.Empty;
        private string _comments = string.Empty;
        private string _invoiceNumber = string.Empty;
        private string _invoiceDate = string.Empty;
        private string _merchantDescriptor = string.Empty;
        private string _merchantDescriptorContact = string.Empty;
        private string _purchaserCode = string.Empty;
        private string _purchaserOrderDate = string.Empty;
        private string _goodsIndicator = string.Empty;
        private string _customerPO = string.Empty;
        private string _productCodeStandard = string.Empty;
        private string _language = string.Empty;
        /// <summary>
        /// The twenty numbered fields map one to one onto the columns field1 to field20 in
        /// FetchObject. No value is moved between them.
        /// </summary>
        private string _field1 = string.Empty;
        private string _field2 = string.Empty;
        private string _field3 = string.Empty;
        private string _field4 = string.Empty;
        private string _field5 = string.Empty;
        private string _field6 = string.Empty;
        private string _field7 = string.Empty;
        private string _field8 = string.Empty;
        private string _field9 = string.Empty;
        private string _field10 = string.Empty;
        private string _field11 = string.Empty;
        private string _field12 = string.Empty;
        private string _field13 = string.Empty;
        private string _field14 = string.Empty;
        private string _field15 = string.Empty;
        private string _field16 = string.Empty;
        private string _field17 = string.Empty;
        private string _field18 = string.Empty;
        private string _field19 = string.Empty;
        private string _field20 = string.Empty;
        private string _merchantReferenceCode = string.Empty;
        private string _merchantBatchId = string.Empty;
        private string _messageService = string.Empty;
        private string _orderRequestId = string.Empty;
        private string _orderRequestToken = string.Empty;
        private string _entryMode = string.Empty;
        /// <summary>
        /// The plain track fields and the e and len variants are separate values, each loaded from
        /// its own column. Nothing in this class converts one form into another.
        /// </summary>
        private string _track1 = string.Empty;
        private string _track2 = string.Empty;
        private string _track3 = string.Empty;
        private string _trackKsn = string.Empty;
        private string _cardPresent = string.Empty;
        private string _track1e = string.Empty;
        private string _track2e = string.Empty;
        private string _track1len = string.Empty;
        private string _track2len = string.Empty;
        private string _tracke = string.Empty;
        private string _encMode = string.Empty;
        private string _msrType = string.Empty;
        private string _action = string.Empty;
        private string _scenarioCode = string.Empty;
        private string _programCode = string.Empty;
        private string _quickPromo = string.Empty;
        private string _forceCode = string.Empty;
        private string _forceMessage = string.Empty;
        private string _currency = string.Empty;
        private string _foodSubTotal = string.Empty;
        private string _beverageSubtotal = string.Empty;
        /// <summary>
        /// The ship-from and ship-to blocks repeat the bill-to name and address fields. Each is
        /// read from a column named with a shipFrom or shipTo prefix followed by the lower-case
        /// field name, for example shipTocity.
        /// </summary>
        private string _shipFromcompany = string.Empty;
        private string _shipFromtitle = string.Empty;
        private string _shipFromfirstName = string.Empty;
        private string _shipFrommiddleName = string.Empty;
        private string _shipFromlastName = string.Empty;
        private string _shipFromsuffix = string.Empty;
        private string _shipFromstreet1 = string.Empty;
        private string _shipFromstreet2 = string.Empty;
        private string _shipFromstreet3 = string.Empty;
        private string _shipFromstreet4 = string.Empty;
        private string _shipFromcity = string.Empty;
        private string _shipFromstate = string.Empty;
        private string _shipFrompostalCode = string.Empty;
        private string _shipFromcountry = string.Empty;
        private string _shipFromphoneNumber = string.Empty;
        private string _shipFromfaxNumber = string.Empty;
        private string _shipFromemail = string.Empty;
        private string _shipFromssn = string.Empty;
        private string _shipTocompany = string.Empty;
        private string _shipTotitle = string.Empty;
        private string _shipTofirstName = string.Empty;
        private string _shipTomiddleName = string.Empty;
        private string _shipTolastName = string.Empty;
        private string _shipTosuffix = string.Empty;
        private string _shipTostreet1 = string.Empty;
        private string _shipTostreet2 = string.Empty;
        private string _shipTostreet3 = string.Empty;
        private string _shipTostreet4 = string.Empty;
        private string _shipTocity = string.Empty;
        private string _shipTostate = string.Empty;
        private string _shipTopostalCode = string.Empty;
        private string _shipTocountry = string.Empty;
        private string _shipTophoneNumber = string.Empty;
        private string _shipTofaxNumber = string.Empty;
        private string _shipToemail = string.Empty;
        private string _shipTossn = string.Empty;
        private string _shipToshippingCompany = string.Empty;
        private string _shipToshippingMethod = string.Empty;
        private string _shipTotrackingNumber = string.Empty;
        private string _verifyMode = string.Empty;
        private string _fields = string.Empty;
        /// <summary>
        /// FetchObject does not read _transType, _disableVerification, _type, _token, _operation,
        /// _fallbackReason or _chipDataString. After a fetch they still hold their initial empty
        /// string unless something assigns them afterwards.
        /// </summary>
        private string _transType = string.Empty;
        private string _disableVerification = string.Empty;
        private string _type = string.Empty;
        private string _token = string.Empty;
        private string _operation = string.Empty;
        /// <summary>
        /// The EMV fields are loaded from columns spelled with an upper-case EMV prefix, for
        /// example EMVAID for _emvAID.
        /// </summary>
        private string _emvApplicationName = string.Empty;
        private string _emvCardHolderName = string.Empty;
        private string _emvApplicationPAN = string.Empty;
        private string _emvTransactionTotal = string.Empty;
        private string _emvCVM = string.Empty;
        private string _emvAID = string.Empty;
        private string _emvTVR = string.Empty;
        private string _emvIAD = string.Empty;
        private string _emvTSI = string.Empty;
        private string _emvARC = string.Empty;
        private string _fallbackReason = string.Empty;
        private string _chipDataString = string.Empty;

        /// <summary>
        /// A new invoice starts with an empty item collection from the collection's own factory,
        /// and FetchChildren replaces it with the loaded rows. _invoiceTaxes is created with new
        /// and is not filled by the fetch path shown here.
        /// </summary>
        private FreewayInvoiceItems _invoiceItems = FreewayInvoiceItems.NewFreewayInvoiceItems();
        private FreewayTaxes _invoiceTaxes = new FreewayTaxes();

        #endregion Business Methods

        #region Constructor

        /// <summary>
        /// The private constructor keeps callers from using new. The DataPortal creates instances
        /// itself, so objects come only from NewFreewayInvoice and the GetFreewayInvoice overloads.
        /// </summary>
        private FreewayInvoice() { /* require use of factory method */ }

        #endregion

        #region Factory Methods

        /// <summary>
        /// The add permission is checked first. DataPortal.Create then builds the object and runs
        /// DataPortal_Create, which executes locally because of RunLocal.
        /// </summary>
        public static FreewayInvoice NewFreewayInvoice() {
            if (!FreewayInvoice.CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a FreewayInvoice");

            return DataPortal.Create<FreewayInvoice>();
        }

        /// <summary>
        /// This overload looks up an invoice by its transaction Guid. ExecuteFetch sends it to
        /// GetFreewayInvoiceTR whenever the resulting criteria carries a DocumentID of 0.
        /// </summary>
        public static FreewayInvoice GetFreewayInvoice(System.Guid transactionID) {
            return DataPortal.Fetch<FreewayInvoice>(new Criteria(transactionID));
        }

        /// <summary>
        /// This overload looks up an invoice by document id, type and customer. If documentID is 0,
        /// ExecuteFetch takes the transaction-id branch and ignores the other two values, so this
        /// lookup needs a non-zero documentID.
        /// </summary>
        public static FreewayInvoice GetFreewayInvoice(int documentID, string documentType, int customerID) {
            return DataPortal.Fetch<FreewayInvoice>(new Criteria(documentID, documentType, customerID));
        }

        /// <summary>
        /// The invoice is removed by its key through DataPortal.Delete, without being loaded first.
        /// The delete permission check runs before anything reaches the data portal.
        /// </summary>
        public static void DeleteFreewayInvoice(System.Guid transactionID) {
            if (!FreewayInvoice.CanDeleteObject())
                throw new System.Security.SecurityException("User not authorized to remove a FreewayInvoice");

            DataPortal.Delete(new Criteria(transactionID));
        }

        /// <summary>
        /// The checks run in order: delete permission for deleted objects, add permission for new
        /// ones, then edit permission. The edit check applies to every save, including new and
        /// deleted objects. base.Save hands back the object returned by the data portal, and
        /// callers should continue with that returned instance.
        /// </summary>
        public override FreewayInvoice Save() {
            if (IsDeleted && !FreewayInvoice.CanDeleteObject()) throw new System.Security.SecurityException("User not authorized to remove a FreewayInvoice");

            if (IsNew && !FreewayInvoice.CanAddObject()) throw new System.Security.SecurityException("User not authorized to add a FreewayInvoice");

            if (!FreewayInvoice.CanEditObject()) throw new System.Security.SecurityException("User not authorized to update a FreewayInvoice");

            return base.Save();
        }

        #endregion

        #region Data Access

        /// <summary>
        /// RunLocal makes the DataPortal run this method in the calling process rather than on an
        /// application server. Creating an invoice therefore needs no database round trip.
        /// </summary>
        [RunLocal]
        protected override void DataPortal_Create() {
            // Rules are checked against the empty default values. Any rule broken by a blank
            // invoice shows up right after NewFreewayInvoice returns.
            ValidationRules.CheckRules();
        }

        private void DataPortal_Fetch(Criteria criteria) {
            // The connection lives only for this fetch and is disposed when the using block ends.
            // ExecuteFetch expects to be handed it already open.
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection)) {
                cn.Open();
                // Load the object.
                this.ExecuteFetch(cn, criteria);
            }
        }

        private void ExecuteFetch(SqlConnection cn, Criteria criteria) {
            using (var cm = cn.CreateCommand()) {
                cm.CommandType = CommandType.StoredProcedure;

                // The DocumentID decides which procedure runs. A criteria with DocumentID 0 calls
                // GetFreewayInvoiceTR with only @transactionID. A criteria such as DocumentID 42,
                // DocumentType "INV", CustomerID 7 calls GetFreewayInvoiceTRByDocumentID with
                // those three parameters instead.
                if (criteria.DocumentID == 0) {
                    cm.CommandText = "GetFreewayInvoiceTR";
                    cm.Parameters.AddWithValue("@transactionID", criteria.TransactionID);
                }
                else {
                    cm.CommandText = "GetFreewayInvoiceTRByDocumentID";
                    cm.Parameters.AddWithValue("@DocumentID", criteria.DocumentID);
                    cm.Parameters.AddWithValue("@DocumentType", criteria.DocumentType);
                    cm.Parameters.AddWithValue("@CustomerID", criteria.CustomerID);
                }

                // SafeDataReader wraps the raw reader so that database nulls come back as type
                // defaults rather than exceptions. Strings come back empty, while ints and
                // decimals come back as 0.
                using (var dr = new SafeDataReader(cm.ExecuteReader())) {
                    // Read moves the reader onto the first row of the first result set, and
                    // FetchObject reads its columns from that row.
                    dr.Read();
                    this.FetchObject(dr);

                    // Rules are checked after the header values are loaded and before the items
                    // are read. They therefore see the fetched header fields together with the
                    // item collection that was in place before FetchChildren.
                    ValidationRules.CheckRules();

                    // Items must be read after the header because FetchChildren advances the same
                    // reader to the following result set.
                    this.FetchChildren(dr);
                }
            }
        }

        private void FetchObject(SafeDataReader dr) {
            // Each typed getter has to match both the name and the type of a column returned by
            // the stored procedure. A column renamed in either procedure breaks this mapping for
            // both lookup paths.
            _transactionID = dr.GetGuid("transactionID");
            _location_ID = dr.GetInt32("location_ID");
            _lastTransaction = dr.GetString("lastTransaction");
            _clientId = dr.GetString("clientId");
            _storeId = dr.GetString("storeId");
            _terminalId = dr.GetString("terminalId");
            _ipAddress = dr.GetString("ipAddress");
            _customerID = dr.GetString("customerID");
            _dateOfBirth = dr.GetString("dateOfBirth");
            _driversLicenseNumber = dr.GetString("driversLicenseNumber");
            _driversLicenseState = dr.GetString("driversLicenseState");
            _company = dr.GetString("company");
            _title = dr.GetString("title");
            _firstName = dr.GetString("firstName");
            _middleName = dr.GetString("middleName");
            _lastName = dr.GetString("lastName");
            _suffix = dr.GetString("suffix");
            _street1 = dr.GetString("street1");
            _street2 = dr.GetString("street2");
            _street3 = dr.GetString("street3");
            _street4 = dr.GetString("street4");
            _city = dr.GetString("city");
            _state = dr.GetString("state");
            _postalCode = dr.GetString("postalCode");
            _country = dr.GetString("country");
            _phoneNumber = dr.GetString("phoneNumber");
            _faxNumber = dr.GetString("faxNumber");
            _email = dr.GetString("email");
            _billToSSN = dr.GetString("billToSSN");
            _accountNumber = dr.GetString("accountNumber");
            _cardType = dr.GetString("cardType");
            _cardIssuer = dr.GetString("cardIssuer");
            _cvIndicator = dr.GetString("cvIndicator");
            _cvNumber = dr.GetString("cvNumber");
            // The expiration, issue and start values are read as Int32. A null in the database
            // becomes 0 here rather than an empty value.
            _expirationMonth = dr.GetInt32("expirationMonth");
            _expirationYear = dr.GetInt32("expirationYear");
            _issueNumber = dr.GetInt32("issueNumber");
            _startMonth = dr.GetInt32("startMonth");
            _startYear = dr.GetInt32("startYear");
            _serviceRestrictionCode = dr.GetString("serviceRestrictionCode");
            _pinKsn = dr.GetString("pinKsn");
            _pinBlock = dr.GetString("pinBlock");
            _authType = dr.GetString("authType");
            _verbalAuthCode = dr.GetString("verbalAuthCode");
            _cavv = dr.GetString("cavv");
            // Amount columns are read as decimals, and a null becomes 0m.
            _origAuthAmount = dr.GetDecimal("origAuthAmount");
            _xid = dr.GetString("xid");
            _aSallowPartial = dr.GetString("ASallowPartial");
            _aSbillPayment = dr.GetString("ASbillPayment");
            _aSpartialPaymentID = dr.GetString("ASpartialPaymentID");
            _aScommerceIndicator = dr.GetString("AScommerceIndicator");
            _enableAVS = dr.GetString("enableAVS");
            _aSindustryDatatype = dr.GetString("ASindustryDatatype");
            _cSpurchasingLevel = dr.GetString("CSpurchasingLevel");
            _isSplitTransaction = dr.GetString("isSplitTransaction");
            _cSallowPartial = dr.GetString("CSallowPartial");
            _cSbillPayment = dr.GetString("CSbillPayment");
            _cSpartialPaymentID = dr.GetString("CSpartialPaymentID");
            _cScommerceIndicator = dr.GetString("CScommerceIndicator");
            _cSindustryDatatype = dr.GetString("CSindustryDatatype");
            _ccCSpurchasingLevel = dr.GetString("ccCSpurchasingLevel");
            _ccCSallowPartial = dr.GetString("ccCSallowPartial");
            _ccCSbillPayment = dr.GetString("ccCSbillPayment");
            _ccCSpartialPaymentID = dr.GetString("ccCSpartialPaymentID");
            _ccCScommerceIndicator = dr.GetString("ccCScommerceIndicator");
            _ccCSindustryDatatype = dr.GetString("ccCSindustryDatatype");
            _clerkId = dr.GetString("clerkId");
            _clientApplication = dr.GetString("clientApplication");
            _clientApplicationUser = dr.GetString("clientApplicationUser");
            _clientApplicationVersion = dr.GetString("clientApplicationVersion");
            _clientEnvironment = dr.GetString("clientEnvironment");
            _clientLibrary = dr.GetString("clientLibrary");
            _clientLibraryVersion = dr.GetString("clientLibraryVersion");
            _clientSecurityLibraryVersion = dr.GetString("clientSecurityLibraryVersion");
            _comments = dr.GetString("comments");
            _invoiceNumber = dr.GetString("invoiceNumber");
            _invoiceDate = dr.GetString("invoiceDate");
            _merchantDescriptor = dr.GetString("merchantDescriptor");
            _merchantDescriptorContact = dr.GetString("merchantDescriptorContact");
            _purchaserCode = dr.GetString("purchaserCode");
            _purchaserOrderDate = dr.GetString("purchaserOrderDate");
            _goodsIndicator = dr.GetString("goodsIndicator");
            _customerPO = dr.GetString("customerPO");
            _productCodeStandard = dr.GetString("productCodeStandard");
            _language = dr.GetString("language");
            _formatId = dr.GetInt32("formatId");
            _field1 = dr.GetString("field1");
            _field2 = dr.GetString("field2");
            _field3 = dr.GetString("field3");
            _field4 = dr.GetString("field4");
            _field5 = dr.GetString("field5");
            _field6 = dr.GetString("field6");
            _field7 = dr.GetString("field7");
            _field8 = dr.GetString("field8");
            _field9 = dr.GetString("field9");
            _field10 = dr.GetString("field10");
            _field11 = dr.GetString("field11");
            _field12 = dr.GetString("field12");
            _field13 = dr.GetString("field13");
            _field14 = dr.GetString("field14");
            _field15 = dr.GetString("field15");
            _field16 = dr.GetString("field16");
            _field17 = dr.GetString("field17");
            _field18 = dr.GetString("field18");
            _field19 = dr.GetString("field19");
            _field20 = dr.GetString("field20");
            _merchantReferenceCode = dr.GetString("merchantReferenceCode");
            _merchantBatchId = dr.GetString("merchantBatchId");
            _messageService = dr.GetString("messageService");
            _orderRequestId = dr.GetString("orderRequestId");
            _orderRequestToken = dr.GetString("orderRequestToken");
            _registerNumber = dr.GetInt32("registerNumber");
            _entryMode = dr.GetString("entryMode");
            _track1 = dr.GetString("track1");
            _track2 = dr.GetString("track2");
            _track3 = dr.GetString("track3");
            _trackKsn = dr.GetString("trackKsn");
            _sequenceNumber = dr.GetInt32("sequenceNumber");
            _cardPresent = dr.GetString("cardPresent");
            _track1e = dr.GetString("track1e");
            _track2e = dr.GetString("track2e");
            _track1len = dr.GetString("track1len");
            _track2len = dr.GetString("track2len");
            _tracke = dr.GetString("tracke");
            _encMode = dr.GetString("encMode");
            _msrType = dr.GetString("msrType");
            _options = dr.GetInt32("options");
            _action = dr.GetString("action");
            _scenarioCode = dr.GetString("scenarioCode");
            _programCode = dr.GetString("programCode");
            _quickPromo = dr.GetString("quickPromo");
            _forceCode = dr.GetString("forceCode");
            _forceMessage = dr.GetString("forceMessage");
            _currency = dr.GetString("currency");
            // The discount, duty, freight, tax, tip, surcharge and grand total amounts are
            // decimals. Because of the null-to-default rule, a missing amount and a zero amount
            // look the same after a fetch.
            _discountAmount = dr.GetDecimal("discountAmount");
            _dutyAmount = dr.GetDecimal("dutyAmount");
            _freightAmount = dr.GetDecimal("freightAmount");
            _taxAmount = dr.GetDecimal("taxAmount");
            _tipAmount = dr.GetDecimal("tipAmount");
            _debitSurcharge = dr.GetDecimal("debitSurcharge");
            _grandTotalAmount = dr.GetDecimal("grandTotalAmount");
            // Unlike the amounts above, the food and beverage subtotals are read as strings. Their
            // columns therefore have to return text that GetString accepts.
            _foodSubTotal = dr.GetString("foodSubTotal");
            _beverageSubtotal = dr.GetString("beverageSubtotal");
            _shipFromcompany = dr.GetString("shipFromcompany");
            _shipFromtitle = dr.GetString("shipFromtitle");
            _shipFromfirstName = dr.GetString("shipFromfirstName");
            _shipFrommiddleName = dr.GetString("shipFrommiddleName");
            _shipFromlastName = dr.GetString("shipFromlastName");
            _shipFromsuffix = dr.GetString("shipFromsuffix");
            _shipFromstreet1 = dr.GetString("shipFromstreet1");
            _shipFromstreet2 = dr.GetString("shipFromstreet2");
            _shipFromstreet3 = dr.GetString("shipFromstreet3");
            _shipFromstreet4 = dr.GetString("shipFromstreet4");
            _shipFromcity = dr.GetString("shipFromcity");
            _shipFromstate = dr.GetString("shipFromstate");
            _shipFrompostalCode = dr.GetString("shipFrompostalCode");
            _shipFromcountry = dr.GetString("shipFromcountry");
            _shipFromphoneNumber = dr.GetString("shipFromphoneNumber");
            _shipFromfaxNumber = dr.GetString("shipFromfaxNumber");
            _shipFromemail = dr.GetString("shipFromemail");
            _shipFromssn = dr.GetString("shipFromssn");
            _shipTocompany = dr.GetString("shipTocompany");
            _shipTotitle = dr.GetString("shipTotitle");
            _shipTofirstName = dr.GetString("shipTofirstName");
            _shipTomiddleName = dr.GetString("shipTomiddleName");
            _shipTolastName = dr.GetString("shipTolastName");
            _shipTosuffix = dr.GetString("shipTosuffix");
            _shipTostreet1 = dr.GetString("shipTostreet1");
            _shipTostreet2 = dr.GetString("shipTostreet2");
            _shipTostreet3 = dr.GetString("shipTostreet3");
            _shipTostreet4 = dr.GetString("shipTostreet4");
            _shipTocity = dr.GetString("shipTocity");
            _shipTostate = dr.GetString("shipTostate");
            _shipTopostalCode = dr.GetString("shipTopostalCode");
            _shipTocountry = dr.GetString("shipTocountry");
            _shipTophoneNumber = dr.GetString("shipTophoneNumber");
            _shipTofaxNumber = dr.GetString("shipTofaxNumber");
            _shipToemail = dr.GetString("shipToemail");
            _shipTossn = dr.GetString("shipTossn");
            _shipToshippingCompany = dr.GetString("shipToshippingCompany");
            _shipToshippingMethod = dr.GetString("shipToshippingMethod");
            _shipTotrackingNumber = dr.GetString("shipTotrackingNumber");
            _verifyMode = dr.GetString("verifyMode");
            _fields = dr.GetString("fields");

            _emvApplicationName = dr.GetString("EMVApplicationName");
            _emvCardHolderName = dr.GetString("EMVCardHolderName");
            _emvApplicationPAN = dr.GetString("EMVApplicationPAN");
            _emvTransactionTotal = dr.GetString("EMVTransactionTotal");
            _emvCVM = dr.GetString("EMVCVM");
            _emvAID = dr.GetString("EMVAID");
            _emvTVR = dr.GetString("EMVTVR");
            _emvIAD = dr.GetString("EMVIAD");
            _emvTSI = dr.GetString("EMVTSI");
            _emvARC = dr.GetString("EMVARC");
        }

        private void FetchChildren(SafeDataReader dr) {
            // NextResult moves to the second result set, and GetFreewayInvoiceItems reads the item
            // rows from it. Both stored procedures must return the header row first and the items
            // second.
            dr.NextResult();
            this._invoiceItems = FreewayInvoiceItems.GetFreewayInvoiceItems(dr);
        }

        #endregion

        #region Create

        /// <summary>
        /// The TransactionScope attribute makes the DataPortal wrap this method in a
        /// System.Transactions scope. Work done on connections opened inside the method commits or
        /// rolls back as one unit.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Insert() {

            // The data portal runs this method in a transaction scope, so if a child fails after
            // the header insert succeeds, the header row is rolled back.
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection)) {
                // The connection is opened inside the transaction scope, which enlists it in the
                // ambient transaction. Both the header insert and the child updates then share
                // that transaction.
                cn.Open();
                // insert this object 
                this.ExecuteInsert(cn);

                // Update/Insert child records
                this.UpdateChildren(cn);
            }
        }

        /// <summary>
        /// This method runs on the caller's already open connection. AddInsertParameters fills the
        /// command parameters from the object's fields before the AddFreewayInvoice procedure
        /// executes.
        /// </summary>
        private void ExecuteInsert(SqlConnection cn) {
            using (var cm = cn.CreateCommand()) {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddFreewayInvoice";
                this.AddInsertParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
