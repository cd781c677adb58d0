/*
 * Represents the link between a ServiceComplaintCode and a service op code as an editable CSLA
 * child object. It carries customer, internal and warranty standard-hour overrides and a
 * description of the op code. As with the other complaint children, an object is created new with
 * a temporary negative id or loaded from a reader row. The owning code's list then calls Insert,
 * Update or DeleteSelf with an open connection. The key is stored as Database_ID, and no
 * validation rules are registered. The description is loaded from the ShortName column but is
 * never sent back to the database.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
namespace TELLATIA.WinNetStar.Business {
	[Serializable]
	public class ServiceComplaintOpCode : BusinessBase<ServiceComplaintOpCode> {
		#region Private Fields
		/// <summary>
		/// Counter shared by all op code links and decremented atomically, giving each unsaved
		/// object a distinct negative key such as -1 or -2.
		/// </summary>
		private static int _lastId;
		private int _databaseId;
		private int _servicecomplaintcodeId;
		private int _serviceopcodeId;
		private decimal _CustomerStdHoursOverride;
		private decimal _InternalStdHoursOverride;
		private decimal _WarrantyStdHoursOverride;
		private string _serviceopcodedesc = string.Empty;
		#endregion
		#region Public Properties
		/// <summary>
		/// Flags DatabaseId as the key and identity column for data-binding tools.
		/// </summary>
		[System.ComponentModel.DataObjectField(true, true)]
		public int DatabaseId {
			get { return _databaseId; }
		}
		public int ServicecomplaintcodeId {
			get { return _servicecomplaintcodeId; }
			set {
				// Only a changed value calls PropertyHasChanged, so rebinding the same id leaves
				// the dirty state alone.
				if (!_servicecomplaintcodeId.Equals(value)) {
					_servicecomplaintcodeId = value;
					PropertyHasChanged("ServicecomplaintcodeId");
				}
			}
		}
		public int ServiceopcodeId {
			get { return _serviceopcodeId; }
			set {
				if (!_serviceopcodeId.Equals(value)) {
					_serviceopcodeId = value;
					PropertyHasChanged("ServiceopcodeId");
				}
			}
		}
		public decimal CustomerStdHoursOverride {
			get { return _CustomerStdHoursOverride; }
			set {
				// Decimal Equals compares by value, so 1.5 and 1.50 count as equal and do not mark
				// the object dirty.
				if (!_CustomerStdHoursOverride.Equals(value)) {
					_CustomerStdHoursOverride = value;
					PropertyHasChanged("CustomerStdHoursOverride");
				}
			}
		}
		public decimal InternalStdHoursOverride {
			get { return _InternalStdHoursOverride; }
			set {
				if (!_InternalStdHoursOverride.Equals(value)) {
					_InternalStdHoursOverride = value;
					PropertyHasChanged("InternalStdHoursOverride");
				}
			}
		}
		public decimal WarrantyStdHoursOverride {
			get { return _WarrantyStdHoursOverride; }
			set {
				if (!_WarrantyStdHoursOverride.Equals(value)) {
					_WarrantyStdHoursOverride = value;
					PropertyHasChanged("WarrantyStdHoursOverride");
				}
			}
		}

        /// <summary>
        /// Loaded from ShortName when fetched. No insert or update parameter carries this value, so
        /// changing it only alters the in-memory copy and the dirty flag.
        /// </summary>
        public string ServiceOpCodeDesc {
            get { return _serviceopcodedesc; }
            set {
                // Null becomes empty so the Equals call below always has a string to compare.
                if (value == null) value = string.Empty;
                if (!_serviceopcodedesc.Equals(value)) {
                    _serviceopcodedesc = value;
                    PropertyHasChanged("ServiceOpCodeDesc");
                }
            }
        }
        #endregion
        #region Business Methods and Validation Rules
		/// <summary>
		/// The base class uses this value to identify the object. It stays negative until the first
		/// insert.
		/// </summary>
		protected override object GetIdValue() {
			return _databaseId;
		}

		private void AddCustomRules() {
		}

		private void AddCommonRules() {
		}

		/// <summary>
		/// Both rule groups are empty, so CheckRules in the constructors finds nothing broken.
		/// </summary>
		protected override void AddBusinessRules() {
			AddCommonRules();
			AddCustomRules();
		}

		#endregion
		#region Factory Methods
		internal static ServiceComplaintOpCode NewServiceComplaintOpCode() {
			return new ServiceComplaintOpCode();
		}

		internal static ServiceComplaintOpCode GetServiceComplaintOpCode(SafeDataReader dr) {
			return new ServiceComplaintOpCode(dr);
		}
		/// <summary>
		/// Rules run before the object is marked as a child and given its temporary key.
		/// </summary>
		private ServiceComplaintOpCode() {
			ValidationRules.CheckRules();
			MarkAsChild();
			_databaseId = System.Threading.Interlocked.Decrement(ref _lastId);
		}
		private ServiceComplaintOpCode(SafeDataReader dr) {
			MarkAsChild();
			Fetch(dr);
		}
		/// <summary>
		/// MarkOld after the load makes a fetched link count as saved and unchanged.
		/// </summary>
		private void Fetch(SafeDataReader dr) {
			FetchObject(dr);
			MarkOld();
			ValidationRules.CheckRules();
			FetchChildren(dr);
		}
		private void FetchObject(SafeDataReader dr) {
			_databaseId = dr.GetInt32("Database_ID");
			_servicecomplaintcodeId = dr.GetInt32("ServiceComplaintCode_ID");
			_serviceopcodeId = dr.GetInt32("ServiceOpCode_ID");
			_CustomerStdHoursOverride = dr.GetDecimal("CustomerStdHoursOverride");
			_InternalStdHoursOverride = dr.GetDecimal("InternalStdHoursOverride");
			_WarrantyStdHoursOverride = dr.GetDecimal("WarrantyStdHoursOverride");
            // The description comes from a column named ShortName, not from one matching the
            // property name.
            _serviceopcodedesc = dr.GetString("ShortName");
        }
		private void FetchChildren(SafeDataReader dr) {
		}
		/// <summary>
		/// Called by the parent list for new links. Clean objects are skipped, and after the insert
		/// the object is marked old so later saves use Update.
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
				cm.CommandText = "AddServiceComplaintOpCode";
				AddInsertParameters(cm, parent);
				cm.ExecuteNonQuery();
				// The procedure's output key replaces the negative temporary key.
				_databaseId = (int)cm.Parameters["@NewDatabase_ID"].Value;
				// Here the parent's DatabaseId is assigned as it is, without the conversion used
				// by the other complaint children.
				_servicecomplaintcodeId = parent.DatabaseId;
			}
		}
		private void AddInsertParameters(SqlCommand cm, ServiceComplaintCode parent) {
			cm.Parameters.AddWithValue("@ServiceComplaintCode_ID", parent.DatabaseId);
			cm.Parameters.AddWithValue("@ServiceOpCode_ID", _serviceopcodeId);
			cm.Parameters.AddWithValue("@CustomerStdHoursOverride", _CustomerStdHoursOverride);
			cm.Parameters.AddWithValue("@InternalStdHoursOverride", _InternalStdHoursOverride);
			cm.Parameters.AddWithValue("@WarrantyStdHoursOverride", _WarrantyStdHoursOverride);
			// The temporary key only seeds the parameter. As an output parameter it receives the
			// key the procedure assigns.
			cm.Parameters.AddWithValue("@NewDatabase_ID", _databaseId);
			cm.Parameters["@NewDatabase_ID"].Direction = ParameterDirection.Output;
		}
		/// <summary>
		/// Unchanged links send nothing. A changed link is written and then marked old.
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
				cm.CommandText = "UpdateServiceComplaintOpCode";
				AddUpdateParameters(cm, parent);
				cm.ExecuteNonQuery();
			}
		}
		private void AddUpdateParameters(SqlCommand cm, ServiceComplaintCode parent) {
			// The row is matched by the stored key and parent id, not by the parent argument.
			cm.Parameters.AddWithValue("@Database_ID", _databaseId);
			cm.Parameters.AddWithValue("@ServiceComplaintCode_ID", _servicecomplaintcodeId);
			cm.Parameters.AddWithValue("@ServiceOpCode_ID", _serviceopcodeId);
			cm.Parameters.AddWithValue("@CustomerStdHoursOverride", _CustomerStdHoursOverride);
			cm.Parameters.AddWithValue("@InternalStdHoursOverride", _InternalStdHoursOverride);
			cm.Parameters.AddWithValue("@WarrantyStdHoursOverride", _WarrantyStdHoursOverride);
		}
		private void UpdateChildren(SqlConnection cn) {
		}
		/// <summary>
		/// Removing a link that was never saved, or is not dirty, sends nothing. After the delete,
		/// MarkNew flags the object as unsaved.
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
				cm.CommandText = "DeleteServiceComplaintOpCode";
				cm.Parameters.AddWithValue("@Database_ID", _databaseId);
				cm.ExecuteNonQuery();
			}
		}
		#endregion
	}
}
