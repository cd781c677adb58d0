/*
 * One read-only row of a technician lookup, copied from the reader's current row while
 * TechROLookup loops over the GetTechROLookup results. Every property first calls CanReadProperty
 * with its own name. AddAuthorizationRules adds no rules, so reads depend on how CSLA treats
 * properties that have none.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Another = Csla.Validation;
using Csla;
using Csla.Data;
using System.Security;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// TechROItem (read only object).<br/>
	/// This is a generated <see cref="TechROItem"/> business object.
	/// </summary>
	/// <remarks>
	/// This class is an item of <see cref="TechROLookup"/> collection.
	/// </remarks>
	[Serializable]
	public class TechROItem : ReadOnlyBase<TechROItem>
	{
		#region Business Methods

		private int _id = 0;
		private string _employeeName = string.Empty;
		private int _documentNumber = 0;
		private string _customerName = string.Empty;
		private string _make = string.Empty;
		private string _model = string.Empty;
		private string _description = string.Empty;
		private string _serialNumber = string.Empty;
		private int _wholegoodId = 0;
		private string _stockNumber = string.Empty;
		private bool _isOpenTimeSlip = false;

		/// <summary>
		/// Marks Id as primary key and identity for data-bound designers.
		/// </summary>
		[System.ComponentModel.DataObjectField(true, true)]
		public int Id
		{
			get
			{
				// Passing true makes CanReadProperty throw a SecurityException when reading is
				// denied, instead of returning false. The name must match the property because
				// rules are looked up by it.
				CanReadProperty("Id", true);
				return this._id;
			}
		}
		public String EmployeeName
		{
			get
			{
				CanReadProperty("EmployeeName", true);
				return _employeeName;
			}
		}
		public Int32 DocumentNumber
		{
			get
			{
				CanReadProperty("DocumentNumber", true);
				return _documentNumber;
			}
		}
		public String CustomerName
		{
			get
			{
				CanReadProperty("CustomerName", true);
				return _customerName;
			}
		}
		public String Make
		{
			get
			{
				CanReadProperty("Make", true);
				return _make;
			}
		}
		public String Model
		{
			get
			{
				CanReadProperty("Model", true);
				return _model;
			}
		}
		public String Description
		{
			get
			{
				CanReadProperty("Description", true);
				return _description;
			}
		}
		public String SerialNumber
		{
			get
			{
				CanReadProperty("SerialNumber", true);
				return _serialNumber;
			}
		}
		public Int32 WholegoodId
		{
			get
			{
				CanReadProperty("WholegoodId", true);
				return _wholegoodId;
			}
		}
		public String StockNumber
		{
			get
			{
				CanReadProperty("StockNumber", true);
				return _stockNumber;
			}
		}
		public bool IsOpenTimeSlip
		{
			get
			{
				CanReadProperty("IsOpenTimeSlip", true);
				return _isOpenTimeSlip;
			}
		}

		/// <summary>
		/// Returns a Key value for this object.
		/// </summary>
		protected override object GetIdValue()
		{
			// CSLA uses this value for equality, so items with the same ID compare equal.
			return _id;
		}


		/// <summary>
		/// Adds the business rules for the object.
		/// </summary>
		protected override void AddAuthorizationRules()
		{
		}

		#endregion

		#region Factory Methods

		/// <summary>
		/// Internal, so only code in this assembly, such as TechROLookup, builds items from a
		/// reader; the reader must already be positioned on a row.
		/// </summary>
		internal static TechROItem GetTechROItem(SafeDataReader dr)
		{
			return new TechROItem(dr);
		}

		private TechROItem(SafeDataReader dr)
		{ Fetch(dr); }

		#endregion

		#region  Data Access 

		private void Fetch(SafeDataReader dr)
		{
			FetchObject(dr);
			FetchChildren(dr);
		}

		private void FetchObject(SafeDataReader dr)
		{
			// Column names must match the GetTechROLookup output; a missing column makes the
			// reader throw.
			_id = dr.GetInt32("ID");
			_employeeName = dr.GetString("EmployeeName");
			_documentNumber = dr.GetInt32("DocumentNumber");
			_customerName = dr.GetString("CustomerName");
			_make = dr.GetString("Make");
			_model = dr.GetString("Model");
			_description = dr.GetString("Description");
			_serialNumber = dr.GetString("SerialNumber");
			_wholegoodId = dr.GetInt32("Wholegood_ID");
			_stockNumber = dr.GetString("StockNumber");
			_isOpenTimeSlip = dr.GetBoolean("IsOpenTimeSlip");
		}

		private void FetchChildren(SafeDataReader dr)
		{
		}

		#endregion
	}
}
