/*
 * Declares an interface whose implementers expose a read-only integer PosdocumentId.
 */
namespace TELLATIA.WinNetStar.Business
{
    public interface IDeletedLinesParent
    {
        /// <summary> IDeletedLinesParent.PosdocumentId </summary>
        int PosdocumentId { get; }
    }
}
