namespace TELLATIA.WinNetStar.Business
{
    /// <summary> IFarmPlanMasterDocument </summary>
    public interface IFarmPlanMasterDocument
    {
        /// <summary> IFarmPlanMasterDocument.AuthorizationNumber </summary>
        string AuthorizationNumber { get; set; }
        /// <summary> IFarmPlanMasterDocument.AccountNumber </summary>
        string AccountNumber { get; set; }
        /// <summary> IFarmPlanMasterDocument.RefID </summary>
        int RefID { get; set; }
        /// <summary> IFarmPlanMasterDocument.DBC </summary>
        string DBC { get; set; }
        /// <summary> IFarmPlanMasterDocument.CPN </summary>
        string CPN { get; set; }
        /// <summary> IFarmPlanMasterDocument.Amount </summary>
        decimal Amount { get; set; }
        /// <summary> IFarmPlanMasterDocument.CustomerID </summary>
        int CustomerID { get; }
    }
}
