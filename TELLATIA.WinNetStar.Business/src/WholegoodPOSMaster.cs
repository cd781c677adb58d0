/*
 * Combines a point-of-sale wholegood sale into one CSLA business object built from a Document
 * header, a WholegoodPOSDocument with its detail lines, a Transaction of ledger lines, sales tax
 * details, trade-in temps and product cores. Callers get an instance from a factory: new, fetch,
 * or a Clone-based convert, copy or deposit. They then run CalculateTax for tax details and
 * totals, PostPOSDocument for payment, tax and per-line ledger lines, and GenerateCores for core
 * lines. Save stamps dates when dirty, then UpdateChildren writes every child in one SQL
 * transaction, in an order that lets later rows pick up ids created earlier, matched by
 * gSurrogateKey. The static SessionRefInvoiceID is shared by all instances.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Security;
using System.Text;
using Csla;
using Csla.Data;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Root object of the sale; Serializable lets the CSLA data portal move it and all of its
    /// children between client and server. Its own validation covers only DocumentType, while
    /// IsValid, IsDirty and BrokenRules also ask the child objects.
    /// </summary>
    [Serializable()]
    public class WholegoodPOSMaster : BusinessBase<WholegoodPOSMaster>, IMasterDocument
    {
        
        #region Public Types

        /// <summary>
        /// Kind of document. Plain and wholegood variants both exist, and the checks differ in
        /// which one they use: the factory, Save and UpdateChildren test eWholegoodInvoice, while
        /// CanConvert tests eEstimate and eInvoice, and the final inventory step in UpdateChildren
        /// tests eEstimate.
        /// </summary>
        public enum eDocumentType
        {
            eNA = 0,
            eInvoice = 1,
            eSalesOrder = 2,
            eEstimate = 3,
            eWholegoodInvoice = 4,
            eWholegoodSalesOrder = 5,
            eWholegoodEstimate = 6

        }

        /// <summary>
        /// Kind of detail line. ProcessDetails picks the ledger accounts from it, GenerateCores
        /// reads the two core kinds, and ConvertPOSDocument drops a trade-in's temp record together
        /// with a closed trade-in line.
        /// </summary>
        public enum eLineType
        {
            eNA = 0,
            eItem = 1,
            eCoreCharge = 2,
            eCoreReturn = 3,
            eMisc = 4,
            eWholegood = 5,
            eTradeIn = 6
        }

        /// <summary>
        /// Overall document status; NewWholegoodPOSMaster starts every new document at eOpen.
        /// </summary>
        public enum eStatus
        {
            eNA = 0,
            eOpen = 1,
            ePartial = 2,
            eClosed = 3,
            eVoided = 4
        }

        public enum eLineStatus
        {
            eNA = 0,
            eOpen = 1,
            eOrdered = 2,
            eClosed = 3
        }

        public enum ePaymentType
        {
            eNA = 0,
            eAccount = 1,
            eCash = 2,
            eCredit = 3,
            eCheck = 4
        }

        public enum eOrderStatus
        {
            eNA = 0,
            eToBeShipped = 1,
            eShipped = 2
        }

        // DocumentLineID of the document's payment and tax ledger lines (lines of the document
        // itself have their own positive ids).
        public enum eLineItemId
        {
            eSalesTax = -2,
            eMfgCCAccount = -3,
            eCash = -4,
            eCustomerAccount = -5,
            eContractAccount = -6,
            eDepositAccount = -7,
            eOtherAccount = -8,
            eDirtyCoreReturn = -9,
            eWarrantyAccount = -10,
            /// <summary>
            /// eCheck and eChequeAccount share -11. PostPOSDocument looks the check line up through
            /// eCheck and creates it with eChequeAccount, so both names find the same ledger line.
            /// </summary>
            eCheck = -11,
            eChequeAccount = -11
        }

        #endregion



        #region Business Properties and Methods

        /// <summary>
        /// Ledger lines of the document. MakeNew and CopyNew replace it with an empty transaction,
        /// and the fetch replaces it with the stored one only when a row is found.
        /// </summary>
        private Transaction _transaction = Transaction.NewTransaction();
        /// <summary>
        /// Holds the customer, tax and payment amounts and the detail lines; most calculations in
        /// this class read from it or write to it.
        /// </summary>
        private WholegoodPOSDocument _posDocument = WholegoodPOSDocument.NewWholegoodPOSDocument();
        /// <summary>
        /// Header that supplies the document ID, date, location and balance. UpdateChildren copies
        /// its ID onto the POS document, trade-ins and transaction.
        /// </summary>
        private Document _document = Document.NewDocument();
        /// <summary>
        /// Cores charged or returned on this sale. It starts empty and GenerateCores rebuilds it.
        /// UpdateChildren saves it before and after the POS document so that both sides of each
        /// link get ids.
        /// </summary>
        private ProductCores _cores = ProductCores.NewProductCores();
        /// <summary>
        /// Temporary wholegood records for trade-in lines, matched to detail lines by their link
        /// id.
        /// </summary>
        private WholegoodTemps _tradeins = WholegoodTemps.NewWholegoodTemps();
        /// <summary>
        /// Sales tax payable rows, rebuilt by CalculateTax and saved only for wholegood invoices.
        /// </summary>
        private DocumentSalesTaxPayableDetails _taxDetails = DocumentSalesTaxPayableDetails.NewDocumentSalesTaxPayableDetails();
        /// <summary>
        /// When true, PostTransaction does nothing, the fetch skips the transaction, tax details
        /// and trade-ins, and UpdateChildren skips every step after the second cores save.
        /// </summary>
        private bool _isTemplate = false;
        /// <summary>
        /// Static, so one value is shared by every instance in the process; each reset method,
        /// static or instance, sets it to zero.
        /// </summary>
        private static int SessionRefInvoiceID;

        public bool IsTemplate
        {
            get
            {
                return _isTemplate;
            }
            set
            {
                _isTemplate = value;
            }
        }

        /// <summary>
        /// True whenever the transaction's credits and debits do not net to zero; see TransBalance.
        /// </summary>
        public bool OutOfBalance
        {
            get
            {
                if (TransBalance != 0)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Credits minus debits over every ledger line. Example: a line debited 107 and lines
        /// credited 100 and 7 give 0. If the 7 tax credit were missing, the result would be -7.
        /// </summary>
        public decimal TransBalance
        {
            get
            {
                decimal transtotal = 0;
                foreach (TransactionDetail item in _transaction.Details)
                {
                    transtotal -= item.AmountDebit;
                    transtotal += item.AmountCredit;
                }
                return transtotal;
            }
        }

        /// <summary>
        /// Stamps the header's date as the posted date on both header and transaction and marks the
        /// transaction posted, all in memory; templates are left unposted. Save's
        /// SetDocumentInformation does the same stamping without the template check.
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

            }
        }

        /// <summary>
        /// A voided header wins over whatever status the POS document reports.
        /// </summary>
        public string POSDocumentStatusString
        {
            get
            {
                if (_document.IsVoided)
                {
                    return "Void";
                }
                else
                {
                    return this.POSDocument.POSDocumentStatusString;
                }
            }
        }

        /// <summary>
        /// Same value as Id, but without the CanReadProperty check.
        /// </summary>
        public int DocumentID
        {
            get
            {
                return _document.ID;
                
            }
        }

        /// <summary>
        /// Setting the date writes it to the header and to both the document and invoice dates of
        /// the POS document, so the three stay equal, then reruns the CSLA rules registered for
        /// DocumentDate. Reading returns the header's copy only.
        /// </summary>
        public DateTime DocumentDate
        {
            set
            {
                _document.Date = value;
                _posDocument.DocumentDate = value;
                _posDocument.InvoiceDate = value;
                this.ValidationRules.CheckRules("DocumentDate");
            }
            get
            {
                return _document.Date;
            }
        }
        /// <summary>
        /// Sets the location on the header and the POS document only; the detail lines get it
        /// later, when Save calls SetDocumentInformation.
        /// </summary>
        public int LocationID
        {
            get
            {
                return _document.LocationId;
            }
            set
            {
                _document.LocationId = value;
                _posDocument.LocationId = value;
            }
        }

        /// <summary>
        /// Voidable only when the header and POS document both allow it and the transaction is not
        /// read-only.
        /// </summary>
        public bool Voidable
        {
            get
            {
                if (_document.Voidable && _posDocument.Voidable && !_transaction.ReadOnly)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Any one of these makes the whole sale read-only: the header has associations or is
        /// voided, or the transaction or POS document is read-only.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                if (_document.HasAssociations || _document.IsVoided || _transaction.ReadOnly || _posDocument.ReadOnly)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Marked as the key field for data binding. CanReadProperty with true throws instead of
        /// returning false when reading is not allowed.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public int Id
        {
            get
            {
                CanReadProperty("Id", true);
                return _document.ID;
            }
        }

        /// <summary>
        /// Joins this object's own broken rule descriptions, one per line, with the text of the
        /// header, POS document and transaction broken rules, in that order; tax details and
        /// trade-ins are not included.
        /// </summary>
        public string BrokenRules
        {
            get
            {
                StringBuilder br = new StringBuilder();
                foreach (Csla.Validation.BrokenRule brokenRule in this.BrokenRulesCollection)
                {
                    br.Append(brokenRule.Description + System.Environment.NewLine);
                }
                br.Append(_document.BrokenRules);
                br.Append(_posDocument.BrokenRules);
                br.Append(_transaction.BrokenRules);
                return br.ToString();
            }
        }

       
        /// <summary>
        /// Estimates can always be converted and plain invoices never. Any other type can be
        /// converted while at least one line's sold status is not "Closed" or some deposit is still
        /// unused. Example: a sales order whose lines are all "Closed" and whose
        /// DepositUnusedAmount is 0 returns false. The checks compare against the plain eEstimate
        /// and eInvoice values, so the wholegood types go through the line and deposit checks.
        /// </summary>
        public bool CanConvert
        {
            get
            {
                if (_posDocument.DocumentType == WholegoodPOSMaster.eDocumentType.eEstimate)
                {
                    return true;
                }
                else
                {
                    if (_posDocument.DocumentType == WholegoodPOSMaster.eDocumentType.eInvoice)
                    {
                        return false;
                    }
                    else
                    {
                        foreach (WholegoodPOSDocumentDetail item in this._posDocument.Details)
                        {
                            if (item.QuantitySoldStatus != "Closed")
                            {
                                return true;
                            }
                        }

                        if (_posDocument.DepositUnusedAmount != 0)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Each of these getters hands back the child object itself, so changes made through it
        /// show up in this master's IsDirty and IsValid.
        /// </summary>
        public Transaction Transaction
        {
            get
            {
                CanReadProperty("Transaction", true);

                return _transaction;
            }
        }

        public WholegoodPOSDocument POSDocument
        {
            get
            {
                CanReadProperty("POSDocument", true);

                return _posDocument;
            }
        }

       

        public Document Document
        {
            get
            {
                CanReadProperty("Document", true);

                return _document;
            }
        }

        public WholegoodTemps TradeIns
        {
            get
            {
                CanReadProperty("TradeIns", true);

                return _tradeins;
            }
        }

        /// <summary>
        /// Valid only when this object and all five of these children are valid; the cores are not
        /// checked.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                return base.IsValid &&
                    _transaction.IsValid &&
                    _posDocument.IsValid &&
                    _document.IsValid &&
                    _taxDetails.IsValid &&
                    _tradeins.IsValid;
            }
        }

        /// <summary>
        /// Dirty when this object or the transaction, POS document, header or trade-ins have
        /// changed. Tax details and cores are not checked, so a change to those alone leaves
        /// IsDirty false, and Save then skips SetDocumentInformation.
        /// </summary>
        public override bool IsDirty
        {
            get
            {
                return base.IsDirty ||
                    _transaction.IsDirty ||
                    _posDocument.IsDirty ||
                    _document.IsDirty ||
                    _tradeins.IsDirty;
            }
        }

        /// <summary>
        /// CSLA uses this value as the object's identity, so it follows the header's ID and changes
        /// once a new header is inserted.
        /// </summary>
        protected override object GetIdValue()
        {
            return _document.ID;
        }

        public DocumentSalesTaxPayableDetails TaxDetails
        {
            get
            {
                return _taxDetails;
            }
        }

        /// <summary>
        /// Removes every tax detail. The items are first copied to a separate list because removing
        /// from a collection while enumerating it throws.
        /// </summary>
        public void ResetTax()
        {
            ArrayList removeitems = new ArrayList();
            foreach (DocumentSalesTaxPayableDetail removeitem in _taxDetails)
            {
                removeitems.Add(removeitem);
            }
            foreach (DocumentSalesTaxPayableDetail removeitem in removeitems)
            {
                _taxDetails.Remove(removeitem);
            }
        }

        /// <summary>
        /// Clears and rebuilds the tax details line by line through the given calculator. It then
        /// stores the taxable, non-taxable and BODS totals on the POS document and the grand total
        /// as the header balance. ConvertPOSDocument and CopyPOSDocument leave the tax details
        /// empty, while GenerateDeposit calls this method itself.
        /// </summary>
        public void CalculateTax(GenericSalesTaxCalculator _taxCalculator, int companyId)
        {
            try
            {
                //clear out the tax details
                ArrayList removeitems = new ArrayList();
                foreach (DocumentSalesTaxPayableDetail removeitem in _taxDetails)
                {
                    removeitems.Add(removeitem);
                }
                foreach (DocumentSalesTaxPayableDetail removeitem in removeitems)
                {
                    _taxDetails.Remove(removeitem);
                }

                // Internal customers get no tax. The method returns with the tax details empty and
                // before the totals at the end, so TaxableAmount, NonTaxableAmount, the BODS
                // amounts and the header balance keep their earlier values.
                if (_posDocument.CustomerType == (int)Customer.LCustomerType.Internal)
                {
                    return;
                }


                decimal nontaxableamount = 0;
                decimal taxableamount = 0;
                decimal bodsnontaxableamount = 0;
                decimal bodstaxableamount = 0;
                foreach (WholegoodPOSDocumentDetail detailItem in _posDocument.Details)
                {
                    // A line without a tax group stops the whole calculation; tax details already
                    // added for earlier lines stay in the collection.
                    if (detailItem.TaxGroupId == 0)
                    {
                        throw new Exception("You must have a Tax Group for each line item.");
                    }
                    // The ship-to address replaces the customer's when ShipTo is set. The pair is
                    // worked out again for every line, although it does not depend on the line.
                    string state = _posDocument.CustomerState;
                    string zip = _posDocument.CustomerZip;
                    if (_posDocument.ShipTo)
                    {
                        state = _posDocument.ShipState;
                        zip = _posDocument.ShipZip;
                    }
                    // The calculator adds this line's rows to _taxDetails; drop shipping is passed
                    // as a flag that is true when DropShip is above zero.
                    _taxCalculator.CalcSalesTaxUpdated(_taxDetails, detailItem, detailItem.DropShip > 0, _posDocument.TaxStatusId, _posDocument.CustomerType, this._document.ID, this._posDocument.InvoiceNumber,
                        this._document.Date, this._document.LocationId, companyId, this._document.TypeID, _posDocument.ShipTo,
                        state, _posDocument.TaxgroupId, zip, _posDocument.CustomerId, ((ITaxableDetail)detailItem).MultiStateTaxProfileID);
                    // When the calculator picks a new tax group for all lines, it becomes the
                    // document's group, and later lines in this loop are sent the new value.
                    if (_taxCalculator.NewTaxGroupID != 0 && _taxCalculator.ChangeAllGroups)
                    {
                        this.POSDocument.TaxgroupId = _taxCalculator.NewTaxGroupID;
                    }

                    //for the total, we keep track of taxable and non taxable amounts.
                    decimal taxablesales = 0;
                    // A line counts as taxable when any tax row carrying its detail id has
                    // non-zero taxable sales. Example: lines with subtotals 100 (taxed) and 40
                    // (exempt) end with TaxableAmount 100 and NonTaxableAmount 40.
                    foreach (DocumentSalesTaxPayableDetail taxDetail in _taxDetails)
                    {
                        if (taxDetail.LineitemId == detailItem.PosdocumentdetailId && taxDetail.TaxableSales != 0)
                        {
                            taxablesales = detailItem.SalesTaxSubtotal;
                            break;
                        }
                    }
                    if (taxablesales != 0)
                    {
                        taxableamount += detailItem.SalesTaxSubtotal;
                    }
                    else
                    {
                        nontaxableamount += detailItem.SalesTaxSubtotal;
                    }
                    // BODS amounts are split on the line's own BODSTax value instead of on the tax
                    // rows.
                    if (detailItem.BODSTax != 0)
                    {
                        bodstaxableamount += detailItem.BODSSubTotal;
                    }
                    else
                    {
                        bodsnontaxableamount += detailItem.BODSSubTotal;
                    }
                }
                _posDocument.TaxableAmount = taxableamount;
                _posDocument.NonTaxableAmount = nontaxableamount;
                // The header balance becomes the POS document's grand total after the new tax;
                // PostPOSDocument later overwrites it with the sum of the payment lines.
                _document.Balance = _posDocument.TotalTotal;
                _posDocument.BODSTaxableAmount = bodstaxableamount;
                _posDocument.BODSNonTaxableAmount = bodsnontaxableamount;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds a new wholegood invoice that holds only a deposit line, or a deposit return when
        /// isreturn is set, for the given sales order. The source is cloned and reset by MakeNew,
        /// so pos itself is not changed; the clone keeps the source's customer and header data but
        /// loses every detail line. The single misc line gets the deposit amount as price, no
        /// discount, and the sales order's ReferenceID as source number and in its description. Tax
        /// is recalculated before returning, and nothing is saved.
        /// </summary>
        public static WholegoodPOSMaster GenerateDeposit(WholegoodPOSMaster pos, Customer customer, FeesAndCharge custdeposit, int taxgroup, decimal depositamount, int companyid, GenericSalesTaxCalculator taxcalculator, decimal qty, bool isreturn)
        {
            WholegoodPOSMaster posnew = pos.Clone();
            posnew.MakeNew();
            posnew._posDocument.DocumentType = WholegoodPOSMaster.eDocumentType.eWholegoodInvoice;
            // Exactly one of IsDeposit and IsReturn is set, and either one keeps UpdateChildren
            // from relinking trade-in lines on save.
            posnew._posDocument.IsDeposit = !isreturn;
            posnew._posDocument.IsReturn = isreturn;
            // The lines are copied into a list first because the detail collection cannot be
            // changed while it is enumerated.
            ArrayList removeitems = new ArrayList();
            foreach (WholegoodPOSDocumentDetail removeitem in posnew.POSDocument.Details)
            {
                removeitems.Add(removeitem);
            }
            foreach (WholegoodPOSDocumentDetail removeitem in removeitems)
            {
                posnew.POSDocument.Details.Remove(removeitem);
            }

            // The line is built from the fee definition, quantity and tax group; its price, text,
            // source number and discount are then set after it has been added.
            WholegoodPOSDocumentDetail depositline = posnew.POSDocument.AddLineItemMisc(customer, custdeposit, qty, Guid.Empty, taxgroup, 0, false);
            depositline.Price = depositamount;
            depositline.Description = "Sales Order " + pos.Document.ReferenceID.ToString();
            depositline.SourceDocumentNumber = pos.Document.ReferenceID;
            depositline.Discount = 0;
            posnew.CalculateTax(taxcalculator, companyid);
            return posnew;
        }

        /// <summary>
        /// Makes a new document of the given type from the lines of pos that are still open,
        /// keeping a link back to the source document. pos is cloned and left as it is. MakeNew
        /// gives the copy a fresh header, an empty transaction and empty tax details, which
        /// CalculateTax and PostPOSDocument then need to rebuild.
        /// </summary>
        public static WholegoodPOSMaster ConvertPOSDocument(WholegoodPOSMaster pos, WholegoodPOSMaster.eDocumentType type)
        {
            WholegoodPOSMaster posnew = pos.Clone();
            posnew.MakeNew();
            posnew._posDocument.DocumentType = type;
            posnew.POSDocument.SourceDocumentNumber = pos.Document.ReferenceID;
            posnew.POSDocument.SourceDocumentType = pos.POSDocument.DocumentType;
            // A sales order target gets a new DepositId instead of the one cloned from the source.
            if (type == WholegoodPOSMaster.eDocumentType.eWholegoodSalesOrder)
            {
                posnew.POSDocument.DepositId = Guid.NewGuid();
            }
            ArrayList removeitems = new ArrayList();
            foreach (WholegoodPOSDocumentDetail detailitem in posnew.POSDocument.Details)
            {
                // Lines already "Closed" on the source are dropped. A closed trade-in line also
                // drops the temp record that has the same link id.
                if (detailitem.QuantitySoldStatus == "Closed")
                {
                    removeitems.Add(detailitem);
                    //remove trade in tempos
                    if (detailitem.LineType == WholegoodPOSMaster.eLineType.eTradeIn)
                    {
                        WholegoodTemp tradeintoremove = null;
                        foreach (WholegoodTemp tradein in posnew._tradeins)
                        {
                            if (tradein.LinkId == detailitem.LinkID)
                            {
                                tradeintoremove = tradein;
                                break;
                            }
                        }
                        if (tradeintoremove != null)
                        {
                            posnew._tradeins.Remove(tradeintoremove);
                        }
                    }
                }
                else
                {
                    // Open lines going to a wholegood invoice lose their back order and drop ship
                    // values.
                    if (type == WholegoodPOSMaster.eDocumentType.eWholegoodInvoice)
                    {
                        detailitem.BackOrder = 0;
                        detailitem.DropShip = 0;
                        detailitem.IsDropShip = false;
                    }

                }
                // Only the unsold quantity moves across. Example: a quantity of 5 with 2 sold
                // becomes 3 on the new document. Closed lines are changed too, but they are
                // removed just below.
                detailitem.Quantity = detailitem.Quantity - detailitem.QuantitySold;
                detailitem.SourceDocumentNumber = pos.Document.ReferenceID;
                detailitem.DocumentType = type;
            }

            foreach (WholegoodPOSDocumentDetail removeitem in removeitems)
            {
                posnew.POSDocument.Details.Remove(removeitem);
            }

            // Second pass over the kept lines. Each line's sold status is reset, and lines from a
            // wholegood estimate get a new QuantitySoldId. A line whose source line with the same
            // link id was drop shipped is flagged ConvertedDropship.
            foreach (WholegoodPOSDocumentDetail detailitem in posnew.POSDocument.Details)
            {
                detailitem.QuantitySoldStatus = "N/A";
                //assign new guid id if going from estimate to salesorder
                if (pos.POSDocument.DocumentType == WholegoodPOSMaster.eDocumentType.eWholegoodEstimate)
                {
                    detailitem.QuantitySoldId = Guid.NewGuid();
                }
                foreach (WholegoodPOSDocumentDetail olddetailitem in pos.POSDocument.Details)
                {
                   if (olddetailitem.LinkId == detailitem.LinkId && olddetailitem.IsDropShip)
                   {
                       detailitem.ConvertedDropship = true;
                   }
                }
            }

            // Stores the source POS document's id on the new one.
            posnew._posDocument.ConvertedposdocumentId = pos.POSDocument.PosdocumentId;
            return posnew;
        }

        /// <summary>
        /// Turns a clone into an unsaved new document. CSLA MarkNew makes the next save an insert,
        /// the date becomes today, and the header and POS document are made new. The transaction
        /// and tax details are replaced by empty ones, and each trade-in is made new. The shared
        /// session id is reset and the header's ReferenceID is cleared to 0, while the cores are
        /// left as they were.
        /// </summary>
        public void MakeNew()
        {
            this.MarkNew();
            DocumentDate = DateTime.Today;
            _document.MakeNew();
            _posDocument.MakeNew();
            _transaction = Transaction.NewTransaction();
            _taxDetails = DocumentSalesTaxPayableDetails.NewDocumentSalesTaxPayableDetails();
            foreach (WholegoodTemp tradein in _tradeins)
            {
                tradein.MakeNew();
            }
            ResetInvoiceNumber();
            _document.ReferenceID = 0;                                    
        }


        /// <summary>
        /// Removes every core return line from the given master's detail list, copying them to a
        /// list first so the detail collection is not changed during enumeration.
        /// </summary>
        private void RemoveCoreReturnsForNonVoid(WholegoodPOSMaster master)
        {
            ArrayList removeitems = new ArrayList();
            foreach (WholegoodPOSDocumentDetail item in master.POSDocument.Details)
            {
                if (item.LineType == eLineType.eCoreReturn)
                {
                    removeitems.Add(item);
                }
            }
            foreach (WholegoodPOSDocumentDetail removeitem in removeitems)
            {
                master.POSDocument.Details.Remove(removeitem);
            }
        }

        /// <summary>
        /// Makes a fresh copy of pos for another location and document type. The copy has today's
        /// date, no void flag, a new DepositId, and every line's sold quantity and status reset.
        /// For the plain invoice type, the lines also lose their back order and drop ship values.
        /// When the new type is a wholegood estimate, only wholegood lines and misc lines whose
        /// item number matches a wholegood fee description at the new location are kept. pos itself
        /// is cloned and not changed.
        /// </summary>
        public static WholegoodPOSMaster CopyPOSDocument(WholegoodPOSMaster pos, WholegoodPOSMaster.eDocumentType type, int locationID)
        {
            WholegoodPOSMaster posnew = pos.Clone();
            posnew.CopyNew();
            posnew.LocationID = locationID;
            posnew._posDocument.LocationId = locationID;
            posnew.Document.ChangeLocationId(locationID);
            posnew.Document.ReadOnly = false;
            posnew._posDocument.DocumentType = type;
            posnew.DocumentDate = DateTime.Today;
            posnew.Document.IsVoided = false;
            posnew.POSDocument.DepositId = Guid.NewGuid();
            ArrayList removeitems = new ArrayList();
            foreach (WholegoodPOSDocumentDetail detailitem in posnew.POSDocument.Details)
            {
                if (type == WholegoodPOSMaster.eDocumentType.eInvoice)
                {
                    detailitem.BackOrder = 0;
                    detailitem.DropShip = 0;
                    detailitem.IsDropShip = false;
                }
                detailitem.QuantitySold = 0;
                detailitem.DocumentType = type;
                detailitem.QuantitySoldStatus = "N/A";
                // Example for a wholegood estimate: a wholegood line stays, and a misc line whose
                // item number equals a fee description stays and takes the fee's GL account. A
                // part line or an unmatched misc line is queued for removal.
                if (posnew.POSDocument.DocumentType == WholegoodPOSMaster.eDocumentType.eWholegoodEstimate && detailitem.LineType != WholegoodPOSMaster.eLineType.eWholegood)
                {
                    if (detailitem.LineType == eLineType.eMisc)
                    {
                        // The fee list is read again for every misc line; when it comes back null,
                        // the line is removed.
                        FeesAndCharges fchg = FeesAndCharges.GetFeesAndChargesWG(locationID);
                        if (fchg != null)
                        {
                            bool found = false;
                            foreach (FeesAndCharge chg in fchg)
                            {
                                if (chg.Description == detailitem.ItemNumber)
                                {
                                    found = true;
                                    detailitem.AccountId = chg.GlAccountId;
                                    break;
                                }
                            }
                            if (found)
                            {
                                // continue skips the removal below, so a matched misc line is
                                // kept.
                                continue;
                            }
                        }
                    }
                    removeitems.Add(detailitem);
                }
            }
            foreach (WholegoodPOSDocumentDetail removeitem in removeitems)
            {
                posnew.POSDocument.Details.Remove(removeitem);
            }
            return posnew;
        }

        /// <summary>
        /// Works like MakeNew but for copies. The header and POS document use their CopyNew, and
        /// the void flag is cleared. The trade-ins and the header's ReferenceID are left untouched,
        /// and both reset calls set the same shared value to 0.
        /// </summary>
        public void CopyNew()
        {
            this.MarkNew();
            DocumentDate = DateTime.Today;
            _document.CopyNew();
            _document.IsVoided = false;
            _posDocument.CopyNew();
            _transaction = Transaction.NewTransaction();
            _taxDetails = DocumentSalesTaxPayableDetails.NewDocumentSalesTaxPayableDetails();
            ResetSessionRefID();
            ResetInvoiceNumber();
        }
        /// <summary>
        /// Rebuilds _cores from the core lines. Each core charge line adds one charged core per
        /// unit, expiring CoreDays after the document date. Each core return either marks a core
        /// charged on this same document (ItemID below 0), adds new returned cores when no such
        /// core is found, or picks up the customer's stored core whose database id equals ItemID.
        /// Ids of -1 are placeholders that UpdateChildren replaces with POS document and line ids
        /// after the POS document is saved.
        /// </summary>
        public void GenerateCores(int companyid)
        {
            _cores = ProductCores.NewProductCores();
            ProductCores originalcores = ProductCores.GetProductCores(_posDocument.CustomerId, companyid);
            foreach (WholegoodPOSDocumentDetail detailitem in _posDocument.Details)
            {
                if (detailitem.LineType == eLineType.eCoreCharge)
                {
                    // Counts up while i is below the decimal quantity, so a quantity of 2 gives
                    // two cores and a fractional 2.5 gives three.
                    for (int i = 0; i < detailitem.Quantity; i++)
                    {
                        ProductCore core = _cores.AddNew();
                        core.gSellSurrogateKey = detailitem.gSurrogateKey;
                        core.Description = detailitem.Description.Replace(" (Core Charge)", string.Empty);
                        core.ItemNumber = detailitem.ItemNumber;
                        core.Cost = detailitem.Cost;
                        core.CustomerId = _posDocument.CustomerId;
                        core.ProductId = detailitem.ProductId;
                        core.SaleAmount = -1 * detailitem.Price;
                        core.TaxStatusId = detailitem.TaxStatusId;
                        core.ExpDate = this.DocumentDate.Add(new TimeSpan(detailitem.CoreDays, 0, 0, 0));
                        core.Status = "Charged";
                        core.LinkID = detailitem.LinkID;
                        // -1 marks the sale side as not yet linked; UpdateChildren fills it once
                        // the POS line has an id.
                        core.SaleposdocumentId = -1;
                    }
                }
            }
            foreach (WholegoodPOSDocumentDetail detailitem in _posDocument.Details)
            {
                if (detailitem.LineType == eLineType.eCoreReturn)
                {
                    bool found = false;
                    // A negative ItemID is matched by link id against the cores charged above on
                    // this document. Only the first match whose BuyposdocumentId is still 0 is
                    // marked returned.
                    if (detailitem.ItemID < 0)
                    {
                        foreach (ProductCore originalCore in _cores)
                        {
                            if (originalCore.LinkID == detailitem.LinkID && originalCore.BuyposdocumentId == 0)
                            {
                                originalCore.gBuySurrogateKey = detailitem.gSurrogateKey;
                                originalCore.Status = "Returned";
                                originalCore.BuyposdocumentId = -1;
                                found = true;
                                ProductCore.SetCoreID(originalCore, _document.LocationId);
                                break;
                            }
                        }
                        // With no matching charge, one returned core per unit is created. Each has
                        // its cost and price negated and both document links left as -1
                        // placeholders.
                        if (!found)
                        {
                            for (int i = 0; i < detailitem.Quantity; i++)
                            {
                                ProductCore core = _cores.AddNew();
                                core.BuyposdocumentId = -1;
                                core.SaleposdocumentId = -1;
                                core.gBuySurrogateKey = detailitem.gSurrogateKey;
                                core.gSellSurrogateKey = detailitem.gSurrogateKey;
                                core.Cost = -1 * detailitem.Cost;
                                core.CustomerId = _posDocument.CustomerId;
                                core.Description = detailitem.Description.Replace(" (Core Charge)", string.Empty);
                                core.ExpDate = this.DocumentDate;
                                core.ItemNumber = detailitem.ItemNumber;
                                core.Price = -1 * detailitem.Price;
                                core.TaxStatusId = detailitem.TaxStatusId;
                                core.Status = "Returned";
                                ProductCore.SetCoreID(core, _document.LocationId);
                            }
                        }
                    }
                    else
                    {
                        // A non-negative ItemID is the database id of one of the customer's stored
                        // cores. That core is marked returned and added to _cores so
                        // UpdateChildren saves it; when none matches, nothing is added.
                        foreach (ProductCore originalCore in originalcores)
                        {
                            if (originalCore.DatabaseId == detailitem.ItemID)
                            {
                                originalCore.BuyposdocumentId = -1;
                                originalCore.Status = "Returned";
                                originalCore.gBuySurrogateKey = detailitem.gSurrogateKey;
                                ProductCore.SetCoreID(originalCore, _document.LocationId);
                                _cores.Add(originalCore);
                                break;
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Validation Rules
        /// <summary>
        /// Registers the only rule of this object: DocumentType must be 1 or more, checked through
        /// LookupRequired.
        /// </summary>
        private void AddCustomRules()
        {
            ValidationRules.AddRule(LookupRequired, new Csla.Validation.RuleArgs("DocumentType", "Document Type"));

        }

        /// <summary>
        /// Rule method that reads the named property by reflection and fails when the date is
        /// tomorrow or later, so any time today still passes. Example: today at 23:59 is allowed,
        /// tomorrow at 00:00 is not.
        /// </summary>
        static bool NoFutureDate(object target, Csla.Validation.RuleArgs e)
        {
            Type t = target.GetType();
            System.Reflection.PropertyInfo pi = t.GetProperty(e.PropertyName);
            if ((DateTime)pi.GetValue(target, null) >= DateTime.Today.AddDays(1))
            {
                e.Description = e.PropertyFriendlyName + " cannot be a future date";
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Rule method that reads the named property by reflection, casts it to int and fails for
        /// values below 1, such as 0. A property of another type would throw on the cast.
        /// </summary>
        static bool LookupRequired(object target, Csla.Validation.RuleArgs e)
        {
            Type t = target.GetType();
            System.Reflection.PropertyInfo pi = t.GetProperty(e.PropertyName);
            if ((int)pi.GetValue(target, null) < 1)
            {
                e.Description = e.PropertyFriendlyName + " is Required";
                return false;
            }
            else
            {
                return true;
            }
        }

        private void AddCommonRules()
        {
        }
        #endregion

        #region Factory Methods

        /// <summary>
        /// CSLA calls this to register the validation rules.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        protected override void AddAuthorizationRules()
        {
            
        }

        /// <summary>
        /// The four permission checks always return true, so the SecurityException branches in the
        /// factories and in Save are never reached.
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

        /// <summary>
        /// Private, so instances come only from the factories and the CSLA data portal; the header
        /// is typed as a wholegoods POS document from the start.
        /// </summary>
        private WholegoodPOSMaster()
        {
            _document.TypeID = Convert.ToInt32(Document.DocumentTypeInfo.eWholegoodsPOS);
        }

        /// <summary>
        /// DataPortal.Create runs the empty DataPortal_Create locally, so the new object holds only
        /// its field defaults. The factory then sets today's date, the document types and open
        /// status, and resets the shared session id.
        /// </summary>
        public static WholegoodPOSMaster NewWholegoodPOSMaster()
        {
            if (!CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a MasterDocument");

            WholegoodPOSMaster pos = Csla.DataPortal.Create<WholegoodPOSMaster>(new Criteria(0, 0, 0, 0, false));
            pos.DocumentDate = DateTime.Today;
            pos._document.TypeID = Convert.ToInt32(Document.DocumentTypeInfo.eWholegoodsPOS);
            pos._posDocument.DocumentType = WholegoodPOSMaster.eDocumentType.eWholegoodInvoice;
            pos._posDocument.POSDocumentStatus = eStatus.eOpen; 
            pos.ResetInvoiceNumber();
            return pos;
        }

        /// <summary>
        /// Both static resets set the shared SessionRefInvoiceID to 0, affecting every instance at
        /// once.
        /// </summary>
        public static void StaticResetSessionRefID()
        {
            SessionRefInvoiceID = 0;
        }

        public static void StaticResetInvoiceNumber()
        {
            SessionRefInvoiceID = 0;
        }

        /// <summary>
        /// Runs the existence stored procedure for the two ids and returns its integer output as it
        /// is.
        /// </summary>
        public static int Exists(int poid, int pdid)
        {
            ExistsCommand mostRecentExists = Csla.DataPortal.Execute<ExistsCommand>(new ExistsCommand(poid, pdid));
            return mostRecentExists.Exists;
        }

        /// <summary>
        /// Loads the sale in one database transaction by document id, passing printMode on to the
        /// POS document query. Each part line then registers its item and cost with the header
        /// through AddProductForUpdate.
        /// </summary>
        public static WholegoodPOSMaster GetWholegoodPOSMaster(int id, bool printMode = false)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a WholegoodPOSMaster");

            WholegoodPOSMaster pos = Csla.DataPortal.Fetch<WholegoodPOSMaster>(new Criteria(id, 0, 0, 0, printMode));
            foreach (WholegoodPOSDocumentDetail detailItem in pos.POSDocument.Details)
            {
                if (detailItem.LineType == eLineType.eItem)
                {
                    pos.Document.AddProductForUpdate(detailItem.ItemID, detailItem.Cost);
                }
            }
            return pos;
        }

        /// <summary>
        /// Order matters here. Dates and line locations are stamped only when something changed,
        /// permissions are checked, the POS document prepares its detail changes, and base.Save
        /// runs DataPortal_Insert or DataPortal_Update. Callers must keep the returned object,
        /// which holds the saved state. For wholegood invoices, the washout id is then updated
        /// using the saved POS document id, after the save's SQL transaction has been committed.
        /// </summary>
        public override WholegoodPOSMaster Save()
        {
            if (IsDirty)
            {
                SetDocumentInformation();
            }
            if (IsDeleted && !WholegoodPOSMaster.CanDeleteObject())
                throw new System.Security.SecurityException("User not authorized to remove a JEDocument");
            else if (IsNew && !WholegoodPOSMaster.CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a JEDocument");
            else if (!WholegoodPOSMaster.CanEditObject())
                throw new System.Security.SecurityException("User not authorized to update a JEDocument");
            _posDocument.DetailsKComChanges();
            WholegoodPOSMaster master = base.Save();
            if (master.POSDocument.DocumentType == eDocumentType.eWholegoodInvoice)
            {
                WholegoodWashOutIDCommand.UpdateWashoutID(master.POSDocument.PosdocumentId);
            }
            return master;
        }

        /// <summary>
        /// Removes only the ledger lines that were never saved; saved lines stay so later postings
        /// can reuse them by line and account.
        /// </summary>
        public void ResetTransactions()
        {
            ArrayList removeitems = new ArrayList();
            foreach (TransactionDetail item in _transaction.Details)
            {
                if (item.IsNew)
                {
                    removeitems.Add(item);
                }
            }
            foreach (TransactionDetail item in removeitems)
            {
                _transaction.Details.Remove(item);
            }
        }

        /// <summary>
        /// These are instance methods, but they reset the static value shared by every instance.
        /// </summary>
        public void ResetSessionRefID()
        {
            SessionRefInvoiceID = 0;
        }

        public void ResetInvoiceNumber()
        {
            SessionRefInvoiceID = 0;
        }
        /// <summary>
        /// Only wholegood invoices get a number; the header works it out from the current number
        /// and the ePOS document type.
        /// </summary>
        public void SetInvoiceNumber()
        {
            if (_posDocument.DocumentType == eDocumentType.eWholegoodInvoice)
            {
                _posDocument.InvoiceNumber = _document.GetInvoiceNumber(_posDocument.InvoiceNumber, Convert.ToInt32(Document.DocumentTypeInfo.ePOS));
            }
        }
        /// <summary>
        /// Called by Save before writing. It marks the header changed, posts the transaction on the
        /// header date, copies that date to the POS invoice date, and gives every detail line the
        /// header's location.
        /// </summary>
        private void SetDocumentInformation()
        {
            _document.DocumentHasChanged();
            _document.PostedDate = _document.Date;
            _transaction.PostedDate = _document.PostedDate;
            _transaction.DocumentDate = _document.Date;
            _transaction.IsPosted = true;
            _posDocument.InvoiceDate = _document.Date;
            foreach (WholegoodPOSDocumentDetail posItem in _posDocument.Details)
            {
                posItem.LocationId = this.Document.LocationId;
            }
        }

        /// <summary>
        /// Reads the location's other account and returns its id and reference text through the ref
        /// arguments.
        /// </summary>
        public void GetOtherAccount(ref int otheraccountid, ref string otheraccountrefto)
        {
            OtherAccountCommand otherAccountCommand = Csla.DataPortal.Execute<OtherAccountCommand>(new OtherAccountCommand(this._posDocument.LocationId));
            otheraccountid = otherAccountCommand.OtherAccountID;
            otheraccountrefto = otherAccountCommand.OtherAccountReferencedTo;

        }

        /// <summary>
        /// Rebuilds the ledger for the sale. Unsaved ledger lines are removed first, then saved
        /// ones are found by their negative DocumentLineID. A tax line is always made, and a
        /// payment line is created for each payment amount that is not zero, plus fixed lines for
        /// internal and warranty customers. Each new payment line adds its amount to the header
        /// balance. ProcessDetails then posts every detail line and adds each line's tax to the tax
        /// line.
        /// </summary>
        public void PostPOSDocument(int companyid, string customerrefid)
        {
            // Same as ResetTransactions; it keeps a rerun from stacking new lines on top of the
            // lines from the previous run.
            ArrayList removeitems = new ArrayList();
            foreach (TransactionDetail item in _transaction.Details)
            {
                if (item.IsNew)
                {
                    removeitems.Add(item);
                }
            }
            foreach (TransactionDetail item in removeitems)
            {
                _transaction.Details.Remove(item);
            }

            GLAccounts glAccts = GLAccounts.GetGLAccountsCompany(companyid);
            // Default accounts come from the location, customer type, wholegoods POS document type
            // and manufacturer credit type.
            AccountCommand defaultaccounts = Csla.DataPortal.Execute<AccountCommand>(new AccountCommand(this._posDocument.LocationId, this._posDocument.CustomerType, Convert.ToInt32(Document.DocumentTypeInfo.eWholegoodsPOS), this._posDocument.MfgCreditTypeId));
            CreditCardRefs ccRef = CreditCardRefs.GetCreditCardRefs(this._posDocument.LocationId);
            TransactionDetail TaxAccount = null;
            TransactionDetail CCAccount = null;
            TransactionDetail CashAccount = null;
            TransactionDetail CustAccount = null;
            TransactionDetail ContractAccount = null;
            TransactionDetail DepositAccount = null;
            TransactionDetail OtherAccount = null;
            TransactionDetail DirtyCoreReturnAccount = null;
            TransactionDetail WarrantyAccount = null;
            TransactionDetail CheckAccount = null;

            // Existing lines are found by their fixed negative id, and a slot filled here is not
            // rebuilt by the blocks below.
            foreach (TransactionDetail item in _transaction.Details)
            {
                switch (item.DocumentLineID)
                {
                    case (int)eLineItemId.eSalesTax:
                        TaxAccount = item;
                        break;

                    case (int)eLineItemId.eMfgCCAccount:
                        CCAccount = item;
                        break;

                    case (int)eLineItemId.eCash:
                        CashAccount = item;
                        break;

                    case (int)eLineItemId.eCustomerAccount:
                        CustAccount = item;
                        break;

                    case (int)eLineItemId.eContractAccount:
                        ContractAccount = item;
                        break;

                    case (int)eLineItemId.eDepositAccount:
                        DepositAccount = item;
                        break;

                    case (int)eLineItemId.eOtherAccount:
                        OtherAccount = item;
                        break;

                    case (int)eLineItemId.eDirtyCoreReturn:
                        DirtyCoreReturnAccount = item;
                        break;
                    case (int)eLineItemId.eWarrantyAccount:
                        WarrantyAccount = item;
                        break;
                    case (int)eLineItemId.eCheck:
                        CheckAccount = item;
                        break;
                }
            }


            // The balance is rebuilt only from the payment lines created below.
            _document.Balance = 0;
            //setup account for sales tax.
            if (TaxAccount == null)
            {
                // The tax line is created even when there is no tax, because ProcessDetails
                // adjusts it for every line.
                TaxAccount = _transaction.Details.AddNew();
                TaxAccount.PostedDate = _document.PostedDate;
                TaxAccount.DueDate = _posDocument.DueDate;
                TaxAccount.DocumentLineID = (int)eLineItemId.eSalesTax;
                TaxAccount.GlAccountDescription = defaultaccounts.TaxAccount;
                TaxAccount.GLAccountID = defaultaccounts.TaxAccountID;
                TaxAccount.ReferencedAccountDescription = "Tax";
                TaxAccount.ReferenceType = Transaction.ReferenceType.eSalesTax;
            }
            //setup account for CC Type
            if (CCAccount == null && _posDocument.AmountCreditCard != 0)
            {
                CCAccount = _transaction.Details.AddNew();
                CCAccount.PostedDate = _document.PostedDate;
                CCAccount.DueDate = _posDocument.DueDate;
                CCAccount.DocumentLineID = (int)eLineItemId.eMfgCCAccount;
                // The card's GL account comes from the location's credit card refs by card type,
                // then from the company's GL accounts.
                GLAccount ccGLAct = glAccts.GetItem(ccRef.GetItem(_posDocument.CCType).GlAccountId);
                CCAccount.GLAccountID = ccGLAct.DatabaseId;
                CCAccount.GlAccountDescription = ccGLAct.AccountDescription;
                // The reference text depends on the manufacturer credit type; any other type gets
                // a generic credit card text with the card ref.
                switch (_posDocument.MfgCreditTypeId)
                {
                    case (int)Customer.eMfgCreditType.eFarmPlan:
                        CCAccount.ReferencedAccountDescription = "Farm Plan -" + _posDocument.CustomerName + " (" + customerrefid.ToString() + ")";
                        break;
                    case (int)Customer.eMfgCreditType.eIXRAREX:
                        CCAccount.ReferencedAccountDescription = "IXRAREX -" + _posDocument.CustomerName + " (" + customerrefid.ToString() + ")";
                        break;
                    case (int)Customer.eMfgCreditType.eAGCO:
                        CCAccount.ReferencedAccountDescription = "AGCO -" + _posDocument.CustomerName + " (" + customerrefid.ToString() + ")";
                        break;
                    case (int)Customer.eMfgCreditType.eFleetCharge:
                        CCAccount.ReferencedAccountDescription = "Fleet Charge -" + _posDocument.CustomerName + " (" + customerrefid.ToString() + ")";
                        break;
                    case (int)Customer.eMfgCreditType.eFreeway:
                        // For this credit type, the card type shown in the text is taken from
                        // MfgCreditAccount through ValidateCreditCardCommand.
                        ValidateCreditCardCommand checkcommand = new ValidateCreditCardCommand();
                        CCAccount.ReferencedAccountDescription = "Freeway (" + checkcommand.CreditCardType(_posDocument.MfgCreditAccount) + ") (" + customerrefid + ")";
                        break;
                    default:
                        CCAccount.ReferencedAccountDescription = "Credit Card (" + _posDocument.CreditCardRef + ")";
                        break;
                }
                // A positive card amount is a debit, and the balance adds whichever side is set.
                AdjustTransactionDetail(CCAccount, _posDocument.AmountCreditCard, false);
                _document.Balance += CCAccount.AmountDebit + CCAccount.AmountCredit;
            }

            //setup account for cash
            if (CashAccount == null && (_posDocument.AmountCash != 0 || _posDocument.AmountChange != 0))
            {
                CashAccount = _transaction.Details.AddNew();
                CashAccount.PostedDate = _document.PostedDate;
                CashAccount.DueDate = _posDocument.DueDate;
                CashAccount.DocumentLineID = (int)eLineItemId.eCash;
                CashAccount.GLAccountID = defaultaccounts.CashAccountID;
                CashAccount.GlAccountDescription = defaultaccounts.CashAccount;
                CashAccount.ReferencedAccountDescription = "Cash";
                // Cash received is debited and change given is taken back off. Example: 50 in cash
                // with 10 in change leaves a 40 debit, and the balance grows by 40.
                AdjustTransactionDetail(CashAccount, _posDocument.AmountCash, false);
                AdjustTransactionDetail(CashAccount, _posDocument.AmountChange, true);
                _document.Balance += CashAccount.AmountDebit + CashAccount.AmountCredit;
            }

            //check account
            if (CheckAccount == null && _posDocument.AmountCheck != 0)
            {
                CheckAccount = _transaction.Details.AddNew();
                CheckAccount.PostedDate = _document.PostedDate;
                CheckAccount.DueDate = _posDocument.DueDate;
                CheckAccount.DocumentLineID = (int)eLineItemId.eChequeAccount;
                CheckAccount.GLAccountID = defaultaccounts.CheckAccountID;
                CheckAccount.GlAccountDescription = defaultaccounts.CheckAccount;
                CheckAccount.ReferencedAccountDescription = "Check (" + _posDocument.CheckNumber + ")";
                AdjustTransactionDetail(CheckAccount, _posDocument.AmountCheck, false);
                _document.Balance += CheckAccount.AmountDebit + CheckAccount.AmountCredit;
            }

            //setup account for customer account
            if (CustAccount == null && _posDocument.AmountAccount != 0)
            {
                CustAccount = _transaction.Details.AddNew();
                CustAccount.PostedDate = _document.PostedDate;
                CustAccount.DueDate = _posDocument.DueDate;
                CustAccount.DocumentLineID = (int)eLineItemId.eCustomerAccount;
                CustAccount.ReferencedAccountId = _posDocument.CustomerId;
                CustAccount.ReferenceType = Transaction.ReferenceType.eCustomer;
                CustAccount.ReferencedAccountDescription = "(" + _posDocument.CustomerID.ToString() + ")" + _posDocument.CustomerName + " (" + customerrefid.ToString() + ")";
                CustAccount.GLAccountID = defaultaccounts.CustomerAccountID;
                CustAccount.GlAccountDescription = defaultaccounts.CustomerAccount;
                AdjustTransactionDetail(CustAccount, _posDocument.AmountAccount, false);
                _document.Balance += CustAccount.AmountDebit + CustAccount.AmountCredit;
            }
            // setup for contract ref
            if (ContractAccount == null && _posDocument.AmountContract != 0)
            {
                ContractAccount = _transaction.Details.AddNew();
                ContractAccount.PostedDate = _document.PostedDate;
                ContractAccount.DueDate = _posDocument.DueDate;
                ContractAccount.ReferencedAccountDescription = this._posDocument.ContractRef;
                ContractAccount.ReferencedAccountId = this._posDocument.ContractRefID;
                ContractAccount.ReferenceType = Transaction.ReferenceType.eSupplier;
                ContractAccount.DocumentLineID = (int)eLineItemId.eContractAccount;
                ContractAccount.GLAccountID = defaultaccounts.ContractAccountID;
                ContractAccount.GlAccountDescription = defaultaccounts.ContractAccount;
                AdjustTransactionDetail(ContractAccount, _posDocument.AmountContract, false);
                _document.Balance += ContractAccount.AmountDebit + ContractAccount.AmountCredit;
            }

            //setup account for deposit
            if (DepositAccount == null && _posDocument.AmountDeposit != 0)
            {
                // Deposit payments reference the customer in the same way as the customer account
                // line but post to the deposit account.
                DepositAccount = _transaction.Details.AddNew();
                DepositAccount.PostedDate = _document.PostedDate;
                DepositAccount.DueDate = _posDocument.DueDate;
                DepositAccount.DocumentLineID = (int)eLineItemId.eDepositAccount;
                DepositAccount.ReferencedAccountId = _posDocument.CustomerId;
                DepositAccount.ReferenceType = Transaction.ReferenceType.eCustomer;
                DepositAccount.ReferencedAccountDescription = "(" + _posDocument.CustomerID.ToString() + ")" + _posDocument.CustomerName + " (" + customerrefid.ToString() + ")";
                DepositAccount.GLAccountID = defaultaccounts.DepositAccountID;
                DepositAccount.GlAccountDescription = defaultaccounts.DepositAccount;
                AdjustTransactionDetail(DepositAccount, _posDocument.AmountDeposit, false);
                _document.Balance += DepositAccount.AmountDebit + DepositAccount.AmountCredit;
            }

            //set up for other account
            if (OtherAccount == null && _posDocument.AmountOther != 0)
            {
                // The other account line takes its reference id, text and type from the POS
                // document.
                OtherAccount = _transaction.Details.AddNew();
                OtherAccount.PostedDate = _document.PostedDate;
                OtherAccount.DueDate = _posDocument.DueDate;
                OtherAccount.DocumentLineID = (int)eLineItemId.eOtherAccount;
                OtherAccount.GLAccountID = defaultaccounts.OtherAccountID;
                OtherAccount.GlAccountDescription = defaultaccounts.OtherAccount;
                OtherAccount.ReferencedAccountDescription = this._posDocument.OtherRef;
                OtherAccount.ReferencedAccountId = this._posDocument.OtherRefID;
                OtherAccount.ReferenceType = this._posDocument.OtherReferenceType;
                AdjustTransactionDetail(OtherAccount, _posDocument.AmountOther, false);
                _document.Balance += OtherAccount.AmountDebit + OtherAccount.AmountCredit;
            }
            // Internal customers get a line on the internal account, looked up by id in the
            // company's GL accounts, with no amount posted here.
            if (DirtyCoreReturnAccount == null && _posDocument.CustomerType == (int)Customer.LCustomerType.Internal)
            {
                DirtyCoreReturnAccount = _transaction.Details.AddNew();
                DirtyCoreReturnAccount.PostedDate = _document.PostedDate;
                DirtyCoreReturnAccount.DueDate = _posDocument.DueDate;
                DirtyCoreReturnAccount.DocumentLineID = (int)eLineItemId.eDirtyCoreReturn;
                GLAccount glAccount = glAccts.GetItem(defaultaccounts.InternalAccountID);
                DirtyCoreReturnAccount.GLAccountID = glAccount.DatabaseId;
                DirtyCoreReturnAccount.GlAccountDescription = glAccount.AccountDescription;
                _document.Balance += DirtyCoreReturnAccount.AmountDebit + DirtyCoreReturnAccount.AmountCredit;
            }
            // Warranty customers likewise get a line on the warranty account, with no amount
            // posted here.
            if (WarrantyAccount == null && _posDocument.CustomerType == (int)Customer.LCustomerType.Warranty)
            {
                WarrantyAccount = _transaction.Details.AddNew();
                WarrantyAccount.PostedDate = _document.PostedDate;
                WarrantyAccount.DueDate = _posDocument.DueDate;
                WarrantyAccount.DocumentLineID = (int)eLineItemId.eWarrantyAccount;
                GLAccount glAccount = glAccts.GetItem(defaultaccounts.WarrantyAccountID);
                WarrantyAccount.GLAccountID = glAccount.DatabaseId;
                WarrantyAccount.GlAccountDescription = glAccount.AccountDescription;
                _document.Balance += WarrantyAccount.AmountDebit + WarrantyAccount.AmountCredit;
            }
            // Every detail line is posted next. The tax line collects each line's tax, and the
            // internal flag chooses which accounts are used.
            ProcessDetails(glAccts, defaultaccounts, TaxAccount, _posDocument.CustomerType == (int)Customer.LCustomerType.Internal, customerrefid);
        }

        /// <summary>
        /// Nets an amount into one ledger line, so only one side is normally non-zero; reverse
        /// flips the sign first. A positive amount adds to a debit or reduces a credit, crossing
        /// over to a debit when it is larger. Example: a credit of 30 plus 50 gives a debit of 20
        /// and a credit of 0, and a debit of 100 plus -30 gives a debit of 70. An amount equal to
        /// the other side leaves both at 0, and 0 changes nothing.
        /// </summary>
        private void AdjustTransactionDetail(TransactionDetail item, decimal amount, bool reverse)
        {
            if (reverse)
            {
                amount = amount * -1;
            }
            //positive is debit
            if (amount > 0)
            {
                //two cases, we already have a debit, just add to it.  if no debit, switch credit a negative debit.  finally if we already have neither do nothing
                if (item.AmountDebit > 0)
                {
                    item.AmountDebit += amount;
                }
                else
                {
                    if (item.AmountCredit > 0)
                    {
                        if (item.AmountCredit > amount)
                        {
                            item.AmountCredit -= amount;
                        }
                        else
                        {
                            item.AmountDebit = amount - item.AmountCredit;
                            item.AmountCredit = 0;
                        }
                    }
                    else
                    {
                        item.AmountDebit += amount;
                    }
                }
            }
            else
            {
                amount = Math.Abs(amount);
                //two cases, we already have a credit, just add to it.  if no credit, switch debit a negative credit.  finally if we already have neither do nothing
                if (item.AmountCredit > 0)
                {
                    item.AmountCredit += amount;
                }
                else
                {
                    if (item.AmountDebit > 0)
                    {
                        if (item.AmountDebit > amount)
                        {
                            item.AmountDebit -= amount;
                        }
                        else
                        {
                            item.AmountCredit = amount - item.AmountDebit;
                            item.AmountDebit = 0;
                        }
                    }
                    else
                    {
                        item.AmountCredit += amount;
                    }
                }
            }
        }


        /// <summary>
        /// Returns the ledger line for one POS line and account, creating it when needed. It reuses
        /// an existing line only when the POS line is already saved (id &gt; 0) and a line with
        /// that document line id and the account being posted exists. Otherwise it adds a new one.
        /// Both amounts are reset before posting, so a rerun replaces the value instead of adding
        /// to it. As in AdjustTransactionDetail, reverse turns a positive amount into a credit.
        /// </summary>
        private TransactionDetail NewTransactionDetail(WholegoodPOSDocumentDetail item, int accountid, string accountdesc, decimal amount, string referencename, int referenceid, Transaction.ReferenceType reftype, bool reverse, decimal quantity)
        {
            TransactionDetail newDetail = null;
            // Only saved POS lines can already have ledger lines, so unsaved ones always get a new
            // line. PostPOSDocument removes unsaved ledger lines before posting, so a rerun does
            // not duplicate them.
            if (item.PosdocumentdetailId > 0)
            {
                newDetail = _transaction.Details.FindDetailByDocumentLineAccountID(item.PosdocumentdetailId, accountid);
            }
            if (newDetail == null)
            {
                newDetail = _transaction.Details.AddNew();
                newDetail.PostedDate = _transaction.PostedDate;
            }
            newDetail.GLAccountID = accountid;
            newDetail.GlAccountDescription = accountdesc;
            // Both sides are cleared so the line holds only this posting. Example: 100 with
            // reverse true becomes -100 and is stored as a credit of 100, while 0 ends as a credit
            // of 0.
            newDetail.AmountCredit = 0;
            newDetail.AmountDebit = 0;
            if (reverse)
            {
                amount = amount * -1;
            }
            if (amount > 0)
            {
                newDetail.AmountDebit = Math.Abs(amount);
            }
            else
            {
                newDetail.AmountCredit = Math.Abs(amount);
            }
            // The posted date ends as the header date, replacing the transaction date set above
            // for new lines.
            newDetail.PostedDate = _document.Date;
            newDetail.Quantity = quantity;
            newDetail.ReferencedAccountDescription = referencename;
            newDetail.ReferencedAccountId = referenceid;

            newDetail.ReferenceType = reftype;
            // The surrogate key ties the ledger line to its POS line; UpdateChildren uses it to
            // set DocumentLineID after the POS lines are saved.
            newDetail.gSurrogateKey = item.gSurrogateKey;
            newDetail.IgnoreSalesHistory = item.IgnoreSalesHistory;

            return newDetail;
        }

        /// <summary>
        /// Posts ledger lines for every detail line, reading account ids per line and writing them
        /// back onto the line; reverse true posts positive amounts as credits. Example for a part
        /// sale with a subtotal of 100, a rounded cost of 60 and tax of 7: revenue is credited 100,
        /// cost of goods debited 60, inventory credited 60, and the tax line credited 7 more.
        /// Payments of 107 debited earlier then balance the ledger.
        /// </summary>
        private void ProcessDetails(GLAccounts glAccts, AccountCommand defaultAccounts, TransactionDetail TaxAccount, bool isInternal, string customerrefid)
        {
            // The default revenue and cost accounts serve core returns whose part has no accounts;
            // the dirty core account also takes internal returns.
            GLAccount defaultRevenue = glAccts.GetItem(defaultAccounts.DefaultRevenueAccountID);
            GLAccount defaultCOGS = glAccts.GetItem(defaultAccounts.DefaultCOGSAccountID);
            GLAccount defaultDirtyCore = glAccts.GetItem(defaultAccounts.DirtyCoreAccountID);
            foreach (WholegoodPOSDocumentDetail item in _posDocument.Details)
            {
                switch (item.LineType)
                {
                    case eLineType.eItem:
                        {
                            // Part accounts and average cost come from the product detail lookup
                            // for the customer type.
                            AccountPartCommand part = Csla.DataPortal.Execute<AccountPartCommand>(new AccountPartCommand(item.ItemID, _posDocument.CustomerType, Convert.ToInt32(Document.DocumentTypeInfo.eWholegoodsPOS)));
                            //set line item accounts
                            item.AccountId = part.InvAccountID;
                            item.RevenueAccountId = part.RevAccountID;
                            item.CogsAccountId = part.CogsAccountID;
                            // Average cost times quantity, rounded to 2 places; for example,
                            // 12.3456 × 3 = 37.0368 gives 37.04. When the result is 0, the line's
                            // own rounded average cost is used instead.
                            decimal roundCost = (decimal)System.Data.SqlTypes.SqlDecimal.Round(part.AvgCost * item.Quantity, 2);
                            if (roundCost == 0)
                            {
                                roundCost = item.RoundTotalAvgCost;
                            }

                            // Internal use only takes the part out of inventory at cost with a
                            // negative quantity; no revenue, cost of goods or tax is posted.
                            if (isInternal)
                            {
                                NewTransactionDetail(item, part.InvAccountID, part.InvDesc, roundCost, item.ItemNumber, item.ItemID, Transaction.ReferenceType.ePart, true, -1 * item.Quantity);
                            }
                            else
                            {
                                NewTransactionDetail(item, part.RevAccountID, part.RevDesc, item.SubTotal, item.ItemNumber, item.ItemID, Transaction.ReferenceType.ePart, true, 0);
                                NewTransactionDetail(item, part.CogsAccountID, part.CogsDesc, roundCost, item.ItemNumber, item.ItemID, Transaction.ReferenceType.ePart, false, item.Quantity);
                                NewTransactionDetail(item, part.InvAccountID, part.InvDesc, roundCost, item.ItemNumber, item.ItemID, Transaction.ReferenceType.ePart, true, -1 * item.Quantity);
                                AdjustTransactionDetail(TaxAccount, item.RoundTax, true);
                            }
                        }
                        break;

                    // A core charge posts revenue and tax only, and nothing at all for internal
                    // customers; the core itself is tracked in _cores.
                    case eLineType.eCoreCharge:
                        AccountPartCommand partt = Csla.DataPortal.Execute<AccountPartCommand>(new AccountPartCommand(item.ItemID, _posDocument.CustomerType, Convert.ToInt32(Document.DocumentTypeInfo.eWholegoodsPOS)));
                        item.AccountId = partt.InvAccountID;
                        item.RevenueAccountId = partt.RevAccountID;
                        item.CogsAccountId = partt.CogsAccountID;
                        if (!isInternal)
                        {
                            NewTransactionDetail(item, partt.RevAccountID, partt.RevDesc, item.SubTotal, item.ItemNumber, item.ItemID, Transaction.ReferenceType.eCoreCharge, true, 0);
                            AdjustTransactionDetail(TaxAccount, item.RoundTax, true);
                        }
                        break;

                    case eLineType.eCoreReturn:
                        // Core returns are looked up by product and location, the other form of
                        // the lookup.
                        AccountPartCommand partc = Csla.DataPortal.Execute<AccountPartCommand>(new AccountPartCommand(item.ProductId, item.LocationId, _posDocument.CustomerType, Convert.ToInt32(Document.DocumentTypeInfo.eWholegoodsPOS)));
                        item.AccountId = partc.InvAccountID;
                        item.RevenueAccountId = partc.RevAccountID;
                        item.CogsAccountId = partc.CogsAccountID;
                        // Internal returns go straight to the dirty core account at the line
                        // subtotal.
                        if (isInternal)
                        {
                            NewTransactionDetail(item, defaultDirtyCore.DatabaseId, defaultDirtyCore.AccountDescription, item.SubTotal, item.ItemNumber, item.ItemID, Transaction.ReferenceType.eCoreReturn, true, 0);
                        }
                        else
                        {
                            // The part's revenue and cost accounts are used only when both exist;
                            // otherwise both fall back to the defaults. Either way, the returned
                            // core's cost is credited to the dirty core account.
                            if (partc.RevAccountID != 0 && partc.CogsAccountID != 0)
                            {
                                NewTransactionDetail(item, partc.RevAccountID, partc.RevDesc, item.SubTotal, item.ItemNumber, item.ItemID, Transaction.ReferenceType.eCoreReturn, true, 0);
                                NewTransactionDetail(item, partc.CogsAccountID, partc.CogsDesc, item.RoundTotalCost, item.ItemNumber, item.ItemID, Transaction.ReferenceType.eCoreReturn, false, 0);
                            }
                            else
                            {
                                NewTransactionDetail(item, defaultRevenue.DatabaseId, defaultRevenue.AccountDescription, item.SubTotal, item.ItemNumber, item.ItemID, Transaction.ReferenceType.eCoreReturn, true, 0);
                                NewTransactionDetail(item, defaultCOGS.DatabaseId, defaultCOGS.AccountDescription, item.RoundTotalCost, item.ItemNumber, item.ItemID, Transaction.ReferenceType.eCoreReturn, false, 0);
                            }
                            NewTransactionDetail(item, defaultDirtyCore.DatabaseId, defaultDirtyCore.AccountDescription, item.RoundTotalCost, item.ItemNumber, item.ItemID, Transaction.ReferenceType.eCoreReturn, true, 0);
                            AdjustTransactionDetail(TaxAccount, item.RoundTax, true);
                        }
                        break;

                    case eLineType.eMisc:
                        //do we have a revenue account already?
                        if (item.RevenueAccountId != 0)
                        {
                            //yes for an internal we have only 1 account
                            if (isInternal)
                            {
                                // For an internal customer, only the line's own account is used,
                                // debited with the rounded total cost.
                                GLAccount partAccount = glAccts.GetItem(item.AccountId);
                                item.AccountId = partAccount.DatabaseId;
                                NewTransactionDetail(item, partAccount.DatabaseId, partAccount.AccountDescription, item.RoundTotalCost, "", 0, Transaction.ReferenceType.eNA, false, 0);
                            }
                            else
                            {
                                //for a salesman we have multiple accounts
                                GLAccount partRevAccount = glAccts.GetItem(item.RevenueAccountId);
                                GLAccount partCogsAccount = glAccts.GetItem(item.CogsAccountId);
                                GLAccount partInvAccount = glAccts.GetItem(item.AccountId);
                                item.AccountId = partInvAccount.DatabaseId;
                                item.RevenueAccountId = partRevAccount.DatabaseId;
                                item.CogsAccountId = partCogsAccount.DatabaseId;
                                NewTransactionDetail(item, partRevAccount.DatabaseId, partRevAccount.AccountDescription, item.SubTotal, "", 0, Transaction.ReferenceType.eNA, true, 0);
                                NewTransactionDetail(item, partCogsAccount.DatabaseId, partCogsAccount.AccountDescription, item.RoundTotalCost, "", 0, Transaction.ReferenceType.eNA, false, 0);
                                NewTransactionDetail(item, partInvAccount.DatabaseId, partInvAccount.AccountDescription, item.RoundTotalCost, "(" + item.SupplierId.ToString() + ") " + item.SupplierReference, item.SupplierId, Transaction.ReferenceType.eSupplier, true, 0);
                                AdjustTransactionDetail(TaxAccount, item.RoundTax, true);
                            }
                        }
                        else
                        {
                            //no revenue so there is just 1 account, just that account will have a different referecne depending on the circumstance
                            GLAccount partAccount = glAccts.GetItem(item.AccountId);
                            item.AccountId = partAccount.DatabaseId;
                            // The three deposit item numbers, compared in upper case, reference
                            // the customer; any other misc line has no reference.
                            if (item.ItemNumber.ToUpper() == "CUSTOMER DEPOSIT" || item.ItemNumber.ToUpper() == "SALES ORDER DEPOSIT" || item.ItemNumber.ToUpper() == "SALES ORDER DEPOSIT RETURNED")
                            {
                                NewTransactionDetail(item, partAccount.DatabaseId, partAccount.AccountDescription, item.SubTotal, "(" + this.POSDocument.CustomerId.ToString() + ") " + this.POSDocument.CustomerName + " (" + customerrefid.ToString() + ")", this.POSDocument.CustomerId, Transaction.ReferenceType.eCustomer, true, 0);
                            }
                            else
                            {
                                NewTransactionDetail(item, partAccount.DatabaseId, partAccount.AccountDescription, item.SubTotal, "", 0, Transaction.ReferenceType.eNA, true, 0);
                            }
                            AdjustTransactionDetail(TaxAccount, item.RoundTax, true);
                        }
                        break;
                    case eLineType.eWholegood:
                        {
                            // Wholegood accounts and inventory value come from the wholegood and
                            // document ids.
                            AccountWholegoodCommand item_ = Csla.DataPortal.Execute<AccountWholegoodCommand>(new AccountWholegoodCommand(item.ItemID, _document.ID));
                            item.AccountId = item_.InvAccountID;
                            item.RevenueAccountId = item_.RevAccountID;
                            item.CogsAccountId = item_.CogsAccountID;
                            // Revenue is the over-allowance subtotal, and cost of goods and
                            // inventory both move the stored inventory amount, with quantities 1
                            // and -1 for the single unit. Internal customers are posted the same
                            // way.
                            NewTransactionDetail(item, item_.RevAccountID, item_.RevDesc, item.OverAllowanceSubtotal, item.ItemNumber, item.ItemID, Transaction.ReferenceType.eWholegood, true, 1);
                            NewTransactionDetail(item, item_.CogsAccountID, item_.CogsDesc, item_.InvAmount, item.ItemNumber, item.ItemID, Transaction.ReferenceType.eWholegood, false, 1);
                            NewTransactionDetail(item, item_.InvAccountID, item_.InvDesc, item_.InvAmount, item.ItemNumber, item.ItemID, Transaction.ReferenceType.eWholegood, true, -1);
                            AdjustTransactionDetail(TaxAccount, item.RoundTax, true);
                        }
                        break;

                    // Trade-ins post to the account already on the line, with its description
                    // searched in the company's GL accounts and left empty when not found. The
                    // reference points at the line's ItemID until UpdateChildren relinks it.
                    case eLineType.eTradeIn:
                        string accountdesc = string.Empty;
                        foreach (GLAccount glAccount in glAccts)
                        {
                            if (glAccount.DatabaseId == item.AccountId)
                            {
                                accountdesc = glAccount.AccountDescription;
                                break;
                            }
                        }
                        NewTransactionDetail(item, item.AccountId, accountdesc, item.OverAllowanceSubtotal, "(" + item.ItemID.ToString() + ") " + item.ItemNumber, item.ItemID, Transaction.ReferenceType.eWholegood, true, -1);
                        AdjustTransactionDetail(TaxAccount, item.RoundTax, true);
                        break;
                }
            }
        }

        #region Data Access
        /// <summary>
        /// Looks up a part's inventory, revenue and cost of goods accounts with their descriptions
        /// and average cost. The first constructor looks up by product detail id, the second by
        /// product and location, and _command records which stored procedure DataPortal_Execute
        /// calls.
        /// </summary>
        [Serializable()]
        private class AccountPartCommand : CommandBase
        {
            private int _command = 0;
            private int _productid;
            private int _locationid;
            private int _productdetailid;
            private int _custtype;
            private int _doctype;

            public int CogsAccountID = 0;
            public int RevAccountID = 0;
            public int InvAccountID = 0;
            public string CogsDesc = String.Empty;
            public string RevDesc = String.Empty;
            public string InvDesc = String.Empty;
            public decimal AvgCost = 0;

            public AccountPartCommand(int productdetailid, int custtype, int doctype)
            {
                _productdetailid = productdetailid;
                _custtype = custtype;
                _doctype = doctype;
                this._command = 0;
            }

            public AccountPartCommand(int productid, int locationid, int custtype, int doctype)
            {
                _productid = productid;
                _locationid = locationid;
                _custtype = custtype;
                _doctype = doctype;
                this._command = 1;
            }

            protected override void DataPortal_Execute()
            {
                using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
                {
                    cn.Open();
                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cm.CommandType = CommandType.StoredProcedure;
                        // A timeout of 0 removes the command time limit.
                        cm.CommandTimeout = 0;
                        if (_command == 1)
                        {
                            cm.CommandText = "GetServicePartAccountsByLocation";
                            cm.Parameters.AddWithValue("@ProductID", _productid);
                            cm.Parameters.AddWithValue("@LocationID", _locationid);
                            cm.Parameters.AddWithValue("@CustType", _custtype);
                            cm.Parameters.AddWithValue("@DocType", _doctype);
                        }
                        else
                        {
                            cm.CommandText = "GetServicePartAccounts";
                            cm.Parameters.AddWithValue("@ProductDetailID", _productdetailid);
                            cm.Parameters.AddWithValue("@CustType", _custtype);
                            cm.Parameters.AddWithValue("@DocType", _doctype);
                        }
                        // Outputs are added with the current field values and then switched to
                        // output. String outputs need a Size, here 255, for SQL Server to return
                        // the text.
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
                        // AvgCost comes back with 4 decimal places.
                        cm.Parameters["@AvgCost"].Precision = 18;
                        cm.Parameters["@AvgCost"].Scale = 4;
                        cm.ExecuteNonQuery();
                        // The casts assume the procedure sets every output; a NULL output would
                        // make the cast throw.
                        CogsAccountID = (int)cm.Parameters["@CogsAccountID"].Value;
                        RevAccountID = (int)cm.Parameters["@RevAccountID"].Value;
                        InvAccountID = (int)cm.Parameters["@InvAccountID"].Value;
                        CogsDesc = (string)cm.Parameters["@CogsDesc"].Value;
                        RevDesc = (string)cm.Parameters["@RevDesc"].Value;
                        InvDesc = (string)cm.Parameters["@InvDesc"].Value;
                        AvgCost = (decimal)cm.Parameters["@AvgCost"].Value;
                    }
                }
            }
        }

        /// <summary>
        /// Looks up a wholegood's three accounts, their descriptions, and its cost of goods and
        /// inventory amounts for a document; the amounts come back with 2 decimal places.
        /// </summary>
        [Serializable()]
        private class AccountWholegoodCommand : CommandBase
        {
            private int DocumentId;
            private int WholegoodId;

            public int CogsAccountID = 0;
            public int RevAccountID = 0;
            public int InvAccountID = 0;
            public string CogsDesc = string.Empty;
            public string RevDesc = string.Empty;
            public string InvDesc = string.Empty;
            public decimal CogsAmount = 0.00M;
            public decimal InvAmount = 0.00M;


            public AccountWholegoodCommand(int wholegoodid, int documentid)
            {
                WholegoodId = wholegoodid;
                DocumentId = documentid;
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
                        cm.CommandText = "GetWholegoodPOSAmounts";
                        cm.Parameters.AddWithValue("@WholegoodID", WholegoodId);
                        cm.Parameters.AddWithValue("@DocumentID", DocumentId);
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
                        cm.Parameters.AddWithValue("@CogsAmount", CogsAmount);
                        cm.Parameters["@CogsAmount"].Direction = ParameterDirection.Output;
                        cm.Parameters["@CogsAmount"].Precision = 18;
                        cm.Parameters["@CogsAmount"].Scale = 2;
                        cm.Parameters.AddWithValue("@InvAmount", InvAmount);
                        cm.Parameters["@InvAmount"].Direction = ParameterDirection.Output;
                        cm.Parameters["@InvAmount"].Precision = 18;
                        cm.Parameters["@InvAmount"].Scale = 2;
                        cm.ExecuteNonQuery();
                        // As with the part lookup, each cast needs the procedure to have set that
                        // output.
                        CogsAccountID = (int)cm.Parameters["@CogsAccountID"].Value;
                        RevAccountID = (int)cm.Parameters["@RevAccountID"].Value;
                        InvAccountID = (int)cm.Parameters["@InvAccountID"].Value;
                        CogsDesc = (string)cm.Parameters["@CogsDesc"].Value;
                        RevDesc = (string)cm.Parameters["@RevDesc"].Value;
                        InvDesc = (string)cm.Parameters["@InvDesc"].Value;
                        CogsAmount = (decimal)cm.Parameters["@CogsAmount"].Value;
                        InvAmount = (decimal)cm.Parameters["@InvAmount"].Value;
                    }
                }
            }
        }

        /// <summary>
        /// Looks up the location's other account id, name and reference text.
        /// </summary>
        [Serializable()]
        private class OtherAccountCommand : CommandBase
        {
            private int _locationId;

            public int OtherAccountID = 0;
            public string OtherAccount = String.Empty;
            public string OtherAccountReferencedTo = String.Empty;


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
                        cm.CommandTimeout = 0;
                        cm.CommandText = "GetWholegoodOtherAccount";
                        cm.Parameters.AddWithValue("@LocationID", _locationId);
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
                        OtherAccountID = (int)cm.Parameters["@OtherAccountID"].Value;
                        OtherAccount = (string)cm.Parameters["@OtherAccount"].Value;
                        OtherAccountReferencedTo = (string)cm.Parameters["@OtherAccountReferencedTo"].Value;
                    }
                }
            }
        }

        /// <summary>
        /// Looks up the default payment, tax, revenue, cost and special accounts for a location,
        /// customer type, document type and manufacturer credit type. Only some ids come back with
        /// a description, and PostPOSDocument looks the others up in the company's GL accounts. The
        /// "Default Account" texts are only sent as the initial values of output parameters and are
        /// replaced by whatever the procedure returns.
        /// </summary>
        [Serializable()]
        private class AccountCommand : CommandBase
        {
            int _customerTypeId;
            int _locationId;
            int _documentTypeId;
            int _MfgCreditTypeId;

            public int CashAccountID = 0;
            public int CustomerAccountID = 0;
            public int ContractAccountID = 0;
            public int DepositAccountID = 0;
            public int OtherAccountID = 0;
            public int OverAllowanceAccountID = 0;
            public int DefaultRevenueAccountID = 0;
            public int DefaultCOGSAccountID = 0;
            public int InternalAccountID = 0;
            public int WarrantyAccountID = 0;
            public int DirtyCoreAccountID = 0;
            public int TaxAccountID = 0; 
            public int CheckAccountID = 0;
            public int MfgCreditFarmPlanAccountID = 0;
            
            public string CashAccount = "Default Account";
            public string CustomerAccount = "Default Account";
            public string ContractAccount = "Default Account";
            public string DepositAccount = "Default Account";
            public string OtherAccount = "Default Account";
            public string OverAllowanceAccount = "Default Account";
            public string TaxAccount = "Default Account";
            public string CheckAccount = "Default Account";
            public string MfgCreditFarmPlanAccount = "Default Account";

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
                        cm.CommandText = "GetWholegoodPOSAccounts";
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
                        cm.Parameters.AddWithValue("@CheckAccountID", CheckAccountID);
                        cm.Parameters["@CheckAccountID"].Direction = ParameterDirection.Output;
                        cm.Parameters.AddWithValue("@MfgCreditFarmPlanAccountID", MfgCreditFarmPlanAccountID);
                        cm.Parameters["@MfgCreditFarmPlanAccountID"].Direction = ParameterDirection.Output;
                        cm.Parameters.AddWithValue("@ContractAccountID", ContractAccountID);
                        cm.Parameters["@ContractAccountID"].Direction = ParameterDirection.Output;
                        cm.Parameters.AddWithValue("@DepositAccountID", DepositAccountID);
                        cm.Parameters["@DepositAccountID"].Direction = ParameterDirection.Output;
                        cm.Parameters.AddWithValue("@OtherAccountID", OtherAccountID);
                        cm.Parameters["@OtherAccountID"].Direction = ParameterDirection.Output;
                        cm.Parameters.AddWithValue("@OverAllowanceAccountID", OverAllowanceAccountID);
                        cm.Parameters["@OverAllowanceAccountID"].Direction = ParameterDirection.Output;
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
                        cm.Parameters.AddWithValue("@CheckAccount", CheckAccount);
                        cm.Parameters["@CheckAccount"].Direction = ParameterDirection.Output;
                        cm.Parameters["@CheckAccount"].Size = 255;
                        cm.Parameters["@CheckAccount"].DbType = DbType.String;
                        cm.Parameters.AddWithValue("@OverAllowanceAccount", OverAllowanceAccount);
                        cm.Parameters["@OverAllowanceAccount"].Direction = ParameterDirection.Output;
                        cm.Parameters["@OverAllowanceAccount"].DbType = DbType.String;
                        cm.Parameters["@OverAllowanceAccount"].Size = 255;
                        cm.Parameters.AddWithValue("@MfgCreditFarmPlanAccount", MfgCreditFarmPlanAccount);
                        cm.Parameters["@MfgCreditFarmPlanAccount"].Direction = ParameterDirection.Output;
                        cm.Parameters["@MfgCreditFarmPlanAccount"].DbType = DbType.String;
                        cm.Parameters["@MfgCreditFarmPlanAccount"].Size = 255;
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
                        OverAllowanceAccountID = (int)cm.Parameters["@OverAllowanceAccountID"].Value;
                        MfgCreditFarmPlanAccountID = (int)cm.Parameters["@MfgCreditFarmPlanAccountID"].Value;
                        ContractAccountID = (int)cm.Parameters["@ContractAccountID"].Value;
                        DepositAccountID = (int)cm.Parameters["@DepositAccountID"].Value;
                        OtherAccountID = (int)cm.Parameters["@OtherAccountID"].Value;
                        CashAccount = (string)cm.Parameters["@CashAccount"].Value;
                        CustomerAccount = (string)cm.Parameters["@CustomerAccount"].Value;
                        TaxAccount = (string)cm.Parameters["@TaxAccount"].Value;
                        ContractAccount = (string)cm.Parameters["@ContractAccount"].Value;
                        DepositAccount = (string)cm.Parameters["@DepositAccount"].Value;
                        OtherAccount = (string)cm.Parameters["@OtherAccount"].Value;
                        CheckAccount = (string)cm.Parameters["@CheckAccount"].Value;
                        OverAllowanceAccount = (string)cm.Parameters["@OverAllowanceAccount"].Value;
                        MfgCreditFarmPlanAccount = (string)cm.Parameters["@MfgCreditFarmPlanAccount"].Value;
                    }
                }
            }
        }

        /// <summary>
        /// Runs the existence check for two ids and keeps the procedure's integer output.
        /// </summary>
        [Serializable()]
        private class ExistsCommand : CommandBase
        {
            int _poid;
            int _pdid;
            int _exists = 0;

            public int Exists
            {
                get
                {
                    return _exists;
                }
            }

            public ExistsCommand(int poid, int pdid)
            {
                _poid = poid;
                _pdid = pdid;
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
                        cm.Parameters.AddWithValue("@POID", _poid);
                        cm.Parameters.AddWithValue("@PDID", _pdid);
                        cm.Parameters.AddWithValue("@Exists", _exists);
                        cm.Parameters["@Exists"].Direction = ParameterDirection.Output;
                        cm.ExecuteNonQuery();
                        _exists = (int)cm.Parameters["@Exists"].Value;
                    }
                }
            }
        }

        /// <summary>
        /// Arguments for fetch and create. FetchDocument switches on CommandNumber, where only 0
        /// sets a procedure, and ExecuteFetch swaps Id for the header's ID before the child
        /// fetches.
        /// </summary>
        [Serializable()]
        private class Criteria
        {
            public int Id;
            public int DocType;
            public int CompanyId;
            public int CommandNumber;
            public bool PrintMode;

            public Criteria(int id, int doctype, int companyid, int commandnumber, bool printMode)
            {
                this.Id = id;
                this.DocType = doctype;
                this.CompanyId = companyid;
                this.CommandNumber = commandnumber;
                this.PrintMode = printMode;
            }
        }

        /// <summary>
        /// RunLocal keeps creation on the client. Nothing is read, so the new object has only its
        /// field defaults and what NewWholegoodPOSMaster sets.
        /// </summary>
        [RunLocal()]
        private void DataPortal_Create(Criteria criteria)
        {
        }


        /// <summary>
        /// All reads run in one SQL transaction, which is committed when they finish and rolled
        /// back before rethrowing on any error.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                SqlTransaction tr = cn.BeginTransaction();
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

        /// <summary>
        /// The header is read first, and its ID is used for every later query. The transaction, tax
        /// details and trade-ins are read only when _isTemplate is false.
        /// </summary>
        private void ExecuteFetch(SqlTransaction tr, Criteria criteria)
        {
            FetchDocument(tr, criteria);
            if (_document == null) return;
            criteria.Id = _document.ID;
            FetchPOSDocument(tr, criteria);
            if (!_isTemplate)
            {
                FetchTransaction(tr, criteria);
            }
            if (!_isTemplate)
            {
                FetchTaxDetails(tr, criteria);
            }
            if (!_isTemplate)
            {
                FetchTradeIns(tr, criteria);
            }
        }

        /// <summary>
        /// The trade-in collection is replaced by whatever rows the reader returns, even when it
        /// returns none.
        /// </summary>
        private void FetchTradeIns(SqlTransaction tr, Criteria criteria)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "GetWholegoodTemps";
                cm.Parameters.AddWithValue("@DocumentID", criteria.Id);
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    _tradeins = WholegoodTemps.GetWholegoodTemps(dr);
                }
            }
        }

        /// <summary>
        /// _document is replaced only when a row is read; otherwise the object created by the field
        /// initializer remains.
        /// </summary>
        private void FetchDocument(SqlTransaction tr, Criteria criteria)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                switch (criteria.CommandNumber)
                {
                    case 0:
                        cm.CommandText = "GetDocument";
                        cm.Parameters.AddWithValue("@DocumentID", criteria.Id);
                        break;
                }
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    if (dr.Read())
                    {
                        _document = Document.GetDocument(dr);
                    }
                }
            }
        }

        /// <summary>
        /// The transaction is replaced only when a row is read.
        /// </summary>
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
                        _transaction = Transaction.GetTransaction(dr, true);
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
                cm.CommandText = "GetWholegoodPOSDocumentByDoc";
                cm.Parameters.AddWithValue("@DocumentID", criteria.Id);
                cm.Parameters.AddWithValue("PrintMode", criteria.PrintMode);
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    if (dr.Read())
                    {
                        _posDocument = WholegoodPOSDocument.GetWholegoodPOSDocument(dr);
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
                    _taxDetails = DocumentSalesTaxPayableDetails.GetDocumentSalesTaxPayableDetails(dr);
                }
            }
        }

        /// <summary>
        /// Insert and update both run UpdateChildren inside one SQL transaction, and each child
        /// decides for itself whether to insert or update. Any error rolls back every child's
        /// writes.
        /// </summary>
        protected override void DataPortal_Insert()
        {
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                var tr = cn.BeginTransaction();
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

        protected override void DataPortal_Update()
        {
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                var tr = cn.BeginTransaction();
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

        /// <summary>
        /// Runs the procedure that makes a wholegood from a temp record inside the given
        /// transaction, stamping the current user name and time, and returns the new id through
        /// newid.
        /// </summary>
        private void ExecuteTradeInCreate(SqlTransaction tr, int tempid, int documentid, int posdocumentnumber, ref int newid)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.Transaction = tr;
                cm.CommandText = "ExecuteMakeWholegoodFromTemp";
                cm.Parameters.AddWithValue("@DatabaseID", tempid);
                cm.Parameters.AddWithValue("@DocumentID", documentid);
                cm.Parameters.AddWithValue("@POSDocumentNumber", posdocumentnumber);
                cm.Parameters.AddWithValue("@Last_Modified_By", Csla.ApplicationContext.User.Identity.Name);
                cm.Parameters.AddWithValue("@Last_Modified_Date", DateTime.Now);
                cm.Parameters.AddWithValue("@NewDatabase_ID", newid);
                cm.Parameters["@NewDatabase_ID"].Direction = ParameterDirection.Output;
                cm.ExecuteNonQuery();
                newid = (int)cm.Parameters["@NewDatabase_ID"].Value;
            }

        }

        /// <summary>
        /// Writes the sale in a fixed order: header, trade-ins, cores, POS document, cores again,
        /// and then, for non-templates, the transaction, tax details, sales history and inventory.
        /// Each step relies on ids set by an earlier one. Rows created in memory are tied together
        /// through gSurrogateKey or link id until their database ids exist.
        /// </summary>
        private void UpdateChildren(SqlTransaction tr)
        {

            // The header goes first because its ID is copied onto the trade-ins, POS document and
            // transaction below.
            if (_document.IsNew)
            {
                _document.Insert(tr, this);
            }
            else
            {
                _document.Update(tr, this);
            }

            // Trade-ins get the header id and are saved, then saved once more after the relinking
            // below.
            foreach (WholegoodTemp tempItem in _tradeins)
            {
                tempItem.DocumentId = _document.ID;
            }
            _tradeins.Update(tr, this);

            //point trade-in lines and their accounting records at the new wholegoods
            if (this.IsNew && !this.POSDocument.IsDeposit && !this.POSDocument.IsReturn)
            {
                // This runs only for a new sale that is neither a deposit nor a return. Each
                // trade-in line takes the temp record's NewwholegoodId as its ItemID, and ledger
                // lines with the same surrogate key get that id as their reference.
                foreach (WholegoodTemp tradein in _tradeins)
                {
                    foreach (WholegoodPOSDocumentDetail posItem in _posDocument.Details)
                    {
                        if (tradein.LinkId == posItem.LinkID)
                        {
                            posItem.ItemID = tradein.NewwholegoodId;
                            foreach (TransactionDetail tranItem in _transaction.Details)
                            {
                                if (tranItem.gSurrogateKey == posItem.gSurrogateKey)
                                {
                                    tranItem.ReferencedAccountId = tradein.NewwholegoodId;
                                    tranItem.ReferencedAccountDescription = "(" + tradein.NewwholegoodId.ToString() + ") " + tradein.StockNumber;
                                    tranItem.ReferenceType = Transaction.ReferenceType.eWholegood;
                                }
                            }
                        }
                    }
                }
            }
            _tradeins.Update(tr, this);
            // Cores are saved before the POS document so their database ids can be copied onto the
            // core lines' ItemID next.
            _cores.Update(tr);

            foreach (WholegoodPOSDocumentDetail posItem in _posDocument.Details)
            {
                if (posItem.LineType == eLineType.eCoreReturn || posItem.LineType == eLineType.eCoreCharge)
                {
                    foreach (ProductCore core in _cores)
                    {
                        // When several cores match one line, the last match's id is the one kept.
                        if (core.gBuySurrogateKey == posItem.gSurrogateKey || core.gSellSurrogateKey == posItem.gSurrogateKey)
                        {
                            posItem.ItemID = core.DatabaseId;
                        }
                    }
                }
            }

            // The POS document is linked to the header id before it is written.
            _posDocument.DocumentID = _document.ID;
            if (_posDocument.IsNew)
            {
                _posDocument.Insert(tr, this);
            }
            else
            {
                _posDocument.Update(tr, this);
            }

            //we are updating afterwards to set the posdocument id and the detail id's

            foreach (ProductCore core in _cores)
            {
                foreach (WholegoodPOSDocumentDetail posItem in _posDocument.Details)
                {
                    // Only the -1 placeholders set by GenerateCores are replaced, so cores that
                    // already hold a document id keep it.
                    if (posItem.LineType == eLineType.eCoreReturn && core.gBuySurrogateKey == posItem.gSurrogateKey && core.BuyposdocumentId < 0)
                    {
                        core.BuyposdocumentId = posItem.PosdocumentId;
                        core.BuyposdocumentdetailId = posItem.PosdocumentdetailId;
                    }
                    if (posItem.LineType == eLineType.eCoreCharge && core.gSellSurrogateKey == posItem.gSurrogateKey && core.SaleposdocumentId < 0)
                    {
                        core.SaleposdocumentId = posItem.PosdocumentId;
                        core.SaleposdocumentdetailId = posItem.PosdocumentdetailId;

                    }
                }
            }
            // The second save of the cores stores the new POS document and line ids.
            _cores.Update(tr);
            if (!_isTemplate)
            {
                // Ledger lines take the header id, and lines tied to a POS line by surrogate key
                // take that line's detail id as their DocumentLineID.
                _transaction.DocumentID = _document.ID;
                //assign line id after
                foreach (WholegoodPOSDocumentDetail positem in _posDocument.Details)
                {
                    foreach (TransactionDetail accountitem in _transaction.Details)
                    {
                        if (positem.gSurrogateKey == accountitem.gSurrogateKey)
                        {
                            accountitem.DocumentLineID = positem.PosdocumentdetailId;

                            //unfortunately this is the only way to fix temp ids in the transactions
                            if (accountitem.ReferencedAccountId < 0)
                            {
                                // A negative reference id is replaced by the line's ItemID, which
                                // for core lines was set above to the core's database id.
                                accountitem.ReferencedAccountId = positem.ItemID;
                            }
                        }
                    }
                }
                if (_transaction.IsNew)
                {
                    _transaction.Insert(tr, this);
                }
                else
                {
                    _transaction.Update(tr, this);
                }

                // Tax rows take their line's detail id. The InvoiceId set here is overwritten by
                // the next loop with the POS document id on every row.
                foreach (WholegoodPOSDocumentDetail detailitem in _posDocument.Details)
                {
                    foreach (DocumentSalesTaxPayableDetail taxdetailitem in _taxDetails)
                    {
                        if (detailitem.gSurrogateKey == taxdetailitem.gSurrogateKey)
                        {
                            taxdetailitem.LineitemId = detailitem.PosdocumentdetailId;
                            taxdetailitem.InvoiceId = _posDocument.InvoiceNumber;
                        }
                    }
                }
                foreach (DocumentSalesTaxPayableDetail taxdetailitem in _taxDetails)
                {
                    taxdetailitem.InvoiceId = _posDocument.PosdocumentId;
                }
                // Tax rows are written only for wholegood invoices.
                if (_posDocument.DocumentType == WholegoodPOSMaster.eDocumentType.eWholegoodInvoice)
                {
                    _taxDetails.Update(tr, this);
                }

                // Part lines are registered for the header's product update. Sales history is then
                // written only for wholegood invoices, and inventory for every type except the
                // plain estimate value.
                foreach (WholegoodPOSDocumentDetail posItem in _posDocument.Details)
                {
                    if (posItem.LineType == eLineType.eItem)
                    {
                        _document.AddProductForUpdate(posItem.ItemID, posItem.Cost);
                    }
                }
                if (_posDocument.DocumentType == WholegoodPOSMaster.eDocumentType.eWholegoodInvoice)
                {
                    this._document.UpdateSalesHistoryNew(tr);
                }
                if (_posDocument.DocumentType != WholegoodPOSMaster.eDocumentType.eEstimate)
                {
                    _document.UpdateInventoryNew(tr);
                }
            }
        }


        private void DataPortal_Delete(Criteria criteria)
        {
        }

        #endregion

        #endregion
    }
}
