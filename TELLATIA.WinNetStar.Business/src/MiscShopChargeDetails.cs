/*
 * Loads, holds and saves the detail rows of a misc shop charge as a child list of child objects.
 * The list is filled from a reader the caller already opened, one detail per row. It is saved
 * through the connection its parent passes in, so it never opens a connection of its own. On save
 * it first deletes removed details, then inserts each new one under the parent's id and updates
 * each changed one, each row through its own stored procedure. Each detail's own dirty and new
 * state decides whether it is skipped, inserted or updated.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Validation;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
	[Serializable]
	public class MiscShopChargeDetails : BusinessListBase<MiscShopChargeDetails, MiscShopChargeDetail>
	{
		#region Factory Methods

		/// <summary>
		/// Called by the list's add-new mechanism; the detail comes from its factory, so it is
		/// already marked as a child and has its rules checked, and it is added to the list before
		/// being returned.
		/// </summary>
		protected override object AddNewCore()
		{
			var miscShopChargeDetail = MiscShopChargeDetail.NewMiscShopChargeDetail();
			Add(miscShopChargeDetail);
			return miscShopChargeDetail;
		}

		internal static MiscShopChargeDetails NewMiscShopChargeDetails()
		{
			return new MiscShopChargeDetails();
		}

		internal static MiscShopChargeDetails GetMiscShopChargeDetails(SafeDataReader dr)
		{
			return new MiscShopChargeDetails(dr);
		}

		/// <summary>
		/// Marking the list as a child means it is saved only through Update called by its parent,
		/// not on its own.
		/// </summary>
		private MiscShopChargeDetails()
		{ /* require use of factory methods */
			MarkAsChild();
		}

		private MiscShopChargeDetails(SafeDataReader dr)
		{
			MarkAsChild();
			// Fetch reads from the reader's current position to its end, so the caller must hand
			// over a reader positioned at the detail result set.
			Fetch(dr);
		}
		#endregion

		#region Data Access

		private void Fetch(SafeDataReader dr)
		{
			// List-changed events are off while rows are added, so listeners get no event per row;
			// they are switched back on after the last row.
			RaiseListChangedEvents = false;

			while (dr.Read())
				Add(MiscShopChargeDetail.GetMiscShopChargeDetail(dr));

			RaiseListChangedEvents = true;
		}

		/// <summary>
		/// Deletes run first, and DeletedList is cleared before the loop over live items so a
		/// second Update does not send the same deletes again. A new detail goes to Insert and
		/// every other one to Update; both return at once when the detail is not dirty, so
		/// unchanged rows cost no database call.
		/// </summary>
		internal void Update(SqlConnection cn, MiscShopCharge parent)
		{
			RaiseListChangedEvents = false;

			// update (thus deleting) any deleted child objects
			foreach (var miscShopChargeDetail in DeletedList)
				miscShopChargeDetail.DeleteSelf(cn);

			// now that they are deleted, remove them from memory too
			DeletedList.Clear();

			// add/update any current child objects
			foreach (var miscShopChargeDetail in this)
			{
				if (miscShopChargeDetail.IsNew)
				{
					miscShopChargeDetail.Insert(cn, parent);
				}
				else
				{
					miscShopChargeDetail.Update(cn, parent);
				}
			}
			RaiseListChangedEvents = true;

		}

		#endregion

	}

	[Serializable]
	public class MiscShopChargeDetail : BusinessBase<MiscShopChargeDetail>
	{
		#region Business Properties

		/// <summary>
		/// Database key; 0 for a detail not yet inserted, then set from the output parameter of the
		/// insert.
		/// </summary>
		private int _miscshopchargedetailId;
		/// <summary>
		/// ServiceTypeDesc and Inactive are plain properties with no rule checks or change
		/// tracking: setting them does not mark the detail dirty, and neither is sent by the insert
		/// or update commands, so they are filled only by the fetch.
		/// </summary>
		public string ServiceTypeDesc
		{
			get { return _serviceTypeDesc; }
			set { _serviceTypeDesc = value; }
		}
		private bool _inactive;

		public bool Inactive
		{
			get { return _inactive; }
			set { _inactive = value; }
		}

		[System.ComponentModel.DataObjectField(true, true)]
		public int MiscshopchargedetailId
		{
			get
			{
				CanReadProperty("MiscshopchargedetailId", true);
				return _miscshopchargedetailId;
			}
		}

		private int _miscshopchargeId;
		public int MiscshopchargeId
		{
			get
			{
				CanReadProperty("MiscshopchargeId", true);
				return _miscshopchargeId;
			}
			set
			{
				CanWriteProperty("MiscshopchargeId", true);
				// Setters of this form mark the object dirty and rerun its rules only when the
				// value actually changes.
				if (!_miscshopchargeId.Equals(value))
				{
					_miscshopchargeId = value;
					PropertyHasChanged("MiscshopchargeId");
				}
			}
		}
		private int _servicetypeId;
		public int ServicetypeId
		{
			get
			{
				CanReadProperty("ServicetypeId", true);
				return _servicetypeId;
			}
			set
			{
				CanWriteProperty("ServicetypeId", true);
				if (!_servicetypeId.Equals(value))
				{
					_servicetypeId = value;
					PropertyHasChanged("ServicetypeId");
				}
			}
		}
		private bool _customer;
		public bool Customer
		{
			get
			{
				CanReadProperty("Customer", true);
				return _customer;
			}
			set
			{
				CanWriteProperty("Customer", true);
				if (!_customer.Equals(value))
				{
					_customer = value;
					PropertyHasChanged("Customer");
				}
			}
		}
		private bool _warranty;
		public bool Warranty
		{
			get
			{
				CanReadProperty("Warranty", true);
				return _warranty;
			}
			set
			{
				CanWriteProperty("Warranty", true);
				if (!_warranty.Equals(value))
				{
					_warranty = value;
					PropertyHasChanged("Warranty");
				}
			}
		}
		private bool _internal;
		public bool Internal
		{
			get
			{
				CanReadProperty("Internal", true);
				return _internal;
			}
			set
			{
				CanWriteProperty("Internal", true);
				if (!_internal.Equals(value))
				{
					_internal = value;
					PropertyHasChanged("Internal");
				}
			}
		}
		/// <summary>
		/// Defaults to the current user's name when the detail is created; ExecuteUpdate sets it to
		/// the current user again before each update, while an insert sends the value as it stands.
		/// </summary>
		private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
		public string LastModifiedBy
		{
			get
			{
				CanReadProperty("LastModifiedBy", true);
				return _lastModifiedBy;
			}
			set
			{
				CanWriteProperty("LastModifiedBy", true);
				// A null name is stored as empty, which then fails the StringRequired rule rather
				// than being kept as null.
				if (value == null) value = string.Empty;
				if (!_lastModifiedBy.Equals(value))
				{
					_lastModifiedBy = value;
					PropertyHasChanged("LastModifiedBy");
				}
			}
		}
		/// <summary>
		/// Starts at today's date with no time part; ExecuteUpdate replaces it with the current
		/// date and time.
		/// </summary>
		private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);
		public DateTime LastModifiedDate
		{
			get
			{
				CanReadProperty("LastModifiedDate", true);
				return _lastModifiedDate.Date;
			}
		}
		public string LastModifiedDateString
		{
			get
			{
				CanReadProperty("LastModifiedDateString", true);
				return _lastModifiedDate.Text;
			}
			set
			{
				CanWriteProperty("LastModifiedDateString", true);
				if (value == null) value = string.Empty;
				if (!_lastModifiedDate.Equals(value))
				{
					_lastModifiedDate.Text = value;
					PropertyHasChanged("LastModifiedDateString");
				}
			}
		}

		#endregion

		#region Key Properties

		/// <summary>
		/// Kept after the insert, but no longer returned as the identity once the id is nonzero.
		/// </summary>
		private Guid _tempId = Guid.NewGuid();

		/// <summary>
		/// The database id serves as identity; a new detail, whose id is 0 until the insert
		/// returns its key, uses its own per-instance value instead.
		/// </summary>
		protected override object GetIdValue()
		{
			if (_miscshopchargedetailId == 0)
				return _tempId;
			return _miscshopchargedetailId;
		}

		#endregion

		#region Validation Rules

		private string _serviceTypeDesc = string.Empty;

		private void AddCustomRules()
		{
		}

		private void AddCommonRules()
		{
			// LastModifiedBy must be non-empty and at most 255 characters and the date text must
			// be non-empty, so an empty current user name leaves a new detail invalid.
			ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 255));
			ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
		}

		protected override void AddBusinessRules()
		{
			AddCommonRules();
		    AddCustomRules();
		}

		#endregion

		#region Authorization
		protected override void AddAuthorizationRules()
		{
		}
		#endregion

		#region Factory Methods

		internal static MiscShopChargeDetail NewMiscShopChargeDetail()
		{
			return new MiscShopChargeDetail();
		}

		internal static MiscShopChargeDetail GetMiscShopChargeDetail(SafeDataReader dr)
		{
			return new MiscShopChargeDetail(dr);
		}

		private MiscShopChargeDetail()
		{ /* require use of factory methods */
			// Rules run before the detail is handed out, so a new detail reports broken rules at
			// once, for example an empty LastModifiedBy.
			ValidationRules.CheckRules();
			MarkAsChild();
		}

		private MiscShopChargeDetail(SafeDataReader dr)
		{
			MarkAsChild();
			Fetch(dr);
		}
		#endregion

		#region Data Access

		private void Fetch(SafeDataReader dr)
		{
			// Fields load first, MarkOld then marks the detail as existing and unchanged, and only
			// then are the rules checked against the loaded values.
			FetchObject(dr);
			MarkOld();
			ValidationRules.CheckRules();
			FetchChildren(dr);
		}

		private void FetchObject(SafeDataReader dr)
		{
			// SafeDataReader turns database nulls into 0, false or an empty string, so a null
			// column does not throw here.
			_miscshopchargedetailId = dr.GetInt32("MiscShopChargeDetail_ID");
			_miscshopchargeId = dr.GetInt32("MiscShopCharge_ID");
			_servicetypeId = dr.GetInt32("ServiceType_ID");
			_customer = dr.GetBoolean("Customer");
			_warranty = dr.GetBoolean("Warranty");
			_internal = dr.GetBoolean("Internal");
			_lastModifiedBy = dr.GetString("Last_Modified_By");
			// The current field's EmptyIsMin setting is passed on so the loaded date treats an
			// empty value the same way as the default.
			_lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
			ServiceTypeDesc = dr.GetString("ServiceTypeDesc");
			_inactive = dr.GetBoolean("Inactive");
		}

		private void FetchChildren(SafeDataReader dr)
		{
		}

		internal void Insert(SqlConnection cn, MiscShopCharge parent)
		{
			// An unchanged new detail is not written; it stays new and is considered again on the
			// next save.
			if (!IsDirty)
				return;

			ExecuteInsert(cn, parent);
			// MarkOld after the insert makes the next save take the Update path, using the key
			// just read back.
			MarkOld();

			UpdateChildren(cn);
		}

		private void ExecuteInsert(SqlConnection cn, MiscShopCharge parent)
		{
			using (var cm = cn.CreateCommand())
			{
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "AddMiscShopChargeDetail";

				AddInsertParameters(cm, parent);
				cm.ExecuteNonQuery();

				// The procedure returns the new key in the output parameter; from here on
				// GetIdValue returns this id instead of the temporary Guid.
				_miscshopchargedetailId = (int)cm.Parameters["@NewMiscShopChargeDetail_ID"].Value;
			}
		}

		private void AddInsertParameters(SqlCommand cm, MiscShopCharge parent)
		{

			// The parent key is copied in at insert time, so any MiscshopchargeId set earlier is
			// replaced by the parent's current value.
			_miscshopchargeId = parent.MiscshopchargeId;
			cm.Parameters.AddWithValue("@MiscShopCharge_ID", _miscshopchargeId);
			cm.Parameters.AddWithValue("@ServiceType_ID", _servicetypeId);
			cm.Parameters.AddWithValue("@Customer", _customer);
			cm.Parameters.AddWithValue("@Warranty", _warranty);
			cm.Parameters.AddWithValue("@Internal", _internal);
			cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
			cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
			// Passing the current id only fixes the parameter type as int; the Output direction
			// lets the procedure fill it in.
			cm.Parameters.AddWithValue("@NewMiscShopChargeDetail_ID", _miscshopchargedetailId).Direction = ParameterDirection.Output;
		}

		internal void Update(SqlConnection cn, MiscShopCharge parent)
		{
			if (!IsDirty)
				return;

			if (base.IsDirty)
			{
				ExecuteUpdate(cn, parent);
				MarkOld();
			}

			UpdateChildren(cn);
		}

		private void ExecuteUpdate(SqlConnection cn, MiscShopCharge parent)
		{
			// Both audit fields are set directly, without PropertyHasChanged, so the stamping
			// itself does not make the detail dirty again.
			_lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
			_lastModifiedDate = new SmartDate(DateTime.Now);

			using (var cm = cn.CreateCommand())
			{
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "UpdateMiscShopChargeDetail";

				AddUpdateParameters(cm, parent);
				cm.ExecuteNonQuery();
			}
		}

		private void AddUpdateParameters(SqlCommand cm, MiscShopCharge parent)
		{
			cm.Parameters.AddWithValue("@MiscShopChargeDetail_ID", _miscshopchargedetailId);
			// Unlike the insert, the stored MiscshopchargeId is sent as it is and the parent
			// argument is not read.
			cm.Parameters.AddWithValue("@MiscShopCharge_ID", _miscshopchargeId);
			cm.Parameters.AddWithValue("@ServiceType_ID", _servicetypeId);
			cm.Parameters.AddWithValue("@Customer", _customer);
			cm.Parameters.AddWithValue("@Warranty", _warranty);
			cm.Parameters.AddWithValue("@Internal", _internal);
			cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
			cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
		}

		private void UpdateChildren(SqlConnection cn)
		{
		}

		internal void DeleteSelf(SqlConnection cn)
		{
			// A new detail was never written, so there is no row to delete; MarkNew after the
			// delete leaves the object in the state of one with no database row.
			if (!IsDirty)
				return;

			// if we're new then don't update the database
			if (IsNew) return;

			ExecuteDelete(cn);
			MarkNew();
		}

		private void ExecuteDelete(SqlConnection cn)
		{
			using (var cm = cn.CreateCommand())
			{
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "DeleteMiscShopChargeDetail";
				cm.Parameters.AddWithValue("@MiscShopChargeDetail_ID", _miscshopchargedetailId);
				cm.ExecuteNonQuery();
			}
		}
		#endregion

	}
}
