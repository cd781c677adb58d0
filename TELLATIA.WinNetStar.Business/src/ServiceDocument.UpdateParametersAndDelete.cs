/*
 * Copies a service document's fields into the parameters of an update command, saves its child
 * collections, and deletes the document's row, all inside a SQL transaction that the caller owns.
 * AddUpdateParameters adds one parameter per field. Most optional keys, amounts, strings and flags
 * are sent as SQL NULL when they hold zero, empty text or false. UpdateChildren saves complaints
 * before the detail lines, labor lines and notes. Before and after that save it re-links each
 * child to its complaint through surrogate keys, so children pick up any new complaint identity
 * values. DeleteSelf guards on the CSLA IsDirty and IsNew state, then runs a stored procedure
 * through ExecuteDelete and marks the object new again.
 */
using System;
using System.Data;
using Csla;
using Csla.Data;
using System.Security.Principal;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    public partial class ServiceDocument : BusinessBase<ServiceDocument>, IFarmPlanMasterDocument, IDeletedLinesParent, IAPIItemDocument
    {


        #region Data Access

        /// <summary>
        /// Attempt to update a SQL command's parameters from this object
        /// </summary>
        private void AddUpdateParameters(SqlCommand cm, IMasterDocument parent)
        {
            // The two identity values are sent as they stand, with no zero check, so an unsaved
            // document sends whatever its fields hold. Each call adds a complete set of
            // parameters, so call it once per command.
            cm.Parameters.AddWithValue("@ServiceDocument_ID", _servicedocumentId);
            cm.Parameters.AddWithValue("@Document_ID", _documentId);
            cm.Parameters.AddWithValue("@Location_ID", _locationId);
            // Document type, the status fields, the tax group key and the tax status keys are
            // always sent unchanged, zero included. This differs from the optional keys below,
            // which turn zero into NULL.
            cm.Parameters.AddWithValue("@DocumentType", _documentType);
            cm.Parameters.AddWithValue("@CompletionStatus", _completionStatus);
            cm.Parameters.AddWithValue("@CustomerInvoiceStatus", _customerInvoiceStatus);
            cm.Parameters.AddWithValue("@WarrantyInvoiceStatus", _warrantyInvoiceStatus);
            cm.Parameters.AddWithValue("@TaxGroup_ID", _taxgroupId);
            cm.Parameters.AddWithValue("@TaxStatus_ID", _taxstatusId);
            cm.Parameters.AddWithValue("@WarrantyTaxStatus_ID", _warrantytaxstatusId);
            // Optional numeric fields treat 0 as "not set". A reference number of 0 becomes SQL
            // NULL, while 1042 is sent as 1042, so a zero can't be written through this command.
            if (_referenceNumber != 0)
            {
                cm.Parameters.AddWithValue("@ReferenceNumber", _referenceNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@ReferenceNumber", System.DBNull.Value);
            }
            // Customer_ID is sent unchanged even when it is 0. The customer type key that follows
            // uses the zero-to-NULL rule.
            cm.Parameters.AddWithValue("@Customer_ID", _customerId);
            if (_customertypeId != 0)
            {
                cm.Parameters.AddWithValue("@CustomerType_ID", _customertypeId);
            }
            else
            {
                cm.Parameters.AddWithValue("@CustomerType_ID", System.DBNull.Value);
            }
            // An empty string is sent as NULL and any other text is sent as is. Length is read
            // directly, so every string field tested this way must be non-null here; otherwise a
            // NullReferenceException stops parameter building partway.
            if (_customerName.Length > 0)
            {
                cm.Parameters.AddWithValue("@CustomerName", _customerName);
            }
            else
            {
                cm.Parameters.AddWithValue("@CustomerName", System.DBNull.Value);
            }
            if (_customerAddress1.Length > 0)
            {
                cm.Parameters.AddWithValue("@CustomerAddress1", _customerAddress1);
            }
            else
            {
                cm.Parameters.AddWithValue("@CustomerAddress1", System.DBNull.Value);
            }
            if (_customerAddress2.Length > 0)
            {
                cm.Parameters.AddWithValue("@CustomerAddress2", _customerAddress2);
            }
            else
            {
                cm.Parameters.AddWithValue("@CustomerAddress2", System.DBNull.Value);
            }
            if (_customerCity.Length > 0)
            {
                cm.Parameters.AddWithValue("@CustomerCity", _customerCity);
            }
            else
            {
                cm.Parameters.AddWithValue("@CustomerCity", System.DBNull.Value);
            }
            if (_customerState.Length > 0)
            {
                cm.Parameters.AddWithValue("@CustomerState", _customerState);
            }
            else
            {
                cm.Parameters.AddWithValue("@CustomerState", System.DBNull.Value);
            }
            if (_customerZip.Length > 0)
            {
                cm.Parameters.AddWithValue("@CustomerZip", _customerZip);
            }
            else
            {
                cm.Parameters.AddWithValue("@CustomerZip", System.DBNull.Value);
            }
            if (_customerContact.Length > 0)
            {
                cm.Parameters.AddWithValue("@CustomerContact", _customerContact);
            }
            else
            {
                cm.Parameters.AddWithValue("@CustomerContact", System.DBNull.Value);
            }
            // For this flag, true is sent as true and false is sent as NULL, not as false.
            // MfgCreditApproved further down follows the same pattern.
            if (_shipTo)
            {
                cm.Parameters.AddWithValue("@ShipTo", _shipTo);
            }
            else
            {
                cm.Parameters.AddWithValue("@ShipTo", System.DBNull.Value);
            }
            // The ship-to address parts follow the same empty-to-NULL rule as the customer
            // address, each part checked on its own. For example, an empty second line gives NULL
            // while the city is still sent.
            if (_shipAddress1.Length > 0)
            {
                cm.Parameters.AddWithValue("@ShipAddress1", _shipAddress1);
            }
            else
            {
                cm.Parameters.AddWithValue("@ShipAddress1", System.DBNull.Value);
            }
            if (_shipAddress2.Length > 0)
            {
                cm.Parameters.AddWithValue("@ShipAddress2", _shipAddress2);
            }
            else
            {
                cm.Parameters.AddWithValue("@ShipAddress2", System.DBNull.Value);
            }
            if (_shipCity.Length > 0)
            {
                cm.Parameters.AddWithValue("@ShipCity", _shipCity);
            }
            else
            {
                cm.Parameters.AddWithValue("@ShipCity", System.DBNull.Value);
            }
            if (_shipState.Length > 0)
            {
                cm.Parameters.AddWithValue("@ShipState", _shipState);
            }
            else
            {
                cm.Parameters.AddWithValue("@ShipState", System.DBNull.Value);
            }
            if (_shipZip.Length > 0)
            {
                cm.Parameters.AddWithValue("@ShipZip", _shipZip);
            }
            else
            {
                cm.Parameters.AddWithValue("@ShipZip", System.DBNull.Value);
            }
            // The shipping method key uses the zero-to-NULL rule, like the salesman key a few
            // lines later.
            if (_shippingmethodId != 0)
            {
                cm.Parameters.AddWithValue("@ShippingMethod_ID", _shippingmethodId);
            }
            else
            {
                cm.Parameters.AddWithValue("@ShippingMethod_ID", System.DBNull.Value);
            }
            // Dates are passed as their DBValue, not as the raw field, so the date type decides
            // what an empty date becomes. The payment terms and price level keys after it are
            // always sent unchanged.
            cm.Parameters.AddWithValue("@ShippingDate", _shippingDate.DBValue);
            cm.Parameters.AddWithValue("@PaymentTerms_ID", _paymenttermsId);
            cm.Parameters.AddWithValue("@PriceLevel_ID", _pricelevelId);
            if (_salesmanId != 0)
            {
                cm.Parameters.AddWithValue("@Salesman_ID", _salesmanId);
            }
            else
            {
                cm.Parameters.AddWithValue("@Salesman_ID", System.DBNull.Value);
            }
            if (_customerPO.Length > 0)
            {
                cm.Parameters.AddWithValue("@CustomerPO", _customerPO);
            }
            else
            {
                cm.Parameters.AddWithValue("@CustomerPO", System.DBNull.Value);
            }
            // CustomerPO text can become NULL, but its companion CustomerPOID is always sent, zero
            // included.
            cm.Parameters.AddWithValue("@CustomerPOID", _customerPOId);
            if (_memo.Length > 0)
            {
                cm.Parameters.AddWithValue("@Memo", _memo);
            }
            else
            {
                cm.Parameters.AddWithValue("@Memo", System.DBNull.Value);
            }
            // Each amount is compared with 0.00M. As decimals, 0, 0.0 and 0.00 are all equal, so
            // any zero amount goes to NULL. A negative amount such as -12.50 is still sent
            // unchanged.
            if (_amountAccount != 0.00M)
            {
                cm.Parameters.AddWithValue("@AmountAccount", _amountAccount);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountAccount", System.DBNull.Value);
            }
            if (_amountCash != 0.00M)
            {
                cm.Parameters.AddWithValue("@AmountCash", _amountCash);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountCash", System.DBNull.Value);
            }
            if (_amountCheck != 0.00M)
            {
                cm.Parameters.AddWithValue("@AmountCheck", _amountCheck);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountCheck", System.DBNull.Value);
            }
            if (_amountCreditCard != 0.00M)
            {
                cm.Parameters.AddWithValue("@AmountCreditCard", _amountCreditCard);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountCreditCard", System.DBNull.Value);
            }
            if (_amountContract != 0.00M)
            {
                cm.Parameters.AddWithValue("@AmountContract", _amountContract);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountContract", System.DBNull.Value);
            }
            if (_amountDeposit != 0.00M)
            {
                cm.Parameters.AddWithValue("@AmountDeposit", _amountDeposit);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountDeposit", System.DBNull.Value);
            }
            if (_amountOther != 0.00M)
            {
                cm.Parameters.AddWithValue("@AmountOther", _amountOther);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountOther", System.DBNull.Value);
            }
            if (_amountInternal != 0.00M)
            {
                cm.Parameters.AddWithValue("@AmountInternal", _amountInternal);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountInternal", System.DBNull.Value);
            }
            if (_amountWarranty != 0.00M)
            {
                cm.Parameters.AddWithValue("@AmountWarranty", _amountWarranty);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountWarranty", System.DBNull.Value);
            }
            if (_amountCustomer != 0.00M)
            {
                cm.Parameters.AddWithValue("@AmountCustomer", _amountCustomer);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountCustomer", System.DBNull.Value);
            }
            if (_amountGL != 0.00M)
            {
                cm.Parameters.AddWithValue("@AmountGL", _amountGL);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountGL", System.DBNull.Value);
            }
            // The SettledTo flags are sent as plain booleans, false included. This differs from
            // the ShipTo flag, which maps false to NULL.
            cm.Parameters.AddWithValue("SettledToGL", _settledToGL);
            if (_amountInventorySuspense != 0.00M)
            {
                cm.Parameters.AddWithValue("@AmountInventorySuspense", _amountInventorySuspense);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountInventorySuspense", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("SettledToInventorySuspense", _settledToInventorySuspense);
            if (_amountWholegood != 0.00M)
            {
                cm.Parameters.AddWithValue("@AmountWholegood", _amountWholegood);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountWholegood", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("SettledToWholegood", _settledToWholegood);
            // The check, contract and other reference texts use the empty-to-NULL rule, and their
            // paired IDs use the zero-to-NULL rule. The two halves of a pair are tested
            // independently, so one can be NULL while the other has a value.
            if (_refCheck.Length > 0)
            {
                cm.Parameters.AddWithValue("@RefCheck", _refCheck);
            }
            else
            {
                cm.Parameters.AddWithValue("@RefCheck", System.DBNull.Value);
            }
            if (_contractRef.Length > 0)
            {
                cm.Parameters.AddWithValue("@ContractRef", _contractRef);
            }
            else
            {
                cm.Parameters.AddWithValue("@ContractRef", System.DBNull.Value);
            }
            if (_contractRefID != 0)
            {
                cm.Parameters.AddWithValue("@ContractRefID", _contractRefID);
            }
            else
            {
                cm.Parameters.AddWithValue("@ContractRefID", System.DBNull.Value);
            }
            if (_otherRef.Length > 0)
            {
                cm.Parameters.AddWithValue("@OtherRef", _otherRef);
            }
            else
            {
                cm.Parameters.AddWithValue("@OtherRef", System.DBNull.Value);
            }
            if (_otherRefID != 0)
            {
                cm.Parameters.AddWithValue("@OtherRefID", _otherRefID);
            }
            else
            {
                cm.Parameters.AddWithValue("@OtherRefID", System.DBNull.Value);
            }
            // The credit card type key, the tendered and change amounts and the taxable and
            // non-taxable amounts all follow the zero-to-NULL rule. For example, exact payment
            // with change 0.00 stores NULL for change.
            if (_creditcardtypeId != 0)
            {
                cm.Parameters.AddWithValue("@CreditCardType_ID", _creditcardtypeId);
            }
            else
            {
                cm.Parameters.AddWithValue("@CreditCardType_ID", System.DBNull.Value);
            }
            if (_amountTendered != 0.00M)
            {
                cm.Parameters.AddWithValue("@AmountTendered", _amountTendered);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountTendered", System.DBNull.Value);
            }
            if (_amountChange != 0.00M)
            {
                cm.Parameters.AddWithValue("@AmountChange", _amountChange);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountChange", System.DBNull.Value);
            }
            if (_taxableAmount != 0.00M)
            {
                cm.Parameters.AddWithValue("@TaxableAmount", _taxableAmount);
            }
            else
            {
                cm.Parameters.AddWithValue("@TaxableAmount", System.DBNull.Value);
            }
            if (_nonTaxableAmount != 0.00M)
            {
                cm.Parameters.AddWithValue("@NonTaxableAmount", _nonTaxableAmount);
            }
            else
            {
                cm.Parameters.AddWithValue("@NonTaxableAmount", System.DBNull.Value);
            }
            // The initiation, settlement, due and in-service dates go through DBValue.
            // Wholegood_ID between them is sent unchanged even when 0.
            cm.Parameters.AddWithValue("@InitiationDate", _initiationDate.DBValue);
            cm.Parameters.AddWithValue("@SettlementDate", _settlementDate.DBValue);
            cm.Parameters.AddWithValue("@DueDate", _dueDate.DBValue);
            cm.Parameters.AddWithValue("@Wholegood_ID", _wholegoodId);
            cm.Parameters.AddWithValue("@InServiceDate", _inServiceDate.DBValue);
            // Meter readings of 0 miles or 0 hours become NULL. A reading of 0.5 is non-zero and
            // is sent as 0.5.
            if (_milesIn != 0.00M)
            {
                cm.Parameters.AddWithValue("@MilesIn", _milesIn);
            }
            else
            {
                cm.Parameters.AddWithValue("@MilesIn", System.DBNull.Value);
            }
            if (_milesOut != 0.00M)
            {
                cm.Parameters.AddWithValue("@MilesOut", _milesOut);
            }
            else
            {
                cm.Parameters.AddWithValue("@MilesOut", System.DBNull.Value);
            }
            if (_hoursIn != 0.00M)
            {
                cm.Parameters.AddWithValue("@HoursIn", _hoursIn);
            }
            else
            {
                cm.Parameters.AddWithValue("@HoursIn", System.DBNull.Value);
            }
            if (_hoursOut != 0.00M)
            {
                cm.Parameters.AddWithValue("@HoursOut", _hoursOut);
            }
            else
            {
                cm.Parameters.AddWithValue("@HoursOut", System.DBNull.Value);
            }
            // The expected start and completion dates go through DBValue. The print memo uses the
            // empty-to-NULL rule.
            cm.Parameters.AddWithValue("@ExpectedStartDate", _expStartDate.DBValue);
            cm.Parameters.AddWithValue("@ExpectedCompletionDate", _expCompletionDate.DBValue);
            if (_printMemo.Length > 0)
            {
                cm.Parameters.AddWithValue("@PrintMemo", _printMemo);
            }
            else
            {
                cm.Parameters.AddWithValue("@PrintMemo", System.DBNull.Value);
            }
            // Each customer, warranty and internal total, split into taxable and non-taxable, is
            // checked on its own. A document with only warranty work therefore sends NULL for
            // every customer and internal total.
            if (_total_customer_taxable != 0.00M)
            {
                cm.Parameters.AddWithValue("@TotalCustomerTaxable", _total_customer_taxable);
            }
            else
            {
                cm.Parameters.AddWithValue("@TotalCustomerTaxable", System.DBNull.Value);
            }
            if (_total_customer_non != 0.00M)
            {
                cm.Parameters.AddWithValue("@TotalCustomerNon", _total_customer_non);
            }
            else
            {
                cm.Parameters.AddWithValue("@TotalCustomerNon", System.DBNull.Value);
            }
            if (_total_warranty_taxable != 0.00M)
            {
                cm.Parameters.AddWithValue("@TotalWarrantyTaxable", _total_warranty_taxable);
            }
            else
            {
                cm.Parameters.AddWithValue("@TotalWarrantyTaxable", System.DBNull.Value);
            }
            if (_total_warranty_non != 0.00M)
            {
                cm.Parameters.AddWithValue("@TotalWarrantyNon", _total_warranty_non);
            }
            else
            {
                cm.Parameters.AddWithValue("@TotalWarrantyNon", System.DBNull.Value);
            }
            if (_total_internal_taxable != 0.00M)
            {
                cm.Parameters.AddWithValue("@TotalInternalTaxable", _total_internal_taxable);
            }
            else
            {
                cm.Parameters.AddWithValue("@TotalInternalTaxable", System.DBNull.Value);
            }
            if (_total_internal_non != 0.00M)
            {
                cm.Parameters.AddWithValue("@TotalInternalNon", _total_internal_non);
            }
            else
            {
                cm.Parameters.AddWithValue("@TotalInternalNon", System.DBNull.Value);
            }
            if (_total_tax != 0.00M)
            {
                cm.Parameters.AddWithValue("@TotalTax", _total_tax);
            }
            else
            {
                cm.Parameters.AddWithValue("@TotalTax", System.DBNull.Value);
            }
            if (_totalCustomerDeduct != 0.00M)
            {
                cm.Parameters.AddWithValue("@TotalCustomerDeduct", _totalCustomerDeduct);
            }
            else
            {
                cm.Parameters.AddWithValue("@TotalCustomerDeduct", System.DBNull.Value);
            }
            if (_totalWarrantyDeduct != 0.00M)
            {
                cm.Parameters.AddWithValue("@TotalWarrantyDeduct", _totalWarrantyDeduct);
            }
            else
            {
                cm.Parameters.AddWithValue("@TotalWarrantyDeduct", System.DBNull.Value);
            }
            // The service writer key uses the zero-to-NULL rule. IsSettled below it is a plain
            // boolean sent as is.
            if (_servicewriterId != 0)
            {
                cm.Parameters.AddWithValue("@ServiceWriter_ID", _servicewriterId);
            }
            else
            {
                cm.Parameters.AddWithValue("@ServiceWriter_ID", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@IsSettled", _isSettled);
            if (_warrantyId != 0)
            {
                cm.Parameters.AddWithValue("@Warranty_ID", _warrantyId);
            }
            else
            {
                cm.Parameters.AddWithValue("@Warranty_ID", System.DBNull.Value);
            }
            // Service type, its key, the audit user and date fields, the extract date and the
            // deposit key are always sent unchanged. Only the dates go through DBValue.
            cm.Parameters.AddWithValue("@ServiceType", _serviceType);
            cm.Parameters.AddWithValue("@ServiceType_ID", _serviceTypeId);
            cm.Parameters.AddWithValue("@Created_By", _createdBy);
            cm.Parameters.AddWithValue("@Created_By_Date", _createdByDate.DBValue);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@ExtractDate", _extractDate.DBValue);
            cm.Parameters.AddWithValue("@DepositID", _depositId);
            // Setting SqlDbType after AddWithValue replaces the type inferred from the value, so
            // the stamp travels as a SQL Server timestamp (rowversion) value.
            cm.Parameters.AddWithValue("@CheckStamp", _checkStamp);
            cm.Parameters["@CheckStamp"].SqlDbType = System.Data.SqlDbType.Timestamp;
            // NewCheckStamp starts with the same value but is marked Output. After the command
            // runs, its Value holds whatever the procedure writes to it. Without the Output
            // direction, nothing would come back through it.
            cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
            cm.Parameters["@NewCheckStamp"].SqlDbType = System.Data.SqlDbType.Timestamp;
            cm.Parameters["@NewCheckStamp"].Direction = System.Data.ParameterDirection.Output;
            // The manufacturer credit amount, type key, account and authorization use the
            // zero-to-NULL and empty-to-NULL rules in turn.
            if (_amountMfgCredit != 0.00M)
            {
                cm.Parameters.AddWithValue("@AmountMfgCredit", _amountMfgCredit);
            }
            else
            {
                cm.Parameters.AddWithValue("@AmountMfgCredit", System.DBNull.Value);
            }
            if (_mfgCreditTypeId != 0)
            {
                cm.Parameters.AddWithValue("@MfgCreditTypeID", _mfgCreditTypeId);
            }
            else
            {
                cm.Parameters.AddWithValue("@MfgCreditTypeID", System.DBNull.Value);
            }
            if (_mfgCreditAccount.Length > 0)
            {
                cm.Parameters.AddWithValue("@MfgCreditAccount", _mfgCreditAccount);
            }
            else
            {
                cm.Parameters.AddWithValue("@MfgCreditAccount", System.DBNull.Value);
            }
            if (_mfgCreditAuthorization.Length > 0)
            {
                cm.Parameters.AddWithValue("@MfgCreditAuthorization", _mfgCreditAuthorization);
            }
            else
            {
                cm.Parameters.AddWithValue("@MfgCreditAuthorization", System.DBNull.Value);
            }
            // RefID and OriginalRefID are separate optional keys, each turning 0 into NULL.
            if (_refID != 0)
            {
                cm.Parameters.AddWithValue("@RefID", _refID);
            }
            else
            {
                cm.Parameters.AddWithValue("@RefID", System.DBNull.Value);
            }
            if (_originalRefID != 0)
            {
                cm.Parameters.AddWithValue("@OriginalRefID", _originalRefID);
            }
            else
            {
                cm.Parameters.AddWithValue("@OriginalRefID", System.DBNull.Value);
            }
            // The farm plan code texts use the empty-to-NULL rule. FarmPlanTransaction_ID after
            // them is always sent, zero included.
            if (_farmPlanDBC.Length > 0)
            {
                cm.Parameters.AddWithValue("@FarmPlanDBC", _farmPlanDBC);
            }
            else
            {
                cm.Parameters.AddWithValue("@FarmPlanDBC", System.DBNull.Value);
            }
            if (_farmPlanCPN.Length > 0)
            {
                cm.Parameters.AddWithValue("@FarmPlanCPN", _farmPlanCPN);
            }
            else
            {
                cm.Parameters.AddWithValue("@FarmPlanCPN", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@FarmPlanTransaction_ID", _farmplantransactionId);
            if (_mfgCreditTerms.Length > 0)
            {
                cm.Parameters.AddWithValue("@MfgCreditTerms", _mfgCreditTerms);
            }
            else
            {
                cm.Parameters.AddWithValue("@MfgCreditTerms", System.DBNull.Value);
            }
            // As with ShipTo, an unapproved credit is stored as NULL rather than false.
            if (_mfgCreditApproved)
            {
                cm.Parameters.AddWithValue("@MfgCreditApproved", _mfgCreditApproved);
            }
            else
            {
                cm.Parameters.AddWithValue("@MfgCreditApproved", System.DBNull.Value);
            }
            if (_farmPlanDBCDescription.Length > 0)
            {
                cm.Parameters.AddWithValue("@FarmPlanDBCDescription", _farmPlanDBCDescription);
            }
            else
            {
                cm.Parameters.AddWithValue("@FarmPlanDBCDescription", System.DBNull.Value);
            }
            if (_farmPlanCPNDescription.Length > 0)
            {
                cm.Parameters.AddWithValue("@FarmPlanCPNDescription", _farmPlanCPNDescription);
            }
            else
            {
                cm.Parameters.AddWithValue("@FarmPlanCPNDescription", System.DBNull.Value);
            }
            // The BODS taxable and non-taxable amounts and the source document number follow the
            // zero-to-NULL rule.
            if (_bodsTaxableAmount != 0.00M)
            {
                cm.Parameters.AddWithValue("@BODSTaxableAmount", _bodsTaxableAmount);
            }
            else
            {
                cm.Parameters.AddWithValue("@BODSTaxableAmount", System.DBNull.Value);
            }
            if (_bodsNonTaxableAmount != 0.00M)
            {
                cm.Parameters.AddWithValue("@BODSNonTaxableAmount", _bodsNonTaxableAmount);
            }
            else
            {
                cm.Parameters.AddWithValue("@BODSNonTaxableAmount", System.DBNull.Value);
            }
            if (_sourceDocumentNumber != 0)
            {
                cm.Parameters.AddWithValue("@SourceDocumentNumber", _sourceDocumentNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@SourceDocumentNumber", System.DBNull.Value);
            }
            // default(ServiceMaster.eDocumentType) is the enum value whose underlying number is 0,
            // so that value becomes NULL. Any other member is passed as the enum itself, and
            // SqlClient maps it to the enum's underlying integer type.
            if (_sourceDocumentType != default(ServiceMaster.eDocumentType))
            {
                cm.Parameters.AddWithValue("@SourceDocumentType", _sourceDocumentType);
            }
            else
            {
                cm.Parameters.AddWithValue("@SourceDocumentType", System.DBNull.Value);
            }
            // AllowTimeEntry and the 25 renameable fields are sent unchanged, with no
            // empty-to-NULL conversion, so an empty renameable field stays an empty string.
            cm.Parameters.AddWithValue("@AllowTimeEntry", _allowTimeEntry);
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
            // NavID and IgnoreCommitted are the last parameters and are always sent as they stand.
            cm.Parameters.AddWithValue("@NavID", _navID);
            cm.Parameters.AddWithValue("@IgnoreCommitted", _ignoreCommitted);
        }

        /// <summary>
        /// Run the data Update methods for the child bto's and itoc's
        /// </summary>
        private void UpdateChildren(SqlTransaction tr)
        {
            //can't add complaint children until complaint has been updated to obtain identity value
            foreach (ServiceComplaint serviceComplaint in _complaints)
            {
                //tie transaction detail to gSurrogateKey values
                foreach (ServiceDocumentDetail item in _items)
                {
                    // First pass, before complaints are saved: each detail line whose ComplaintId
                    // equals a complaint's current id copies that complaint's gSurrogateKey. This
                    // link survives any change of the complaint's id during its save. If two
                    // complaints share one id, a line matches both and keeps the later complaint's
                    // key.
                    if (item.ComplaintId == serviceComplaint.ServicecomplaintId)
                    {
                        item.gComplaintSurrogateKey = serviceComplaint.gSurrogateKey;
                    }
                }
                // Labor lines are linked the same way as item lines, because both are
                // ServiceDocumentDetail collections that carry a ComplaintId.
                foreach (ServiceDocumentDetail item in _labor)
                {
                    if (item.ComplaintId == serviceComplaint.ServicecomplaintId)
                    {
                        item.gComplaintSurrogateKey = serviceComplaint.gSurrogateKey;
                    }
                }
                // Notes have no separate complaint surrogate field, so the note's own
                // gSurrogateKey is overwritten with the complaint's key.
                foreach (ServiceNote item in _notes)
                {
                    if (item.ComplaintId == serviceComplaint.ServicecomplaintId)
                        item.gSurrogateKey = serviceComplaint.gSurrogateKey;
                }
            }
            // Complaints are saved within the caller's transaction, with this document passed as
            // parent. A new complaint can receive a different ServicecomplaintId here, which is
            // why the links were moved onto surrogate keys first.
            _complaints.Update(tr, this);
            // Second pass: each child's surrogate key is mapped back to its complaint's id as
            // saved. For example, a line holding ComplaintId 5 takes key K in the first pass; if
            // the complaint is saved as 812, the line now gets ComplaintId 812. Children whose key
            // matches no complaint keep their current ComplaintId.
            foreach (ServiceComplaint serviceComplaint in _complaints)
            {
                //tie transaction detail to complaint identity values
                foreach (ServiceDocumentDetail item in _items)
                {
                    if (item.gComplaintSurrogateKey == serviceComplaint.gSurrogateKey)
                    {
                        item.ComplaintId = serviceComplaint.ServicecomplaintId;
                    }
                }
                foreach (ServiceDocumentDetail item in _labor)
                {
                    if (item.gComplaintSurrogateKey == serviceComplaint.gSurrogateKey)
                    {
                        item.ComplaintId = serviceComplaint.ServicecomplaintId;
                    }
                }
                foreach (ServiceNote item in _notes)
                {
                    // Notes are matched on their own gSurrogateKey, the field the first pass wrote
                    // the complaint key into.
                    if (item.gSurrogateKey == serviceComplaint.gSurrogateKey)
                        item.ComplaintId = serviceComplaint.ServicecomplaintId;
                }
            }
            //DB must have transaction detail tied to complaints via identity field 
            _items.Update(tr, this);
            // Labor lines and notes are saved after items and after complaints, all in the same
            // transaction. An exception from any Update propagates out, leaving commit or rollback
            // to whoever owns tr.
            _labor.Update(tr, this);
            _notes.Update(tr, this);
            // The deleted-lines collection is processed last, after every remaining child has been
            // saved.
            _deletedLines.Update(tr, this);
        }

        /// <summary>
        /// Deletes the ServiceDocuments
        /// </summary>
        internal void DeleteSelf(SqlTransaction tr)
        {
            // A clean object is skipped entirely, so the caller must leave it dirty, for instance
            // by marking it for deletion, before a delete will run.
            if (!this.IsDirty)
                return;
            // An object that is still new has no row to remove, so nothing is sent to the
            // database.
            if (this.IsNew)
                return;

            // Runs inside the caller's transaction. If it throws, MarkNew is not reached and the
            // object keeps its current state.
            this.ExecuteDelete(tr);

            // MarkNew makes the object new again, so a later save would insert rather than update.
            // A second DeleteSelf call then stops at the IsNew check.
            this.MarkNew();
        }

        /// <summary>
        /// Execute the SQL Delete statement
        /// </summary>
        private void ExecuteDelete(SqlTransaction tr)
        {
            // The command is created on the transaction's own connection and disposed when the
            // block ends. The connection itself stays open for the caller.
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                // SqlClient will not execute a command on a connection with a pending local
                // transaction unless the command's Transaction is set to it.
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                // A CommandTimeout of 0 means ADO.NET waits with no time limit.
                cm.CommandTimeout = 0;

                cm.CommandText = "DeleteServiceDocument";
                // Only the document id is passed, with no CheckStamp, so this delete is not
                // checked against the row version.
                cm.Parameters.AddWithValue("@ServiceDocument_ID", _servicedocumentId);

                // The rows-affected count is ignored, so a call that removes no row raises nothing
                // here.
                cm.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
