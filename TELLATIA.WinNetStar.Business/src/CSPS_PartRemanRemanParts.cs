#region " File Information "
// Solution/Project: WinNetStar/TELLATIA.WinNetStar.Business	
// File Name: CSPS_PartRemanRemanParts.cs
// Created Date: {8/8/2025}
// <summary>Implements the CSPS_PartRemanRemanParts business class.</summary>
#endregion
#region " Using Statements "
using System;
using Csla;
using Csla.Validation;
#endregion

namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  /// Child list of remanufactured parts owned by CSPS_PartReman. It is created once by the parent's
  /// field initializer and is exposed read-only.
  /// </summary>
  [Serializable]
	public class CSPS_PartRemanRemanParts : BusinessListBase<CSPS_PartRemanRemanParts, CSPS_PartRemanRemanPart>
	{
    /// <summary>
    /// Binding's AddNew lands here: it builds a child row directly, appends it, and returns it so a
    /// grid can edit the new line.
    /// </summary>
    protected override object AddNewCore()
    {
      CSPS_PartRemanRemanPart item = CSPS_PartRemanRemanPart.NewCSPS_PartRemanRemanPart();
      Add(item);
      return item;
    }
    
    /// <summary>
    /// Internal, so only the owning parent in this assembly builds the list.
    /// </summary>
    internal static CSPS_PartRemanRemanParts NewCSPS_PartRemanRemanParts()
    {
      return new CSPS_PartRemanRemanParts();
    }

    private CSPS_PartRemanRemanParts()
		{
			// As a child list, its state flows into the parent's IsDirty and IsValid, and CSLA
			// refuses a direct Save on it.
			MarkAsChild();
		}
	}
}
