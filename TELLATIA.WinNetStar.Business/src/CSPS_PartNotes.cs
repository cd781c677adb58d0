#region " File Information "
// Solution/Project: WinNetStar/TELLATIA.WinNetStar.Business	
// File Name: CSPS_PartNotes.cs
// Created Date: {8/8/2025}
// <summary>Implements the CSPS_PartNotes business class.</summary>
#endregion
#region " Using Statements "
using System;
using Csla;
using Csla.Validation;
#endregion

namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  /// Bindable list of note rows. The list is not marked as a child, while each row created through
  /// AddNewCore is.
  /// </summary>
  [Serializable]
	public class CSPS_PartNotes : BusinessListBase<CSPS_PartNotes, CSPS_PartNote>
	{
    /// <summary>
    /// Supports AddNew from bound controls: it creates a child note through the data portal, adds
    /// it, and returns it for editing.
    /// </summary>
    protected override object AddNewCore()
    {
      CSPS_PartNote item = CSPS_PartNote.NewCSPS_PartNote();
      Add(item);
      return item;
    }
    
    private CSPS_PartNotes() { }

    /// <summary>
    /// Creates an empty list directly, with no data portal call.
    /// </summary>
    public static CSPS_PartNotes NewCSPS_PartNotes()
    {
      return new CSPS_PartNotes();
    }
	}
}
