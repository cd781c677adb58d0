#region " File Information "
// Solution/Project: WinNetStar/TELLATIA.WinNetStar.Business	
// File Name: CSPS_ModelPL.cs
// Created Date: {8/8/2025}
// <summary>Implements the CSPS_ModelPL business class.</summary>
#endregion
#region " Using Statements "
using System;
using System.ComponentModel;
using Csla;
using Csla.Validation;
using System.Data;
#endregion

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Editable child row holding model and product-line text for one part. Every string setter
    /// turns null into an empty string and, only on a real change, calls PropertyHasChanged, which
    /// re-checks that property's rules and marks the row dirty.
    /// </summary>
    [Serializable]
    public class CSPS_ModelPL : BusinessBase<CSPS_ModelPL>
	{		
		#region " Properties and Methods "

		#region " Properties "

		private string _partNumber = string.Empty;
		/// <summary>
		/// Marks PartNumber as a primary key for data-binding tools but, with the second argument
		/// false, not as an identity column.
		/// </summary>
		[System.ComponentModel.DataObjectField(true, false)]
		public string PartNumber
		{
			get
			{
				return this._partNumber; 
			}
			set
			{
				// Null becomes an empty string, so the Equals call below never runs on null and
				// the required rule sees "". For example, setting null on a new row leaves ""
				// equal to "", so no change is raised.
				if (value == null) value = string.Empty;
				if (!this._partNumber.Equals(value)) 
				{
					this._partNumber = value;
					PropertyHasChanged("PartNumber");
				}
			}
		}
		private string _cspsModel = string.Empty;
		public string CSPSModel
		{
			get
			{
				return this._cspsModel; 
			}
			set
			{
				if (value == null) value = string.Empty;
				if (!this._cspsModel.Equals(value)) 
				{
					this._cspsModel = value;
					PropertyHasChanged("CSPSModel");
				}
			}
		}
		private string _commercialModelNum = string.Empty;
		public string CommercialModelNum
		{
			get
			{
				return this._commercialModelNum; 
			}
			set
			{
				if (value == null) value = string.Empty;
				if (!this._commercialModelNum.Equals(value)) 
				{
					this._commercialModelNum = value;
					PropertyHasChanged("CommercialModelNum");
				}
			}
		}
		private string _commercialModelName = string.Empty;
		public string CommercialModelName
		{
			get
			{
				return this._commercialModelName; 
			}
			set
			{
				if (value == null) value = string.Empty;
				if (!this._commercialModelName.Equals(value)) 
				{
					this._commercialModelName = value;
					PropertyHasChanged("CommercialModelName");
				}
			}
		}
		private string _productLine = string.Empty;
		public string ProductLine
		{
			get
			{
				return this._productLine; 
			}
			set
			{
				if (value == null) value = string.Empty;
				if (!this._productLine.Equals(value)) 
				{
					this._productLine = value;
					PropertyHasChanged("ProductLine");
				}
			}
		}
		private string _productLineDesc = string.Empty;
		public string ProductLineDesc
		{
			get
			{
				return this._productLineDesc; 
			}
			set
			{
				if (value == null) value = string.Empty;
				if (!this._productLineDesc.Equals(value)) 
				{
					this._productLineDesc = value;
					PropertyHasChanged("ProductLineDesc");
				}
			}
		}

		#endregion

		#region " Methods "

		/// <summary>
		/// A new Guid is made once per instance and never reassigned, so the row id stays the same
		/// while PartNumber is edited.
		/// </summary>
		private Guid _rowId = Guid.NewGuid();

		/// <summary>
		/// Identity is a per-row value, not the part number, so rows with the same part number
		/// keep distinct ids in lists and lookups.
		/// </summary>
		protected override object GetIdValue()
		{
			return _rowId;
		}

		private void AddCustomRules()
		{
			//Property Rule Methods
		}

		private void AddCommonRules()
		{
      // StringRequired breaks on an empty string. Because the setter maps null to "", both null
      // and "" leave the row invalid.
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
		/// Internal, so only code in this assembly can create rows. It calls the private
		/// constructor directly, with no data portal round trip.
		/// </summary>
		internal static CSPS_ModelPL NewCSPS_ModelPL()
		{
      return new CSPS_ModelPL();
		}

		private CSPS_ModelPL()
		{
			// Rules run at construction, so a new row starts with PartNumber "" and a broken
			// required rule, and IsValid is false until a part number is set.
			ValidationRules.CheckRules();
			// As a child, the row is saved through its owner; CSLA refuses a direct Save call on a
			// child object.
			MarkAsChild();
		}

		#endregion

		#endregion
	}
}
