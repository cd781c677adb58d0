namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  /// ServiceDocument (editable root object).<br />
  /// This is a generated <see cref="ServiceDocument"/> business object.
  /// This class is a root object.
  /// </summary>
  /// <remarks>
  /// This class contains child collections, among them:<br />
  /// - <see cref="Items"/> of type <see cref="ServiceDocumentDetails"/> (1:M relation to <see cref="ServiceDocumentDetail"/>)<br />
  /// </remarks>
  public partial class ServiceDocument : Csla.BusinessBase<ServiceDocument>, IFarmPlanMasterDocument, IDeletedLinesParent, IAPIItemDocument
  {
    #region //// Factory Methods ////////////////////////////////////////////////////////

    private void FetchObject(Csla.Data.SafeDataReader dr)
    {
      // Value properties
      _servicedocumentId = dr.GetInt32("ServiceDocument_ID");
      _documentId = dr.GetInt32("Document_ID");
      _locationId = dr.GetInt32("Location_ID");
      _documentType = (ServiceMaster.eDocumentType)dr.GetInt32("DocumentType");
      _completionStatus = (ServiceMaster.eInvoiceStatus)dr.GetInt32("CompletionStatus");
      _customerInvoiceStatus = (ServiceMaster.eInvoiceStatus)dr.GetInt32("CustomerInvoiceStatus");
      _warrantyInvoiceStatus = (ServiceMaster.eInvoiceStatus)dr.GetInt32("WarrantyInvoiceStatus");
      _taxgroupId = dr.GetInt32("TaxGroup_ID");
      _taxstatusId = dr.GetInt32("TaxStatus_ID");
      _warrantytaxstatusId = dr.GetInt32("WarrantyTaxStatus_ID");
      _referenceNumber = dr.GetInt32("ReferenceNumber");
      _customerId = dr.GetInt32("Customer_ID");
      try { _IncludeCustomerRefID = dr.GetBoolean("IncludeCustomerRefID"); }
      catch { }
      try { _customerrefid = dr.GetString("CustomerRefID"); }
      catch { }
      try { _ResellerNumber = dr.GetString("ResellerNumber"); }
      catch { }
      try { _TaxExemptExpiration = dr.GetString("TaxExemptExpiration"); }
      catch { }
      _customertypeId = dr.GetInt32("CustomerType_ID");
      _customerName = dr.GetString("CustomerName");
      _customerAddress1 = dr.GetString("CustomerAddress1");
      _customerAddress2 = dr.GetString("CustomerAddress2");
      _customerCity = dr.GetString("CustomerCity");
      _customerState = dr.GetString("CustomerState");
      _customerZip = dr.GetString("CustomerZip");
      _customerContact = dr.GetString("CustomerContact");
      _shipTo = dr.GetBoolean("ShipTo");
      _shipAddress1 = dr.GetString("ShipAddress1");
      _shipAddress2 = dr.GetString("ShipAddress2");
      _shipCity = dr.GetString("ShipCity");
      _shipState = dr.GetString("ShipState");
      _shipZip = dr.GetString("ShipZip");
      _shippingmethodId = dr.GetInt32("ShippingMethod_ID");
      _shippingDate = dr.GetSmartDate("ShippingDate", _shippingDate.EmptyIsMin);
      _paymenttermsId = dr.GetInt32("PaymentTerms_ID");
      try { _PaymentTermsDescription = dr.GetString("PaymentTermsDescription"); }
      catch { }
      try { _WarrantyPaymentTermsDescription = dr.GetString("WarrantyPaymentTermsDescription"); }
      catch { }
      try { _WarrantyDueDate = dr.GetSmartDate("WarrantyDueDate", true); }
      catch { }
      try { _WarrantyRefID = dr.GetString("WarrantyRefID"); }
      catch { }
      try { _WarrantyCustomerName = dr.GetString("WarrantyCustomerName"); }
      catch { }
      try { _WarrantyCustomerAddress1 = dr.GetString("WarrantyCustomerAddress1"); }
      catch { }
      try { _WarrantyCustomerAddress2 = dr.GetString("WarrantyCustomerAddress2"); }
      catch { }
      try { _WarrantyCustomerCity = dr.GetString("WarrantyCustomerCity"); }
      catch { }
      try { _WarrantyCustomerState = dr.GetString("WarrantyCustomerState"); }
      catch { }
      try { _WarrantyCustomerZip = dr.GetString("WarrantyCustomerZip"); }
      catch { }
      _pricelevelId = dr.GetInt32("PriceLevel_ID");
      _salesmanId = dr.GetInt32("Salesman_ID");
      _customerPO = dr.GetString("CustomerPO");
      try
      {
        _customerPOId = dr.GetInt32("CustomerPO_ID");
      }
      catch
      {
        _customerPOId = 0;
      }
      _memo = dr.GetString("Memo");
      _amountAccount = dr.GetDecimal("AmountAccount");
      _amountCash = dr.GetDecimal("AmountCash");
      _amountCheck = dr.GetDecimal("AmountCheck");
      _amountCreditCard = dr.GetDecimal("AmountCreditCard");
      _amountContract = dr.GetDecimal("AmountContract");
      _amountDeposit = dr.GetDecimal("AmountDeposit");
      _amountOther = dr.GetDecimal("AmountOther");
      _amountInternal = dr.GetDecimal("AmountInternal");
      _amountWarranty = dr.GetDecimal("AmountWarranty");
      _amountCustomer = dr.GetDecimal("AmountCustomer");
      _refCheck = dr.GetString("RefCheck");
      _contractRef = dr.GetString("ContractRef");
      _contractRefID = dr.GetInt32("ContractRefID");
      _otherRef = dr.GetString("OtherRef");
      _otherRefID = dr.GetInt32("OtherRefID");
      _creditcardtypeId = dr.GetInt32("CreditCardType_ID");
      try { _creditCardDescription = dr.GetString("CreditCardDescription"); }
      catch { }
      _amountTendered = dr.GetDecimal("AmountTendered");
      _amountChange = dr.GetDecimal("AmountChange");
      _taxableAmount = dr.GetDecimal("TaxableAmount");
      _nonTaxableAmount = dr.GetDecimal("NonTaxableAmount");
      _initiationDate = dr.GetSmartDate("InitiationDate", _initiationDate.EmptyIsMin);
      _settlementDate = dr.GetSmartDate("SettlementDate", _settlementDate.EmptyIsMin);
      _dueDate = dr.GetSmartDate("DueDate", _dueDate.EmptyIsMin);
      _wholegoodId = dr.GetInt32("Wholegood_ID");
      _inServiceDate = dr.GetSmartDate("InServiceDate", _inServiceDate.EmptyIsMin);
      _milesIn = dr.GetDecimal("MilesIn");
      _milesOut = dr.GetDecimal("MilesOut");
      _hoursIn = dr.GetDecimal("HoursIn");
      _hoursOut = dr.GetDecimal("HoursOut");
      try { _wgStockNumber = dr.GetString("WGStockNumber"); }
      catch { }
      try { _wgSerialNumber = dr.GetString("WGSerialNumber"); }
      catch { }
      try { _wgDescription = dr.GetString("WGDescription"); }
      catch { }
      try { _wgLicense = dr.GetString("WGLicense"); }
      catch { }
      try { _wgFleetNumber = dr.GetString("WGFleetNumber"); }
      catch { }
      try { _wgInServiceDate = dr.GetSmartDate("WGInServiceDate", true); }
      catch { }
      try { _wgMake = dr.GetString("WGMake"); }
      catch { }
      try { _wgModel = dr.GetString("WGModel"); }
      catch { }
      try { _wgYear = dr.GetString("WGYear"); }
      catch { }
      try { _wgYearMakeModel = dr.GetString("WGYearMakeModel"); }
      catch { }
      _expStartDate = dr.GetSmartDate("ExpectedStartDate", _expStartDate.EmptyIsMin);
      _expCompletionDate = dr.GetSmartDate("ExpectedCompletionDate", _expCompletionDate.EmptyIsMin);
      _printMemo = dr.GetString("PrintMemo");
      _createdBy = dr.GetString("Created_By");
      _createdByDate = dr.GetSmartDate("Created_By_Date", _createdByDate.EmptyIsMin);
      _lastModifiedBy = dr.GetString("Last_Modified_By");
      _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
      _extractDate = dr.GetSmartDate("ExtractDate", _extractDate.EmptyIsMin);
      _checkStamp = (byte[])dr["CheckStamp"];
      _total_customer_taxable = dr.GetDecimal("TotalCustomerTaxable");
      _total_customer_non = dr.GetDecimal("TotalCustomerNon");
      _total_warranty_taxable = dr.GetDecimal("TotalWarrantyTaxable");
      _total_warranty_non = dr.GetDecimal("TotalWarrantyNon");
      _total_internal_taxable = dr.GetDecimal("TotalInternalTaxable");
      _total_internal_non = dr.GetDecimal("TotalInternalNon");
      _total_tax = dr.GetDecimal("TotalTax");
      _totalCustomerDeduct = dr.GetDecimal("TotalCustomerDeduct");
      _totalWarrantyDeduct = dr.GetDecimal("TotalWarrantyDeduct");
      _customerRemaining = dr.GetDecimal("CustomerRemaining");
      _warrantyRemaining = dr.GetDecimal("WarrantyRemaining");
      _servicewriterId = dr.GetInt32("ServiceWriter_ID");
      try { _serviceWriter = dr.GetString("ServiceWriter"); }
      catch { }
      try { _salesmanName = dr.GetString("SalesmanName"); }
      catch { }
      _isSettled = dr.GetBoolean("IsSettled");
      _warrantyId = dr.GetInt32("Warranty_ID");
      //Service Type info added to support FarmPlan
      _serviceType = dr.GetString("ServiceType");
      _serviceTypeId = dr.GetInt32("ServiceType_ID");
      _amountMfgCredit = dr.GetDecimal("AmountMfgCredit");
      _mfgCreditTypeId = dr.GetInt32("MfgCreditTypeID");
      _mfgCreditAccount = dr.GetString("MfgCreditAccount");
      _mfgCreditAuthorization = dr.GetString("MfgCreditAuthorization");
      _refID = dr.GetInt32("RefID");
      _originalRefID = dr.GetInt32("OriginalRefID");
      _farmPlanDBC = dr.GetString("FarmPlanDBC");
      _farmPlanCPN = dr.GetString("FarmPlanCPN");
      _farmplantransactionId = dr.GetGuid("FarmPlanTransaction_ID");
      _mfgCreditTerms = dr.GetString("MfgCreditTerms");
      _mfgCreditApproved = dr.GetBoolean("MfgCreditApproved");
      _farmPlanDBCDescription = dr.GetString("FarmPlanDBCDescription");
      _farmPlanCPNDescription = dr.GetString("FarmPlanCPNDescription");
      //end FarmPlan
      try { _MfgCreditTypeDescription = dr.GetString("MfgCreditTypeDescription"); }
      catch { }
      try { _MfgCreditData = dr.GetString("MfgCreditData"); }
      catch { }
      _bodsNonTaxableAmount = dr.GetDecimal("BODSNonTaxableAmount");
      _bodsTaxableAmount = dr.GetDecimal("BODSTaxableAmount");
      _sourceDocumentNumber = dr.GetInt32("SourceDocumentNumber");
      _sourceDocumentType = (ServiceMaster.eDocumentType)dr.GetInt32("SourceDocumentType");
      _amountGL = dr.GetDecimal("AmountGL");
      _settledToGL = dr.GetBoolean("SettledToGL");
      _amountInventorySuspense = dr.GetDecimal("AmountInventorySuspense");
      _settledToInventorySuspense = dr.GetBoolean("SettledToInventorySuspense");
      _amountWholegood = dr.GetDecimal("AmountWholegood");
      _settledToWholegood = dr.GetBoolean("SettledToWholegood");
      _depositOriginalAmount = dr.GetDecimal("DepositOriginalAmount");
      _depositAppliedAmount = dr.GetDecimal("DepositAppliedAmount");
      _depositId = dr.GetGuid("DepositID");
      _allowTimeEntry = dr.GetBoolean("AllowTimeEntry");
      try { _freewayOrderId = dr.GetString("FreewayOrderRequestID"); }
      catch { }
      // Rename Line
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
      _renameableField16 = dr.GetString("RenameableField16");
      _renameableField17 = dr.GetString("RenameableField17");
      _renameableField18 = dr.GetString("RenameableField18");
      _renameableField19 = dr.GetString("RenameableField19");
      _renameableField20 = dr.GetString("RenameableField20");
      _renameableField21 = dr.GetString("RenameableField21");
      _renameableField22 = dr.GetString("RenameableField22");
      _renameableField23 = dr.GetString("RenameableField23");
      _renameableField24 = dr.GetString("RenameableField24");
      _renameableField25 = dr.GetString("RenameableField25");
      _navID = dr.GetString("NavID");
      _ignoreCommitted = dr.GetBoolean("IgnoreCommitted");
      try
      {
        PrintInvoiceNumber = dr.GetString("PrintInvoiceNumber");
        PrintDocumentNumber = dr.GetString("PrintDocumentNumber");
      }
      catch { }
    }

    private void FetchChildren(Csla.Data.SafeDataReader dr)
    {
      dr.NextResult();
      _items = ServiceDocumentDetails.GetServiceDocumentDetails(dr);
      dr.NextResult();
      _labor = ServiceDocumentDetails.GetServiceDocumentDetails(dr);
      dr.NextResult();
      _notes = ServiceNotes.GetServiceNotes(dr);
      dr.NextResult();
      _complaints = ServiceComplaints.GetServiceComplaints(dr);
      dr.NextResult();
      _deletedLines = ServiceDocumentDetailDeletes.GetServiceDocumentDetailDeletes(dr);
      // set any references in contained objects
      // and whatever else needs to be done with the contained objects after the document has been loaded.
      foreach (var c in _complaints)
      {
        c.Items = _items;
        c.Labor = _labor;
      }
      foreach (ServiceDocumentDetail d in _labor)
      {
        d.IsEstimate = this._documentType == ServiceMaster.eDocumentType.eServiceEstimate;
      }
      _items.ListChanged += _details_ListChanged;
      _labor.ListChanged += _details_ListChanged;
    }

    /// <summary>
    /// Inserts a new <see cref="ServiceDocument"/> object in the database.
    /// </summary>
    /// <param name="tr">
    /// The transaction.<br/>
    /// Contents will be updated after the save action so that
    /// their values match newly inserted ServiceDocument.
    /// </param>
    /// <param name="parent">An instance of the object that is this
    /// object's parent in the object model.</param>
    internal void Insert(System.Data.SqlClient.SqlTransaction tr, IMasterDocument parent)
    {
      // if we're not dirty then don't update the database
      if (!IsDirty)
        return;
      ExecuteInsert(tr, parent);
      this.MarkOld();
      UpdateChildren(tr);
    }

    private void ExecuteInsert(System.Data.SqlClient.SqlTransaction tr, IMasterDocument parent)
    {
      using (var cmd = tr.Connection.CreateCommand())
      {
        cmd.Transaction = tr;
        cmd.CommandType = System.Data.CommandType.StoredProcedure;
        cmd.CommandTimeout = 0; //this sproc has FARMPLAN validation for new records....
        cmd.CommandText = "AddServiceDocument";
        AddInsertParameters(cmd, parent);
        cmd.ExecuteNonQuery();
        _servicedocumentId = (int)(cmd.Parameters["@NewServiceDocument_ID"].Value);
        _checkStamp = (byte[])(cmd.Parameters["@NewCheckStamp"].Value);
      }
    }
    #endregion
  }
}
