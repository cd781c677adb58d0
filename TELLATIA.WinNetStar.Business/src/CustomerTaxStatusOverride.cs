namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// This is used to determine how the tax group will apply at time of taxing.
	/// The values are Taxable, NonTaxable, and TaxExempt.    You can look at
	/// the CalculateInvoice method of the Invoice object for more details.
	/// </summary>
	public enum CustomerTaxStatusOverride
	{
		/// <summary>Taxable</summary>
		Taxable,
		/// <summary>NonTaxable</summary>
		NonTaxable,
		/// <summary>TaxExempt</summary>
		TaxExempt
	}
}
