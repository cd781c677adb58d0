#region " File Information "
// Solution/Project: WinNetStar/TELLATIA.WinNetStar.Business	
// File Name: CSPS_PartRemanNewPart.cs
// Created Date: {8/8/2025}
// <summary>Implements the CSPS_PartRemanNewPart business class.</summary>
#endregion
#region " Using Statements "
using System;
using System.ComponentModel;
using Csla;
using Csla.Validation;
#endregion

namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  /// Child row of the new-parts list that holds just a part number. It is built directly and checks
  /// its rules at construction.
  /// </summary>
  [Serializable]
	public class CSPS_PartRemanNewPart : BusinessBase<CSPS_PartRemanNewPart>
	{		
		#region " Properties and Methods "

		#region " Properties "

		private string _partNumber = string.Empty;
		/// <summary>
		/// Flags PartNumber as key and identity for data-binding tools.
		/// </summary>
		[System.ComponentModel.DataObjectField(true, true)]
		public string PartNumber
		{
			get
			{
				return this._partNumber; 
			}
			set
			{
				// Null becomes "", so the required rule below breaks for both null and empty
				// input.
				if (value == null) value = string.Empty;
				if (!this._partNumber.Equals(value)) 
				{
					this._partNumber = value;
					PropertyHasChanged("PartNumber");
				}
			}
		}

		#endregion

		#region " Methods "

		protected override object GetIdValue()
		{
			// The id is the part number, so duplicate numbers in one list match the same item in
			// equality-based lookups.
			return _partNumber;
		}

		private void AddCustomRules()
		{
			//Property Rule Methods
		}

		private void AddCommonRules()
		{
      ValidationRules.AddRule(CommonRules.StringRequired, "PartNumber");
		}
		
		protected override void AddBusinessRules()
		{
			AddCommonRules();
			AddCustomRules();
		}

		#endregion

		#region " Factory Methods "

		/// <summary>
		/// Internal and without a data portal, so only this assembly, through the owning list's
		/// AddNewCore, creates rows.
		/// </summary>
		internal static CSPS_PartRemanNewPart NewCSPS_PartRemanNewPart()
		{
      return new CSPS_PartRemanNewPart();
		}

		private CSPS_PartRemanNewPart()
		{
			// A new row starts with PartNumber "", so this leaves it invalid, and its owner's
			// IsValid false, until a number is set.
			ValidationRules.CheckRules();
			// As a child, the row is saved through its owner; a direct Save call is refused by
			// CSLA.
			MarkAsChild();
		}

		#endregion

		#endregion
	}
}
