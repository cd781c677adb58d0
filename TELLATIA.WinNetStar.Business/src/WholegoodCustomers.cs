/*
 * Holds the customer links of one wholegood as a CSLA child list. It is filled from a data reader
 * and saved inside the parent's transaction. Update deletes the removed items first, then inserts
 * or updates each remaining item depending on IsNew.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;

namespace TELLATIA.WinNetStar.Business
{
	#region WholegoodCustomers Collection

	[Serializable]
	public class WholegoodCustomers : Csla.BusinessListBase<WholegoodCustomers, WholegoodCustomer>
	{
		/// <summary>
		/// Data binding calls this to add a row, for example a grid's new row. It receives a new
		/// child that the list already holds.
		/// </summary>
		protected override Object AddNewCore()
		{
			WholegoodCustomer newObject = WholegoodCustomer.NewWholegoodCustomer();
			this.Add(newObject);
			return newObject;
		}

		#region Factory Methods

		internal static WholegoodCustomers NewWholegoodCustomers()
		{
			return new WholegoodCustomers();
		}

		internal static WholegoodCustomers GetWholegoodCustomers(Csla.Data.SafeDataReader dr)
		{
			return new WholegoodCustomers(dr);
		}

		private WholegoodCustomers()
		{ MarkAsChild(); }

		private WholegoodCustomers(Csla.Data.SafeDataReader dr)
		{
			MarkAsChild();
			Fetch(dr);
		}

		private void Fetch(Csla.Data.SafeDataReader dr)
		{
			// List-changed events are off while loading, so bound controls refresh once rather
			// than once per row.
			this.RaiseListChangedEvents = false;
			// Each remaining row in the reader becomes one fetched child, which starts as old and
			// clean.
			while (dr.Read())
				this.Add(WholegoodCustomer.GetWholegoodCustomer(dr));
			this.RaiseListChangedEvents = true;
		}
		#endregion

		#region Data Access

		internal void Update(SqlTransaction tr, Wholegood parent)
		{
			// Events are off while the children save, because their state changes during the save.
			this.RaiseListChangedEvents = false;
			// update (thus deleting) any deleted child objects
			foreach (WholegoodCustomer obj in DeletedList)
				obj.DeleteSelf(tr);
			// now that they are deleted, remove them from memory too
			DeletedList.Clear();

			// update (thus insert or update) any current child objects
			foreach (WholegoodCustomer obj in this)
				if (obj.IsNew)
					obj.Insert(tr, parent);
				else
					obj.Update(tr, parent);
			// Clearing DeletedList above keeps a later save from deleting the same rows again.
			this.RaiseListChangedEvents = true;
		}

		#endregion

	}

	#endregion

}
