namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Base addresses for the asset and service-provider lookups by VIN. All three point at staging
    /// hosts, and callers append the VIN or customer id directly to the end of each string.
    /// </summary>
    public static class DecisivURL
    {
        /// <summary>
        /// This section accepts vin number to get the assets response that contains href link customers.
        /// </summary>
        public const string assetsURL = "https://global-assets.staging.decisivapps.com/api/v1/assets?filter[vin]=";

        /// <summary>
        /// This section uses the href link to get the customers polk_number, otherwise, known as DBSCustomerNumber.
        /// </summary>
        public const string ownerURL = "https://service-provider.staging.decisivapps.com/api/v1/assets?filter[vin]=";

        /// <summary>
        /// This section accepts the id parameter found in the Customers response from ownerURL to get the phone numbers of a customer.
        /// </summary>
        public const string additCustomerURL = "https://service-provider.staging.decisivapps.com/api/v1/customers/";
    }
}
