#region " File Information "
// Solution/Project: WinNetStar/TELLATIA.WinNetStar.Business	
// File Name: CSPS_PartDimensions.cs
// Created Date: {8/8/2025}
// <summary>Implements the CSPS_PartDimensions business class.</summary>
#endregion
#region " Using Statements "
using System;
using Csla;
using Csla.Validation;
#endregion

namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  /// Bindable list of dimension rows. The list itself is not marked as a child, while every row it
  /// creates marks itself as one.
  /// </summary>
  [Serializable]
	public class CSPS_PartDimensions : BusinessListBase<CSPS_PartDimensions, CSPS_PartDimension>
	{
    /// <summary>
    /// Called when a bound control or AddNew asks for a blank row. The row is made through its
    /// data-portal factory, added to the list, and then returned so binding can edit it in place.
    /// </summary>
    protected override object AddNewCore()
    {
      CSPS_PartDimension item = CSPS_PartDimension.NewCSPS_PartDimension();
      Add(item);
      return item;
    }
    
    private CSPS_PartDimensions() { }

    public static CSPS_PartDimensions NewCSPS_PartDimensions()
    {
      // Builds an empty list directly, without a data portal call.
      return new CSPS_PartDimensions();
    }
	}
}
