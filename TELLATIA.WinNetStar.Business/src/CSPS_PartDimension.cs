#region " File Information "
// Solution/Project: WinNetStar/TELLATIA.WinNetStar.Business	
// File Name: CSPS_PartDimension.cs
// Created Date: {8/8/2025}
// <summary>Implements the CSPS_PartDimension business class.</summary>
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
  /// Child item: created through a local data portal call and marked as a child there.
  /// </summary>
  [Serializable]
	public class CSPS_PartDimension : BusinessBase<CSPS_PartDimension>
	{		
		#region " Properties and Methods "

		#region " Properties "

		private string _partNumber = string.Empty;
		/// <summary>
		/// Flags PartNumber as both primary key and identity for data-binding tools; GetIdValue
		/// below uses the same field.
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
				// Null is stored as "", so the Equals comparison is always on a string and the
				// required rule can break on it.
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
		/// <summary>
		/// Holds the full-precision value; only the getter rounds, so the stored value is never
		/// trimmed.
		/// </summary>
		private decimal _pkgHeight;
		public decimal PkgHeight
		{
			get
			{
				// Math.Round on a decimal to 3 places uses round-half-to-even: 1.2345 reads as
				// 1.234 and 1.2355 reads as 1.236.
				return Math.Round(this._pkgHeight, 3);
			}
			set
			{
				// The check compares against the unrounded stored value. If 2.0004 is stored, the
				// getter shows 2.000, but setting 2.000 still counts as a change and marks the row
				// dirty.
				if (!this._pkgHeight.Equals(value)) 
				{
					this._pkgHeight = value;
					PropertyHasChanged("PkgHeight");
				}
			}
		}
		private decimal _pkgLength;
		public decimal PkgLength
		{
			get
			{
				// Same three-place, half-to-even rounding as PkgHeight; the field keeps full
				// precision.
				return Math.Round(this._pkgLength, 3);
			}
			set
			{
				if (!this._pkgLength.Equals(value)) 
				{
					this._pkgLength = value;
					PropertyHasChanged("PkgLength");
				}
			}
		}
		private decimal _pkgWidth;
		public decimal PkgWidth
		{
			get
			{
				// Same three-place rounding as PkgHeight; the field keeps full precision.
				return Math.Round(this._pkgWidth, 3);
			}
			set
			{
				if (!this._pkgWidth.Equals(value)) 
				{
					this._pkgWidth = value;
					PropertyHasChanged("PkgWidth");
				}
			}
		}
		private decimal _pkgWeight;
		public decimal PkgWeight
		{
			get
			{
				// Same three-place rounding as PkgHeight; the field keeps full precision.
				return Math.Round(this._pkgWeight, 3);
			}
			set
			{
				if (!this._pkgWeight.Equals(value)) 
				{
					this._pkgWeight = value;
					PropertyHasChanged("PkgWeight");
				}
			}
		}
		/// <summary>
		/// A plain int with no rounding and no range rule, so zero and negative values are
		/// accepted.
		/// </summary>
		private int _pkgQuantity;
		public int PkgQuantity
		{
			get
			{
				return this._pkgQuantity; 
			}
			set
			{
				if (!this._pkgQuantity.Equals(value)) 
				{
					this._pkgQuantity = value;
					PropertyHasChanged("PkgQuantity");
				}
			}
		}

		#endregion

		#region " Methods "

		/// <summary>
		/// Identity is the part number itself, so equality-based list lookups treat two rows with
		/// the same part number as one item. New rows all start with "" and share that id until a
		/// part number is set.
		/// </summary>
		protected override object GetIdValue()
		{
			return _partNumber;
		}

		private void AddCustomRules()
		{
			//Property Rule Methods
		}

		private void AddCommonRules()
		{
      // The only registered rule: an empty PartNumber marks the row invalid.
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
		/// Private, so callers must use the factory; the data portal still reaches this constructor
		/// by reflection.
		/// </summary>
		private CSPS_PartDimension() { }

		public static CSPS_PartDimension NewCSPS_PartDimension()
		{
      // DataPortal.Create builds the object and invokes DataPortal_Create. Because of RunLocal,
      // that call runs in the calling process.
      return DataPortal.Create<CSPS_PartDimension>();
		}

		[RunLocal()]
		protected override void DataPortal_Create()
		{
			// Child marking comes first, then rules run on the empty PartNumber, so every new row
			// starts invalid.
			MarkAsChild();
			ValidationRules.CheckRules();
		}

		#endregion

		#endregion
	}
}
