/*
 * Persists a service document's header row to SQL Server through stored procedures.
 * AddInsertParameters loads every header field onto an insert command: most optional values go as
 * SQL NULL when zero, empty or false, and two output parameters bring back the new row's identity
 * and row version. Update is the entry point during a parent's save: it writes the header only
 * when the object itself has changed, marks it clean, then updates the child objects. All the
 * commands run on the caller's SqlTransaction, so the header and its children commit or roll back
 * together.
 */
using System;
using System.Data;
using TELLATIA.WinNetStar.Business;
using System.Data.SqlClient;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
	public partial class ServiceDocument : BusinessBase<ServiceDocument>, IFarmPlanMasterDocument, IDeletedLinesParent, IAPIItemDocument
	{
        /// <summary>
        /// Fills an insert command with one named parameter per header column and copies the
        /// parent's document ID into this object. Optional values become DBNull.Value through a
        /// repeated pattern: numeric fields when they equal 0, string fields when their Length is
        /// 0, and two booleans when false. The other fields, such as Location_ID and Customer_ID,
        /// are always sent as they stand. Parameter order does not matter, because a stored
        /// procedure command binds parameters by name.
        /// </summary>
        private void AddInsertParameters(SqlCommand cm, IMasterDocument parent)
        {
            // The parent's ID is stored in the field before it is sent, so after the insert this
            // object keeps the same parent link that was written to the row.
            _documentId = parent.DocumentID;
            cm.Parameters.AddWithValue("@Document_ID", _documentId);
            // Location, document type, statuses and tax IDs are sent even when 0, so the procedure
            // receives a real value for each of them.
            cm.Parameters.AddWithValue("@Location_ID", _locationId);
            cm.Parameters.AddWithValue("@DocumentType", _documentType);
            cm.Parameters.AddWithValue("@CompletionStatus", _completionStatus);
            cm.Parameters.AddWithValue("@CustomerInvoiceStatus", _customerInvoiceStatus);
            cm.Parameters.AddWithValue("@WarrantyInvoiceStatus", _warrantyInvoiceStatus);
            cm.Parameters.AddWithValue("@TaxGroup_ID", _taxgroupId);
            cm.Parameters.AddWithValue("@TaxStatus_ID", _taxstatusId);
            cm.Parameters.AddWithValue("@WarrantyTaxStatus_ID", _warrantytaxstatusId);
            // Zero means "not set" here: a _referenceNumber of 0 is written as NULL, while 1042 is
            // written as 1042, so a stored zero never appears in this column.
            if (_referenceNumber != 0)
            {
                cm.Parameters.AddWithValue("@ReferenceNumber", _referenceNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@ReferenceNumber", DBNull.Value);
            }
            cm.Parameters.AddWithValue("@Customer_ID", _customerId);
            if (_customertypeId != 0)
            {
                cm.Parameters.AddWithValue("@CustomerType_ID", _customertypeId);
            }
            else
            {
                cm.Parameters.AddWithValue("@CustomerType_ID", DBNull.Value);
            }
            // The string checks call Length directly, so each of these string fields must be
            // non-null before an insert or this line throws. An empty string is stored as NULL,
            // not as an empty value.
            if (_customerName.Length > 0)
            {
                cm.Parameters.AddWithValue("@CustomerName", _customerName);
            }
            else
            {
                cm.Parameters.AddWithValue("@CustomerName", DBNull.Value);
            }
            if (_customerAddress1.Length > 0)
            {
                cm.Parameters.AddWithValue("@CustomerAddress1", _customerAddress1);
            }
            else
            {
                cm.Parameters.AddWithValue("@CustomerAddress1", DBNull.Value);
            }
            if (_customerAddress2.Length > 0)
            {
                cm.Parameters.AddWithValue("@CustomerAddress2", _customerAddress2);
            }
            else
            {
                cm.Parameters.AddWithValue("@CustomerAddress2", DBNull.Value);
            }
            if (_customerCity.Length > 0)
            {
                cm.Parameters.AddWithValue("@CustomerCity", _customerCity);
            }
            else
            {
                cm.Parameters.AddWithValue("@CustomerCity", DBNull.Value);
            }
            if (_customerState.Length > 0)
            {
                cm.Parameters.AddWithValue("@CustomerState", _customerState);
            }
            else
            {
                cm.Parameters.AddWithValue("@CustomerState", DBNull.Value);
            }
            if (_customerZip.Length > 0)
            {
                cm.Parameters.AddWithValue("@CustomerZip", _customerZip);
            }
            else
            {
                cm.Parameters.AddWithValue("@CustomerZip", DBNull.Value);
            }
            if (_customerContact.Length > 0)
            {
                cm.Parameters.AddWithValue("@CustomerContact", _customerContact);
            }
            else
            {
                cm.Parameters.AddWithValue("@CustomerContact", DBNull.Value);
            }
            // The ShipTo flag is sent only when true; false is stored as NULL rather than as a 0
            // bit.
            if (_shipTo)
            {
                cm.Parameters.AddWithValue("@ShipTo", _shipTo);
            }
            else
            {
                cm.Parameters.AddWithValue("@ShipTo", DBNull.Value);
            }
            if (_shipAddress1.Length > 0)
            {
                cm.Parameters.AddWithValue("@ShipAddress1", _shipAddress1);
            }
            else
            {
                cm.Parameters.AddWithValue("@ShipAddress1", DBNull.Value);
            }
            if (_shipAddress2.Length > 0)
            {
                cm.Parameters.AddWithValue("@ShipAddress2", _shipAddress2);
            }
            else
            {
                cm.Parameters.AddWithValue("@ShipAddress2", DBNull.Value);
            }
            if (_shipCity.Length > 0)
            {
                cm.Parameters.AddWithValue("@ShipCity", _shipCity);
            }
            else
            {
                cm.Parameters.AddWithValue("@ShipCity", DBNull.Value);
            }
            if (_shipState.Length > 0)
            {
                cm.Parameters.AddWithValue("@ShipState", _shipState);
            }
            else
            {
                cm.Parameters.AddWithValue("@ShipState", DBNull.Value);
            }
            if (_shipZip.Length > 0)
            {
                cm.Parameters.AddWithValue("@ShipZip", _shipZip);
            }
            else
            {
                cm.Parameters.AddWithValue("@ShipZip", DBNull.Value);
            }
            if (_shippingmethodId != 0)
            {
                cm.Parameters.AddWithValue("@ShippingMethod_ID", _shippingmethodId);
            }
            else
            {
                cm.Parameters.AddWithValue("@ShippingMethod_ID", DBNull.Value);
            }
            // Date fields are passed through DBValue. For a Csla SmartDate, that gives DBNull when
            // the date is empty and the DateTime otherwise, so no separate null check is needed
            // for them.
            cm.Parameters.AddWithValue("@ShippingDate", _shippingDate.DBValue);
            // Payment terms and price level are sent even when 0, unlike the salesman ID below,
            // which becomes NULL at 0.
            cm.Parameters.AddWithValue("@PaymentTerms_ID", _paymenttermsId);
            cm.Parameters.AddWithValue("@PriceLevel_ID", _pricelevelId);
            if (_salesmanId != 0)
            {
                cm.Parameters.AddWithValue("@Salesman_ID", _salesmanId);
            }
            else
            {
                cm.Parameters.AddWithValue("@Salesman_ID", DBNull.Value);
            }
            if (_customerPO.Length > 0)
            {
                cm.Parameters.AddWithValue("@CustomerPO", _customerPO);
            }
            else
            {
                cm.Parameters.AddWithValue("@CustomerPO", DBNull.Value);
            }
            // The PO ID is sent unconditionally, while the PO text beside it follows the
            // empty-to-NULL rule.
            cm.Parameters.AddWithValue("@CustomerPOID", _customerPOId);
            if (_memo.Length > 0)
            {
                cm.Parameters.AddWithValue("@Memo", _memo);
            }
            else
            {
                cm.Parameters.AddWithValue("@Memo", DBNull.Value);
            }
            // Each payment and tender amount below is written as NULL when it is 0. In the stored
            // row, a zero amount therefore looks the same as an amount that was never entered.
            if (_amountAccount != 0)
            {
                cm.Parameters.AddWithValue("@AmountAccount", _amountAccount);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountAccount", DBNull.Value);
            }
            if (_amountCash != 0)
            {
                cm.Parameters.AddWithValue("@AmountCash", _amountCash);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountCash", DBNull.Value);
            }
            if (_amountCheck != 0)
            {
                cm.Parameters.AddWithValue("@AmountCheck", _amountCheck);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountCheck", DBNull.Value);
            }
            if (_amountCreditCard != 0)
            {
                cm.Parameters.AddWithValue("@AmountCreditCard", _amountCreditCard);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountCreditCard", DBNull.Value);
            }
            if (_amountContract != 0)
            {
                cm.Parameters.AddWithValue("@AmountContract", _amountContract);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountContract", DBNull.Value);
            }
            if (_amountDeposit != 0)
            {
                cm.Parameters.AddWithValue("@AmountDeposit", _amountDeposit);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountDeposit", DBNull.Value);
            }
            if (_amountOther != 0)
            {
                cm.Parameters.AddWithValue("@AmountOther", _amountOther);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountOther", DBNull.Value);
            }
            if (_amountInternal != 0)
            {
                cm.Parameters.AddWithValue("@AmountInternal", _amountInternal);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountInternal", DBNull.Value);
            }
            if (_amountWarranty != 0)
            {
                cm.Parameters.AddWithValue("@AmountWarranty", _amountWarranty);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountWarranty", DBNull.Value);
            }
            if (_amountCustomer != 0)
            {
                cm.Parameters.AddWithValue("@AmountCustomer", _amountCustomer);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountCustomer", DBNull.Value);
            }
            if (_amountGL != 0)
            {
                cm.Parameters.AddWithValue("@AmountGL", _amountGL);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountGL", DBNull.Value);
            }
            // Each settled flag is sent as its raw value, true or false, next to the amount it
            // belongs to; the amount itself follows the zero-to-NULL rule.
            cm.Parameters.AddWithValue("SettledToGL", _settledToGL);
            if (_amountInventorySuspense != 0)
            {
                cm.Parameters.AddWithValue("@AmountInventorySuspense", _amountInventorySuspense);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountInventorySuspense", DBNull.Value);
            }
            cm.Parameters.AddWithValue("SettledToInventorySuspense", _settledToInventorySuspense);
            if (_amountWholegood != 0)
            {
                cm.Parameters.AddWithValue("@AmountWholegood", _amountWholegood);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountWholegood", DBNull.Value);
            }
            cm.Parameters.AddWithValue("SettledToWholegood", _settledToWholegood);
            if (_refCheck.Length > 0)
            {
                cm.Parameters.AddWithValue("@RefCheck", _refCheck);
            }
            else
            {
                cm.Parameters.AddWithValue("@RefCheck", DBNull.Value);
            }
            if (_contractRef.Length > 0)
            {
                cm.Parameters.AddWithValue("@ContractRef", _contractRef);
            }
            else
            {
                cm.Parameters.AddWithValue("@ContractRef", DBNull.Value);
            }
            // Paired text and ID references, such as ContractRef and ContractRefID, are checked on
            // their own, so one of a pair can be NULL while the other holds a value.
            if (_contractRefID != 0)
            {
                cm.Parameters.AddWithValue("@ContractRefID", _contractRefID);
            }
            else
            {
                cm.Parameters.AddWithValue("@ContractRefID", DBNull.Value);
            }
            if (_otherRef.Length > 0)
            {
                cm.Parameters.AddWithValue("@OtherRef", _otherRef);
            }
            else
            {
                cm.Parameters.AddWithValue("@OtherRef", DBNull.Value);
            }
            if (_otherRefID != 0)
            {
                cm.Parameters.AddWithValue("@OtherRefID", _otherRefID);
            }
            else
            {
                cm.Parameters.AddWithValue("@OtherRefID", DBNull.Value);
            }
            if (_creditcardtypeId != 0)
            {
                cm.Parameters.AddWithValue("@CreditCardType_ID", _creditcardtypeId);
            }
            else
            {
                cm.Parameters.AddWithValue("@CreditCardType_ID", DBNull.Value);
            }
            if (_amountTendered != 0)
            {
                cm.Parameters.AddWithValue("@AmountTendered", _amountTendered);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountTendered", DBNull.Value);
            }
            if (_amountChange != 0)
            {
                cm.Parameters.AddWithValue("@AmountChange", _amountChange);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountChange", DBNull.Value);
            }
            if (_taxableAmount != 0)
            {
                cm.Parameters.AddWithValue("@TaxableAmount", _taxableAmount);
            }
            else
            {
                cm.Parameters.AddWithValue("@TaxableAmount", DBNull.Value);
            }
            if (_nonTaxableAmount != 0)
            {
                cm.Parameters.AddWithValue("@NonTaxableAmount", _nonTaxableAmount);
            }
            else
            {
                cm.Parameters.AddWithValue("@NonTaxableAmount", DBNull.Value);
            }
            // Initiation, settlement, due and in-service dates use the same DBValue path as the
            // shipping date.
            cm.Parameters.AddWithValue("@InitiationDate", _initiationDate.DBValue);
            cm.Parameters.AddWithValue("@SettlementDate", _settlementDate.DBValue);
            cm.Parameters.AddWithValue("@DueDate", _dueDate.DBValue);
            // The wholegood ID is sent as it stands, even at 0.
            cm.Parameters.AddWithValue("@Wholegood_ID", _wholegoodId);
            cm.Parameters.AddWithValue("@InServiceDate", _inServiceDate.DBValue);
            // A meter reading of exactly 0 miles or hours is stored as NULL, the same as no
            // reading.
            if (_milesIn != 0)
            {
                cm.Parameters.AddWithValue("@MilesIn", _milesIn);
            }
            else
            {
                cm.Parameters.AddWithValue("@MilesIn", DBNull.Value);
            }
            if (_milesOut != 0)
            {
                cm.Parameters.AddWithValue("@MilesOut", _milesOut);
            }
            else
            {
                cm.Parameters.AddWithValue("@MilesOut", DBNull.Value);
            }
            if (_hoursIn != 0)
            {
                cm.Parameters.AddWithValue("@HoursIn", _hoursIn);
            }
            else
            {
                cm.Parameters.AddWithValue("@HoursIn", DBNull.Value);
            }
            if (_hoursOut != 0)
            {
                cm.Parameters.AddWithValue("@HoursOut", _hoursOut);
            }
            else
            {
                cm.Parameters.AddWithValue("@HoursOut", DBNull.Value);
            }
            // The taxable and non-taxable totals for customer, warranty and internal, and the
            // total tax, each become NULL when 0.
            if (_total_customer_taxable != 0)
            {
                cm.Parameters.AddWithValue("@TotalCustomerTaxable", _total_customer_taxable);
            }
            else
            {
                cm.Parameters.AddWithValue("@TotalCustomerTaxable", DBNull.Value);
            }
            if (_total_customer_non != 0)
            {
                cm.Parameters.AddWithValue("@TotalCustomerNon", _total_customer_non);
            }
            else
            {
                cm.Parameters.AddWithValue("@TotalCustomerNon", DBNull.Value);
            }
            if (_total_warranty_taxable != 0)
            {
                cm.Parameters.AddWithValue("@TotalWarrantyTaxable", _total_warranty_taxable);
            }
            else
            {
                cm.Parameters.AddWithValue("@TotalWarrantyTaxable", DBNull.Value);
            }
            if (_total_warranty_non != 0)
            {
                cm.Parameters.AddWithValue("@TotalWarrantyNon", _total_warranty_non);
            }
            else
            {
                cm.Parameters.AddWithValue("@TotalWarrantyNon", DBNull.Value);
            }
            if (_total_internal_taxable != 0)
            {
                cm.Parameters.AddWithValue("@TotalInternalTaxable", _total_internal_taxable);
            }
            else
            {
                cm.Parameters.AddWithValue("@TotalInternalTaxable", DBNull.Value);
            }
            if (_total_internal_non != 0)
            {
                cm.Parameters.AddWithValue("@TotalInternalNon", _total_internal_non);
            }
            else
            {
                cm.Parameters.AddWithValue("@TotalInternalNon", DBNull.Value);
            }
            if (_total_tax != 0)
            {
                cm.Parameters.AddWithValue("@TotalTax", _total_tax);
            }
            else
            {
                cm.Parameters.AddWithValue("@TotalTax", DBNull.Value);
            }
            if (_totalCustomerDeduct != 0)
            {
                cm.Parameters.AddWithValue("@TotalCustomerDeduct", _totalCustomerDeduct);
            }
            else
            {
                cm.Parameters.AddWithValue("@TotalCustomerDeduct", DBNull.Value);
            }
            if (_totalWarrantyDeduct != 0)
            {
                cm.Parameters.AddWithValue("@TotalWarrantyDeduct", _totalWarrantyDeduct);
            }
            else
            {
                cm.Parameters.AddWithValue("@TotalWarrantyDeduct", DBNull.Value);
            }
            if (_servicewriterId != 0)
            {
                cm.Parameters.AddWithValue("@ServiceWriter_ID", _servicewriterId);
            }
            else
            {
                cm.Parameters.AddWithValue("@ServiceWriter_ID", DBNull.Value);
            }
            // IsSettled is always sent as a plain value; it is never turned into NULL.
            cm.Parameters.AddWithValue("@IsSettled", _isSettled);
            if (_warrantyId != 0)
            {
                cm.Parameters.AddWithValue("@Warranty_ID", _warrantyId);
            }
            else
            {
                cm.Parameters.AddWithValue("@Warranty_ID", DBNull.Value);
            }
            // Service type and its ID, and the audit fields below, are passed as they stand; the
            // audit dates go through DBValue.
            cm.Parameters.AddWithValue("@ServiceType", _serviceType);
            cm.Parameters.AddWithValue("@ServiceType_ID", _serviceTypeId);
            cm.Parameters.AddWithValue("@Created_By", _createdBy);
            cm.Parameters.AddWithValue("@Created_By_Date", _createdByDate.DBValue);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@ExtractDate", _extractDate.DBValue);
            cm.Parameters.AddWithValue("@ExpectedStartDate", _expStartDate.DBValue);
            cm.Parameters.AddWithValue("@ExpectedCompletionDate", _expCompletionDate.DBValue);
            if (_printMemo.Length > 0)
            {
                cm.Parameters.AddWithValue("@PrintMemo", _printMemo);
            }
            else
            {
                cm.Parameters.AddWithValue("@PrintMemo", DBNull.Value);
            }
            // The current _servicedocumentId only seeds the parameter: as an Output parameter, its
            // value after execution is the identity the procedure assigns to the new row.
            cm.Parameters.AddWithValue("@NewServiceDocument_ID", _servicedocumentId);
            cm.Parameters["@NewServiceDocument_ID"].Direction = ParameterDirection.Output;
            // The row version is returned through this parameter; the type is set explicitly as
            // Timestamp, because AddWithValue would otherwise infer a type from the current
            // _checkStamp value.
            cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
            cm.Parameters["@NewCheckStamp"].SqlDbType = SqlDbType.Timestamp;
            // Output direction means the procedure's new row version can be read back from this
            // parameter once the command has run.
            cm.Parameters["@NewCheckStamp"].Direction = ParameterDirection.Output;
            // The manufacturer credit fields follow the same zero or empty to NULL rule as the
            // other optional fields.
            if (_amountMfgCredit != 0)
            {
                cm.Parameters.AddWithValue("@AmountMfgCredit", _amountMfgCredit);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountMfgCredit", DBNull.Value);
            }
            if (_mfgCreditTypeId != 0)
            {
                cm.Parameters.AddWithValue("@MfgCreditTypeID", _mfgCreditTypeId);
            }
            else
            {
                cm.Parameters.AddWithValue("@MfgCreditTypeID", DBNull.Value);
            }
            if (_mfgCreditAccount.Length > 0)
            {
                cm.Parameters.AddWithValue("@MfgCreditAccount", _mfgCreditAccount);
            }
            else
            {
                cm.Parameters.AddWithValue("@MfgCreditAccount", DBNull.Value);
            }
            if (_mfgCreditAuthorization.Length > 0)
            {
                cm.Parameters.AddWithValue("@MfgCreditAuthorization", _mfgCreditAuthorization);
            }
            else
            {
                cm.Parameters.AddWithValue("@MfgCreditAuthorization", DBNull.Value);
            }
            //Farm Plan Additions
            if (_refID != 0)
            {
                cm.Parameters.AddWithValue("@RefID", _refID);
            }
            else
            {
                cm.Parameters.AddWithValue("@RefID", DBNull.Value);
            }
            if (_originalRefID != 0)
            {
                cm.Parameters.AddWithValue("@OriginalRefID", _originalRefID);
            }
            else
            {
                cm.Parameters.AddWithValue("@OriginalRefID", DBNull.Value);
            }
            if (_farmPlanDBC.Length > 0)
            {
                cm.Parameters.AddWithValue("@FarmPlanDBC", _farmPlanDBC);
            }
            else
            {
                cm.Parameters.AddWithValue("@FarmPlanDBC", DBNull.Value);
            }
            if (_farmPlanCPN.Length > 0)
            {
                cm.Parameters.AddWithValue("@FarmPlanCPN", _farmPlanCPN);
            }
            else
            {
                cm.Parameters.AddWithValue("@FarmPlanCPN", DBNull.Value);
            }
            // The farm plan transaction ID is sent unconditionally, unlike the farm plan reference
            // IDs and codes around it.
            cm.Parameters.AddWithValue("@FarmPlanTransaction_ID", _farmplantransactionId);
            if (_mfgCreditTerms.Length > 0)
            {
                cm.Parameters.AddWithValue("@MfgCreditTerms", _mfgCreditTerms);
            }
            else
            {
                cm.Parameters.AddWithValue("@MfgCreditTerms", DBNull.Value);
            }
            // Like ShipTo, the MfgCreditApproved flag is stored only when true and becomes NULL
            // when false.
            if (_mfgCreditApproved)
            {
                cm.Parameters.AddWithValue("@MfgCreditApproved", _mfgCreditApproved);
            }
            else
            {
                cm.Parameters.AddWithValue("@MfgCreditApproved", DBNull.Value);
            }
            if (_farmPlanDBCDescription.Length > 0)
            {
                cm.Parameters.AddWithValue("@FarmPlanDBCDescription", _farmPlanDBCDescription);
            }
            else
            {
                cm.Parameters.AddWithValue("@FarmPlanDBCDescription", DBNull.Value);
            }
            if (_farmPlanCPNDescription.Length > 0)
            {
                cm.Parameters.AddWithValue("@FarmPlanCPNDescription", _farmPlanCPNDescription);
            }
            else
            {
                cm.Parameters.AddWithValue("@FarmPlanCPNDescription", DBNull.Value);
            }
            //                    End Farm Plan Additions
            if (_bodsTaxableAmount != 0)
            {
                cm.Parameters.AddWithValue("@BODSTaxableAmount", _bodsTaxableAmount);
            }
            else
            {
                cm.Parameters.AddWithValue("@BODSTaxableAmount", DBNull.Value);
            }
            if (_bodsNonTaxableAmount != 0)
            {
                cm.Parameters.AddWithValue("@BODSNonTaxableAmount", _bodsNonTaxableAmount);
            }
            else
            {
                cm.Parameters.AddWithValue("@BODSNonTaxableAmount", DBNull.Value);
            }
            // Source document number and type each become NULL when 0, so a document with no
            // source leaves both columns empty.
            if (_sourceDocumentNumber != 0)
            {
                cm.Parameters.AddWithValue("@SourceDocumentNumber", _sourceDocumentNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@SourceDocumentNumber", DBNull.Value);
            }
            if (_sourceDocumentType != 0)
            {
                cm.Parameters.AddWithValue("@SourceDocumentType", _sourceDocumentType);
            }
            else
            {
                cm.Parameters.AddWithValue("@SourceDocumentType", DBNull.Value);
            }
            // Deposit ID and the time-entry flag are passed with no NULL mapping.
            cm.Parameters.AddWithValue("@DepositID", _depositId);
            cm.Parameters.AddWithValue("@AllowTimeEntry", _allowTimeEntry);
            // The 25 renameable fields are passed as they hold, with no empty-to-NULL conversion,
            // so an empty string stays an empty string in the row.
            cm.Parameters.AddWithValue("@RenameableField1", _renameableField1);
            cm.Parameters.AddWithValue("@RenameableField2", _renameableField2);
            cm.Parameters.AddWithValue("@RenameableField3", _renameableField3);
            cm.Parameters.AddWithValue("@RenameableField4", _renameableField4);
            cm.Parameters.AddWithValue("@RenameableField5", _renameableField5);
            cm.Parameters.AddWithValue("@RenameableField6", _renameableField6);
            cm.Parameters.AddWithValue("@RenameableField7", _renameableField7);
            cm.Parameters.AddWithValue("@RenameableField8", _renameableField8);
            cm.Parameters.AddWithValue("@RenameableField9", _renameableField9);
            cm.Parameters.AddWithValue("@RenameableField10", _renameableField10);
            cm.Parameters.AddWithValue("@RenameableField11", _renameableField11);
            cm.Parameters.AddWithValue("@RenameableField12", _renameableField12);
            cm.Parameters.AddWithValue("@RenameableField13", _renameableField13);
            cm.Parameters.AddWithValue("@RenameableField14", _renameableField14);
            cm.Parameters.AddWithValue("@RenameableField15", _renameableField15);
            cm.Parameters.AddWithValue("@RenameableField16", _renameableField16);
            cm.Parameters.AddWithValue("@RenameableField17", _renameableField17);
            cm.Parameters.AddWithValue("@RenameableField18", _renameableField18);
            cm.Parameters.AddWithValue("@RenameableField19", _renameableField19);
            cm.Parameters.AddWithValue("@RenameableField20", _renameableField20);
            cm.Parameters.AddWithValue("@RenameableField21", _renameableField21);
            cm.Parameters.AddWithValue("@RenameableField22", _renameableField22);
            cm.Parameters.AddWithValue("@RenameableField23", _renameableField23);
            cm.Parameters.AddWithValue("@RenameableField24", _renameableField24);
            cm.Parameters.AddWithValue("@RenameableField25", _renameableField25);
            // NavID and IgnoreCommitted close the list and are sent as they stand.
            cm.Parameters.AddWithValue("@NavID", _navID);
            cm.Parameters.AddWithValue("@IgnoreCommitted", _ignoreCommitted);
        }

        /// <summary>
        /// Saves this document as part of its parent's transaction. A clean object returns at once
        /// and issues no SQL. If the header itself changed, it is written with
        /// UpdateServiceDocument and then marked old. In either dirty case the child objects are
        /// then updated on the same transaction.
        /// </summary>
        internal void Update(SqlTransaction tr, IMasterDocument parent)
        {
            // Leaving early when not dirty keeps an unchanged document from touching the database
            // or its children.
            if (!this.IsDirty)
            {
                return;
            }
            // base.IsDirty decides whether the header row is rewritten; the children below are
            // updated whenever the first check passes.
            if (base.IsDirty)
            {
                this.ExecuteUpdate(tr, parent);
                // MarkOld runs only after ExecuteUpdate returns, so if the update throws, the
                // object stays dirty and a later save will try again. After it runs, a repeated
                // call writes no header.
                this.MarkOld();
            }
            // update child objects
            this.UpdateChildren(tr);
        }

        /// <summary>
        /// Runs the UpdateServiceDocument stored procedure inside the given transaction and keeps
        /// the returned row version. The audit fields are stamped first, so AddUpdateParameters
        /// sees the current user and time.
        /// </summary>
        private void ExecuteUpdate(SqlTransaction tr, IMasterDocument parent)
        {
            // The last-modified user comes from the identity Csla holds for the current call, and
            // the date from the local clock, each time the header is written.
            _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);

            // The command is created from the transaction's own connection, so it uses the
            // connection the transaction is already open on.
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                // SqlClient requires a command on a connection with an open local transaction to
                // be enlisted in it; without this assignment, executing throws.
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                // A CommandTimeout of 0 means ADO.NET waits for the procedure with no time limit.
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateServiceDocument";
                // The same command object carries the parameters, including the @NewCheckStamp
                // output read below.
                this.AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
                // The new row version replaces _checkStamp, so the next save of this object sends
                // the version the database now holds. The cast expects a byte array, which is what
                // a Timestamp output returns.
                _checkStamp = (byte[])(cm.Parameters["@NewCheckStamp"].Value);
            }
        }
    }
}
