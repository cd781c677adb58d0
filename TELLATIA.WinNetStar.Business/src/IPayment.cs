namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// IPayment is used by the objects being passed around by PaymentManager.  It
	/// works the same as IProduct.
	/// </summary>
	public interface IPayment : Csla.Core.IEditableBusinessObject, Csla.Core.IBusinessObject, Csla.Core.ISupportUndo, Csla.Core.IUndoableObject, Csla.Core.ITrackStatus, Csla.Core.INotifyBusy, Csla.Core.INotifyUnhandledAsyncException
	{
		/// <summary>IPayment.DocumentId</summary>
		int DocumentID { get; }

		/// <summary>IPayment.PaymentId</summary>
		int PaymentID { get; }
	}
}
