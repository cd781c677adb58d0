namespace TELLATIA.WinNetStar.Business
{
    /// <summary> IKComOrderUpdate </summary>
    public interface IKComOrderUpdate
    {
        /// <summary> IKComOrderUpdate.DealerId </summary>
        string DealerId { get; set; }
        /// <summary> IKComOrderUpdate.KComCustId </summary>
        string KComCustId { get; set; }
        /// <summary> IKComOrderUpdate.DBSCustId </summary>
        string DBSCustId { get; set; }
        /// <summary> IKComOrderUpdate.OrderNumber </summary>
        string OrderNumber { get; set; }
    }
}
