namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// The revenue credit types of an accounting template, stored as the credit line's TypeEnum.
	/// </summary>
	public static class AccountingTemplateTypes
	{
		/// <summary> Category controlled (rental) revenue </summary>
		public const int Rental = 1;
		/// <summary> Special purpose revenue </summary>
		public const int SpecialPurpose = 2;
		/// <summary> Line of business revenue </summary>
		public const int LineOfBusiness = 3;
		/// <summary> Fleet revenue </summary>
		public const int Fleet = 4;
	}
}
