namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// This interface is used by objects containing GenericNotebook collection.
	/// </summary>
	public interface INotebookContainer
	{
		/// <summary> INotebookContainer.NotebookParentId </summary>
		int NotebookParentId { get; }
	}
}
