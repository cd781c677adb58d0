namespace TELLATIA.WinNetStar.Business
{
    /// <summary> IToBeOrdered </summary>
    public interface IToBeOrdered
    {
        /// <summary> IToBeOrdered.TOBDocumentId </summary>
        int TOBDocumentId { get; }
        /// <summary> IToBeOrdered.TOBDocumentDetailId </summary>
        int TOBDocumentDetailId { get; }
        /// <summary> IToBeOrdered.TOBDocumentType </summary>
        int TOBDocumentType { get; }
    }
}
