/*
 * Represents one miscellaneous charge line under a ServiceComplaintCode as an editable CSLA child
 * object. An object is either created new, with a temporary negative id from a counter shared by
 * all instances, or built from the current row of a data reader. The owning list decides whether
 * to call Insert, Update or DeleteSelf, and passes in an open connection and the parent. Each of
 * those calls runs a stored procedure and then resets the object's new or old state. The
 * description is required and may be at most 255 characters.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
namespace TELLATIA.WinNetStar.Business {
	[Serializable]
	public class ServiceComplaintMiscCharge : BusinessBase<ServiceComplaintMiscCharge> {
		#region Private Fields
		/// <summary>
		/// Shared by every instance and decremented atomically, so unsaved objects get distinct ids
		/// -1, -2, -3 and so on. These can never collide with positive database ids, and Insert
		/// overwrites them.
		/// </summary>
		private static int _lastId;
		private int _id;
		private int _servicecomplaintcodeId;
		private string _miscChargeDescription = string.Empty;
		private decimal _qtyRequired;
		#endregion
		#region Public Properties
		/// <summary>
		/// Marks Id as the key and identity column for data-binding tools.
		/// </summary>
		[System.ComponentModel.DataObjectField(true, true)]
		public int Id {
			get { return _id; }
		}
		public int ServicecomplaintcodeId {
			get { return _servicecomplaintcodeId; }
			set {
				// PropertyHasChanged runs only on a real change, so assigning the current value
				// does not mark the object dirty.
				if (!_servicecomplaintcodeId.Equals(value)) {
					_servicecomplaintcodeId = value;
					PropertyHasChanged("ServicecomplaintcodeId");
				}
			}
		}
		public string MiscChargeDescription {
			get { return _miscChargeDescription; }
			set {
				// Null becomes empty, so the Equals call below cannot fail and StringRequired
				// treats null as blank.
				if (value == null) value = string.Empty;
				if (!_miscChargeDescription.Equals(value)) {
					_miscChargeDescription = value;
					PropertyHasChanged("MiscChargeDescription");
				}
			}
		}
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
		/// Gives the base class this object's identity, which is the negative temporary id until
		/// the first insert.
		/// </summary>
		protected override object GetIdValue() {
			return _id;
		}

		private void AddCustomRules() {
		}

		private void AddCommonRules() {
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "MiscChargeDescription");
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("MiscChargeDescription", 255));
		}

		protected override void AddBusinessRules() {
			AddCommonRules();
			AddCustomRules();
		}

		#endregion
		#region Factory Methods
		internal static ServiceComplaintMiscCharge NewServiceComplaintMiscCharge() {
			return new ServiceComplaintMiscCharge();
		}

		internal static ServiceComplaintMiscCharge GetServiceComplaintMiscCharge(SafeDataReader dr) {
			return new ServiceComplaintMiscCharge(dr);
		}
		/// <summary>
		/// Rules are checked right away, so a new charge with an empty description starts out
		/// broken until a description is set.
		/// </summary>
		private ServiceComplaintMiscCharge() {
			ValidationRules.CheckRules();
			MarkAsChild();
			_id = System.Threading.Interlocked.Decrement(ref _lastId);
		}
		private ServiceComplaintMiscCharge(SafeDataReader dr) {
			MarkAsChild();
			Fetch(dr);
		}
		/// <summary>
		/// MarkOld follows the field load so the object counts as saved and clean, and the rules
		/// then run against the loaded values.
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
			_miscChargeDescription = dr.GetString("MiscChargeDescription");
			_qtyRequired = dr.GetDecimal("QtyRequired");
		}
		private void FetchChildren(SafeDataReader dr) {
		}
		/// <summary>
		/// Called by the list for objects still marked new. The database id replaces the temporary
		/// one before MarkOld, so later updates and deletes target the inserted row.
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
				cm.CommandText = "AddServiceComplaintMiscCharge";
				AddInsertParameters(cm, parent);
				cm.ExecuteNonQuery();
				// The stored procedure returns the new key through this output parameter, which
				// can be read once ExecuteNonQuery returns.
				_id = (int)cm.Parameters["@NewID"].Value;
				// The parent's database id is copied, so later updates send the same parent key
				// that the insert used.
				_servicecomplaintcodeId = Convert.ToInt32(parent.DatabaseId);
			}
		}
		private void AddInsertParameters(SqlCommand cm, ServiceComplaintCode parent) {
			cm.Parameters.AddWithValue("@ServiceComplaintCode_ID", parent.DatabaseId);
			cm.Parameters.AddWithValue("@MiscChargeDescription", _miscChargeDescription);
			cm.Parameters.AddWithValue("@QtyRequired", _qtyRequired);
			// The temporary id is supplied only to size the parameter. Direction Output makes the
			// procedure's value replace it.
			cm.Parameters.AddWithValue("@NewID", _id);
			cm.Parameters["@NewID"].Direction = ParameterDirection.Output;
		}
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
				cm.CommandText = "UpdateServiceComplaintMiscCharge";
				AddUpdateParameters(cm, parent);
				cm.ExecuteNonQuery();
			}
		}
		/// <summary>
		/// Updates use the stored parent id rather than the parent argument.
		/// </summary>
		private void AddUpdateParameters(SqlCommand cm, ServiceComplaintCode parent) {
			cm.Parameters.AddWithValue("@ID", _id);
			cm.Parameters.AddWithValue("@ServiceComplaintCode_ID", _servicecomplaintcodeId);
			cm.Parameters.AddWithValue("@MiscChargeDescription", _miscChargeDescription);
			cm.Parameters.AddWithValue("@QtyRequired", _qtyRequired);
		}
		private void UpdateChildren(SqlConnection cn) {
		}
		/// <summary>
		/// Nothing is sent unless the object is dirty and has already been saved, because a
		/// never-inserted object has no row. MarkNew afterwards flags it as unsaved again.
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
				cm.CommandText = "DeleteServiceComplaintMiscCharge";
				cm.Parameters.AddWithValue("@ID", _id);
				cm.ExecuteNonQuery();
			}
		}
		#endregion
	}
}
