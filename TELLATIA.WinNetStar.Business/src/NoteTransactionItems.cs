/*
 * Loads the transaction lines of one loan into a read-only CSLA list through a single stored
 * procedure, and offers lookups over the loaded items. GetNoteTransactionItems sends the loan id
 * through the DataPortal to DataPortal_Fetch, which opens the connection and adds one
 * NoteTransactionItem for each row. The lookup methods build filtered and sorted views over the
 * list with CSLA's FilteredBindingList and SortedBindingList, and they return null or a default
 * value when nothing matches.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
	[Serializable()]
	public class NoteTransactionItems : ReadOnlyListBase<NoteTransactionItems, NoteTransactionItem>
	{
		/// <summary>
		/// Returns the item with the latest PostedDate among items whose TransactionDetailID is not
		/// 0; when none match, indexing the empty view throws and null is returned.
		/// </summary>
		public NoteTransactionItem GetMostRecentTransactionPosted()
		{
			try
			{
				FilteredBindingList<NoteTransactionItem> list = new FilteredBindingList<NoteTransactionItem>(this);
				list.FilterProvider = NoteTransactionFilter;
				// The empty filter value only needs to be non-null to get past
				// NoteTransactionFilter's null check; the provider ignores its content.
				list.ApplyFilter("", "");
				SortedBindingList<NoteTransactionItem> itemsList = new SortedBindingList<NoteTransactionItem>(list);
				itemsList.ApplySort("PostedDate", System.ComponentModel.ListSortDirection.Descending);

				return itemsList[0];
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Filter provider: an item is kept only when its TransactionDetailID is not 0; a null item
		/// or null filter is rejected.
		/// </summary>
		private bool NoteTransactionFilter(object item, object filter)
		{
			if (item == null || filter == null)
			{
				return false;
			}

			NoteTransactionItem myTransaction = (NoteTransactionItem)item;
			if (myTransaction.TransactionDetailID == 0)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Prefers the latest-posted item whose DocumentTypeID is 49; if there is none, it falls
		/// back to the first "Disbursement" line in list order, or to null when that is missing
		/// too.
		/// </summary>
		public NoteTransactionItem GetLastPayment()
		{
			NoteTransactionItem item = null;
			try
			{
				FilteredBindingList<NoteTransactionItem> list = new FilteredBindingList<NoteTransactionItem>(this);
				list.ApplyFilter("LineType", "Disbursement");
				item = list[0];
			}
			catch
			{
			}

			try
			{
				FilteredBindingList<NoteTransactionItem> list = new FilteredBindingList<NoteTransactionItem>(this);
				list.ApplyFilter("DocumentTypeID", 49);
				SortedBindingList<NoteTransactionItem> itemsList = new SortedBindingList<NoteTransactionItem>(list);
				itemsList.ApplySort("PostedDate", System.ComponentModel.ListSortDirection.Descending);
				return itemsList[0];
			}
			catch
			{
				return item;
			}
		}

		/// <summary>
		/// Highest PaymentID among "Deposit" lines; returns 1 when there are none or when the
		/// lookup fails.
		/// </summary>
		public int GetLastPaymentID()
		{
			int iPaymentID = 1;
			try
			{
				FilteredBindingList<NoteTransactionItem> list = new FilteredBindingList<NoteTransactionItem>(this);
				list.ApplyFilter("LineType", "Deposit");
				SortedBindingList<NoteTransactionItem> itemsList = new SortedBindingList<NoteTransactionItem>(list);
				itemsList.ApplySort("PaymentID", System.ComponentModel.ListSortDirection.Descending);
				iPaymentID = itemsList[0].PaymentID;
			}
			catch
			{
			}
			return iPaymentID;
		}

		/// <summary>
		/// First item in list order that matches both the payment number and the line type, or
		/// null.
		/// </summary>
		public NoteTransactionItem GetItem(int iPaymentNumber, string lineType)
		{
            foreach (NoteTransactionItem item in this)
			{
				if (item.PaymentNumber == iPaymentNumber & item.LineType == lineType)
				{
					return item;
				}
			}
			return null;
		}

		private NoteTransactionItems()
		{ /* require use of factory method */ }

		public static NoteTransactionItems GetNoteTransactionItems(int loanid)
		{
			return DataPortal.Fetch<NoteTransactionItems>(new FilterCriteria(loanid));
		}

		/// <summary>
		/// List-changed events are turned off and the read-only flag is lifted only while rows are
		/// added, then both are restored.
		/// </summary>
		private void DataPortal_Fetch(FilterCriteria criteria)
		{
			RaiseListChangedEvents = false;
			IsReadOnly = false;
			using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();
				ExecuteFetch(cn, criteria);
			}
			IsReadOnly = true;
			RaiseListChangedEvents = true;
		}

		private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
		{
			using (SqlCommand cm = cn.CreateCommand())
			{
				// A timeout of 0 makes the command wait with no time limit for the procedure.
				cm.CommandTimeout=0;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "GetNoteTransactionItems";
				cm.Parameters.AddWithValue("@LoanID", criteria.LoanID);
				using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
				{
					while (dr.Read())
					{
						this.Add(NoteTransactionItem.GetNoteTransactionItem(dr));
					}
				}
			}
		}

		/// <summary>
		/// Serializable so the criteria can cross the DataPortal to wherever the fetch runs.
		/// </summary>
		[Serializable()]
		private class FilterCriteria
		{
			public int LoanID;
			public FilterCriteria(int loanid) 
			{
				LoanID = loanid;
			}
		}
	}
}
