/*
 * Represents one part number required under a ServiceComplaintCode as an editable CSLA child
 * object. It holds a pricebook, the part number, an OEM vendor number and division, and a
 * quantity. New objects get a temporary negative id from a counter shared by all instances. Loaded
 * objects take their fields from the current reader row. The owning list calls Insert, Update or
 * DeleteSelf with an open connection, and each call runs one stored procedure. Pricebook,
 * PartNumber and OEMVendorNumber are required and length-limited, while OEMVendorDivision has no
 * rule.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
namespace TELLATIA.WinNetStar.Business {
	[Serializable]
	public class ServiceComplaintPartNumber : BusinessBase<ServiceComplaintPartNumber> {
		#region Private Fields
		/// <summary>
		/// Shared by all part-number objects and decremented with Interlocked, so concurrent
		/// creations still get distinct negative ids: -1, then -2.
		/// </summary>
		private static int _lastId;
		private int _id;
		private int _servicecomplaintcodeId;
		private string _pricebook = string.Empty;
		private string _partNumber = string.Empty;
		private string _oEMVendorNumber = string.Empty;
		private string _oEMVendorDivision = string.Empty;
		private decimal _qtyRequired;
		#endregion
		#region Public Properties
		/// <summary>
		/// Identifies Id to data-binding tools as the key and identity column.
		/// </summary>
		[System.ComponentModel.DataObjectField(true, true)]
		public int Id {
			get { return _id; }
		}
		public int ServicecomplaintcodeId {
			get { return _servicecomplaintcodeId; }
			set {
				if (!_servicecomplaintcodeId.Equals(value)) {
					_servicecomplaintcodeId = value;
					PropertyHasChanged("ServicecomplaintcodeId");
				}
			}
		}
		public string Pricebook {
			get { return _pricebook; }
			set {
				// Null is stored as empty, so the required-string rule reports it as missing
				// rather than failing on null.
				if (value == null) value = string.Empty;
				if (!_pricebook.Equals(value)) {
					_pricebook = value;
					PropertyHasChanged("Pricebook");
				}
			}
		}
		public string PartNumber {
			get { return _partNumber; }
			set {
				if (value == null) value = string.Empty;
				if (!_partNumber.Equals(value)) {
					_partNumber = value;
					PropertyHasChanged("PartNumber");
				}
			}
		}
		public string OEMVendorNumber {
			get { return _oEMVendorNumber; }
			set {
				if (value == null) value = string.Empty;
				if (!_oEMVendorNumber.Equals(value)) {
					_oEMVendorNumber = value;
					PropertyHasChanged("OEMVendorNumber");
				}
			}
		}
		public string OEMVendorDivision {
			get { return _oEMVendorDivision; }
			set {
				if (value == null) value = string.Empty;
				if (!_oEMVendorDivision.Equals(value)) {
					_oEMVendorDivision = value;
					PropertyHasChanged("OEMVendorDivision");
				}
			}
		}
		/// <summary>
		/// Only a different decimal value marks the object dirty. 2 and 2.0 compare equal.
		/// </summary>
		public decimal QtyRequired {
			get { return _qtyRequired; }
			set {
				if (!_qtyRequired.Equals(value)) {
					_qtyRequired = value;
					PropertyHasChanged("QtyRequired");
				}
			}
		}
		#endregion
		#region Business Methods and Validation Rules
		/// <summary>
		/// Identity for the base class, negative until Insert stores the database key.
		/// </summary>
		protected override object GetIdValue() {
			return _id;
		}

		private void AddCustomRules() {
		}

		/// <summary>
		/// Limits are 10 characters for Pricebook, 35 for PartNumber and 10 for OEMVendorNumber. A
		/// 36-character part number breaks its rule and makes the object invalid.
		/// </summary>
		private void AddCommonRules() {
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "Pricebook");
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Pricebook", 10));
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "PartNumber");
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("PartNumber", 35));
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "OEMVendorNumber");
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("OEMVendorNumber", 10));
		}

		protected override void AddBusinessRules() {
			AddCommonRules();
			AddCustomRules();
		}

		#endregion
		#region Factory Methods
		internal static ServiceComplaintPartNumber NewServiceComplaintPartNumber() {
			return new ServiceComplaintPartNumber();
		}

		internal static ServiceComplaintPartNumber GetServiceComplaintPartNumber(SafeDataReader dr) {
			return new ServiceComplaintPartNumber(dr);
		}
		/// <summary>
		/// Rules run at once, so a new part number starts with three required fields broken.
		/// </summary>
		private ServiceComplaintPartNumber() {
			ValidationRules.CheckRules();
			MarkAsChild();
			_id = System.Threading.Interlocked.Decrement(ref _lastId);
		}
		private ServiceComplaintPartNumber(SafeDataReader dr) {
			MarkAsChild();
			Fetch(dr);
		}
		/// <summary>
		/// The object is marked old before the rules run, so a fetched row that breaks a rule is
		/// invalid but still not new.
		/// </summary>
		private void Fetch(SafeDataReader dr) {
			FetchObject(dr);
			MarkOld();
			ValidationRules.CheckRules();
			FetchChildren(dr);
		}
		private void FetchObject(SafeDataReader dr) {
			_id = dr.GetInt32("ID");
			_servicecomplaintcodeId = dr.GetInt32("ServiceComplaintCode_ID");
			_pricebook = dr.GetString("Pricebook");
			_partNumber = dr.GetString("PartNumber");
			_oEMVendorNumber = dr.GetString("OEMVendorNumber");
			_oEMVendorDivision = dr.GetString("OEMVendorDivision");
			_qtyRequired = dr.GetDecimal("QtyRequired");
		}
		private void FetchChildren(SafeDataReader dr) {
		}
		/// <summary>
		/// Inserts only dirty new objects, then marks them old so the next save calls Update.
		/// </summary>
		internal void Insert(SqlConnection cn, ServiceComplaintCode parent) {
			if (!IsDirty) return;
			ExecuteInsert(cn, parent);
			MarkOld();
			UpdateChildren(cn);
		}
		private void ExecuteInsert(SqlConnection cn, ServiceComplaintCode parent) {
			using (var cm = cn.CreateCommand()) {
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "AddServiceComplaintPartNumber";
				AddInsertParameters(cm, parent);
				cm.ExecuteNonQuery();
				// The inserted row's key comes back through the @NewID output parameter.
				_id = (int)cm.Parameters["@NewID"].Value;
				// The parent id is stored so that later update calls send it.
				_servicecomplaintcodeId = Convert.ToInt32(parent.DatabaseId);
			}
		}
		private void AddInsertParameters(SqlCommand cm, ServiceComplaintCode parent) {
			cm.Parameters.AddWithValue("@ServiceComplaintCode_ID", parent.DatabaseId);
			cm.Parameters.AddWithValue("@Pricebook", _pricebook);
			cm.Parameters.AddWithValue("@PartNumber", _partNumber);
			cm.Parameters.AddWithValue("@OEMVendorNumber", _oEMVendorNumber);
			cm.Parameters.AddWithValue("@OEMVendorDivision", _oEMVendorDivision);
			cm.Parameters.AddWithValue("@QtyRequired", _qtyRequired);
			// The direction change makes the procedure's output overwrite the temporary id
			// supplied here.
			cm.Parameters.AddWithValue("@NewID", _id);
			cm.Parameters["@NewID"].Direction = ParameterDirection.Output;
		}
		/// <summary>
		/// Clean objects return without any database call.
		/// </summary>
		internal void Update(SqlConnection cn, ServiceComplaintCode parent) {
			if (!IsDirty) return;
			if (IsDirty) {
				ExecuteUpdate(cn, parent);
				MarkOld();
			}
			UpdateChildren(cn);
		}
		private void ExecuteUpdate(SqlConnection cn, ServiceComplaintCode parent) {
			using (var cm = cn.CreateCommand()) {
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "UpdateServiceComplaintPartNumber";
				AddUpdateParameters(cm, parent);
				cm.ExecuteNonQuery();
			}
		}
		/// <summary>
		/// The update identifies the row by the stored id and sends the stored parent id.
		/// </summary>
		private void AddUpdateParameters(SqlCommand cm, ServiceComplaintCode parent) {
			cm.Parameters.AddWithValue("@ID", _id);
			cm.Parameters.AddWithValue("@ServiceComplaintCode_ID", _servicecomplaintcodeId);
			cm.Parameters.AddWithValue("@Pricebook", _pricebook);
			cm.Parameters.AddWithValue("@PartNumber", _partNumber);
			cm.Parameters.AddWithValue("@OEMVendorNumber", _oEMVendorNumber);
			cm.Parameters.AddWithValue("@OEMVendorDivision", _oEMVendorDivision);
			cm.Parameters.AddWithValue("@QtyRequired", _qtyRequired);
		}
		private void UpdateChildren(SqlConnection cn) {
		}
		/// <summary>
		/// Skips objects that are not dirty or were never inserted, since neither needs a database
		/// delete. MarkNew then flags the object as unsaved.
		/// </summary>
		internal void DeleteSelf(SqlConnection cn) {
			if (!IsDirty) return;
			if (IsNew) return;
			ExecuteDelete(cn);
			MarkNew();
		}
		private void ExecuteDelete(SqlConnection cn) {
			using (var cm = cn.CreateCommand()) {
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "DeleteServiceComplaintPartNumber";
				cm.Parameters.AddWithValue("@ID", _id);
				cm.ExecuteNonQuery();
			}
		}
		#endregion
	}
}
