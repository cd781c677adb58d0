namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Securitytoken session for Kubota Warranty
    /// </summary>
    public static class KubotaWarrantyCredential
    {
        /// <summary>
        /// relative url for oauth
        /// </summary>
        public const string OAUTH = "/services/oauth2/token";
        /// <summary>
        /// relative url for Modelcode
        /// </summary>
        public const string MODELCODE = "/services/apexrest/DBS_Model_Search_Sync/";
        /// <summary>
        /// relative url for inventorydetail
        /// </summary>
        public const string INVENTORYDETAIL = "/services/apexrest/DBS_GetInventoryDetails_Rest/";
        /// <summary>
        /// relative url for new draft claim
        /// </summary>
        public const string DRAFTCLAIM = "/services/apexrest/DBS_Generate_Draft_Claims_Sync/";
        /// <summary>
        /// relative url for sending draft file attachment
        /// </summary>
        public const string ATTACHMENT = "/services/apexrest/UploadFileAttachmentsRest/";
    }
}
