#region " File Information "
// Solution/Project: WinNetStar/TELLATIA.WinNetStar.Business	
// File Name: CSPS_PartSupersession.cs
// Created Date: {8/8/2025}
// <summary>Implements the CSPS_PartSupersession business class.</summary>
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
  /// Editable part record that owns substitution and warehouse child lists. Its dirty and valid
  /// state combine its own fields with both lists.
  /// </summary>
  [Serializable]
	public class CSPS_PartSupersession : BusinessBase<CSPS_PartSupersession>
	{		
		#region " Properties and Methods "

		#region " Properties "

		/// <summary>
		/// Created by a field initializer, so Substitutions is never null and rows are added
		/// through the list itself.
		/// </summary>
		private CSPS_PartSupersessionSubstitutions substitutions = CSPS_PartSupersessionSubstitutions.NewCSPS_PartSupersessionSubstitutions();

		public CSPS_PartSupersessionSubstitutions Substitutions
		{
      get
      {
        return substitutions;
      }
		}
		/// <summary>
		/// Created by a field initializer, so Warehouses is never null.
		/// </summary>
		private CSPS_PartSupersessionWarehouses warehouses = CSPS_PartSupersessionWarehouses.NewCSPS_PartSupersessionWarehouses();

		public CSPS_PartSupersessionWarehouses Warehouses
		{
      get
      {
        return warehouses;
      }
		}

		/// <summary>
		/// Dirty if the record or either list changed; for example, editing one warehouse quantity
		/// makes this true with no parent field touched.
		/// </summary>
		public override bool IsDirty
		{
			get { return base.IsDirty || substitutions.IsDirty || warehouses.IsDirty; }
		}

		/// <summary>
		/// Valid only if the record and both lists are valid; one substitution row with PartNumber
		/// "" makes this false.
		/// </summary>
		public override bool IsValid
		{
			get { return base.IsValid && substitutions.IsValid && warehouses.IsValid; }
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
      // The rule checks only the record's own PartNumber; child rows check theirs separately.
      ValidationRules.AddRule(CommonRules.StringRequired, "PartNumber");
		}
		
		protected override void AddBusinessRules()
		{
			AddCommonRules();
			AddCustomRules();
		}

		#endregion

		#region " Factory Methods "

		private CSPS_PartSupersession() { }

		public static CSPS_PartSupersession NewCSPS_PartSupersession()
		{
      // Creation goes through the data portal, which runs DataPortal_Create in this process
      // because of RunLocal.
      return DataPortal.Create<CSPS_PartSupersession>();
		}

		[RunLocal()]
		protected override void DataPortal_Create()
		{
			// Only rules run here, because both child lists already exist; a new record starts
			// invalid with PartNumber "".
			ValidationRules.CheckRules();
		}

		#endregion

		#endregion
	}
}
