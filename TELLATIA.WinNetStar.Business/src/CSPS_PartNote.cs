#region " File Information "
// Solution/Project: WinNetStar/TELLATIA.WinNetStar.Business	
// File Name: CSPS_PartNote.cs
// Created Date: {8/8/2025}
// <summary>Implements the CSPS_PartNote business class.</summary>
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
  /// Child item: free-text note fields, with only the part number required.
  /// </summary>
  [Serializable]
	public class CSPS_PartNote : BusinessBase<CSPS_PartNote>
	{		
		#region " Properties and Methods "

		#region " Properties "

		private string _partNumber = string.Empty;
		/// <summary>
		/// Flags PartNumber as both key and identity for data-binding tools; GetIdValue below
		/// returns the same field.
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
				// Null is stored as "", so the comparison never runs on null and the required rule
				// can see the empty value.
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
		/// No rule or length limit applies here or to the other note fields; any text, including
		/// "", is accepted.
		/// </summary>
		private string _additionalDescription = string.Empty;
		public string AdditionalDescription
		{
			get
			{
				return this._additionalDescription; 
			}
			set
			{
				if (value == null) value = string.Empty;
				if (!this._additionalDescription.Equals(value)) 
				{
					this._additionalDescription = value;
					PropertyHasChanged("AdditionalDescription");
				}
			}
		}
		/// <summary>
		/// Only an actual change raises PropertyHasChanged; setting the same text again leaves the
		/// row clean.
		/// </summary>
		private string _dealerNote = string.Empty;
		public string DealerNote
		{
			get
			{
				return this._dealerNote; 
			}
			set
			{
				if (value == null) value = string.Empty;
				if (!this._dealerNote.Equals(value)) 
				{
					this._dealerNote = value;
					PropertyHasChanged("DealerNote");
				}
			}
		}
		/// <summary>
		/// Same null-to-empty handling as the other text fields.
		/// </summary>
		private string _descriptionMessageBlock = string.Empty;
		public string DescriptionMessageBlock
		{
			get
			{
				return this._descriptionMessageBlock; 
			}
			set
			{
				if (value == null) value = string.Empty;
				if (!this._descriptionMessageBlock.Equals(value)) 
				{
					this._descriptionMessageBlock = value;
					PropertyHasChanged("DescriptionMessageBlock");
				}
			}
		}

		#endregion

		#region " Methods "

		protected override object GetIdValue()
		{
			// The id is the part number, so two notes for one part are equal in equality-based
			// lookups. Every new note starts with "" until it is edited.
			return _partNumber;
		}

		private void AddCustomRules()
		{
			//Property Rule Methods
		}

		private void AddCommonRules()
		{
      // An empty PartNumber breaks this rule, and the row's IsValid stays false until a part
      // number is entered.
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
		/// Private, so creation must go through NewCSPS_PartNote; the data portal calls it by
		/// reflection.
		/// </summary>
		private CSPS_PartNote() { }

		public static CSPS_PartNote NewCSPS_PartNote()
		{
      // Runs DataPortal_Create locally because of RunLocal; the returned note is already a child
      // with its rules checked.
      return DataPortal.Create<CSPS_PartNote>();
		}

		[RunLocal()]
		protected override void DataPortal_Create()
		{
			// The row is marked as a child before its rules run, so a new note arrives invalid
			// with an empty PartNumber.
			MarkAsChild();
			ValidationRules.CheckRules();
		}

		#endregion

		#endregion
	}
}
