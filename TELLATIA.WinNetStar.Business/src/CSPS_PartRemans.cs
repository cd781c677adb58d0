#region " File Information "
// Solution/Project: WinNetStar/TELLATIA.WinNetStar.Business	
// File Name: CSPS_PartRemans.cs
// Created Date: {8/8/2025}
// <summary>Implements the CSPS_PartRemans business class.</summary>
#endregion
#region " Using Statements "
using System;
using Csla;
using Csla.Validation;
#endregion

namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  /// Bindable list of reman records. The list is not marked as a child, and each record brings its
  /// own three child lists.
  /// </summary>
  [Serializable]
	public class CSPS_PartRemans : BusinessListBase<CSPS_PartRemans, CSPS_PartReman>
	{
    /// <summary>
    /// Used by AddNew from binding. Each record comes from the data-portal factory with its child
    /// lists already built, and it is then added and returned.
    /// </summary>
    protected override object AddNewCore()
    {
      CSPS_PartReman item = CSPS_PartReman.NewCSPS_PartReman();
      Add(item);
      return item;
    }
    
    private CSPS_PartRemans() { }

    public static CSPS_PartRemans NewCSPS_PartRemans()
    {
      // Builds an empty list directly, with no data portal call.
      return new CSPS_PartRemans();
    }
	}
}
