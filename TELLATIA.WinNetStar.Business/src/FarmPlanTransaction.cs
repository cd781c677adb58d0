/*
 * Represents one point-of-sale credit transaction as a CSLA editable business object. It renders
 * its fields and child line items as a SOAP XML envelope, sends that envelope through
 * FarmPlanService, and persists itself to SQL Server through stored procedures. A caller normally
 * builds it with the parameterized factory, which copies the sale fields through truncating
 * setters and fills the line item collection, then calls InitializeFarmPlan to look up merchant
 * and terminal numbers. Transmit reads the Activity string to choose which body CreateSoapMessage
 * builds. Void copies the object, gives the copy a new identity and sends a cancel message, saving
 * the copy and the response only when no error comes back. Fetch, insert, update and delete each
 * open their own connection and transaction, and line items are written inside the same
 * transaction as the parent row.
 */
using System;
using System.Text;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// FarmPlanTransaction (editable root object).<br />
    /// This is a generated <see cref="FarmPlanTransaction"/> business object.
    /// </summary>
    /// <remarks>
    /// This class contains one child collection:<br />
    /// - <see cref="FarmPlanLineItems"/> of type <see cref="FarmPlanLineItems"/> (1:M relation to <see cref="FarmPlanLineItem"/>)<br />
    /// This class is an editable child object.<br />
    /// </remarks>
    [Serializable()]
    public class FarmPlanTransaction : BusinessBase<FarmPlanTransaction>
    {
        #region Business Methods

        /// <summary>
        /// Turns the current instance into a separate unsaved record. A new database id replaces
        /// the old one, and MarkNew makes the next Save call DataPortal_Insert rather than
        /// DataPortal_Update. TimeStamp is restamped with the current local time in round-trip
        /// ("o") format, and CreateSoapHeader sends that value in the header. Void calls this on a
        /// clone so the cancel is stored as its own row and the original row is left as it was.
        /// </summary>
        public void MakeNew()
        {
            // The new Guid also changes GetIdValue, so CSLA no longer treats this instance as
            // equal to the object it was cloned from.
            _databaseId = Guid.NewGuid();
            MarkNew();
            TimeStamp = DateTime.Now.ToString("o");
        }
        /// <summary>
        /// Builds a transaction from raw sale values in one step. DataPortal.Create runs
        /// DataPortal_Create, which checks rules against the empty defaults. Each value is then
        /// assigned through its property setter, so it passes the setter's null-to-empty conversion
        /// and length cut; for example an invoice number "12345678" is stored as "1234567". The
        /// otherpayment, items and labor arguments are not stored as fields and only shape the line
        /// item collection.
        /// </summary>
        public static FarmPlanTransaction NewFarmPlanTransaction( 
            decimal amount,
            DateTime saledate,
            string productline,
            string terminalnumber,
            string merchantnumber,
            string invoicenumber,
            string cardnumber,
            string cardtype,
            string creditplannumber,
            string descriptivebillingcode,
            string authorizationnumber,
            string originalinvoicenumber,
            string modelnumber,
            string patronnumber,
            string purchaseordernumber,
            string serialnumber,
            string checknumber,
            int customerid,
            int locationid,
            string dbcdescription,
            string cpndescription,
            decimal otherpayment,
            int documenttypeid,
            Guid documentlinkid,
            System.Collections.IList items, System.Collections.IList labor)
        {
            // CanAddObject decides whether this throws; it is the same check used by the
            // parameterless factory and by Save for new objects.
            if (!CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a FarmPlanTransaction");
            // Creating through the data portal instead of the private constructor makes
            // DataPortal_Create run, so the validation rules are evaluated before any field is
            // filled.
            FarmPlanTransaction retval = DataPortal.Create<FarmPlanTransaction>(); 
            // The sign is dropped, so -125.50 and 125.50 both store 125.50. Which kind of message
            // is sent depends on Activity, not on this value.
            retval.Amount=Math.Abs(amount);
            // The round-trip format gives "yyyy-MM-ddTHH:mm:ss.fffffff" (27 characters) plus any
            // zone suffix. The SaleDate setter keeps the first 23 characters, which ends at the
            // milliseconds, so the fourth to seventh fraction digits and the zone are cut off.
            retval.SaleDate=saledate.ToString("o");
            retval.ProductLine=productline;
            retval.TerminalNumber=terminalnumber;
            retval.MerchantNumber=merchantnumber;
            retval.InvoiceNumber=invoicenumber;
            retval.CardNumber=cardnumber;
            retval.CardType=cardtype;
            retval.CreditPlanNumber=creditplannumber;
            retval.DescriptiveBillingCode=descriptivebillingcode;
            retval.AuthorizationNumber=authorizationnumber;
            retval.OriginalInvoiceNumber=originalinvoicenumber;
            retval.ModelNumber=modelnumber;
            retval.PatronNumber=patronnumber;
            retval.PurchaseOrderNumber=purchaseordernumber;
            retval.SerialNumber=serialnumber;
            retval.CheckNumber=checknumber;
            retval.CustomerId=customerid;

            // These five values have no truncation in their setters; DBCDescription and
            // CPNDescription are still checked by the 41 and 100 character rules, so a longer
            // value is kept but makes IsValid false.
            retval.LocationId = locationid;
            retval.DBCDescription = dbcdescription;
            retval.CPNDescription = cpndescription;
            retval.DocumentTypeId = documenttypeid;
            retval.DocumentLinkId = documentlinkid;

            // Line items are built last. The overload used here filters invoice item strings,
            // appends labor lines unchanged, and then adds a negative cash line and a tax line
            // when those amounts are nonzero.
            retval.BuildLineItems(items,labor,otherpayment);
            return retval;
        }

        /// <summary>
        /// Fills MerchantNumber and TerminalNumber from configuration lookups for one location and
        /// machine. The first credit program whose name matches the literal supplies the merchant
        /// login, and the first workstation matching both the machine name and the use type
        /// supplies the terminal reference. If nothing matches, the fields keep whatever they held
        /// before. Both values go through their setters, so the merchant number is cut to 8
        /// characters and the terminal number to 15. machine must not be null because ToUpper is
        /// called on it.
        /// </summary>
        public void InitializeFarmPlan(int locationid, string machine)
        {
            MfgCreditPrograms programs = MfgCreditPrograms.GetMfgCreditPrograms(locationid);
            foreach (MfgCreditProgram program in programs)
            {
                // The program name comparison is exact and case-sensitive; the break keeps the
                // first match when several programs share the name.
                if (program.ProgramName == "Farm Plan")
                {
                    MerchantNumber = program.ProgramLogin;
                    break;
                }
            }

            Workstations systems = Workstations.GetWorkstations();
            foreach (Workstation system in systems)
            {
                // Upper-casing both sides makes the machine name comparison case-insensitive under
                // the current culture, while UseType is still compared exactly.
                if (system.Name.ToUpper() == machine.ToUpper() && system.UseType == "Farm Plan")
                {
                    TerminalNumber = system.Reference;
                    break;
                }
            }
        }

        //If we work this correctly the request response status should be mirrored in the data layer
        //The thinking here is that we don't save off the request.  We base the canvoid status off the
        //Response
        public FarmPlanResponse Void()
        {
            // Clone gives a deep copy through CSLA serialization, line items included, so the
            // object Void is called on is not changed in memory. MakeNew then gives the copy its
            // own id, so saving it inserts a new row.
            FarmPlanTransaction vt = Clone();
            vt.MakeNew();
            // The copy keeps the original invoice number as its OriginalInvoiceNumber, and that
            // value is stored with its row. The cancel body is built by CreateSoapBodyMerchant,
            // which writes invoiceNumber but has no originalInvoiceNumber element.
            vt.OriginalInvoiceNumber = vt.InvoiceNumber;
            // Setting Activity before Transmit selects the CancelAuthorization branch. The same
            // string goes into the header's Activity element and into the saved row.
            vt.Activity = "CancelAuthorization";
            FarmPlanResponse response = null;
            response = vt.Transmit();
            // A non-empty errorDescription returns the response at once, so neither the copy nor
            // the response is stored for a rejected cancel; the caller gets the response either
            // way.
            if (response.errorDescription != String.Empty)
            {
                return response;
            }
            // The copy is inserted because MakeNew marked it new. The instance Save returns is not
            // kept, and the object Void was called on still reports its fetched IsVoidedDocument
            // value until it is loaded again.
            vt.Save();
            response.Save();
            return response;
        }

        /// <summary>
        /// Dispatches on the Activity string to the matching message type and hands the built XML
        /// and this object to FarmPlanService.SendAndReceive. The match is exact and
        /// case-sensitive, so "capture" or an empty Activity falls to the default branch and
        /// returns null without sending anything. eNA has no string mapped to it.
        /// </summary>
        public FarmPlanResponse Transmit()
        {
            switch (Activity)
            {
                case "Authorization":
                    return FarmPlanService.SendAndReceive(this, CreateSoapMessage(eTransactionType.Authorization));
                case "CancelAuthorization":
                    return FarmPlanService.SendAndReceive(this, CreateSoapMessage(eTransactionType.CancelAuthorization));
                case "Capture":
                    return FarmPlanService.SendAndReceive(this, CreateSoapMessage(eTransactionType.Capture));
                case "Credit":
                    return FarmPlanService.SendAndReceive(this, CreateSoapMessage(eTransactionType.Credit));
                case "Purchase":
                    return FarmPlanService.SendAndReceive(this, CreateSoapMessage(eTransactionType.Purchase));
                default:
                    return null;
            }
        }

        /// <summary>
        /// Writes the same XML that Transmit would send for the given type to a file, which is
        /// useful for inspecting a message offline. The body follows the activity argument, while
        /// the header's Activity element still comes from the Activity property, so passing a type
        /// that differs from Activity produces a header and body that name different operations.
        /// </summary>
        public void WriteOutTransaction(String path, eTransactionType activity)
        { 
        
            FileStream fs = File.OpenWrite(path);
            // StreamWriter without an explicit encoding writes UTF-8, which matches the encoding
            // named in the XML declaration from CreateSoapPreHeader.
            TextWriter writer = new StreamWriter(fs);
            string transaction = CreateSoapMessage(activity);
            writer.Write(transaction);
            writer.Flush();
            // Closing the writer flushes and closes the stream it wraps; the later fs.Close runs
            // on an already closed stream and has no further effect.
            writer.Close();
            fs.Close();
        }

        /// <summary>
        /// Replaces each of ten punctuation characters with a space, one at a time, so the string
        /// keeps its length and character positions; for example "A&amp;B &lt;5&gt;" becomes "A B
        /// 5 ". source must not be null. Only invoice item strings in the three-argument
        /// BuildLineItems pass through here.
        /// </summary>
        private string FilterSpecialChars(string source)
        {
            source = source.Replace('~', ' ');
            source = source.Replace('#', ' ');
            source = source.Replace('@', ' ');
            source = source.Replace('%', ' ');
            source = source.Replace('^', ' ');
            source = source.Replace('&', ' ');
            source = source.Replace('*', ' ');
            source = source.Replace('<', ' ');
            source = source.Replace('>', ' ');
            source = source.Replace('\"', ' ');
            return source;
        }

        /// <summary>
        /// Appends child lines in a fixed order: invoice items, then labor items, then an optional
        /// cash line, then an optional tax line. It never clears lines already in the collection.
        /// For example two items with Tax 1.20 and 0.80, one labor line and otherpayment 50 give
        /// four lines plus "Cash" with total -50 and "Tax" with total 2.00. Tax is summed from
        /// invoice items only; the Tax values of labor lines are ignored.
        /// </summary>
        private void BuildLineItems(System.Collections.IList items, System.Collections.IList labor, decimal otherpayment)
        {
            //Sum Taxes
            decimal tax = new decimal();
            // A null or empty list skips this block, so a labor-only sale still gets its labor
            // lines and no tax line from items.
            if (items != null && items.Count > 0)
            {
                foreach (IFarmPlanLineItem invoiceitem in items)
                {
                    // AddNew creates the child inside _lineItems, so the new line is part of the
                    // collection that IsDirty, IsValid and UpdateChildren look at.
                    FarmPlanLineItem lineitem = _lineItems.AddNew();
                    // String fields are filtered before storing, while NumberOfUnits, UnitPrice
                    // and LineItemTotal are copied unchanged.
                    lineitem.Description = FilterSpecialChars(invoiceitem.Description);
                    lineitem.ManufactureName = FilterSpecialChars(invoiceitem.ManufactureName);
                    lineitem.MfgPartNumber = FilterSpecialChars(invoiceitem.MfgPartNumber);
                    lineitem.NumberOfUnits = invoiceitem.NumberOfUnits;
                    lineitem.UnitOfMeasure = FilterSpecialChars(invoiceitem.UnitOfMeasure);
                    lineitem.UnitPrice = invoiceitem.UnitPrice;
                    lineitem.PricingUnitOfMeasure = FilterSpecialChars(invoiceitem.PricingUnitOfMeasure);
                    lineitem.SkuNumber = FilterSpecialChars(invoiceitem.SkuNumber);
                    lineitem.Upc = FilterSpecialChars(invoiceitem.UPC);
                    lineitem.LineItemTotal = invoiceitem.LineItemTotal;
                    // The running sum becomes the single Tax line further down; each item's own
                    // line total is copied as given, so the tax sits in a separate line rather
                    // than inside the item totals.
                    tax += invoiceitem.Tax;
                }
            }

            // Labor strings are copied without FilterSpecialChars; CreateLineItemSoapBody still
            // XML-escapes them when the message is built.
            if (labor != null && labor.Count > 0)
            {
                foreach (IFarmPlanLineItem laboritem in labor)
                {
                    FarmPlanLineItem lineitem = _lineItems.AddNew();
                    lineitem.Description = laboritem.Description;
                    lineitem.ManufactureName = laboritem.ManufactureName;
                    lineitem.MfgPartNumber = laboritem.MfgPartNumber;
                    lineitem.NumberOfUnits = laboritem.NumberOfUnits;
                    lineitem.UnitOfMeasure = laboritem.UnitOfMeasure;
                    lineitem.UnitPrice = laboritem.UnitPrice;
                    lineitem.PricingUnitOfMeasure = laboritem.PricingUnitOfMeasure;
                    lineitem.SkuNumber = laboritem.SkuNumber;
                    lineitem.Upc = laboritem.UPC;
                    lineitem.LineItemTotal = laboritem.LineItemTotal;
                }
            }

            // Any nonzero other payment becomes a line with the opposite sign: 50 becomes a "Cash"
            // line of -50 and -50 becomes +50. NumberOfUnits is 1 and UnitPrice is 0, so the
            // amount is carried only in LineItemTotal.
            if (otherpayment != 0)
            {
                FarmPlanLineItem lineitem = _lineItems.AddNew();
                lineitem.Description = "Cash";
                lineitem.ManufactureName = "";
                lineitem.MfgPartNumber = "";
                lineitem.NumberOfUnits = 1;
                lineitem.UnitOfMeasure = "";
                lineitem.UnitPrice = 0;
                lineitem.PricingUnitOfMeasure = "";
                lineitem.SkuNumber = "";
                lineitem.Upc = "";
                lineitem.LineItemTotal = otherpayment * -1;
            }

            // The tax line is added only when the summed item tax is nonzero, so a sale whose
            // items carry no tax has no "Tax" line at all.
            if (tax != 0)
            {
                FarmPlanLineItem taxitem = _lineItems.AddNew();
                taxitem.Description = "Tax";
                taxitem.ManufactureName = "";
                taxitem.MfgPartNumber = "";
                taxitem.NumberOfUnits = 1;
                taxitem.UnitOfMeasure = "";
                taxitem.UnitPrice = 0;
                taxitem.PricingUnitOfMeasure = "";
                taxitem.SkuNumber = "";
                taxitem.Upc = "";
                taxitem.LineItemTotal = tax;
            }
        }

        /// <summary>
        /// Builds lines from one combined list with no filtering, then sums Tax over the same list
        /// in a second pass. Unlike the three-argument overload, it adds the "Tax" line whenever
        /// the list has at least one entry, even when the sum is 0. An empty list returns before
        /// anything is added, and a null list throws on Count.
        /// </summary>
        private void BuildLineItems(System.Collections.IList lineitems)
        {
            if (lineitems.Count == 0)
            {
                return;
            }

            foreach (IFarmPlanLineItem invoiceitem in lineitems)
            {
                FarmPlanLineItem lineitem = _lineItems.AddNew();
                lineitem.Description = invoiceitem.Description;
                lineitem.ManufactureName = invoiceitem.ManufactureName;
                lineitem.MfgPartNumber = invoiceitem.MfgPartNumber;
                lineitem.NumberOfUnits = invoiceitem.NumberOfUnits;
                lineitem.UnitOfMeasure = invoiceitem.UnitOfMeasure;
                lineitem.UnitPrice = invoiceitem.UnitPrice;
                lineitem.PricingUnitOfMeasure = invoiceitem.PricingUnitOfMeasure;
                lineitem.SkuNumber = invoiceitem.SkuNumber;
                lineitem.Upc = invoiceitem.UPC;
                lineitem.LineItemTotal = invoiceitem.LineItemTotal;
            }

            //Sum Taxes
            decimal tax = new decimal();
            foreach (IFarmPlanLineItem invoiceitem in lineitems)
            {
                tax += invoiceitem.Tax;
            }

            FarmPlanLineItem taxitem = _lineItems.AddNew();
            taxitem.Description = "Tax";
            taxitem.ManufactureName = "";
            taxitem.MfgPartNumber = "";
            taxitem.NumberOfUnits = 1;
            taxitem.UnitOfMeasure = "";
            taxitem.UnitPrice = 0;
            taxitem.PricingUnitOfMeasure = "";
            taxitem.SkuNumber = "";
            taxitem.Upc = "";
            taxitem.LineItemTotal = tax;
        }

        /// <summary>
        /// Concatenates the envelope in document order: XML declaration and envelope start, header,
        /// the body chosen by command, and the envelope end. The declaration must come first for
        /// the result to be well-formed XML. Any value outside the five listed cases, eNA included,
        /// adds no body, so the result is an envelope with only a header.
        /// </summary>
        private string CreateSoapMessage(eTransactionType command)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(CreateSoapPreHeader());

            sb.Append(CreateSoapHeader());
            switch (command)
            {
                case eTransactionType.Authorization:
                    sb.Append(CreateAuthorizationSoapBody());
                    break;
                case eTransactionType.CancelAuthorization:
                    sb.Append(CreateCancelAuthorizationSoapBody());
                    break;
                case eTransactionType.Capture:
                    sb.Append(CreateCaptureSoapBody());
                    break;
                case eTransactionType.Credit:
                    sb.Append(CreateCreditSoapBody());
                    break;
                case eTransactionType.Purchase:
                    sb.Append(CreatePurchaseSoapBody());
                    break;
            }

            sb.Append(CreateSoapFooter());

            return sb.ToString();
        }

        /// <summary>
        /// Starts the text with the XML declaration and opens the SOAP 1.1 envelope element;
        /// CreateSoapFooter closes that element.
        /// </summary>
        private string CreateSoapPreHeader()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + Environment.NewLine);
            sb.Append("<SOAP-ENV:Envelope xmlns:SOAP-ENV=\"http://schemas.xmlsoap.org/soap/envelope/\">" + Environment.NewLine);
            return sb.ToString();
        }
         
        private string CreateSoapFooter()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("</SOAP-ENV:Envelope>" + Environment.NewLine);
            return sb.ToString();
        }
        
        /// <summary>
        /// Writes the routing header from eight fields. Each value is appended as stored: Activity
        /// from the Activity property, and TimeStamp from MakeNew or from the field default. Only
        /// CreateLineItemSoapBody escapes values; the header and the other body sections put field
        /// text into the XML as it is.
        /// </summary>
        private string CreateSoapHeader()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<SOAP-ENV:Header>" + Environment.NewLine);
            sb.Append("<Service>" + _service.ToString() + "</Service>" + Environment.NewLine);
            sb.Append("<Activity>" + _activity.ToString() + "</Activity>" + Environment.NewLine);
            sb.Append("<SourceSystem>" + _sourceSystem.ToString() + "</SourceSystem>" + Environment.NewLine);
            sb.Append("<SourceID>" + _sourceID.ToString() + "</SourceID>" + Environment.NewLine);
            sb.Append("<ISFmsgVersion>" + _iSFmsgVersion.ToString() + "</ISFmsgVersion>" + Environment.NewLine);
            sb.Append("<ActivityMsgVersion>" + _activityMsgVersion.ToString() + "</ActivityMsgVersion>" + Environment.NewLine);
            sb.Append("<Locale>" + _locale.ToString() + "</Locale>" + Environment.NewLine);
            sb.Append("<TimeStamp>" + _timeStamp.ToString() + "</TimeStamp>" + Environment.NewLine);
            sb.Append("</SOAP-ENV:Header>" + Environment.NewLine);
            return sb.ToString();
        }
        
        /// <summary>
        /// Opens the SOAP body and the POS:PointOfSale element, with its version and vendor
        /// attributes taken from the Version and Vendor fields. CreateSoapBodyFooter closes both in
        /// reverse order, so each body builder must call the two as a pair.
        /// </summary>
        private string CreateSoapBodyHeader()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<SOAP-ENV:Body>" + Environment.NewLine);
            sb.Append("<POS:PointOfSale xmlns:POS=\"http://pos.jdc.deere.com/xml\" POS:version=\""+_version+"\" POS:vendor=\""+_vendor+"\">" + Environment.NewLine);
            return sb.ToString();
        }

        //amount, saledate, productline
        private string CreateSoapBodyGeneral()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<POS:amount>" + _amount.ToString(System.Globalization.CultureInfo.InvariantCulture) + "</POS:amount>" + Environment.NewLine);
            sb.Append("<POS:saleDate>" + _saleDate.ToString() + "</POS:saleDate>" + Environment.NewLine);
            sb.Append("<POS:productLine>" + _productLine.ToString() + "</POS:productLine>" + Environment.NewLine);
            return sb.ToString();
        }

        //terminalnumber, merchantNumber, invoicenumber
        private string CreateSoapBodyMerchant()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<POS:merchant>" + Environment.NewLine);
            sb.Append("<POS:terminalNumber>" + _terminalNumber + "</POS:terminalNumber>" + Environment.NewLine);
            sb.Append("<POS:merchantNumber>" + _merchantNumber + "</POS:merchantNumber>" + Environment.NewLine);
            sb.Append("<POS:invoiceNumber>" + _invoiceNumber + "</POS:invoiceNumber>" + Environment.NewLine);
            sb.Append("<POS:purchaseOrderNumber>" + _purchaseOrderNumber + "</POS:purchaseOrderNumber>" + Environment.NewLine);
            sb.Append("</POS:merchant>" + Environment.NewLine);
            return sb.ToString();
        }

        //terminalnumber, merchantNumber, invoicenumber
        private string CreateSoapBodyMerchantWithOrigInvoice()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<POS:merchant>" + Environment.NewLine);
            sb.Append("<POS:terminalNumber>" + _terminalNumber + "</POS:terminalNumber>" + Environment.NewLine);
            sb.Append("<POS:merchantNumber>" + _merchantNumber + "</POS:merchantNumber>" + Environment.NewLine);
            sb.Append("<POS:invoiceNumber>" + _invoiceNumber + "</POS:invoiceNumber>" + Environment.NewLine);
            sb.Append("<POS:originalInvoiceNumber>" + _originalInvoiceNumber + "</POS:originalInvoiceNumber>" + Environment.NewLine);
            sb.Append("<POS:purchaseOrderNumber>" + _purchaseOrderNumber + "</POS:purchaseOrderNumber>" + Environment.NewLine);
            sb.Append("</POS:merchant>" + Environment.NewLine);
            return sb.ToString();
        }
        
        //cardnumber, cardtype
        private string CreateSoapBodyCustomer()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<POS:customer>" + Environment.NewLine);
            sb.Append("<POS:card>" + Environment.NewLine);
            sb.Append("<POS:cardNumber>" + _cardNumber.ToString() + "</POS:cardNumber>" + Environment.NewLine);
            sb.Append("<POS:cardType>" + _cardType.ToString() + "</POS:cardType>" + Environment.NewLine);
            sb.Append("</POS:card>" + Environment.NewLine);
            sb.Append("<POS:patronNumber>" + _patronNumber.ToString() + "</POS:patronNumber>" + Environment.NewLine);
            sb.Append("</POS:customer>" + Environment.NewLine);
            return sb.ToString();
        }

        //creditplannumber, descriptivebillingcode, serialnumber, modelnumber
        private string CreateSoapBodyCreditPlan()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<POS:creditPlan>" + Environment.NewLine);
            sb.Append("<POS:creditPlanNumber>" + _creditPlanNumber.ToString() + "</POS:creditPlanNumber>" + Environment.NewLine);
            sb.Append("<POS:descriptiveBillingCode>" + _descriptiveBillingCode.ToString() + "</POS:descriptiveBillingCode>" + Environment.NewLine);
            sb.Append("<POS:serialNumber>" + _serialNumber.ToString() + "</POS:serialNumber>" + Environment.NewLine);
            sb.Append("<POS:modelNumber>" + _modelNumber.ToString() + "</POS:modelNumber>" + Environment.NewLine);
            sb.Append("</POS:creditPlan>" + Environment.NewLine);
            return sb.ToString();
        }

        //authorizationnumber
        private string CreateSoapBodyAuthorization()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<POS:authorization>" + Environment.NewLine);
            sb.Append("<POS:authorizationNumber>" + _authorizationNumber.ToString() + "</POS:authorizationNumber>" + Environment.NewLine);
            sb.Append("</POS:authorization>" + Environment.NewLine);
            return sb.ToString();
        }

        /// <summary>
        /// Closes PointOfSale before Body, the reverse of the order CreateSoapBodyHeader opened
        /// them in.
        /// </summary>
        private string CreateSoapBodyFooter()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("</POS:PointOfSale>" + Environment.NewLine);
            sb.Append("</SOAP-ENV:Body>" + Environment.NewLine);
            return sb.ToString();
        }

        /// <summary>
        /// An authorization body has the general, merchant, customer and credit plan sections, and
        /// neither line items nor an authorization number.
        /// </summary>
        private string CreateAuthorizationSoapBody()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(CreateSoapBodyHeader());
            sb.Append(CreateSoapBodyGeneral());
            sb.Append(CreateSoapBodyMerchant());
            sb.Append(CreateSoapBodyCustomer());
            sb.Append(CreateSoapBodyCreditPlan());
            sb.Append(CreateSoapBodyFooter());
            return sb.ToString();
        }

        /// <summary>
        /// The sections match the authorization body exactly; what tells the two apart in the
        /// message is the Activity element in the header, which Void sets to "CancelAuthorization".
        /// </summary>
        private string CreateCancelAuthorizationSoapBody()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(CreateSoapBodyHeader());
            sb.Append(CreateSoapBodyGeneral());
            sb.Append(CreateSoapBodyMerchant());
            sb.Append(CreateSoapBodyCustomer());
            sb.Append(CreateSoapBodyCreditPlan());
            sb.Append(CreateSoapBodyFooter());
            return sb.ToString();
        }

        /// <summary>
        /// Capture is the only body with the authorization section, and it also lists every line
        /// item, so AuthorizationNumber and the line items must both be filled before a capture is
        /// sent.
        /// </summary>
        private string CreateCaptureSoapBody()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(CreateSoapBodyHeader());
            sb.Append(CreateSoapBodyGeneral());
            sb.Append(CreateSoapBodyMerchant());
            sb.Append(CreateSoapBodyCustomer());
            sb.Append(CreateSoapBodyCreditPlan());
            sb.Append(CreateSoapBodyAuthorization());
            sb.Append(CreateLineItemSoapBody());
            sb.Append(CreateSoapBodyFooter());
            return sb.ToString();
        }

        /// <summary>
        /// Each line becomes one self-closing element whose values are all attributes. String
        /// values are XML-escaped here, and invoice item strings are also filtered when built.
        /// Numeric values use the invariant culture.
        /// </summary>
        private string CreateLineItemSoapBody()
        {
            // Line elements are emitted in collection order, so lines from BuildLineItems appear
            // as items, labor, then cash and tax. An empty collection still produces an empty
            // POS:lineItems element.
            StringBuilder sb = new StringBuilder();
            sb.Append("<POS:lineItems>"+ Environment.NewLine);
            foreach (FarmPlanLineItem lineItem in _lineItems)
            {
                sb.Append("<POS:lineItem ");
                sb.Append("POS:description=\"" + System.Security.SecurityElement.Escape(lineItem.Description) + "\" ");
                sb.Append("POS:manufactureName=\"" + System.Security.SecurityElement.Escape(lineItem.ManufactureName) + "\" " );
                sb.Append("POS:mfgPartNumber=\"" + System.Security.SecurityElement.Escape(lineItem.MfgPartNumber) + "\" ");
                sb.Append("POS:numberOfUnits=\"" + lineItem.NumberOfUnits.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\" ");
                sb.Append("POS:unitOfMeasure=\"" + System.Security.SecurityElement.Escape(lineItem.UnitOfMeasure) + "\" ");
                sb.Append("POS:unitPrice=\"" + lineItem.UnitPrice.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\" ");
                sb.Append("POS:pricingUnitOfMeasure=\"" + System.Security.SecurityElement.Escape(lineItem.PricingUnitOfMeasure) + "\" ");
                sb.Append("POS:skuNumber=\"" + System.Security.SecurityElement.Escape(lineItem.SkuNumber) + "\" ");
                sb.Append("POS:upc=\"" + System.Security.SecurityElement.Escape(lineItem.Upc) + "\" ");
                // The total can be negative, such as the cash line's -50, and the invariant
                // culture writes it as "-50" with a "." separator.
                sb.Append("POS:lineItemTotal=\"" + lineItem.LineItemTotal.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\" ");
                sb.Append("/>" + Environment.NewLine);
            }
            sb.Append("</POS:lineItems>" + Environment.NewLine);
            return sb.ToString();
        }

        /// <summary>
        /// A credit body uses the merchant block with originalInvoiceNumber and adds line items,
        /// but has no authorization section.
        /// </summary>
        private string CreateCreditSoapBody()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(CreateSoapBodyHeader());
            sb.Append(CreateSoapBodyGeneral());
            sb.Append(CreateSoapBodyMerchantWithOrigInvoice());
            sb.Append(CreateSoapBodyCustomer());
            sb.Append(CreateSoapBodyCreditPlan());
            sb.Append(CreateLineItemSoapBody());
            sb.Append(CreateSoapBodyFooter());
            return sb.ToString();
        }

        /// <summary>
        /// Builds a complete payment body inline instead of using the shared section builders. It
        /// writes originalInvoiceNumber, an empty patronNumber element and a checkNumber element
        /// inside customer, and leaves serial and model numbers out of creditPlan.
        /// CreateSoapMessage has no case that calls it.
        /// </summary>
        private string CreatePaymentSoapBody()
        {
            StringBuilder sb = new StringBuilder();
 	        sb.Append("<SOAP-ENV:Body>" + Environment.NewLine);
            sb.Append("<POS:PointOfSale xmlns:POS=\"http://pos.jdc.deere.com/xml\" POS:version=\""+_version+"\" POS:vendor=\""+_vendor+"\">" + Environment.NewLine);
            sb.Append("<POS:amount>" + _amount.ToString() + "</POS:amount>" + Environment.NewLine);
            sb.Append("<POS:saleDate>" + _saleDate.ToString() + "</POS:saleDate>" + Environment.NewLine);
            sb.Append("<POS:productLine>" + _productLine.ToString() + "</POS:productLine>" + Environment.NewLine);
            
            sb.Append("<POS:merchant>" + Environment.NewLine);
            sb.Append("<POS:terminalNumber>" + _terminalNumber.ToString() + "</POS:terminalNumber>" + Environment.NewLine);
            sb.Append("<POS:merchantNumber>" + _merchantNumber.ToString() + "</POS:merchantNumber>" + Environment.NewLine);
            sb.Append("<POS:invoiceNumber>" + _invoiceNumber.ToString() + "</POS:invoiceNumber>" + Environment.NewLine);
            sb.Append("<POS:originalInvoiceNumber>" + _originalInvoiceNumber.ToString() + "</POS:originalInvoiceNumber>" + Environment.NewLine);
            sb.Append("<POS:purchaseOrderNumber/> + Environment.NewLine");
            sb.Append("</POS:merchant>" + Environment.NewLine);

            sb.Append("<POS:customer>" + Environment.NewLine);
            sb.Append("<POS:card>" + Environment.NewLine);
            sb.Append("<POS:cardNumber>" + _cardNumber.ToString() + "</POS:cardNumber>" + Environment.NewLine);
            sb.Append("<POS:cardType>" + _cardType.ToString() + "</POS:cardType>" + Environment.NewLine);
            sb.Append("</POS:card>" + Environment.NewLine);
            sb.Append("<POS:patronNumber/>" + Environment.NewLine);
            sb.Append("<POS:checkNumber>" + _checkNumber.ToString() + "</POS:checkNumber>" + Environment.NewLine);
            sb.Append("</POS:customer>" + Environment.NewLine);

            sb.Append("<POS:creditPlan>" + Environment.NewLine);
            sb.Append("<POS:creditPlanNumber>" + _creditPlanNumber.ToString() + "</POS:creditPlanNumber>" + Environment.NewLine);
            sb.Append("<POS:descriptiveBillingCode>" + _descriptiveBillingCode.ToString() + "</POS:descriptiveBillingCode>" + Environment.NewLine);
            sb.Append("</POS:creditPlan>" + Environment.NewLine);


            sb.Append("</POS:PointOfSale>" + Environment.NewLine);
            sb.Append("</SOAP-ENV:Body>" + Environment.NewLine);

            return sb.ToString();
        }

        /// <summary>
        /// A purchase body has the same sections as the credit body, except that its merchant block
        /// is the one without originalInvoiceNumber.
        /// </summary>
        private string CreatePurchaseSoapBody()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(CreateSoapBodyHeader());
            sb.Append(CreateSoapBodyGeneral());
            sb.Append(CreateSoapBodyMerchant());
            sb.Append(CreateSoapBodyCustomer());
            sb.Append(CreateSoapBodyCreditPlan());
            sb.Append(CreateLineItemSoapBody());
            sb.Append(CreateSoapBodyFooter());
            return sb.ToString();
        }

        /// <summary>
        /// Keeps at most the first length characters: Trunc("ABCDEFGHIJ", 8) returns "ABCDEFGH",
        /// and a string at or under the limit comes back unchanged. input must not be null; every
        /// setter that calls this turns null into an empty string first.
        /// </summary>
        private string Trunc(string input, int length)
        {
            if (input.Length > length)
                return input.Substring(0, length);
            return input;
        }

        #endregion

        #region Business Properties and Methods

        /// <summary>
        /// The row key and the CSLA identity from GetIdValue. Its initial Guid is replaced by
        /// FetchObject when loading, and by MakeNew when a copy is turned into a new record.
        /// </summary>
        private Guid _databaseId = System.Guid.NewGuid();
        /// <summary>
        /// Stays empty until a caller sets Activity, and Transmit returns null while it is empty.
        /// </summary>
        private string _activity = string.Empty;
        /// <summary>
        /// These protocol defaults go into the SOAP header unchanged unless a setter changes them
        /// or a fetch overwrites them with stored values.
        /// </summary>
        private String _activityMsgVersion = "1.0";
        private String _iSFmsgVersion = "2.0";
        private String _locale = "en_US";
        private String _service = "PointOfSale";
        private String _sourceID = "1000";
        private String _sourceSystem = "Connect2";
        /// <summary>
        /// Until MakeNew restamps it, the timestamp is midnight of the day the object was
        /// constructed, in round-trip format.
        /// </summary>
        private String _timeStamp = System.DateTime.Today.ToString("o");
        private decimal _amount = default(decimal);
        private String _cardNumber = string.Empty;
        private String _cardType = string.Empty;
        private String _creditPlanNumber = string.Empty;
        private String _descriptiveBillingCode = string.Empty;
        private String _invoiceNumber = string.Empty;
        private String _merchantNumber = string.Empty;
        private String _modelNumber = string.Empty;
        private String _patronNumber = string.Empty;
        private String _purchaseOrderNumber = string.Empty;
        private String _productLine = string.Empty;
        private String _saleDate = string.Empty;
        private String _serialNumber = string.Empty;
        private String _terminalNumber = string.Empty;
        private String _vendor = "TELLATIA";
        private String _version = "4.0";
        private String _authorizationNumber = string.Empty;
        private String _originalInvoiceNumber = string.Empty;
        private String _checkNumber = string.Empty;
        private int _customerId = default(int);
        /// <summary>
        /// New objects start as "Pending"; the Status getter reports "Voided" when this is still
        /// "Pending" and the voided flag is set.
        /// </summary>
        private string _status = "Pending";
        private int _locationId = default(int);
        private String _cpnDescription = string.Empty;
        private String _dbcDescription = string.Empty;
        /// <summary>
        /// Starts at -1, while the insert and update parameter code sends null only for 0, so a
        /// transaction saved without a document type stores -1.
        /// </summary>
        private int _documentTypeId = -1;
        private Guid _documentLinkId = Guid.Empty;
        /// <summary>
        /// Starts as an empty collection that the factory fills. ExecuteFetch replaces it with the
        /// loaded collection, so code holding a reference to the old collection does not see
        /// fetched lines.
        /// </summary>
        private FarmPlanLineItems _lineItems = FarmPlanLineItems.NewFarmPlanLineItems();
        /// <summary>
        /// The following fields are set only by FetchObject and are exposed read-only; neither
        /// insert nor update sends them, so they come from the stored procedure's result columns.
        /// </summary>
        private String _location = string.Empty;
        private int _documentReferenceId = default(int);
        private int _tellatiaInvoiceNumber = default(int);
        private String _customerName = string.Empty;
        /// <summary>
        /// SmartDate(true) treats an empty date as the minimum value, and FetchObject passes the
        /// same setting to GetSmartDate.
        /// </summary>
        private SmartDate _documentDate = new SmartDate(true);
        /// <summary>
        /// Stays null until something assigns a response; while it is null every Response* text
        /// property returns an empty string.
        /// </summary>
        private FarmPlanResponse _response = null;
        private bool _isVoidedDocument = false;

      /// <summary>
      /// Gets the Database Id value
      /// </summary>
      [System.ComponentModel.DataObjectField(true, false)]
      public Guid DatabaseId
      {
        // DataObjectField(true, false) marks this as the primary key for data binding but not as a
        // database identity column; there is no setter, and only FetchObject and MakeNew change
        // the value.
        get
        {
          // auto generated
          CanReadProperty("DatabaseId", true);
          return _databaseId;
        }
      }

      /// <summary>
      /// Gets and sets the Activity value
      /// </summary>
      public string Activity
      {
        get
        {
          CanReadProperty("Activity", true);
          return _activity;
        }
        // The setters in this class share a pattern: CanWriteProperty runs the CSLA write check,
        // null becomes an empty string, and PropertyHasChanged runs only when the value differs.
        // PropertyHasChanged marks the object dirty and re-checks the rules for that property, so
        // assigning the same value again leaves IsDirty as it was.
        set
        {
          CanWriteProperty("Activity", true);
          if (null == value) value = string.Empty;
          if (!_activity.Equals(value))
          {
            _activity = value;
            PropertyHasChanged("Activity");
          }
        }
      }

      /// <summary>
      /// Gets and sets the Time Stamp value
      /// </summary>
      public string TimeStamp
      {
        get
        {
          CanReadProperty("TimeStamp", true);
          return _timeStamp;
        }
        set
        {
          // TimeStamp is capped only by the 255-character rule; MakeNew is the only shown code
          // that assigns it through this setter.
          CanWriteProperty("TimeStamp", true);
          if (null == value) value = string.Empty;
          if (!_timeStamp.Equals(value))
          {
            _timeStamp = value;
            PropertyHasChanged("TimeStamp");
          }
        }
      }

      /// <summary>
      /// Gets and sets the Activity Msg Version value
      /// </summary>
      public string ActivityMsgVersion
      {
        get
        {
          CanReadProperty("ActivityMsgVersion", true);
          return _activityMsgVersion;
        }
        set
        {
          CanWriteProperty("ActivityMsgVersion", true);
          if (null == value) value = string.Empty;
          if (!_activityMsgVersion.Equals(value))
          {
            _activityMsgVersion = value;
            PropertyHasChanged("ActivityMsgVersion");
          }
        }
      }

      /// <summary>
      /// Gets and sets the Isfmsg Version value
      /// </summary>
      public string ISFmsgVersion
      {
        get
        {
          CanReadProperty("ISFmsgVersion", true);
          return _iSFmsgVersion;
        }
        set
        {
          CanWriteProperty("ISFmsgVersion", true);
          if (null == value) value = string.Empty;
          if (!_iSFmsgVersion.Equals(value))
          {
            _iSFmsgVersion = value;
            PropertyHasChanged("ISFmsgVersion");
          }
        }
      }

      /// <summary>
      /// Gets and sets the Locale value
      /// </summary>
      public string Locale
      {
        get
        {
          CanReadProperty("Locale", true);
          return _locale;
        }
        set
        {
          CanWriteProperty("Locale", true);
          if (null == value) value = string.Empty;
          if (!_locale.Equals(value))
          {
            _locale = value;
            PropertyHasChanged("Locale");
          }
        }
      }

      /// <summary>
      /// Gets and sets the Service value
      /// </summary>
      public string Service
      {
        get
        {
          CanReadProperty("Service", true);
          return _service;
        }
        set
        {
          CanWriteProperty("Service", true);
          if (null == value) value = string.Empty;
          if (!_service.Equals(value))
          {
            _service = value;
            PropertyHasChanged("Service");
          }
        }
      }

      /// <summary>
      /// Gets and sets the Source ID value
      /// </summary>
      public string SourceID
      {
        get
        {
          CanReadProperty("SourceID", true);
          return _sourceID;
        }
        set
        {
          CanWriteProperty("SourceID", true);
          if (null == value) value = string.Empty;
          if (!_sourceID.Equals(value))
          {
            _sourceID = value;
            PropertyHasChanged("SourceID");
          }
        }
      }

      /// <summary>
      /// Gets and sets the Source System value
      /// </summary>
      public string SourceSystem
      {
        get
        {
          CanReadProperty("SourceSystem", true);
          return _sourceSystem;
        }
        set
        {
          CanWriteProperty("SourceSystem", true);
          if (null == value) value = string.Empty;
          if (!_sourceSystem.Equals(value))
          {
            _sourceSystem = value;
            PropertyHasChanged("SourceSystem");
          }
        }
      }

      /// <summary>
      /// Gets and sets the Amount value
      /// </summary>
      public decimal Amount
      {
        get
        {
          CanReadProperty("Amount", true);
          return _amount;
        }
        set
        {
          CanWriteProperty("Amount", true);
          if (!_amount.Equals(value))
          {
            _amount = value;
            PropertyHasChanged("Amount");
          }
        }
      }

      /// <summary>
      /// Gets and sets the Card Number value
      /// </summary>
      public string CardNumber
      {
        get
        {
          CanReadProperty("CardNumber", true);
          return _cardNumber;
        }
        set
        {
          CanWriteProperty("CardNumber", true);
          if (null == value) value = string.Empty;
          if (!_cardNumber.Equals(value))
          {
            // The comparison runs before truncation, so assigning the same 31-character number
            // twice marks the object dirty both times, because the stored 30-character value never
            // equals the incoming one. Values of 20 to 30 characters are kept as given and then
            // fail the 19-character rule in AddCommonRules, so IsValid becomes false.
            _cardNumber = Trunc(value,30);
            PropertyHasChanged("CardNumber");
          }
        }
      }

      /// <summary>
      /// Gets and sets the Card Type value
      /// </summary>
      public string CardType
      {
        get
        {
          CanReadProperty("CardType", true);
          return _cardType;
        }
        set
        {
          CanWriteProperty("CardType", true);
          if (null == value) value = string.Empty;
          if (!_cardType.Equals(value))
          {
            _cardType = value;
            PropertyHasChanged("CardType");
          }
        }
      }

      /// <summary>
      /// Gets and sets the Credit Plan Number value
      /// </summary>
      public string CreditPlanNumber
      {
        get
        {
          CanReadProperty("CreditPlanNumber", true);
          return _creditPlanNumber;
        }
        set
        {
          CanWriteProperty("CreditPlanNumber", true);
          if (null == value) value = string.Empty;
          if (!_creditPlanNumber.Equals(value))
          {
            // The 5-character cut matches the validation limit, so a value set through this setter
            // never breaks the CreditPlanNumber rule; only a longer value loaded from the database
            // can.
            _creditPlanNumber = Trunc(value,5);
            PropertyHasChanged("CreditPlanNumber");
          }
        }
      }

      /// <summary>
      /// Gets and sets the Descriptive Billing Code value
      /// </summary>
      public string DescriptiveBillingCode
      {
        get
        {
          CanReadProperty("DescriptiveBillingCode", true);
          return _descriptiveBillingCode;
        }
        set
        {
          CanWriteProperty("DescriptiveBillingCode", true);
          if (null == value) value = string.Empty;
          if (!_descriptiveBillingCode.Equals(value))
          {
            _descriptiveBillingCode = Trunc(value,5);
            PropertyHasChanged("DescriptiveBillingCode");
          }
        }
      }

      /// <summary>
      /// Gets and sets the Invoice Number value
      /// </summary>
      public string InvoiceNumber
      {
        get
        {
          CanReadProperty("InvoiceNumber", true);
          return _invoiceNumber;
        }
        set
        {
          CanWriteProperty("InvoiceNumber", true);
          if (null == value) value = string.Empty;
          if (!_invoiceNumber.Equals(value))
          {
            // Cut to 7 characters, the same limit as the rule; Void copies this already shortened
            // value into OriginalInvoiceNumber, which has the same limit.
            _invoiceNumber = Trunc(value,7);
            PropertyHasChanged("InvoiceNumber");
          }
        }
      }

      /// <summary>
      /// Gets and sets the Merchant Number value
      /// </summary>
      public string MerchantNumber
      {
        get
        {
          CanReadProperty("MerchantNumber", true);
          return _merchantNumber;
        }
        set
        {
          CanWriteProperty("MerchantNumber", true);
          if (null == value) value = string.Empty;
          if (!_merchantNumber.Equals(value))
          {
            // InitializeFarmPlan assigns the program login here, so a login longer than 8
            // characters is sent in shortened form.
            _merchantNumber = Trunc(value,8);
            PropertyHasChanged("MerchantNumber");
          }
        }
      }

      /// <summary>
      /// Gets and sets the Model Number value
      /// </summary>
      public string ModelNumber
      {
        get
        {
          CanReadProperty("ModelNumber", true);
          return _modelNumber;
        }
        set
        {
          CanWriteProperty("ModelNumber", true);
          if (null == value) value = string.Empty;
          if (!_modelNumber.Equals(value))
          {
            _modelNumber = Trunc(value,10);
            PropertyHasChanged("ModelNumber");
          }
        }
      }

      /// <summary>
      /// Gets and sets the Patron Number value
      /// </summary>
      public string PatronNumber
      {
        get
        {
          CanReadProperty("PatronNumber", true);
          return _patronNumber;
        }
        set
        {
          CanWriteProperty("PatronNumber", true);
          if (null == value) value = string.Empty;
          if (!_patronNumber.Equals(value))
          {
            _patronNumber = Trunc(value,10);
            PropertyHasChanged("PatronNumber");
          }
        }
      }

      /// <summary>
      /// Gets and sets the Purchase Order Number value
      /// </summary>
      public string PurchaseOrderNumber
      {
        get
        {
          CanReadProperty("PurchaseOrderNumber", true);
          return _purchaseOrderNumber;
        }
        set
        {
          CanWriteProperty("PurchaseOrderNumber", true);
          if (null == value) value = string.Empty;
          if (!_purchaseOrderNumber.Equals(value))
          {
            _purchaseOrderNumber = Trunc(value,15);
            PropertyHasChanged("PurchaseOrderNumber");
          }
        }
      }

      /// <summary>
      /// Gets and sets the Product Line value
      /// </summary>
      public string ProductLine
      {
        get
        {
          CanReadProperty("ProductLine", true);
          return _productLine;
        }
        set
        {
          CanWriteProperty("ProductLine", true);
          if (null == value) value = string.Empty;
          if (!_productLine.Equals(value))
          {
            _productLine = value;
            PropertyHasChanged("ProductLine");
          }
        }
      }

      /// <summary>
      /// Gets and sets the Sale Date value
      /// </summary>
      public string SaleDate
      {
        get
        {
          CanReadProperty("SaleDate", true);
          return _saleDate;
        }
        set
        {
          CanWriteProperty("SaleDate", true);
          if (null == value) value = string.Empty;
          if (!_saleDate.Equals(value))
          {
            // The 23-character limit matches a round-trip date cut at milliseconds, as produced by
            // the parameterized factory.
            _saleDate = Trunc(value,23);
            PropertyHasChanged("SaleDate");
          }
        }
      }

      /// <summary>
      /// Gets and sets the Serial Number value
      /// </summary>
      public string SerialNumber
      {
        get
        {
          CanReadProperty("SerialNumber", true);
          return _serialNumber;
        }
        set
        {
          CanWriteProperty("SerialNumber", true);
          if (null == value) value = string.Empty;
          if (!_serialNumber.Equals(value))
          {
            _serialNumber = Trunc(value,13);
            PropertyHasChanged("SerialNumber");
          }
        }
      }

      /// <summary>
      /// Gets and sets the Terminal Number value
      /// </summary>
      public string TerminalNumber
      {
        get
        {
          CanReadProperty("TerminalNumber", true);
          return _terminalNumber;
        }
        set
        {
          CanWriteProperty("TerminalNumber", true);
          if (null == value) value = string.Empty;
          if (!_terminalNumber.Equals(value))
          {
            // Terminal numbers from InitializeFarmPlan are cut to 15 characters, the same as the
            // TerminalNumber rule.
            _terminalNumber = Trunc(value,15);
            PropertyHasChanged("TerminalNumber");
          }
        }
      }

      /// <summary>
      /// Gets and sets the Vendor value
      /// </summary>
      public string Vendor
      {
        get
        {
          CanReadProperty("Vendor", true);
          return _vendor;
        }
        set
        {
          CanWriteProperty("Vendor", true);
          if (null == value) value = string.Empty;
          if (!_vendor.Equals(value))
          {
            _vendor = Trunc(value,32);
            PropertyHasChanged("Vendor");
          }
        }
      }

      /// <summary>
      /// Gets and sets the Version value
      /// </summary>
      public string Version
      {
        get
        {
          CanReadProperty("Version", true);
          return _version;
        }
        set
        {
          CanWriteProperty("Version", true);
          if (null == value) value = string.Empty;
          if (!_version.Equals(value))
          {
            _version = Trunc(value,16);
            PropertyHasChanged("Version");
          }
        }
      }

      /// <summary>
      /// Gets and sets the Authorization Number value
      /// </summary>
      public string AuthorizationNumber
      {
        get
        {
          CanReadProperty("AuthorizationNumber", true);
          return _authorizationNumber;
        }
        set
        {
          CanWriteProperty("AuthorizationNumber", true);
          if (null == value) value = string.Empty;
          if (!_authorizationNumber.Equals(value))
          {
            // Cut to 6 characters, which is the length capture messages send in the authorization
            // section.
            _authorizationNumber = Trunc(value,6);
            PropertyHasChanged("AuthorizationNumber");
          }
        }
      }

      /// <summary>
      /// Gets and sets the Original Invoice Number value
      /// </summary>
      public string OriginalInvoiceNumber
      {
        get
        {
          CanReadProperty("OriginalInvoiceNumber", true);
          return _originalInvoiceNumber;
        }
        set
        {
          CanWriteProperty("OriginalInvoiceNumber", true);
          if (null == value) value = string.Empty;
          if (!_originalInvoiceNumber.Equals(value))
          {
            _originalInvoiceNumber = Trunc(value,7);
            PropertyHasChanged("OriginalInvoiceNumber");
          }
        }
      }

      /// <summary>
      /// Gets and sets the Check Number value
      /// </summary>
      public string CheckNumber
      {
        get
        {
          CanReadProperty("CheckNumber", true);
          return _checkNumber;
        }
        set
        {
          CanWriteProperty("CheckNumber", true);
          if (null == value) value = string.Empty;
          if (!_checkNumber.Equals(value))
          {
            _checkNumber = Trunc(value,16);
            PropertyHasChanged("CheckNumber");
          }
        }
      }

      /// <summary>
      /// Gets and sets the Customer value
      /// </summary>
      public int CustomerId
      {
        get
        {
          CanReadProperty("CustomerId", true);
          return _customerId;
        }
        set
        {
          CanWriteProperty("CustomerId", true);
          if (!_customerId.Equals(value))
          {
            _customerId = value;
            PropertyHasChanged("CustomerId");
          }
        }
      }

      /// <summary>
      /// Gets and sets the Status value
      /// </summary>
      public string Status
      {
        get
        {
          CanReadProperty("Status", true);
          // The "Voided" substitution happens only in this getter. The stored _status keeps
          // "Pending", and that is what insert and update write back.
          if (_status == "Pending" && _isVoidedDocument == true)
          {
              return "Voided";
          }
          return _status;
        }
        set
        {
          CanWriteProperty("Status", true);
          // This setter has no null-to-empty step, unlike the string setters above, and no length
          // rule is registered for Status.
          if (!_status.Equals(value))
          {
            _status = value;
            PropertyHasChanged("Status");
          }
        }
      }

      /// <summary>
      /// Gets and sets the Location value
      /// </summary>
      public int LocationId
      {
        get
        {
          CanReadProperty("LocationId", true);
          return _locationId;
        }
        set
        {
          CanWriteProperty("LocationId", true);
          if (!_locationId.Equals(value))
          {
            _locationId = value;
            PropertyHasChanged("LocationId");
          }
        }
      }

      /// <summary>
      /// Gets and sets the CPNDescription value
      /// </summary>
      public string CPNDescription
      {
          get
          {
              CanReadProperty("CPNDescription", true);
              return _cpnDescription;
          }
          set
          {
              CanWriteProperty("CPNDescription", true);
              if (value == null) value = string.Empty;
              if (!_cpnDescription.Equals(value))
              {
                  _cpnDescription = value;
                  PropertyHasChanged("CPNDescription");
              }
          }
      }

      /// <summary>
      /// Gets and sets the DBCDescription value
      /// </summary>
      public string DBCDescription
      {
          get
          {
              CanReadProperty("DBCDescription", true);
              return _dbcDescription;
          }
          set
          {
              CanWriteProperty("DBCDescription", true);
              if (value == null) value = string.Empty;
              if (!_dbcDescription.Equals(value))
              {
                  _dbcDescription = value;
                  PropertyHasChanged("DBCDescription");
              }
          }
      }

      /// <summary>
      /// Gets and sets the DocumentTypeId value
      /// </summary>
      public int DocumentTypeId
      {
          get
          {
              CanReadProperty("DocumentTypeId", true);
              return _documentTypeId;
          }
          set
          {
              CanWriteProperty("DocumentTypeId", true);
              if (!_documentTypeId.Equals(value))
              {
                  _documentTypeId = value;
                  PropertyHasChanged("DocumentTypeId");
              }
          }
      }

      /// <summary>
      /// Gets and sets the DocumentLinkId value
      /// </summary>
      public Guid DocumentLinkId
      {
          get
          {
              CanReadProperty("DocumentLinkId", true);
              return _documentLinkId;
          }
          set
          {
              CanWriteProperty("DocumentLinkId", true);
              if (!_documentLinkId.Equals(value))
              {
                  _documentLinkId = value;
                  PropertyHasChanged("DocumentLinkId");
              }
          }
      }

      /// <summary>
      /// Gets the Farm Plan Line Items child object.
      /// </summary>
      /// <value>The Farm Plan Line Items.</value>
      public FarmPlanLineItems LineItems
      {
        get
        {
          CanReadProperty("LineItems", true);
          return _lineItems;
        }
      }

      /// <summary>
      /// Gets the Farm Plan Response child object.
      /// </summary>
      public FarmPlanResponse Response
      {
        get 
        { 
          CanReadProperty("Response", true);
          return _response;
        }
      }

      public String Location
      {
        // These read-only properties skip CanReadProperty and return values that only FetchObject
        // sets, so on a new object they hold their defaults: empty strings, 0 and the empty
        // SmartDate.
        get { return _location; }
      }

      public int DocumentReferenceID
      {
          get { return _documentReferenceId; }
      }

      public int TELLATIAInvoiceNumber
      {
        get { return _tellatiaInvoiceNumber; }
      }
      
      public string CustomerName
      {
        get { return _customerName; }
      }

      public DateTime DocumentDate
      {
        get { return _documentDate.Date; }
      }

      public string ResponseStatusMessage
      {
          get
          {
              // Each Response* property returns an empty string while no response is attached, so
              // bound displays show blanks instead of failing.
              if (_response == null) return "";
              else return _response.statusMessage;
          }
      }

      public string ResponseCPNDescription
      {
          get
          {
              if (_response == null) return "";
              else return _response.creditPlanDescription;
          }
      }

      public string ResponseDBCDescription
      {
          get
          {
              if (_response == null) return "";
              else return _response.dbcDescription;
          }
      }

      public string ResponseReferenceNumber
      {
          get
          {
              if (_response == null) return "";
              else return _response.referenceNumber;
          }
      }

      public string ResponsePaymentTerms
      {
          get
          {
              if (_response == null) return "";
              else return _response.repaymentTerms;
          }
      }

      public string ResponseTermsConditions
      {
          get
          {
              if (_response == null) return "";
              else return _response.termsConditions;
          }
      }

      public bool IsVoidedDocument
      {
          get { return _isVoidedDocument; }
      }

      public string DocumentType
      {
          get
          {
              // Maps three document type ids to display labels; the default -1 and any other id
              // give an empty string.
              switch (_documentTypeId)
              {
                  case (int)Document.DocumentTypeInfo.ePOS: //Parts
                      return "POS Document";
                  case (int)Document.DocumentTypeInfo.eWholegoodsPOS:
                      return "Wholegood POS Document";
                  case (int)Document.DocumentTypeInfo.eServiceSold: //Service
                      return "Service Document";
                  default:
                      return "";
              }
          }
      }

      /// <summary>
      /// The first member, eNA, has the value 0, and the five message types follow as 1 to 5. Only
      /// those five have body builders in CreateSoapMessage.
      /// </summary>
      public enum eTransactionType : int
      {
          eNA,
          Authorization,
          CancelAuthorization,
          Capture,
          Credit, 
          Purchase  
      }

      /// <summary>
      /// Gets a value indicating whether this <see cref="FarmPlanTransaction"/> is valid.
      /// </summary>
      /// <value>
      /// 	<c>true</c> if valid; otherwise, <c>false</c>.
      /// </value>
      public override bool IsValid
      {
          // A broken rule on any line item makes the whole transaction invalid, and CSLA's Save
          // refuses to save an invalid object.
          get
          { return base.IsValid && _lineItems.IsValid; }
      }

      /// <summary>
      /// Gets a value indicating whether this <see cref="FarmPlanTransaction"/> is dirty.
      /// </summary>
      /// <value><c>true</c> if dirty; otherwise, <c>false</c>.</value>
      public override bool IsDirty
      {
          get
          {
              //  Even if this object's Dirty flag is false one of its children's Dirty flag
              //  might be true, so the Dirty property on a parent object has to check Dirty
              //  flags of all child objects as well.
              return base.IsDirty || _lineItems.IsDirty;
          }
      }

      /// <summary>
      /// Returns a value indicating the user's ability to retrieve <see cref="FarmPlanTransaction"/> objects.
      /// </summary>
      /// <returns>
      /// 	<c>true</c> if the user can retrieve object instances; otherwise, <c>false</c>.
      /// </returns>
      public static bool CanGetObject()
      {
          // Returns true for every caller, so GetFarmPlanTransaction never throws its
          // SecurityException.
          return true;
      }

      /// <summary>
      /// Returns a value indicating the user's ability to create new <see cref="FarmPlanTransaction"/> objects.
      /// </summary>
      /// <returns>
      /// 	<c>true</c> if the user can add objects; otherwise, <c>false</c>.
      /// </returns>
      public static bool CanAddObject()
      {
          // Returns true for every caller; the factories and Save check it before creating or
          // inserting.
          return true;
      }

      /// <summary>
      /// Returns a value indicating the user's ability to change <see cref="FarmPlanTransaction"/> objects.
      /// </summary>
      /// <returns>
      /// 	<c>true</c> if the user can change object instances; otherwise, <c>false</c>.
      /// </returns>
      public static bool CanEditObject()
      {
          // Returns true for every caller; Save checks it for every object that reaches the last
          // test, new ones included.
          return true;
      }

      /// <summary>
      /// Returns a value indicating the user's ability to remove <see cref="FarmPlanTransaction"/> objects.
      /// </summary>
      /// <returns>
      /// 	<c>true</c> if the user can remove objects; otherwise, <c>false</c>.
      /// </returns>
      public static bool CanDeleteObject()
      {
          // Returns true for every caller; DeleteFarmPlanTransaction and Save check it before
          // removing a row.
          return true;
      }
      
      #region Validation Rules

      /// <summary>
      /// Identity value.
      /// </summary>
      protected override object GetIdValue()
      {
          // CSLA uses this value to tell instances apart, so the id change in MakeNew is what
          // makes a cloned copy a separate object.
          return _databaseId;
      }

      /// <summary>
      /// Adds the custom BusinessRules.
      /// </summary>
      private void AddCustomRules()
      {
      }

      /// <summary>
      /// Adds the common BusinessRules for this type.
      /// </summary>
      private void AddCommonRules()
      {
        // Each rule flags a string property longer than the given count. Most setters already cut
        // to the same limit, so these rules mainly catch longer values that FetchObject writes
        // straight into the fields, before ExecuteFetch or Fetch re-runs the checks.
        ValidationRules.AddRule(CommonRules.StringMaxLength,new CommonRules.MaxLengthRuleArgs("Activity", 255));
        ValidationRules.AddRule(CommonRules.StringMaxLength,new CommonRules.MaxLengthRuleArgs("ActivityMsgVersion", 255));
        ValidationRules.AddRule(CommonRules.StringMaxLength,new CommonRules.MaxLengthRuleArgs("ISFmsgVersion", 255));
        ValidationRules.AddRule(CommonRules.StringMaxLength,new CommonRules.MaxLengthRuleArgs("Locale", 255));
        ValidationRules.AddRule(CommonRules.StringMaxLength,new CommonRules.MaxLengthRuleArgs("Service", 255));
        ValidationRules.AddRule(CommonRules.StringMaxLength,new CommonRules.MaxLengthRuleArgs("SourceID", 255));
        ValidationRules.AddRule(CommonRules.StringMaxLength,new CommonRules.MaxLengthRuleArgs("SourceSystem", 255));
        ValidationRules.AddRule(CommonRules.StringMaxLength,new CommonRules.MaxLengthRuleArgs("TimeStamp", 255));
        ValidationRules.AddRule(CommonRules.StringMaxLength,new CommonRules.MaxLengthRuleArgs("CardNumber", 19));
        ValidationRules.AddRule(CommonRules.StringMaxLength,new CommonRules.MaxLengthRuleArgs("CardType", 255));
        ValidationRules.AddRule(CommonRules.StringMaxLength,new CommonRules.MaxLengthRuleArgs("CreditPlanNumber", 5));
        ValidationRules.AddRule(CommonRules.StringMaxLength,new CommonRules.MaxLengthRuleArgs("DescriptiveBillingCode", 5));
        ValidationRules.AddRule(CommonRules.StringMaxLength,new CommonRules.MaxLengthRuleArgs("InvoiceNumber", 7));
        ValidationRules.AddRule(CommonRules.StringMaxLength,new CommonRules.MaxLengthRuleArgs("MerchantNumber", 8));
        ValidationRules.AddRule(CommonRules.StringMaxLength,new CommonRules.MaxLengthRuleArgs("ModelNumber", 10));
        ValidationRules.AddRule(CommonRules.StringMaxLength,new CommonRules.MaxLengthRuleArgs("PatronNumber", 10));
        ValidationRules.AddRule(CommonRules.StringMaxLength,new CommonRules.MaxLengthRuleArgs("PurchaseOrderNumber", 15));
        ValidationRules.AddRule(CommonRules.StringMaxLength,new CommonRules.MaxLengthRuleArgs("ProductLine", 255));
        ValidationRules.AddRule(CommonRules.StringMaxLength,new CommonRules.MaxLengthRuleArgs("SaleDate", 23));
        ValidationRules.AddRule(CommonRules.StringMaxLength,new CommonRules.MaxLengthRuleArgs("SerialNumber", 13));
        ValidationRules.AddRule(CommonRules.StringMaxLength,new CommonRules.MaxLengthRuleArgs("TerminalNumber", 15));
        ValidationRules.AddRule(CommonRules.StringMaxLength,new CommonRules.MaxLengthRuleArgs("Vendor", 32));
        ValidationRules.AddRule(CommonRules.StringMaxLength,new CommonRules.MaxLengthRuleArgs("Version", 16));
        ValidationRules.AddRule(CommonRules.StringMaxLength,new CommonRules.MaxLengthRuleArgs("AuthorizationNumber", 6));
        ValidationRules.AddRule(CommonRules.StringMaxLength,new CommonRules.MaxLengthRuleArgs("OriginalInvoiceNumber", 7));
        ValidationRules.AddRule(CommonRules.StringMaxLength,new CommonRules.MaxLengthRuleArgs("CheckNumber", 16));

        // DBCDescription and CPNDescription have no truncation in their setters, so these two
        // rules are what enforce their 41 and 100 character limits.
        ValidationRules.AddRule(CommonRules.StringMaxLength,new CommonRules.MaxLengthRuleArgs("DBCDescription", 41));
        ValidationRules.AddRule(CommonRules.StringMaxLength,new CommonRules.MaxLengthRuleArgs("CPNDescription", 100));
      }
      /// <summary>
      /// Allows the set up of custom shared business rules.
      /// </summary>
      protected override void AddBusinessRules()
      {
          // The common length rules are registered first, then the custom ones; AddCustomRules
          // adds none.
          AddCommonRules();
          AddCustomRules();
      }

      #endregion
      
      #region Authorization Rules
      /// <summary>
      /// Allows the set up of custom authorization rules.
      /// </summary>
      protected override void AddAuthorizationRules()
      {
      }
      #endregion
      
      #region Factory Methods

      /// <summary>
      /// Keeping the constructor private forces callers through the static factories, so each
      /// instance is created through the data portal or the child paths.
      /// </summary>
      private FarmPlanTransaction()
      { /* Require use of factory methods */ }
      
      /// <summary>
      /// A factory method that creates a new <see cref="FarmPlanTransaction"/> object.
      /// </summary>
      /// <returns>A reference to the newly created <see cref="FarmPlanTransaction"/> object.</returns>
      public static FarmPlanTransaction NewFarmPlanTransaction()
      {
          // A plain new transaction has only the default field values and no line items;
          // DataPortal_Create runs the rules against those defaults.
          if (!CanAddObject())
              throw new System.Security.SecurityException("User not authorized to add a FarmPlanTransaction");
          return DataPortal.Create<FarmPlanTransaction>();
      }

      /// <summary>
      /// A factory method that retrieves an existing <see cref="FarmPlanTransaction"/> object by it's Id.
      /// </summary>
      /// <param name="databaseId">The Database Id value of the <see cref="FarmPlanTransaction"/> to be loaded.</param>
      /// <returns>A reference to the fetched <see cref="FarmPlanTransaction"/> object.</returns>
      public static FarmPlanTransaction GetFarmPlanTransaction(Guid databaseId)
      {
          if (!CanGetObject())
              throw new System.Security.SecurityException("User not authorized to view a FarmPlanTransaction");
          // Hands the id to DataPortal_Fetch inside a Criteria object, and the data portal returns
          // the loaded object with its line items.
          return DataPortal.Fetch<FarmPlanTransaction>(new Criteria(databaseId));
      }

      /// <summary>
      /// A factory method that deletes an existing <see cref="FarmPlanTransaction"/> object by it's Id.
      /// </summary>
      /// <param name="databaseId">The Database Id value of the <see cref="FarmPlanTransaction"/> to be deleted.</param>
      public static void DeleteFarmPlanTransaction(Guid databaseId)
      {
          if (!CanDeleteObject())
              throw new System.Security.SecurityException("User not authorized to remove a FarmPlanTransaction");
          // Deletes by id without loading the object; DataPortal_Delete runs the delete procedure
          // in its own transaction.
          DataPortal.Delete(new Criteria(databaseId));
      }

      /// <summary>
      /// Factory method. Saves a copy of the <see cref="FarmPlanTransaction"/> object.
      /// </summary>
      public override FarmPlanTransaction Save()
      {
          // The checks form an else-if chain: a deleted object needs CanDeleteObject, and a new
          // object that passes CanAddObject still falls through to the CanEditObject test. For
          // example a new object with add permission but no edit permission throws the "update"
          // message.
          if (IsDeleted && !CanDeleteObject())
              throw new System.Security.SecurityException("User not authorized to remove a FarmPlanTransaction");
          else if (IsNew && !CanAddObject())
              throw new System.Security.SecurityException("User not authorized to add a FarmPlanTransaction");
          else if (!CanEditObject())
              throw new System.Security.SecurityException("User not authorized to update a FarmPlanTransaction");

          // CSLA's Save returns a new instance with the saved state, so callers should keep using
          // the returned object.
          return base.Save();
      }

      /// <summary>
      /// A factory method that creates a new <see cref="FarmPlanTransaction"/> object, which will be a child of the specified parent object.
      /// </summary>
      /// <returns>A reference to the newly created <see cref="FarmPlanTransaction"/> object as a child.</returns>
      internal static FarmPlanTransaction NewFarmPlanTransactionChild()
      {
          // The child path builds the object directly rather than through the data portal,
          // re-checks rules, and marks it as a child, so CSLA will not let it save itself and a
          // parent must save it.
          FarmPlanTransaction child = new FarmPlanTransaction();
          child.ValidationRules.CheckRules();
          child.MarkAsChild();
          return child;
      }

      /// <summary>
      /// A factory method that retrieves an existing <see cref="FarmPlanTransaction"/> object as a child of the specified parent object.
      /// </summary>
      /// <param name="dr">SafeDataReader of values to load into the object.</param>
      /// <returns>A reference to the fetched <see cref="FarmPlanTransaction"/> object.</returns>
      internal static FarmPlanTransaction GetFarmPlanTransaction(SafeDataReader dr)
      {
          // Loads one row from a reader positioned by the parent. Fetch marks it old, so its next
          // save runs Update rather than Insert; its line items are not loaded.
          FarmPlanTransaction obj = new FarmPlanTransaction();
          obj.MarkAsChild();
          obj.Fetch(dr);
          return obj;
      }

      #endregion

      #region Data Access
      /// <summary>
      /// Create a new object.
      /// </summary>
      /// <remarks>
      /// This method is automatically called by CSLA .NET when a
      /// new object is created.
      /// </remarks>
      [RunLocal()]
      protected override void DataPortal_Create()
      {
        // auto generated validation
        ValidationRules.CheckRules();
      }

      /// <summary>
      /// Runs the fetch inside its own connection and transaction. Any exception rolls back and is
      /// rethrown, and the using block closes the connection on both paths.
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
      /// Expects the procedure to return the transaction row as the first result set and its line
      /// items as the next. Rules are checked after the fields are read and before the children
      /// load, so broken rules at this point reflect only the stored field values.
      /// </summary>
      private void ExecuteFetch(SqlTransaction tr, Criteria criteria)
      {
        using (var cmd = new SqlCommand("GetFarmPlanTransaction", tr.Connection))
        {
          cmd.Transaction = tr;
          cmd.CommandType = CommandType.StoredProcedure;
          cmd.Parameters.AddWithValue("@Database_ID", criteria.DatabaseId);
          using (var dr = new SafeDataReader(cmd.ExecuteReader()))
          {
            dr.Read();
            FetchObject(dr);
            ValidationRules.CheckRules();
            FetchChildren(dr);
          }
        }
      }

      /// <summary>
      /// Insert a new object.
      /// </summary>
      /// <remarks>
      /// This method is automatically called by CSLA .NET when an
      /// object needs to be inserted because it is new.
      /// </remarks>
      protected override void DataPortal_Insert()
      {
        // The parent row and its line items are written in one transaction, so a failure while
        // saving any line item rolls back the parent insert too.
        using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
        {
          cn.Open();
          SqlTransaction tr = cn.BeginTransaction();
          try
          {
            ExecuteInsert(tr);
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
      /// Update an existing object.
      /// </summary>
      /// <remarks>
      /// This method is automatically called by CSLA .NET when an
      /// object needs to be updated because it was changed.
      /// </remarks>
      protected override void DataPortal_Update()
      {
        using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
        {
          cn.Open();
          SqlTransaction tr = cn.BeginTransaction();
          try
          {
            // base.IsDirty covers only this object's own fields, while the overridden IsDirty also
            // covers line items. When only line items changed, the parent row is not rewritten,
            // but the children are still saved.
            if (base.IsDirty) ExecuteUpdate(tr);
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
      /// Self delete the <see cref="FarmPlanTransaction"/> object.
      /// </summary>
      protected override void DataPortal_DeleteSelf()
      {
          // CSLA calls this for an object marked deleted; it deletes by this object's current id,
          // through the same path as the static delete.
          DataPortal_Delete(new Criteria(_databaseId));
      }

      /// <summary>
      /// Delete the <see cref="FarmPlanTransaction"/> object.
      /// </summary>
      /// <param name="criteria">The delete criteria.</param>
      private void DataPortal_Delete(Criteria criteria)
      {
        using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
        {
          cn.Open();
          SqlTransaction tr = cn.BeginTransaction();
          try
          {
            // The delete procedure receives only the id; there is no separate call for line items
            // in this class.
            ExecuteDelete(tr, criteria);
            tr.Commit();
          }
          catch
          {
            tr.Rollback();
            throw;
          }
        }
      }

      private void ExecuteDelete(SqlTransaction tr, Criteria criteria)
      {
        using (var cmd = new SqlCommand("DeleteFarmPlanTransaction", tr.Connection))
        {
          cmd.Transaction = tr;
          cmd.CommandType = CommandType.StoredProcedure;
          cmd.Parameters.AddWithValue("@Database_ID", criteria.DatabaseId);
          cmd.ExecuteNonQuery();
        }
      }

    /// <summary>
    /// Child load path: unlike ExecuteFetch it loads no line items, and MarkOld clears the new flag
    /// so a later save updates the existing row.
    /// </summary>
    private void Fetch(SafeDataReader dr)
		{
      FetchObject(dr);
      MarkOld();
      ValidationRules.CheckRules();
		}

    /// <summary>
    /// Copies every column straight into its field, bypassing the setters, so no truncation or
    /// null-to-empty conversion happens here. CSLA's SafeDataReader returns empty strings and zeros
    /// for null columns, so a value saved as null comes back as "" or 0. Several columns, such as
    /// Location_Name and CustomerName, are not sent by insert or update and come only from the
    /// fetch procedure.
    /// </summary>
    private void FetchObject(SafeDataReader dr)
    {
      // Value properties
      _databaseId = dr.GetGuid("Database_ID");
      _activity = dr.GetString("Activity");
      _activityMsgVersion = dr.GetString("ActivityMsgVersion");
      _iSFmsgVersion = dr.GetString("ISFmsgVersion");
      _locale = dr.GetString("Locale");
      _service = dr.GetString("Service");
      _sourceID = dr.GetString("SourceID");
      _sourceSystem = dr.GetString("SourceSystem");
      _timeStamp = dr.GetString("TimeStamp");
      _amount = dr.GetDecimal("amount");
      _cardNumber = dr.GetString("cardNumber");
      _cardType = dr.GetString("cardType");
      _creditPlanNumber = dr.GetString("creditPlanNumber");
      _descriptiveBillingCode = dr.GetString("descriptiveBillingCode");
      _invoiceNumber = dr.GetString("invoiceNumber");
      _merchantNumber = dr.GetString("merchantNumber");
      _modelNumber = dr.GetString("modelNumber");
      _patronNumber = dr.GetString("patronNumber");
      _purchaseOrderNumber = dr.GetString("purchaseOrderNumber");
      _productLine = dr.GetString("productLine");
      _saleDate = dr.GetString("saleDate");
      _serialNumber = dr.GetString("serialNumber");
      _terminalNumber = dr.GetString("terminalNumber");
      _vendor = dr.GetString("vendor");
      _version = dr.GetString("version");
      _authorizationNumber = dr.GetString("authorizationNumber");
      _originalInvoiceNumber = dr.GetString("originalInvoiceNumber");
      _checkNumber = dr.GetString("checkNumber");
      _customerId = dr.GetInt32("Customer_ID");
      _status = dr.GetString("Status");
      _locationId = dr.GetInt32("Location_ID");
      _dbcDescription = dr.GetString("DBCDescription");
      _cpnDescription = dr.GetString("CPNDescription");
      _documentTypeId = dr.GetInt32("DocumentTypeID");
      _documentLinkId = dr.GetGuid("DocumentLinkID");
      _location = dr.GetString("Location_Name");
      _tellatiaInvoiceNumber = dr.GetInt32("TELLATIAInvoiceNumber");
      _documentReferenceId = dr.GetInt32("DocumentReferenceID");
      _customerName = dr.GetString("CustomerName");
      // Passing EmptyIsMin from the field default keeps the empty-date meaning set in its
      // initializer.
      _documentDate = dr.GetSmartDate("DocumentDate", _documentDate.EmptyIsMin);
      _isVoidedDocument = dr.GetBoolean("IsVoidedDocument"); 
    }

    /// <summary>
    /// NextResult moves the reader to the line item result set; the collection's factory reads from
    /// there, and the new collection replaces the one built at construction.
    /// </summary>
    private void FetchChildren(SafeDataReader dr)
    {
      // load child objects
      dr.NextResult();
      _lineItems = FarmPlanLineItems.GetFarmPlanLineItems(dr);
    }

    /// <summary>
    /// Inserts a new <see cref="FarmPlanTransaction"/> object in the database.
    /// </summary>
    /// <param name="tr">The transaction to use.</param>
    internal void Insert(SqlTransaction tr)
    {
      // A transaction with no changes to itself or its line items is not written. MarkOld runs
      // after the parent row is inserted and before the children are saved, so a later save of
      // this object runs Update.
      if (!IsDirty)
        return;

      ExecuteInsert(tr);
      MarkOld();
      // update child objects
      UpdateChildren(tr);
    }

      private void ExecuteInsert(SqlTransaction tr)
      {
        using (var cmd = new SqlCommand("AddFarmPlanTransaction", tr.Connection))
        {
          cmd.Transaction = tr;
          cmd.CommandType = CommandType.StoredProcedure;
          AddInsertParameters(cmd);
          cmd.ExecuteNonQuery();
        }
      }

      /// <summary>
      /// Empty strings and zero numbers are sent as database null, so "" and 0 are stored as null
      /// and come back as "" and 0 through SafeDataReader. TimeStamp and DocumentLinkId are always
      /// sent as they are. DocumentTypeId is null only at 0, so its default -1 is stored as -1.
      /// </summary>
      private void AddInsertParameters(SqlCommand cm)
      {
        // auto generated
        cm.Parameters.AddWithValue("@Database_ID", _databaseId);
        if (_activity.Length > 0)
          cm.Parameters.AddWithValue("@Activity", _activity);
        else
          cm.Parameters.AddWithValue("@Activity", DBNull.Value);
        if (_activityMsgVersion.Length > 0)
          cm.Parameters.AddWithValue("@ActivityMsgVersion", _activityMsgVersion);
        else
          cm.Parameters.AddWithValue("@ActivityMsgVersion", DBNull.Value);
        if (_iSFmsgVersion.Length > 0)
          cm.Parameters.AddWithValue("@ISFmsgVersion", _iSFmsgVersion);
        else
          cm.Parameters.AddWithValue("@ISFmsgVersion", DBNull.Value);
        if (_locale.Length > 0)
          cm.Parameters.AddWithValue("@Locale", _locale);
        else
          cm.Parameters.AddWithValue("@Locale", DBNull.Value);
        if (_service.Length > 0)
          cm.Parameters.AddWithValue("@Service", _service);
        else
          cm.Parameters.AddWithValue("@Service", DBNull.Value);
        if (_sourceID.Length > 0)
          cm.Parameters.AddWithValue("@SourceID", _sourceID);
        else
          cm.Parameters.AddWithValue("@SourceID", DBNull.Value);
        if (_sourceSystem.Length > 0)
          cm.Parameters.AddWithValue("@SourceSystem", _sourceSystem);
        else
          cm.Parameters.AddWithValue("@SourceSystem", DBNull.Value);
        // A zero amount is stored as null rather than 0.
        if (_amount != 0)
          cm.Parameters.AddWithValue("@amount", _amount);
        else
          cm.Parameters.AddWithValue("@amount", DBNull.Value);
        if (_cardNumber.Length > 0)
          cm.Parameters.AddWithValue("@cardNumber", _cardNumber);
        else
          cm.Parameters.AddWithValue("@cardNumber", DBNull.Value);
        if (_cardType.Length > 0)
          cm.Parameters.AddWithValue("@cardType", _cardType);
        else
          cm.Parameters.AddWithValue("@cardType", DBNull.Value);
        if (_creditPlanNumber.Length > 0)
          cm.Parameters.AddWithValue("@creditPlanNumber", _creditPlanNumber);
        else
          cm.Parameters.AddWithValue("@creditPlanNumber", DBNull.Value);
        if (_descriptiveBillingCode.Length > 0)
          cm.Parameters.AddWithValue("@descriptiveBillingCode", _descriptiveBillingCode);
        else
          cm.Parameters.AddWithValue("@descriptiveBillingCode", DBNull.Value);
        if (_invoiceNumber.Length > 0)
          cm.Parameters.AddWithValue("@invoiceNumber", _invoiceNumber);
        else
          cm.Parameters.AddWithValue("@invoiceNumber", DBNull.Value);
        if (_merchantNumber.Length > 0)
          cm.Parameters.AddWithValue("@merchantNumber", _merchantNumber);
        else
          cm.Parameters.AddWithValue("@merchantNumber", DBNull.Value);
        if (_modelNumber.Length > 0)
          cm.Parameters.AddWithValue("@modelNumber", _modelNumber);
        else
          cm.Parameters.AddWithValue("@modelNumber", DBNull.Value);
        if (_patronNumber.Length > 0)
          cm.Parameters.AddWithValue("@patronNumber", _patronNumber);
        else
          cm.Parameters.AddWithValue("@patronNumber", DBNull.Value);
        if (_purchaseOrderNumber.Length > 0)
          cm.Parameters.AddWithValue("@purchaseOrderNumber", _purchaseOrderNumber);
        else
          cm.Parameters.AddWithValue("@purchaseOrderNumber", DBNull.Value);
        if (_productLine.Length > 0)
          cm.Parameters.AddWithValue("@productLine", _productLine);
        else
          cm.Parameters.AddWithValue("@productLine", DBNull.Value);
        if (_saleDate.Length > 0)
          cm.Parameters.AddWithValue("@saleDate", _saleDate);
        else
          cm.Parameters.AddWithValue("@saleDate", DBNull.Value);
        if (_serialNumber.Length > 0)
          cm.Parameters.AddWithValue("@serialNumber", _serialNumber);
        else
          cm.Parameters.AddWithValue("@serialNumber", DBNull.Value);
        if (_terminalNumber.Length > 0)
          cm.Parameters.AddWithValue("@terminalNumber", _terminalNumber);
        else
          cm.Parameters.AddWithValue("@terminalNumber", DBNull.Value);
        if (_vendor.Length > 0)
          cm.Parameters.AddWithValue("@vendor", _vendor);
        else
          cm.Parameters.AddWithValue("@vendor", DBNull.Value);
        if (_version.Length > 0)
          cm.Parameters.AddWithValue("@version", _version);
        else
          cm.Parameters.AddWithValue("@version", DBNull.Value);
        if (_authorizationNumber.Length > 0)
          cm.Parameters.AddWithValue("@authorizationNumber", _authorizationNumber);
        else
          cm.Parameters.AddWithValue("@authorizationNumber", DBNull.Value);
        if (_originalInvoiceNumber.Length > 0)
          cm.Parameters.AddWithValue("@originalInvoiceNumber", _originalInvoiceNumber);
        else
          cm.Parameters.AddWithValue("@originalInvoiceNumber", DBNull.Value);
        if (_checkNumber.Length > 0)
          cm.Parameters.AddWithValue("@checkNumber", _checkNumber);
        else
          cm.Parameters.AddWithValue("@checkNumber", DBNull.Value);
        if (_customerId != 0)
          cm.Parameters.AddWithValue("@Customer_ID", _customerId);
        else
          cm.Parameters.AddWithValue("@Customer_ID", DBNull.Value);
        if (_status.Length > 0)
          cm.Parameters.AddWithValue("@Status", _status);
        else
          cm.Parameters.AddWithValue("@Status", DBNull.Value);
        if (_locationId != 0)
          cm.Parameters.AddWithValue("@Location_ID", _locationId);
        else
          cm.Parameters.AddWithValue("@Location_ID", DBNull.Value);
        // TimeStamp is sent without an empty check, so an empty string is stored as an empty
        // string, not as null.
        cm.Parameters.AddWithValue("@TimeStamp", _timeStamp);
        if (_dbcDescription.Length > 0)
            cm.Parameters.AddWithValue("@DBCDescription", _dbcDescription);
        else
            cm.Parameters.AddWithValue("@DBCDescription", DBNull.Value);
        if (_cpnDescription.Length > 0)
            cm.Parameters.AddWithValue("@CPNDescription", _cpnDescription);
        else
            cm.Parameters.AddWithValue("@CPNDescription", DBNull.Value);
        if (_documentTypeId != 0)
            cm.Parameters.AddWithValue("@DocumentTypeID", _documentTypeId);
        else
            cm.Parameters.AddWithValue("@DocumentTypeID", DBNull.Value);
        // The link id is sent as held, with no null substitution, even when no document was
        // linked.
        cm.Parameters.AddWithValue("@DocumentLinkID", _documentLinkId);
      }

      /// <summary>
      /// Updates in the database all changes made to the <see cref="FarmPlanTransaction"/> object.
      /// </summary>
      /// <param name="tr">The transaction to use.</param>
      internal void Update(SqlTransaction tr)
      {
        // The overridden IsDirty covers both the parent and its lines; the inner base.IsDirty
        // check then decides whether the parent row itself needs the update procedure.
        if (!IsDirty)
          return;

        if (base.IsDirty)
        {
          ExecuteUpdate(tr);
          MarkOld();
        }
        // update child objects
        UpdateChildren(tr);
      }

      private void ExecuteUpdate(SqlTransaction tr)
      {
        using (var cmd = new SqlCommand("UpdateFarmPlanTransaction", tr.Connection))
        {
          cmd.Transaction = tr;
          cmd.CommandType = CommandType.StoredProcedure;
          AddUpdateParameters(cmd);
          cmd.ExecuteNonQuery();
        }
      }

      /// <summary>
      /// Uses the same empty-to-null mapping as AddInsertParameters. TimeStamp comes earlier in the
      /// list, which makes no difference because parameters are matched by name.
      /// </summary>
      private void AddUpdateParameters(SqlCommand cm)
      {
        // auto generated
        cm.Parameters.AddWithValue("@Database_ID", _databaseId);
        if (_activity.Length > 0)
          cm.Parameters.AddWithValue("@Activity", _activity);
        else
          cm.Parameters.AddWithValue("@Activity", DBNull.Value);
        if (_activityMsgVersion.Length > 0)
          cm.Parameters.AddWithValue("@ActivityMsgVersion", _activityMsgVersion);
        else
          cm.Parameters.AddWithValue("@ActivityMsgVersion", DBNull.Value);
        if (_iSFmsgVersion.Length > 0)
          cm.Parameters.AddWithValue("@ISFmsgVersion", _iSFmsgVersion);
        else
          cm.Parameters.AddWithValue("@ISFmsgVersion", DBNull.Value);
        if (_locale.Length > 0)
          cm.Parameters.AddWithValue("@Locale", _locale);
        else
          cm.Parameters.AddWithValue("@Locale", DBNull.Value);
        if (_service.Length > 0)
          cm.Parameters.AddWithValue("@Service", _service);
        else
          cm.Parameters.AddWithValue("@Service", DBNull.Value);
        if (_sourceID.Length > 0)
          cm.Parameters.AddWithValue("@SourceID", _sourceID);
        else
          cm.Parameters.AddWithValue("@SourceID", DBNull.Value);
        if (_sourceSystem.Length > 0)
          cm.Parameters.AddWithValue("@SourceSystem", _sourceSystem);
        else
          cm.Parameters.AddWithValue("@SourceSystem", DBNull.Value);
        cm.Parameters.AddWithValue("@TimeStamp", _timeStamp);
        if (_amount != 0)
          cm.Parameters.AddWithValue("@amount", _amount);
        else
          cm.Parameters.AddWithValue("@amount", DBNull.Value);
        if (_cardNumber.Length > 0)
          cm.Parameters.AddWithValue("@cardNumber", _cardNumber);
        else
          cm.Parameters.AddWithValue("@cardNumber", DBNull.Value);
        if (_cardType.Length > 0)
          cm.Parameters.AddWithValue("@cardType", _cardType);
        else
          cm.Parameters.AddWithValue("@cardType", DBNull.Value);
        if (_creditPlanNumber.Length > 0)
          cm.Parameters.AddWithValue("@creditPlanNumber", _creditPlanNumber);
        else
          cm.Parameters.AddWithValue("@creditPlanNumber", DBNull.Value);
        if (_descriptiveBillingCode.Length > 0)
          cm.Parameters.AddWithValue("@descriptiveBillingCode", _descriptiveBillingCode);
        else
          cm.Parameters.AddWithValue("@descriptiveBillingCode", DBNull.Value);
        if (_invoiceNumber.Length > 0)
          cm.Parameters.AddWithValue("@invoiceNumber", _invoiceNumber);
        else
          cm.Parameters.AddWithValue("@invoiceNumber", DBNull.Value);
        if (_merchantNumber.Length > 0)
          cm.Parameters.AddWithValue("@merchantNumber", _merchantNumber);
        else
          cm.Parameters.AddWithValue("@merchantNumber", DBNull.Value);
        if (_modelNumber.Length > 0)
          cm.Parameters.AddWithValue("@modelNumber", _modelNumber);
        else
          cm.Parameters.AddWithValue("@modelNumber", DBNull.Value);
        if (_patronNumber.Length > 0)
          cm.Parameters.AddWithValue("@patronNumber", _patronNumber);
        else
          cm.Parameters.AddWithValue("@patronNumber", DBNull.Value);
        if (_purchaseOrderNumber.Length > 0)
          cm.Parameters.AddWithValue("@purchaseOrderNumber", _purchaseOrderNumber);
        else
          cm.Parameters.AddWithValue("@purchaseOrderNumber", DBNull.Value);
        if (_productLine.Length > 0)
          cm.Parameters.AddWithValue("@productLine", _productLine);
        else
          cm.Parameters.AddWithValue("@productLine", DBNull.Value);
        if (_saleDate.Length > 0)
          cm.Parameters.AddWithValue("@saleDate", _saleDate);
        else
          cm.Parameters.AddWithValue("@saleDate", DBNull.Value);
        if (_serialNumber.Length > 0)
          cm.Parameters.AddWithValue("@serialNumber", _serialNumber);
        else
          cm.Parameters.AddWithValue("@serialNumber", DBNull.Value);
        if (_terminalNumber.Length > 0)
          cm.Parameters.AddWithValue("@terminalNumber", _terminalNumber);
        else
          cm.Parameters.AddWithValue("@terminalNumber", DBNull.Value);
        if (_vendor.Length > 0)
          cm.Parameters.AddWithValue("@vendor", _vendor);
        else
          cm.Parameters.AddWithValue("@vendor", DBNull.Value);
        if (_version.Length > 0)
          cm.Parameters.AddWithValue("@version", _version);
        else
          cm.Parameters.AddWithValue("@version", DBNull.Value);
        if (_authorizationNumber.Length > 0)
          cm.Parameters.AddWithValue("@authorizationNumber", _authorizationNumber);
        else
          cm.Parameters.AddWithValue("@authorizationNumber", DBNull.Value);
        if (_originalInvoiceNumber.Length > 0)
          cm.Parameters.AddWithValue("@originalInvoiceNumber", _originalInvoiceNumber);
        else
          cm.Parameters.AddWithValue("@originalInvoiceNumber", DBNull.Value);
        if (_checkNumber.Length > 0)
          cm.Parameters.AddWithValue("@checkNumber", _checkNumber);
        else
          cm.Parameters.AddWithValue("@checkNumber", DBNull.Value);
        if (_customerId != 0)
          cm.Parameters.AddWithValue("@Customer_ID", _customerId);
        else
          cm.Parameters.AddWithValue("@Customer_ID", DBNull.Value);
        if (_status.Length > 0)
          cm.Parameters.AddWithValue("@Status", _status);
        else
          cm.Parameters.AddWithValue("@Status", DBNull.Value);
        if (_locationId != 0)
          cm.Parameters.AddWithValue("@Location_ID", _locationId);
        else
          cm.Parameters.AddWithValue("@Location_ID", DBNull.Value);
        if (_dbcDescription.Length > 0)
            cm.Parameters.AddWithValue("@DBCDescription", _dbcDescription);
        else
            cm.Parameters.AddWithValue("@DBCDescription", DBNull.Value);
        if (_cpnDescription.Length > 0)
            cm.Parameters.AddWithValue("@CPNDescription", _cpnDescription);
        else
            cm.Parameters.AddWithValue("@CPNDescription", DBNull.Value);
        if (_documentTypeId != 0)
            cm.Parameters.AddWithValue("@DocumentTypeID", _documentTypeId);
        else
            cm.Parameters.AddWithValue("@DocumentTypeID", DBNull.Value);
        cm.Parameters.AddWithValue("@DocumentLinkID", _documentLinkId);
      }

    /// <summary>
    /// Updates all child objects in the database.
    /// </summary>
    /// <param name="tr">The transaction to use.</param>
    private void UpdateChildren(SqlTransaction tr)
    {
      // The collection receives this object as its parent along with the open transaction, so line
      // item writes commit or roll back together with the parent row.
      _lineItems.Update(tr, this);
    }

    /// <summary>
    /// Delete the child object from the database.
    /// </summary>
    /// <param name="tr">The transaction to use.</param>
    internal void DeleteSelf(SqlTransaction tr)
    {
      // CSLA marks an object dirty when it is marked for deletion, so only untouched objects
      // return here. A new object was never inserted and needs no delete. MarkNew afterwards
      // leaves the instance ready to be inserted again.
      if (!IsDirty)
        return;

      if (IsNew)
        return; // not saved

      ExecuteDelete(tr, new Criteria(_databaseId));
      MarkNew();
    }
      #endregion

      #region Internal Criteria
      /// <summary>
      /// Carries the id through the data portal. Serializable lets it cross a remote data portal
      /// boundary; the same class is used for both fetch and delete.
      /// </summary>
      [Serializable]
      private class Criteria
      {
          public Guid DatabaseId;
          public Criteria(Guid databaseId)
          {
              DatabaseId = databaseId;
          }
      }
      #endregion
      #endregion

  }
}
