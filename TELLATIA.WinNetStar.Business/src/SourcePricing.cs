/*
 * Loads, edits and saves a list of source pricing records, each with a number, description,
 * location, default flag, core return days, and inactive and below-cost flags, plus who last
 * changed it and when. The static factories on SourcePricings send a FilterCriteria through the
 * CSLA data portal. DataPortal_Fetch opens a connection, and ExecuteFetch picks one of three
 * stored procedures by criteria type and builds a child from each row. On save, DataPortal_Update
 * first runs DeleteSelf on removed children, then Insert on new children and Update on the rest,
 * all on one open connection.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Core;
using System.Security.Principal;
using System.Security.Permissions;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business {
	[Serializable()]
	public class SourcePricings : BusinessListBase<SourcePricings, SourcePricing> {
		/// <summary>
		/// A predicate for filtered views. Active items always pass; an inactive item passes only
		/// when its DatabaseID equals filtervalue, so one chosen inactive record can stay visible.
		/// For example, an inactive item with ID 7 passes for 7 and fails for 5. filtervalue must
		/// be a boxed int and item a SourcePricing, or the casts throw.
		/// </summary>
		public static bool FilterInactive(object item, object filtervalue) {
			if (((SourcePricing)item).Inactive) {
				if (((SourcePricing)item).DatabaseID == ((int)filtervalue)) {
					return true;
				} else {
					return false;
				}
			} else {
				return true;
			}
		}

		#region Business Methods

		/// <summary>
		/// Scans in list order and returns the first child with IsDefault set, or null when none
		/// has it; if several are flagged, the later ones are never returned.
		/// </summary>
		public SourcePricing Default
		{
			get
			{
				foreach (SourcePricing child in this)
				{
					if (child.IsDefault) 
					{
						return child;
					}
				}
				return null;
			}
		}

		#endregion

		#region Object Synchronization 

		/// <summary>
		/// This is the hook behind binding's AddNew. The child it creates carries a negative
		/// temporary ID and is appended at the end of the list.
		/// </summary>
		protected override object AddNewCore()
		{
			SourcePricing item = SourcePricing.NewSourcePricing();
			Add(item);
			return item;
		}

		/// <summary>
		/// All four checks return true, so the SecurityException branches in the factories cannot
		/// be reached as the code stands.
		/// </summary>
		public static bool CanGetObject()
		{
			return true;
		}

		public static bool CanAddObject()
		{
			return true;
		}

		public static bool CanEditObject()
		{
			return true;
		}

		public static bool CanDeleteObject()
		{
			return true;
		}

		#endregion
		#region Constructor

		private SourcePricings()
		{ /* Require use of factory method */ }

		#endregion

		#region Factory Methods

		public static SourcePricings NewSourcePricings()
		{
			if (!CanAddObject())
				throw new System.Security.SecurityException("User not authorized to add a SourcePricings");
			return new SourcePricings();
		}

		public static SourcePricings GetSourcePricingsByLocation(int locationID)
		{
			if (!CanGetObject())
				throw new System.Security.SecurityException("User not authorized to view a SourcePricings");
			return Csla.DataPortal.Fetch<SourcePricings>(new FilterCriteria(0, locationID));
		}

		/// <summary>
		/// Unlike the other getters, this one does not call CanGetObject. It places a placeholder
		/// with ID 0 and empty number and description at index 0, ahead of the fetched rows; its
		/// LookupDescription is empty.
		/// </summary>
		public static SourcePricings GetSourcePricingsByLocation_ForLookup(int locationID)
		{
			SourcePricings list = Csla.DataPortal.Fetch<SourcePricings>(new FilterCriteria(0, locationID));
			list.Insert(0, SourcePricing.GetSourcePricing_ForLookupOnly(0, "", ""));
			return list;
		}

		public static SourcePricings GetSourcePricingsByID(int sourceID)
		{
			if (!CanGetObject())
				throw new System.Security.SecurityException("User not authorized to view a SourcePricings");
			return Csla.DataPortal.Fetch<SourcePricings>(new FilterCriteria(1, sourceID));
		}

		public static SourcePricings GetSourcePricingsByCompanyID(int companyID)
		{
			if (!CanGetObject())
				throw new System.Security.SecurityException("User not authorized to view a SourcePricings");
			return Csla.DataPortal.Fetch<SourcePricings>(new FilterCriteria(2, companyID));
		}

		#endregion

		#region Data Access

		/// <summary>
		/// Serializable so it can travel through the data portal. The type field picks the
		/// procedure in ExecuteFetch (0 location, 1 source, 2 company), and ID is the matching key.
		/// </summary>
		[Serializable()]
		private class FilterCriteria
		{
			public int type;
			public int ID;
			public FilterCriteria(int t, int i)
			{
				type = t;
				ID = i;
			}
		}

		private void DataPortal_Fetch(FilterCriteria criteria)
		{
			// Switched off while rows are added so no list-changed event fires for each one, then
			// switched back on once the connection is closed.
			RaiseListChangedEvents = false;
			using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();
				ExecuteFetch(cn, criteria);
			}
			RaiseListChangedEvents = true;
		}

		private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
		{
			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandTimeout = 0;
				switch (criteria.type)
				{
					case 0:
						cm.CommandType = System.Data.CommandType.StoredProcedure;
						cm.CommandText = "GetSourcePricingsByLocationID";
						cm.Parameters.AddWithValue("@LocationID", criteria.ID);
						break;
					case 1:
						cm.CommandType = System.Data.CommandType.StoredProcedure;
						cm.CommandText = "GetSourcePricingsBySourceID";
						cm.Parameters.AddWithValue("@SourceID", criteria.ID);
						break;
					case 2:
						cm.CommandType = System.Data.CommandType.StoredProcedure;
						cm.CommandText = "GetSourcePricingsByCompanyID";
						cm.Parameters.AddWithValue("@CompanyID", criteria.ID);
						break;
				}
				// SafeDataReader lets FetchObject read columns by name and turns NULLs into
				// default values.
				using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
				{
					while (dr.Read())
					{
						Add(SourcePricing.GetSourcePricing(dr));
					}
				}
			}
		}

		protected override void DataPortal_Update()
		{
			RaiseListChangedEvents = false;

			using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();
				// Deleted children go first, and the list is then emptied so the next save does
				// not send them again. Each remaining child then skips itself if it is not dirty.
				foreach (SourcePricing child in DeletedList)
				{
					child.DeleteSelf(cn);
				}
				DeletedList.Clear();
				foreach (SourcePricing child in this)
				{
					if (child.IsNew)
					{
						child.Insert(cn);
					}
					else
					{
						child.Update(cn);
					}
				}
			}
			RaiseListChangedEvents = true;
		}
		#endregion
	}


	[Serializable()]
	public class SourcePricing : BusinessBase<SourcePricing>
	{
		#region Private Members
		/// <summary>
		/// Marked NonSerialized, so the value is not carried through serialization and comes back
		/// false. It bypasses PropertyHasChanged, so toggling it never marks the object dirty or
		/// reruns rules.
		/// </summary>
		[NonSerialized]
		private bool _selected = false;
		public bool Selected { get { return _selected; } set { _selected = value; } }
		/// <summary>
		/// Shared by every SourcePricing in the process. Each blank object takes the next value
		/// counting down from -1, giving unsaved rows distinct negative IDs.
		/// </summary>
		static private int _lastId;

		private string _number = string.Empty;
		private string _description = string.Empty;

		private int _databaseID = 0;
		private int _locationID = 0;
		private bool _isDefault = false;
		private int _coreReturnDays = 0;
		private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
		private SmartDate _lastModifiedDate = new SmartDate(System.DateTime.Today);
		private bool _inactive = false;

		/// <summary>
		/// New records allow below-cost by default; a loaded record takes the stored value.
		/// </summary>
		private bool _allowBelowCost = true;

		#endregion

		#region Public and Protected Members

		#region Business Methods

		[System.ComponentModel.DataObjectField(true, true)]
		public int DatabaseID
		{
			get
			{
				CanReadProperty("DatabaseID", true);
				return _databaseID;
			}
		}

		public int LocationID
		{
			get
			{
				CanReadProperty("LocationID", true);
				return _locationID;
			}
			set
			{
				CanWriteProperty("LocationID", true);
				if (!_locationID.Equals(value))
				{
					_locationID = value;
					PropertyHasChanged("LocationID");
				}
			}
		}

		public bool Inactive
		{
			get
			{
				CanReadProperty("Inactive", true);
				return _inactive;
			}
			set
			{
				CanWriteProperty("Inactive", true);
				if (!_inactive.Equals(value))
				{
					_inactive = value;
					PropertyHasChanged("Inactive");
				}
			}
		}

		public string Number
		{
			get
			{
				CanReadProperty("Number", true);
				return _number;
			}
			set
			{
				CanWriteProperty("Number", true);
				// Null becomes empty and surrounding spaces are dropped before the comparison, so
				// setting " A1 " over a stored "A1" is no change. The 10-character limit applies
				// to the trimmed text.
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_number.Equals(value))
				{
					_number = value;
					PropertyHasChanged("Number");
				}
			}
		}

		public string Description
		{
			get
			{
				CanReadProperty("Description", true);
				return _description;
			}
			set
			{
				CanWriteProperty("Description", true);
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_description.Equals(value))
				{
					_description = value;
					PropertyHasChanged("Description");
				}
			}
		}

		public bool IsDefault
		{
			get
			{
				CanReadProperty("IsDefault", true);
				return _isDefault;
			}
			set
			{
				CanWriteProperty("IsDefault", true);
				if (!_isDefault.Equals(value))
				{
					_isDefault = value;
					// Run before PropertyHasChanged so the rule sees the new IsDefault. Any
					// failure is reported under Inactive, e.g. setting IsDefault on an inactive
					// record breaks the rule there.
					ValidationRules.CheckRules("Inactive");
					PropertyHasChanged("IsDefault");
				}
			}
		}

		public int CoreReturnDays
		{
			get
			{
				CanReadProperty("CoreReturnDays", true);
				return _coreReturnDays;
			}
			set
			{
				CanWriteProperty("CoreReturnDays", true);
				if (!_coreReturnDays.Equals(value))
				{
					_coreReturnDays = value;
					PropertyHasChanged("CoreReturnDays");
				}
			}
		}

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
				if (value == null) value = string.Empty;
				if (!_lastModifiedBy.Equals(value))
				{
					_lastModifiedBy = value;
					PropertyHasChanged("LastModifiedBy");
				}
			}
		}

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
				if (value == null)
					value = string.Empty;
				if (!_lastModifiedDate.Equals(value))
				{
					_lastModifiedDate.Text = value;
					PropertyHasChanged("LastModifiedDateString");
				}
			}
		}

		public bool AllowBelowCost
		{
			get
			{
				CanReadProperty("AllowBelowCost", true);
				return _allowBelowCost;
			}
			set
			{
				CanWriteProperty("AllowBelowCost", true);
				if (!_allowBelowCost.Equals(value))
				{
					_allowBelowCost = value;
					PropertyHasChanged("AllowBelowCost");
				}
			}
		}

		public string LookupDescription
		{
			get
			{
				// Example: Number "A1" with an empty Description gives "A1 -" after Trim; empty
				// Number with Description "Main" gives "- Main"; both empty gives empty text.
				if (string.IsNullOrEmpty(this.Number) && string.IsNullOrEmpty(this.Description)) return string.Empty;
				return (this.Number + " - " + this.Description).Trim();
			}
		}

		#endregion

		#region Factory Methods

		override protected object GetIdValue()
		{
			return _databaseID;
		}

		#endregion

		#region Validation Rules

		private void AddCustomRules()
		{
			// Attached to Inactive, so it runs when Inactive changes or rules are checked in full,
			// and the IsDefault setter reruns it as well.
			ValidationRules.AddRule<SourcePricing>(NoInactiveDefaults<SourcePricing>, "Inactive");
			// CoreReturnDays must be 0 or more.
			ValidationRules.AddRule(CommonRules.IntegerMinValue, new CommonRules.IntegerMinValueRuleArgs("CoreReturnDays", "Core Return Policy days", 0));
		}

		/// <summary>
		/// Generic over SourcePricing so it fits AddRule&lt;T&gt;. It fails with a message only
		/// when both Inactive and IsDefault are true.
		/// </summary>
		private static bool NoInactiveDefaults<T>(T target, RuleArgs e) where T : SourcePricing
		{
			if (target.Inactive && target.IsDefault)
			{
				e.Description = "The Default Source cannot be inactive";
				return false;
			}
			return true;
		}

		private void AddCommonRules()
		{
			ValidationRules.AddRule(CommonRules.StringRequired, "Number");
			// Number is required and at most 10 characters; Description may be empty but is capped
			// at 255.
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Number", 10));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Description", 255));
			ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
			ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
		}

		protected override void AddBusinessRules()
		{
			AddCommonRules();
			AddCustomRules();
		}

		#endregion

		#region Authorization Rules

		protected override void AddAuthorizationRules()
		{
		}

		#endregion

		#endregion

		#region Constructor

		private SourcePricing()
		{
			// Rules are checked at once so a blank object lists its broken rules before any edit,
			// e.g. an empty Number breaks StringRequired.
			ValidationRules.CheckRules();
			MarkAsChild();
			// Interlocked makes the decrement atomic, so two threads building records at once
			// still get different IDs.
			_databaseID = System.Threading.Interlocked.Decrement(ref _lastId);
		}

		#endregion

		#region Factory Methods

		internal static SourcePricing NewSourcePricing()
		{
			return new SourcePricing();
		}

		internal static SourcePricing GetSourcePricing(SafeDataReader dr)
		{
			return new SourcePricing(dr);
		}

		internal static SourcePricing GetSourcePricing_ForLookupOnly(int id, string number, string description)
		{
			return new SourcePricing(id, number, description);
		}

		private SourcePricing(SafeDataReader dr)
		{
			MarkAsChild();
			Fetch(dr);
		}

		/// <summary>
		/// Builds a bare lookup entry: no MarkAsChild, no rule check and no temporary ID. It keeps
		/// the given ID, such as 0, along with the default user, date and flags.
		/// </summary>
		private SourcePricing(int id, string number, string description)
		{
			_databaseID = id;
			_number = number;
			_description = description;
		}

		#endregion

		#region Data Access

		private void Fetch(SafeDataReader dr)
		{
			FetchObject(dr);
			MarkOld();
			// MarkOld clears the new and dirty flags before the rules run, so the rules judge the
			// loaded values without making the record look edited.
			ValidationRules.CheckRules();
			FetchChildren(dr);
		}

		private void FetchObject(SafeDataReader dr)
		{
			_databaseID = dr.GetInt32("DatabaseID");
			_locationID = dr.GetInt32("LocationID");
			_number = dr.GetString("Number");
			_description = dr.GetString("Description");
			_isDefault = dr.GetBoolean("IsDefault");
			_coreReturnDays = dr.GetInt32("CoreReturnDays");
			_lastModifiedBy = dr.GetString("Last_Modified_By");
			_lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
			_inactive = dr.GetBoolean("Inactive");
			_allowBelowCost = dr.GetBoolean("AllowBelowCost");
		}

		private void FetchChildren(SafeDataReader dr)
		{
		}

		internal void Insert(SqlConnection cn)
		{
			// An untouched record is skipped. After the insert, MarkOld sends the next save down
			// the Update path.
			if (!IsDirty)
				return;
			ExecuteInsert(cn);

			MarkOld();
			UpdateChildren(cn);
		}

		private void ExecuteInsert(SqlConnection cn)
		{
			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandType = System.Data.CommandType.StoredProcedure;
				cm.CommandTimeout = 0;
				cm.CommandText = "AddSourcePricing";
				AddInsertParameters(cm);

				cm.ExecuteNonQuery();
				// The procedure must fill @NewDatabaseID; its value replaces the negative
				// temporary ID, e.g. -2 becomes the stored key.
				_databaseID = (int)cm.Parameters["@NewDatabaseID"].Value;
			}
		}

		private void AddInsertParameters(SqlCommand cm)
		{
			cm.Parameters.AddWithValue("@LocationID", _locationID);
			cm.Parameters.AddWithValue("@Number", _number);
			// An empty description goes out as NULL; Number is always sent as held.
			if (_description.Length > 0)
			{
				cm.Parameters.AddWithValue("@Description", _description);
			}
			else
			{
				cm.Parameters.AddWithValue("@Description", System.DBNull.Value);
			}
			cm.Parameters.AddWithValue("@IsDefault", _isDefault);
			cm.Parameters.AddWithValue("@CoreReturnDays", _coreReturnDays);
			cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
			cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
			cm.Parameters.AddWithValue("@NewDatabaseID", _databaseID);
			cm.Parameters.AddWithValue("@Inactive", _inactive);
			cm.Parameters.AddWithValue("@AllowBelowCost", _allowBelowCost);
			// The parameter is added with the temporary ID only to create it. Marking it Output
			// here, after the last inputs, still works because SqlClient sends stored procedure
			// parameters by name.
			cm.Parameters["@NewDatabaseID"].Direction = System.Data.ParameterDirection.Output;
		}

		internal void Update(SqlConnection cn)
		{
			if (!IsDirty)
				return;

			if (IsDirty)
			{
				ExecuteUpdate(cn);

				MarkOld();
			}
			UpdateChildren(cn);
		}

		private void ExecuteUpdate(SqlConnection cn)
		{
			// The stamp is taken before the parameters are built, so it overrides anything set
			// through the LastModifiedBy or LastModifiedDateString setters.
			_lastModifiedDate = new SmartDate(System.DateTime.Now);
			_lastModifiedBy = ApplicationContext.User.Identity.Name;
			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandType = System.Data.CommandType.StoredProcedure;
				cm.CommandTimeout = 0;
				cm.CommandText = "UpdateSourcePricing";
				AddUpdateParameters(cm);

				cm.ExecuteNonQuery();
			}
		}

		private void AddUpdateParameters(SqlCommand cm)
		{
			// The procedure locates the row by this key, so the object must hold an ID from
			// FetchObject or ExecuteInsert.
			cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
			cm.Parameters.AddWithValue("@LocationID", _locationID);
			cm.Parameters.AddWithValue("@Number", _number);
			if (_description.Length > 0)
			{
				cm.Parameters.AddWithValue("@Description", _description);
			}
			else
			{
				cm.Parameters.AddWithValue("@Description", System.DBNull.Value);
			}
			cm.Parameters.AddWithValue("@IsDefault", _isDefault);
			cm.Parameters.AddWithValue("@CoreReturnDays", _coreReturnDays);
			cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
			cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
			cm.Parameters.AddWithValue("@Inactive", _inactive);
			cm.Parameters.AddWithValue("@AllowBelowCost", _allowBelowCost);
		}

		private void UpdateChildren(SqlConnection cn)
		{
		}

		internal void DeleteSelf(SqlConnection cn)
		{
			// A record that was never saved has nothing to remove. After the delete, MarkNew
			// leaves the object flagged as unsaved.
			if (!IsDirty)
				return;

			if (IsNew)
				return;
			ExecuteDelete(cn);
			MarkNew();
		}

		private void ExecuteDelete(SqlConnection cn)
		{
			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandType = System.Data.CommandType.StoredProcedure;
				cm.CommandTimeout = 0;
				cm.CommandText = "DeleteSourcePricing";
				cm.Parameters.AddWithValue("@DatabaseID", _databaseID);

				cm.ExecuteNonQuery();
			}
		}

		#endregion
	}
}
