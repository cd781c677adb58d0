namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// ICoreContainer is used by objects containing ProductCoreTemp collection.
	/// </summary>
	public interface ICoreContainer
	{
		/// <summary> ICoreContainer.CoreContainerParentId </summary>
		int CoreContainerParentId { get; }
		/// <summary> ICoreContainer.CoreContainerParentType </summary>
		ProductCoreTemp.eDocumentType CoreContainerParentType { get; }
	}
}
