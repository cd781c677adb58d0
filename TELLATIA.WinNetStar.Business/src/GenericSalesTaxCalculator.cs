/*
 * Computes sales tax for one invoice line at a time and adds one payable detail per tax component
 * to a caller-supplied DocumentSalesTaxPayableDetails collection. CalcSalesTaxUpdated is the broad
 * entry point: it picks an engine per location and state, decides taxability from customer
 * overrides, state profiles and tax-group overrides, then runs either the tax-group calculation
 * (one or two passes over the group's items) or the ZIP-code calculation, which splits tax into
 * state, city, county and special parts. Every calculation path writes the line's total into
 * lineitem.Tax, and most also write lineitem.BODSTax. The instance keeps state between calls: the
 * loaded tax groups and due dates, the last looked-up group, and the NewTax* values that callers
 * read afterwards. Tax groups and due dates must therefore be supplied, by InitializeTaxEngine or
 * the two-argument constructor, before any calculation.
 */
using System;
using System.Data.SqlTypes;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Instances carry state across calls, so one instance can price many lines of a document; the
    /// NewTax* properties describe only the most recent CalcSalesTaxUpdated call.
    /// </summary>
    public class GenericSalesTaxCalculator
    {
        /// <summary>
        /// Loaded lazily on first read and then kept for the life of the instance; CalculateZipCode
        /// uses it to find the agency for a state.
        /// </summary>
        public ThirdPartySalesTaxStateItems StateAgencies
        {
            get
            {
                if (this._stateAgencies == null)
                {
                    _stateAgencies = ThirdPartySalesTaxStateItems.GetThirdPartySalesTaxStateItems();
                }

                return _stateAgencies;
            }
        }

        /// <summary>
        /// Set only on the ZIP-code path, to "Zip Code"; otherwise it keeps its initial empty
        /// string or a value from an earlier call.
        /// </summary>
        public string NewTaxName
        {
            get { return this._newTaxName; }
        }

        /// <summary>
        /// Group id chosen by the last CalcSalesTaxUpdated call: the line's own group, a nexus or
        /// location group on ship-to sales, or -1 on the ZIP-code path.
        /// </summary>
        public int NewTaxGroupID
        {
            get { return this._newTaxGroupID; }
        }

        /// <summary>
        /// Either the combined ZIP-code rate or, when NewTaxGroupID is positive and the line is not
        /// drop-shipped, the Rate of that group.
        /// </summary>
        public decimal NewTaxRate
        {
            get { return this._newTaxRate; }
        }

        /// <summary>
        /// True when CalcSalesTaxUpdated replaced the line's group or used ZIP-code rates, which
        /// tells the caller the new group or rate should be applied beyond this one line.
        /// </summary>
        public bool ChangeAllGroups
        {
            get { return this._changeAllGroups; }
        }

        /// <summary>
        /// Rule object whose IsTaxable combines an item tax status with a customer tax status;
        /// every taxability decision in this class goes through it.
        /// </summary>
        private LineItemTaxGroup _ItemCustomerTax = LineItemTaxGroup.GetLineItemTaxGroup();
        /// <summary>
        /// Cache key for InitializeTaxEngine; it starts at 0, so a first call with locationid 0
        /// loads nothing.
        /// </summary>
        private int _locationId;
        private int _companyId;
        /// <summary>
        /// Tax groups and payment due dates shared by every calculation; none of the calculation
        /// methods works until both are set.
        /// </summary>
        private colSTG _colSTG;
        /// <summary>
        /// Last group looked up; the calculation methods and DetermineTaxability each overwrite it,
        /// so its value must not be relied on between calls.
        /// </summary>
        private STG _STG;
        private PaymentDueDates _pdd;
        private ThirdPartySalesTaxStateItems _stateAgencies;

        /// <summary>
        /// Results that CalcSalesTaxUpdated leaves for the caller through the read-only properties
        /// above.
        /// </summary>
        private int _newTaxGroupID;
        private decimal _newTaxRate;
        private string _newTaxName = String.Empty;
        private bool _changeAllGroups;

        /// <summary>
        /// Supplies groups and due dates up front; InitializeTaxEngine fills only null fields, so
        /// these injected objects are kept even when the location changes.
        /// </summary>
        public GenericSalesTaxCalculator(colSTG SalesTaxGroups, PaymentDueDates DueDates)
        {
            this._colSTG = SalesTaxGroups;
            this._pdd = DueDates;
        }

        /// <summary>
        /// Leaves groups and due dates null until InitializeTaxEngine loads them for a company.
        /// </summary>
        public GenericSalesTaxCalculator()
        {
        }

        /// <summary>
        /// Loads tax groups and due dates only when the location differs from the cached one;
        /// documentdate is not read here.
        /// </summary>
        public void InitializeTaxEngine(int companyid, int locationid, DateTime documentdate)
        {
            // A later call with the same location but a different companyid changes nothing,
            // because the company is read only inside this branch.
            if (locationid != this._locationId)
            {
                if (this._colSTG == null)
                {
                    // Groups are loaded as of DateTime.Today and kept for every later location,
                    // since this runs only while the field is null.
                    this._colSTG = colSTG.GetcolSTGByCompany(companyid, DateTime.Today);
                }
                if (this._pdd == null)
                {
                    this._pdd = new PaymentDueDates(companyid);
                }

                this._locationId = locationid;
                this._companyId = companyid;
            }
        }

        /// <summary>
        /// Computes one group item's tax on a subtotal and returns it rounded to two decimals, with
        /// the unrounded amount in realTax; CreateSalesTaxPayableDetail uses that unrounded amount
        /// to decide whether a line counts as taxable.
        /// </summary>
        private decimal CalcSalesTaxPass(STGITEM _stgitem, int iItemTaxability, decimal salesTaxSubtotal, decimal quantity, out decimal realTax)
        {
            decimal taxTotal = 0.0M;


            // An unrecognised LimitType matches no case and leaves the tax at 0.
            switch (_stgitem.LimitType)
            {
                case "by Invoice Line":
                    // Credits are taxed on their absolute value and then negated, so the taxable
                    // limit applies to the size of the credit. For example, -1500 is taxed as 1500
                    // and returned as a negative amount.
                    if (salesTaxSubtotal < 0)
                    {
                        //There is a credit
                        decimal lineTotal = salesTaxSubtotal * -1;
                        decimal taxAmount = 0;
                        if (lineTotal <= _stgitem.TaxableLimit)
                        {
                            taxAmount = lineTotal * _stgitem.TaxRate;
                        }
                        else
                        {
                            // With TaxableLimit 1000, TaxRate 0.06 and RateAfterLimit 0.03, a line
                            // of 1500 gives 1000 x 0.06 + 500 x 0.03 = 60 + 15 = 75.
                            taxAmount = (_stgitem.TaxableLimit * _stgitem.TaxRate) + ((lineTotal - _stgitem.TaxableLimit) * _stgitem.RateAfterLimit);
                        }

                        taxTotal = taxAmount * -1;
                    }
                    else
                    {
                        if (salesTaxSubtotal <= _stgitem.TaxableLimit)
                        {
                            taxTotal = salesTaxSubtotal * _stgitem.TaxRate;
                        }
                        else
                        {
                            taxTotal = (_stgitem.TaxableLimit * _stgitem.TaxRate) + ((salesTaxSubtotal - _stgitem.TaxableLimit) * _stgitem.RateAfterLimit);
                        }
                    }


                    break;

                // The limit is compared with the average unit price instead of the line total, and
                // the per-unit tax is then multiplied back by quantity.
                case "by Each Unit Sold":
                    // need to determine "simple" cost per unit: i.e., line item subtotal divided by the line item quantity
                    decimal unitPrice = 0.0M;
                    // A zero quantity leaves unitPrice at 0, which avoids a division by zero and
                    // yields zero tax.
                    if (quantity != 0)
                    {
                        unitPrice = salesTaxSubtotal / quantity;
                    }
                    if (unitPrice < 0)
                    {
                        //There is a credit
                        decimal _unitPrice = unitPrice * -1;
                        decimal taxableAmount = 0;
                        if (_unitPrice <= _stgitem.TaxableLimit)
                        {
                            taxableAmount = (_unitPrice * _stgitem.TaxRate) * quantity;
                        }
                        else
                        {
                            taxableAmount = ((_stgitem.TaxableLimit * _stgitem.TaxRate) + ((_unitPrice - _stgitem.TaxableLimit) * _stgitem.RateAfterLimit)) * quantity;
                        }

                        taxTotal = taxableAmount * -1;
                    }
                    else
                    {
                        if (unitPrice <= _stgitem.TaxableLimit)
                        {
                            taxTotal = (unitPrice * _stgitem.TaxRate) * quantity;
                        }
                        else
                        {
                            // Subtotal 300 over quantity 3 gives unit price 100; with limit 50,
                            // rate 0.07 and rate-after 0.02 the result is (50 x 0.07 + 50 x 0.02)
                            // x 3 = (3.5 + 1) x 3 = 13.5.
                            taxTotal = ((_stgitem.TaxableLimit * _stgitem.TaxRate) + ((unitPrice - _stgitem.TaxableLimit) * _stgitem.RateAfterLimit)) * quantity;
                        }
                    }

                    break;

                // Both types apply the flat rate to the whole subtotal and ignore the limit and
                // the after-limit rate.
                case "by Invoice Total":
                case "None":
                    taxTotal = salesTaxSubtotal * _stgitem.TaxRate;
                    break;
            }

            // realTax must be captured before rounding; for example 12.3456 is returned as 12.35
            // while realTax stays 12.3456.
            realTax = taxTotal;
            taxTotal = (decimal)SqlDecimal.Round(taxTotal, 2);
            return taxTotal;
        }

        /// <summary>
        /// Taxes one line against every item of its tax group, and checks customer status and
        /// overrides itself. Because it calls InitializeTaxEngine first, the groups and due dates
        /// are loaded if needed.
        /// </summary>
        public void CalcSalesTax(DocumentSalesTaxPayableDetails details,ITaxableDetail lineitem, bool bDropShip, int taxStatusId, int customerType, int documentid, int invoicenumber, DateTime documentdate, int locationid, int companyid, int documenttype)
        {

            decimal totaltax = 0.0M;
            decimal totalBODStax = 0.0M;

            decimal tax = 0.0M;
            decimal BODStax = 0.0M;

            this.InitializeTaxEngine(companyid, locationid, documentdate);

            //We need to run through here twice since if this is a drop ship order and "tax on tax" is involved.
            //We'll come up with a different tax based off the taxable subtotal as represented in the "BODSSalesTaxSubtotal"
            //for the BODS tax.
            bool bTaxOnTax = false;
            decimal iSalesTaxSubTotalToUse = 0.0M;
            decimal iBODSSalesTaxSubTotalToUse = 0.0M;
            // Always two iterations: the first handles items without TaxOnTax, the second handles
            // items with TaxOnTax and adds the first pass's total to the base.
            for (int ctr = 0; ctr < 2; ctr++)
            {
                // lineitem.Tax was written at the end of the first iteration, so on the second
                // iteration it holds the pass-one tax total that becomes the extra base.
                if (bTaxOnTax)
                {
                    iSalesTaxSubTotalToUse = lineitem.Tax;
                    iBODSSalesTaxSubTotalToUse = lineitem.BODSTax;
                }
                //For Drop Ship, we use the tax group is of 0 -- this will assign the location's tax group.
                //If the tax group is different from 0, we're taxing as if it was a sale from the location being loaded.
                if (!bDropShip)
                {
                    // Drop-shipped lines are taxed with their own drop-ship group; all other lines
                    // use TaxGroupId.
                    this._STG = _colSTG.FindById(lineitem.TaxGroupId);
                }
                else
                {
                    this._STG = _colSTG.FindById(lineitem.DropShipTaxGroupId);
                }

                // A missing group stops the whole calculation. No payable details have been added
                // for the line at this point in the first pass; in the second pass the first
                // pass's details are already in the collection.
                if (_STG == null)
                {
                    throw new Exception("Tax Group does not exist");  //We want to halt processing if a default tax group can't be found.
                    //One should ALWAYS exist.

                }

                //Ok now let's loop through all of the taxes in that tax group, applying each tax to the gross amount of the line item.
                foreach (STGITEM _stgitem in _STG.STGItems)
                {
                    // Each item is processed in exactly one of the two passes, chosen by whether
                    // its TaxOnTax flag matches the current pass.
                    if ((_stgitem.TaxOnTax && bTaxOnTax) || ((!_stgitem.TaxOnTax) && (!bTaxOnTax)))
                    {
                        tax = 0.0M;
                        BODStax = 0.0M;
                        // Starts from the line's own tax status; the override loop below may
                        // replace it for this one group item only.
                        int iItemTaxability = lineitem.TaxStatusId;

                        //THIS IS WHERE I CAN DO THE STUFF I NEED TO DO FOR OVERRIDES
                        foreach (SalesTaxOverride sto in _stgitem.Overrides)
                        {
                            // The overrides are read in order and each match overwrites the
                            // status, so when several overrides match, the last one wins.
                            switch (sto.OverrideType)
                            {
                                // Type 0 overrides apply by line type: DetailSourceID 1 matches
                                // item lines and 6 matches core-charge lines. Other line types are
                                // never matched.
                                case 0: //USA STG Item
                                    if (lineitem.TaxItemType == eLineType.eItem)
                                    {
                                        if (sto.DetailSourceID == 1)
                                        {
                                            iItemTaxability = sto.TaxStatus;
                                        }
                                    }
                                    else if (lineitem.TaxItemType == eLineType.eCoreCharge)
                                    {
                                        if (sto.DetailSourceID == 6)
                                        {
                                            iItemTaxability = sto.TaxStatus;
                                        }
                                    }
                                    break;

                                // Types 1 and 2 both match when the override's DetailSourceID
                                // equals the line's TaxLineItemId.
                                case 1: //Part Override To USA STG Item
                                    if (lineitem.TaxLineItemId == sto.DetailSourceID)
                                    {
                                        //Alright, we have what we need: the taxable state to use.
                                        //Hint! I don't really even need the STGItem object here if I return a correct value.
                                        iItemTaxability = sto.TaxStatus;
                                    }
                                    break;

                                case 2: //MasterPart Override to USA STG Item
                                    if (lineitem.TaxLineItemId == sto.DetailSourceID)
                                    {
                                        //Alright, we have what we need: the taxable state to use.
                                        //Hint! I don't really even need the STGItem object here if I return a correct value.
                                        iItemTaxability = sto.TaxStatus;
                                    }
                                    break;
                            }
                        }

                        // Taxed when IsTaxable accepts the pair and neither taxStatusId nor
                        // customerType is 3. ForceSalesTax bypasses all three checks, even for a
                        // customer with status 3.
                        if ((this._ItemCustomerTax.IsTaxable(iItemTaxability, taxStatusId) && (taxStatusId != 3) && (customerType != 3)) || lineitem.ForceSalesTax)
                        {
                            if (bTaxOnTax)
                            {
                                decimal realTax1 = 0.0M;
                                decimal realTax2 = 0.0M;
                                // Pass-two base is the line subtotal plus the pass-one tax; for
                                // example, a subtotal of 100 with 5.00 of pass-one tax is taxed on
                                // 105.
                                tax = this.CalcSalesTaxPass(_stgitem, iItemTaxability, lineitem.SalesTaxSubtotal + iSalesTaxSubTotalToUse, lineitem.Quantity, out realTax1);
                                // The BODS tax is computed with the BODS subtotal and quantity,
                                // and in pass two the added base is the BODS pass-one tax. Only
                                // the regular tax is written to a payable
                                // detail.
                                BODStax = this.CalcSalesTaxPass(_stgitem, iItemTaxability, lineitem.BODSSalesTaxSubtotal + iBODSSalesTaxSubTotalToUse, lineitem.BODSQuantity, out realTax2);
                                // The taxable amount recorded is the same enlarged base the tax
                                // was computed on, and realTax1 decides the taxable flag inside
                                // the detail.
                                this.CreateSalesTaxPayableDetail(details, tax, _stgitem, lineitem, true, documentid, invoicenumber, documentdate, locationid, documenttype, lineitem.SalesTaxSubtotal + iSalesTaxSubTotalToUse, taxStatusId, iItemTaxability, realTax1);
                            }
                            else
                            {
                                decimal realTax1 = 0.0M;
                                decimal realTax2 = 0.0M;
                                tax = CalcSalesTaxPass(_stgitem, iItemTaxability, lineitem.SalesTaxSubtotal, lineitem.Quantity, out realTax1);
                                BODStax = this.CalcSalesTaxPass(_stgitem, iItemTaxability, lineitem.BODSSalesTaxSubtotal, lineitem.BODSQuantity, out realTax2);
                                this.CreateSalesTaxPayableDetail(details, tax, _stgitem, lineitem, true, documentid, invoicenumber, documentdate, locationid, documenttype, lineitem.SalesTaxSubtotal, taxStatusId, iItemTaxability, realTax1);
                            }
                        }
                        else
                        {
                            // Non-taxable items still get a payable detail, with zero tax and the
                            // plain subtotal recorded as non-taxable sales.
                            tax = 0.0M;
                            BODStax = 0.0M;

                            this.CreateSalesTaxPayableDetail(details, tax, _stgitem, lineitem, false, documentid, invoicenumber, documentdate, locationid, documenttype, lineitem.SalesTaxSubtotal, taxStatusId, iItemTaxability, tax);
                        }

                        // The running totals are not reset between passes, so the second pass adds
                        // to the first pass's sums.
                        totalBODStax += BODStax;
                        totaltax += tax;
                    }
                }

                //We might need a second pass recalculating the tax if "tax on tax" is involved for the line item.
                //When we are in the second pass, the subtotals of the tax payable amounts we captured in the first pass are used.
                tax = lineitem.Tax = totaltax;
                BODStax = lineitem.BODSTax = totalBODStax;
                // Worked example: subtotal 100, item A at 5% without TaxOnTax and item B at 1%
                // with it. Pass one gives A = 5.00, so lineitem.Tax becomes 5. Pass two taxes B on
                // 105 for 1.05, and lineitem.Tax ends at 6.05.
                bTaxOnTax = true;
            }
        }
        /// <summary>
        /// Adds one detail for one group item on one line, copying the item's rate and limit
        /// settings and computing a due date from the item's agency. This is the only place a
        /// group-based detail is filled in.
        /// </summary>
        private void CreateSalesTaxPayableDetail(DocumentSalesTaxPayableDetails details, decimal lTax, STGITEM _stgitem, ITaxableDetail lineitem, bool bTaxable, int documentid, int invoicenumber, DateTime documentdate, int locationid, int documenttype, decimal taxableamount, int customersalestaxstatus, int itemsalestaxstatus, decimal realTax)
        {
            DocumentSalesTaxPayableDetail sourceobj = details.AddNew();
            sourceobj.gSurrogateKey = lineitem.gSurrogateKey;
            sourceobj.SourceDocumentId = documentid;

            // Unlisted document type codes fall back to "Invoice", the same text used for code 8.
            switch (documenttype)
            {
                case 8:
                    sourceobj.DocumentType = "Invoice";
                    break;

                case 23:
                    sourceobj.DocumentType = "WG Invoice";
                    break;

                case 14:
                    sourceobj.DocumentType = "Service Invoice";
                    break;

                case 28:
                    sourceobj.DocumentType = "Rental Invoice";
                    break;

                case 38:
                    sourceobj.DocumentType = "Lease Invoice";
                    break;

                default:
                    sourceobj.DocumentType = "Invoice";
                    break;
            }

            sourceobj.CustomerSalesTaxStatusId = customersalestaxstatus;
            sourceobj.ItemSalesTaxStatusId = itemsalestaxstatus;
            sourceobj.PrintOnInvoice = _stgitem.PrintOnInvoice;
            sourceobj.InvoiceId = invoicenumber;
            sourceobj.TaxableLimit = _stgitem.TaxableLimit;
            sourceobj.TaxgroupId = lineitem.TaxGroupId;
            sourceobj.TaxRate = _stgitem.TaxRate;
            sourceobj.LimitType = _stgitem.LimitType;
            sourceobj.LineAmount = lineitem.Amount;
            sourceobj.LineitemId = lineitem.TaxLineItemId;
            sourceobj.LocationId = locationid;
            sourceobj.RateAfterLimit = _stgitem.RateAfterLimit;
            sourceobj.SalestaxitemId = _stgitem.SalesTaxItemID;
            sourceobj.SalestaxagencyId = _stgitem.SalesTaxAgencyID;
            // Requires _pdd to be set; the due date is derived from the item's agency id and the
            // document date.
            DateTime dueDate = _pdd.SetDueDate(PaymentDueDates.DueDateTypes.SupplierID, sourceobj.SalestaxagencyId, documentdate);
            sourceobj.DueDateString = dueDate.ToShortDateString();
            sourceobj.SalestaxitemDescription = _stgitem.ItemName;
            // A taxable line whose unrounded tax is exactly zero, such as an item with a zero
            // rate, is recorded as non-taxable. A tiny nonzero tax such as 0.004 stays taxable
            // even though it rounds to 0.00.
            if (bTaxable && realTax != 0)
            {
                sourceobj.ItemCustomerTaxStatus = true;
                sourceobj.SalesTaxAmount = lTax;
                sourceobj.TaxableSales = taxableamount;
            }
            else
            {
                sourceobj.ItemCustomerTaxStatus = false;
                sourceobj.SalesTaxAmount = 0.0M;
                sourceobj.NonTaxableSales = taxableamount;
            }
        }

        /// <summary>
        /// Reads one state's column from a multi-state profile; DetermineTaxability treats the
        /// result as 0 = no rule, 1, 2 or 3.
        /// </summary>
        private int ProfileTaxStatus(string taxstate, MultiStateTaxProfileItem taxprofile)
        {
            // A missing profile yields 0, the same as "no state rule", unlike the other two
            // lookups, which return -1.
            if (taxprofile == null)
            {
                return 0;
            }

            // Matching is case-sensitive on two-letter codes; CalcSalesTaxUpdated upper-cases the
            // state before it reaches here.
            switch (taxstate)
            {
                case "AL":
                    return taxprofile.Alabama;

                case "AK":
                    return taxprofile.Alaska;

                case "AZ":
                    return taxprofile.Arizona;

                case "AR":
                    return taxprofile.Arkansas;

                case "CA":
                    return taxprofile.California;

                case "CO":
                    return taxprofile.Colorado;

                case "CT":
                    return taxprofile.Connecticut;

                case "DE":
                    return taxprofile.Delaware;

                case "FL":
                    return taxprofile.Florida;

                case "GA":
                    return taxprofile.Georgia;

                case "HI":
                    return taxprofile.Hawaii;

                case "ID":
                    return taxprofile.Idaho;

                case "IL":
                    return taxprofile.Illinois;

                case "IN":
                    return taxprofile.Indiana;

                case "IA":
                    return taxprofile.Iowa;

                case "KS":
                    return taxprofile.Kansas;

                case "KY":
                    return taxprofile.Kentucky;

                case "LA":
                    return taxprofile.Louisiana;

                case "ME":
                    return taxprofile.Maine;

                case "MD":
                    return taxprofile.Maryland;

                case "MA":
                    return taxprofile.Massachusetts;

                case "MI":
                    return taxprofile.Michigan;

                case "MN":
                    return taxprofile.Minnesota;

                case "MS":
                    return taxprofile.Mississippi;

                case "MO":
                    return taxprofile.Missouri;

                case "MT":
                    return taxprofile.Montana;

                case "NE":
                    return taxprofile.Nebraska;

                case "NV":
                    return taxprofile.Nevada;

                case "NH":
                    return taxprofile.NewHampshire;

                case "NJ":
                    return taxprofile.NewJersey;

                case "NM":
                    return taxprofile.NewMexico;

                case "NY":
                    return taxprofile.NewYork;

                case "NC":
                    return taxprofile.NorthCarolina;

                case "ND":
                    return taxprofile.NorthDakota;

                case "OH":
                    return taxprofile.Ohio;

                case "OK":
                    return taxprofile.Oklahoma;

                case "OR":
                    return taxprofile.Oregon;

                case "PA":
                    return taxprofile.Pennsylvania;

                case "RI":
                    return taxprofile.RhodeIsland;

                case "SC":
                    return taxprofile.SouthCarolina;

                case "SD":
                    return taxprofile.SouthDakota;

                case "TN":
                    return taxprofile.Tennessee;

                case "TX":
                    return taxprofile.Texas;

                case "UT":
                    return taxprofile.Utah;

                case "VT":
                    return taxprofile.Vermont;

                case "VA":
                    return taxprofile.Virginia;

                case "WA":
                    return taxprofile.Washington;

                case "WV":
                    return taxprofile.WestVirginia;

                case "WI":
                    return taxprofile.Wisconsin;

                case "WY":
                    return taxprofile.Wyoming;

                // Any code not listed above, including an empty string, reads the profile's
                // AllOther column.
                default:
                    return taxprofile.AllOther;
            }
        }

        /// <summary>
        /// Same state-column lookup for a customer's override record; DetermineTaxability maps 0, 1
        /// and 2 to customer statuses.
        /// </summary>
        private int ProfileTaxStatus(string taxstate, CustomerStateTaxOverrideItem taxprofile)
        {
            // -1 means no customer override, and DetermineTaxability leaves the customer status
            // untouched in that case.
            if (taxprofile == null)
            {
                return -1;
            }

            switch (taxstate)
            {
                case "AL":
                    return taxprofile.Alabama;

                case "AK":
                    return taxprofile.Alaska;

                case "AZ":
                    return taxprofile.Arizona;

                case "AR":
                    return taxprofile.Arkansas;

                case "CA":
                    return taxprofile.California;

                case "CO":
                    return taxprofile.Colorado;

                case "CT":
                    return taxprofile.Connecticut;

                case "DE":
                    return taxprofile.Delaware;

                case "FL":
                    return taxprofile.Florida;

                case "GA":
                    return taxprofile.Georgia;

                case "HI":
                    return taxprofile.Hawaii;

                case "ID":
                    return taxprofile.Idaho;

                case "IL":
                    return taxprofile.Illinois;

                case "IN":
                    return taxprofile.Indiana;

                case "IA":
                    return taxprofile.Iowa;

                case "KS":
                    return taxprofile.Kansas;

                case "KY":
                    return taxprofile.Kentucky;

                case "LA":
                    return taxprofile.Louisiana;

                case "ME":
                    return taxprofile.Maine;

                case "MD":
                    return taxprofile.Maryland;

                case "MA":
                    return taxprofile.Massachusetts;

                case "MI":
                    return taxprofile.Michigan;

                case "MN":
                    return taxprofile.Minnesota;

                case "MS":
                    return taxprofile.Mississippi;

                case "MO":
                    return taxprofile.Missouri;

                case "MT":
                    return taxprofile.Montana;

                case "NE":
                    return taxprofile.Nebraska;

                case "NV":
                    return taxprofile.Nevada;

                case "NH":
                    return taxprofile.NewHampshire;

                case "NJ":
                    return taxprofile.NewJersey;

                case "NM":
                    return taxprofile.NewMexico;

                case "NY":
                    return taxprofile.NewYork;

                case "NC":
                    return taxprofile.NorthCarolina;

                case "ND":
                    return taxprofile.NorthDakota;

                case "OH":
                    return taxprofile.Ohio;

                case "OK":
                    return taxprofile.Oklahoma;

                case "OR":
                    return taxprofile.Oregon;

                case "PA":
                    return taxprofile.Pennsylvania;

                case "RI":
                    return taxprofile.RhodeIsland;

                case "SC":
                    return taxprofile.SouthCarolina;

                case "SD":
                    return taxprofile.SouthDakota;

                case "TN":
                    return taxprofile.Tennessee;

                case "TX":
                    return taxprofile.Texas;

                case "UT":
                    return taxprofile.Utah;

                case "VT":
                    return taxprofile.Vermont;

                case "VA":
                    return taxprofile.Virginia;

                case "WA":
                    return taxprofile.Washington;

                case "WV":
                    return taxprofile.WestVirginia;

                case "WI":
                    return taxprofile.Wisconsin;

                case "WY":
                    return taxprofile.Wyoming;

                default:
                    return taxprofile.AllOther;
            }
        }

        /// <summary>
        /// Reads the company's nexus setting for a state; CalcSalesTaxUpdated compares the result
        /// only with 1.
        /// </summary>
        private int NexusStatus(string taxstate, NexusByStateItem nexusprofile)
        {
            // With no nexus record this returns -1, which CalcSalesTaxUpdated handles like any
            // value other than 1 and so reassigns the line's tax group.
            if (nexusprofile == null)
            {
                return -1;
            }

            switch (taxstate)
            {
                case "AL":
                    return nexusprofile.Alabama;

                case "AK":
                    return nexusprofile.Alaska;

                case "AZ":
                    return nexusprofile.Arizona;

                case "AR":
                    return nexusprofile.Arkansas;

                case "CA":
                    return nexusprofile.California;

                case "CO":
                    return nexusprofile.Colorado;

                case "CT":
                    return nexusprofile.Connecticut;

                case "DE":
                    return nexusprofile.Delaware;

                case "FL":
                    return nexusprofile.Florida;

                case "GA":
                    return nexusprofile.Georgia;

                case "HI":
                    return nexusprofile.Hawaii;

                case "ID":
                    return nexusprofile.Idaho;

                case "IL":
                    return nexusprofile.Illinois;

                case "IN":
                    return nexusprofile.Indiana;

                case "IA":
                    return nexusprofile.Iowa;

                case "KS":
                    return nexusprofile.Kansas;

                case "KY":
                    return nexusprofile.Kentucky;

                case "LA":
                    return nexusprofile.Louisiana;

                case "ME":
                    return nexusprofile.Maine;

                case "MD":
                    return nexusprofile.Maryland;

                case "MA":
                    return nexusprofile.Massachusetts;

                case "MI":
                    return nexusprofile.Michigan;

                case "MN":
                    return nexusprofile.Minnesota;

                case "MS":
                    return nexusprofile.Mississippi;

                case "MO":
                    return nexusprofile.Missouri;

                case "MT":
                    return nexusprofile.Montana;

                case "NE":
                    return nexusprofile.Nebraska;

                case "NV":
                    return nexusprofile.Nevada;

                case "NH":
                    return nexusprofile.NewHampshire;

                case "NJ":
                    return nexusprofile.NewJersey;

                case "NM":
                    return nexusprofile.NewMexico;

                case "NY":
                    return nexusprofile.NewYork;

                case "NC":
                    return nexusprofile.NorthCarolina;

                case "ND":
                    return nexusprofile.NorthDakota;

                case "OH":
                    return nexusprofile.Ohio;

                case "OK":
                    return nexusprofile.Oklahoma;

                case "OR":
                    return nexusprofile.Oregon;

                case "PA":
                    return nexusprofile.Pennsylvania;

                case "RI":
                    return nexusprofile.RhodeIsland;

                case "SC":
                    return nexusprofile.SouthCarolina;

                case "SD":
                    return nexusprofile.SouthDakota;

                case "TN":
                    return nexusprofile.Tennessee;

                case "TX":
                    return nexusprofile.Texas;

                case "UT":
                    return nexusprofile.Utah;

                case "VT":
                    return nexusprofile.Vermont;

                case "VA":
                    return nexusprofile.Virginia;

                case "WA":
                    return nexusprofile.Washington;

                case "WV":
                    return nexusprofile.WestVirginia;

                case "WI":
                    return nexusprofile.Wisconsin;

                case "WY":
                    return nexusprofile.Wyoming;

                default:
                    return nexusprofile.AllOther;
            }
        }

        /// <summary>
        /// Picks the tax engine for a location and state. A row for the exact state wins over the
        /// row with an empty state. The engine defaults to eTELLATIA for unknown calculator names,
        /// and userimsstaxstatus is reset to false first.
        /// </summary>
        public eTaxEngine DetermineTaxEngine(bool shipto, string taxstate, int locationid, ref bool userimsstaxstatus)
        {
            //Time to determine which tax engine to use.
            eTaxEngine retval = eTaxEngine.eTELLATIA;
            userimsstaxstatus = false;

            // The location's calculator rows are read fresh on every call; nothing is cached on
            // the instance.
            LocationPrefsTaxCalculatorItems list = LocationPrefsTaxCalculatorItems.GetLocationPrefsTaxCalculatorItems(locationid);
            LocationPrefsTaxCalculatorItem item = null;

            // Only the first row for the exact state is used; for example, with rows for "" and
            // "TX", the state "TX" picks the TX row and "OK" falls back to the "" row.
            foreach (LocationPrefsTaxCalculatorItem i in list)
            {
                if (i.StateAbbreviation == taxstate)
                {
                    item = i;
                    break;
                }
            }

            if (item == null)
            {
                // Second scan for the location-wide default row, used only when no row names the
                // state.
                foreach (LocationPrefsTaxCalculatorItem i in list)
                {
                    if (i.StateAbbreviation == string.Empty)
                    {
                        item = i;
                        break;
                    }
                }
            }

            // With neither a state row nor a default row, the built-in engine is used.
            if (item == null)
            {
                return retval;
            }

            //If Ship To - 
            if (shipto)
            {
                // item is set here, since a location with neither a state row nor a default row
                // has already returned above.
                string calc = item.ShipToSalesTaxCalculator;
                // Only the two exact names are recognised; any other text leaves the default
                // engine chosen above.
                switch (calc)
                {
                    case "TELLATIA":
                        retval = eTaxEngine.eTELLATIA;
                        break;

                    case "Tax Jar":
                        retval = eTaxEngine.eTaxJar;
                        break;
                }

                // The flag comes from the same row as the engine, so ship-to and non-ship-to sales
                // can differ in both settings.
                userimsstaxstatus = item.ShipToSalesUseTELLATIATaxableStatus;
            }
            //Else
            else
            {
                string calc = item.NonShipToSalesTaxCalculator;
                switch (calc)
                {
                    case "TELLATIA":
                        retval = eTaxEngine.eTELLATIA;
                        break;

                    case "Tax Jar":
                        retval = eTaxEngine.eTaxJar;
                        break;
                }

                userimsstaxstatus = item.NonShipToSalesUseTELLATIATaxableStatus;
            }

            return retval;
        }

        /// <summary>
        /// Decides whether a line is taxable on a ship-to sale, in a fixed order where the first
        /// decisive rule returns: customer state override, then the location's multi-state profile,
        /// then tax-group overrides. Parameters are taken by value, so none of the status changes
        /// made here reach the caller; as a side effect it overwrites _STG.
        /// </summary>
        public eTaxability DetermineTaxability(string taxstate, int locationid, int customerid, int lineitemtaxstatus, bool isdropship, int lineitemtaxgroup, int lineitemdropshiptaxgroup, eLineType lineitemtaxitemtype, int lineitemtaxitemid, int customertaxstatus, bool forcesalestax, int itemstatetaxprofileid)
        {
            // Any exception in the lookups, including a null _colSTG, ends the decision as
            // eTaxable.
            try
            {
                eTaxability retval = eTaxability.eTaxable;

                //First we need see if any of our many taxability rules are in play.

                //We'll start with customer overrides.
                CustomerStateTaxOverrideItem customertax = CustomerStateTaxOverrideItem.GetCustomerStateTaxOverrideItem(customerid, locationid);
                // For example, an override of 2 for the state maps the customer to status 3, which
                // the next check turns into eCustomerExempt.
                int taxcheck = ProfileTaxStatus(taxstate, customertax);
                // Values other than 0, 1, 2 and -1 fall through and keep the customer status
                // passed in.
                switch (taxcheck)
                {
                    case 0:
                        //Taxable.
                        customertaxstatus = 1;
                        break;

                    case 1:
                        //Not taxable.
                        customertaxstatus = 2;
                        break;

                    case 2:
                        //Exempt.
                        customertaxstatus = 3;
                        break;

                    case -1:
                        //No profile override.
                        break;
                }

                //Exempt customers are always exempt, end of story.
                if (customertaxstatus == 3)
                {
                    // The customer status passed in can also be 3 without any override, and the
                    // effect is the same early return.
                    retval = eTaxability.eCustomerExempt;
                    return retval;
                }

                //Next we check for multi-state tax rules based on the ship to state.
                MultiStateTaxProfileItems multistatelist = MultiStateTaxProfileItems.GetMultiStateTaxProfileItems(locationid);
                // Stays 0 when no profile in the location's list has the item's profile id, which
                // skips the state rules.
                int statetaxstatus = 0;
                // Profiles are matched by Id against itemstatetaxprofileid; only the first match
                // is used.
                foreach (MultiStateTaxProfileItem item in multistatelist)
                {
                    if (item.Id == itemstatetaxprofileid)
                    {
                        statetaxstatus = ProfileTaxStatus(taxstate, item);
                        break;
                    }
                }

                //Battle royal 1 - Taxable or Not taxable.
                switch (statetaxstatus)
                {
                    //Business location indifferent, we stay the same.
                    case 0:
                        break;

                    //Location rules say taxable regardless of item setting.
                    case 1:
                        lineitemtaxstatus = 1;
                        break;

                    //Location rules say non-taxable regardless of item setting.
                    case 2:
                        lineitemtaxstatus = 3;
                        break;

                    //Location rules say exempt take precedence over item setting.
                    case 3:
                        lineitemtaxstatus = 2;
                        break;
                }

                // Any nonzero state result decides here, before tax-group overrides are read. Per
                // the code's comments, 1 sets the item status to 1, 2 sets it to 3 and 3 sets it
                // to 2; the result is eItemNonTaxable only when IsTaxable rejects the pair and
                // ForceSalesTax is false.
                if (statetaxstatus != 0)
                {
                    if ((_ItemCustomerTax.IsTaxable(lineitemtaxstatus, customertaxstatus) == false)
                        && (forcesalestax == false))
                    {
                        retval = eTaxability.eItemNonTaxable;
                        return retval;
                    }
                    else
                    {
                        retval = eTaxability.eTaxable;
                        return retval;
                    }
                }

                //Although it seems odd here, we need to retrieve the proper tax group first.
                if (isdropship == false)
                {
                    // This lookup uses the group ids passed in, so the caller must pass the same
                    // drop-ship choice the later tax calculation will use.
                    this._STG = _colSTG.FindById(lineitemtaxgroup);
                }
                else
                {
                    this._STG = _colSTG.FindById(lineitemdropshiptaxgroup);
                }

                // With no matching group, overrides are skipped and the final check below decides
                // with the status unchanged.
                if (this._STG != null)
                {
                    // Overrides from every item in the group feed one status, so a later item's
                    // matching override replaces an earlier one's; this differs from CalcSalesTax,
                    // where each item keeps its own status.
                    foreach (STGITEM _stgitem in this._STG.STGItems)
                    {
                        //Next up are the item tax status' overriden by tax group overrides.
                        foreach (SalesTaxOverride sto in _stgitem.Overrides)
                        {
                            switch (sto.OverrideType)
                            {
                                case 0:
                                    //STG on USA STG, we need put it here.  Battle that lineitemtaxstatus
                                    if (lineitemtaxitemtype == eLineType.eItem)
                                    {
                                        if (sto.DetailSourceID == 1)
                                        {
                                            lineitemtaxstatus = sto.TaxStatus;
                                        }
                                    }
                                    else if (lineitemtaxitemtype == eLineType.eCoreCharge)
                                    {
                                        if (sto.DetailSourceID == 6)
                                        {
                                            lineitemtaxstatus = sto.TaxStatus;
                                        }
                                    }
                                    break;

                                case 1:
                                    //USA STG on Part
                                    if (lineitemtaxitemid == sto.DetailSourceID)
                                    {
                                        lineitemtaxstatus = sto.TaxStatus;
                                    }
                                    break;

                                case 2:
                                    //USA STG on MasterPart
                                    if (lineitemtaxitemid == sto.DetailSourceID)
                                    {
                                        lineitemtaxstatus = sto.TaxStatus;
                                    }
                                    break;
                            }
                        }
                    }

                    //Return at first final determination.
                    if ((_ItemCustomerTax.IsTaxable(lineitemtaxstatus, customertaxstatus) == false)
                        && (forcesalestax == false))
                    {
                        // A non-taxable result does not return here; it falls through to the final
                        // check, which repeats the same test and gives the same answer.
                        retval = eTaxability.eItemNonTaxable;
                    }
                    else
                    {
                        retval = eTaxability.eTaxable;
                        return retval;
                    }
                }

                //Figure out if we should be taxed or not.
                if ((_ItemCustomerTax.IsTaxable(lineitemtaxstatus, customertaxstatus) == false)
                    && (forcesalestax == false))
                {
                    retval = eTaxability.eItemNonTaxable;
                }
                else
                {
                    retval = eTaxability.eTaxable;
                }

                // eCustomerExempt is returned only by the early customer check; the tax-group
                // stage yields only eTaxable or eItemNonTaxable.
                return retval;
            }
            catch (Exception)
            {
                // The exception is discarded, so failures show up only as a taxable result.
                return eTaxability.eTaxable;
            }
        }

        /// <summary>
        /// Same two-pass, tax-on-tax calculation as CalcSalesTax, but taxability is decided by the
        /// caller: no overrides, customer type or IsTaxable checks are made here.
        /// </summary>
        public void CalcSalesTaxWithTaxability(DocumentSalesTaxPayableDetails details, ITaxableDetail lineitem, bool bDropShip, int iItemTaxability, int iCustomerTaxability, int customerType, int documentid, int invoicenumber, DateTime documentdate, int locationid, int companyid, int documenttype)
        {
            decimal totaltax = 0.0M;
            decimal totalBODStax = 0.0M;

            decimal tax = 0.0M;
            decimal BODStax = 0.0M;

            this.InitializeTaxEngine(companyid, locationid, documentdate);

            //We need to run through here twice since if this is a drop ship order and "tax on tax" is involved.
            //We'll come up with a different tax based off the taxable subtotal as represented in the "BODSSalesTaxSubtotal"
            //for the BODS tax.
            bool bTaxOnTax = false;
            decimal iSalesTaxSubTotalToUse = 0.0M;
            decimal iBODSSalesTaxSubTotalToUse = 0.0M;
            for (int ctr = 0; ctr < 2; ctr++)
            {
                if (bTaxOnTax)
                {
                    iSalesTaxSubTotalToUse = lineitem.Tax;
                    iBODSSalesTaxSubTotalToUse = lineitem.BODSTax;
                }
                //For Drop Ship, we use the tax group is of 0 -- this will assign the location's tax group.
                //If the tax group is different from 0, we're taxing as if it was a sale from the location being loaded.
                if (!bDropShip)
                {
                    this._STG = _colSTG.FindById(lineitem.TaxGroupId);
                }
                else
                {
                    this._STG = _colSTG.FindById(lineitem.DropShipTaxGroupId);
                }

                if (_STG == null)
                {
                    throw new Exception("Tax Group does not exist");  //We want to halt processing if a default tax group can't be found.
                    //One should ALWAYS exist.

                }

                //Ok now let's loop through all of the taxes in that tax group, applying each tax to the gross amount of the line item.
                foreach (STGITEM _stgitem in this._STG.STGItems)
                {
                    if ((_stgitem.TaxOnTax && bTaxOnTax) || ((!_stgitem.TaxOnTax) && (!bTaxOnTax)))
                    {
                        tax = 0.0M;
                        BODStax = 0.0M;

                        // Only an item status of exactly 1, or ForceSalesTax, produces tax;
                        // CalcSalesTaxUpdated passes 1 for eTaxable and 2 otherwise.
                        if ((iItemTaxability != 1)
                            && (lineitem.ForceSalesTax == false))
                        {
                            tax = 0.0M;
                            BODStax = 0.0M;

                            // The customer status is only recorded on the detail here; it does not
                            // influence the amount.
                            this.CreateSalesTaxPayableDetail(details, tax, _stgitem, lineitem, false, documentid, invoicenumber, documentdate, locationid, documenttype, lineitem.SalesTaxSubtotal, iCustomerTaxability, iItemTaxability, tax);
                        }
                        else
                        {
                            if (bTaxOnTax)
                            {
                                decimal realTax1 = 0.0M;
                                decimal realTax2 = 0.0M;
                                // The pass-two base is built as in CalcSalesTax: the subtotal plus
                                // the pass-one total read from lineitem.Tax.
                                tax = this.CalcSalesTaxPass(_stgitem, iItemTaxability, lineitem.SalesTaxSubtotal + iSalesTaxSubTotalToUse, lineitem.Quantity, out realTax1);
                                BODStax = this.CalcSalesTaxPass(_stgitem, iItemTaxability, lineitem.BODSSalesTaxSubtotal + iBODSSalesTaxSubTotalToUse, lineitem.BODSQuantity, out realTax2);
                                this.CreateSalesTaxPayableDetail(details, tax, _stgitem, lineitem, true, documentid, invoicenumber, documentdate, locationid, documenttype, lineitem.SalesTaxSubtotal + iSalesTaxSubTotalToUse, iCustomerTaxability, iItemTaxability, realTax1);
                            }
                            else
                            {
                                decimal realTax1 = 0.0M;
                                decimal realTax2 = 0.0M;

                                tax = this.CalcSalesTaxPass(_stgitem, iItemTaxability, lineitem.SalesTaxSubtotal, lineitem.Quantity, out realTax1);
                                BODStax = this.CalcSalesTaxPass(_stgitem, iItemTaxability, lineitem.BODSSalesTaxSubtotal, lineitem.BODSQuantity, out realTax2);
                                this.CreateSalesTaxPayableDetail(details, tax, _stgitem, lineitem, true, documentid, invoicenumber, documentdate, locationid, documenttype, lineitem.SalesTaxSubtotal, iCustomerTaxability, iItemTaxability, realTax1);
                            }
                        }

                        totalBODStax += BODStax;
                        totaltax += tax;
                    }
                }

                //We might need a second pass recalculating the tax if "tax on tax" is involved for the line item.
                //When we are in the second pass, the subtotals of the tax payable amounts we captured in the first pass are used.
                tax = lineitem.Tax = totaltax;
                BODStax = lineitem.BODSTax = totalBODStax;
                // Totals carry over into the second pass in the same way as CalcSalesTax, so
                // lineitem.Tax ends with both passes' sums.
                bTaxOnTax = true;
            }
        }


        /// <summary>
        /// Entry point that picks an engine, decides taxability and runs one of three calculations,
        /// then records NewTaxGroupID, NewTaxRate, NewTaxName and ChangeAllGroups for the caller.
        /// It may change lineitem.TaxGroupId on ship-to sales without nexus.
        /// </summary>
        public void CalcSalesTaxUpdated(DocumentSalesTaxPayableDetails details, ITaxableDetail lineitem, bool bDropShip, int taxStatusId, int customerType, int documentid, int invoicenumber, DateTime documentdate, int locationid, int companyid, int documenttype, bool shipto, string taxstate, int locationTaxGroupId, string zipcode, int customerid, int itemstatetaxprofileid)
        {
            //We'll have to determine if the taxstate is to be used or not.
            bool userimsstaxstatus = true;
            // taxstate must be non-null; upper-casing is needed because every state lookup matches
            // upper-case codes exactly.
            taxstate = taxstate.ToUpper();

            // userimsstaxstatus is overwritten by DetermineTaxEngine, which first resets it to
            // false, so its initial true has no effect.
            eTaxEngine taxengine = DetermineTaxEngine(shipto, taxstate, locationid, ref userimsstaxstatus);

            // Must run before DetermineTaxability and the calculations, since they read _colSTG
            // and _pdd.
            this.InitializeTaxEngine(companyid, locationid, documentdate);

            if (taxengine == eTaxEngine.eTELLATIA)
            {
                // Non-ship-to sales use the line's own group and CalcSalesTax's built-in
                // taxability rules; state profiles and nexus are not consulted.
                if (!shipto)
                {

                    this.CalcSalesTax(details, lineitem, bDropShip, taxStatusId, customerType, documentid, invoicenumber, documentdate, locationid, companyid, documenttype);

                    if (bDropShip)
                    {
                        // The reported group matches the one CalcSalesTax used, and
                        // ChangeAllGroups stays false because nothing was reassigned.
                        this._newTaxGroupID = lineitem.DropShipTaxGroupId;
                        this._changeAllGroups = false;
                        return;
                    }
                    else
                    {
                        this._newTaxGroupID = lineitem.TaxGroupId;
                        this._changeAllGroups = false;
                        return;
                    }
                }
                else
                {
                    //Next we need to determine if this item is taxable or not.
                    int iItemTaxatbility = lineitem.TaxStatusId;
                    // The customer status passed in as taxStatusId is evaluated here together with
                    // the state profile and the group overrides.
                    eTaxability taxability = DetermineTaxability(taxstate, locationid, customerid, lineitem.TaxStatusId, bDropShip, lineitem.TaxGroupId, lineitem.DropShipTaxGroupId, lineitem.TaxItemType, lineitem.TaxLineItemId, taxStatusId, lineitem.ForceSalesTax, itemstatetaxprofileid);


                    //Making the item status taxable when the line item was exempt caused problems with other modules: AR Close, AP
                    switch (taxability)
                    {
                        // Maps the decision to the item status CalcSalesTaxWithTaxability expects:
                        // 1 taxes, 2 does not. An exempt customer also gets customer status 3 on
                        // the recorded details.
                        case eTaxability.eCustomerExempt:
                            taxStatusId = 3;
                            iItemTaxatbility = 2;
                            break;
                        case eTaxability.eItemNonTaxable:

                            iItemTaxatbility = 2;
                            break;

                        case eTaxability.eTaxable:
                            iItemTaxatbility = (int)eTaxability.eTaxable;
                            break;
                    }

                    //Only here if we should be taxed based on the shiptostate.
                    NexusByStateItem nexusitem = NexusByStateItem.GetNexusByStateItem(companyid);
                    // The nexus record is read per call from the company, not the location.
                    int nexususe = NexusStatus(taxstate, nexusitem);

                    // With nexus 1 the line keeps its group, and the NewTax* fields keep whatever
                    // earlier calls left in them.
                    if (nexususe == 1)
                    {
                        CalcSalesTaxWithTaxability(details, lineitem, bDropShip, iItemTaxatbility, taxStatusId, customerType, documentid, invoicenumber, documentdate, locationid, companyid, documenttype);
                    }
                    else
                    {
                        // Without nexus the line is moved to the company's nexus group if one is
                        // set, otherwise to the location's group; for example, a nexus group of 0
                        // falls back to locationTaxGroupId.
                        if (nexusitem != null && nexusitem.SalesTaxGroupID != 0)
                        {
                            this._newTaxGroupID = lineitem.TaxGroupId = nexusitem.SalesTaxGroupID;
                            this._changeAllGroups = true;
                        }
                        else
                        {
                            this._newTaxGroupID = lineitem.TaxGroupId = locationTaxGroupId;
                            this._changeAllGroups = true;
                        }

                        // Runs after the reassignment, so a line that is not drop-shipped is taxed
                        // with the new TaxGroupId.
                        CalcSalesTaxWithTaxability(details, lineitem, bDropShip, iItemTaxatbility, taxStatusId, customerType, documentid, invoicenumber, documentdate, locationid, companyid, documenttype);
                    }
                }
            }
            else
            {
                // -1 keeps the final group-rate lookup from running, because it only runs for
                // positive ids.
                this._newTaxGroupID = -1; //Indicates not a regular Tax calc
                this._newTaxName = "Zip Code"; //Indicates not a regular Tax calc
                this._changeAllGroups = true; //Indicates not a regular Tax calc

                //Next we need to determine if this item is taxable or not.
                eTaxability taxability = DetermineTaxability(taxstate, locationid, customerid, lineitem.TaxStatusId, bDropShip, lineitem.TaxGroupId, lineitem.DropShipTaxGroupId, lineitem.TaxItemType, lineitem.TaxLineItemId, taxStatusId, lineitem.ForceSalesTax, itemstatetaxprofileid);

                // When the location's row does not ask for its own taxable status, the line is
                // treated as taxable whatever DetermineTaxability returned.
                int iItemTaxatbility = (int)eTaxability.eTaxable;

                if (userimsstaxstatus)
                {
                    //Making the item status taxable when the line item was exempt caused problems with other modules: AR Close, AP
                    switch (taxability)
                    {
                        case eTaxability.eTaxable:
                            iItemTaxatbility = (int)eTaxability.eTaxable;
                            break;

                        case eTaxability.eCustomerExempt:
                        case eTaxability.eItemNonTaxable:
                            iItemTaxatbility = 2;
                            break;
                    }
                }

                // The ZIP-code path sets lineitem.Tax and BODSTax itself and also overwrites
                // NewTaxRate with the combined ZIP rate.
                this.CalculateZipCode(details, lineitem, bDropShip, taxStatusId, documentid, invoicenumber, documentdate, locationid, companyid, documenttype, zipcode, taxstate, iItemTaxatbility);
            }

            //Update the new tax rate for the new tax rate as well...

            if ((!bDropShip) && (NewTaxGroupID > 0))
            {
                // Replaces NewTaxRate with the chosen group's Rate; drop-shipped lines and the ZIP
                // path keep the earlier value.
                this._STG = _colSTG.FindById(NewTaxGroupID);
                this._newTaxRate = _STG.Rate;
            }
        }

        /// <summary>
        /// Taxes a line with the rates of its five-digit ZIP code, writing four details in the
        /// order state, city, county, special, each under the state's agency. Unlike the group
        /// paths there is a single pass, with no tax-on-tax and no taxable limits.
        /// </summary>
        private void CalculateZipCode(DocumentSalesTaxPayableDetails details, ITaxableDetail lineitem, bool bDropShip, int taxStatusId, int documentid, int invoicenumber, DateTime documentdate, int locationid, int companyid, int documenttype, string zipcode, string taxstate, int iItemTaxability)
        {
            decimal totaltax = 0.0M;
            decimal totalBODStax = 0.0M;

            decimal tax = 0.0M;
            decimal BODStax = 0.0M;

            // The agency is found by the upper-case state code; without one the calculation stops
            // before any detail is added.
            ThirdPartySalesTaxStateItem agency = this.StateAgencies.FindByState(taxstate);
            if (agency == null)
            {
                throw new Exception("State Tax Agency does not exist");  //We want to halt processing if a state tax agency can't be found.
                //One should ALWAYS exist.
            }

            // Keeps the first five characters, so a ZIP+4 value works; a zipcode shorter than five
            // characters makes Substring throw.
            zipcode = zipcode.Substring(0, 5);
            SalesTaxZipCode salesTaxZipCode = SalesTaxZipCode.GetSalesTaxZipCode(zipcode);

            tax = 0.0M;
            BODStax = 0.0M;

            // The four rates come from one ZIP record and are used both for the combined rate and
            // for the four separate details.
            decimal stateTaxRate = salesTaxZipCode.StateRate;
            decimal countyTaxRate = salesTaxZipCode.EstimatedCountyRate;
            decimal cityTaxRate = salesTaxZipCode.EstimatedCityRate;
            decimal specialTaxRate = salesTaxZipCode.EstimatedSpecialRate;

            // For example, state 0.06, county 0.01, city 0.0025 and special 0.005 combine to
            // 0.0775.
            this._newTaxRate = stateTaxRate + countyTaxRate + cityTaxRate + specialTaxRate;

            this._newTaxName = "Zip Code";
            this._newTaxGroupID = -1; //Indicates not a regular Tax calc
            this._changeAllGroups = true; //Indicates not a regular Tax calc

            // Non-taxable lines still get all four details, each with zero tax and the subtotal
            // recorded as non-taxable sales.
            if ((iItemTaxability != 1) && (lineitem.ForceSalesTax == false))
            {
                tax = 0.0M;
                BODStax = 0.0M;

                this.CreateSalesTaxPayableDetailZipCode(details, tax, lineitem, false, documentid, invoicenumber, documentdate, locationid, documenttype, lineitem.SalesTaxSubtotal, taxStatusId, iItemTaxability, tax, stateTaxRate, salesTaxZipCode.State, agency.SupplierID, zipcode);
                this.CreateSalesTaxPayableDetailZipCode(details, tax, lineitem, false, documentid, invoicenumber, documentdate, locationid, documenttype, lineitem.SalesTaxSubtotal, taxStatusId, iItemTaxability, tax, cityTaxRate, salesTaxZipCode.TaxRegionName, agency.SupplierID, zipcode);
                this.CreateSalesTaxPayableDetailZipCode(details, tax, lineitem, false, documentid, invoicenumber, documentdate, locationid, documenttype, lineitem.SalesTaxSubtotal, taxStatusId, iItemTaxability, tax, countyTaxRate, "County for " + salesTaxZipCode.TaxRegionName, agency.SupplierID, zipcode);
                this.CreateSalesTaxPayableDetailZipCode(details, tax, lineitem, false, documentid, invoicenumber, documentdate, locationid, documenttype, lineitem.SalesTaxSubtotal, taxStatusId, iItemTaxability, tax, specialTaxRate, "Special for " + salesTaxZipCode.TaxRegionName, agency.SupplierID, zipcode);
            }
            else
            {
                // With the rates above and a subtotal of 200, the four details get state 12.00,
                // city 0.50, county 2.00 and special 1.00, for a line total of 15.50.
                decimal realTax1 = 0.0M;
                decimal realTax2 = 0.0M;
                //STATE
                tax = CalcSalesTaxPassZipCode(iItemTaxability, lineitem.SalesTaxSubtotal, lineitem.Quantity, stateTaxRate, out realTax1);
                BODStax = CalcSalesTaxPassZipCode(iItemTaxability, lineitem.BODSSalesTaxSubtotal, lineitem.BODSQuantity, stateTaxRate, out realTax2);

                // The rounded tax is passed as realTax, and CreateSalesTaxPayableDetailZipCode
                // decides taxability from bTaxable alone.
                this.CreateSalesTaxPayableDetailZipCode(details, tax, lineitem, true, documentid, invoicenumber, documentdate, locationid, documenttype, lineitem.SalesTaxSubtotal, taxStatusId, iItemTaxability, tax, stateTaxRate, salesTaxZipCode.State, agency.SupplierID, zipcode);

                totalBODStax += BODStax;
                totaltax += tax;

                //CITY
                tax = CalcSalesTaxPassZipCode(iItemTaxability, lineitem.SalesTaxSubtotal, lineitem.Quantity, cityTaxRate, out realTax1);
                BODStax = CalcSalesTaxPassZipCode(iItemTaxability, lineitem.BODSSalesTaxSubtotal, lineitem.BODSQuantity, cityTaxRate, out realTax2);

                this.CreateSalesTaxPayableDetailZipCode(details, tax, lineitem, true, documentid, invoicenumber, documentdate, locationid, documenttype, lineitem.SalesTaxSubtotal, taxStatusId, iItemTaxability, tax, cityTaxRate, salesTaxZipCode.TaxRegionName, agency.SupplierID, zipcode);

                totalBODStax += BODStax;
                totaltax += tax;

                //COUNTY
                tax = CalcSalesTaxPassZipCode(iItemTaxability, lineitem.SalesTaxSubtotal, lineitem.Quantity, countyTaxRate, out realTax1);
                BODStax = CalcSalesTaxPassZipCode(iItemTaxability, lineitem.BODSSalesTaxSubtotal, lineitem.BODSQuantity, countyTaxRate, out realTax2);

                this.CreateSalesTaxPayableDetailZipCode(details, tax, lineitem, true, documentid, invoicenumber, documentdate, locationid, documenttype, lineitem.SalesTaxSubtotal, taxStatusId, iItemTaxability, tax, countyTaxRate, "County for " + salesTaxZipCode.TaxRegionName, agency.SupplierID, zipcode);

                totalBODStax += BODStax;
                totaltax += tax;

                //SPECIAL
                tax = CalcSalesTaxPassZipCode(iItemTaxability, lineitem.SalesTaxSubtotal, lineitem.Quantity, specialTaxRate, out realTax1);
                BODStax = CalcSalesTaxPassZipCode(iItemTaxability, lineitem.BODSSalesTaxSubtotal, lineitem.BODSQuantity, specialTaxRate, out realTax2);

                this.CreateSalesTaxPayableDetailZipCode(details, tax, lineitem, true, documentid, invoicenumber, documentdate, locationid, documenttype, lineitem.SalesTaxSubtotal, taxStatusId, iItemTaxability, tax, specialTaxRate, "Special for " + salesTaxZipCode.TaxRegionName, agency.SupplierID, zipcode);

                totalBODStax += BODStax;
                totaltax += tax;
            }

            // These totals overwrite lineitem.Tax and BODSTax; there is no earlier pass to add to.
            tax = lineitem.Tax = totaltax;
            BODStax = lineitem.BODSTax = totalBODStax;
        }
        /// <summary>
        /// Flat rate on the whole subtotal, rounded to two decimals; the result depends only on
        /// subtotal and rate. For example, 199.99 x 0.0775 = 15.499225 is returned as 15.50, and
        /// realTax keeps the unrounded value.
        /// </summary>
        private decimal CalcSalesTaxPassZipCode(int iItemTaxability, decimal salesTaxSubtotal, decimal quantity, decimal taxrate, out decimal realTax)
        {
            decimal taxTotal = 0.0M;

            taxTotal = salesTaxSubtotal * taxrate;

            realTax = taxTotal;
            taxTotal = (decimal)SqlDecimal.Round(taxTotal, 2);
            return taxTotal;
        }
        /// <summary>
        /// ZIP-code counterpart of CreateSalesTaxPayableDetail: the rate, description and agency
        /// come from the caller instead of a group item, and no limit fields are set.
        /// </summary>
        private void CreateSalesTaxPayableDetailZipCode(DocumentSalesTaxPayableDetails details, decimal lTax, ITaxableDetail lineitem, bool bTaxable, int documentid, int invoicenumber, DateTime documentdate, int locationid, int documenttype, decimal taxableamount, int customersalestaxstatus, int itemsalestaxstatus, decimal realTax, decimal ziptaxrate, string ziptaxname, int salestaxagencyid, string taxzip)
        {
            DocumentSalesTaxPayableDetail sourceobj = details.AddNew();
            sourceobj.gSurrogateKey = lineitem.gSurrogateKey;
            sourceobj.SourceDocumentId = documentid;

            switch (documenttype)
            {
                case 8:
                    sourceobj.DocumentType = "Invoice";
                    break;

                case 23:
                    sourceobj.DocumentType = "WG Invoice";
                    break;

                case 14:
                    sourceobj.DocumentType = "Service Invoice";
                    break;

                case 28:
                    sourceobj.DocumentType = "Rental Invoice";
                    break;

                case 38:
                    sourceobj.DocumentType = "Lease Invoice";
                    break;

                default:
                    sourceobj.DocumentType = "Invoice";
                    break;
            }

            sourceobj.CustomerSalesTaxStatusId = customersalestaxstatus;
            sourceobj.ItemSalesTaxStatusId = itemsalestaxstatus;
            sourceobj.InvoiceId = invoicenumber;
            sourceobj.TaxgroupId = 0; //I have to do this for now since the back-end we didn't build this for "dynamic" tax groups
            sourceobj.TaxRate = ziptaxrate;
            sourceobj.LineAmount = lineitem.Amount;
            sourceobj.LineitemId = lineitem.TaxLineItemId;
            sourceobj.LocationId = locationid;
            sourceobj.SalestaxitemDescription = ziptaxname;
            sourceobj.SalestaxagencyId = salestaxagencyid;
            sourceobj.TaxGroupName = "Zip Code";
            DateTime dueDate = _pdd.SetDueDate(PaymentDueDates.DueDateTypes.SupplierID, sourceobj.SalestaxagencyId, documentdate);
            sourceobj.DueDateString = dueDate.ToShortDateString();
            sourceobj.SalestaxitemDescription = ziptaxname;
            // A zero-rate component on a taxable line is still recorded as taxable, with zero tax.
            if (bTaxable)
            {
                sourceobj.ItemCustomerTaxStatus = true;
                sourceobj.SalesTaxAmount = lTax;
                sourceobj.TaxableSales = taxableamount;
            }
            else
            {
                sourceobj.ItemCustomerTaxStatus = false;
                sourceobj.SalesTaxAmount = 0.0M;
                sourceobj.NonTaxableSales = taxableamount;
            }
        }
        /// <summary>
        /// Maps an upper-case two-letter state code to the agency name used as a supplier search
        /// filter; unknown codes return an empty string.
        /// </summary>
        private string ReturnStateAgencyName(string taxstate)
        {
            switch (taxstate)
            {
                case "AL":
                    return "STATE OF ALABAMA";

                case "AK":
                    return "STATE OF ALASKA";

                case "AZ":
                    return "STATE OF ARIZONA";

                case "AR":
                    return "STATE OF ARKANSAS";

                case "CA":
                    return "STATE OF CALIFORNIA";

                case "CO":
                    return "STATE OF COLORADO";

                case "CT":
                    return "STATE OF CONNECTICUT";

                case "DE":
                    return "STATE OF DELAWARE";

                case "FL":
                    return "STATE OF FLORIDA";

                case "GA":
                    return "STATE OF GEORGIA";

                case "HI":
                    return "STATE OF HAWAII";

                case "ID":
                    return "STATE OF IDAHO";

                case "IL":
                    return "STATE OF ILLINOIS";

                case "IN":
                    return "STATE OF INDIANA";

                case "IA":
                    return "STATE OF IOWA";

                case "KS":
                    return "STATE OF KANSAS";

                case "KY":
                    return "STATE OF KENTUCKY";

                case "LA":
                    return "STATE OF LOUISANA";

                case "ME":
                    return "STATE OF MAINE";

                case "MD":
                    return "STATE OF MARYLAND";

                case "MA":
                    return "STATE OF MASSACHUSETTS";

                case "MI":
                    return "STATE OF MICHIGAN";

                case "MN":
                    return "STATE OF MINNESOTA";

                case "MS":
                    return "STATE OF MISSISSIPPI";

                case "MO":
                    return "STATE OF MISSOURI";

                case "MT":
                    return "STATE OF MONTANA";

                case "NE":
                    return "STATE OF NEBRASKA";

                case "NV":
                    return "STATE OF NEVADA";

                case "NH":
                    return "STATE OF NEW HAMPSHIRE";

                case "NJ":
                    return "STATE OF NEW JERSEY";

                case "NM":
                    return "STATE OF NEW MEXICO";

                case "NY":
                    return "STATE OF NEW YORK";

                case "NC":
                    return "STATE OF NORTH CAROLINA";

                case "ND":
                    return "STATE OF NORTH DAKOTA";

                case "OH":
                    return "STATE OF OHIO";

                case "OK":
                    return "STATE OF OKLAHOMA";

                case "OR":
                    return "STATE OF OREGON";

                case "PA":
                    return "STATE OF PENNSYLVANIA";

                case "RI":
                    return "STATE OF RHODE ISLAND";

                case "SC":
                    return "STATE OF SOUTH CAROLINA";

                case "SD":
                    return "STATE OF SOUTH DAKOTA";

                case "TN":
                    return "STATE OF TENNESSEE";

                case "TX":
                    return "STATE OF TEXAS";

                case "UT":
                    return "STATE OF UTAH";

                case "VT":
                    return "STATE OF VERMONT";

                case "VA":
                    return "STATE OF VIRGINIA";

                case "WA":
                    return "STATE OF WASHINGTON";

                case "WV":
                    return "STATE OF WEST VIRGINIA";

                case "WI":
                    return "STATE OF WISCONSIN";

                case "WY":
                    return "STATE OF WYOMING";
            }

            return "";
        }

        /// <summary>
        /// Searches suppliers by the state's agency name, with the other filters left empty or 0.
        /// </summary>
        private Supplier GetSalesTaxAgency(string state, int enterpriseid, int companyid, int locationid)
        {
            SupplierList suppliers = SupplierList.GetDynamicSupplierList(enterpriseid, companyid, locationid, 0, String.Empty, String.Empty, ReturnStateAgencyName(state), "");
            // Only an exact single match is returned; no match or several matches give null.
            if (suppliers.Count == 1)
            {
                return suppliers[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Single-pass calculation of every group item on the plain subtotal, with the pass logic
        /// of CalcSalesTaxPass written inline. It does not call InitializeTaxEngine, so groups and
        /// due dates must already be set. It does not touch BODS amounts.
        /// </summary>
        public void CalcSalesTaxBySubtotal(DocumentSalesTaxPayableDetails details, ITaxableDetail lineitem, bool bDropShip, int taxStatusId, int customerType, int documentid, int invoicenumber, DateTime documentdate, int locationid, int companyid, int documenttype)
        {
            decimal totaltax = 0.0M;
            decimal tax = 0.0M;
            decimal realTax = 0.0M;
            //For Drop Ship, we use the tax group is of 0 -- this will assign the location's tax group.
            //If the tax group is different from 0, we're taxing as if it was a sale from the location being loaded.
            if (!bDropShip)
            {
                // The same drop-ship group choice as CalcSalesTax; a missing group throws before
                // any detail is added.
                this._STG = _colSTG.FindById(lineitem.TaxGroupId);
            }
            else
            {
                this._STG = _colSTG.FindById(lineitem.DropShipTaxGroupId);
            }

            if (_STG == null)
            {
                throw new Exception("Tax Group does not exist");  //We want to halt processing if a default tax group can't be found.
                //One should ALWAYS exist.
            }

            //Ok now let's loop through all of the taxes in that tax group, applying each tax to the gross amount of the line item.
            foreach (STGITEM _stgitem in this._STG.STGItems)
            {
                // Tax-on-tax items are handled here like any other item, on the plain subtotal.
                tax = 0.0M;
                int iItemTaxability = lineitem.TaxStatusId;

                //THIS IS WHERE I CAN DO THE STUFF I NEED TO DO FOR OVERRIDES
                foreach (SalesTaxOverride sto in _stgitem.Overrides)
                {
                    switch (sto.OverrideType)
                    {
                        case 0: //USA STG Item
                            if (lineitem.TaxItemType == eLineType.eItem)
                            {
                                if (sto.DetailSourceID == 1)
                                {
                                    iItemTaxability = sto.TaxStatus;
                                }
                            }
                            else if (lineitem.TaxItemType == eLineType.eCoreCharge)
                            {
                                if (sto.DetailSourceID == 6)
                                {
                                    iItemTaxability = sto.TaxStatus;
                                }
                            }
                            break;

                        case 1: //Part Override To USA STG Item
                            if (lineitem.TaxLineItemId == sto.DetailSourceID)
                            {
                                iItemTaxability = sto.TaxStatus;
                            }
                            break;

                        case 2: //MasterPart Override to USA STG Item
                            if (lineitem.TaxLineItemId == sto.DetailSourceID)
                            {
                                //Alright, we have what we need: the taxable state to use.
                                //Hint! I don't really even need the STGItem object here if I return a correct value.
                                iItemTaxability = sto.TaxStatus;
                            }
                            break;
                    }
                }

                // Untaxed when IsTaxable rejects the pair or either status is 3; ForceSalesTax is
                // not consulted on this path.
                if (this._ItemCustomerTax.IsTaxable(iItemTaxability, taxStatusId) == false || taxStatusId == 3 || customerType == 3)
                {
                    tax = 0.0M;
                    this.CreateSalesTaxPayableDetail(details, tax, _stgitem, lineitem, false, documentid, invoicenumber, documentdate, locationid, documenttype, lineitem.SalesTaxSubtotal, taxStatusId, iItemTaxability, tax);
                }
                else
                {
                    // Same limit rules and worked figures as CalcSalesTaxPass, applied to the
                    // line's own subtotal and quantity.
                    switch (_stgitem.LimitType)
                    {
                        case "by Invoice Line":
                            if (lineitem.SalesTaxSubtotal < 0)
                            {
                                //There is a credit
                                decimal lineTotal = lineitem.SalesTaxSubtotal * -1;
                                decimal taxAmount = 0;
                                if (lineTotal <= _stgitem.TaxableLimit)
                                {
                                    taxAmount = lineTotal * _stgitem.TaxRate;
                                }
                                else
                                {
                                    taxAmount = (_stgitem.TaxableLimit * _stgitem.TaxRate) + ((lineTotal - _stgitem.TaxableLimit) * _stgitem.RateAfterLimit);
                                }

                                tax = taxAmount * -1;
                            }
                            else
                            {
                                if (lineitem.SalesTaxSubtotal <= _stgitem.TaxableLimit)
                                {
                                    tax = lineitem.SalesTaxSubtotal * _stgitem.TaxRate;
                                }
                                else
                                {
                                    tax = (_stgitem.TaxableLimit * _stgitem.TaxRate) + ((lineitem.SalesTaxSubtotal - _stgitem.TaxableLimit) * _stgitem.RateAfterLimit);
                                }
                            }


                            break;

                        case "by Each Unit Sold":
                            // need to determine "simple" cost per unit: i.e., line item subtotal divided by the line item quantity
                            decimal unitPrice = 0.0M;
                            if (lineitem.Quantity != 0)
                            {
                                unitPrice = lineitem.SalesTaxSubtotal / lineitem.Quantity;
                            }
                            if (unitPrice < 0)
                            {
                                //There is a credit
                                decimal _unitPrice = unitPrice * -1;
                                decimal taxableAmount = 0;
                                if (_unitPrice <= _stgitem.TaxableLimit)
                                {
                                    taxableAmount = (_unitPrice * _stgitem.TaxRate) * lineitem.Quantity;
                                }
                                else
                                {
                                    taxableAmount = ((_stgitem.TaxableLimit * _stgitem.TaxRate) + ((_unitPrice - _stgitem.TaxableLimit) * _stgitem.RateAfterLimit)) * lineitem.Quantity;
                                }

                                tax = taxableAmount * -1;
                            }
                            else
                            {
                                if (unitPrice <= _stgitem.TaxableLimit)
                                {
                                    tax = (unitPrice * _stgitem.TaxRate) * lineitem.Quantity;
                                }
                                else
                                {
                                    tax = ((_stgitem.TaxableLimit * _stgitem.TaxRate) + ((unitPrice - _stgitem.TaxableLimit) * _stgitem.RateAfterLimit)) * lineitem.Quantity;
                                }
                            }

                            break;

                        case "by Invoice Total":
                        case "None":
                            tax = lineitem.SalesTaxSubtotal * _stgitem.TaxRate;
                            break;
                    }

                    // realTax is captured before rounding, so the detail's taxable flag follows
                    // the unrounded amount, as in the other group paths.
                    realTax = tax;
                    tax = (decimal)SqlDecimal.Round(tax, 2);
                    this.CreateSalesTaxPayableDetail(details, tax, _stgitem, lineitem, true, documentid, invoicenumber, documentdate, locationid, documenttype, lineitem.SalesTaxSubtotal, taxStatusId, iItemTaxability, realTax);
                }
                totaltax += tax;
            }

            // Overwrites lineitem.Tax with the sum of the rounded per-item amounts.
            tax = lineitem.Tax = totaltax;
        }

        /// <summary>
        /// Result of DetermineTaxability. CalcSalesTaxUpdated casts eTaxable to 1 as an item
        /// status, the value CalcSalesTaxWithTaxability and CalculateZipCode check for.
        /// </summary>
        public enum eTaxability
        {
            eTaxable = 1,
            eCustomerExempt = 2,
            eItemNonTaxable = 3,
        }

        /// <summary>
        /// Line kind used by type 0 overrides: eItem pairs with DetailSourceID 1 and eCoreCharge
        /// with 6, while eNA matches neither.
        /// </summary>
        public enum eLineType
        {
            eNA = 0,
            eItem = 1,
            eCoreCharge = 2,
        }

        /// <summary>
        /// Engine choice returned by DetermineTaxEngine; the first value is the default and leads
        /// to the tax-group calculations, while the second sends CalcSalesTaxUpdated to the
        /// ZIP-code calculation.
        /// </summary>
        public enum eTaxEngine
        {
            eTELLATIA = 1,
            eTaxJar = 2,
        }
    }
}
