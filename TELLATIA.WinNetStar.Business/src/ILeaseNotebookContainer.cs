namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// This interface is used by objects containing LeaseDocumentDetailNote collection.
	/// </summary>
	public interface ILeaseNotebookContainer
	{
		/// <summary> ILeaseNotebookContainer.NotebookParentId </summary>
		int NotebookParentId { get; }
		/// <summary> ILeaseNotebookContainer.NotebookParentType </summary>
		LeaseDocumentDetailNote.eParentType NotebookParentType { get; }
	}
}
