namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Enumerations shared by the application's lists.
    /// </summary>
    public static class AppEnums
    {
        /// <summary>
        /// Which mobile picklists a list holds; handed to the stored procedure by name.
        /// </summary>
        public enum ListTypes
        {
        }
    }
}
