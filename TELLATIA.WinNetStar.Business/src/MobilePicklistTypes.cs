namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Used to indicate the type of picklist object.
    /// </summary>
    public enum MobilePicklistTypes
    {
        /// <summary>
        /// Item
        /// </summary>
        Item,
        /// <summary>
        /// ItemCount
        /// </summary>
        ItemCount,
        /// <summary>
        /// Wholegood
        /// </summary>
        Wholegood,
        /// <summary>
        /// WholegoodCount
        /// </summary>
        WholegoodCount,
    }
}
