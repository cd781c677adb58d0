namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// The price levels of a product, by the level number its ProductPricingValue carries.
    /// </summary>
    public enum ProductPricingType
    {
        OrderCost = 1,
        List = 2,
        Trade = 3,
        Special1 = 4,
        Special2 = 5,
        Special3 = 6
    }
}
