namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// The system areas a document lock is taken for; the value is sent as the lock's document type.
	/// </summary>
	public enum SystemSubject
	{
		/// <summary> Service repair orders and time slips </summary>
		eServiceManagement = 1
	}
}
