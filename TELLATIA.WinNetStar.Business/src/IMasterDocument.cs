namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// Public interface for MasterDocument types.  Use this instead of coding MasterDocument to keep decoupling.
	/// </summary>
	public interface IMasterDocument : Csla.Core.IEditableBusinessObject, Csla.Core.IBusinessObject, Csla.Core.ISupportUndo, Csla.Core.IUndoableObject, Csla.Core.ITrackStatus, Csla.Core.INotifyBusy, Csla.Core.INotifyUnhandledAsyncException
	{
		/// <summary>IMasterDocument.DocumentId</summary>
		int DocumentID { get; }
		/// <summary>IMasterDocument.IsTemplate</summary>
		bool IsTemplate { get; set; }
		/// <summary>IMasterDocument.OutOfBalance</summary>
		bool OutOfBalance { get; }
		/// <summary>IMasterDocument.LocationID</summary>
		int LocationID { get; set; }
	}
}
