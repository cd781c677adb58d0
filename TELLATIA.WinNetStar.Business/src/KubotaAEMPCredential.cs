namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Relative paths for the AEMP telematics API, which are appended to a configured base address.
    /// A token from OAUTH must be obtained before calling the fleet endpoints.
    /// SINGLESNAPSHOTMAKEMODELSERIAL identifies a machine by make, model and serial instead of by
    /// PIN.
    /// </summary>
    public static class KubotaAEMPCredential
    {
        /// <summary>
        /// This oauthurl section pertains to the Authentication API.
        /// </summary>
        public const string OAUTH = "/oauth/token";

        /// <summary>
        /// This fleeturl section pertains to the XFleet API for fleet snapshot data from AEMP.
        /// </summary>
        public const string FLEETSNAPSHOT = "/XFleet";

        /// <summary>
        /// This singleurl section pertains to the Fleet API for single snapshot data from AEMP.
        /// </summary>
        public const string SINGLESNAPSHOTPIN = "/Fleet/Equipment";

        /// <summary>
        /// This makemodelserialurl section pertains to the Fleet API for single snapshot data from AEMP without the need to use part specific to PIN.
        /// </summary>
        public const string SINGLESNAPSHOTMAKEMODELSERIAL = "/Fleet/Equipment/MakeModelSerial/Kubota";
    }
}
