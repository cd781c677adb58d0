namespace TELLATIA.WinNetStar.Business
{
    /// <summary> IKComPayment </summary>
    public interface IKComPayment
    {
        /// <summary> IKComPayment.PaymentMethod </summary>
        string PaymentMethod { get; set; }
        /// <summary> IKComPayment.TransactionCode </summary>
        string TransactionCode { get; set; }
        /// <summary> IKComPayment.AuthorizationNumber </summary>
        string AuthorizationNumber { get; set; }
        /// <summary> <see cref="GatewayStore.Notes"/> </summary>
        string GatewayNotes { get; set; }
        /// <summary> Value from <see cref="Store1.Notes12"/></summary>
        string Provider { get; set; }
    }
}
