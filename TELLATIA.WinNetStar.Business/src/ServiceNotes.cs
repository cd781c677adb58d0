/*
 * Holds the service notes of one service document as a CSLA child list and saves them within the
 * caller's transaction. Fetch builds one ServiceNote for each reader row. Update first deletes
 * removed notes, then inserts new ones and updates the rest.
 */
using System;
using Csla;
using Csla.Data;
using System.Data.SqlClient;
using System.Security.Principal;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
	[Serializable()]
	public class ServiceNotes : BusinessListBase<ServiceNotes, ServiceNote>
	{
		/// <summary>
		/// Creates each new row added through data binding as a child note, so it starts with the
		/// same rules and state as NewServiceNote gives.
		/// </summary>
		protected override object AddNewCore()
		{
			ServiceNote item = ServiceNote.NewServiceNote();
			base.Add(item);
			return item;
		}

		#region Factory Methods

		internal static ServiceNotes NewServiceNotes()
		{
			return new ServiceNotes();
		}

		internal static ServiceNotes GetServiceNotes(SafeDataReader dr)
		{
			return new ServiceNotes(dr);
		}

		private ServiceNotes()
		{
			MarkAsChild();
		}

		private ServiceNotes(SafeDataReader dr)
		{
			MarkAsChild();
			Fetch(dr);
		}

		#endregion

		#region Data Access

		private void Fetch(SafeDataReader dr)
		{
			// List change events are off while loading so that bound controls get no per-row
			// notifications.
			this.RaiseListChangedEvents = false;
			while (dr.Read())
				this.Add(ServiceNote.GetServiceNote(dr));
			this.RaiseListChangedEvents = true;
		}

		internal void Update(SqlTransaction tr, ServiceDocument parent)
		{

			this.RaiseListChangedEvents = false;
			foreach (ServiceNote item in DeletedList)
				item.DeleteSelf(tr);

			// Clearing the deleted list after the deletes keeps a later save from deleting the
			// same rows again.
			DeletedList.Clear();

			foreach (ServiceNote item in this)
			{
				if (item.IsNew)
					item.Insert(tr, parent);
				else
					item.Update(tr, parent);
			}
			this.RaiseListChangedEvents = true;
		}
		#endregion
	}
}
