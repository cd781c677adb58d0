/*
 * Holds the operator child items of one rental document detail line as a CSLA child list. It is
 * built empty, or filled from an open data reader either in one pass or one row at a time. It is
 * saved inside the parent's SQL transaction: removed items are deleted first, then each remaining
 * item is inserted or updated against the parent detail.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// RentalDocumentDetailOperator
	/// </summary>
	[Serializable()]
	public class RentalDocumentDetailOperators : BusinessListBase<RentalDocumentDetailOperators, RentalDocumentDetailOperator>
	{
		#region collection of child

		/// <summary>
		/// Creates a new operator item and adds it to this list before returning it, so a caller of
		/// AddNew gets an item that is already in the collection.
		/// </summary>
		protected override object AddNewCore()
		{
			RentalDocumentDetailOperator rentaldocumentdetailoperator = RentalDocumentDetailOperator.NewRentalDocumentDetailOperator();
			Add(rentaldocumentdetailoperator);
			return rentaldocumentdetailoperator;
		}

		#endregion

		#region factory methods

		internal static RentalDocumentDetailOperators NewRentalDocumentDetailOperators()
		{
			return new RentalDocumentDetailOperators();
		}
		internal static RentalDocumentDetailOperators GetRentalDocumentDetailOperators(SafeDataReader dr)
		{
			return new RentalDocumentDetailOperators(dr);
		}
		private RentalDocumentDetailOperators()
		{
			MarkAsChild();
		}
		private RentalDocumentDetailOperators(SafeDataReader dr)
		{
			MarkAsChild();
			Fetch(dr);
		}

		#endregion

		#region factory methods

		/// <summary>
		/// Adds one item from the reader's current row without advancing the reader, so the caller
		/// drives the row loop, unlike Fetch.
		/// </summary>
		internal void AddOnFetch(SafeDataReader dr)
		{
			Add(RentalDocumentDetailOperator.GetRentalDocumentDetailOperator(dr));
		}

		#endregion

		#region data access

		private void Fetch(SafeDataReader dr)
		{
			// List-changed events are switched off while loading so bound controls are not
			// notified once per row.
			RaiseListChangedEvents = false;
			while (dr.Read())
			{
				Add(RentalDocumentDetailOperator.GetRentalDocumentDetailOperator(dr));
			}
			RaiseListChangedEvents = true;
		}
		internal void Update(SqlTransaction tr, RentalDocumentDetail parent)
		{
			RaiseListChangedEvents = false;
			// update (thus deleting) unused children
			foreach (RentalDocumentDetailOperator item in DeletedList)
			{
				item.DeleteSelf(tr);
			}
			// Cleared after the deletes so a later save of the same list does not try to delete
			// these items again.
			DeletedList.Clear();
			// add/update any current child objects
			foreach (RentalDocumentDetailOperator item in this)
			{
				if (item.IsNew)
				{
					item.Insert(tr, parent);
				}
				else
				{
					item.Update(tr, parent);
				}
			}
			RaiseListChangedEvents = true;
		}
		#endregion
	}
}
