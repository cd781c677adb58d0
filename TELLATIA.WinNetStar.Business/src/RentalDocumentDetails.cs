/*
 * Holds a rental document's detail rows as a CSLA child list. Rows are loaded from a data reader,
 * found by link Guid or numeric id, wired to a change callback, and saved inside the parent's SQL
 * transaction. Fetch and Update switch list-change events off while they work and back on at the
 * end.
 */
using System;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
	[Serializable()]
	public class RentalDocumentDetails : Csla.BusinessListBase<RentalDocumentDetails, RentalDocumentDetail>
	{
		private RentalMaster.Del _listChanged;

		public RentalDocumentDetail GetByKey(Guid key)
		{
			// Returns the first row whose LinkId matches, or null if none does.
			foreach (RentalDocumentDetail r in this)
			{
				if (r.LinkId == key)
					return r;
			}
			return null;
		}

		public void HookupList(RentalMaster.Del listchanged)
		{
			_listChanged = listchanged;
			// The same delegate also goes to each current item's Rates and Usage lists, so one
			// handler hears changes at every level.
			ListChanged += new System.ComponentModel.ListChangedEventHandler(_listChanged);
			foreach (RentalDocumentDetail item in this)
			{
				item.Rates.HookupList(_listChanged);
				item.Usage.HookupList(_listChanged);
			}
		}
		protected override object AddNewCore()
		{
			RentalDocumentDetail item = RentalDocumentDetail.NewRentalDocumentDetail();
			this.Add(item);
			return item;
		}

		#region Factory Methods

		internal static RentalDocumentDetails NewRentalDocumentDetails()
		{

			return new RentalDocumentDetails();
		}

		internal static RentalDocumentDetails GetRentalDocumentDetails(Csla.Data.SafeDataReader dr)
		{

			return new RentalDocumentDetails(dr);
		}

		private RentalDocumentDetails()
		{
			// Marked as child, so the list is saved only through its parent's Update call.
			MarkAsChild();
		}


		private RentalDocumentDetails(Csla.Data.SafeDataReader dr)
		{
			MarkAsChild();
			Fetch(dr);
		}

		#endregion

		public RentalDocumentDetail FindById(int id)
		{
			foreach (RentalDocumentDetail r in this)
			{
				if(r.RentaldocumentdetailId == id)
					return r;
			}
			return null;
		}

		private void LoadChildren(Csla.Data.SafeDataReader dr)
		{
		}

		private void Fetch(Csla.Data.SafeDataReader dr)
		{
			RaiseListChangedEvents = false;
			// One detail row is built for each remaining reader row.
			while (dr.Read())
			{
				Add(RentalDocumentDetail.GetRentalDocumentDetail(dr));
			}
			RaiseListChangedEvents = true;
		}

		internal void Update(SqlTransaction tr, RentalDocument parent)
		{
			RaiseListChangedEvents = false;
			// Removed rows are deleted first and the deleted list is cleared; then each remaining
			// row is inserted if new or updated otherwise.
			foreach(RentalDocumentDetail r in DeletedList)
			{
				r.DeleteSelf(tr);
			}
			DeletedList.Clear();

			foreach(RentalDocumentDetail r in this)
			{
				if(r.IsNew)
					r.Insert(tr, parent);
				else
					r.Update(tr, parent);
			}
			RaiseListChangedEvents=true;
		}
	}
}
