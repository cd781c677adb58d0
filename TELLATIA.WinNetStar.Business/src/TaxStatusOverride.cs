namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// This is used to determine how the tax group will apply at time of taxing.
	/// The values are None, Taxable, AlwaysTaxable, and NeverTaxable.    You can look at
	/// the CalculateInvoice method of the Invoice object for more details.
	/// </summary>
	public enum TaxStatusOverride
	{
		/// <summary>None</summary>
		None,
		/// <summary>Taxable</summary>
		Taxable,
		/// <summary>AlwaysTaxable</summary>
		AlwaysTaxable,
		/// <summary>NeverTaxable</summary>
		NeverTaxable
	}
}
