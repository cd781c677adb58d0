/*
 * Loads, creates, saves and deletes supplier records and a list of country types in SQL Server
 * through the CSLA data portal. Each static factory hands a serializable criteria object to
 * DataPortal, which calls the matching DataPortal_ method; that method opens its own SqlConnection
 * and runs one stored procedure. SupplierEnterprise and SupplierLocation are each keyed by a
 * PartyIdFrom/PartyIdTo pair and get a Database_ID back from the insert procedure. Both stamp
 * LastModifiedBy and LastModifiedDate with the current identity and clock, and validation rules
 * run after create, after fetch and on each property change. CountryTypes loads CountryType
 * children row by row and saves them as a batch on one connection.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;
namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// Editable object for one enterprise row joining two parties; the pair of party IDs is its
	/// identity, the key for fetch and delete, and the criteria for every data-portal call.
	/// </summary>
	[Serializable()]
	public class SupplierEnterprise : Csla.BusinessBase<SupplierEnterprise>
	{
	private int _databaseId;
	private int _partyIdFrom;
	private int _partyIdTo;
	/// <summary>
	/// Zero means no home location: insert and update send 0 as DBNull, and a NULL column comes
	/// back as 0 through SafeDataReader.
	/// </summary>
	private int _eHomeLocation;
	
	/// <summary>
	/// Marks the property as a key but not an identity column for data-source designers.
	/// </summary>
	[DataObjectField(true, false)]
	public int DatabaseId
		{
			get 
			{
				// Passing true makes CSLA throw on denied access instead of returning false.
				CanReadProperty("DatabaseId", true);
				return _databaseId;
			}
		}
	
	public int PartyIdFrom
		{
			get 
			{
				CanReadProperty("PartyIdFrom", true);
				return _partyIdFrom;
			}
				set
				{
					CanWriteProperty("PartyIdFrom", true);
					// Only a real change reaches PropertyHasChanged, which marks the object dirty
					// and reruns the rules for this property.
					if (!_partyIdFrom.Equals(value))
					{
						_partyIdFrom = value;
						PropertyHasChanged("PartyIdFrom");
					}
				}
			}
	
	public int PartyIdTo
		{
			get 
			{
				CanReadProperty("PartyIdTo", true);
				return _partyIdTo;
			}
				set
				{
					CanWriteProperty("PartyIdTo", true);
					if (!_partyIdTo.Equals(value))
					{
						_partyIdTo = value;
						PropertyHasChanged("PartyIdTo");
					}
				}
			}
	
	public string EPreferredName
		{
			get 
			{
				CanReadProperty("EPreferredName", true);
				return _ePreferredName;
			}
				set
				{
					CanWriteProperty("EPreferredName", true);
					// Null becomes empty so the Equals call below never runs on a null value and
					// the field is never null; an empty name is written to the database as NULL.
					if (value == null) value = string.Empty;
					if (!_ePreferredName.Equals(value))
					{
						_ePreferredName = value;
						PropertyHasChanged("EPreferredName");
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
	
	public System.DateTime LastModifiedDate
		{
			get 
			{
				CanReadProperty("LastModifiedDate", true);
				// Exposes the DateTime inside the SmartDate; an empty SmartDate gives its min or
				// max date depending on EmptyIsMin.
				return _lastModifiedDate.Date;
			}
		}
	
	public string LastModifiedDateString
		{
			get 
			{
				CanReadProperty("LastModifiedDateString", true);
				// Editable text form of the same SmartDate; the setter assigns Text, which
				// SmartDate parses into a date.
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
	
	public int EHomeLocation
		{
			get 
			{
				return _eHomeLocation;
			}
				set
				{
					if (!_eHomeLocation.Equals(value))
					{
						_eHomeLocation = value;
						PropertyHasChanged("EHomeLocation");
					}
				}
			}
	
	
	protected override object GetIdValue()
	{
		// Builds the identity from both party IDs, e.g. 12 and 34 give "12:34", so two objects
		// with the same pair are treated as the same entity.
		return string.Format("{0}:{1}", _partyIdFrom, _partyIdTo);
	}
	
	#region Validation Rules
	
		private void AddCommonRules()
		{
			// A name longer than 50 characters breaks this rule; an empty one is allowed and is
			// stored as NULL.
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("EPreferredName", 50));
			ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
// Applies to the text form, so clearing LastModifiedDateString leaves the object invalid.
ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
		}
	
		/// <summary>
		/// The rules registered here run in CheckRules calls during create and fetch and in
		/// PropertyHasChanged on each property change.
		/// </summary>
		protected override void AddBusinessRules()
		{
			AddCommonRules();
			AddCustomRules();
		}
		private void AddCustomRules()
		{
		}

	#endregion
	
		private string _ePreferredName = string.Empty;
		/// <summary>
		/// A new object defaults to the current user's name; if that name is empty, the
		/// StringRequired rule on LastModifiedBy is broken until it is set.
		/// </summary>
		private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
		private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);
	
		/// <summary>
		/// Private, so callers must use the static factories; the data portal builds the instance
		/// itself.
		/// </summary>
		private SupplierEnterprise()
		{ /* require use of factory methods */ }
		
		public static SupplierEnterprise NewSupplierEnterprise(int partyIdFrom, int partyIdTo)
		{
			// Goes through DataPortal_Create, which never touches the database.
			return DataPortal.Create<SupplierEnterprise>(new Criteria(partyIdFrom, partyIdTo));
		}
		
		public static SupplierEnterprise GetSupplierEnterprise(int partyIdFrom, int partyIdTo)
		{
			return DataPortal.Fetch<SupplierEnterprise>(new Criteria(partyIdFrom, partyIdTo));
		}
		
		
		public static void DeleteSupplierEnterprise(int partyIdFrom, int partyIdTo)
		{
			// Deletes by key without loading the object first.
			DataPortal.Delete(new Criteria(partyIdFrom, partyIdTo));
		}
		
		/// <summary>
		/// RunLocal keeps this create in the calling process even with a remote data portal; it
		/// only stores the keys and runs the rules so broken rules show at once.
		/// </summary>
		[RunLocal]
		private void DataPortal_Create(Criteria criteria)
		{
			_partyIdFrom = criteria.PartyIdFrom;
			_partyIdTo = criteria.PartyIdTo;
			ValidationRules.CheckRules();
		}
	
		private void DataPortal_Fetch(Criteria criteria)
		{
		// Each call opens and disposes its own connection; nothing is shared between operations.
		using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
		{
			cn.Open();
			ExecuteFetch(cn, criteria);
		}
		}
		
		private void ExecuteFetch(SqlConnection cn, Criteria criteria)
		{
			using (var cm = cn.CreateCommand())
			{
			cm.CommandType = CommandType.StoredProcedure;
			// A CommandTimeout of 0 lets the command wait without a time limit.
			cm.CommandTimeout = 0;
			cm.CommandText = "GetSupplierEnterprise";
			cm.Parameters.AddWithValue("@Party_ID_From", criteria.PartyIdFrom);
			cm.Parameters.AddWithValue("@Party_ID_To", criteria.PartyIdTo);
			// SafeDataReader turns NULL columns into defaults such as an empty string or 0, which
			// the 0 and empty sentinels in the parameter code rely on.
			using (var dr = new SafeDataReader(cm.ExecuteReader()))
			{
				FetchObject(dr);
				// Rules run after the fields are loaded so IsValid reflects the stored data rather
				// than the defaults.
				ValidationRules.CheckRules();
				FetchChildren(dr);
			}
			}
		}
		
		private void FetchObject(SafeDataReader dr)
		{
				// Only the first row of the result is read.
				dr.Read();
				_databaseId = dr.GetInt32("Database_ID");
				_partyIdFrom = dr.GetInt32("Party_ID_From");
				_partyIdTo = dr.GetInt32("Party_ID_To");
				_ePreferredName = dr.GetString("E_Preferred_Name");
				_lastModifiedBy = dr.GetString("Last_Modified_By");
				// Passes the current EmptyIsMin setting, so a NULL date becomes an empty SmartDate
				// that behaves the same way as before.
				_lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
				_eHomeLocation = dr.GetInt32("E_Home_Location");
		}
		
		private void FetchChildren(SafeDataReader dr)
		{
		}
		
		
	
		/// <summary>
		/// Called by Save when the object is new; the empty UpdateChildren call shares the same
		/// open connection.
		/// </summary>
		protected override void DataPortal_Insert()
		{
		using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
		{
			cn.Open();
			ExecuteInsert(cn);
			UpdateChildren(cn);
		}
		}
		
		private void ExecuteInsert(SqlConnection cn)
		{
			using (var cm = cn.CreateCommand())
			{
			cm.CommandType = CommandType.StoredProcedure;
			cm.CommandTimeout = 0;
			cm.CommandText = "AddSupplierEnterprise";
			AddInsertParameters(cm);
			cm.ExecuteNonQuery();
			// Read after ExecuteNonQuery, when output parameters hold the value the procedure set;
			// the cast expects an int, not DBNull.
			_databaseId = (int)cm.Parameters["@NewDatabase_ID"].Value;
			}
		}
		
		private void AddInsertParameters(SqlCommand cm)
		{
			cm.Parameters.AddWithValue("@Party_ID_From", _partyIdFrom);
			cm.Parameters.AddWithValue("@Party_ID_To", _partyIdTo);
			// Round trip: a NULL name fetches as "", and "" is written back as NULL, so the two
			// never both appear in stored data.
			if (_ePreferredName.Length > 0)
			{
				cm.Parameters.AddWithValue("@E_Preferred_Name", _ePreferredName);
			}
			else
			{
				cm.Parameters.AddWithValue("@E_Preferred_Name", System.DBNull.Value);
			}
			cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
			cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
			// Home location 0 is stored as NULL, mirroring how a NULL fetches as 0.
			if (_eHomeLocation != 0)
			{
				cm.Parameters.AddWithValue("@E_Home_Location", _eHomeLocation);
			}
			else
			{
				cm.Parameters.AddWithValue("@E_Home_Location", System.DBNull.Value);
			}
			cm.Parameters.AddWithValue("@NewDatabase_ID", _databaseId);
			// Must be marked Output, or the value read after execution is only the 0 that was
			// passed in.
			cm.Parameters["@NewDatabase_ID"].Direction = ParameterDirection.Output;
		}
		
		protected override void DataPortal_Update()
		{
		using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
		{
			cn.Open();
			// Skips the procedure for a clean object, so LastModifiedBy and LastModifiedDate
			// change only when some data did.
			if (this.IsDirty)
			{
				ExecuteUpdate(cn);
			}
			UpdateChildren(cn);
		}
		}
		
		private void ExecuteUpdate(SqlConnection cn)
		{
			// Stamp is refreshed before AddUpdateParameters reads these fields; reversing the
			// order would save the previous stamp.
			_lastModifiedDate = new SmartDate(DateTime.Now);
			_lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
			using (var cm = cn.CreateCommand())
			{
			cm.CommandType = CommandType.StoredProcedure;
			cm.CommandTimeout = 0;
			cm.CommandText = "UpdateSupplierEnterprise";
			AddUpdateParameters(cm);
			cm.ExecuteNonQuery();
			}
		}
		
		private void AddUpdateParameters(SqlCommand cm)
		{
			// Sends Database_ID along with both party IDs; the procedure decides which of them to
			// match on.
			cm.Parameters.AddWithValue("@Database_ID", _databaseId);
			cm.Parameters.AddWithValue("@Party_ID_From", _partyIdFrom);
			cm.Parameters.AddWithValue("@Party_ID_To", _partyIdTo);
			if (_ePreferredName.Length > 0)
			{
				cm.Parameters.AddWithValue("@E_Preferred_Name", _ePreferredName);
			}
			else
			{
				cm.Parameters.AddWithValue("@E_Preferred_Name", System.DBNull.Value);
			}
			cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
			cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
			if (_eHomeLocation != 0)
			{
				cm.Parameters.AddWithValue("@E_Home_Location", _eHomeLocation);
			}
			else
			{
				cm.Parameters.AddWithValue("@E_Home_Location", System.DBNull.Value);
			}
		}
		
		private void UpdateChildren(SqlConnection cn)
		{
		}
		
		
		protected override void DataPortal_DeleteSelf()
		{
			// Uses the current field values, so after a change to a party ID it deletes the row
			// matching the new pair, not the fetched one.
			DataPortal_Delete(new Criteria(_partyIdFrom, _partyIdTo));
		}
		
		private void DataPortal_Delete(Criteria criteria)
		{
		using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
		{
			cn.Open();
			ExecuteDelete(cn, criteria);
		}
		}
		
		/// <summary>
		/// Delete matches on the party pair, not on Database_ID.
		/// </summary>
		private void ExecuteDelete(SqlConnection cn, Criteria criteria)
		{
			using (var cm = cn.CreateCommand())
			{
			cm.CommandType = CommandType.StoredProcedure;
			cm.CommandTimeout = 0;
			cm.CommandText = "DeleteSupplierEnterprise";
			cm.Parameters.AddWithValue("@Party_ID_From", criteria.PartyIdFrom);
			cm.Parameters.AddWithValue("@Party_ID_To", criteria.PartyIdTo);
			cm.ExecuteNonQuery();
			}
		}
		
		/// <summary>
		/// Serializable so it can travel to a remote data portal; being a private nested type, it
		/// routes calls only to this class's DataPortal_ methods.
		/// </summary>
		[Serializable()]
		private class Criteria
		{
			public int PartyIdFrom;
			public int PartyIdTo;
			
			public Criteria(int partyIdFrom, int partyIdTo)
			{
				PartyIdFrom = partyIdFrom;
				PartyIdTo = partyIdTo;
			}
		}
	}



	/// <summary>
	/// Editable object for a supplier location row, keyed and persisted the same way as
	/// SupplierEnterprise, with an inactive flag as its only data besides the keys and the
	/// modification stamp.
	/// </summary>
	[Serializable()]
	public class SupplierLocation : Csla.BusinessBase<SupplierLocation>
	{
	/// <summary>
	/// Defaults to false; unlike the text and location fields of SupplierEnterprise, it is always
	/// sent as a value and never mapped to NULL.
	/// </summary>
	private bool _lInactive;
	private int _databaseId;
	private int _partyIdFrom;
	private int _partyIdTo;
	
	public bool LInactive
		{
			get 
			{
				CanReadProperty("LInactive", true);
				return _lInactive;
			}
				set
				{
					CanWriteProperty("LInactive", true);
					if (!_lInactive.Equals(value))
					{
						_lInactive = value;
						PropertyHasChanged("LInactive");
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
	
	public System.DateTime LastModifiedDate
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
	
	[DataObjectField(true, false)]
	public int DatabaseId
		{
			get 
			{
				CanReadProperty("DatabaseId", true);
				return _databaseId;
			}
		}
	
	public int PartyIdFrom
		{
			get 
			{
				CanReadProperty("PartyIdFrom", true);
				return _partyIdFrom;
			}
				set
				{
					CanWriteProperty("PartyIdFrom", true);
					if (!_partyIdFrom.Equals(value))
					{
						_partyIdFrom = value;
						PropertyHasChanged("PartyIdFrom");
					}
				}
			}
	
	public int PartyIdTo
		{
			get 
			{
				CanReadProperty("PartyIdTo", true);
				return _partyIdTo;
			}
				set
				{
					CanWriteProperty("PartyIdTo", true);
					if (!_partyIdTo.Equals(value))
					{
						_partyIdTo = value;
						PropertyHasChanged("PartyIdTo");
					}
				}
			}
	
	
	protected override object GetIdValue()
	{
		// Same composite identity as SupplierEnterprise, e.g. 5 and 9 give "5:9".
		return string.Format("{0}:{1}", _partyIdFrom, _partyIdTo);
	}
	
	#region Validation Rules
	
		private void AddCommonRules()
		{
			// LastModifiedBy is required and capped at 50 characters; the date text is required
			// too.
			ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
		}
	
		protected override void AddBusinessRules()
		{
			AddCommonRules();
			AddCustomRules();
		}
		private void AddCustomRules()
		{
		}

	#endregion
	
		/// <summary>
		/// The stamp defaults to the current identity and time, as in SupplierEnterprise.
		/// </summary>
		private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
		private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);
	
		private SupplierLocation()
		{ /* require use of factory methods */ }
		
		public static SupplierLocation NewSupplierLocation(int partyIdFrom, int partyIdTo)
		{
			return DataPortal.Create<SupplierLocation>(new Criteria(partyIdFrom, partyIdTo));
		}
		
		public static SupplierLocation GetSupplierLocation(int partyIdFrom, int partyIdTo)
		{
			return DataPortal.Fetch<SupplierLocation>(new Criteria(partyIdFrom, partyIdTo));
		}
		
		
		public static void DeleteSupplierLocation(int partyIdFrom, int partyIdTo)
		{
			DataPortal.Delete(new Criteria(partyIdFrom, partyIdTo));
		}
		
		/// <summary>
		/// Runs locally and only records the keys and checks rules.
		/// </summary>
		[RunLocal]
		private void DataPortal_Create(Criteria criteria)
		{
			_partyIdFrom = criteria.PartyIdFrom;
			_partyIdTo = criteria.PartyIdTo;
			ValidationRules.CheckRules();
		}
	
		private void DataPortal_Fetch(Criteria criteria)
		{
		using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
		{
			cn.Open();
			ExecuteFetch(cn, criteria);
		}
		}
		
		private void ExecuteFetch(SqlConnection cn, Criteria criteria)
		{
			using (var cm = cn.CreateCommand())
			{
			cm.CommandType = CommandType.StoredProcedure;
			cm.CommandTimeout = 0;
			cm.CommandText = "GetSupplierLocation";
			cm.Parameters.AddWithValue("@Party_ID_From", criteria.PartyIdFrom);
			cm.Parameters.AddWithValue("@Party_ID_To", criteria.PartyIdTo);
			using (var dr = new SafeDataReader(cm.ExecuteReader()))
			{
				FetchObject(dr);
				ValidationRules.CheckRules();
				FetchChildren(dr);
			}
			}
		}
		
		private void FetchObject(SafeDataReader dr)
		{
				// Reads only the first row; columns map one to one onto the fields.
				dr.Read();
				_lInactive = dr.GetBoolean("L_Inactive");
				_lastModifiedBy = dr.GetString("Last_Modified_By");
				_lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
				_databaseId = dr.GetInt32("Database_ID");
				_partyIdFrom = dr.GetInt32("Party_ID_From");
				_partyIdTo = dr.GetInt32("Party_ID_To");
		}
		
		private void FetchChildren(SafeDataReader dr)
		{
		}
		
		
	
		protected override void DataPortal_Insert()
		{
		using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
		{
			cn.Open();
			ExecuteInsert(cn);
			UpdateChildren(cn);
		}
		}
		
		private void ExecuteInsert(SqlConnection cn)
		{
			using (var cm = cn.CreateCommand())
			{
			cm.CommandType = CommandType.StoredProcedure;
			cm.CommandTimeout = 0;
			cm.CommandText = "AddSupplierLocation";
			AddInsertParameters(cm);
			cm.ExecuteNonQuery();
			_databaseId = (int)cm.Parameters["@NewDatabase_ID"].Value;
			}
		}
		
		private void AddInsertParameters(SqlCommand cm)
		{
			// Every parameter is sent as is; nothing is converted to DBNull here.
			cm.Parameters.AddWithValue("@L_Inactive", _lInactive);
			cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
			cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
			cm.Parameters.AddWithValue("@Party_ID_From", _partyIdFrom);
			cm.Parameters.AddWithValue("@Party_ID_To", _partyIdTo);
			cm.Parameters.AddWithValue("@NewDatabase_ID", _databaseId);
			// Output direction lets ExecuteInsert read back the new Database_ID.
			cm.Parameters["@NewDatabase_ID"].Direction = ParameterDirection.Output;
		}
		
		protected override void DataPortal_Update()
		{
		using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
		{
			cn.Open();
			// Clean objects skip the update procedure and keep their old stamp.
			if (this.IsDirty)
			{
				ExecuteUpdate(cn);
			}
			UpdateChildren(cn);
		}
		}
		
		private void ExecuteUpdate(SqlConnection cn)
		{
			// Stamp fields change before AddUpdateParameters copies them into the command.
			_lastModifiedDate = new SmartDate(DateTime.Now);
			_lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
			using (var cm = cn.CreateCommand())
			{
			cm.CommandType = CommandType.StoredProcedure;
			cm.CommandTimeout = 0;
			cm.CommandText = "UpdateSupplierLocation";
			AddUpdateParameters(cm);
			cm.ExecuteNonQuery();
			}
		}
		
		private void AddUpdateParameters(SqlCommand cm)
		{
			cm.Parameters.AddWithValue("@L_Inactive", _lInactive);
			cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
			cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
			cm.Parameters.AddWithValue("@Database_ID", _databaseId);
			cm.Parameters.AddWithValue("@Party_ID_From", _partyIdFrom);
			cm.Parameters.AddWithValue("@Party_ID_To", _partyIdTo);
		}
		
		private void UpdateChildren(SqlConnection cn)
		{
		}
		
		
		protected override void DataPortal_DeleteSelf()
		{
			// Deletes by the current party pair.
			DataPortal_Delete(new Criteria(_partyIdFrom, _partyIdTo));
		}
		
		private void DataPortal_Delete(Criteria criteria)
		{
		using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
		{
			cn.Open();
			ExecuteDelete(cn, criteria);
		}
		}
		
		private void ExecuteDelete(SqlConnection cn, Criteria criteria)
		{
			using (var cm = cn.CreateCommand())
			{
			cm.CommandType = CommandType.StoredProcedure;
			cm.CommandTimeout = 0;
			cm.CommandText = "DeleteSupplierLocation";
			cm.Parameters.AddWithValue("@Party_ID_From", criteria.PartyIdFrom);
			cm.Parameters.AddWithValue("@Party_ID_To", criteria.PartyIdTo);
			cm.ExecuteNonQuery();
			}
		}
		
		[Serializable()]
		private class Criteria
		{
			public int PartyIdFrom;
			public int PartyIdTo;
			
			public Criteria(int partyIdFrom, int partyIdTo)
			{
				PartyIdFrom = partyIdFrom;
				PartyIdTo = partyIdTo;
			}
		}
	}



	/// <summary>
	/// Editable root list of CountryType children; it has no rules of its own and saves all items
	/// together on one connection.
	/// </summary>
	[Serializable()]
	public class CountryTypes : BusinessListBase<CountryTypes, CountryType>
	{
	
	
		/// <summary>
		/// Used when a bound grid or list adds a row: it creates a new child through its factory
		/// and adds it to the list.
		/// </summary>
		protected override object AddNewCore()
		{
		    CountryType item = CountryType.NewCountryType();
		    Add(item);
		    return item;
		}
	
		private CountryTypes()
		{ /* require use of factory methods */ }
		
		public static CountryTypes NewCountryTypes()
		{
			// Creates an empty list directly, without going through the data portal.
			return new CountryTypes();
		}
		
	
		
		public static CountryTypes GetCountryTypes()
		{
			// The FilterCriteria has no fields; it only routes the call to DataPortal_Fetch.
			return DataPortal.Fetch<CountryTypes>(new FilterCriteria());
		}
		
		private void DataPortal_Fetch(FilterCriteria criteria)
		{
			// Suppresses a ListChanged event for each row added during the load; events are turned
			// back on at the end.
			this.RaiseListChangedEvents = false;
			using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
			cn.Open();
			ExecuteFetch(cn, criteria);
			}
			this.RaiseListChangedEvents = true;
		}
	
		private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
		{
			using (var cm = cn.CreateCommand())
			{
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "GetCountryTypes";
				cm.CommandTimeout = 0;
				using (var dr = new SafeDataReader(cm.ExecuteReader()))
				{
					while (dr.Read())
					{
						// Each row is turned into a child by CountryType.GetCountryType while the
						// reader sits on that row.
						Add(CountryType.GetCountryType(dr));
					}
				}
			}
		}
	
		protected override void DataPortal_Update()
		{
			this.RaiseListChangedEvents = false;
			using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();
				// Removed items are deleted first, using the same connection as the inserts and
				// updates that follow.
				foreach (CountryType item in DeletedList)
					item.DeleteSelf(cn);
				// Cleared after the deletes so a later save does not try to delete the same items
				// again.
				DeletedList.Clear();
				foreach (CountryType item in this)
				{
					// New items are inserted and all others go to Update; whether an unchanged
					// item writes anything is up to CountryType.
					if (item.IsNew)
						item.Insert(cn);
					else
						item.Update(cn);
				}
			}
			this.RaiseListChangedEvents = true;
		}
		
		/// <summary>
		/// Empty criteria type, so the data portal can pick the matching DataPortal_Fetch overload.
		/// </summary>
		[Serializable()]
		private class FilterCriteria
		{
  			public FilterCriteria()
			{}
		}
}

}
