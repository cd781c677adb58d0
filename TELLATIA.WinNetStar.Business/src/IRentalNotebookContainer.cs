namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// This interface is used by objects containing RentalDocumentDetailNote collection.
	/// </summary>
	public interface IRentalNotebookContainer
	{
		/// <summary> IRentalNotebookContainer.NotebookParentId </summary>
		int NotebookParentId { get; }
		/// <summary> IRentalNotebookContainer.NotebookParentType </summary>
		RentalDocumentDetailNote.eParentType NotebookParentType { get; }
	}
}
