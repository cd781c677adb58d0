namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// This is the credit type of the revenue account.
	/// If the value is BaseRate, OverageHours, or OverageMiles, then
	/// the Taxgroup2Id is used to calculate NSP's.  If the value is
	/// OverageOther, then Taxgroup1Id represents an "Other" revenue
	/// income, which is not taxable, except Misc taxable lines.
	/// </summary>
	public enum RentalAccountingRevenueCreditType
	{
		/// <summary>N/A</summary>
		NA,
		/// <summary>BaseRate</summary>
		BaseRate,
		/// <summary>OverageHours</summary>
		OverageHours,
		/// <summary>OverageMiles</summary>
		OverageMiles,
		/// <summary>OverageOther</summary>
		OverageOther
	}
}
