using System;
using System.Web;
using Csla;
using Csla.Data;
using Csla.Validation;
using System.Data.SqlClient;
using System.Security.Principal;

namespace TELLATIA.WinNetStar.Business
{
	#region Business  Class
	
	/// <summary> 
	/// This is a generated <see cref="RentalContractNotes"/> child collection.
	/// This collection holds <see cref="RentalContractNote"/> items.
	/// </summary>
	[Serializable()]
	public class RentalContractNotes : BusinessListBase<RentalContractNotes, RentalContractNote>
	{
	#region Business  Methods
	
	/// <summary>
	/// Creates a new <see cref="RentalContractNote"/> item and adds it to the collection.
	/// </summary>
	/// <returns>A reference to the created <see cref="RentalContractNote"/> item.</returns>
	protected override object AddNewCore()
    {
		RentalContractNote rentalcontractnote = RentalContractNote.NewRentalContractNote();
		Add(rentalcontractnote);
		return rentalcontractnote;
    }
	#endregion
	
	#region Factory Methods
	
	internal static RentalContractNotes NewRentalContractNotes()
	{
		return new RentalContractNotes();
	}
	
	internal static RentalContractNotes GetRentalContractNotes(SafeDataReader dr)
	{
		return new RentalContractNotes(dr);
	}
	
	private RentalContractNotes()
	{
		// Marked as a child, so it is saved through its parent document's transaction rather than
		// on its own.
		MarkAsChild();
	}
	
	private RentalContractNotes(SafeDataReader dr)
	{
		MarkAsChild();
		Fetch(dr);
	}
	#endregion
	
	#region ReadData
	
	/// <summary>
	/// Reads every remaining row of the reader, so the caller must position it at the notes result
	/// set. No rows can be read from it afterwards.
	/// </summary>
	private void Fetch(SafeDataReader dr)
	{
		this.RaiseListChangedEvents = false;
		while (dr.Read())
		{
			Add(RentalContractNote.GetRentalContractNote(dr));
		}
		this.RaiseListChangedEvents = true;
	}

	#endregion
	
	#region Data Access
	/// <summary>
	/// Runs inside the parent's transaction. Deletes go first, then each remaining note is inserted
	/// or updated with the parent passed along.
	/// </summary>
	internal void Update(SqlTransaction tr, RentalDocument parent)
	{
		this.RaiseListChangedEvents = false;
		
		// Update (thus deleting) any deleted child objects
		foreach (RentalContractNote obj in DeletedList)
		{
			obj.DeleteSelf(tr);
		}
		
		// Clear the list of deleted objects because they are now truly gone.
		DeletedList.Clear();

		// Update any existing child objects.
		foreach (RentalContractNote obj in this)
		{
			if (obj.IsNew)
			{
				obj.Insert(tr, parent);
			}
			else
			{
				obj.Update(tr, parent);
			}
		}
		
		this.RaiseListChangedEvents = true;
	}
	#endregion
	}
	#endregion
}
