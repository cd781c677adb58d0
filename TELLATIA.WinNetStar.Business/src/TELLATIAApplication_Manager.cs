namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// Application-wide codes.
	/// </summary>
	public static class TELLATIAApplication_Manager
	{
		/// <summary>
		/// The price level ids a document line is priced at (see ServiceDocumentDetail.SetPriceLevelLabor).
		/// </summary>
		public enum ePriceLevel
		{
			eCost = 1,
			eList = 2,
			eTrade = 3,
			eSpecial1 = 4,
			eSpecial2 = 5,
			eSpecial3 = 6,
			eWarranty = 7,
			eInternal = 8
		}
	}
}
