#region " File Information "
// Solution/Project: WinNetStar/TELLATIA.WinNetStar.Business	
// File Name: CSPS_PartRemanCoreParts.cs
// Created Date: {8/8/2025}
// <summary>Implements the CSPS_PartRemanCoreParts business class.</summary>
#endregion
#region " Using Statements "
using System;
using Csla;
using Csla.Validation;
#endregion

namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  /// Child list of core parts owned by CSPS_PartReman. It is created by the parent's field
  /// initializer and is never saved on its own.
  /// </summary>
  [Serializable]
	public class CSPS_PartRemanCoreParts : BusinessListBase<CSPS_PartRemanCoreParts, CSPS_PartRemanCorePart>
	{
    /// <summary>
    /// Binding's AddNew lands here: it builds a child row directly, appends it, and returns it so a
    /// grid can edit the new line.
    /// </summary>
    protected override object AddNewCore()
    {
      CSPS_PartRemanCorePart item = CSPS_PartRemanCorePart.NewCSPS_PartRemanCorePart();
      Add(item);
      return item;
    }
    
    /// <summary>
    /// Internal, so only the owning parent in this assembly builds the list.
    /// </summary>
    internal static CSPS_PartRemanCoreParts NewCSPS_PartRemanCoreParts()
    {
      return new CSPS_PartRemanCoreParts();
    }

    private CSPS_PartRemanCoreParts()
		{
			// As a child list, its changes are reported through the parent's IsDirty and IsValid,
			// and CSLA refuses a direct Save on it.
			MarkAsChild();
		}
	}
}
