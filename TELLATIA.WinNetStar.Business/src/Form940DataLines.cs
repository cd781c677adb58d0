using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// Form940DataLines (read only list).<br/>
	/// This is a generated <see cref="Form940DataLines"/> business object.
	/// This class is child of <see cref="Form940Data"/> object.
	/// </summary>
	/// <remarks>
	/// The items of the collection are <see cref="Form940DataLine"/> objects.
	/// </remarks>
    [Serializable]
	public class Form940DataLines : ReadOnlyListBase<Form940DataLines, Form940DataLine>
	{
		#region Factory Methods

        internal static Form940DataLines GetForm940DataLines(SafeDataReader dr)
        {
            return new Form940DataLines(dr);
        }
		
        #endregion
		
		#region Constructor
		
        /// <summary>
		/// Initializes a new instance of the <see cref="Form940DataLines"/> class.
		/// </summary>
		/// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
		private Form940DataLines(SafeDataReader dr)
		{
			Fetch(dr);
		}
		
		#endregion
		
		#region Data Access
		
		/// <summary>
		/// Loads all <see cref="Form940DataLines"/> collection items from the given SafeDataReader.
		/// </summary>
		/// <param name="dr">The SafeDataReader to use.</param>
		private void Fetch(SafeDataReader dr)
		{
            // List-changed events are off while the rows are added, and the read-only flag is
            // lifted only for the duration of the load. Both are restored at the end, so binding
            // never sees partial or editable contents.
            RaiseListChangedEvents = false;
            IsReadOnly = false;
			// Takes every row left in the current result set. If the set is empty, the list stays
			// empty.
			while (dr.Read())
			{
				Add(Form940DataLine.GetForm940DataLine(dr));
			}
            IsReadOnly = true;
            RaiseListChangedEvents = true;
		}
		#endregion

		
	}
}
