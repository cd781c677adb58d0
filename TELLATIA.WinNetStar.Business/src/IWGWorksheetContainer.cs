namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// This interface is used by objects containing WG Worksheet collection.
	/// </summary>
	public interface IWGWorksheetContainer
	{
		/// <summary> IWGWorksheetContainer.WGWorksheetParentId </summary>
		int WGWorksheetParentId { get; }
	}
}
