#region " File Information "
// Solution/Project: WinNetStar/TELLATIA.WinNetStar.Business	
// File Name: CSPS_PartSupersessionWarehouses.cs
// Created Date: {8/8/2025}
// <summary>Implements the CSPS_PartSupersessionWarehouses business class.</summary>
#endregion
#region " Using Statements "
using System;
using Csla;
using Csla.Validation;
#endregion

namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  /// Child list of warehouse rows owned by CSPS_PartSupersession. It is built by the parent's field
  /// initializer, and its state feeds into the parent's IsDirty and IsValid.
  /// </summary>
  [Serializable]
	public class CSPS_PartSupersessionWarehouses : BusinessListBase<CSPS_PartSupersessionWarehouses, CSPS_PartSupersessionWarehouse>
	{
    /// <summary>
    /// Binding's AddNew lands here: it builds a child row directly, adds it, and returns it for
    /// editing. New rows all start with the id "|" + "|" + "0" until edited.
    /// </summary>
    protected override object AddNewCore()
    {
      CSPS_PartSupersessionWarehouse item = CSPS_PartSupersessionWarehouse.NewCSPS_PartSupersessionWarehouse();
      Add(item);
      return item;
    }
    
    /// <summary>
    /// Internal, so only the owning parent in this assembly builds the list.
    /// </summary>
    internal static CSPS_PartSupersessionWarehouses NewCSPS_PartSupersessionWarehouses()
    {
      return new CSPS_PartSupersessionWarehouses();
    }

    private CSPS_PartSupersessionWarehouses()
		{
			// As a child list, it is saved with its parent; CSLA refuses a direct Save on it.
			MarkAsChild();
		}
	}
}
