/*
 * Holds a lease document detail's notes as an editable CSLA child list that its parent loads and
 * saves. Items come either from Fetch, which drains a reader, or from AddOnFetch, which adds the
 * single row the caller's reader is currently on. Update writes changes inside the caller's
 * transaction: deleted notes first, then inserts of new notes and updates of existing ones.
 */
using System;
using Csla;
using Csla.Validation;
using Csla.Data;
using Csla.Security;
using System.Data.SqlClient;
using System.Data.SqlTypes;


namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// LeaseDocumentDetailNotes (editable child list).<br/>
	/// This is a generated base class of <see cref="LeaseDocumentDetailNotes"/> business object.
	/// </summary>
	[Serializable()]
	public class LeaseDocumentDetailNotes : BusinessListBase<LeaseDocumentDetailNotes, LeaseDocumentDetailNote>
	{

		/// <summary>
		/// Runs when a data-bound grid adds a row; the new note joins the list and is returned to
		/// the binding code.
		/// </summary>
		protected override object AddNewCore()
		{
			LeaseDocumentDetailNote item = LeaseDocumentDetailNote.NewLeaseDocumentDetailNote();
			this.Add(item);
			return item;
		}
		#region Common

		#endregion

		#region Factory Methods

		internal static LeaseDocumentDetailNotes NewLeaseDocumentDetailNotes()
		{
			return new LeaseDocumentDetailNotes();
		}

		internal static LeaseDocumentDetailNotes GetLeaseDocumentDetailNotes(SafeDataReader dr)
		{
			return new LeaseDocumentDetailNotes(dr);
		}

		private LeaseDocumentDetailNotes()
		{
			// Marks the list as a child, so it is saved only through its parent's Update call,
			// never on its own.
			MarkAsChild();
		}

		private LeaseDocumentDetailNotes(SafeDataReader dr)
		{
			MarkAsChild();
			Fetch(dr);
		}
		/// <summary>
		/// The caller advances the reader itself, which lets one result set feed notes into several
		/// lists.
		/// </summary>
		internal void AddOnFetch(SafeDataReader dr)
		{
			this.Add(LeaseDocumentDetailNote.GetLeaseDocumentDetailNote(dr));
		}
		#endregion

		#region Data Access

		private void Fetch(SafeDataReader dr)
		{
			this.RaiseListChangedEvents = false;
			// Reads to the end of the reader, so every remaining row becomes a note here.
			while (dr.Read())
			{
				this.Add(LeaseDocumentDetailNote.GetLeaseDocumentDetailNote(dr));
			}
			this.RaiseListChangedEvents = true;
		}

		internal void Update(SqlTransaction tr, ILeaseNotebookContainer parent)
		{
			this.RaiseListChangedEvents = false;
			// Deletions run before inserts and updates, and DeletedList is cleared so the same
			// notes are not deleted again on the next save.
			foreach (LeaseDocumentDetailNote item in DeletedList)
			{
				item.DeleteSelf(tr);
			}
			DeletedList.Clear();

			// Each note that is not new is passed to Update, whether or not it changed.
			foreach (LeaseDocumentDetailNote item in this)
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
			this.RaiseListChangedEvents = true;
			
		}

		#endregion

	}
}
