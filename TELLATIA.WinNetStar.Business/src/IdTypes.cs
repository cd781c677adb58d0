namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// This enum is used in HBB.GetNextID and HBB.GetHighestID.
	/// </summary>
	public enum IDTypes
	{
		/// <summary> Indicates that the ID is for the CompanyID field </summary>
		CompanyID,
		/// <summary> Indicates that the ID is for the PaymentTermTypeID field </summary>
		PaymentTermTypeID
	}
}
