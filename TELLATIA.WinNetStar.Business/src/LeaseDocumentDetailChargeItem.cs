/*
 * Represents one read-only charge line on a lease document detail, loaded from a data reader row,
 * and exposes it to the generic sales tax calculator through ITaxableDetail. The charge is fixed,
 * variable or percentage based, and ChargeType decides which branch Subtotal takes. A variable
 * charge multiplies one of six externally set VariableNDiff values by a rate. A percentage charge
 * sums the subtotals of the non-percentage charges that share its LeasedocumentdetailId, found
 * through the Parent list. The lookup list must therefore set Parent before a percentage Subtotal
 * is read. Subtotal and Total cache their latest computed values in _subtotal and _total.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

using Csla;
using Csla.Data;
using Csla.Security;
using static TELLATIA.WinNetStar.Business.GenericSalesTaxCalculator;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// LeaseDocumentDetailChargeItem (read only object).<br/>
    /// This is a generated base class of <see cref="LeaseDocumentDetailChargeItem"/> business object.
    /// </summary>
    [Serializable()]
    public class LeaseDocumentDetailChargeItem : ReadOnlyBase<LeaseDocumentDetailChargeItem>, ITaxableDetail
    {

        #region ITaxableDetail

        /// <summary>
        /// Loaded from the SalesTaxCode column in FetchObject and otherwise read-only.
        /// </summary>
        string _salesTaxCode = string.Empty;
        public string SalesTaxCode
        {
            get
            {
                return _salesTaxCode;
            }
        }

        /// <summary>
        /// Always reports false, and any value assigned to it is discarded.
        /// </summary>
        public bool ForceSalesTax
        {
            set { }
            get
            {
                return false;
            }
        }

        /// <summary>
        /// The checks run in the order percentage, fixed, then variable, so the first nonzero kind
        /// decides the result. Percentage and fixed charges count as one unit. A variable charge
        /// uses the VariableNDiff picked by ChargeVariableID, e.g. ID 3 with Variable3Diff 250
        /// gives 250. An ID outside 1 to 6, or a charge with all three amounts zero, yields 0.
        /// </summary>
        public decimal Quantity
        {
            get
            {
                if (ChargePercentage != 0)
                    return 1;
                if (ChargeFixedAmount != 0)
                    return 1;
                if (ChargeVariableAmount != 0)
                    switch (ChargeVariableID)
                    {
                        case 1:
                            return Variable1Diff;
                        case 2:
                            return Variable2Diff;
                        case 3:
                            return Variable3Diff;
                        case 4:
                            return Variable4Diff;
                        case 5:
                            return Variable5Diff;
                        case 6:
                            return Variable6Diff;
                    }
                return 0;
            }
        }

        /// <summary>
        /// Matches Quantity's precedence: a percentage charge prices its whole Subtotal at one
        /// unit, a fixed charge its fixed amount, and a variable charge its per-unit rate.
        /// Subtotal, by contrast, also subtracts ChargeVariableIncluded and applies the min and max
        /// limits.
        /// </summary>
        public decimal Price
        {
            get
            {
                if (ChargePercentage != 0)
                    return Subtotal;
                if (ChargeFixedAmount != 0)
                    return ChargeFixedAmount;
                if (ChargeVariableAmount != 0)
                    return ChargeVariableAmount;
                return 0;
            }
        }

        /// <summary>
        /// A fresh Guid per instance, generated at construction; it is not read from the data row,
        /// and callers may replace it.
        /// </summary>
        Guid _gSurrogateKey = Guid.NewGuid();
        public Guid gSurrogateKey
        {
            get
            {
                return _gSurrogateKey;
            }
            set
            {
                _gSurrogateKey = value;
            }
        }

        int _multiStateTaxProfileID;
        public int MultiStateTaxProfileID
        {
            get
            {
                return _multiStateTaxProfileID;
            }
        }

        /// <summary>
        /// Uses the charge row's primary key as the tax line identifier.
        /// </summary>
        public int TaxLineItemId
        {
            get
            {
                return _leasedocumentdetailchargeId;
            }
        }

        /// <summary>
        /// Writes through the TaxgroupId setter into _taxgroupId, so both properties always report
        /// the same group.
        /// </summary>
        public int TaxGroupId
        {
            get
            {
                return TaxgroupId;
            }
            set
            {
                TaxgroupId = value;
            }
        }

        /// <summary>
        /// Returns the same group and status as the non-drop-ship properties; a charge line keeps
        /// no separate drop-ship values.
        /// </summary>
        public int DropShipTaxGroupId
        {
            get
            {
                return TaxgroupId;
            }
        }

        public int TaxStatusId
        {
            get
            {
                return TaxstatusId;
            }
        }

        public int DropShipTaxStatusId
        {
            get
            {
                return TaxstatusId;
            }
        }

        /// <summary>
        /// SalesTaxSubtotal and Amount both return Subtotal, so reading either one recomputes the
        /// charge.
        /// </summary>
        public decimal SalesTaxSubtotal
        {
            get
            {
                return Subtotal;
            }
        }

        public decimal Amount
        {
            get
            {
                return Subtotal;
            }
        }

        public eLineType TaxItemType
        {
            get
            {
                return Business.GenericSalesTaxCalculator.eLineType.eItem;
            }
        }

        /// <summary>
        /// The BODS members report zero, and BODSTax ignores any value it is given.
        /// </summary>
        public decimal BODSSalesTaxSubtotal
        {
            get
            {
                return 0;
            }
        }

        public decimal BODSQuantity
        {
            get
            {
                return 0;
            }
        }

        public decimal BODSTax
        {
            get
            {
                return 0;
            }
            set { }
        }

        /// <summary>
        /// The six VariableNDiff values are not read by FetchObject; they stay 0 until a caller
        /// sets them, and only the one selected by ChargeVariableID affects Quantity and Subtotal.
        /// </summary>
        decimal _variable1diff;
        public decimal Variable1Diff
        {
            get
            {
                return _variable1diff;
            }
            set
            {
                _variable1diff = value;
            }
        }

        decimal _variable2diff;
        public decimal Variable2Diff
        {
            get
            {
                return _variable2diff;
            }
            set
            {
                _variable2diff = value;
            }
        }

        decimal _variable3diff;
        public decimal Variable3Diff
        {
            get
            {
                return _variable3diff;
            }
            set
            {
                _variable3diff = value;
            }
        }

        decimal _variable4diff;
        public decimal Variable4Diff
        {
            get
            {
                return _variable4diff;
            }
            set
            {
                _variable4diff = value;
            }
        }

        decimal _variable5diff;
        public decimal Variable5Diff
        {
            get
            {
                return _variable5diff;
            }
            set
            {
                _variable5diff = value;
            }
        }

        decimal _variable6diff;
        public decimal Variable6Diff
        {
            get
            {
                return _variable6diff;
            }
            set
            {
                _variable6diff = value;
            }
        }

        /// <summary>
        /// Held for the tax interface only; no code here reads it in a calculation.
        /// </summary>
        decimal _percentTotal;
        public decimal PercentTotal
        {
            get
            {
                return _percentTotal;
            }
            set
            {
                _percentTotal = value;
            }
        }
        #endregion ITaxableDetail

        #region Business Properties / Methods

        int _leasedocumentdetailchargeId;
        int _leasedocumentdetailId;
        int _leasechargeId;
        int _glaccountId;
        int _taxgroupId;
        int _taxstatusId;
        decimal _chargeFixedAmount;
        decimal _chargeVariableAmount;
        int _chargeVariableID;
        decimal _chargeVariableIncluded;
        decimal _chargeVariableMinAmount;
        decimal _chargeVariableMaxAmount;
        decimal _chargePercentage;
        decimal _chargePercentageMinAmount;
        decimal _chargePercentageMaxAmount;
        decimal _discount;
        decimal _subtotal;
        decimal _tax;
        decimal _total;
        decimal _preDiscountSubtotal;

        /// <summary>
        /// Marks the id as the primary key and identity field for data-binding designers.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int LeasedocumentdetailchargeId
        {
            // Each CanReadProperty call with true throws when the read is denied;
            // AddAuthorizationRules adds no rules of its own.
            get { CanReadProperty("LeasedocumentdetailchargeId", true); return _leasedocumentdetailchargeId; }
        }

        public int LeasedocumentdetailId
        {
            get { CanReadProperty("LeasedocumentdetailId", true); return _leasedocumentdetailId; }
        }

        public int LeasechargeId
        {
            get { CanReadProperty("LeasechargeId", true); return _leasechargeId; }

        }

        string _description = string.Empty;
        public string Description
        {
            get { CanReadProperty("Description", true); return _description; }

        }

        public int GlaccountId
        {
            get { CanReadProperty("GlaccountId", true); return _glaccountId; }
        }

        public int TaxgroupId
        {
            get { CanReadProperty("TaxgroupId", true); return _taxgroupId; }
            // The setter skips the authorization check and lets the tax calculator reassign the
            // group after load.
            set { _taxgroupId = value; }
        }

        public int TaxstatusId
        {
            get { CanReadProperty("TaxstatusId", true); return _taxstatusId; }
        }

        public decimal ChargeFixedAmount
        {
            get { CanReadProperty("ChargeFixedAmount", true); return _chargeFixedAmount; }

        }

        public decimal ChargeVariableAmount
        {
            get { CanReadProperty("ChargeVariableAmount", true); return _chargeVariableAmount; }

        }

        public int ChargeVariableID
        {
            get { CanReadProperty("ChargeVariableID", true); return _chargeVariableID; }

        }

        /// <summary>
        /// A nonzero variable amount wins over a nonzero percentage, and anything else counts as
        /// fixed, including a row whose amounts are all zero.
        /// </summary>
        public LeaseInvoiceMaster.eChargeType ChargeType
        {
            get
            {

                if (ChargeVariableAmount != 0)
                    return Business.LeaseInvoiceMaster.eChargeType.eVariable;
                else if (ChargePercentage != 0)
                    return Business.LeaseInvoiceMaster.eChargeType.ePercentage;
                else
                    return Business.LeaseInvoiceMaster.eChargeType.eFixed;
            }

        }

        string _chargeVariable = string.Empty;
        public string ChargeVariable
        {
            get { CanReadProperty("ChargeVariable", true); return _chargeVariable; }

        }

        public decimal ChargeVariableIncluded
        {
            get { CanReadProperty("ChargeVariableIncluded", true); return _chargeVariableIncluded; }

        }

        public decimal ChargeVariableMinAmount
        {
            get { CanReadProperty("ChargeVariableMinAmount", true); return _chargeVariableMinAmount; }

        }

        public decimal ChargeVariableMaxAmount
        {
            get { CanReadProperty("ChargeVariableMaxAmount", true); return _chargeVariableMaxAmount; }

        }

        public decimal ChargePercentage
        {
            get { CanReadProperty("ChargePercentage", true); return _chargePercentage; }

        }

        public decimal ChargePercentageMinAmount
        {
            get { CanReadProperty("ChargePercentageMinAmount", true); return _chargePercentageMinAmount; }

        }

        public decimal ChargePercentageMaxAmount
        {
            get { CanReadProperty("ChargePercentageMaxAmount", true); return _chargePercentageMaxAmount; }

        }
        string _lastModifiedBy = string.Empty;
        public string LastModifiedBy
        {
            get { CanReadProperty("LastModifiedBy", true); return _lastModifiedBy; }

        }

        /// <summary>
        /// Defaults to today, and FetchObject passes the default's EmptyIsMin setting on when it
        /// reads the column.
        /// </summary>
        SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);
        public DateTime LastModifiedDate
        {
            get { CanReadProperty("LastModifiedDate", true); return _lastModifiedDate.Date; }
        }

        public string LastModifiedDateString
        {
            get { CanReadProperty("LastModifiedDateString", true); return _lastModifiedDate.Text; }
        }

        public decimal Discount
        {
            get { CanReadProperty("Discount", true); return _discount; }

        }

        /// <summary>
        /// Computes the charge instead of returning the stored Subtotal column, and each read
        /// overwrites _subtotal with the new value.
        /// </summary>
        public decimal Subtotal
        {
            get
            {

                CanReadProperty("Subtotal", true);

                // Stays 0 for a variable charge whose ChargeVariableID is outside 1 to 6, so only
                // the minimum clamp below can change it.
                decimal amount = default(decimal);

                if (ChargeType == LeaseInvoiceMaster.eChargeType.eFixed)
                {
                    amount = ChargeFixedAmount;
                }
                else if (ChargeType == LeaseInvoiceMaster.eChargeType.eVariable)
                {
                    // Example: ID 2 with Variable2Diff 120, rate 0.05 and 1 included gives 120 ×
                    // 0.05 − 1 = 5.
                    switch (ChargeVariableID)
                    {
                        case 1:
                            amount = (Variable1Diff * ChargeVariableAmount) - ChargeVariableIncluded;
                            break;
                        case 2:
                            amount = (Variable2Diff * ChargeVariableAmount) - ChargeVariableIncluded;
                            break;
                        case 3:
                            amount = (Variable3Diff * ChargeVariableAmount) - ChargeVariableIncluded;
                            break;
                        case 4:
                            amount = (Variable4Diff * ChargeVariableAmount) - ChargeVariableIncluded;
                            break;
                        case 5:
                            amount = (Variable5Diff * ChargeVariableAmount) - ChargeVariableIncluded;
                            break;
                        case 6:
                            amount = (Variable6Diff * ChargeVariableAmount) - ChargeVariableIncluded;
                            break;
                    }
                    // A limit of 0 or less turns that bound off. The minimum is applied after the
                    // maximum, so it wins when the minimum exceeds the maximum. Example: 5 with a
                    // maximum of 4 becomes 4.
                    if (amount > ChargeVariableMaxAmount && ChargeVariableMaxAmount > 0) {
                        amount = ChargeVariableMaxAmount;
                    }
                    if (amount < ChargeVariableMinAmount && ChargeVariableMinAmount > 0) {
                        amount = ChargeVariableMinAmount;
                    }
                }
                else if (ChargeType == LeaseInvoiceMaster.eChargeType.ePercentage)
                {
                    // Sums the charges this percentage applies to.
                    decimal ratedCharges = decimal.Zero;
                    // Requires Parent to be set, which the lookup factory does after fetching.
                    foreach (LeaseDocumentDetailChargeItem charge in Parent)
                    {
                        // Only non-percentage charges on the same detail line are counted, so this
                        // charge and any other percentage charge are skipped and no percentage
                        // subtotal calls another.
                        if (charge.ChargePercentage == decimal.Zero
                              && charge.LeasedocumentdetailId == this.LeasedocumentdetailId)
                            ratedCharges += charge.Subtotal;
                    }
                 
                    // ChargePercentage is a whole-number percent: rated charges of 200 at 5 give
                    // 200 × 0.05 = 10.
                    decimal calcAmnt = ratedCharges * (ChargePercentage * 0.01M);
                    // A zero limit is ignored, and the minimum is tested first. Example: 10 with a
                    // minimum of 15 becomes 15; otherwise 10 above a maximum of 8 becomes 8.
                    if (calcAmnt < ChargePercentageMinAmount && ChargePercentageMinAmount != decimal.Zero)
                    {
                        amount = ChargePercentageMinAmount;
                    }else if (calcAmnt > ChargePercentageMaxAmount && ChargePercentageMaxAmount != decimal.Zero)
                    {
                        amount = ChargePercentageMaxAmount;
                    }
                    else
                    {
                        amount = calcAmnt;
                    }
                }

                // Rounds to two decimal places and caches the result in _subtotal as it returns.
                return _subtotal = System.Data.SqlTypes.SqlDecimal.Round(amount, 2).Value;

            }

        }

        public decimal Tax
        {
            // The raw assigned tax is stored unrounded and rounded to two places only when read.
            get { CanReadProperty("Tax", true); return (decimal)System.Data.SqlTypes.SqlDecimal.Round(_tax, 2); }
            set
            {
                _tax = value;
            }
        }

        public decimal Total
        {
            // Recomputes Subtotal on each read, adds the rounded Tax and caches the sum in _total.
            get { CanReadProperty("Total", true); return _total = (Subtotal + Tax); }

        }

        /// <summary>
        /// Back reference to the owning lookup list; percentage subtotals depend on it, and it is
        /// null until the lookup assigns it.
        /// </summary>
        public LeaseDocumentDetailChargeLookup Parent;

        #region Factory Methods

        /// <summary>
        /// The only way to create an item; it reads the reader's current row, so the caller must
        /// already have called Read.
        /// </summary>
        internal static LeaseDocumentDetailChargeItem GetLeaseDocumentDetailChargeItem(SafeDataReader dr)
        {
            return new LeaseDocumentDetailChargeItem(dr);
        }


        private LeaseDocumentDetailChargeItem(SafeDataReader dr)
        {
            Fetch(dr);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// FetchObject copies the columns, and FetchChildren loads nothing.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            // Value properties
            _leasedocumentdetailchargeId = dr.GetInt32("LeaseDocumentDetailCharge_ID");
            _leasedocumentdetailId = dr.GetInt32("LeaseDocumentDetail_ID");
            _leasechargeId = dr.GetInt32("LeaseCharge_ID");
            _description = dr.GetString("Description");
            _glaccountId = dr.GetInt32("GLAccount_ID");
            _taxgroupId = dr.GetInt32("TaxGroup_ID");
            _taxstatusId = dr.GetInt32("TaxStatus_ID");
            _chargeFixedAmount = dr.GetDecimal("ChargeFixedAmount");
            _chargeVariableAmount = dr.GetDecimal("ChargeVariableAmount");
            _chargeVariable = dr.GetString("ChargeVariable");
            _chargeVariableID = dr.GetInt32("ChargeVariableID");
            _chargeVariableIncluded = dr.GetDecimal("ChargeVariableIncluded");
            _chargeVariableMinAmount = dr.GetDecimal("ChargeVariableMinAmount");
            _chargeVariableMaxAmount = dr.GetDecimal("ChargeVariableMaxAmount");
            _chargePercentage = dr.GetDecimal("ChargePercentage");
            _chargePercentageMinAmount = dr.GetDecimal("ChargePercentageMinAmount");
            _chargePercentageMaxAmount = dr.GetDecimal("ChargePercentageMaxAmount");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // A null date column becomes an empty SmartDate, treated as either min or max
            // according to the default's EmptyIsMin.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            _discount = dr.GetDecimal("Discount");
            // The stored subtotal and total are loaded, but the Subtotal and Total getters
            // recompute them and overwrite these fields.
            _subtotal = dr.GetDecimal("Subtotal");
            _tax = dr.GetDecimal("Tax");
            _total = dr.GetDecimal("Total");
            _preDiscountSubtotal = dr.GetDecimal("PreDiscountSubtotal");
            _multiStateTaxProfileID = dr.GetInt32("MultiStateTaxProfileID");
            _salesTaxCode = dr.GetString("SalesTaxCode");
        }

        

        private void FetchChildren(SafeDataReader dr)
        {
        }

        #endregion

        /// <summary>
        /// CSLA uses this id for the object's equality and hash code.
        /// </summary>
        protected override object GetIdValue()
        {
            return _leasedocumentdetailchargeId;
        }

        /// <summary>
        /// Registers no rules.
        /// </summary>
        protected override void AddAuthorizationRules()
        {

        }
        #endregion
    }
}
