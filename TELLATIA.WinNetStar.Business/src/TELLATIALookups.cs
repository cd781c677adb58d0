namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// Fixed lookup values stored by id in the database.
	/// </summary>
	public static class TELLATIALookups
	{
		/// <summary>
		/// The tasks a technician's time slip is booked to; new time slips start on RepairOrder (1).
		/// </summary>
		public enum ServiceTechnicianTasks
		{
			RepairOrder = 1
		}
	}
}
