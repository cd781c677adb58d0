namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// Public interface for NoteStatement types.  Use this instead of coding NoteStatement to keep decoupling.
	/// </summary>
	public interface INoteStatement : Csla.Core.IEditableBusinessObject, Csla.Core.IBusinessObject, Csla.Core.ISupportUndo, Csla.Core.IUndoableObject, Csla.Core.ITrackStatus, Csla.Core.INotifyBusy, Csla.Core.INotifyUnhandledAsyncException
	{
		/// <summary>INoteStatement.StatementID</summary>
		int StatementID { get; }
	}
}
