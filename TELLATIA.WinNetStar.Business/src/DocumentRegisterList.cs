/*
 * Loads read-only lists of document register rows from one of eight stored procedures. Each public
 * factory packs a party or wholegood ID, a date range and a command code into FilterCriteria, then
 * hands it to DataPortal.Fetch, which calls DataPortal_Fetch. That method opens a connection and
 * unlocks the list. ExecuteFetch then picks the procedure from the code, sends the shared
 * parameters and turns each returned row into a DocumentRegister. DocumentRegister reads a fixed
 * set of columns first, then tries each optional column on its own and keeps the field's default
 * when a read fails, so one row type serves all the procedures. The wholegood existence check runs
 * through DocumentRegisterExists instead.
 */
using System;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Data;
using System.Collections.Generic;


using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business {
    /// <summary>
    /// The Document Register List allows the user to be able to check if all documents has been financially posted
    /// and also to allow a quick look up of what documents exist for a certain Supplier
    /// </summary>
    [Serializable]
    public class DocumentRegisterList : ReadOnlyListBase<DocumentRegisterList, DocumentRegister> {
        /// <summary>
        /// Carries the filter through the data portal, which is why it is serializable. Command
        /// selects the stored procedure in ExecuteFetch. CreatedBy is sent only for code 1 and is
        /// empty from every other factory.
        /// </summary>
        [Serializable()]
        private class FilterCriteria {
            public Int32 PartyID;
            public DateTime Start;
            public DateTime End;
            public int Command;
            public string CreatedBy = string.Empty;
            public FilterCriteria(Int32 PartyID, DateTime Start, DateTime End, int command, string createdBy) {
                this.PartyID = PartyID;
                this.Start = Start;
                this.End = End;
                Command = command;
                CreatedBy = createdBy;
            }
        }

        #region Factory Methods
        /// <summary>
        /// Private, so lists are built only by the factories below through the data portal.
        /// </summary>
        private DocumentRegisterList() { }
        /// <summary>
        /// Code 1 is the only query filtered by creator and the only factory that passes createdBy.
        /// </summary>
        public static DocumentRegisterList GetDocumentRegisterList
        (Int32 PartyID, DateTime Start, DateTime End, string createdBy) {
            return DataPortal.Fetch<DocumentRegisterList>(new FilterCriteria(PartyID, Start, End, 1, createdBy));
        }

        /// <summary>
        /// The open-document factories send codes 4, 5, 6, 8 and 7 in that order, and each must
        /// match its case in ExecuteFetch. For example, GetDocumentRegisterListOpenALLPOS sends 8,
        /// which runs RetrieveDocumentRegisterListAllOpenPOS.
        /// </summary>
        public static DocumentRegisterList GetDocumentRegisterListOpenPOS
        (Int32 PartyID, DateTime Start, DateTime End) {
            return DataPortal.Fetch<DocumentRegisterList>(new FilterCriteria(PartyID, Start, End, 4, ""));
        }

        public static DocumentRegisterList GetDocumentRegisterListOpenWGPOS
        (Int32 PartyID, DateTime Start, DateTime End) {
            return DataPortal.Fetch<DocumentRegisterList>(new FilterCriteria(PartyID, Start, End, 5, ""));
        }
        public static DocumentRegisterList GetDocumentRegisterListOpenService
        (Int32 PartyID, DateTime Start, DateTime End) {
            return DataPortal.Fetch<DocumentRegisterList>(new FilterCriteria(PartyID, Start, End, 6, ""));
        }
        public static DocumentRegisterList GetDocumentRegisterListOpenALLPOS
       (Int32 PartyID, DateTime Start, DateTime End) {
            return DataPortal.Fetch<DocumentRegisterList>(new FilterCriteria(PartyID, Start, End, 8, ""));
        }
        public static DocumentRegisterList GetDocumentRegisterListOpenItemDocuments
        (Int32 PartyID, DateTime Start, DateTime End) {
            return DataPortal.Fetch<DocumentRegisterList>(new FilterCriteria(PartyID, Start, End, 7, ""));
        }


        public static DocumentRegisterList GetDocumentRegisterListWholegood
         (Int32 WholegoodID, DateTime Start, DateTime End) {
            return DataPortal.Fetch<DocumentRegisterList>(new FilterCriteria(WholegoodID, Start, End, 2, ""));
        }
        public static DocumentRegisterList GetDocumentRegisterListWholegoodWIP
          (Int32 WholegoodID, DateTime Start, DateTime End) {
            return DataPortal.Fetch<DocumentRegisterList>(new FilterCriteria(WholegoodID, Start, End, 3, ""));
        }
        /// <summary>
        /// Runs a DocumentRegisterExists command through the data portal and returns the flag the
        /// executed command carries back. No list is loaded.
        /// </summary>
        public static bool DocumentRegisterListWholegoodExists(Int32 WholegoodID) {
            DocumentRegisterExists result = DataPortal.Execute<DocumentRegisterExists>(new DocumentRegisterExists(WholegoodID));
            return result.Exists;
        }
        #endregion

        #region Data Access
        /// <summary>
        /// ReadOnlyListBase refuses Add while IsReadOnly is true, so the lock is lifted for loading
        /// and set again afterwards. List-change events are switched off meanwhile, so no
        /// ListChanged event is raised for each added row.
        /// </summary>
        private void DataPortal_Fetch(FilterCriteria criteria) {
            this.RaiseListChangedEvents = false;
            IsReadOnly = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection)) {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria) {
            using (SqlCommand cm = cn.CreateCommand()) {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                // The factory's code names the procedure. A code outside 1 to 8 leaves CommandText
                // empty, and ExecuteReader then throws.
                switch (criteria.Command) {
                    case 1:
                        cm.CommandText = "RetrieveDocumentRegisterList";
                        // Only the creator-filtered list sends @CreatedBy. Stored procedure
                        // parameters bind by name, so adding it before the shared ones is fine.
                        cm.Parameters.AddWithValue("@CreatedBy", criteria.CreatedBy);
                        break;
                    case 2:
                        cm.CommandText = "RetrieveDocumentRegisterListWholegood";
                        break;
                    case 3:
                        cm.CommandText = "RetrieveDocumentRegisterListWholegoodWIP";
                        break;
                    case 4:
                        cm.CommandText = "RetrieveDocumentRegisterListOpenPOS";
                        break;
                    case 5:
                        cm.CommandText = "RetrieveDocumentRegisterListOpenWGPOS";
                        break;
                     case 6:
                        cm.CommandText = "RetrieveDocumentRegisterListOpenService";
                        break;
                    case 7:
                        cm.CommandText = "RetrieveDocumentRegisterListOpenItemDocuments";
                        break; 
                    case 8:
                        cm.CommandText = "RetrieveDocumentRegisterListAllOpenPOS";
                        break;

                }
                // Every procedure receives the same party ID, start date and end date.
                cm.Parameters.AddWithValue("@PartyID", criteria.PartyID);
                cm.Parameters.AddWithValue("@Start", criteria.Start);
                cm.Parameters.AddWithValue("@End", criteria.End);

                // SafeDataReader returns defaults for null columns, so a null string arrives as
                // empty and a null number as 0. Each row becomes one DocumentRegister, appended in
                // the order the procedure returns them.
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader())) {
                    while (dr.Read()) {
                        this.Add(DocumentRegister.GetDocumentRegister(dr));
                    }
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// One read-only register row. Its values are set only from the reader during construction, and
    /// no property has a setter.
    /// </summary>
    [Serializable]
    public class DocumentRegister : ReadOnlyBase<DocumentRegister> {

        #region BusinessProperties and Methods
        private int _databaseId;
        private Int32 _partyId;

        private string _companyName = string.Empty;
        private string _locationName = string.Empty;
        private string _documentType = string.Empty;
        /// <summary>
        /// SmartDate(false) treats an empty date as the largest date. For a row with no date,
        /// DocumentDate gives DateTime.MaxValue while DocumentDateString is empty.
        /// </summary>
        private SmartDate _documentDate = new SmartDate(false);
        private int _documentNumber;
        private string _documentMemo = string.Empty;
        private decimal _amount;
        
        //Key Fields
        private int _documentID; //used so that user can view the document linked to this register entry
        private int _companyID; //stores the SupplierID related to this register entry
        private bool _isVoided; //identifies is the item has been posted to the accounting module or not 
        
        //reference Fields
        private int _invoiceNumber; //any reference to a supplier invoice number
        private string _supplierReference = string.Empty; //POS supplier reference
        private string _customerPOReference = string.Empty; //POS customer reference
        private string _documentStatus = string.Empty;//any comments that isVoidedString needs
        private string _voidReason = string.Empty;//any comments that isVoidedString needs
        private string _voidMemo = string.Empty; //the memo field of the void instance so that the girl can see why the instance was voided
        private string _paymentReference = string.Empty;//reference to a payment id

        private int _wholegoodID; //WholegoodID
        private string _wgFleetNumber = string.Empty;
        private string _wgDescription = string.Empty;
        private string _wgSerialNumber = string.Empty;
        private string _wgStockNumber = string.Empty;
        private string _wgYear = string.Empty;
        private string _wgMake = string.Empty;
        private string _wgModel = string.Empty;
        //POS sepcific fields
        private SmartDate _supplierInvoiceDate = new SmartDate(false); //only used by the POS integration process
        private string _serialNumber = string.Empty;
        private string _serviceTypes = string.Empty;
        private string _customerName = string.Empty; //the POS customer that placed the ORder
        private string _createdBy = string.Empty; //the created by staff member of the POS order
        private string _salesman = string.Empty; //the customer salesman in charge of a job
        //renameable fields
        private string _renameableField1 = string.Empty;
        private string _renameableField2 = string.Empty;
        private string _renameableField3 = string.Empty;
        private string _renameableField4 = string.Empty;
        private string _renameableField5 = string.Empty;
        private string _renameableField6 = string.Empty;
        private string _renameableField7 = string.Empty;
        private string _renameableField8 = string.Empty;
        private string _renameableField9 = string.Empty;
        private string _renameableField10 = string.Empty;
        private string _renameableField11 = string.Empty;
        private string _renameableField12 = string.Empty;
        private string _renameableField13 = string.Empty;
        private string _renameableField14 = string.Empty;
        private string _renameableField15 = string.Empty;
        private string _serviceType = string.Empty;

        /// <summary>
        /// The payment figures come from optional columns. When a procedure doesn't return them,
        /// SettledToAccount and DaysToPay stay 0 and DateFullyPaid stays DateTime.MinValue, since
        /// these are plain fields rather than SmartDate values.
        /// </summary>
        private decimal _settledToAccount;
        private DateTime _dateFullyPaid;
        private int _daysToPay;
        
        public string DocumentStatus {
            get { return _documentStatus; }
        }
        public decimal SettledToAccount {
            get { return _settledToAccount; }
        }
        public DateTime DateFullyPaid {
            get {
                return _dateFullyPaid;
            }
        }
        public int DaysToPay {
            get { return _daysToPay; }
        }
        public string VoidReason {
            get { return _voidReason; }
        }
        public string VoidMemo {
            get { return _voidMemo; }
        }
        public string PaymentReference {
            get { return _paymentReference; }
        }
        //POS sepcific fields
        public DateTime SupplierInvoiceDate {
            get {
                return _supplierInvoiceDate.Date;
            }
        }
        /// <summary>
        /// Empty text when the column was missing or null. SupplierInvoiceDate then gives
        /// DateTime.MaxValue, because this field also treats an empty date as the largest.
        /// </summary>
        public string SupplierInvoiceDateString {
            get {
                return _supplierInvoiceDate.Text;
            }
        }
        public string SerialNumber {
            get { return _serialNumber; }
        }
        public string ServiceTypes {
            get { return _serviceTypes; }
        }
        public string CustomerName {
            get { return _customerName; }
        }
        public string CreatedBy {
            get { return _createdBy; }
        }
        public string Salesman {
            get { return _salesman; }
        }
        public string ServiceType {
            get { return _serviceType; }
        }
        /// <summary>
        /// Marked as primary key and identity for data binding; it holds the Database_ID column,
        /// which GetIdValue also returns.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int DatabaseId {
            get {
                return _databaseId;
            }
        }
        public Int32 PartyId {
            get {
                return _partyId;
            }
        }
        public int DocumentID {
            get { return _documentID; }
        }
        public int CompanyID {
            get { return _companyID; }
        }
        public string CompanyName {
            get { return _companyName; }
        }
        public string LocationName {
            get { return _locationName; }
        }
        public string DocumentType {
            get {
                // Only the exact, case-sensitive text "Service Invoice" is shown as "Repair
                // Order", and every other type passes through unchanged. The field itself keeps
                // the original text, so code comparing DocumentType must use the displayed name.
                if (_documentType == "Service Invoice") return "Repair Order";
                return _documentType;
            }
        }
        public DateTime DocumentDate {
            get {
                return _documentDate.Date;
            }
        }
        public string DocumentDateString {
            get {
                return _documentDate.Text;
            }
        }
        public int DocumentNumber {
            get { return _documentNumber; }
        }
        public int InvoiceNumber {
            get { return _invoiceNumber; }
        }
        public string DocumentMemo {
            get {
                return _documentMemo;
            }
        }
        public decimal Amount {
            get { return _amount; }
        }
        public bool IsVoided {
            get {
                return _isVoided;
            }
        }
        /// <summary>
        /// Text form of IsVoided for display, always either "True" or "False".
        /// </summary>
        public string IsVoidedString {
            get {
                if (_isVoided) return "True";
                return "False";
            }
        }
        public string SupplierReference {
            get { return _supplierReference; }
        }
        public string CustomerPOReference {
            get { return _customerPOReference; }
        }
        public int WholegoodID {
            get { return _wholegoodID; }
        }
        public string WGFleetNumber {
            get { return _wgFleetNumber; }
        }
        public string WGDescription {
            get { return _wgDescription; }
        }
        public string WGSerialNumber {
            get { return _wgSerialNumber; }
        }
        public string WGStockNumber {
            get { return _wgStockNumber; }
        }
        public string WGYear {
            get { return _wgYear; }
        }
        public string WGMake {
            get { return _wgMake; }
        }
        public string WGModel {
            get { return _wgModel; }
        }
        public string RenameableField1 {
            get { return _renameableField1; }
        }
        public string RenameableField2 {
            get { return _renameableField2; }
        }
        public string RenameableField3 {
            get { return _renameableField3; }
        }
        public string RenameableField4 {
            get { return _renameableField4; }
        }
        public string RenameableField5 {
            get { return _renameableField5; }
        }
        public string RenameableField6 {
            get { return _renameableField6; }
        }
        public string RenameableField7 {
            get { return _renameableField7; }
        }
        public string RenameableField8 {
            get { return _renameableField8; }
        }
        public string RenameableField9 {
            get { return _renameableField9; }
        }
        public string RenameableField10 {
            get { return _renameableField10; }
        }
        public string RenameableField11 {
            get { return _renameableField11; }
        }
        public string RenameableField12 {
            get { return _renameableField12; }
        }
        public string RenameableField13 {
            get { return _renameableField13; }
        }
        public string RenameableField14 {
            get { return _renameableField14; }
        }
        public string RenameableField15 {
            get { return _renameableField15; }
        }
        /// <summary>
        /// Returns a value indicating the unique identifier
        /// for this object instance.
        /// </summary>
        protected override object GetIdValue() {
            return _databaseId;
        }
        #endregion

        #region factory methods
        /// <summary>
        /// Internal, so rows are created only by the list while it reads the result set. The reader
        /// must already be positioned on a row.
        /// </summary>
        internal static DocumentRegister GetDocumentRegister(SafeDataReader dr) {
            return new DocumentRegister(dr);
        }
        #endregion

        #region constructor
        private DocumentRegister(SafeDataReader dr) {
            Fetch(dr);
        }
        #endregion
        #region Data Access

        private void Fetch(SafeDataReader dr) {
            FetchObject(dr);
            FetchChildren(dr);
        }
        /// <summary>
        /// The columns before the try blocks are read unguarded, so a procedure that omits any of
        /// them makes the read throw and the whole fetch fail. The guarded reads below cover
        /// columns that only some procedures return. A failed read, whatever the cause, is
        /// swallowed and the field keeps its initial value.
        /// </summary>
        private void FetchObject(SafeDataReader dr) {
            _databaseId = dr.GetInt32("Database_ID");
            _partyId = dr.GetInt32("Party_ID");
            _companyName = dr.GetString("Company_Name");
            _locationName = dr.GetString("Location_Name");
            _documentType = dr.GetString("Document_Type");
            // Passing the field's own EmptyIsMin keeps the empty-as-largest rule when the column
            // is null.
            _documentDate = dr.GetSmartDate("Document_Date", _documentDate.EmptyIsMin);
            _documentNumber = dr.GetInt32("Document_Number");
            _documentMemo = dr.GetString("Document_Memo");
            _amount = dr.GetDecimal("Amount");

            _documentID = dr.GetInt32("DocumentID");
            _companyID = dr.GetInt32("CompanyID");
            _isVoided = dr.GetBoolean("IsVoided");
            _invoiceNumber = dr.GetInt32("InvoiceNumber");
            _supplierReference = dr.GetString("SupplierReference");
            _customerPOReference = dr.GetString("CustomerPOReference");
            _documentStatus = dr.GetString("Document_Status");

            // A result set without a WholegoodID column leaves WholegoodID at 0, and the WG text
            // fields below stay empty in the same way.
            try {
                _wholegoodID = dr.GetInt32("WholegoodID");
            } catch {}

            try {
                _wgFleetNumber = dr.GetString("WGFleetNumber");
            } catch { }

            try {
                _wgDescription = dr.GetString("WGDescription");
            } catch { }

            try {
                _wgSerialNumber = dr.GetString("WGSerialNumber");
            } catch { }

            try {
                _wgStockNumber = dr.GetString("WGStockNumber");
            } catch { }

            try {
                _wgYear = dr.GetString("WGYear");
            } catch { }

            try {
                _wgMake = dr.GetString("WGMake");
            } catch { }

            try {
                _wgModel = dr.GetString("WGModel");
            } catch { }

            try {
                _supplierInvoiceDate = dr.GetSmartDate("SupplierInvoiceDate", _supplierInvoiceDate.EmptyIsMin);
            }
            catch { }

            try {
                _serviceTypes = dr.GetString("ServiceTypes");
            }
            catch { }

            // Both void columns share one try, so a missing VoidReason skips VoidMemo too and
            // leaves both empty, even when VoidMemo is present.
            try {
                _voidReason = dr.GetString("VoidReason");
                _voidMemo = dr.GetString("VoidMemo");
            }
            catch { }

            try {
                // Set to empty before the read, so the property is empty whenever the column can't
                // be read.
                _paymentReference = string.Empty;
                _paymentReference = dr.GetString("PaymentReference");
            } catch { }

            // Grouped reads stop at the first failure. If CustomerName reads but CreatedBy is
            // missing, Salesman is never read and stays empty.
            try {
                _customerName = dr.GetString("CustomerName");
                _createdBy = dr.GetString("CreatedBy");
                _salesman = dr.GetString("Salesman");
            }
            catch { }

            // The fifteen fields are read in order inside one try. A procedure that returns
            // RenameableField1 to 3 but not 4 fills fields 1 to 3 and leaves 4 to 15 empty.
            try {
                _renameableField1 = dr.GetString("RenameableField1");
                _renameableField2 = dr.GetString("RenameableField2");
                _renameableField3 = dr.GetString("RenameableField3");
                _renameableField4 = dr.GetString("RenameableField4");
                _renameableField5 = dr.GetString("RenameableField5");
                _renameableField6 = dr.GetString("RenameableField6");
                _renameableField7 = dr.GetString("RenameableField7");
                _renameableField8 = dr.GetString("RenameableField8");
                _renameableField9 = dr.GetString("RenameableField9");
                _renameableField10 = dr.GetString("RenameableField10");
                _renameableField11 = dr.GetString("RenameableField11");
                _renameableField12 = dr.GetString("RenameableField12");
                _renameableField13 = dr.GetString("RenameableField13");
                _renameableField14 = dr.GetString("RenameableField14");
                _renameableField15 = dr.GetString("RenameableField15");
            } catch { }

            try {
                _serviceType = dr.GetString("ServiceType");
            }
            catch { }

            try {
                _settledToAccount = dr.GetDecimal("SettledToAccount");
            }
            catch { }

            // Read as a plain DateTime. A null value comes back from SafeDataReader as
            // DateTime.MinValue, the same value a missing column leaves.
            try {
                _dateFullyPaid = dr.GetDateTime("DateFullyPaid");
            }
            catch {  }

            try {
                _daysToPay = dr.GetInt32("DaysToPay");
            }
            catch {  }
            
            
        }

        private void FetchChildren(SafeDataReader dr) {
        }
        #endregion
    }
}
