#region " File Information "
// Solution/Project: WinNetStar/TELLATIA.WinNetStar.Business	
// File Name: CSPS_PartSupersessionWarehouse.cs
// Created Date: {8/8/2025}
// <summary>Implements the CSPS_PartSupersessionWarehouse business class.</summary>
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
  /// Child row giving one part's availability entry and quantity for one warehouse. Only PartNumber
  /// is required.
  /// </summary>
  [Serializable]
	public class CSPS_PartSupersessionWarehouse : BusinessBase<CSPS_PartSupersessionWarehouse>
	{		
		#region " Properties and Methods "

		#region " Properties "

		private string _partNumber = string.Empty;
		/// <summary>
		/// Flags PartNumber as key and identity for binding tools, although the id below combines
		/// three fields.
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
				// Null becomes "", so the composite id below never contains a null piece.
				if (value == null) value = string.Empty;
				if (!this._partNumber.Equals(value)) 
				{
					this._partNumber = value;
					PropertyHasChanged("PartNumber");
				}
			}
		}
		private string _partAvail = string.Empty;
		public string PartAvail
		{
			get
			{
				return this._partAvail; 
			}
			set
			{
				// Null becomes ""; PartAvail is part of the id, so changing it changes the row's
				// identity.
				if (value == null) value = string.Empty;
				if (!this._partAvail.Equals(value)) 
				{
					this._partAvail = value;
					PropertyHasChanged("PartAvail");
				}
			}
		}
		/// <summary>
		/// A plain int with default 0 and no range rule; it is also part of the id.
		/// </summary>
		private int _wHCode;
		public int WHCode
		{
			get
			{
				return this._wHCode; 
			}
			set
			{
				if (!this._wHCode.Equals(value)) 
				{
					this._wHCode = value;
					PropertyHasChanged("WHCode");
				}
			}
		}
		private string _wHDescription = string.Empty;
		public string WHDescription
		{
			get
			{
				return this._wHDescription; 
			}
			set
			{
				if (value == null) value = string.Empty;
				if (!this._wHDescription.Equals(value)) 
				{
					this._wHDescription = value;
					PropertyHasChanged("WHDescription");
				}
			}
		}
		/// <summary>
		/// A plain int with no range rule, so zero and negative quantities are accepted; it is not
		/// part of the id.
		/// </summary>
		private int _availableQty;
		public int AvailableQty
		{
			get
			{
				return this._availableQty; 
			}
			set
			{
				if (!this._availableQty.Equals(value)) 
				{
					this._availableQty = value;
					PropertyHasChanged("AvailableQty");
				}
			}
		}

		#endregion

		#region " Methods "

		/// <summary>
		/// Equality is by part number, availability entry and warehouse code, so rows for different warehouses of one part compare unequal.
		/// </summary>
		protected override object GetIdValue()
		{
			// Example: part "A1", availability "Y", warehouse 12 gives "A1|Y|12". Because the id
			// is built from editable fields, setting any of the three changes it.
			return _partNumber + "|" + _partAvail + "|" + _wHCode.ToString();
		}

		private void AddCustomRules()
		{
			//Property Rule Methods
		}

		private void AddCommonRules()
		{
      // The only rule: an empty PartNumber makes the row invalid, whatever the warehouse fields
      // hold.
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
		/// Internal and without a data portal; only this assembly, through the owning list's
		/// AddNewCore, creates rows.
		/// </summary>
		internal static CSPS_PartSupersessionWarehouse NewCSPS_PartSupersessionWarehouse()
		{
      return new CSPS_PartSupersessionWarehouse();
		}

		private CSPS_PartSupersessionWarehouse()
		{
			// A new row has PartNumber "", so it starts invalid and makes the owning record's
			// IsValid false until a number is set.
			ValidationRules.CheckRules();
			// As a child, the row is saved through its owner; CSLA refuses a direct Save call on
			// it.
			MarkAsChild();
		}

		#endregion

		#endregion
	}
}
