namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Vermeer functions
    /// </summary>
    public static class VermeerWebServiceURLS
    {
        /// <summary>
        /// relative url for parts inventory
        /// </summary>
        public const string PARTSINVENTORY = "/v1/parts_inventory";
        /// <summary>
        /// relative url for wholegoods inventory
        /// </summary>
        public const string WHOLEGOODINVENTORY = "/v1/wholegoods_inventory";
        /// <summary>
        /// relative url for retail sales for parts
        /// </summary>
        public const string RETAILSALES = "/v1/retail_sale";
    }
}
