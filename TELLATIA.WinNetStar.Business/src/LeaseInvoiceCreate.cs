/*
 * Loads one read-only row of a lease unit from a SafeDataReader through its factory method and
 * exposes the values through getters only. Nothing here writes to the database or checks
 * permissions, and the object cannot change after its constructor has filled it.
 */
using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// Read-only row of a lease unit to be invoiced: the contract and unit it belongs to and the
	/// unit's meter readings at the last invoice (prior) and now (current). A lease invoice line
	/// is built from it and one of the unit's charges.
	/// </summary>
	[Serializable()]
	public class LeaseInvoiceCreate : ReadOnlyBase<LeaseInvoiceCreate>
	{
		#region Properties

		/// <summary>
		/// Key of the unit. GetIdValue also returns it as the object's identity, so rows for
		/// different units are told apart by it.
		/// </summary>
		private int _leasedocumentdetailId;
		[System.ComponentModel.DataObjectField(true, true)]
		public int LeasedocumentdetailId
		{
			get
			{
				return _leasedocumentdetailId;
			}
		}

		private int _leasedocumentId;
		public int LeasedocumentId
		{
			get
			{
				return _leasedocumentId;
			}
		}

		private int _documentId;
		public int DocumentId
		{
			get
			{
				return _documentId;
			}
		}

		private int _contractNumber;
		public int ContractNumber
		{
			get
			{
				return _contractNumber;
			}
		}

		/// <summary>
		/// With false, a null contract date reads as DateTime.MaxValue rather than
		/// DateTime.MinValue.
		/// </summary>
		private SmartDate _contractDate = new SmartDate(false);
		public DateTime ContractDate
		{
			get
			{
				return _contractDate.Date;
			}
		}

		private string _scheduleNumber = string.Empty;
		public string ScheduleNumber
		{
			get
			{
				return _scheduleNumber;
			}
		}

		private int _wholegoodId;
		public int WholegoodId
		{
			get
			{
				return _wholegoodId;
			}
		}

		private string _vehicleNumber = string.Empty;
		public string VehicleNumber
		{
			get
			{
				return _vehicleNumber;
			}
		}

		private string _wholegoodDescription = string.Empty;
		public string WholegoodDescription
		{
			get
			{
				return _wholegoodDescription;
			}
		}

		/// <summary>
		/// Each numbered prior reading pairs with the current reading of the same number. This
		/// class stores both sets and computes no difference between them.
		/// </summary>
		private decimal _priorVariable1;
		public decimal PriorVariable1
		{
			get
			{
				return _priorVariable1;
			}
		}

		private decimal _priorVariable2;
		public decimal PriorVariable2
		{
			get
			{
				return _priorVariable2;
			}
		}

		private decimal _priorVariable3;
		public decimal PriorVariable3
		{
			get
			{
				return _priorVariable3;
			}
		}

		private decimal _priorVariable4;
		public decimal PriorVariable4
		{
			get
			{
				return _priorVariable4;
			}
		}

		private decimal _priorVariable5;
		public decimal PriorVariable5
		{
			get
			{
				return _priorVariable5;
			}
		}

		private decimal _priorVariable6;
		public decimal PriorVariable6
		{
			get
			{
				return _priorVariable6;
			}
		}

		private decimal _currentVariable1;
		public decimal CurrentVariable1
		{
			get
			{
				return _currentVariable1;
			}
		}

		private decimal _currentVariable2;
		public decimal CurrentVariable2
		{
			get
			{
				return _currentVariable2;
			}
		}

		private decimal _currentVariable3;
		public decimal CurrentVariable3
		{
			get
			{
				return _currentVariable3;
			}
		}

		private decimal _currentVariable4;
		public decimal CurrentVariable4
		{
			get
			{
				return _currentVariable4;
			}
		}

		private decimal _currentVariable5;
		public decimal CurrentVariable5
		{
			get
			{
				return _currentVariable5;
			}
		}

		private decimal _currentVariable6;
		public decimal CurrentVariable6
		{
			get
			{
				return _currentVariable6;
			}
		}

		#endregion

		#region Factory Methods

		internal static LeaseInvoiceCreate GetLeaseInvoiceCreate(SafeDataReader dr)
		{
			return new LeaseInvoiceCreate(dr);
		}

		/// <summary>
		/// The constructor is private, so rows come only from the factory. It reads whatever row
		/// the reader is on, and the caller advances the reader.
		/// </summary>
		private LeaseInvoiceCreate(SafeDataReader dr)
		{
			Fetch(dr);
		}

		#endregion

		#region Data Access

		/// <summary>
		/// There is no MarkOld or rule check here, since a read-only object has neither.
		/// SafeDataReader turns database nulls into 0 or an empty string, so null columns do not
		/// throw.
		/// </summary>
		private void Fetch(SafeDataReader dr)
		{
			_leasedocumentdetailId = dr.GetInt32("LeaseDocumentDetail_ID");
			_leasedocumentId = dr.GetInt32("LeaseDocument_ID");
			_documentId = dr.GetInt32("Document_ID");
			_contractNumber = dr.GetInt32("ContractNumber");
			_contractDate = dr.GetSmartDate("ContractDate", _contractDate.EmptyIsMin);
			_scheduleNumber = dr.GetString("ScheduleNumber");
			_wholegoodId = dr.GetInt32("Wholegood_ID");
			_vehicleNumber = dr.GetString("VehicleNumber");
			_wholegoodDescription = dr.GetString("WholegoodDescription");
			_priorVariable1 = dr.GetDecimal("PriorVariable1");
			_priorVariable2 = dr.GetDecimal("PriorVariable2");
			_priorVariable3 = dr.GetDecimal("PriorVariable3");
			_priorVariable4 = dr.GetDecimal("PriorVariable4");
			_priorVariable5 = dr.GetDecimal("PriorVariable5");
			_priorVariable6 = dr.GetDecimal("PriorVariable6");
			_currentVariable1 = dr.GetDecimal("CurrentVariable1");
			_currentVariable2 = dr.GetDecimal("CurrentVariable2");
			_currentVariable3 = dr.GetDecimal("CurrentVariable3");
			_currentVariable4 = dr.GetDecimal("CurrentVariable4");
			_currentVariable5 = dr.GetDecimal("CurrentVariable5");
			_currentVariable6 = dr.GetDecimal("CurrentVariable6");
		}

		protected override object GetIdValue()
		{
			return _leasedocumentdetailId;
		}

		#endregion
	}
}
