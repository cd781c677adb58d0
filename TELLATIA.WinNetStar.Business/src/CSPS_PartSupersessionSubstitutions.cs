#region " File Information "
// Solution/Project: WinNetStar/TELLATIA.WinNetStar.Business	
// File Name: CSPS_PartSupersessionSubstitutions.cs
// Created Date: {8/8/2025}
// <summary>Implements the CSPS_PartSupersessionSubstitutions business class.</summary>
#endregion
#region " Using Statements "
using System;
using Csla;
using Csla.Validation;
#endregion

namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  /// Child list of substitutions owned by CSPS_PartSupersession. It is created by the parent's
  /// field initializer, and its dirty and valid state feed into the parent's overrides.
  /// </summary>
  [Serializable]
	public class CSPS_PartSupersessionSubstitutions : BusinessListBase<CSPS_PartSupersessionSubstitutions, CSPS_PartSupersessionSubstitution>
	{
    /// <summary>
    /// Binding's AddNew lands here: it builds a child row directly, adds it, and returns it for
    /// editing. Each row gets its own Guid id, so identical rows stay separate.
    /// </summary>
    protected override object AddNewCore()
    {
      CSPS_PartSupersessionSubstitution item = CSPS_PartSupersessionSubstitution.NewCSPS_PartSupersessionSubstitution();
      Add(item);
      return item;
    }
    
    /// <summary>
    /// Internal, so only the owning parent in this assembly builds the list.
    /// </summary>
    internal static CSPS_PartSupersessionSubstitutions NewCSPS_PartSupersessionSubstitutions()
    {
      return new CSPS_PartSupersessionSubstitutions();
    }

    private CSPS_PartSupersessionSubstitutions()
		{
			// As a child list, it is saved with its parent; CSLA refuses a direct Save on it.
			MarkAsChild();
		}
	}
}
