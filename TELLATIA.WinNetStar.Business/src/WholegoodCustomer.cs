/*
 * Represents one customer link of a wholegood as a CSLA child object. It is loaded from a data
 * reader and saved inside a transaction that its parent supplies. The WholegoodCustomers list
 * creates instances through NewWholegoodCustomer or GetWholegoodCustomer. That list's Update calls
 * Insert, Update or DeleteSelf on each instance, passing the shared SqlTransaction and the parent
 * Wholegood. Guarded setters check write rights, store a changed value and call
 * PropertyHasChanged, which marks the object dirty and rechecks its validation rules. Insert takes
 * the wholegood ID from the parent and reads the new row ID back from an output parameter.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel;
using Csla;
using Csla.Data;
using Csla.Validation;
namespace TELLATIA.WinNetStar.Business
{
	#region WholegoodCustomer Object

	[Serializable]
	public class WholegoodCustomer : Csla.BusinessBase<WholegoodCustomer>
	{
		private int _wholegoodcustomerId;
		private int _wholegoodId;
		private Boolean _isBilling;
		private int _partyId;
		private String _name = string.Empty;
		/// <summary>
		/// A new link starts on today's date, so FromDateString passes its required rule by
		/// default.
		/// </summary>
		private SmartDate _fromDate = new SmartDate(DateTime.Today);
		/// <summary>
		/// Passing false means an empty date counts as the largest date. An unset ToDate therefore
		/// reads as DateTime.MaxValue, and DBValue sends it to the database as a null.
		/// </summary>
		private SmartDate _toDate = new SmartDate(false);
		/// <summary>
		/// Defaults to the current user's identity name when the object is built; ExecuteUpdate
		/// sets it again on every update.
		/// </summary>
		private String _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
		private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);
		#region Public Properties

		/// <summary>
		/// Marks this property as the primary key and as an identity column for data-bound
		/// designers.
		/// </summary>
		[System.ComponentModel.DataObjectField(true, true)]
		public int WholegoodcustomerId
		{

			get
			{
				// Passing true makes CanReadProperty throw rather than return false when the
				// current user may not read the property.
				CanReadProperty("WholegoodcustomerId", true);
				return _wholegoodcustomerId;
			}
		}

		public int WholegoodId
		{
			get
			{
				CanReadProperty("WholegoodId", true);
				return _wholegoodId;
			}
			set
			{
				CanWriteProperty("WholegoodId", true);
				// PropertyHasChanged runs only on a real change, so assigning the same value
				// leaves IsDirty as it was.
				if (!_wholegoodId.Equals(value))
				{
					_wholegoodId = value;
					PropertyHasChanged("WholegoodId");
				}
			}
		}

		public Boolean IsBilling
		{
			get
			{
				CanReadProperty("IsBilling", true);
				return _isBilling;
			}
			set
			{
				CanWriteProperty("IsBilling", true);
				if (!_isBilling.Equals(value))
				{
					_isBilling = value;
					PropertyHasChanged("IsBilling");
				}
			}
		}

		public int PartyId
		{
			get
			{
				CanReadProperty("PartyId", true);
				return _partyId;
			}
			set
			{
				CanWriteProperty("PartyId", true);
				if (!_partyId.Equals(value))
				{
					_partyId = value;
					PropertyHasChanged("PartyId");
				}
			}
		}

		/// <summary>
		/// Name has no rights check and no change tracking. FetchObject fills it, but neither the
		/// insert nor the update parameters send it.
		/// </summary>
		public String Name
		{
			get { return _name; }
			set { _name = value; }
		}

		public DateTime FromDate
		{
			get
			{
				CanReadProperty("FromDate", true);
				return _fromDate.Date;
			}
			set
			{
				CanWriteProperty("FromDate", true);
				if (!_fromDate.Equals(value))
				{
					_fromDate.Date = value;
					PropertyHasChanged("FromDate");
				}
			}
		}

		public String FromDateString
		{
			get
			{
				CanReadProperty("FromDateString", true);
				// Text gives the formatted date, or an empty string when the date is empty.
				return _fromDate.Text;
			}
			set
			{
				CanWriteProperty("FromDateString", true);
				// A null becomes an empty string, which SmartDate treats as an empty date; for
				// this field that fails the StringRequired rule.
				if (value == null) value = String.Empty;
				if (!_fromDate.Equals(value))
				{
					// Setting Text parses the string into the underlying date.
					_fromDate.Text = value;
					PropertyHasChanged("FromDateString");
				}
			}
		}

		public DateTime ToDate
		{
			get
			{
				CanReadProperty("ToDate", true);
				return _toDate.Date;
			}
			set
			{
				CanWriteProperty("ToDate", true);
				if (!_toDate.Equals(value))
				{
					_toDate.Date = value;
					PropertyHasChanged("ToDate");
				}
			}
		}

		public String ToDateString
		{
			get
			{
				CanReadProperty("ToDateString", true);
				return _toDate.Text;
			}
			set
			{
				CanWriteProperty("ToDateString", true);
				if (value == null) value = String.Empty;
				if (!_toDate.Equals(value))
				{
					_toDate.Text = value;
					PropertyHasChanged("ToDateString");
				}
			}
		}

		public String LastModifiedBy
		{
			get
			{
				CanReadProperty("LastModifiedBy", true);
				return _lastModifiedBy;
			}
			set
			{
				CanWriteProperty("LastModifiedBy", true);
				if (value == null) value = String.Empty;
				if (!_lastModifiedBy.Equals(value))
				{
					_lastModifiedBy = value;
					PropertyHasChanged("LastModifiedBy");
				}
			}
		}

		/// <summary>
		/// There is no DateTime setter. Only LastModifiedDateString, FetchObject or ExecuteUpdate
		/// change this value.
		/// </summary>
		public DateTime LastModifiedDate
		{
			get
			{
				CanReadProperty("LastModifiedDate", true);
				return _lastModifiedDate.Date;
			}
		}

		public String LastModifiedDateString
		{
			get
			{
				CanReadProperty("LastModifiedDateString", true);
				return _lastModifiedDate.Text;
			}
			set
			{
				CanWriteProperty("LastModifiedDateString", true);
				if (value == null) value = String.Empty;
				if (!_lastModifiedDate.Equals(value))
				{
					_lastModifiedDate.Text = value;
					PropertyHasChanged("LastModifiedDateString");
				}
			}
		}

		#endregion // Public Properties

		#region Overrides

		/// <summary>
		/// CSLA uses this value as the object's identity. Every object not yet inserted returns 0
		/// until ExecuteInsert stores the generated ID.
		/// </summary>
		protected override object GetIdValue()
		{
			return _wholegoodcustomerId;
		}
		#endregion

		#region Data Access Rules

		private void AddCustomRules()
		{
		}

		private void AddCommonRules()
		{
			// An empty FromDateString breaks this rule, so IsValid stays false until a date is
			// set.
			ValidationRules.AddRule(CommonRules.StringRequired, "FromDateString");
			ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
			// LastModifiedBy must be 1 to 255 characters; the required rule above rejects an empty
			// name.
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 255));
			ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
		}

		/// <summary>
		/// Common rules are registered before custom ones; AddCustomRules adds none.
		/// </summary>
		protected override void AddBusinessRules()
		{
			AddCommonRules();
			AddCustomRules();
		}

		protected override void AddAuthorizationRules()
		{
		}

		#endregion

		#region Factory Methods

		/// <summary>
		/// The factories are internal, so only code in this assembly, such as the child list,
		/// creates instances.
		/// </summary>
		internal static WholegoodCustomer NewWholegoodCustomer()
		{
			return new WholegoodCustomer();
		}

		internal static WholegoodCustomer GetWholegoodCustomer(Csla.Data.SafeDataReader dr)
		{
			return new WholegoodCustomer(dr);
		}

		/// <summary>
		/// CheckRules records the broken rules for the default values at once. MarkAsChild means
		/// the object is saved through its parent rather than on its own.
		/// </summary>
		private WholegoodCustomer()
		{
			ValidationRules.CheckRules();
			MarkAsChild();
		}

		private WholegoodCustomer(Csla.Data.SafeDataReader dr)
		{
			MarkAsChild();
			// MarkAsChild comes before Fetch so the loaded object is a child from the start.
			Fetch(dr);
		}

		private void Fetch(Csla.Data.SafeDataReader dr)
		{
			// Value properties
			FetchObject(dr);
			// MarkOld clears IsNew and IsDirty, so a loaded row is written back only after it
			// changes. The rules are checked after this on the loaded values.
			MarkOld();
			ValidationRules.CheckRules();
			// handle any child objects
			FetchChildren(dr);
		}

		private void FetchObject(Csla.Data.SafeDataReader dr)
		{
			_wholegoodcustomerId = dr.GetInt32("WholegoodCustomer_ID");
			_wholegoodId = dr.GetInt32("Wholegood_ID");
			_isBilling = dr.GetBoolean("IsBilling");
			_partyId = dr.GetInt32("PartyID");
			_name = dr.GetString("Name");
			// Each date passes its own EmptyIsMin setting, so a null column keeps that field's
			// empty convention: smallest date for FromDate, largest for ToDate.
			_fromDate = dr.GetSmartDate("FromDate", _fromDate.EmptyIsMin);
			_toDate = dr.GetSmartDate("ToDate", _toDate.EmptyIsMin);
			// SafeDataReader returns an empty string instead of failing on a null column.
			_lastModifiedBy = dr.GetString("Last_Modified_By");
			_lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
		}

		private void FetchChildren(Csla.Data.SafeDataReader dr)
		{
			// load child objects
		}
		#endregion

		#region Data Access

		/// <summary>
		/// A clean new object is skipped. After the insert, MarkOld makes the next save take the
		/// Update path.
		/// </summary>
		internal void Insert(SqlTransaction tr, Wholegood parent)
		{
			if (!IsDirty) return;
			ExecuteInsert(tr, parent);
			MarkOld();
			// update child objects
			UpdateChildren(tr);
		}

		private void ExecuteInsert(SqlTransaction tr, Wholegood parent)
		{
			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandTimeout = 0;
				cm.CommandText = "AddWholegoodCustomer";
				// parameters
				AddInsertParameters(cm, parent);
				cm.ExecuteNonQuery();
				// The stored procedure sets this output parameter to the new row's ID, which
				// becomes the object's identity.
				_wholegoodcustomerId = (int)cm.Parameters["@NewWholegoodCustomer_ID"].Value;
			}
		}
		private void AddInsertParameters(SqlCommand cm, Wholegood parent)
		{
			// The ID is copied from the parent here, so the parent Wholegood must already hold its
			// saved ID when the children are inserted.
			_wholegoodId = parent.Id;
			cm.Parameters.AddWithValue("@Wholegood_ID", _wholegoodId);
			cm.Parameters.AddWithValue("@IsBilling", _isBilling);
			cm.Parameters.AddWithValue("@PartyID", _partyId);
			cm.Parameters.AddWithValue("@FromDate", _fromDate.DBValue);
			cm.Parameters.AddWithValue("@ToDate", _toDate.DBValue);
			cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
			cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
			// The current value only gives the parameter an int type; the next line makes it an
			// output parameter that the procedure fills.
			cm.Parameters.AddWithValue("@NewWholegoodCustomer_ID", _wholegoodcustomerId);
			cm.Parameters["@NewWholegoodCustomer_ID"].Direction = ParameterDirection.Output;
		}

		internal void Update(SqlTransaction tr, Wholegood parent)
		{
			if (!IsDirty)
				return;
			if (base.IsDirty)
			{
				// MarkOld runs only after ExecuteNonQuery succeeds, so a failed update leaves the
				// object dirty.
				ExecuteUpdate(tr, parent);
				MarkOld();
			}
			// update child objects
			UpdateChildren(tr);
		}

		private void ExecuteUpdate(SqlTransaction tr, Wholegood parent)
		{
			// The user and the full current date and time are stamped before the parameters are
			// built, so the update sends the new audit values.
			_lastModifiedBy = ApplicationContext.User.Identity.Name;
			_lastModifiedDate = new SmartDate(System.DateTime.Now);
			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandTimeout = 0;
				cm.CommandText = "UpdateWholegoodCustomer";
				// parameters
				AddUpdateParameters(cm, parent);
				cm.ExecuteNonQuery();
			}
		}
		private void AddUpdateParameters(SqlCommand cm, Wholegood parent)
		{
			// Unlike insert, update identifies the row by its stored ID and sends the wholegood ID
			// already held rather than reading parent.Id.
			cm.Parameters.AddWithValue("@WholegoodCustomer_ID", _wholegoodcustomerId);
			cm.Parameters.AddWithValue("@Wholegood_ID", _wholegoodId);
			cm.Parameters.AddWithValue("@IsBilling", _isBilling);
			cm.Parameters.AddWithValue("@PartyID", _partyId);
			cm.Parameters.AddWithValue("@FromDate", _fromDate.DBValue);
			cm.Parameters.AddWithValue("@ToDate", _toDate.DBValue);
			cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
			cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
		}

		private void UpdateChildren(SqlTransaction tr)
		{
			// update child objects
		}

		internal void DeleteSelf(SqlTransaction tr)
		{
			if (!IsDirty)
				return;
			// A new object has no row in the database, so there is nothing to delete.
			if (IsNew)
				return;			ExecuteDelete(tr);
			// After the row is removed, MarkNew marks the object as not yet saved to the database.
			MarkNew();
		}

		private void ExecuteDelete(SqlTransaction tr)
		{
			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandTimeout = 0;
				cm.CommandText = "DeleteWholegoodCustomer";
				// parameters
				cm.Parameters.AddWithValue("@WholegoodCustomer_ID", _wholegoodcustomerId);
				cm.ExecuteNonQuery();
			}
		}


		#endregion
	}
	#endregion
}
