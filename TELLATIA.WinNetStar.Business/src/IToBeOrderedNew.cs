namespace TELLATIA.WinNetStar.Business
{
    /// <summary> IToBeOrderedNew </summary>
    public interface IToBeOrderedNew
    {
        /// <summary> IToBeOrderedNew.TOBDocumentId </summary>
        int TOBDocumentId { get; }
        /// <summary> IToBeOrderedNew.TOBDocumentDetailId </summary>
        int TOBDocumentDetailId { get; }
        /// <summary> IToBeOrderedNew.TOBDocumentType </summary>
        int TOBDocumentType { get; }
    }
}
