#region " File Information "
// Solution/Project: WinNetStar/TELLATIA.WinNetStar.Business	
// File Name: CSPS_PartSupersessionSubstitution.cs
// Created Date: {8/8/2025}
// <summary>Implements the CSPS_PartSupersessionSubstitution business class.</summary>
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
  /// Child row describing one substitution: from and to part numbers with descriptions, a type, a
  /// quantity, a reverse flag and a note. Only PartNumber is required.
  /// </summary>
  [Serializable]
	public class CSPS_PartSupersessionSubstitution : BusinessBase<CSPS_PartSupersessionSubstitution>
	{		
		#region " Properties and Methods "

		#region " Properties "

		private string _partNumber = string.Empty;
		/// <summary>
		/// Flags PartNumber as key and identity for binding tools, although GetIdValue below uses a
		/// per-row Guid instead.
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
				// Null is stored as "", so equality checks and the required rule always work on a
				// string.
				if (value == null) value = string.Empty;
				if (!this._partNumber.Equals(value)) 
				{
					this._partNumber = value;
					PropertyHasChanged("PartNumber");
				}
			}
		}
		private string _subFrom = string.Empty;
		public string SubFrom
		{
			get
			{
				return this._subFrom; 
			}
			set
			{
				// Null becomes ""; no rule checks SubFrom, so an empty value is accepted.
				if (value == null) value = string.Empty;
				if (!this._subFrom.Equals(value)) 
				{
					this._subFrom = value;
					PropertyHasChanged("SubFrom");
				}
			}
		}
		private string _subFromDescription = string.Empty;
		public string SubFromDescription
		{
			get
			{
				return this._subFromDescription; 
			}
			set
			{
				if (value == null) value = string.Empty;
				if (!this._subFromDescription.Equals(value)) 
				{
					this._subFromDescription = value;
					PropertyHasChanged("SubFromDescription");
				}
			}
		}
		private string _subTo = string.Empty;
		public string SubTo
		{
			get
			{
				return this._subTo; 
			}
			set
			{
				// Null becomes ""; no rule checks SubTo, so an empty value is accepted.
				if (value == null) value = string.Empty;
				if (!this._subTo.Equals(value)) 
				{
					this._subTo = value;
					PropertyHasChanged("SubTo");
				}
			}
		}
		private string _subToDescription = string.Empty;
		public string SubToDescription
		{
			get
			{
				return this._subToDescription; 
			}
			set
			{
				if (value == null) value = string.Empty;
				if (!this._subToDescription.Equals(value)) 
				{
					this._subToDescription = value;
					PropertyHasChanged("SubToDescription");
				}
			}
		}
		private string _subType = string.Empty;
		public string SubType
		{
			get
			{
				return this._subType; 
			}
			set
			{
				if (value == null) value = string.Empty;
				if (!this._subType.Equals(value)) 
				{
					this._subType = value;
					PropertyHasChanged("SubType");
				}
			}
		}
		/// <summary>
		/// A plain int with no range rule, so zero and negative values are accepted.
		/// </summary>
		private int _subQuantity;
		public int SubQuantity
		{
			get
			{
				return this._subQuantity; 
			}
			set
			{
				if (!this._subQuantity.Equals(value)) 
				{
					this._subQuantity = value;
					PropertyHasChanged("SubQuantity");
				}
			}
		}
		/// <summary>
		/// Defaults to false; a change is raised only when the value actually flips.
		/// </summary>
		private bool _reverseSub;
		public bool ReverseSub
		{
			get
			{
				return this._reverseSub; 
			}
			set
			{
				if (!this._reverseSub.Equals(value)) 
				{
					this._reverseSub = value;
					PropertyHasChanged("ReverseSub");
				}
			}
		}
		private string _subNote = string.Empty;
		public string SubNote
		{
			get
			{
				return this._subNote; 
			}
			set
			{
				if (value == null) value = string.Empty;
				if (!this._subNote.Equals(value)) 
				{
					this._subNote = value;
					PropertyHasChanged("SubNote");
				}
			}
		}

		#endregion

		#region " Methods "

		/// <summary>
		/// A new Guid is assigned once per instance, so row identity does not follow edits to any
		/// field.
		/// </summary>
		private Guid _rowId = Guid.NewGuid();

		/// <summary>
		/// Identity is a per-row value, so two rows with the same part number remain distinct.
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
      // The only rule: a row whose PartNumber is "" (including one set to null) is invalid.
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
		internal static CSPS_PartSupersessionSubstitution NewCSPS_PartSupersessionSubstitution()
		{
      return new CSPS_PartSupersessionSubstitution();
		}

		private CSPS_PartSupersessionSubstitution()
		{
			// A new row has PartNumber "", so it starts invalid and makes the owning record's
			// IsValid false until a number is entered.
			ValidationRules.CheckRules();
			// As a child, the row is saved through its owner; CSLA refuses a direct Save call on
			// it.
			MarkAsChild();
		}

		#endregion

		#endregion
	}
}
