/*
 * Combines a general Document, a point-of-sale document with its lines, a ledger Transaction,
 * sales-tax rows and product-core records into one CSLA root object that is created, fetched and
 * saved as a unit. Static helpers derive new documents from an existing one by cloning it,
 * resetting it to the new state and rewriting its lines for deposits, copies, credits and
 * conversions. PostPOSDocument rebuilds the ledger lines from the tender amounts and from each
 * document line, and GenerateCores builds core charge and return records; both change only
 * in-memory state that Save later writes. Saving runs UpdateChildren inside one SQL transaction.
 * It writes the document first and then uses the generated IDs to link cores, the POS document,
 * ledger lines and tax rows in a fixed order.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Text;
using Csla;
using Csla.Validation;
using System.Security.Principal;
using Csla.Data;
using System.Data.SqlClient;
using System.Data;
using System.Data.SqlTypes;
using System.Collections.Generic;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Editable root that owns four child objects plus a core collection. Its validity, dirtiness
    /// and identity are taken from those children rather than from fields of its own, so a change
    /// inside any child is enough to make the root dirty or invalid.
    /// </summary>
    [Serializable()]
    public class POSMaster : BusinessBase<POSMaster>, IMasterDocument
    {
        #region Business Methods
        /// <summary>
        /// When true, PostTransaction does nothing, ExecuteFetch skips loading the transaction and
        /// tax rows, and UpdateChildren skips every ledger, tax, sales-history and inventory write.
        /// Only the document, cores and POS document are then stored.
        /// </summary>
        private bool _isTemplate = false;
        public bool IsTemplate
        {
            get { return _isTemplate; }
            set { _isTemplate = value; }
        }

        /// <summary>
        /// True for any non-zero balance, whichever side is larger, so a transaction that is off by
        /// a single cent counts as out of balance.
        /// </summary>
        public bool OutOfBalance
        {
            get
            {
                if (TransBalance != 0) return true;
                return false;
            }
        }

        /// <summary>
        /// Sums credits minus debits over all ledger lines, so zero means the transaction balances.
        /// </summary>
        public decimal TransBalance
        {
            get
            {
                // Example: lines with debits of 100 and 20 and a credit of 115 give 115 - 120 =
                // -5, so the balance is negative when debits exceed credits and OutOfBalance
                // reports true.
                decimal balance = 0;
                foreach (TransactionDetail detail in _transaction.Details)
                {
                    balance -= detail.AmountDebit;
                    balance += detail.AmountCredit;
                }

                return balance;
            }
        }

        /// <summary>
        /// Marks the ledger transaction as posted and dated. The posted date is copied from the
        /// document date first, because the transaction's posted and document dates are then read
        /// back from it. Templates are left untouched.
        /// </summary>
        public void PostTransaction()
        {
            if (!IsTemplate)
            {
                _document.PostedDate = _document.Date;
                _transaction.IsPosted = true;
                _transaction.PostedDate = _document.PostedDate;
                _transaction.DocumentDate = _document.PostedDate;
            }
        }

        public bool QuickSaved
        {
            set
            {
                // Nothing Yet
            }
        }

        // POS Doc status
        public string POSDocumentStatusString
        { get { if (_document.IsVoided) return "Void"; else return POSDocument.POSDocumentStatusString; } }

        // Tax Details
        public DocumentSalesTaxPayableDetails TaxDetails { get { return _taxDetails; } }
        /// <summary>
        /// Replaces the tax collection with an empty one instead of clearing it in place. ApplyTax
        /// calls this just before it copies the calculator's results, so rows from an earlier
        /// calculation do not stay alongside the new ones.
        /// </summary>
        public void ResetTax()
        {
            _taxDetails = DocumentSalesTaxPayableDetails.NewDocumentSalesTaxPayableDetails();
        }
        // Individual Properties

        public int DocumentID
        {
            get
            {
                // Gives the same value as Id and GetIdValue, but without the CanReadProperty check
                // that Id makes.
                return _document.ID;
            }
        }

        public DateTime DocumentDate
        {
            get { return _document.Date; }
            // The date is stored in three places, the document date and the POS document's
            // document and invoice dates, and all three are set together so they stay equal. The
            // rule check comes after the assignments because NoFutureDate reads the new value back
            // through this property by reflection.
            set
            {
                _document.Date = value;
                _posDocument.DocumentDate = value;
                _posDocument.InvoiceDate = value;
                // Example: assigning tomorrow's date at any hour breaks the rule with the message
                // "Document Date cannot be a future date"; any time on today's date passes.
                ValidationRules.CheckRules("DocumentDate");
            }
        }

        public int LocationID
        {
            get
            {
                return _document.LocationId;
            }
            // Sets both locations together. The POS document's location feeds GetOtherAccount and
            // the account and credit-card lookups in PostPOSDocument, while the document's
            // location is used for core IDs and is copied onto every line by
            // SetInvoiceInformation.
            set
            {
                _document.LocationId = value;
                _posDocument.LocationId = value;
            }
        }

        /// <summary>
        /// The tests run in a fixed order: an estimate can always be converted and an invoice never
        /// can. Any other type can be converted while at least one line's sold status is not
        /// "Closed" or an unused deposit amount remains.
        /// </summary>
        public bool CanConvert
        {
            get
            {
                if (_posDocument.DocumentType == POSDocumentType.eEstimate)
                {
                    return true;
                }
                if (_posDocument.DocumentType == POSDocumentType.eInvoice)
                {
                    return false;
                }
                // Example: a sales order whose lines are all "Closed" and whose
                // DepositUnusedAmount is 0 falls through to false. A non-estimate, non-invoice
                // document with no lines and no deposit also returns false.
                foreach (POSDocumentDetail currentDetail in _posDocument.Details)
                {
                    if (currentDetail.QuantitySoldStatus != "Closed")
                    {
                        return true;
                    }
                }
                if (_posDocument.DepositUnusedAmount != 0)
                {
                    return true;
                }
                return false;
            }

        }
        public bool Voidable
        {
            get
            {
                // All three parts must agree before a void is offered, and a read-only ledger
                // transaction blocks it even when both documents allow it.
                return _document.Voidable && _posDocument.Voidable && !_transaction.ReadOnly;
            }
        }

        public bool ReadOnly
        {
            get
            {
                // Any one child being read-only, associated or voided is enough to lock the whole
                // object.
                return _document.HasAssociations || _document.IsVoided || _transaction.ReadOnly || _posDocument.ReadOnly;
            }
        }
        public string BrokenRules
        {
            get
            {
                // Rule messages from this object come first, one per line, followed by the text
                // each child returns unchanged. Tax-detail rules are counted by IsValid but add no
                // text here.
                StringBuilder result = new StringBuilder();

                // First take care of rules in this class's BrokenRules
                foreach (BrokenRule rule in BrokenRulesCollection) result.Append(rule.Description + Environment.NewLine);

                // Now take care of others
                result.Append(_document.BrokenRules);
                result.Append(_posDocument.BrokenRules); 
                result.Append(_transaction.BrokenRules);

                return result.ToString();
            }
        }

        #endregion

        #region Object State & Properties
        /// <summary>
        /// Marks Id as the key field for data binding. The value is the document's ID, so it stays
        /// whatever the new Document holds until the insert has run.
        /// </summary>
        [DataObjectField(true, false)]
        public int Id
        {
            get
            {
                // With the second argument true, CSLA throws when reading is not allowed instead
                // of returning false.
                CanReadProperty("Id", true);
                return _document.ID;
            }
        }

        /// <summary>
        /// Starts as an empty transaction. It is replaced by FetchTransaction, and again by MakeNew
        /// and CopyNew, so callers must not hold on to the instance across those calls.
        /// </summary>
        private Transaction _transaction = TELLATIA.WinNetStar.Business.Transaction.NewTransaction();
        public Transaction Transaction
        {
            get
            {
                CanReadProperty("Transaction", true);
                return _transaction;
            }
        }

        /// <summary>
        /// Starts empty and is replaced by FetchPOSDocument. Its Details list drives almost every
        /// method below.
        /// </summary>
        private POSDocument _posDocument = TELLATIA.WinNetStar.Business.POSDocument.NewPOSDocument();
        public POSDocument POSDocument
        {
            get
            {
                CanReadProperty("POSDocument", true);
                return _posDocument;
            }
        }

        /// <summary>
        /// Starts empty and is replaced by FetchDocument. Its ID is the key for every other fetch
        /// and write in this class.
        /// </summary>
        private Document _document = TELLATIA.WinNetStar.Business.Document.NewDocument();
        public Document Document
        {
            get
            {
                CanReadProperty("Document", true);
                return _document;
            }
        }

        /// <summary>
        /// Core records built in memory by GenerateCores and written twice by UpdateChildren.
        /// Fetching does not fill it, and it is left out of IsDirty and IsValid, so changes to it
        /// alone do not make the object need saving.
        /// </summary>
        private ProductCores _cores=ProductCores.NewProductCores();

        /// <summary>
        /// Tax rows for the document. ApplyTax refills them from the calculator and FetchTaxDetails
        /// loads them. UpdateChildren links them to line IDs and saves them unless the document is
        /// a deposit.
        /// </summary>
        private DocumentSalesTaxPayableDetails _taxDetails = DocumentSalesTaxPayableDetails.NewDocumentSalesTaxPayableDetails();

        /// <summary>
        /// Gets a value indicating whether this object and its child objects are valid.
        /// </summary>
        /// <value>
        ///   <see langword="true" /> if this object and child objects are valid; otherwise, <see langword="false" />.
        /// </value>
        public override bool IsValid
        {
            get
            {
                // The && chain stops at the first invalid part, so later children are not asked
                // once one fails.
                return base.IsValid &&
                    _transaction.IsValid &&
                    _posDocument.IsValid &&
                    _document.IsValid &&
                    _taxDetails.IsValid; 
            }
        }

        /// <summary>
        /// Gets a value indicating whether this object or its child objects have been changed.
        /// </summary>
        /// <value>
        /// 	<see langword="true" /> if this object's data has been changed; otherwise, <see langword="false" />.
        /// </value>
        public override bool IsDirty
        {
            get
            {
                // Save reads this flag to decide whether to stamp the document and copy the
                // location to the lines. Dirtiness in any single child therefore triggers that
                // step.
                return base.IsDirty ||
                    _transaction.IsDirty ||
                    _posDocument.IsDirty ||
                    _document.IsDirty ||
                    _taxDetails.IsDirty; 
            }
        }
        
        /// <summary>
        /// Returns an Id for the Business Object in this case we have a single Id scenario so we
        /// return the unique udentifier of the business object.  
        /// </summary>
        /// <returns>Returns the document id of this business object</returns>
        protected override object GetIdValue()
        {
            // CSLA uses this value for equality and identity, so two unsaved objects that both
            // carry the new Document's default ID compare by that same value.
            return _document.ID;
        }
        #endregion

        #region Static Methods
        /// <summary>
        /// Builds a one-line deposit or deposit-return invoice from an existing POS document. The
        /// source is cloned and reset to new, every copied line is removed, and one misc line
        /// priced at depositamount is added and taxed. The source's reference number is recorded on
        /// both the header and the line.
        /// </summary>
        public static POSMaster GenerateDeposit(POSMaster pos, Customer customer, FeesAndCharge custdeposit, int taxgroup, 
            decimal depositamount, int companyid, decimal qty, bool isreturn)
        {
            // Cloning carries the customer, terms and location from the source. MakeNew then gives
            // the copy fresh child state so saving it inserts a new record rather than updating
            // the source.
            POSMaster master = pos.Clone();
            master.MakeNew();
            master._posDocument.DocumentType = POSDocumentType.eInvoice;
            // The two flags are always opposite. Example: isreturn false gives IsDeposit true and
            // IsReturn false, and UpdateChildren then skips saving tax rows for this deposit.
            master._posDocument.IsDeposit = !isreturn;
            master._posDocument.IsReturn = isreturn;
            master._posDocument.SourceDocumentNumber = pos.Document.ReferenceID;
            master._posDocument.SourceDocumentType = pos.POSDocument.DocumentType;
            // The lines are collected first and removed in a second loop, because removing items
            // from Details while the first foreach walks it would invalidate its enumerator.
            ArrayList detaillist = new ArrayList();
            POSDocumentDetail deposit;
            foreach (POSDocumentDetail currentdetail in master.POSDocument.Details)
            {
                detaillist.Add(currentdetail);
            }
            foreach (POSDocumentDetail currentdetail in detaillist)
            {
                master.POSDocument.Details.Remove(currentdetail);
            }

            // Price and Discount are set after the line is added, so the line ends up priced at
            // depositamount with no discount whatever the fee's own settings were. Example: qty 1
            // with depositamount 250 gives one line at 250.
            deposit = master.POSDocument.AddLineItemMisc(customer, custdeposit, qty, Guid.Empty, taxgroup, 0, false);
            deposit.Price = depositamount;
            deposit.Description = "Sales Order " + pos.Document.ReferenceID.ToString();
            deposit.SourceDocumentNumber = pos.Document.ReferenceID;
            deposit.Discount = 0;

            // Tax has to be calculated after the line is complete, because ApplyTax reads each
            // line's subtotal and replaces the document's taxable and tax totals.
            ApplyTax(master, companyid);

            return master;
        }

        /// <summary>
        /// Same result as the overload above, but built from a blank NewPOSMaster instead of a
        /// clone. The customer, address, terms, price level, salesman and tax settings are
        /// therefore copied field by field from the service document, and the header gets no source
        /// document number or type.
        /// </summary>
        public static POSMaster GenerateDeposit(ServiceMaster pos, Customer customer, FeesAndCharge custdeposit, int taxgroup, 
            decimal depositamount, int companyid, decimal qty, bool isreturn)
        {

            POSMaster master = NewPOSMaster();
            // Copies the service document's deposit identifier onto the new invoice.
            master.POSDocument.DepositId = pos.ServiceDocument.DepositId;
            // Goes through the LocationID property so the document and POS document locations are
            // set together.
            master.LocationID = pos.LocationID;
            master.POSDocument.CustomerAddress1 = pos.ServiceDocument.CustomerAddress1;
            master.POSDocument.CustomerAddress2 = pos.ServiceDocument.CustomerAddress2;
            master.POSDocument.CustomerCity = pos.ServiceDocument.CustomerCity;
            master.POSDocument.CustomerContact = pos.ServiceDocument.CustomerContact;
            master.POSDocument.CustomerId = pos.ServiceDocument.CustomerId;
            master.POSDocument.CustomerName = pos.ServiceDocument.CustomerName;
            master.POSDocument.CustomerState = pos.ServiceDocument.CustomerState;
            master.POSDocument.CustomerType = pos.ServiceDocument.CustomerTypeId;
            master.POSDocument.CustomerZip = pos.ServiceDocument.CustomerZip;
            master.POSDocument.DueDate = pos.ServiceDocument.DueDate;
            master.POSDocument.PaymenttermsId = pos.ServiceDocument.PaymenttermsId;
            master.POSDocument.PricelevelId = pos.ServiceDocument.PricelevelId;
            master.POSDocument.SalesmanId = pos.ServiceDocument.SalesmanId;
            master.POSDocument.TaxgroupId = pos.ServiceDocument.TaxgroupId;
            master.POSDocument.TaxStatusId = pos.ServiceDocument.TaxStatusId;
            master._posDocument.DocumentType = POSDocumentType.eInvoice;


            // As in the other overload, exactly one of IsDeposit and IsReturn ends up true.
            master._posDocument.IsDeposit = !isreturn;
            master._posDocument.IsReturn = isreturn;

            POSDocumentDetail deposit;

            // A single misc line carries the whole amount, and its description names the source's
            // reference number.
            deposit = master.POSDocument.AddLineItemMisc(customer, custdeposit, qty, Guid.Empty, taxgroup, 0, false);
            deposit.Price = depositamount;
            deposit.Description = "Repair Order " + pos.Document.ReferenceID.ToString();
            deposit.SourceDocumentNumber = pos.Document.ReferenceID;
            deposit.Discount = 0;

            ApplyTax(master, companyid);

            return master;
        }

        /// <summary>
        /// Runs the sales-tax calculator on the master and splits each line's subtotal into taxable
        /// and non-taxable totals. It then replaces the master's tax rows with a copy of the
        /// calculator's rows. It returns true on success, and any exception from the calculator or
        /// the collections reaches the caller.
        /// </summary>
        private static bool ApplyTax(POSMaster master, int companyid)
        {
            try
            {
                
                SalesTaxPayableDetails details;
                SalesTaxCalculator calc = new SalesTaxCalculator();
                calc.CalculateSalesTax(master, companyid);

                details = calc.SalesTaxPayableDetails;

                decimal nontaxable = 0;
                decimal taxable = 0;
                decimal bodsnontaxable = 0;
                decimal bodstaxable = 0;



                foreach (POSDocumentDetail det in master.POSDocument.Details)
                {
                    // totaltax is used only as a flag, set to the line subtotal when a tax row
                    // matches. A matched line with a zero subtotal therefore adds nothing to
                    // either total.
                    decimal totaltax = 0;
                    foreach (SalesTaxPayableDetail tax in details)
                    {
                        // A line counts as taxable when the calculator returned a row for its
                        // detail ID with non-zero taxable sales. Example: line A with subtotal 50
                        // and a matching row, plus line B with subtotal 20 and no row, give
                        // taxable 50 and non-taxable 20.
                        if (tax.LineitemId == det.PosdocumentdetailId && tax.TaxableSales != 0)
                        { totaltax = det.SubTotal; break; }
                    }
                    if (totaltax != 0) { taxable += det.SubTotal; }
                    else { nontaxable += det.SubTotal; }

                    // The BODS split is decided by the line's own BODSTax value rather than by the
                    // calculator rows, so the two splits can classify the same line differently.
                    if (det.BODSTax != 0) { bodstaxable += det.BODSSubTotal; }
                    else { bodsnontaxable += det.BODSSubTotal; }
                }

                master.POSDocument.NonTaxableAmount = nontaxable;
                master.POSDocument.TaxableAmount = taxable;

                master.POSDocument.BODSNonTaxableAmount = bodsnontaxable;
                master.POSDocument.BODSTaxableAmount = bodstaxable;


                // Clearing first and then copying ensures TaxDetails holds only this calculation's
                // rows.
                master.ResetTax();
                master.TaxDetails.CloneEngineCollection(calc.SalesTaxPayableDetails);



                return true;
            }
            catch (Exception ex)
            { throw ex; }
        }

        /// <summary>
        /// Removes every core-return line from the given master, not from this instance, collecting
        /// them first so the Details list is not changed while it is being enumerated.
        /// </summary>
        private void RemoveCoreReturnsForNonVoid(POSMaster master)
        {
            ArrayList returnstoremove = new ArrayList();
            foreach (POSDocumentDetail detail in master.POSDocument.Details)
            {
                if (detail.LineType == POSLineType.eCoreReturn) { returnstoremove.Add(detail); }
            }
            foreach (POSDocumentDetail detail in returnstoremove)
            {
                master.POSDocument.Details.Remove(detail);
            }
        }

        /// <summary>
        /// Makes an editable copy of a document as a new document of the given type, dated today
        /// and not voided, with its own new deposit identifier. Every line's sold quantity is reset
        /// to 0 and its status to "N/A", so the copy starts with nothing fulfilled.
        /// </summary>
        public static POSMaster CopyPOSDocument(POSMaster pos, POSDocumentType type)
        {
            POSMaster master;
            master = pos.Clone();
            // CopyNew, unlike MakeNew, calls CopyNew on the children and does not zero the
            // document's ReferenceID.
            master.CopyNew();
            master._posDocument.DocumentType = type;
            master.DocumentDate = DateTime.Today;
            master.Document.IsVoided = false;
            master.POSDocument.DepositId = Guid.NewGuid();
            ArrayList detailsToRemove = new ArrayList();
            foreach (POSDocumentDetail currentDetail in master.POSDocument.Details)
            {
                // Only a copy that becomes an invoice drops back-order and drop-ship quantities;
                // other target types keep them.
                if (type == POSDocumentType.eInvoice)
                {
                    currentDetail.BackOrder = 0;
                    currentDetail.DropShip = 0;

                    currentDetail.IsDropShip = false;
                }
                currentDetail.QuantitySold = 0;
                currentDetail.DocumentType = type;
                currentDetail.QuantitySoldStatus = "N/A";
                // Core-return lines are dropped when the source is not voided. A copy of a voided
                // document keeps them, so the returns recorded on the voided document can be
                // entered again.
                if(!pos.Document.IsVoided) 
                {
                    if (currentDetail.LineType == POSMaster.POSLineType.eCoreReturn)
                    {
                        detailsToRemove.Add(currentDetail);
                    }
                }
            }

            foreach (POSDocumentDetail detailToRemove in detailsToRemove)
            {
                master.POSDocument.Details.Remove(detailToRemove);
            }



            return master;
        }
        /// <summary>
        /// Puts the object in the new state after a clone. It is marked new, dated today, and given
        /// fresh ledger and tax state, and the document is un-voided. The old transaction and tax
        /// rows are discarded rather than copied, so a later save inserts new ones.
        /// </summary>
        public void CopyNew()
        {
            // MarkNew comes first because it sets IsNew on this root, which CSLA's save checks
            // when choosing insert over update.
            this.MarkNew();
            DocumentDate = DateTime.Today;
            _document.CopyNew();
            _document.IsVoided = false;
            _posDocument.CopyNew();
            _transaction = TELLATIA.WinNetStar.Business.Transaction.NewTransaction();
            _taxDetails = DocumentSalesTaxPayableDetails.NewDocumentSalesTaxPayableDetails();
            ResetSessionRefID();
            ResetInvoiceNumber();
        }

        /// <summary>
        /// Builds a credit document that reverses the source. Each line's quantity is negated,
        /// zero-quantity lines are removed, and the source's reference number is stamped on the
        /// header and every line. Sales-order credits get a new deposit identifier.
        /// </summary>
        public static POSMaster CreateCreditPOSDocument(POSMaster pos, POSDocumentType type)
        {
            POSMaster master = pos.Clone();
            master.MakeNew();
            master._posDocument.DocumentType = type;
            master.DocumentDate = DateTime.Today;
            if (type == POSDocumentType.eSalesOrder) { master.POSDocument.DepositId = Guid.NewGuid(); }
            master.POSDocument.SourceDocumentNumber = pos.Document.ReferenceID;
            master.POSDocument.SourceDocumentType = pos.POSDocument.DocumentType;
            ArrayList detailsToRemove = new ArrayList();
            foreach (POSDocumentDetail currentDetail in master.POSDocument.Details)
            {
                currentDetail.BackOrder = 0;
                currentDetail.DropShip = 0;

                currentDetail.IsDropShip = false;
                // Example: quantities 3, 0 and -2 become -3, a removed line, and 2.
                if (currentDetail.Quantity == 0)
                {
                    detailsToRemove.Add(currentDetail);
                }
                else
                {
                    currentDetail.Quantity = currentDetail.Quantity * -1;
                }
                currentDetail.SourceDocumentNumber = pos.Document.ReferenceID;
                currentDetail.DocumentType = type;
            }

            foreach (POSDocumentDetail detailToRemove in detailsToRemove)
            {
                master.POSDocument.Details.Remove(detailToRemove);
            }

            // The status is reset in a separate loop after the removals, so only the lines that
            // remain are touched.
            foreach (POSDocumentDetail currentDetail in master.POSDocument.Details)
            {
                currentDetail.QuantitySoldStatus = "N/A";
            }

            return master;
        }

        /// <summary>
        /// Converts a document into the given type for only its unfilled part. Lines whose sold
        /// status is "Closed" are removed, and the rest are cut down to the quantity not yet sold
        /// and stamped with the source's reference number.
        /// </summary>
        public static POSMaster ConvertPOSDocument(POSMaster pos, POSDocumentType type)
        {
            POSMaster master = pos.Clone();
            master.MakeNew();
            master._posDocument.DocumentType = type;
            master.DocumentDate = DateTime.Today;
            if (type == POSDocumentType.eSalesOrder) { master.POSDocument.DepositId = Guid.NewGuid(); }
            master.POSDocument.SourceDocumentNumber = pos.Document.ReferenceID;
            master.POSDocument.SourceDocumentType = pos.POSDocument.DocumentType;
            ArrayList detailsToRemove = new ArrayList();
            foreach (POSDocumentDetail currentDetail in master.POSDocument.Details)
            {
                // Because of the else-if, a closed line skips the invoice resets. It still passes
                // through the quantity and source updates below before it is removed.
                if (currentDetail.QuantitySoldStatus == "Closed") { detailsToRemove.Add(currentDetail); }
                else if (type == POSDocumentType.eInvoice)
                {
                    currentDetail.BackOrder = 0;
                    currentDetail.DropShip = 0;

                    currentDetail.IsDropShip = false;
                }
                // The new quantity is what remains unsold, and it is recorded again as
                // ConvertedQuantity. Example: quantity 10 with 4 sold gives 6, so converting a
                // partly filled order carries over only the open 6.
                currentDetail.ManuallyAdjustQuantity(currentDetail.Quantity - currentDetail.QuantitySold);
                currentDetail.SourceDocumentNumber = pos.Document.ReferenceID;
                currentDetail.DocumentType = type;
                currentDetail.ConvertedQuantity = currentDetail.Quantity;
            }

            foreach (POSDocumentDetail detailToRemove in detailsToRemove)
            {
                master.POSDocument.Details.Remove(detailToRemove);
            }

            foreach (POSDocumentDetail currentDetail in master.POSDocument.Details)
            {
                currentDetail.QuantitySoldStatus = "N/A";
                // Lines converted from an estimate get a fresh QuantitySoldId, and lines from
                // other types keep the one they were cloned with.
                if (pos.POSDocument.DocumentType == POSDocumentType.eEstimate)
                { currentDetail.QuantitySoldId = Guid.NewGuid(); }
                // Matches against the source lines by LinkId. A converted line is flagged
                // ConvertedDropship when its source counterpart was drop-shipped, which keeps that
                // fact after IsDropShip may have been cleared for an invoice above.
                foreach(POSDocumentDetail currentpos in pos.POSDocument.Details)
                {
                    if(currentpos.LinkId==currentDetail.LinkId && currentpos.IsDropShip)
                    { currentDetail.ConvertedDropship = true; }
                }
            }

            return master;
        }
        /// <summary>
        /// Used to set the business object in the NEW state
        /// </summary>
        public void MakeNew()
        {
            // MarkNew comes first so CSLA treats the object as new; DocumentDate is then set
            // through its property so all three dates are updated and the date rule runs.
            this.MarkNew();
            DocumentDate = DateTime.Today;

            _document.MakeNew();
            _posDocument.MakeNew();
            // The ledger transaction and tax rows are replaced rather than copied, so a cloned
            // document never reuses the source's postings.
            _transaction=TELLATIA.WinNetStar.Business.Transaction.NewTransaction();
            _taxDetails = DocumentSalesTaxPayableDetails.NewDocumentSalesTaxPayableDetails();
            // Clearing ReferenceID is the difference from CopyNew, which keeps the source value.
            _document.ReferenceID = 0;

            ResetSessionRefID();
            ResetInvoiceNumber();
        }

        /// <summary>
        /// For each core-charge line, adds one temp record to the line and one core record to
        /// _cores per unit of quantity, linked by the temp's surrogate key. The placeholder IDs
        /// written here are replaced with database IDs by UpdateChildren.
        /// </summary>
        public void GenerateCoreCharges()
        {
            foreach (POSDocumentDetail currentDetail in _posDocument.Details)
            {
                if (currentDetail.LineType == POSLineType.eCoreCharge)
                {
                    // The loop runs while i is below Quantity, so a quantity of 0 or less adds
                    // nothing. Example: quantity 2 runs i = 0 and 1 and gives two cores with
                    // CoreId 0 and -1.
                    for (int i = 0; i < currentDetail.Quantity; i++)
                    {
                        ProductCoreTemp newCoreTemp = currentDetail.CoreTemps.AddNew();
                        newCoreTemp.LinkID = currentDetail.LinkID;
                        newCoreTemp.SystemGenerated = true;
                        // Negative and zero CoreIds are placeholders until UpdateChildren copies
                        // each saved core's DatabaseId back onto its temp.
                        newCoreTemp.CoreId = i * -1;
                        newCoreTemp.ProductId = currentDetail.ProductId;
                        ProductCore newCore = _cores.AddNew();
                        // The sell key ties this core to its temp. UpdateChildren later matches on
                        // it to fill CoreId and the sale document IDs.
                        newCore.gSellSurrogateKey = newCoreTemp.gSurrogateKey;
                        newCore.Description = currentDetail.Description.Replace(" (Core Charge)", string.Empty);
                        newCore.ItemNumber = currentDetail.ItemNumber;
                        newCore.Cost = currentDetail.Cost;
                        newCore.CustomerId = _posDocument.CustomerId;
                        newCore.ProductId = currentDetail.ProductId;
                        // The sale amount is the line price negated.
                        newCore.SaleAmount = -1 * currentDetail.Price;
                        newCore.TaxStatusId = currentDetail.TaxStatusId;
                        // The core expires CoreDays whole days after the document date.
                        newCore.ExpDate = DocumentDate.Add(new TimeSpan(currentDetail.CoreDays, 0, 0, 0));
                        newCore.Status = "Charged";
                        newCore.LinkID = currentDetail.LinkID;
                        // -1 marks the sale document as not yet known. UpdateChildren replaces
                        // only values below zero, once the POS document has been inserted.
                        newCore.SaleposdocumentId = -1;
                    }
                }
            }
        }

        /// <summary>
        /// Marks cores as returned for each core-return line. System-generated temps are paired
        /// with a core charged in this same session, or a new returned core is created when none
        /// matches. Other temps are matched by database ID to the customer's cores fetched from the
        /// database and added to _cores.
        /// </summary>
        public void GenerateCoreReturns(int companyid)
        {
            // The customer's cores are fetched once, before the loops, so each return is matched
            // against the same snapshot.
            ProductCores fetchedCores = ProductCores.GetProductCores(_posDocument.CustomerId, companyid);
            foreach (POSDocumentDetail currentDetail in _posDocument.Details)
            {
                if (currentDetail.LineType ==POSLineType.eCoreReturn)
                {
                    foreach (ProductCoreTemp currentCoreTemp in currentDetail.CoreTemps)
                    {
                        if (currentCoreTemp.SystemGenerated)
                        {
                            bool done = false;
                            foreach (ProductCore currentCore in _cores)
                            {
                                // A core whose buy key is still empty has not been returned yet.
                                // Setting the key below makes each charged core pair with at most
                                // one return, and the first match by product wins.
                                if (currentCoreTemp.ProductId ==currentCore.ProductId && currentCore.gBuySurrogateKey == Guid.Empty)
                                {
                                    currentCore.BuyposdocumentId = -1;
                                    currentCore.Status = "Returned";
                                    currentCore.gBuySurrogateKey = currentCoreTemp.gSurrogateKey;
                                    ProductCore.SetCoreID(currentCore, this._document.LocationId);
                                    currentCore.LinkID = currentDetail.LinkID;
                                    done = true;
                                    break;
                                }
                            }
                            // With no charged core of the same product left to pair with, a new
                            // returned core is built from the line.
                            if (!done)
                            {
                                ProductCore newCore = _cores.AddNew();
                                newCore.BuyposdocumentId = -1;
                                newCore.gBuySurrogateKey = currentCoreTemp.gSurrogateKey;
                                // Cost and price are stored negated, and unlike a charge the
                                // expiry date is the document date with no days added.
                                newCore.Cost = -1 * currentDetail.Cost;
                                newCore.CustomerId = _posDocument.CustomerId;
                                newCore.Description = currentDetail.Description.Replace(" (Core Return)", string.Empty);
                                newCore.ExpDate = DocumentDate;
                                newCore.ItemNumber = currentDetail.ItemNumber;
                                newCore.Price = -1 * currentDetail.Price;
                                newCore.TaxStatusId = currentDetail.TaxStatusId;
                                newCore.Status = "Returned";
                                newCore.LinkID = currentDetail.LinkID;
                                ProductCore.SetCoreID(newCore, this._document.LocationId);
                            }
                        }
                        else
                        {
                            // When no fetched core has the temp's CoreId, the loop ends without a
                            // match and that temp gets no core record.
                            foreach (ProductCore currentCore in fetchedCores)
                            {
                                if (currentCore.DatabaseId == currentCoreTemp.CoreId)
                                {
                                    currentCore.BuyposdocumentId = -1;
                                    currentCore.Status = "Returned";
                                    currentCore.gBuySurrogateKey = currentCoreTemp.gSurrogateKey;
                                    ProductCore.SetCoreID(currentCore, this._document.LocationId);
                                    currentCore.LinkID = currentDetail.LinkID;
                                    _cores.Add(currentCore);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A fresh collection is created first, so calling this again rebuilds the cores instead of
        /// adding duplicates. Charges must be generated before returns, because system-generated
        /// returns are paired with charges already in _cores.
        /// </summary>
        public void GenerateCores(int companyid)
        {
            this._cores = ProductCores.NewProductCores();
            GenerateCoreCharges();
            GenerateCoreReturns(companyid);
        }

        #region Validation Rules

        /// <summary>
        /// Both rules read the named property of this object by reflection whenever CheckRules runs
        /// for that name. The DocumentDate setter is what triggers the date rule.
        /// </summary>
        private void AddCustomRules()
        {
            ValidationRules.AddRule(LookupRequired, new RuleArgs("DocumentType", "Document Type"));
            ValidationRules.AddRule(NoFutureDate, new RuleArgs("DocumentDate", "Document Date"));
        }

        /// <summary>
        /// Fails for any value at or after midnight tomorrow, so any time on today's date passes.
        /// The property read must be a DateTime, or the cast throws.
        /// </summary>
        private static bool NoFutureDate(object target, RuleArgs e)
        {
            // we'll need the target type in order to get the actual property
            Type targetType = target.GetType();

            // get the property info object and store it in the context
            // so each indicator doesn't need to lookup the property
            // by itself
            System.Reflection.PropertyInfo propertyInfo = targetType.GetProperty(e.PropertyName);

            // Example: with today as the current date, 23:59 today passes, and 00:00 tomorrow sets
            // the description to "<friendly name> cannot be a future date" and fails.
            if (((DateTime)propertyInfo.GetValue(target, null)) >= DateTime.Today.AddDays(1))
            {
                e.Description = e.PropertyFriendlyName + " cannot be a future date";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Treats an int property below 1 as an unset lookup, so 0 and negative values fail with
        /// "&lt;friendly name&gt; is Required". The property must be an int, or the cast throws.
        /// </summary>
        private static bool LookupRequired(object target, RuleArgs e)
        {
            // we'll need the target type in order to get the actual property
            Type targetType = target.GetType();

            // get the property info object and store it in the context
            // so each indicator doesn't need to lookup the property
            // by itself
            System.Reflection.PropertyInfo propertyInfo = targetType.GetProperty(e.PropertyName);

            if (((int)propertyInfo.GetValue(target, null)) < 1)
            {
                e.Description = e.PropertyFriendlyName + " is Required";
                return false;
            }

            return true;
        }

        #endregion

        private void AddCommonRules()
        {}
        /// <summary>
        /// CSLA calls this when it sets up the validation rules. The common rules are added first,
        /// then the custom ones.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }
        #endregion

        #region Authorization Rules
        //this mechanism is provided to do any authorization checks from the businesslayer which can test the current user and make a decision
        protected override void AddAuthorizationRules()
        {}
        /// <summary>
        /// These checks return true unconditionally, so NewPOSMaster, GetPOSMaster and Save never
        /// throw their security exceptions as written.
        /// </summary>
        public static bool CanGetObject()
        {
            return true;
        }
        public static bool CanAddObject()
        {
            return true;
        }
        public static bool CanEditObject()
        {
            return true;
        }
        public static bool CanDeleteObject()
        {
            return true;
        }
        #endregion

        #region Criteria
        /// <summary>
        /// Passed to the data portal. ExecuteFetch reads Id and CommandNumber and overwrites Id
        /// with the fetched document's ID. FetchDocument's switch handles only CommandNumber 0.
        /// </summary>
        [Serializable()]
        private class Criteria
        {
            public int Id;
            public int DocType;
            public int CompanyId;
            public int CommandNumber;

            public Criteria(int id, int doctype, int companyid, int commandnumber) { Id = id; DocType = doctype; CompanyId = companyid; CommandNumber = commandnumber; }
        }
        #endregion

        #region Public methods & enums

        /// <summary>
        /// Runs the lookup for the POS document's location and returns the account ID and its
        /// referenced-to text through the ref parameters. The command's account name is read but
        /// not passed back.
        /// </summary>
        public void GetOtherAccount(ref int otheraccountid, ref string otheraccountrefto)
        {
            var cmd = DataPortal.Execute<OtherAccountCommand>(new OtherAccountCommand(this._posDocument.LocationId));
            otheraccountid = cmd.OtherAccountID;
            otheraccountrefto = cmd.OtherAccountReferencedTo;
        }

        /// <summary>
        /// Runs the lookup on the data portal. After execution its public fields hold the stored
        /// procedure's output values.
        /// </summary>
        [Serializable()]
        private class OtherAccountCommand : CommandBase
        {
            private int _locationId;
            public int OtherAccountID = 0;
            public string OtherAccount = string.Empty;
            public string OtherAccountReferencedTo = string.Empty;

            public OtherAccountCommand(int locationid)
            {
                _locationId = locationid;
            }

            protected override void DataPortal_Execute()
            {
                using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
                {
                    cn.Open();
                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cm.CommandType = CommandType.StoredProcedure;
                        // A timeout of 0 lets the command run without a time limit.
                        cm.CommandTimeout = 0;
                        cm.CommandText = "GetWholegoodOtherAccount";

                        cm.Parameters.AddWithValue("@LocationID", _locationId);
                        // AddWithValue seeds each output parameter with the field's current value.
                        // The string outputs also need Size 255, because ADO.NET rejects
                        // variable-length output parameters whose size is left at 0.
                        cm.Parameters.AddWithValue("@OtherAccountID", OtherAccountID);
                        cm.Parameters["@OtherAccountID"].Direction = ParameterDirection.Output;
                        cm.Parameters["@OtherAccountID"].DbType = DbType.Int32;
                        cm.Parameters.AddWithValue("@OtherAccount", OtherAccount);
                        cm.Parameters["@OtherAccount"].Direction = ParameterDirection.Output;
                        cm.Parameters["@OtherAccount"].Size = 255;
                        cm.Parameters["@OtherAccount"].DbType = DbType.String;
                        cm.Parameters.AddWithValue("@OtherAccountReferencedTo", OtherAccountReferencedTo);
                        cm.Parameters["@OtherAccountReferencedTo"].Direction = ParameterDirection.Output;
                        cm.Parameters["@OtherAccountReferencedTo"].Size = 255;
                        cm.Parameters["@OtherAccountReferencedTo"].DbType = DbType.String;

                        cm.ExecuteNonQuery();

                        // These direct casts throw if the procedure returns NULL for an output.
                        OtherAccountID = (int)cm.Parameters["@OtherAccountID"].Value;
                        OtherAccount = (string)cm.Parameters["@OtherAccount"].Value;
                        OtherAccountReferencedTo = (string)cm.Parameters["@OtherAccountReferencedTo"].Value;
                    }
                }
            }
        }

        /// <summary>
        /// Looks up a part's COGS, revenue and inventory accounts, their descriptions and its
        /// average cost. The constructor used decides the query: one argument pair looks up by
        /// product detail, the other by product and location. Both also pass the customer type.
        /// </summary>
        [Serializable()]
        private class AccountPartCommand : CommandBase
        {

            public int CogsAccountID = 0;
            public int RevAccountID = 0;
            public int InvAccountID = 0;
            public string CogsDesc = string.Empty;
            public string RevDesc = string.Empty;
            public string InvDesc = string.Empty;
            public decimal AvgCost = 0;

            private int _command;
            private int _productid;
            private int _locationid;
            private int _productdetailid;
            private int _custtype;
            public AccountPartCommand(int productdetailid, int custtype)
            {
                // _command 0 selects the lookup by product detail.
                _productdetailid = productdetailid; _custtype = custtype; _command = 0;
            }
            public AccountPartCommand(int productid, int locationid, int custtype)
            {
                // _command 1 selects the lookup by product and location, which ProcessDetails uses
                // for core-return lines.
                _productid = productid; _locationid = locationid; _custtype = custtype; _command = 1;
            }

            protected override void DataPortal_Execute()
            {
                using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
                {
                    cn.Open();
                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cm.CommandType = CommandType.StoredProcedure;
                        cm.CommandTimeout = 0;
                        if (_command == 1)
                        {
                            cm.CommandText = "GetPOSPartAccountsByLocationID";
                            cm.Parameters.AddWithValue("@ProductID", _productid);
                            cm.Parameters.AddWithValue("@LocationID", _locationid);
                            cm.Parameters.AddWithValue("@CustType", _custtype);
                        }
                        else
                        {
                            cm.CommandText = "GetPOSPartAccounts";
                            cm.Parameters.AddWithValue("@ProductDetailID", _productdetailid);
                            cm.Parameters.AddWithValue("@CustType", _custtype);
                        }
                        cm.Parameters.AddWithValue("@CogsAccountID", CogsAccountID);
                        cm.Parameters["@CogsAccountID"].Direction = ParameterDirection.Output;
                        cm.Parameters.AddWithValue("@RevAccountID", RevAccountID);
                        cm.Parameters["@RevAccountID"].Direction = ParameterDirection.Output;
                        cm.Parameters.AddWithValue("@InvAccountID", InvAccountID);
                        cm.Parameters["@InvAccountID"].Direction = ParameterDirection.Output;
                        cm.Parameters.AddWithValue("@CogsDesc", CogsDesc);
                        cm.Parameters["@CogsDesc"].Direction = ParameterDirection.Output;
                        cm.Parameters["@CogsDesc"].Size = 255;
                        cm.Parameters["@CogsDesc"].DbType = DbType.String;
                        cm.Parameters.AddWithValue("@RevDesc", RevDesc);
                        cm.Parameters["@RevDesc"].Direction = ParameterDirection.Output;
                        cm.Parameters["@RevDesc"].Size = 255;
                        cm.Parameters["@RevDesc"].DbType = DbType.String;
                        cm.Parameters.AddWithValue("@InvDesc", InvDesc);
                        cm.Parameters["@InvDesc"].Direction = ParameterDirection.Output;
                        cm.Parameters["@InvDesc"].DbType = DbType.String;
                        cm.Parameters["@InvDesc"].Size = 255;
                        cm.Parameters.AddWithValue("@AvgCost", AvgCost);
                        cm.Parameters["@AvgCost"].Direction = ParameterDirection.Output;
                        // Precision 18 and scale 4 size the decimal output, so the average cost
                        // comes back with up to four decimal places.
                        cm.Parameters["@AvgCost"].Precision = 18;
                        cm.Parameters["@AvgCost"].Scale = 4;
                        cm.ExecuteNonQuery();
                        CogsAccountID = (int)cm.Parameters["@CogsAccountID"].Value;
                        RevAccountID = (int)cm.Parameters["@RevAccountID"].Value;
                        InvAccountID = (int)cm.Parameters["@InvAccountID"].Value;
                        CogsDesc = (string)cm.Parameters["@CogsDesc"].Value;
                        RevDesc = (string)cm.Parameters["@RevDesc"].Value;
                        InvDesc = (string)cm.Parameters["@InvDesc"].Value;
                        // Every output is cast directly, so a NULL from the procedure makes the
                        // command throw rather than yield a default.
                        AvgCost = (decimal)cm.Parameters["@AvgCost"].Value;
                    }
                }
            }
        }

        /// <summary>
        /// Fetches the default ledger accounts for a location, customer type, document type and
        /// credit type. The account names start as "Default Account" and are overwritten with the
        /// procedure's outputs once it runs.
        /// </summary>
        [Serializable()]
        private class AccountCommand : CommandBase
        {
            public int CashAccountID = 0;
            public int CustomerAccountID = 0;
            public int CheckAccountID = 0;
            public int ContractAccountID = 0;
            public int DepositAccountID = 0;
            public int OtherAccountID = 0;

            public int DefaultRevenueAccountID = 0;
            public int DefaultCOGSAccountID = 0;
            public int InternalAccountID = 0;
            public int WarrantyAccountID = 0;
            public int DirtyCoreAccountID = 0;
            public int TaxAccountID = 0;
            public int MfgCreditFarmPlanAccountID = 0;

            public string CashAccount = "Default Account";
            public string CustomerAccount = "Default Account";
            public string CheckAccount = "Default Account";
            public string ContractAccount = "Default Account";
            public string DepositAccount = "Default Account";
            public string OtherAccount = "Default Account";
            public string TaxAccount = "Default Account";
            public string MfgCreditFarmPlanAccount = "Default Account";

            private int _customerTypeId;
            private int _locationId;
            private int _documentTypeId;
            private int _MfgCreditTypeId;

            /// <summary>
            /// PostPOSDocument passes 8 as the document type, the same value NewPOSMaster assigns
            /// to the document's TypeID.
            /// </summary>
            public AccountCommand(int locationid, int customertypeid, int documenttypeid, int mfgcredittypeid)
            {
                _locationId = locationid;
                _customerTypeId = customertypeid;
                _documentTypeId = documenttypeid;
                _MfgCreditTypeId = mfgcredittypeid;
            }

            protected override void DataPortal_Execute()
            {
                using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
                {
                    cn.Open();
                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cm.CommandType = CommandType.StoredProcedure;
                        cm.CommandTimeout = 0;
                        cm.CommandText = "GetPOSAccounts";

                        cm.Parameters.AddWithValue("@LocationID", _locationId);
                        cm.Parameters.AddWithValue("@CustomerTypeID", _customerTypeId);
                        cm.Parameters.AddWithValue("@DocumentTypeID", _documentTypeId);
                        cm.Parameters.AddWithValue("@MfgCreditTypeID", _MfgCreditTypeId);

                        cm.Parameters.AddWithValue("@CashAccountID", CashAccountID);
                        cm.Parameters["@CashAccountID"].Direction = ParameterDirection.Output;
                        cm.Parameters.AddWithValue("@CustomerAccountID", CustomerAccountID);
                        cm.Parameters["@CustomerAccountID"].Direction = ParameterDirection.Output;
                        cm.Parameters.AddWithValue("@DefaultRevenueAccountID", DefaultRevenueAccountID);
                        cm.Parameters["@DefaultRevenueAccountID"].Direction = ParameterDirection.Output;
                        cm.Parameters.AddWithValue("@DefaultCOGSAccountID", DefaultCOGSAccountID);
                        cm.Parameters["@DefaultCOGSAccountID"].Direction = ParameterDirection.Output;
                        cm.Parameters.AddWithValue("@InternalAccountID", InternalAccountID);
                        cm.Parameters["@InternalAccountID"].Direction = ParameterDirection.Output;
                        cm.Parameters.AddWithValue("@WarrantyAccountID", WarrantyAccountID);
                        cm.Parameters["@WarrantyAccountID"].Direction = ParameterDirection.Output;
                        cm.Parameters.AddWithValue("@DirtyCoreAccountID", DirtyCoreAccountID);
                        cm.Parameters["@DirtyCoreAccountID"].Direction = ParameterDirection.Output;
                        cm.Parameters.AddWithValue("@TaxAccountID", TaxAccountID);
                        cm.Parameters["@TaxAccountID"].Direction = ParameterDirection.Output;
                        cm.Parameters.AddWithValue("@CheckAccountID", TaxAccountID);
                        cm.Parameters["@CheckAccountID"].Direction = ParameterDirection.Output;
                        cm.Parameters.AddWithValue("@MfgCreditFarmPlanAccountID", MfgCreditFarmPlanAccountID);
                        cm.Parameters["@MfgCreditFarmPlanAccountID"].Direction = ParameterDirection.Output;
                        cm.Parameters.AddWithValue("@ContractAccountID", ContractAccountID);
                        cm.Parameters["@ContractAccountID"].Direction = ParameterDirection.Output;
                        cm.Parameters.AddWithValue("@DepositAccountID", DepositAccountID);
                        cm.Parameters["@DepositAccountID"].Direction = ParameterDirection.Output;
                        cm.Parameters.AddWithValue("@OtherAccountID", OtherAccountID);
                        cm.Parameters["@OtherAccountID"].Direction = ParameterDirection.Output;

                        cm.Parameters.AddWithValue("@DepositAccount", DepositAccount);
                        cm.Parameters["@DepositAccount"].Direction = ParameterDirection.Output;
                        cm.Parameters["@DepositAccount"].Size = 255;
                        cm.Parameters["@DepositAccount"].DbType = DbType.String;

                        cm.Parameters.AddWithValue("@ContractAccount", ContractAccount);
                        cm.Parameters["@ContractAccount"].Direction = ParameterDirection.Output;
                        cm.Parameters["@ContractAccount"].Size = 255;
                        cm.Parameters["@ContractAccount"].DbType = DbType.String;

                        cm.Parameters.AddWithValue("@OtherAccount", OtherAccount);
                        cm.Parameters["@OtherAccount"].Direction = ParameterDirection.Output;
                        cm.Parameters["@OtherAccount"].Size = 255;
                        cm.Parameters["@OtherAccount"].DbType = DbType.String;

                        cm.Parameters.AddWithValue("@CashAccount", CashAccount);
                        cm.Parameters["@CashAccount"].Direction = ParameterDirection.Output;
                        cm.Parameters["@CashAccount"].Size = 255;
                        cm.Parameters["@CashAccount"].DbType = DbType.String;
                        cm.Parameters.AddWithValue("@CustomerAccount", CustomerAccount);
                        cm.Parameters["@CustomerAccount"].Direction = ParameterDirection.Output;
                        cm.Parameters["@CustomerAccount"].Size = 255;
                        cm.Parameters["@CustomerAccount"].DbType = DbType.String;
                        cm.Parameters.AddWithValue("@TaxAccount", TaxAccount);
                        cm.Parameters["@TaxAccount"].Direction = ParameterDirection.Output;
                        cm.Parameters["@TaxAccount"].DbType = DbType.String;
                        cm.Parameters["@TaxAccount"].Size = 255;
                        cm.Parameters.AddWithValue("@CheckAccount", CheckAccount);
                        cm.Parameters["@CheckAccount"].Direction = ParameterDirection.Output;
                        cm.Parameters["@CheckAccount"].DbType = DbType.String;
                        cm.Parameters["@CheckAccount"].Size = 255;
                        cm.Parameters.AddWithValue("@MfgCreditFarmPlanAccount", MfgCreditFarmPlanAccount);
                        cm.Parameters["@MfgCreditFarmPlanAccount"].Direction = ParameterDirection.Output;
                        cm.Parameters["@MfgCreditFarmPlanAccount"].DbType = DbType.String;
                        cm.Parameters["@MfgCreditFarmPlanAccount"].Size = 255;

                        // After this call every output field is replaced. Reading the fields
                        // before Execute returns only the initial zeros and "Default Account"
                        // names.
                        cm.ExecuteNonQuery();

                        CashAccountID = (int)cm.Parameters["@CashAccountID"].Value;
                        CustomerAccountID = (int)cm.Parameters["@CustomerAccountID"].Value;
                        DefaultRevenueAccountID = (int)cm.Parameters["@DefaultRevenueAccountID"].Value;
                        DefaultCOGSAccountID = (int)cm.Parameters["@DefaultCOGSAccountID"].Value;
                        InternalAccountID = (int)cm.Parameters["@InternalAccountID"].Value;
                        WarrantyAccountID = (int)cm.Parameters["@WarrantyAccountID"].Value;
                        DirtyCoreAccountID = (int)cm.Parameters["@DirtyCoreAccountID"].Value;
                        TaxAccountID = (int)cm.Parameters["@TaxAccountID"].Value;
                        CheckAccountID = (int)cm.Parameters["@CheckAccountID"].Value;
                        MfgCreditFarmPlanAccountID = (int)cm.Parameters["@MfgCreditFarmPlanAccountID"].Value;
                        CashAccount = (string)cm.Parameters["@CashAccount"].Value;
                        CustomerAccount = (string)cm.Parameters["@CustomerAccount"].Value;
                        TaxAccount = (string)cm.Parameters["@TaxAccount"].Value;
                        CheckAccount = (string)cm.Parameters["@CheckAccount"].Value;
                        MfgCreditFarmPlanAccount = (string)cm.Parameters["@MfgCreditFarmPlanAccount"].Value;

                        ContractAccountID = (int)cm.Parameters["@ContractAccountID"].Value;
                        DepositAccountID = (int)cm.Parameters["@DepositAccountID"].Value;
                        OtherAccountID = (int)cm.Parameters["@OtherAccountID"].Value;
                        ContractAccount = (string)cm.Parameters["@ContractAccount"].Value;
                        DepositAccount = (string)cm.Parameters["@DepositAccount"].Value;
                        OtherAccount = (string)cm.Parameters["@OtherAccount"].Value;
                    }
                }
            }
        }

        /// <summary>
        /// Asks a stored procedure whether a matching POS document line exists, given an order ID,
        /// item, quantity and bill IDs, and returns the procedure's integer answer.
        /// </summary>
        [Serializable()]
        private class ExistsCommand : CommandBase
        {
            private Guid _tboid = Guid.Empty;
            private int _pdid;
            private decimal _qty;
            private int _irid;
            private int _irdid;
            private int _exists = 0;

            public int Exists
            {
                get { return _exists; }
            }

            public ExistsCommand(Guid tboid, int pdid, decimal qty, int irid, int irdid)
            {
                _tboid = tboid; _pdid = pdid; _qty = qty; _irid = irid; _irdid = irdid;
            }

            protected override void DataPortal_Execute()
            {
                using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
                {
                    cn.Open();
                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cm.CommandType = CommandType.StoredProcedure;
                        cm.CommandTimeout = 0;
                        cm.CommandText = "ExistsPOSDocument";

                        cm.Parameters.AddWithValue("@ToBeOrdered_ID", _tboid);
                        cm.Parameters.AddWithValue("@Item_ID", _pdid);
                        cm.Parameters.AddWithValue("@Quantity", _qty);
                        cm.Parameters.AddWithValue("@IRBill_ID", _irid);
                        cm.Parameters.AddWithValue("@IRBillDetail_ID", _irdid);

                        cm.Parameters.AddWithValue("@Exists", _exists);
                        cm.Parameters["@Exists"].Direction = ParameterDirection.Output;
                        
                        cm.ExecuteNonQuery();
                        // The result is whatever integer the procedure writes to @Exists. A NULL
                        // there makes the cast throw.
                        _exists = (int)cm.Parameters["@Exists"].Value;
                    }
                }
            }
        }

        /// <summary>
        /// A private constructor, so instances come only from the factory methods and the data
        /// portal.
        /// </summary>
        private POSMaster()
        { }

        /// <summary>
        /// Creates an empty document through the data portal and sets the defaults: today's date,
        /// document type 8, an invoice POS type and open status.
        /// </summary>
        public static POSMaster NewPOSMaster()
        {
            if (!CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a MasterDocument");

            POSMaster returnval;

            returnval = DataPortal.Create<POSMaster>(new Criteria(0, 0, 0, 0));
            // Set through the property so the document and both POS document dates match and the
            // future-date rule runs on the new object.
            returnval.DocumentDate = DateTime.Today;
            returnval._document.TypeID = 8;
            returnval._posDocument.DocumentType = POSDocumentType.eInvoice;
            returnval._posDocument.POSDocumentStatus = POSStatus.eOpen;
            returnval.ResetSessionRefID();
            returnval.ResetInvoiceNumber();
            return returnval;
        }

        /// <summary>
        /// Loads a saved document, then walks its item lines. Each item's ID and cost are
        /// registered with the document for later updates. On sales orders, every line that is not
        /// drop-shipped is marked fully committed at its quantity.
        /// </summary>
        public static POSMaster GetPOSMaster(int id)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a POSMaster");
            POSMaster obj;
            obj = DataPortal.Fetch<POSMaster>(new Criteria(id, 0, 0, 0));
            foreach (POSDocumentDetail currentDetail in obj.POSDocument.Details)
            {
                if (currentDetail.LineType == POSLineType.eItem)
                {
                    obj.Document.AddProductForUpdate(currentDetail.ItemID, currentDetail.Cost);
                    if (obj.POSDocument.DocumentType == POSDocumentType.eSalesOrder && !currentDetail.IsDropShip)
                    { currentDetail.LineCommitted = currentDetail.Quantity; }
                }
            }
            return obj;
        }
        /// <summary>
        /// Stamps the document and copies the location to the lines only when something changed,
        /// before the permission checks. base.Save goes through the data portal and returns the
        /// saved object, which callers must use in place of this one.
        /// </summary>
        public override POSMaster Save()
        {
            if (IsDirty) { SetDocumentInformation(); SetInvoiceInformation(); }

            if (IsDeleted && !CanDeleteObject())
                throw new System.Security.SecurityException("User not authorized to remove a JEDocument");
            else if (IsNew && !CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a JEDocument");
            else if (!CanEditObject())
                throw new System.Security.SecurityException("User not authorized to update a JEDocument");

            return base.Save();
        }

        /// <summary>
        /// Runs ExistsCommand on the data portal and returns its integer result unchanged.
        /// </summary>
        public static int Exists(Guid tboid, int pdid, decimal qty, int irid, int irdid)
        {
            var cmd = DataPortal.Execute<ExistsCommand>(new ExistsCommand(tboid, pdid, qty, irid, irdid));
            return cmd.Exists;
        }

        /// <summary>
        /// The explicit values fix each member's int value; code elsewhere compares these with ints
        /// by casting.
        /// </summary>
        public enum POSDocumentType : int
        {
            eNA = 0,
            eInvoice = 1,
            eSalesOrder = 2,
            eEstimate = 3,
            eWholegoodInvoice = 4,
            eWholegoodSalesOrder = 5,
            eWholegoodEstimate = 6,
        }

        public enum POSLineStatus : int
        {
            eNA = 0,
            eOpen = 1,
            eOrdered = 2,
            eClosed = 3,
        }

        public enum POSLineType : int
        {
            eNA = 0,
            eItem = 1,
            eCoreCharge = 2,
            eCoreReturn = 3,
            eMisc = 4,
        }

        public enum POSOrderStatus : int
        {
            eNA = 0,
            eToBeShipped = 1,
            eShipped = 2,
        }

        public enum POSPaymentType : int
        {
            eNA = 0,
            eAccount = 1,
            eCash = 2,
            eCredit = 3,
            eCheck = 4,
        }

        /// <summary>
        /// CSLA calls this locally without a server round trip; the body is empty because the field
        /// initializers have already built the children.
        /// </summary>
        public enum POSStatus : int
        {
            eNA = 0,
            eOpen = 1,
            ePartial = 2,
            eClosed = 3,
            eVoided = 4,
        }
        #endregion

        #region CSLA Factory methods
        /// <summary>
        /// Runs all reads in one transaction, rolls back on any exception and rethrows the original
        /// error.
        /// </summary>
        [RunLocal]
        private void DataPortal_Create(Criteria criteria)
        { }
        private void DataPortal_Fetch(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlTransaction tr = cn.BeginTransaction())
                {
                    try
                    {
                        ExecuteFetch(tr, criteria);
                        tr.Commit();
                    }
                    catch
                    {
                        tr.Rollback();
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// The document is fetched first because its ID is the key for every later read. Templates
        /// stop after the POS document and load no ledger or tax rows.
        /// </summary>
        private void ExecuteFetch(SqlTransaction tr, Criteria criteria)
        {

            FetchDocument(tr, criteria);
            // FetchDocument replaces _document only when a row is read. With no row, the blank
            // instance from the field initializer remains and the following reads run with its ID.
            if (this._document == null) return;
            criteria.Id = this._document.ID;
            FetchPOSDocument(tr, criteria);
            if (!_isTemplate) { FetchTransaction(tr, criteria); }
            if (!_isTemplate) { FetchTaxDetails(tr, criteria); }
        }

        private void FetchDocument(SqlTransaction tr, Criteria criteria)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                // Only case 0 sets CommandText, so any other CommandNumber reaches ExecuteReader
                // with no procedure named.
                switch (criteria.CommandNumber)
                {
                    case 0:
                        cm.CommandText = "GetDocument";
                        cm.Parameters.AddWithValue("@DocumentID", criteria.Id);
                        break;
                }

                // SafeDataReader turns database NULLs into type defaults, so Document.GetDocument
                // sees no DBNull values.
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    if (dr.Read())
                    {
                        this._document = TELLATIA.WinNetStar.Business.Document.GetDocument(dr);
                    }
                }
            }

        }

        private void FetchTransaction(SqlTransaction tr, Criteria criteria)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "GetTransactionByDocID";
                cm.Parameters.AddWithValue("@DocumentID", criteria.Id);

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    if (dr.Read())
                    {
                        // Only the first row is read. If none comes back, the empty transaction
                        // from the initializer stays.
                        this._transaction = TELLATIA.WinNetStar.Business.Transaction.GetTransaction(dr, true);
                    }
                }
            }
        }

        private void FetchPOSDocument(SqlTransaction tr, Criteria criteria)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "GetPOSDocumentByDoc";
                cm.Parameters.AddWithValue("@DocumentID", criteria.Id);

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    if (dr.Read())
                    {
                        this._posDocument = TELLATIA.WinNetStar.Business.POSDocument.GetPOSDocument(dr);
                    }
                }
            }
        }

        private void FetchTaxDetails(SqlTransaction tr, Criteria criteria)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "GetSalesTaxPayableDetailsByDoc";
                cm.Parameters.AddWithValue("@DocumentID", criteria.Id);

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    // Unlike the other fetches this assigns in every case, so a document with no
                    // tax rows ends up with an empty collection.
                    this._taxDetails = DocumentSalesTaxPayableDetails.GetDocumentSalesTaxPayableDetails(dr);
                }
            }
        }
        /// <summary>
        /// Insert and update do the same work; CSLA chooses which to call from IsNew, and
        /// UpdateChildren decides per child whether to insert or update.
        /// </summary>
        protected override void DataPortal_Insert()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlTransaction tr = cn.BeginTransaction())
                {
                    try
                    {
                        this.UpdateChildren(tr);
                        tr.Commit();
                    }
                    catch
                    {
                        tr.Rollback();
                        throw;
                    }
                }
            }
        }
        protected override void DataPortal_Update()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlTransaction tr = cn.BeginTransaction())
                {
                    try
                    {
                        UpdateChildren(tr);
                        tr.Commit();
                    }
                    catch
                    {
                        tr.Rollback();
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Writes every part in an order that depends on IDs. The document is saved first, then
        /// cores so they have database IDs, then the POS document, which needs both. Cores are
        /// saved again with the POS line IDs, then the ledger and tax rows linked to line IDs, and
        /// finally sales history and inventory.
        /// </summary>
        private void UpdateChildren(SqlTransaction tr)
        {
            if (this._document.IsNew)
            { this._document.Insert(tr, this); }
            else
            { this._document.Update(tr, this); }

            // The first core save gives new cores their DatabaseId, which the loop below copies
            // onto matching temps before the POS lines are written.
            this._cores.Update(tr);
            foreach (POSDocumentDetail currentDetail in _posDocument.Details)
            {
                if ((currentDetail.LineType == POSLineType.eCoreReturn) || (currentDetail.LineType == POSLineType.eCoreCharge))
                {
                    foreach (ProductCoreTemp currentCoreTemp in currentDetail.CoreTemps)
                    {
                        foreach (ProductCore currentCore in _cores)
                        {
                            // A temp matches a core through either the buy key set by
                            // GenerateCoreReturns or the sell key set by GenerateCoreCharges.
                            if ((currentCore.gBuySurrogateKey == currentCoreTemp.gSurrogateKey) || 
                                (currentCore.gSellSurrogateKey==currentCoreTemp.gSurrogateKey))
                            {
                                currentCoreTemp.CoreId = currentCore.DatabaseId;
                            }
                        }
                    }
                }
            }
            // Valid only after the document insert above has produced its ID.
            this._posDocument.DocumentID = this._document.ID;
            if (this._posDocument.IsNew)
            { this._posDocument.Insert(tr, this); }
            else
            { this._posDocument.Update(tr, this); }

            // Fills in POS document and line IDs on cores still holding the -1 placeholder.
            // Example: a returned core with BuyposdocumentId -1 takes the saved document's ID and
            // its line's detail ID. Cores already linked, with IDs of 0 or more, are left alone.
            foreach (ProductCore core in _cores)
            {
                foreach (POSDocumentDetail currentDetail in _posDocument.Details)
                {
                    if (currentDetail.LineType ==POSLineType.eCoreReturn)
                    {
                        foreach (ProductCoreTemp currentCoreTemp in currentDetail.CoreTemps)
                        {
                            if (core.gBuySurrogateKey == currentCoreTemp.gSurrogateKey &&
                                core.BuyposdocumentId < 0)
                            {
                                core.BuyposdocumentId = currentDetail.PosdocumentId;
                                core.BuyposdocumentdetailId = currentDetail.PosdocumentdetailId;
                            }
                        }
                    }
                    if (currentDetail.LineType == POSLineType.eCoreCharge)
                    {
                        foreach (ProductCoreTemp currentCoreTemp in currentDetail.CoreTemps)
                        {
                            if (core.gSellSurrogateKey == currentCoreTemp.gSurrogateKey &&
                                core.SaleposdocumentId < 0)
                            {
                                core.SaleposdocumentId = currentDetail.PosdocumentId;
                                core.SaleposdocumentdetailId = currentDetail.PosdocumentdetailId;
                            }
                        }
                    }
                }
            }
            // The second save writes the POS links filled in just above.
            _cores.Update(tr);

            if (!_isTemplate)
            {
                _transaction.DocumentID = _document.ID;
                foreach (POSDocumentDetail posdet in _posDocument.Details)
                {
                    foreach (TransactionDetail transdet in _transaction.Details)
                    {
                        // ProcessDetails gives every ledger line for POS line n the SurrogateKey
                        // n. Matching on it here stamps each of those ledger lines with that POS
                        // line's saved detail ID.
                        if (posdet.SurrogateKey == transdet.SurrogateKey)
                        {
                            transdet.DocumentLineID = posdet.PosdocumentdetailId;
                            // A negative referenced account means no reference was set, so the
                            // line is pointed at the part on the POS line.
                            if (transdet.ReferencedAccountId < 0)
                            {
                                transdet.ReferencedAccountId = posdet.ItemID;
                                transdet.ReferencedAccountDescription = posdet.ItemNumber;
                                transdet.ReferenceType = Transaction.ReferenceType.ePart;
                            }
                        }
                    }
                }
                if (this._transaction.IsNew)
                { this._transaction.Insert(tr, this); }
                else
                { this._transaction.Update(tr, this); }

                foreach (POSDocumentDetail detail in _posDocument.Details)
                {
                    foreach (DocumentSalesTaxPayableDetail taxdetail in _taxDetails)
                    {
                        // Tax rows are tied to POS lines by TaxSurrogateKey and receive the line's
                        // saved detail ID and the document's invoice number.
                        if (detail.TaxSurrogateKey == taxdetail.gSurrogateKey)
                        {
                            taxdetail.LineitemId = detail.PosdocumentdetailId;
                            taxdetail.InvoiceId = _posDocument.InvoiceNumber;
                        }
                    }
                }
                foreach (DocumentSalesTaxPayableDetail taxdetail in _taxDetails)
                {
                    // Rows with an empty key belong to no line and get LineitemId -2, the same
                    // number PostPOSDocument uses for the tax ledger line.
                    if (taxdetail.gSurrogateKey == Guid.Empty)
                    { taxdetail.LineitemId = -2; taxdetail.InvoiceId = _posDocument.InvoiceNumber; }
                }
                // Deposit documents save no tax rows, even though ApplyTax fills them for
                // deposits.
                if (!_posDocument.IsDeposit) { this._taxDetails.Update(tr, this); }

                foreach (POSDocumentDetail de in _posDocument.Details)
                {
                    if (de.LineType == POSLineType.eItem)
                    {
                        _document.AddProductForUpdate(de.ItemID, de.Cost);
                    }
                }
                // Sales history is updated only for invoices, and inventory for every type except
                // estimates.
                if (_posDocument.DocumentType == POSDocumentType.eInvoice)
                { _document.UpdateSalesHistoryNew(tr); }
                if (_posDocument.DocumentType != POSDocumentType.eEstimate)
                { _document.UpdateInventoryNew(tr); }



            }
        }
        private void DataPortal_Delete(Criteria criteria)
        { }
        #endregion

        #region Support Methods
        /// <summary>
        /// Marks the document changed and sets its posted date to the document date; Save calls
        /// this only when the object is dirty.
        /// </summary>
        private void SetDocumentInformation()
        {
            _document.DocumentHasChanged();
            _document.PostedDate = _document.Date;
        }
        /// <summary>
        /// Static, so one value is shared by every POSMaster in the process, and each of the four
        /// reset methods sets that same field to 0.
        /// </summary>
        private static int SessionRefInvoiceID = 0;

        public void ResetSessionRefID() { SessionRefInvoiceID = 0; }
        public static void StaticResetSessionRefID() { SessionRefInvoiceID = 0; }
        public void ResetInvoiceNumber() { SessionRefInvoiceID = 0; }
        public static void StaticResetInvoiceNumber() { SessionRefInvoiceID = 0; }
        /// <summary>
        /// Only invoices get a number. The current invoice number and 7 are passed to the document,
        /// which returns the number to store.
        /// </summary>
        public void SetInvoiceNumber()
        {
            if (_posDocument.DocumentType == POSDocumentType.eInvoice)
            {
                _posDocument.InvoiceNumber = _document.GetInvoiceNumber(_posDocument.InvoiceNumber, 7);
            }
        }

        /// <summary>
        /// Copies the document's location onto every line; Save runs this when dirty so the lines
        /// match the header.
        /// </summary>
        private void SetInvoiceInformation()
        {
            foreach (POSDocumentDetail currentDetail in this._posDocument.Details)
            {
                currentDetail.LocationId = this.Document.LocationId;
            }
        }

        /// <summary>
        /// Removes only ledger lines that have not been saved. Saved ones remain, so a later repost
        /// can find them by line and account and overwrite them in place.
        /// </summary>
        public void ResetTransactions()
        {
            ArrayList detailsToRemove = new ArrayList();
            foreach (TransactionDetail td in _transaction.Details)
            {
                if (td.IsNew) { detailsToRemove.Add(td); }
            }
            foreach (TransactionDetail td in detailsToRemove)
            {
                _transaction.Details.Remove(td);
            }
        }

        /// <summary>
        /// Rebuilds the ledger for the document. Unsaved lines are dropped, dates are stamped and
        /// default accounts are looked up. One line is kept or created for tax and for each
        /// non-zero tender, or one internal line for internal customers. ProcessDetails then posts
        /// the document lines, and the document balance is taken from the tender lines.
        /// </summary>
        public void PostPOSDocument(int companyid, string customerrefid)
        {
            // The same removal as ResetTransactions, so lines built by an earlier, unsaved post do
            // not pile up.
            ArrayList detailsToRemove = new ArrayList();
            foreach (TransactionDetail td in _transaction.Details)
            {
                if (td.IsNew) { detailsToRemove.Add(td); }
            }
            foreach (TransactionDetail td in detailsToRemove)
            {
                _transaction.Details.Remove(td);
            }


            _document.PostedDate = _document.Date;
            _transaction.PostedDate = _document.PostedDate;
            _transaction.DocumentDate = _document.Date;
            _transaction.IsPosted = true;
            _posDocument.InvoiceDate = _document.Date;

            // The balance is reset to 0 here and rebuilt from the tender lines at the end.
            this._document.Balance = 0;
            GLAccounts accts = GLAccounts.GetGLAccountsCompany(companyid);
            AccountCommand defaults = DataPortal.Execute<AccountCommand>(new AccountCommand(this._posDocument.LocationId,
                this._posDocument.CustomerType, 8, this._posDocument.MfgCreditTypeId));
            CreditCardRefs creditCards=CreditCardRefs.GetCreditCardRefs(this._posDocument.LocationId);
            // One slot per kind of header line. The switch below fills each slot from a saved
            // line, and missing ones are created further down.
            TransactionDetail cashTD = null;
            TransactionDetail checkTD = null;
            TransactionDetail creditcardTD = null;
            TransactionDetail accountTD = null;
            TransactionDetail contractTD = null;
            TransactionDetail depositTD = null;
            TransactionDetail otherTD = null;
            TransactionDetail internalTD = null;
            TransactionDetail additionalTaxTD = null;
            TransactionDetail taxTD = null;

            foreach (TransactionDetail td in _transaction.Details)
            {
                // A negative DocumentLineID marks a header line by kind. An existing line found
                // here is reused as it is, and its tender amount is not applied again.
                switch (td.DocumentLineID)
                {
                    case -2: taxTD = td; break;
                    case -3: creditcardTD = td; break;
                    case -4: cashTD = td; break;
                    case -5: accountTD = td; break;
                    case -6: contractTD = td; break;
                    case -7: depositTD = td; break;
                    case -8: otherTD = td; break;
                    case -9: internalTD = td; break;
                    case -11: checkTD = td; break;
                    case -12: additionalTaxTD = td; break;
                }
            }

            // The tax line is created for every customer type and starts at zero; ProcessDetails
            // then credits each line's tax to it.
            if (taxTD == null)
            {
                taxTD = _transaction.Details.AddNew();
                taxTD.PostedDate = _document.PostedDate;
                taxTD.DocumentLineID = -2;
                taxTD.GlAccountDescription = defaults.TaxAccount;
                taxTD.GLAccountID = defaults.TaxAccountID;
                taxTD.ReferencedAccountDescription = "Tax";
            }

            // Tender lines are created only for non-internal customers, and only for tenders with
            // a non-zero amount.
            if (_posDocument.CustomerType != (int)Customer.LCustomerType.Internal)
            {
                if (creditcardTD == null && _posDocument.AmountCreditCard != 0)
                {
                    creditcardTD = _transaction.Details.AddNew();
                    creditcardTD.PostedDate = _document.PostedDate;
                    creditcardTD.DocumentLineID = -3;
                    // The card type's reference names the ledger account, which is then found
                    // among the company's accounts.
                    GLAccount ccAccount = accts.GetItem(creditCards.GetItem(_posDocument.CCType).GlAccountId);
                    creditcardTD.GLAccountID = ccAccount.DatabaseId;
                    creditcardTD.GlAccountDescription = ccAccount.AccountDescription;
                    // Manufacturer credit types get a label with the customer name and reference
                    // ID. One type takes the card type name from ValidateCreditCardCommand, and
                    // anything else is labelled with the credit card reference.
                    switch (_posDocument.MfgCreditTypeId)
                    {
                        case (int)Customer.eMfgCreditType.eFarmPlan: creditcardTD.ReferencedAccountDescription = "Farm Plan (" + _posDocument.CustomerName + ") (" + customerrefid.ToString() + ")"; break;
                        case (int)Customer.eMfgCreditType.eIXRAREX: creditcardTD.ReferencedAccountDescription = "IXRAREX (" + _posDocument.CustomerName + ") (" + customerrefid.ToString() + ")"; break;
                        case (int)Customer.eMfgCreditType.eAGCO: creditcardTD.ReferencedAccountDescription = "AGCO (" + _posDocument.CustomerName + ") (" + customerrefid.ToString() + ")"; break;
						case (int)Customer.eMfgCreditType.eFleetCharge: creditcardTD.ReferencedAccountDescription = "Fleet Charge (" + _posDocument.CustomerName + ") (" + customerrefid.ToString() + ")"; break;
                        case (int)Customer.eMfgCreditType.eFreeway:
                            {
                                ValidateCreditCardCommand cmd = new ValidateCreditCardCommand();
                                creditcardTD.ReferencedAccountDescription = "Freeway (" + cmd.CreditCardType(_posDocument.MfgCreditAccount) + ") (" + customerrefid.ToString() + ")"; break;
                            }
                        default: creditcardTD.ReferencedAccountDescription = "Credit Card (" + _posDocument.CreditCardRef + ")"; break;
                    }
                    // Not reversed, so a positive card amount is debited.
                    AdjustTransactionDetail(creditcardTD, _posDocument.AmountCreditCard, false);
                }

                if (checkTD == null && _posDocument.AmountCheck != 0)
                {
                    checkTD = _transaction.Details.AddNew();
                    checkTD.PostedDate = _document.PostedDate;
                    checkTD.DocumentLineID = -11;
                    checkTD.GLAccountID = defaults.CheckAccountID;
                    checkTD.GlAccountDescription = defaults.CheckAccount;
                    checkTD.ReferencedAccountDescription = "Check (" + _posDocument.CheckNumber + ")";
                    AdjustTransactionDetail(checkTD, _posDocument.AmountCheck, false);
                }

                if (cashTD == null)
                {
                    // Created when either cash received or change given is non-zero. Example: cash
                    // 50 and change 8 debit 50, and the reversed 8 lowers the debit to 42.
                    if (_posDocument.AmountCash != 0 || _posDocument.AmountChange != 0)
                    {
                        cashTD = _transaction.Details.AddNew();
                        cashTD.PostedDate = _document.PostedDate;
                        cashTD.DocumentLineID = -4;
                        cashTD.GLAccountID = defaults.CashAccountID;
                        cashTD.GlAccountDescription = defaults.CashAccount;
                        cashTD.ReferencedAccountDescription = "Cash";
                        AdjustTransactionDetail(cashTD, _posDocument.AmountCash, false);
                        AdjustTransactionDetail(cashTD, _posDocument.AmountChange, true);
                    }
                }

                // The receivable line points at the customer, so the amount on account is tracked
                // against them.
                if (accountTD == null && _posDocument.AmountAccount != 0)
                {
                    accountTD = _transaction.Details.AddNew();
                    accountTD.PostedDate = _document.PostedDate;
                    accountTD.DocumentLineID = -5;
                    accountTD.ReferencedAccountId = _posDocument.CustomerId;
                    accountTD.ReferencedAccountDescription = "(" + customerrefid.ToString() + ") " + _posDocument.CustomerName;
                    accountTD.ReferenceType = Transaction.ReferenceType.eCustomer;
                    accountTD.GLAccountID = defaults.CustomerAccountID;
                    accountTD.GlAccountDescription = defaults.CustomerAccount;
                    AdjustTransactionDetail(accountTD, _posDocument.AmountAccount, false);
                }

                // The contract line is referenced as a supplier, using the document's contract
                // reference and due date.
                if (contractTD == null && _posDocument.AmountContract != 0)
                {
                    contractTD = _transaction.Details.AddNew();
                    contractTD.PostedDate = _document.PostedDate;
                    contractTD.DueDate = _posDocument.DueDate;
                    contractTD.ReferencedAccountDescription = "(" + _posDocument.ContractRefID.ToString() + ") " + _posDocument.ContractRef;
                    contractTD.ReferencedAccountId = _posDocument.ContractRefID;
                    contractTD.ReferenceType = Transaction.ReferenceType.eSupplier;
                    contractTD.DocumentLineID = -6;
                    contractTD.GLAccountID = defaults.ContractAccountID;
                    contractTD.GlAccountDescription = defaults.ContractAccount;
                    AdjustTransactionDetail(contractTD, _posDocument.AmountContract, false);
                }

                if (depositTD == null && _posDocument.AmountDeposit != 0)
                {
                    depositTD = _transaction.Details.AddNew();
                    depositTD.PostedDate = _document.PostedDate;
                    depositTD.DueDate = _posDocument.DueDate;
                    depositTD.DocumentLineID = -7;
                    depositTD.ReferencedAccountId = _posDocument.CustomerId;
                    depositTD.ReferencedAccountDescription = "(" + customerrefid.ToString() + ") " + _posDocument.CustomerName;
                    depositTD.ReferenceType = Transaction.ReferenceType.eCustomer;
                    depositTD.GLAccountID = defaults.DepositAccountID;
                    depositTD.GlAccountDescription = defaults.DepositAccount;
                    AdjustTransactionDetail(depositTD, _posDocument.AmountDeposit, false);
                }

                // The reference type comes from the document rather than being fixed, unlike the
                // other tender lines.
                if (otherTD == null && _posDocument.AmountOther != 0)
                {
                    otherTD = _transaction.Details.AddNew();
                    otherTD.PostedDate = _document.PostedDate;
                    otherTD.DueDate = _posDocument.DueDate;
                    otherTD.DocumentLineID = -8;
                    otherTD.GLAccountID = defaults.OtherAccountID;
                    otherTD.GlAccountDescription = defaults.OtherAccount;
                    otherTD.ReferencedAccountDescription = "(" + _posDocument.OtherRefID.ToString() + ") " + _posDocument.OtherRef;
                    otherTD.ReferencedAccountId = _posDocument.OtherRefID;
                    otherTD.ReferenceType = _posDocument.OtherReferenceType;
                    AdjustTransactionDetail(otherTD, _posDocument.AmountOther, false);
                }
            }
            else if (_posDocument.CustomerType == (int)Customer.LCustomerType.Internal)
            {
                // Internal documents get one internal line instead of tenders. It starts at zero,
                // and ProcessDetails debits it with the cost of each line.
                if (internalTD == null)
                {
                    internalTD = _transaction.Details.AddNew();
                    internalTD.PostedDate = _document.PostedDate;
                    internalTD.DocumentLineID = -9;
                    GLAccount glAccount = accts.GetItem(defaults.InternalAccountID);
                    internalTD.GLAccountID = glAccount.DatabaseId;
                    internalTD.GlAccountDescription = glAccount.AccountDescription;
                }
            }
            else
                throw new Exception("Unknown pay type");

            // The line postings must follow the header lines, because ProcessDetails adds to the
            // tax and internal lines created above.
            ProcessDetails(accts, defaults, internalTD, taxTD, _posDocument.CustomerType == (int)Customer.LCustomerType.Internal, customerrefid);

            // Balance is the net debit of the tender lines. The tax line is not added in, and
            // additionalTaxTD is only counted when it already exists on the transaction, since
            // this method never creates one.
            if (creditcardTD != null)
            { _document.Balance += creditcardTD.AmountDebit - creditcardTD.AmountCredit; }
            // Example: a card debit of 80 and a cash debit of 20 give a balance of 100, and a
            // tender line left with a credit lowers the total.
            if (checkTD != null)
            { _document.Balance += checkTD.AmountDebit - checkTD.AmountCredit; }
            if (cashTD != null)
            { _document.Balance += cashTD.AmountDebit - cashTD.AmountCredit; }
            if (accountTD != null)
            { _document.Balance += accountTD.AmountDebit - accountTD.AmountCredit; }
            if (internalTD != null)
            { _document.Balance += internalTD.AmountDebit - internalTD.AmountCredit; }
            if (additionalTaxTD != null)
            { _document.Balance += additionalTaxTD.AmountDebit - additionalTaxTD.AmountCredit; }
            if (depositTD != null)
            { _document.Balance += depositTD.AmountDebit - depositTD.AmountCredit; }
            if (otherTD != null)
            { _document.Balance += otherTD.AmountDebit - otherTD.AmountCredit; }
            if (contractTD != null)
            { _document.Balance += contractTD.AmountDebit - contractTD.AmountCredit; }
        }

        /// <summary>
        /// Applies a signed amount to a line that keeps one side only, netting against the opposite
        /// side before crossing over. reverse flips the sign first, so a reversed positive amount
        /// is a credit.
        /// </summary>
        private void AdjustTransactionDetail(TransactionDetail item, decimal amount, bool reverse)
        {
            if (reverse) { amount *= -1; }

            // Example: a line with credit 30 and amount +50 becomes debit 20, credit 0. With
            // credit 30 and amount +10 it becomes credit 20. With credit 30 and amount +30 both
            // sides end at 0.
            if (amount > 0)
            {
                if (item.AmountDebit > 0)
                {
                    item.AmountDebit += amount;
                    return;
                }
                if (item.AmountCredit > 0)
                {
                    if (item.AmountCredit > amount)
                    {
                        item.AmountCredit -= amount;
                        return;
                    }
                    else
                    {
                        item.AmountDebit = amount - item.AmountCredit;
                        item.AmountCredit = 0;
                        return;
                    }
                }
                item.AmountDebit += amount;
                return;
            }
            // Zero and negative amounts take this path. Zero adds nothing, and a negative amount
            // mirrors the branch above, so debit 40 with amount -50 becomes credit 10.
            amount = Math.Abs(amount);
            if (item.AmountCredit > 0)
            {
                item.AmountCredit += amount;
                return;
            }
            if (item.AmountDebit > 0)
            {
                if (item.AmountDebit > amount)
                {
                    item.AmountDebit -= amount;
                    return;
                }
                else
                {
                    item.AmountCredit = amount - item.AmountDebit;
                    item.AmountDebit = 0;
                    return;
                }
            }
            item.AmountCredit += amount;
        }

        /// <summary>
        /// Builds or refreshes one general-ledger line for a document line. A saved line
        /// (PosdocumentdetailId &gt; 0) reuses the existing detail matched by line and
        /// accountid, so reposting overwrites amounts instead of duplicating them. Amounts are
        /// signed: positive becomes a debit, negative a credit, and reverse flips the sign first.
        /// </summary>
        private TransactionDetail NewTransactionDetail(POSDocumentDetail item, int accountid, string accountdesc, decimal amount,
            string referencename, int referenceid, Transaction.ReferenceType referencetype, int surrogatekey, bool reverse, decimal quantity)
        {
            TransactionDetail tran=null;
            // Only saved lines can be matched, because unsaved ones have no detail ID yet, so they
            // always get a new ledger line. Matching by line and account gives at most one ledger
            // line per account for each saved line.
            if (item.PosdocumentdetailId > 0)
            {
                tran = _transaction.Details.FindDetailByDocumentLineAccountID(item.PosdocumentdetailId, accountid);
            }
            if (tran == null)
            {
                tran = _transaction.Details.AddNew();
                tran.PostedDate = _transaction.PostedDate;
            }
            tran.GLAccountID = accountid;
            tran.GlAccountDescription = accountdesc;
            // Both sides are cleared before the amount is set, so a reused line is overwritten,
            // not added to. A zero amount ends as credit 0.
            tran.AmountCredit = 0;
            tran.AmountDebit = 0;
            if (reverse) { amount *= -1; }
            if (amount > 0)
            { tran.AmountDebit = Math.Abs(amount); }
            else { tran.AmountCredit = Math.Abs(amount); }

            tran.PostedDate = _document.Date;
            tran.Quantity = quantity;
            tran.SurrogateKey = surrogatekey;
            tran.ReferencedAccountDescription = referencename;
            tran.ReferencedAccountId = referenceid;
            tran.ReferenceType = referencetype;
            tran.IgnoreSalesHistory = item.IgnoreSalesHistory;

            return tran;
        }

        private void ProcessDetails(GLAccounts glAccts, AccountCommand defaultAccounts, TransactionDetail InternalAccount,
            TransactionDetail TaxAccount, bool isInternal, string customerrefid)
        {
            int counter = 0;
            GLAccount DefaultRev = glAccts.GetItem(defaultAccounts.DefaultRevenueAccountID);
            GLAccount DefaultCogs = glAccts.GetItem(defaultAccounts.DefaultCOGSAccountID);
            GLAccount DefaultCoreDirty = glAccts.GetItem(defaultAccounts.DirtyCoreAccountID);
            foreach (POSDocumentDetail de in _posDocument.Details)
            {
                counter++;
                de.SurrogateKey = counter;
                switch (de.LineType)
                {
                    case POSLineType.eItem:
                        // Item lines look up their accounts by item ID and customer type. The
                        // account IDs are also written onto the line itself.
                        AccountPartCommand partAccounts = DataPortal.Execute<AccountPartCommand>(new AccountPartCommand(de.ItemID, this._posDocument.CustomerType));
                        de.AccountId = partAccounts.InvAccountID;
                        de.RevenueAccountId = partAccounts.RevAccountID;
                        de.CogsAccountId = partAccounts.CogsAccountID;

                        // Cost is average cost times quantity rounded to two places, falling back
                        // to the line's rounded total average cost when that gives zero. Example:
                        // 3.3333 x 3 = 9.9999 rounds to 10.00.
                        decimal costamount = (decimal)System.Data.SqlTypes.SqlDecimal.Round(partAccounts.AvgCost * de.Quantity, 2);
                        if (costamount == 0)
                        {
                            costamount = de.RoundTotalAvgCost;
                        }

                        // Internal item: the internal line is debited with the cost and inventory
                        // credited with the same amount, with the quantity recorded as negative.
                        if (isInternal)
                        {
                            // Internal lines charge the internal account with costamount, the
                            // same amount the inventory line below uses.
                            AdjustTransactionDetail(InternalAccount, costamount, false);
                            NewTransactionDetail(de, partAccounts.InvAccountID, partAccounts.InvDesc, costamount, de.ItemNumber, de.ItemID,
                                Transaction.ReferenceType.ePart, counter, true, -1 * de.Quantity);
                            continue;
                        }

                        // Non-internal example: subtotal 25 and cost 10 give a revenue credit of
                        // 25, a COGS debit of 10 and an inventory credit of 10, with the line's
                        // rounded tax credited to the tax line.
                        NewTransactionDetail(de, partAccounts.RevAccountID, partAccounts.RevDesc, de.SubTotal, de.ItemNumber,
                            de.ItemID, Transaction.ReferenceType.ePart, counter, true, 0);
                        NewTransactionDetail(de, partAccounts.CogsAccountID, partAccounts.CogsDesc, costamount, de.ItemNumber, de.ItemID,
                            Transaction.ReferenceType.ePart, counter, false, de.Quantity);
                        NewTransactionDetail(de, partAccounts.InvAccountID, partAccounts.InvDesc, costamount, de.ItemNumber, de.ItemID,
                            Transaction.ReferenceType.ePart, counter, true, -1 * de.Quantity);
                        AdjustTransactionDetail(TaxAccount, de.RoundTax, true);
                        continue;
                    // Core charges post only revenue and tax, with no cost or inventory entries;
                    // for internal customers only the account IDs on the line are set.
                    case POSLineType.eCoreCharge:
                        AccountPartCommand corechargeAccounts = DataPortal.Execute<AccountPartCommand>(new AccountPartCommand(de.ItemID, this._posDocument.CustomerType));
                        de.AccountId = corechargeAccounts.InvAccountID;
                        de.RevenueAccountId = corechargeAccounts.RevAccountID;
                        de.CogsAccountId = corechargeAccounts.CogsAccountID;
                        if (isInternal) continue;
                        NewTransactionDetail(de, corechargeAccounts.RevAccountID, corechargeAccounts.RevDesc, de.SubTotal, de.ItemNumber,
                         de.ItemID, Transaction.ReferenceType.eCoreCharge, counter, true, 0);
                        AdjustTransactionDetail(TaxAccount, de.RoundTax, true);
                        continue;
                    case POSLineType.eCoreReturn:
                        // Core returns look up accounts by product and location, not by item ID
                        // like items and core charges.
                        AccountPartCommand corereturnAccounts = DataPortal.Execute<AccountPartCommand>(new AccountPartCommand(de.ProductId,
                            de.LocationId, this._posDocument.CustomerType));
                        de.AccountId = corereturnAccounts.InvAccountID;
                        de.RevenueAccountId = corereturnAccounts.RevAccountID;
                        de.CogsAccountId = corereturnAccounts.CogsAccountID;
                        // Internal return: the internal line is debited with the cost and the
                        // dirty-core account credited with it.
                        if (isInternal)
                        {
                            AdjustTransactionDetail(InternalAccount, de.RoundTotalCost, false);
                            NewTransactionDetail(de, DefaultCoreDirty.DatabaseId, DefaultCoreDirty.AccountDescription, de.RoundTotalCost,
                                         de.ItemNumber, de.ItemID, Transaction.ReferenceType.eCoreReturn, counter, true, 0);
                            continue;
                        }
                        // The part's own revenue and COGS accounts are used only when both were
                        // found; otherwise both come from the location defaults.
                        if (corereturnAccounts.RevAccountID != 0 && corereturnAccounts.CogsAccountID != 0)
                        {
                            NewTransactionDetail(de, corereturnAccounts.RevAccountID, corereturnAccounts.RevDesc, de.SubTotal,
                               de.ItemNumber, de.ItemID, Transaction.ReferenceType.eCoreReturn, counter, true, 0);
                            NewTransactionDetail(de, corereturnAccounts.CogsAccountID, corereturnAccounts.CogsDesc, de.RoundTotalCost,
                              de.ItemNumber, de.ItemID, Transaction.ReferenceType.eCoreReturn, counter, false, 0);
                        }
                        else
                        {
                            NewTransactionDetail(de, DefaultRev.DatabaseId, DefaultRev.AccountDescription, de.SubTotal,
                               de.ItemNumber, de.ItemID, Transaction.ReferenceType.eCoreReturn, counter, true, 0);
                            NewTransactionDetail(de, DefaultCogs.DatabaseId, DefaultCogs.AccountDescription, de.RoundTotalCost,
                              de.ItemNumber, de.ItemID, Transaction.ReferenceType.eCoreReturn, counter, false, 0);
                        }
                        // The dirty-core account is credited with the cost on every non-internal
                        // return, whichever revenue and COGS accounts were used.
                        NewTransactionDetail(de, DefaultCoreDirty.DatabaseId, DefaultCoreDirty.AccountDescription, de.RoundTotalCost,
                            de.ItemNumber, de.ItemID, Transaction.ReferenceType.eCoreReturn, counter, true, 0);
                        AdjustTransactionDetail(TaxAccount, de.RoundTax, true);
                        continue;
                    // Misc lines without a revenue account post their subtotal to one account.
                    // Lines that have one post a revenue, COGS and inventory set like an item,
                    // using the line's own account IDs.
                    case POSLineType.eMisc:
                        if ((de.RevenueAccountId == 0))
                        {
                            if (isInternal)
                            {
                                // The account ID is passed through the company account lookup and
                                // the result's ID written back, so the line stores the ID of the
                                // account that was found.
                                GLAccount misctemp = glAccts.GetItem(de.AccountId);
                                de.AccountId = misctemp.DatabaseId;

                                AdjustTransactionDetail(InternalAccount, de.SubTotal, false);
                                NewTransactionDetail(de, misctemp.DatabaseId, misctemp.AccountDescription, de.SubTotal, "", 0,
                                    Transaction.ReferenceType.eNA, counter, true, 0);
                            }
                            else
                            {
                                GLAccount misctemp = glAccts.GetItem(de.AccountId);
                                de.AccountId = misctemp.DatabaseId;
                                // These four item names, compared in upper case so letter case
                                // does not matter, are posted against the customer, with the
                                // customer ID, name and reference in the description.
                                if (de.ItemNumber.ToUpper() == "CUSTOMER DEPOSIT" || de.ItemNumber.ToUpper() == "SALES ORDER DEPOSIT" ||de.ItemNumber.ToUpper()=="SALES ORDER DEPOSIT RETURNED" || de.ItemNumber.ToUpper()=="PAYMENT ON ACCOUNT")
                                {
                                    NewTransactionDetail(de, misctemp.DatabaseId, misctemp.AccountDescription, de.SubTotal, "(" +
                                        this.POSDocument.CustomerId.ToString() + ") " + this.POSDocument.CustomerName +
                                        " (" + customerrefid.ToString() + ")", this.POSDocument.CustomerId,
                                        Transaction.ReferenceType.eCustomer, counter, true, 0);
                                }
                                else
                                {
                                    NewTransactionDetail(de, misctemp.DatabaseId, misctemp.AccountDescription, de.SubTotal,
                                       "", 0, Transaction.ReferenceType.eNA, counter, true, 0);
                                }
                                AdjustTransactionDetail(TaxAccount, de.RoundTax, true);
                            }

                            continue;
                        }
                        // Internal misc lines with a revenue account debit the internal line with
                        // the cost and credit the line's account with it.
                        if (isInternal)
                        {
                            GLAccount internalinv = glAccts.GetItem(de.AccountId);
                            de.AccountId = internalinv.DatabaseId;

                            AdjustTransactionDetail(InternalAccount, de.RoundTotalCost, false);
                            NewTransactionDetail(de, internalinv.DatabaseId, internalinv.AccountDescription, de.RoundTotalCost, "", 0, Transaction.ReferenceType.eNA, counter, true, 0);
                            continue;
                        }
                        // All three accounts are resolved through the company account lookup, and
                        // their IDs are written back onto the line before posting.
                        GLAccount revenueAccount = glAccts.GetItem(de.RevenueAccountId);
                        GLAccount cogsAccount = glAccts.GetItem(de.CogsAccountId);
                        GLAccount inventoryAccount = glAccts.GetItem(de.AccountId);

						de.AccountId = inventoryAccount.DatabaseId;
                        de.RevenueAccountId = revenueAccount.DatabaseId;
                        de.CogsAccountId = cogsAccount.DatabaseId;

                        NewTransactionDetail(de, revenueAccount.DatabaseId, revenueAccount.AccountDescription, de.SubTotal, "", 0, Transaction.ReferenceType.eNA, counter, true, 0);
                        NewTransactionDetail(de, cogsAccount.DatabaseId, cogsAccount.AccountDescription, de.RoundTotalCost, "", 0, Transaction.ReferenceType.eNA, counter, false, 0);
                        // The inventory entry is referenced to the line's supplier, while the
                        // revenue and COGS entries carry no reference.
                        NewTransactionDetail(de, inventoryAccount.DatabaseId, inventoryAccount.AccountDescription, de.RoundTotalCost, "(" + de.SupplierId.ToString() + ") " + de.SupplierReference,
                            de.SupplierId, Transaction.ReferenceType.eSupplier, counter, true, 0);
                        AdjustTransactionDetail(TaxAccount, de.RoundTax, true);
                        continue;
                }
            }
        }
        #endregion
    }
}
