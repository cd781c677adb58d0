using System;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// The kinds of entries the GenericLookup table holds.
	/// </summary>
	[Serializable]
	public class GenericLookupType
	{
		/// <summary>
		/// The LookupType number stored with each GenericItem row; the numbers are the table's own,
		/// so no code names them here.
		/// </summary>
		public enum LookupType
		{
		}

		private GenericLookupType()
		{ /* holds only the LookupType enum */ }
	}
}
