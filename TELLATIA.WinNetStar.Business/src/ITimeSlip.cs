namespace TELLATIA.WinNetStar.Business
{
	/// <summary>This interface is used by TimeSlip and POSTimeSlip in order for
	/// the object to provide data to ServiceSalesCommission.</summary>
	public interface ITimeSlip
	{
		/// <summary>ITimeSlip.Void.  Flag to indicate that the time slip is void.</summary>
		bool IsVoid { get; }
		/// <summary>ITimeSlip.EmployeeId</summary>
		int EmployeeID { get; }
		/// <summary>ITimeSlip.OpCodeId</summary>
		int OpCodeID { get; }
		/// <summary>ITimeSlip.ServiceIssueId.</summary>
		int ServiceIssueID { get; }
		/// <summary>ITimeSlip.TotalHours</summary>
		decimal TotalHours { get; }
		/// <summary>ITimeSlip.Id</summary>
		int Id { get; }
		/// <summary>ITimeSlip.OriginalEmployeeId</summary>
		int OriginalEmployeeId { get; }
		/// <summary>ITimeSlip.OriginalOpCodeId</summary>
		int OriginalOpcodeId { get; }
		/// <summary>ITimeSlip.OriginalComplaintId</summary>
		int OriginalComplaintId { get; }
		/// <summary>ITimeSlip.RepairOrderDocumentId</summary>
		int RepairOrderDocumentID { get; }
		/// <summary>ITimeSlip.ComplaintNumber</summary>
		int ComplaintNumber { get; }
	}
}
