/*
 * Runs the tax engine over every detail line of a POS master's document, collecting the per-line
 * results in one document-level list, then copies each result field by field into a fresh
 * SalesTaxPayableDetails exposed by the property. The property reflects only the latest call,
 * since each call starts a new list.
 */
using System;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Works out the sales tax of a POS document line by line with the library's tax engine
    /// (<see cref="GenericSalesTaxCalculator"/>) and hands the result back as sales tax payable
    /// details, one for each tax item of each line.
    /// </summary>
    public class SalesTaxCalculator
    {
        /// <summary>
        /// Starts empty, so reading the property before any calculation returns an empty list, not
        /// null.
        /// </summary>
        private SalesTaxPayableDetails _salesTaxPayableDetails = SalesTaxPayableDetails.NewSalesTaxPayableDetails();
        public SalesTaxPayableDetails SalesTaxPayableDetails
        {
            get { return _salesTaxPayableDetails; }
        }

        /// <summary>
        /// Sets each line's tax and rebuilds the payable details. Internal customers (type 2) pay no
        /// sales tax, so their documents get none.
        /// </summary>
        public void CalculateSalesTax(POSMaster master, int companyid)
        {
            // The new list is made before the internal-customer check, so an internal document
            // leaves the property empty instead of holding the previous document's results.
            _salesTaxPayableDetails = SalesTaxPayableDetails.NewSalesTaxPayableDetails();
            POSDocument pos = master.POSDocument;
            if (pos.CustomerType == (int)Customer.LCustomerType.Internal)
                return;

            // Engine and result list are created per call, and the same taxdetails is handed to
            // the engine for every line.
            GenericSalesTaxCalculator engine = new GenericSalesTaxCalculator();
            DocumentSalesTaxPayableDetails taxdetails = DocumentSalesTaxPayableDetails.NewDocumentSalesTaxPayableDetails();
            foreach (POSDocumentDetail detail in pos.Details)
            {
                // A line counts as drop-shipped when its DropShip value is above zero, e.g. 1
                // gives true and 0 gives false; the document's tax status, customer type, ids,
                // date, location, company and type go with every line.
                engine.CalcSalesTax(taxdetails, detail, detail.DropShip > 0, pos.TaxStatusId, pos.CustomerType, master.DocumentID,
                    pos.InvoiceNumber, master.DocumentDate, pos.LocationId, companyid, master.Document.TypeID);
            }

            foreach (DocumentSalesTaxPayableDetail taxdetail in taxdetails)
            {
                SalesTaxPayableDetail item = SalesTaxPayableDetail.NewSalesTaxPayableDetail();
                // The surrogate key is copied with the rest, so each payable detail keeps the
                // identity of the engine result it came from.
                item.SurrogateKey = taxdetail.gSurrogateKey;
                item.SourceDocumentId = taxdetail.SourceDocumentId;
                item.InvoiceId = taxdetail.InvoiceId;
                item.DocumentType = taxdetail.DocumentType;
                item.LocationId = taxdetail.LocationId;
                item.ItemCustomerTaxStatus = taxdetail.ItemCustomerTaxStatus;
                item.LineitemId = taxdetail.LineitemId;
                item.TaxgroupId = taxdetail.TaxgroupId;
                item.SalestaxitemId = taxdetail.SalestaxitemId;
                item.SalestaxitemDescription = taxdetail.SalestaxitemDescription;
                item.LineAmount = taxdetail.LineAmount;
                item.SalestaxagencyId = taxdetail.SalestaxagencyId;
                item.SalesTaxAmount = taxdetail.SalesTaxAmount;
                item.DueDateString = taxdetail.DueDateString;
                item.TaxRate = taxdetail.TaxRate;
                item.LimitType = taxdetail.LimitType;
                item.TaxableLimit = taxdetail.TaxableLimit;
                item.RateAfterLimit = taxdetail.RateAfterLimit;
                item.TaxableSales = taxdetail.TaxableSales;
                item.NonTaxableSales = taxdetail.NonTaxableSales;
                item.PaymentDocumentId = taxdetail.PaymentDocumentId;
                item.PrintOnInvoice = taxdetail.PrintOnInvoice;
                item.CustomerSalesTaxStatusId = taxdetail.CustomerSalesTaxStatusId;
                item.ItemSalesTaxStatusId = taxdetail.ItemSalesTaxStatusId;
                _salesTaxPayableDetails.Add(item);
            }
        }
    }
}
