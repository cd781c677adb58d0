namespace TELLATIA.WinNetStar.Business
{
    /// <summary> IPricingCalculationParent </summary>
    public interface IPricingCalculationParent
    {
        /// <summary> IPricingCalculationParent.PricingCalculationParentID </summary>
        int PricingCalculationParentID { get; }
        /// <summary> IPricingCalculationParent.PricingCalculationParentType </summary>
        PricingCalculation.ePricingCalculationParentType PricingCalculationParentType { get; }
    }
}
