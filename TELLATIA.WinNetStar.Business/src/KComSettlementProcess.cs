/*
 * Creates and saves a deposit invoice for an amount already charged to a card, together with the
 * matching FreewayInvoice and FreewayResponse records. CreateDepositInvoice finds the location's
 * company and customer, the deposit misc charge and the card reference, and has
 * WholegoodPOSMaster.GenerateDeposit build the deposit master. It then passes the deposit document
 * to populateFWInvoice, which copies customer, address and line data into a FreewayInvoice.
 * populateFWInvoice gets a new invoice from InitializeFWInvoice, fills contact fields through
 * PopulateCustomerDetails, and asks restrictFreewayInvoice whether the lines collapse into one
 * deposit credit. The response and the FreewayInvoice are saved before the deposit master; a
 * missing charge or card setup, or a failed save, returns null with errMessage set.
 */
using System;
using Csla;
using Csla.Core;
using Csla.Rules;
using Csla.Data;


namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// Has no fields, so each call works only from its arguments and the lookups it makes.
	/// </summary>
	public class KComSettlementProcess
	{

        /// <summary>
        /// Returns the saved deposit master, or null with errMessage set. _master supplies the
        /// customer, location and tax group, and settledAmount becomes the deposit amount. payment
        /// supplies the transaction code and authorization number that are written to the gateway
        /// records.
        /// </summary>
        public WholegoodPOSMaster CreateDepositInvoice(WholegoodPOSMaster _master, decimal settledAmount, IKComPayment payment, ref string errMessage)
        {
            WholegoodPOSMaster workMaster = null;
            GenericSalesTaxCalculator taxCalculator = new GenericSalesTaxCalculator();

            // The card amount is the settled amount, so the deposit matches what was actually
            // charged to the card.
            decimal amountCreditCard = settledAmount;
            int customerID = _master.POSDocument.CustomerId;
            int containingLocationID = _master.LocationID;
            // The company of the first row for the location scopes the customer lookup, so the
            // location must resolve to at least one row.
            EnterpriseCompanyLocations companies = EnterpriseCompanyLocations.GetEnterpriseCompanyLocations(CustomFilterCriteria.LocationSearchTypes.GetForLocation, containingLocationID);
            int containingCompanyID = companies[0].CompanyId;
            // The first customer matching enterprise 1, the company, the location and the customer
            // id is the one used.
            CustomerList customerList = CustomerList.GetCustomerList(1, containingCompanyID, containingLocationID, customerID);
            Customer customer = customerList[0];

            FeesAndCharges feeCharges = FeesAndCharges.GetFeesAndChargesWG(containingLocationID);

            FeesAndCharge depositCharge = null;

            // Descriptions are compared upper-cased, so configured names that differ only in case
            // still match; the first match wins.
            foreach (FeesAndCharge fc in feeCharges)
            {
                if (fc.Description.ToUpper() == "SALES ORDER DEPOSIT")
                {
                    depositCharge = fc;
                    break;
                }
            }
            if (depositCharge == null)
            {
                errMessage = "ERROR: Sales Order Deposit Misc Charge does not exist.  Please contact support";
                return null;
            }

            AccountNumbers numbers = AccountNumbers.GetAccountNumbers(AccountNumbers.ParentTypeEnum.Customer, customer.PartyId);
            // Builds the deposit master from the original master, the customer, the deposit charge
            // and the original's tax group, with the settled amount as the deposit amount.
            workMaster = WholegoodPOSMaster.GenerateDeposit(_master, customer, depositCharge, _master.POSDocument.TaxgroupId, amountCreditCard, containingCompanyID, taxCalculator, 1.0M, false);
            FreewayInvoice itemFWInvoice = null;


            int activeTaxPayer = 0;
            string activeTaxPayerAlternateSalesman = string.Empty;

            workMaster.GetOtherAccount(ref activeTaxPayer, ref activeTaxPayerAlternateSalesman);



            bool isReturn = false;
            bool cardSwiped = true;
            bool requirePrintMerchCopy = true;
            bool isOnline = false;





            CreditCardRef chargeItProCard = null;

            CreditCardRefs cards = CreditCardRefs.GetCreditCardRefs(containingLocationID);

            // The first card reference whose ProgramName matches exactly is used. Unlike the
            // charge lookup, this comparison is case-sensitive.
            foreach (CreditCardRef card in cards)
            {
                if (card.ProgramName == "ChargeItPro")
                {
                    chargeItProCard = card;
                    break;
                }
            }

            if (chargeItProCard == null)
            {
                errMessage = "ERROR:  No ChargeItPro Card (Gravity Payments) configured.";
                return null;
            }




            // This must be set before populateFWInvoice runs, because restrictFreewayInvoice reads
            // AmountCreditCard. For example, settledAmount 250 gives AmountCreditCard 250, which
            // is above 0, so restrictFreewayInvoice returns empty and the itemized lines are kept.
            workMaster.POSDocument.AmountCreditCard = amountCreditCard;
            // The invoice number is assigned before populateFWInvoice, so the gateway
            // InvoiceNumber and MerchantReferenceCode take this number rather than falling back to
            // RefID when it is nonzero.
            workMaster.POSDocument.InvoiceNumber = workMaster.Document.GetInvoiceNumber(workMaster.POSDocument.InvoiceNumber, 25);
            workMaster.POSDocument.MfgCreditTypeId = 9;





            // itemFWInvoice is still null here, so populateFWInvoice builds a new invoice through
            // InitializeFWInvoice. isReturn becomes true only if the return lines outweigh the
            // sale lines.
            itemFWInvoice = populateFWInvoice(itemFWInvoice, workMaster.POSDocument, "ChargeItPro", ref isReturn, containingCompanyID);

            workMaster.POSDocument.CreditCardRef = "ChargeItPro";





            int int_CardType1 = workMaster.POSDocument.MfgCreditTypeId;
            int int_CardInvoiceNumber1 = workMaster.POSDocument.InvoiceNumber;
            string str_CardNumber1 = workMaster.POSDocument.MfgCreditAccount;
            string str_CardAcctNumber1 = workMaster.POSDocument.AccountNumber;
            bool bln_CardApproved1 = workMaster.POSDocument.MfgCreditApproved;
            string str_CardAuthorization1 = workMaster.POSDocument.MfgCreditAuthorization;
            string str_CardTerms1 = workMaster.POSDocument.MfgCreditTerms;
            string str_CardMemo1 = workMaster.POSDocument.Memo;

            // These assignments override some values populateFWInvoice set: InvoiceDate becomes
            // the current date instead of the document's invoice date, and GrandTotalAmount
            // becomes the card amount instead of TotalTotal.
            itemFWInvoice.Location_ID = workMaster.POSDocument.LocationId;
            itemFWInvoice.CustomerID = workMaster.POSDocument.CustomerID.ToString();
            itemFWInvoice.InvoiceNumber = workMaster.POSDocument.InvoiceNumber.ToString();
            itemFWInvoice.InvoiceDate = System.DateTime.Now.ToString(string.Format("yyyMMdd"));
            itemFWInvoice.GrandTotalAmount = Math.Abs(workMaster.POSDocument.AmountCreditCard);
            itemFWInvoice.TaxAmount = Math.Abs(workMaster.POSDocument.TaxTotal);
            // Field6 mirrors the scenario code, which populateFWInvoice sets to "3".
            itemFWInvoice.Field6 = itemFWInvoice.ScenarioCode;

            // Field15 is overwritten with the authorization number further down; Field19 keeps the
            // transaction code.
            itemFWInvoice.Field15 = payment.TransactionCode;
            itemFWInvoice.Field19 = payment.TransactionCode;
            // The "c" format uses the current culture's currency pattern; under en-US, for
            // example, 250 gives "TOTAL USD$ $250.00".
            itemFWInvoice.EMVTransactionTotal = "TOTAL USD$ " + itemFWInvoice.GrandTotalAmount.ToString("c");
            itemFWInvoice.LastTransaction = "Sale";
            // The response record is keyed by the payment's transaction code and saved at once
            // with decision ACCEPT. It stays saved even if one of the later saves fails.
            FreewayResponse fwr = FreewayResponse.NewFreewayResponse(payment.TransactionCode);
            fwr.TransactionID = itemFWInvoice.TransactionID;
            fwr.CcARauthorizationCode = itemFWInvoice.CardType;
            fwr.CcCapRrequestDateTime = System.DateTime.Now.ToShortDateString();
            fwr.Decision = "ACCEPT";
            fwr.Save();


            itemFWInvoice.OrderRequestId = payment.TransactionCode;
            itemFWInvoice.OrderRequestToken = payment.TransactionCode;
            itemFWInvoice.Field15 = payment.AuthorizationNumber;
            itemFWInvoice.Comments = "Approval Code: " + payment.AuthorizationNumber;
            itemFWInvoice.MsrType = "PAX";
            // ApplyEdit commits pending edits on the business object before Save is called on it.
            itemFWInvoice.ApplyEdit();


            // The gateway invoice is saved before the deposit invoice. A failure here returns null
            // and sets errMessage.
            try
            {
                // Save returns the updated object, so the result replaces the local reference, and
                // later code sees the persisted state.
                itemFWInvoice = itemFWInvoice.Save();
            }
            catch (Exception Ex)
            {
                Console.WriteLine(Ex.Message, "FWInvoice Save");
                errMessage = "ERROR: Unable to save the card invoice. " + Ex.Message;
                return null;
            }

            try
            {
                // Saving a clone follows the usual CSLA pattern: if Save throws, the in-memory
                // workMaster is not left partly updated. The caller sees null and errMessage.
                WholegoodPOSMaster newMaster = workMaster.Clone();
                workMaster = newMaster.Save();
            }
            catch (Exception Ex)
            {
                Console.WriteLine(Ex.Message, "WG Invoice Save");
                errMessage = "ERROR: Unable to save the deposit invoice. " + Ex.Message;
                return null;
            }
            return workMaster;
        }

        /// <summary>
        /// Fills a FreewayInvoice from the POS document and returns the result of
        /// ValidateFWInvoiceObj. A null _fwInvoice gets a new invoice from InitializeFWInvoice; an
        /// existing one keeps its header fields but has its items cleared and rebuilt. _isReturn is
        /// only ever set to true here, never reset to false. The method also writes back to
        /// posMstrDoc.FreewayOrderId in the return case.
        /// </summary>
        private FreewayInvoice populateFWInvoice(FreewayInvoice _fwInvoice, WholegoodPOSDocument posMstrDoc, string programName, ref bool _isReturn, int companyID)
        {
            FreewayInvoice workFWInvoice;
            decimal positiveTotal;
            decimal negativeTotal;
            positiveTotal = new decimal();
            negativeTotal = new decimal();

            if (_fwInvoice == null)
            {
                workFWInvoice = InitializeFWInvoice(posMstrDoc.LocationId, posMstrDoc.SalesmanId.ToString(), programName);
            }
            else
            {
                workFWInvoice = _fwInvoice;
                workFWInvoice.InvoiceItems.Clear();
            }

            workFWInvoice.ScenarioCode = "3";
            string[] name = null;
            workFWInvoice.CustomerID = posMstrDoc.CustomerId.ToString();
            workFWInvoice.Company = System.Security.SecurityElement.Escape(posMstrDoc.CustomerName);
            // A contact written as "Last, First Middle" gives LastName "LAST" and FirstName
            // "FIRST", cut at the first space. A contact with no comma but a space uses its first
            // two words as first and last name. A lone "," is excluded because splitting it gives
            // empty names.
            if (posMstrDoc.CustomerContact.Contains(",") & posMstrDoc.CustomerContact != ",")
            {
                name = posMstrDoc.CustomerContact.Split(',');
                workFWInvoice.FirstName = System.Security.SecurityElement.Escape(name[1].Trim().ToUpper());
                if (workFWInvoice.FirstName.IndexOf(' ') != -1)
                {
                    workFWInvoice.FirstName = workFWInvoice.FirstName.Substring(0, workFWInvoice.FirstName.IndexOf(' '));
                }
                workFWInvoice.LastName = System.Security.SecurityElement.Escape(name[0].Trim().ToUpper());
            }
            else if (posMstrDoc.CustomerContact.Contains(" "))
            {
                name = posMstrDoc.CustomerContact.Split(' ');
                workFWInvoice.FirstName = System.Security.SecurityElement.Escape(name[0].Trim().ToUpper());
                workFWInvoice.LastName = System.Security.SecurityElement.Escape(name[1].Trim().ToUpper());
            }

            // A non-empty CustomerName replaces whatever the contact produced. Its first word
            // becomes FirstName. LastName is the third word when there are three or more, the
            // second word when there are two, and otherwise the single word. For example, "A B C"
            // gives FIRST "A" and LAST "C". An empty CustomerName clears both names, including any
            // taken from the contact.
            if (!string.IsNullOrEmpty(posMstrDoc.CustomerName))
            {
                name = posMstrDoc.CustomerName.Split(' ');
                workFWInvoice.FirstName = System.Security.SecurityElement.Escape(name[0].Trim().ToUpper());
                if (workFWInvoice.FirstName.IndexOf(' ') != -1)
                {
                    workFWInvoice.FirstName = workFWInvoice.FirstName.Substring(0, workFWInvoice.FirstName.IndexOf(' '));
                }
                if (name.Length > 2)
                {
                    workFWInvoice.LastName = System.Security.SecurityElement.Escape(name[2].Trim().ToUpper());
                }
                else if (name.Length == 2)
                {
                    workFWInvoice.LastName = System.Security.SecurityElement.Escape(name[1].Trim().ToUpper());
                }
                //Must be a Business or organization
                else
                {
                    workFWInvoice.LastName = System.Security.SecurityElement.Escape(name[0].Trim().ToUpper());
                }
            }
            else
            {
                workFWInvoice.FirstName = "";
                workFWInvoice.LastName = "";
            }

            string PostalCode = posMstrDoc.CustomerZip;
            // For this program only, a Bill To address replaces the document zip. Any lookup
            // failure is swallowed, and the document zip stays.
            if (programName == "AGCO")
            {
                try
                {
                    Addresses custAddress = Addresses.GetAddresses(posMstrDoc.CustomerID, "Address", "Bill To");
                    if (custAddress.Count > 0)
                    {
                        Address billToAddress = custAddress[0];
                        PostalCode = billToAddress.PostalCode;
                    }
                }
                catch
                {
                }
            }

            workFWInvoice.Street1 = System.Security.SecurityElement.Escape(posMstrDoc.CustomerAddress1);
            workFWInvoice.Street2 = System.Security.SecurityElement.Escape(posMstrDoc.CustomerAddress2);
            workFWInvoice.City = System.Security.SecurityElement.Escape(posMstrDoc.CustomerCity);
            workFWInvoice.State = System.Security.SecurityElement.Escape(posMstrDoc.CustomerState);
            // Dashes and spaces are stripped, so "12345-6789" becomes "123456789".
            workFWInvoice.PostalCode = PostalCode.Replace("-", "").Replace(" ", "");

            // The customer lookup runs if any of Country, Email or PhoneNumber is still empty.
            // Country is set only by InitializeFWInvoice when a credit program matched, and
            // PopulateCustomerDetails never fills it.
            if (string.IsNullOrEmpty(workFWInvoice.Country) | string.IsNullOrEmpty(workFWInvoice.Email) | string.IsNullOrEmpty(workFWInvoice.PhoneNumber))
            {
                this.PopulateCustomerDetails(ref workFWInvoice, 1, companyID, posMstrDoc.LocationId, posMstrDoc.CustomerID);
            }

            workFWInvoice.ASallowPartial = "N";
            workFWInvoice.Comments = System.Security.SecurityElement.Escape(posMstrDoc.Memo);
            workFWInvoice.InvoiceDate = posMstrDoc.InvoiceDate.ToString(string.Format("yyyMMdd"));
            // A zero invoice number falls back to RefID for both the invoice number and the
            // merchant reference.
            if (posMstrDoc.InvoiceNumber != 0)
            {
                workFWInvoice.InvoiceNumber = posMstrDoc.InvoiceNumber.ToString();
                workFWInvoice.MerchantReferenceCode = posMstrDoc.InvoiceNumber.ToString();
            }
            else
            {
                workFWInvoice.InvoiceNumber = posMstrDoc.RefID.ToString();
                workFWInvoice.MerchantReferenceCode = posMstrDoc.RefID.ToString();
            }

            workFWInvoice.GoodsIndicator = "unspecified";
            workFWInvoice.CustomerPO = posMstrDoc.CustomerPO;

            workFWInvoice.ShipTocompany = System.Security.SecurityElement.Escape(posMstrDoc.CustomerName);
            workFWInvoice.ShipTofirstName = workFWInvoice.FirstName;
            workFWInvoice.ShipTolastName = workFWInvoice.LastName;

            workFWInvoice.ShipTostreet1 = System.Security.SecurityElement.Escape(posMstrDoc.ShipAddress1);
            workFWInvoice.ShipTostreet2 = System.Security.SecurityElement.Escape(posMstrDoc.ShipAddress2);
            workFWInvoice.ShipTocity = System.Security.SecurityElement.Escape(posMstrDoc.ShipCity);
            workFWInvoice.ShipTostate = System.Security.SecurityElement.Escape(posMstrDoc.ShipState);

            workFWInvoice.ShipTopostalCode = posMstrDoc.ShipZip.Replace("-", "").Replace(" ", "");

            // Each detail line becomes one invoice item. Discount and freight amounts are added
            // onto the header values the invoice already holds.
            foreach (WholegoodPOSDocumentDetail wgDoc in posMstrDoc.Details)
            {
                FreewayInvoiceItem workInvoiceItem = workFWInvoice.InvoiceItems.AddNew();

                workInvoiceItem.TransactionID = workFWInvoice.TransactionID;

                workInvoiceItem.Tag = wgDoc.ItemID.ToString();
                // A discounted line records the difference as its discount. For example, Amount
                // 100 and SubTotal 90 give a DiscountAmount of 10 on the item, and 10 is added to
                // the header.
                if (wgDoc.Discount > 0)
                {
                    workInvoiceItem.DiscountAmount = wgDoc.Amount - wgDoc.SubTotal;
                    workInvoiceItem.DiscountFlag = "Y";
                    workFWInvoice.DiscountAmount += workInvoiceItem.DiscountAmount;
                }

                workInvoiceItem.ProductCode = System.Security.SecurityElement.Escape(wgDoc.ProductCode);
                workInvoiceItem.ProductUPC = System.Security.SecurityElement.Escape(wgDoc.UPC);
                workInvoiceItem.ProductSKU = System.Security.SecurityElement.Escape(wgDoc.SkuNumber);
                workInvoiceItem.ProductName = System.Security.SecurityElement.Escape(wgDoc.PartDescription);

                if (wgDoc.LineType == WholegoodPOSMaster.eLineType.eMisc)
                {
                    workInvoiceItem.ProductDescription = wgDoc.ItemNumber + " | " + wgDoc.Description;
                }
                else
                {
                    workInvoiceItem.ProductDescription = System.Security.SecurityElement.Escape(wgDoc.Description);
                }

                // A VendorDirectCode of "NO" in any case, or an empty code, picks the make by line
                // type: price book for core charges, core price book for core returns, part source
                // otherwise.
                if (wgDoc.VendorDirectCode.ToUpper() == "NO" || wgDoc.VendorDirectCode.Length == 0)
                {
                    if (wgDoc.LineType == WholegoodPOSMaster.eLineType.eCoreCharge)
                    {
                        workInvoiceItem.ProductMake = wgDoc.PriceBook;
                    }
                    else if (wgDoc.LineType == WholegoodPOSMaster.eLineType.eCoreReturn)
                    {
                        workInvoiceItem.ProductMake = wgDoc.CorePricebook;
                        workInvoiceItem.ProductPartNumber = wgDoc.CorePartNumber;
                    }
                    else
                    {
                        workInvoiceItem.ProductMake = wgDoc.PartSource;
                    }
                }
                else
                {
                    //If Item is direct from Supplier, Vendor Code is a number, which changes from inventory to inventory!
                    //Do not send it yet, as we have 867+ inventory items.
                    workInvoiceItem.ProductMake = "SDE";
                }

                // The part number is filled only if it is still blank, which keeps the core-return
                // part number set above.
                if (workInvoiceItem.ProductPartNumber.Trim().Length == 0)
                {
                    workInvoiceItem.ProductPartNumber = System.Security.SecurityElement.Escape(wgDoc.PartNumber);
                }

                workInvoiceItem.UnitPrice = wgDoc.Price;
                workInvoiceItem.Quantity = wgDoc.Quantity;
                //Quantity must be positive
                workInvoiceItem.TotalAmount = Math.Abs(workInvoiceItem.UnitPrice * workInvoiceItem.Quantity);

                workInvoiceItem.PromoCode = "";
                //In some cases Price is negative, but Total is positive.  In this case we need to use positive Quantity
                //where Sale code is R.
                if (workInvoiceItem.Quantity > 0 & !(wgDoc.LineType == WholegoodPOSMaster.eLineType.eTradeIn))
                {
                    workInvoiceItem.SaleCode = "S";
                    positiveTotal = positiveTotal + Math.Abs(wgDoc.Total);
                }
                else
                {
                    workInvoiceItem.SaleCode = "R";
                    negativeTotal = negativeTotal + Math.Abs(wgDoc.Total);
                    //For the Amounts, you use and abs (absolute) value.
                    //Quantity and amounts have to be positive, but returns must have negative lines.
                    workInvoiceItem.Quantity = Math.Abs(workInvoiceItem.Quantity);
                }

                // For this program, blank product codes are filled by line type, and other line
                // types keep the blank. FREIGHT items are recoded, and their totals add to the
                // header FreightAmount.
                if (programName == "AGCO")
                {
                    if (string.IsNullOrEmpty(workInvoiceItem.ProductCode))
                    {
                        switch (wgDoc.LineType)
                        {
                            case WholegoodPOSMaster.eLineType.eWholegood:
                                workInvoiceItem.ProductCode = "00400";
                                break;
                            case WholegoodPOSMaster.eLineType.eNA:
                            case WholegoodPOSMaster.eLineType.eCoreCharge:
                            case WholegoodPOSMaster.eLineType.eCoreReturn:
                            case WholegoodPOSMaster.eLineType.eMisc:
                            case WholegoodPOSMaster.eLineType.eTradeIn:
                                workInvoiceItem.ProductCode = "00149";
                                break;
                            default:
                                break;
                        }
                    }

                    if (workInvoiceItem.ProductCode == "FREIGHT")
                    {
                        workInvoiceItem.ProductCode = "00149";

                        workFWInvoice.FreightAmount += Math.Abs(workInvoiceItem.TotalAmount);
                    }
                }
            }

            // Only the exact special-deposit result replaces the items; any other result leaves
            // the itemized lines in place. The single return line carries the absolute card
            // amount, and the totals are reset so the return branch below is taken. For example,
            // AmountCreditCard -150 gives one item of 150, negativeTotal 150 and positiveTotal 0.
            if (this.restrictFreewayInvoice(workFWInvoice, posMstrDoc, programName) == "Special Deposit Processing Required")
            {
                workFWInvoice.InvoiceItems.Clear();
                FreewayInvoiceItem returnItem = workFWInvoice.InvoiceItems.AddNew();
                returnItem.TransactionID = workFWInvoice.TransactionID;
                returnItem.Tag = "99999";
                returnItem.ProductCode = "Misc";
                returnItem.ProductUPC = "";
                returnItem.ProductSKU = "";
                returnItem.ProductDescription = "Sales Order Deposit Credit";
                returnItem.SaleCode = "R";
                returnItem.Quantity = 1;
                returnItem.UnitPrice = Math.Abs(posMstrDoc.AmountCreditCard);
                returnItem.TotalAmount = Math.Abs(posMstrDoc.AmountCreditCard);
                negativeTotal = Math.Abs(posMstrDoc.AmountCreditCard);
                positiveTotal = 0;
            }

            // The invoice counts as a return only when the return totals strictly exceed the sale
            // totals; equal totals count as a sale. An existing OrderRequestId is copied back to
            // the document. When OrderRequestId is empty, this program instead fills it from the
            // document's FreewayOrderId.
            if (negativeTotal > positiveTotal)
            {
                _isReturn = true;
                workFWInvoice.ServiceRestrictionCode = "R";
                if (!string.IsNullOrEmpty(workFWInvoice.OrderRequestId))
                {
                    posMstrDoc.FreewayOrderId = workFWInvoice.OrderRequestId;

                }
                else if (programName == "AGCO" & string.IsNullOrEmpty(workFWInvoice.OrderRequestId))
                {
                    workFWInvoice.OrderRequestId = posMstrDoc.FreewayOrderId;

                }
            }
            else
            {
                workFWInvoice.ServiceRestrictionCode = "";
            }

            // Header tax and grand total are stored as absolute values, so return invoices also
            // carry positive amounts.
            workFWInvoice.TaxAmount = Math.Abs(posMstrDoc.TaxTotal);
            workFWInvoice.GrandTotalAmount = Math.Abs(posMstrDoc.TotalTotal);
            workFWInvoice = workFWInvoice.ValidateFWInvoiceObj(workFWInvoice);

            return workFWInvoice;
        }
        /// <summary>
        /// Returns a new FreewayInvoice carrying defaults from the location's credit program that
        /// matches programName. If no program matches, none of these defaults are set, including
        /// ClerkId and Country. TerminalId stays unset when no workstation matches the program and
        /// location.
        /// </summary>
        private FreewayInvoice InitializeFWInvoice(int locationid, string salesmanid, string programName)
        {
            FreewayInvoice newInvoice = FreewayInvoice.NewFreewayInvoice();
            MfgCreditPrograms collection = MfgCreditPrograms.GetMfgCreditPrograms(locationid);
            MfgCreditProgram program = collection.FindByProgramName(programName);
            Workstations stations = Workstations.GetWorkstations();

            //Set Freeway default data
            if ((program != null))
            {
                newInvoice.ClientId = program.ProgramLogin;
                newInvoice.StoreId = program.ProgramPassword;
                newInvoice.Currency = program.Currency;
                // A CAD currency maps to country "CA"; any other currency, including an empty one,
                // maps to "US".
                if (newInvoice.Currency == "CAD")
                {
                    newInvoice.Country = "CA";
                }
                else
                {
                    newInvoice.Country = "US";
                }

                if (programName == "AGCO")
                {
                    newInvoice.CardIssuer = "agco";
                    newInvoice.CardType = "nls";
                }

                Workstation station = stations.FindByCreditProgram(programName, locationid);

                if ((station != null))
                {
                    newInvoice.TerminalId = station.Reference;
                }

                newInvoice.ClerkId = salesmanid;
                newInvoice.ClientApplication = "KCom";
                // The user name is taken from the current principal held by the application
                // context.
                newInvoice.ClientApplicationUser = ApplicationContext.User.Identity.Name;
                newInvoice.ClientApplicationVersion = "1.0.0.0";
                newInvoice.ClientEnvironment = Environment.OSVersion.ToString();
            }

            return newInvoice;
        }

        /// <summary>
        /// Copies the customer's business email and phone onto the invoice when they are non-empty,
        /// replacing existing values. Any failure, including a lookup that finds no customer, is
        /// swallowed and leaves the invoice unchanged. For example, the phone "(555) 123-4567"
        /// loses its parentheses and has its space turned into a dash, giving "555-123-4567".
        /// </summary>
        private void PopulateCustomerDetails(ref FreewayInvoice _fwInvoice, int enterpriseID, int companyID, int locationID, int customerID)
        {
            try
            {
                CustomerList customerList = CustomerList.GetCustomerList(enterpriseID, companyID, locationID, customerID);
                Customer customer = customerList[0];
                if (!string.IsNullOrEmpty(customer.BusinessEmail))
                {
                    _fwInvoice.Email = customer.BusinessEmail.Trim();
                }
                if (!string.IsNullOrEmpty(customer.BusinessPhoneNumber))
                {
                    _fwInvoice.PhoneNumber = customer.BusinessPhoneNumber.Trim().Replace("(", "").Replace(")", "").Replace(" ", "-");
                }
                //Explicitly set all objects to null.
                customer = null;
                customerList = null;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns empty when no special handling is needed, the exact text "Special Deposit
        /// Processing Required" when a card refund is to be settled against an unused deposit, or a
        /// user-facing error message. A positive card amount or a zero unused deposit returns empty
        /// first. Program names other than the two checked also return empty.
        /// </summary>
        public string restrictFreewayInvoice(FreewayInvoice _fwInvoice, WholegoodPOSDocument document, string programName)
        {
            if (document.AmountCreditCard > 0)
            {
                return string.Empty;

            }
            else if (document.DepositUnusedAmount == 0)
            {
                return string.Empty;

            }
            else if (programName == "ChargeItPro")
            {
                //The Deposit Credit may differ from the remaining Deposit amount in
                //which case other payment type(s) are going to be applied
                if (document.AmountCreditCard < 0 & document.DepositUnusedAmount > 0 & document.AmountChange == 0 & document.AmountCash == 0 & document.AmountAccount == 0 & document.AmountCheck == 0 & document.AmountOther == 0 & document.AmountContract == 0 & document.DepositUnusedAmount > 0)
                {
                    return "Special Deposit Processing Required";
                }
                else
                {
                    return ("You cannot process this type of transaction in conjunction with unused Deposit Amounts." + System.Environment.NewLine + "Please contact Customer Support for assistance with this type of transaction.");
                }
            }
            else if (programName == "Freeway")
            {
                //Deposit must be applied in full (or more depending
                //whether unused is different from what has been applied to the Item) otherwise it's a load of work for the User.
                if (document.AmountCreditCard < 0 & document.DepositUnusedAmount > 0 & document.AmountChange == 0 & document.AmountCash == 0 & document.AmountAccount == 0 & document.AmountCheck == 0 & document.AmountOther == 0 & document.AmountContract == 0 & document.AmountDeposit == document.DepositUnusedAmount)
                {
                    return "Special Deposit Processing Required";
                }
                else
                {
                    return ("You cannot process this type of transaction in conjunction with unused Deposit Amounts." + System.Environment.NewLine + "Please contact Customer Support for assistance with this type of transaction.");
                }
            }

            return string.Empty;
        }
	}
}
