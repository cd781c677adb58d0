#region " File Information "
// Solution/Project: WinNetStar/TELLATIA.WinNetStar.Business	
// File Name: CSPS_PartPrices.cs
// Created Date: {8/8/2025}
// <summary>Implements the CSPS_PartPrices business class.</summary>
#endregion
#region " Using Statements "
using System;
using Csla;
using Csla.Validation;
#endregion

namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  /// Bindable list of price rows. The list is not marked as a child, and its rows come from the
  /// item type's own factory.
  /// </summary>
  [Serializable]
	public class CSPS_PartPrices : BusinessListBase<CSPS_PartPrices, CSPS_PartPrice>
	{
    /// <summary>
    /// Used by AddNew from binding. It delegates creation to CSPS_PartPrice.NewCSPS_PartPrice, adds
    /// the result, and returns it so the new row can be edited in place.
    /// </summary>
    protected override object AddNewCore()
    {
      CSPS_PartPrice item = CSPS_PartPrice.NewCSPS_PartPrice();
      Add(item);
      return item;
    }
    
    private CSPS_PartPrices() { }

    public static CSPS_PartPrices NewCSPS_PartPrices()
    {
      // Returns an empty list built directly, with no data portal call.
      return new CSPS_PartPrices();
    }
	}
}
