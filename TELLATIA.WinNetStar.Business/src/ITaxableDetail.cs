using System;
using TELLATIA.WinNetStar.Business;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Used in GenericSalesTaxCalculator.LoadTaxable.  It allows us to accept any class
    /// that contains line items to be taxed.
    /// </summary>
    public interface ITaxableDetail
    {
        /// <summary> ITaxableDetail.TaxLineItemId </summary>
        int TaxLineItemId { get; }
        /// <summary> ITaxableDetail.gSurrogateKey </summary>
        Guid gSurrogateKey { get; set; }
        /// <summary> ITaxableDetail.TaxGroupId </summary>
        int TaxGroupId { get; set; }
        /// <summary> ITaxableDetail.DropShipTaxGroupId </summary>
        int DropShipTaxGroupId { get; }
        /// <summary> ITaxableDetail.TaxStatusId </summary>
        int TaxStatusId { get; }
        /// <summary> ITaxableDetail.DropShipTaxStatusId </summary>
        int DropShipTaxStatusId { get; }
        /// <summary> ITaxableDetail.SalesTaxSubtotal </summary>
        decimal SalesTaxSubtotal { get; }
        /// <summary> ITaxableDetail.Quantity </summary>
        decimal Quantity { get; }
        /// <summary> ITaxableDetail.Amount </summary>
        decimal Amount { get; }
        /// <summary> ITaxableDetail.Tax </summary>
        decimal Tax { get; set; }
        /// <summary> ITaxableDetail.TaxItemType </summary>
        GenericSalesTaxCalculator.eLineType TaxItemType { get; }
        /// <summary> ITaxableDetail.BODSSalesTaxSubtotal </summary>
        decimal BODSSalesTaxSubtotal { get; }
        /// <summary> ITaxableDetail.BODSQuantity </summary>
        decimal BODSQuantity { get; }
        /// <summary> ITaxableDetail.BODSTax </summary>
        decimal BODSTax { get; set; }
        /// <summary> ITaxableDetail.ForceSalesTax </summary>
        bool ForceSalesTax { get; set; }
        /// <summary> ITaxableDetail.MultiStateTaxProfileID </summary>
        int MultiStateTaxProfileID { get; }
    }
}
