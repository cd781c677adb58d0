#region " File Information "
// Solution/Project: WinNetStar/TELLATIA.WinNetStar.Business	
// File Name: CSPS_PartSupersessions.cs
// Created Date: {8/8/2025}
// <summary>Implements the CSPS_PartSupersessions business class.</summary>
#endregion
#region " Using Statements "
using System;
using Csla;
using Csla.Validation;
#endregion

namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  /// Bindable list of supersession records. The list is not marked as a child, and each record
  /// carries its own substitution and warehouse lists.
  /// </summary>
  [Serializable]
	public class CSPS_PartSupersessions : BusinessListBase<CSPS_PartSupersessions, CSPS_PartSupersession>
	{
    /// <summary>
    /// Used by AddNew from binding. Each record comes from the data-portal factory with both child
    /// lists already built, and it is then added and returned.
    /// </summary>
    protected override object AddNewCore()
    {
      CSPS_PartSupersession item = CSPS_PartSupersession.NewCSPS_PartSupersession();
      Add(item);
      return item;
    }
    
    private CSPS_PartSupersessions() { }

    public static CSPS_PartSupersessions NewCSPS_PartSupersessions()
    {
      // Builds an empty list directly, with no data portal call.
      return new CSPS_PartSupersessions();
    }
	}
}
