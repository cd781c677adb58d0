#region " File Information "
// Solution/Project: WinNetStar/TELLATIA.WinNetStar.Business	
// File Name: CSPS_PartRemanNewParts.cs
// Created Date: {8/8/2025}
// <summary>Implements the CSPS_PartRemanNewParts business class.</summary>
#endregion
#region " Using Statements "
using System;
using Csla;
using Csla.Validation;
#endregion

namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  /// Child list of new parts owned by CSPS_PartReman. It is built by the parent's field initializer
  /// and reports into the parent's dirty and valid checks.
  /// </summary>
  [Serializable]
	public class CSPS_PartRemanNewParts : BusinessListBase<CSPS_PartRemanNewParts, CSPS_PartRemanNewPart>
	{
    /// <summary>
    /// Binding's AddNew lands here: it builds a child row directly, appends it, and returns it so
    /// the new line can be edited.
    /// </summary>
    protected override object AddNewCore()
    {
      CSPS_PartRemanNewPart item = CSPS_PartRemanNewPart.NewCSPS_PartRemanNewPart();
      Add(item);
      return item;
    }
    
    /// <summary>
    /// Internal, so only the owning parent in this assembly builds the list.
    /// </summary>
    internal static CSPS_PartRemanNewParts NewCSPS_PartRemanNewParts()
    {
      return new CSPS_PartRemanNewParts();
    }

    private CSPS_PartRemanNewParts()
		{
			// As a child list, it is saved with its parent; CSLA refuses a direct Save on it.
			MarkAsChild();
		}
	}
}
