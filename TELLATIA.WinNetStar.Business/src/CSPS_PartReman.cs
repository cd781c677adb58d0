#region " File Information "
// Solution/Project: WinNetStar/TELLATIA.WinNetStar.Business	
// File Name: CSPS_PartReman.cs
// Created Date: {8/8/2025}
// <summary>Implements the CSPS_PartReman business class.</summary>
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
  /// Editable part record that owns three child lists. Its dirty and valid state fold in those
  /// lists, so an edit or broken rule in any of them shows on the parent.
  /// </summary>
  [Serializable]
	public class CSPS_PartReman : BusinessBase<CSPS_PartReman>
	{		
		#region " Properties and Methods "

		#region " Properties "

		/// <summary>
		/// Field initializers create all three child lists when the object is built, so the
		/// read-only properties never return null and callers add rows through the lists.
		/// </summary>
		private CSPS_PartRemanNewParts newParts = CSPS_PartRemanNewParts.NewCSPS_PartRemanNewParts();

		public CSPS_PartRemanNewParts NewParts
		{
      get
      {
        return newParts;
      }
		}
		private CSPS_PartRemanRemanParts remanParts = CSPS_PartRemanRemanParts.NewCSPS_PartRemanRemanParts();

		public CSPS_PartRemanRemanParts RemanParts
		{
      get
      {
        return remanParts;
      }
		}
		private CSPS_PartRemanCoreParts coreParts = CSPS_PartRemanCoreParts.NewCSPS_PartRemanCoreParts();

		public CSPS_PartRemanCoreParts CoreParts
		{
      get
      {
        return coreParts;
      }
		}

		/// <summary>
		/// The parent counts as dirty when any of its own fields or any child list has changed;
		/// otherwise edits made only to child rows would leave the parent looking clean.
		/// </summary>
		public override bool IsDirty
		{
			get
			{
				// Example: adding one core part row makes coreParts.IsDirty true, so this returns
				// true even if no parent field changed.
				return base.IsDirty || newParts.IsDirty || remanParts.IsDirty || coreParts.IsDirty;
			}
		}

		public override bool IsValid
		{
			get
			{
				// Any invalid row in any child list makes the parent invalid; for example, a new
				// core part with PartNumber "" sets coreParts.IsValid false and so this returns
				// false.
				return base.IsValid && newParts.IsValid && remanParts.IsValid && coreParts.IsValid;
			}
		}
		private string _partNumber = string.Empty;
		/// <summary>
		/// Flags PartNumber as key and identity for binding tools; GetIdValue returns this same
		/// field.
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
				// Null is stored as "", so the required rule sees an empty string and not null.
				if (value == null) value = string.Empty;
				if (!this._partNumber.Equals(value)) 
				{
					this._partNumber = value;
					PropertyHasChanged("PartNumber");
				}
			}
		}
		private string _partReturnCode = string.Empty;
		public string PartReturnCode
		{
			get
			{
				return this._partReturnCode; 
			}
			set
			{
				if (value == null) value = string.Empty;
				if (!this._partReturnCode.Equals(value)) 
				{
					this._partReturnCode = value;
					PropertyHasChanged("PartReturnCode");
				}
			}
		}
		private string _partReturnDescription = string.Empty;
		public string PartReturnDescription
		{
			get
			{
				return this._partReturnDescription; 
			}
			set
			{
				if (value == null) value = string.Empty;
				if (!this._partReturnDescription.Equals(value)) 
				{
					this._partReturnDescription = value;
					PropertyHasChanged("PartReturnDescription");
				}
			}
		}
		private string _partDescription = string.Empty;
		public string PartDescription
		{
			get
			{
				return this._partDescription; 
			}
			set
			{
				if (value == null) value = string.Empty;
				if (!this._partDescription.Equals(value)) 
				{
					this._partDescription = value;
					PropertyHasChanged("PartDescription");
				}
			}
		}

		#endregion

		#region " Methods "

		protected override object GetIdValue()
		{
			// The id is the part number, so records with the same part number compare equal in
			// equality-based lookups.
			return _partNumber;
		}

		private void AddCustomRules()
		{
			//Property Rule Methods
		}

		private void AddCommonRules()
		{
      // The rule covers only the parent's own PartNumber; child rows carry their own copy of the
      // rule.
      ValidationRules.AddRule(CommonRules.StringRequired, "PartNumber");
		}
		
		protected override void AddBusinessRules()
		{
			AddCommonRules();
			AddCustomRules();
		}

		#endregion

		#region " Factory Methods "

		private CSPS_PartReman() { }

		/// <summary>
		/// Goes through the data portal, which calls DataPortal_Create below in this process.
		/// </summary>
		public static CSPS_PartReman NewCSPS_PartReman()
		{
      return DataPortal.Create<CSPS_PartReman>();
		}

		[RunLocal()]
		protected override void DataPortal_Create()
		{
			// Only rule checking happens here, because the child lists already exist from the
			// field initializers. A new record starts invalid while PartNumber is "".
			ValidationRules.CheckRules();
		}

		#endregion

		#endregion
	}
}
