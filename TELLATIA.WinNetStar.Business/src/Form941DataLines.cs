using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// Form941DataLines (read only list).<br/>
	/// This is a generated <see cref="Form941DataLines"/> business object.
	/// This class is child of <see cref="Form941Data"/> object.
	/// </summary>
	/// <remarks>
	/// The items of the collection are <see cref="Form941DataLine"/> objects.
	/// </remarks>
    [Serializable]
	public class Form941DataLines : ReadOnlyListBase<Form941DataLines, Form941DataLine>
	{
		#region Factory Methods

        internal static Form941DataLines GetForm941DataLines(SafeDataReader dr)
        {
            return new Form941DataLines(dr);
        }
		
        #endregion
		
		#region Constructor
		
        /// <summary>
		/// Initializes a new instance of the <see cref="Form941DataLines"/> class.
		/// </summary>
		/// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
		private Form941DataLines(SafeDataReader dr)
		{
			Fetch(dr);
		}
		
		#endregion
		
		#region Data Access
		
		/// <summary>
		/// Loads all <see cref="Form941DataLines"/> collection items from the given SafeDataReader.
		/// </summary>
		/// <param name="dr">The SafeDataReader to use.</param>
		private void Fetch(SafeDataReader dr)
		{
            // List-changed events are off while the rows are added, and the read-only flag is
            // lifted only for the duration of the load. Both are restored at the end, so callers
            // never see a partial or editable list.
            RaiseListChangedEvents = false;
            IsReadOnly = false;
			// Reads every remaining row of the current result set. An empty set gives an empty
			// list.
			while (dr.Read())
			{
				Add(Form941DataLine.GetForm941DataLine(dr));
			}
            IsReadOnly = true;
            RaiseListChangedEvents = true;
		}
		#endregion

		
	}
}
