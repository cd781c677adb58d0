namespace TELLATIA.WinNetStar.Business
{
    /// <summary> IFarmPlanLineItem </summary>
    public interface IFarmPlanLineItem
    {
        /// <summary> IFarmPlanLineItem.Description </summary>
        string Description { get; }
        /// <summary> IFarmPlanLineItem.ManufactureName </summary>
        string ManufactureName { get; }
        /// <summary> IFarmPlanLineItem.MfgPartNumber </summary>
        string MfgPartNumber { get; }
        /// <summary> IFarmPlanLineItem.NumberOfUnits </summary>
        decimal NumberOfUnits { get; }
        /// <summary> IFarmPlanLineItem.UnitOfMeasure </summary>
        string UnitOfMeasure { get; }
        /// <summary> IFarmPlanLineItem.UnitPrice </summary>
        decimal UnitPrice { get; }
        /// <summary> IFarmPlanLineItem.PricingUnitOfMeasure </summary>
        string PricingUnitOfMeasure { get; }
        /// <summary> IFarmPlanLineItem.SkuNumber </summary>
        string SkuNumber { get; }
        /// <summary> IFarmPlanLineItem.UPC </summary>
        string UPC { get; }
        /// <summary> IFarmPlanLineItem.LineItemTotal </summary>
        decimal LineItemTotal { get; }
        /// <summary> IFarmPlanLineItem.Tax </summary>
        decimal Tax { get; }
        /// <summary> IFarmPlanLineItem.LineItemType </summary>
        int LineItemType { get; }
    }
}
