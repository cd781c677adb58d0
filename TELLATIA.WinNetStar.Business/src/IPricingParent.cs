namespace TELLATIA.WinNetStar.Business
{
    /// <summary> IPricingParent </summary>
    public interface IPricingParent
    {
        /// <summary> IPricingParent.CostPCore </summary>
        decimal CostPCore { get; }
        /// <summary> IPricingParent.CostTotal </summary>
        decimal CostTotal { get; }
        /// <summary> IPricingParent.CostSCore </summary>
        decimal CostSCore { get; }
        /// <summary> IPricingParent.TradePCore </summary>
        decimal TradePCore { get; }
        /// <summary> IPricingParent.TradeTotal </summary>
        decimal TradeTotal { get; }
        /// <summary> IPricingParent.TradeSCore </summary>
        decimal TradeSCore { get; }
        /// <summary> IPricingParent.ListPCore </summary>
        decimal ListPCore { get; }
        /// <summary> IPricingParent.ListTotal </summary>
        decimal ListTotal { get; }
        /// <summary> IPricingParent.ListSCore </summary>
        decimal ListSCore { get; }
        /// <summary> IPricingParent.Special1PCore </summary>
        decimal Special1PCore { get; }
        /// <summary> IPricingParent.Special1Total </summary>
        decimal Special1Total { get; }
        /// <summary> IPricingParent.Special1SCore </summary>
        decimal Special1SCore { get; }
        /// <summary> IPricingParent.Special2PCore </summary>
        decimal Special2PCore { get; }
        /// <summary> IPricingParent.Special2Total </summary>
        decimal Special2Total { get; }
        /// <summary> IPricingParent.Special2SCore </summary>
        decimal Special2SCore { get; }
        /// <summary> IPricingParent.Special3PCore </summary>
        decimal Special3PCore { get; }
        /// <summary> IPricingParent.Special3Total </summary>
        decimal Special3Total { get; }
        /// <summary> IPricingParent.Special3SCore </summary>
        decimal Special3SCore { get; }
    }
}
