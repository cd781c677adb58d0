#if !SILVERLIGHT
using System;
using Csla;
using Csla.Data;
using Csla.Validation;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
	#region MapItems
	[Serializable()]
	public class MapItems : BusinessListBase<MapItems, MapItem>
	{
		#region Collection Business Methods

		protected override object AddNewCore()
		{
			var item = MapItem.NewMapItemChild();
			Add(item);
			return item;
		}

		#endregion

		#region Constructor

		private MapItems()
		{ /* require use of factory method */ }

		#endregion

		#region Factory Methods

		public static MapItems NewMapItems()
		{
			return new MapItems();
		}

		public static MapItems GetMapItems()
		{
			return DataPortal.Fetch<MapItems>(new FilterCriteria());
		}

		private void DataPortal_Fetch(FilterCriteria criteria)
		{
			this.RaiseListChangedEvents = false;
			using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();
				this.ExecuteFetch(cn, criteria);
			}
			this.RaiseListChangedEvents = true;
		}

		private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
		{
			using (var cmd = cn.CreateCommand())
			{
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.CommandText = "GetMapItems";
				cmd.CommandTimeout = 0;

				using (SafeDataReader dr = new SafeDataReader(cmd.ExecuteReader()))
				{
					while (dr.Read())
					{
						this.Add(MapItem.GetMapItem(dr));
					}
				}
			}
		}

		#endregion

		#region Data Access

		[Serializable()]
		private class FilterCriteria
		{
			public FilterCriteria()
			{ }
		}

		protected override void DataPortal_Update()
		{
			RaiseListChangedEvents = false;
			// loop through each deleted child object and call its DeleteSelf() method
			using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();
				foreach (MapItem item in DeletedList)
					item.DeleteSelf(cn);

				// then clear the list of deleted objects because they are truly gone now.
				DeletedList.Clear();

				// loop through each non-deleted child object and call its Insert() or Update() method
				foreach (MapItem item in this)
				{
					if (item.IsNew)
					{
						item.Insert(cn, this);
					}
					else
						item.Update(cn, this);
				}
			}
			RaiseListChangedEvents = true;
		}

		#endregion
	}
	#endregion

	#region MapItem
	[Serializable()]
	public class MapItem : BusinessBase<MapItem>
	{
		#region Business Methods
		private int _id;
		[System.ComponentModel.DataObjectField(true, true)]
		public int Id
		{
			get { return _id; }
		}

		private string _description = string.Empty;
		public string Description
		{
			get { return _description; }
			set
			{
				if (value == null) value = string.Empty;
				if (!_description.Equals(value))
				{
					_description = value;
					PropertyHasChanged("Description");
				}
			}
		}

		private string _address = string.Empty;
		public string Address
		{
			get { return _address; }
			set
			{
				if (value == null) value = string.Empty;
				if (!_address.Equals(value))
				{
					_address = value;
					PropertyHasChanged("Address");
				}
			}
		}

		private string _city = string.Empty;
		public string City
		{
			get { return _city; }
			set
			{
				if (value == null) value = string.Empty;
				if (!_city.Equals(value))
				{
					_city = value;
					PropertyHasChanged("City");
				}
			}
		}

		private string _state = string.Empty;
		public string State
		{
			get { return _state; }
			set
			{
				if (value == null) value = string.Empty;
				if (!_state.Equals(value))
				{
					_state = value;
					PropertyHasChanged("State");
				}
			}
		}

		private string _zip = string.Empty;
		public string Zip
		{
			get { return _zip; }
			set
			{
				if (value == null) value = string.Empty;
				if (!_zip.Equals(value))
				{
					_zip = value;
					PropertyHasChanged("Zip");
				}
			}
		}

		private string _country = string.Empty;
		public string Country
		{
			get { return _country; }
			set
			{
				if (value == null) value = string.Empty;
				if (!_country.Equals(value))
				{
					_country = value;
					PropertyHasChanged("Country");
				}
			}
		}

		private decimal _latitude = 0;
		public decimal Latitude
		{
			get { return _latitude; }
			set
			{
				if (!_latitude.Equals(value))
				{
					_latitude = value;
					PropertyHasChanged("Latitude");
				}
			}
		}

		private decimal _longitude = 0;
		public decimal Longitude
		{
			get { return _longitude; }
			set
			{
				if (!_longitude.Equals(value))
				{
					_longitude = value;
					PropertyHasChanged("Longitude");
				}
			}
		}

		private short _timezone = 0;
		public short Timezone
		{
			get { return _timezone; }
			set
			{
				if (!_timezone.Equals(value))
				{
					_timezone = value;
					PropertyHasChanged("Timezone");
				}
			}
		}

		private bool _dst = false;
		public bool Dst
		{
			get { return _dst; }
			set
			{
				if (!_dst.Equals(value))
				{
					_dst = value;
					PropertyHasChanged("Dst");
				}
			}
		}

		private bool _inactive = false;
		public bool Inactive
		{
			get { return _inactive; }
			set
			{
				if (!_inactive.Equals(value))
				{
					_inactive = value;
					PropertyHasChanged("Inactive");
				}
			}
		}

		/// <summary>
		/// Returns the value of the id
		/// field, which is also the 
		/// BusinessBase.Id value.
		/// </summary>
		protected override object GetIdValue()
		{
			return _id;
		}
		#endregion

		#region Validation Rules

		private void AddCustomRules()
		{
		}

		private void AddCommonRules()
		{
			ValidationRules.AddRule(CommonRules.StringRequired, "Description");
			ValidationRules.AddRule(CommonRules.StringMaxLength,
				new CommonRules.MaxLengthRuleArgs("Description", 100));
			ValidationRules.AddRule(CommonRules.StringMaxLength,
				new CommonRules.MaxLengthRuleArgs("Address", 100));
			ValidationRules.AddRule(CommonRules.StringMaxLength,
				new CommonRules.MaxLengthRuleArgs("City", 50));
			ValidationRules.AddRule(CommonRules.StringMaxLength,
				new CommonRules.MaxLengthRuleArgs("State", 2));
			ValidationRules.AddRule(CommonRules.StringMaxLength,
				new CommonRules.MaxLengthRuleArgs("Zip", 10));
			ValidationRules.AddRule(CommonRules.StringMaxLength,
				new CommonRules.MaxLengthRuleArgs("Country", 50));
		}

		/// <summary>
		/// Allows you to add your own business rules.
		/// The base class provides standard rules
		/// through the AddCommonRules() method.
		/// </summary>
		protected override void AddBusinessRules()
		{
			AddCommonRules();
			AddCustomRules();
		}

		#endregion

		#region Factory Methods

		private MapItem()
		{ /* require use of factory method */ }

		public static MapItem NewMapItem()
		{
			return DataPortal.Create<MapItem>();
		}

		public static MapItem GetMapItem(int id)
		{
			return DataPortal.Fetch<MapItem>(new Criteria(id));
		}

		public static void DeleteMapItem(int id)
		{
			DataPortal.Delete(new Criteria(id));
		}

		internal static MapItem NewMapItemChild()
		{
			MapItem child = new MapItem();
			child.ValidationRules.CheckRules();
			child.MarkAsChild();
			return child;
		}

		internal static MapItem GetMapItem(SafeDataReader dr)
		{
			MapItem child = new MapItem();
			child.MarkAsChild();
			child.Fetch(dr);
			return child;
		}

		[RunLocal]
		protected override void DataPortal_Create()
		{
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
			using (var cmd = cn.CreateCommand())
			{
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.CommandText = "GetMapItem";
				cmd.CommandTimeout = 0;
				cmd.Parameters.AddWithValue("@ID", criteria.Id);

				using (SafeDataReader dr = new SafeDataReader(cmd.ExecuteReader()))
				{
					dr.Read();
					FetchObject(dr);
					ValidationRules.CheckRules();
					FetchChildren(dr);
				}
			}
		}

		protected override void DataPortal_Insert()
		{
			using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();
				ExecuteInsert(cn, null);
				UpdateChildren(cn);
			}
		}

		protected override void DataPortal_Update()
		{
			using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();
				if (base.IsDirty)
				{
					ExecuteUpdate(cn, null);
				}
				UpdateChildren(cn);
			}
		}

		protected override void DataPortal_DeleteSelf()
		{
			DataPortal_Delete(new Criteria(_id));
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
			using (var cmd = cn.CreateCommand())
			{
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.CommandText = "DeleteMapItem";
				cmd.Parameters.AddWithValue("@ID", criteria.Id);
				cmd.ExecuteNonQuery();
			}
		}

		[Serializable()]
		private class Criteria
		{
			public int Id;
			public Criteria(int id)
			{ Id = id; }
		}

		private void Fetch(SafeDataReader dr)
		{
			FetchObject(dr);
			MarkOld();
			ValidationRules.CheckRules();
			FetchChildren(dr);
		}

		private void FetchObject(SafeDataReader dr)
		{
			_id = dr.GetInt32("ID");
			_description = dr.GetString("Description");
			_address = dr.GetString("Address");
			_city = dr.GetString("City");
			_state = dr.GetString("State");
			_zip = dr.GetString("Zip");
			_country = dr.GetString("Country");
			_latitude = dr.GetDecimal("Latitude");
			_longitude = dr.GetDecimal("Longitude");
			_timezone = dr.GetInt16("Timezone");
			_dst = dr.GetBoolean("DST");
			_inactive = dr.GetBoolean("Inactive");
		}

		private void FetchChildren(SafeDataReader dr)
		{
		}

		internal void Insert(SqlConnection cn, MapItems parent)
		{
			if (!IsDirty)
				return;

			ExecuteInsert(cn, parent);

			MarkOld();
			UpdateChildren(cn);
		}

		private void ExecuteInsert(SqlConnection cn, MapItems parent)
		{
			using (var cm = cn.CreateCommand())
			{
				cm.CommandType = System.Data.CommandType.StoredProcedure;
				cm.CommandText = "AddMapItem";
				AddInsertParameters(cm, parent);
				cm.ExecuteNonQuery();
				_id = (int)cm.Parameters["@NewID"].Value;
			}
		}

		private void AddInsertParameters(SqlCommand cm, MapItems parent)
		{
			cm.Parameters.AddWithValue("@Description", _description);
			if (_address.Length > 0) cm.Parameters.AddWithValue("@Address", _address);
			else cm.Parameters.AddWithValue("@Address", DBNull.Value);
			if (_city.Length > 0) cm.Parameters.AddWithValue("@City", _city);
			else cm.Parameters.AddWithValue("@City", DBNull.Value);
			if (_state.Length > 0) cm.Parameters.AddWithValue("@State", _state);
			else cm.Parameters.AddWithValue("@State", DBNull.Value);
			if (_zip.Length > 0) cm.Parameters.AddWithValue("@Zip", _zip);
			else cm.Parameters.AddWithValue("@Zip", DBNull.Value);
			if (_country.Length > 0) cm.Parameters.AddWithValue("@Country", _country);
			else cm.Parameters.AddWithValue("@Country", DBNull.Value);
			cm.Parameters.AddWithValue("@Latitude", _latitude);
			cm.Parameters.AddWithValue("@Longitude", _longitude);
			if (_timezone != 0) cm.Parameters.AddWithValue("@Timezone", _timezone);
			else cm.Parameters.AddWithValue("@Timezone", DBNull.Value);
			if (_dst) cm.Parameters.AddWithValue("@DST", _dst);
			else cm.Parameters.AddWithValue("@DST", DBNull.Value);
			if (_inactive) cm.Parameters.AddWithValue("@Inactive", _inactive);
			else cm.Parameters.AddWithValue("@Inactive", DBNull.Value);

			cm.Parameters.AddWithValue("@NewID", _id).Direction = System.Data.ParameterDirection.Output;
		}

		internal void Update(SqlConnection cn, MapItems parent)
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

		private void ExecuteUpdate(SqlConnection cn, MapItems parent)
		{
			using (var cm = cn.CreateCommand())
			{
				cm.CommandType = System.Data.CommandType.StoredProcedure;
				cm.CommandText = "UpdateMapItem";
				AddUpdateParameters(cm, parent);
				cm.ExecuteNonQuery();
			}
		}

		private void AddUpdateParameters(SqlCommand cm, MapItems parent)
		{
			cm.Parameters.AddWithValue("@ID", _id);
			cm.Parameters.AddWithValue("@Description", _description);
			if (_address.Length > 0) cm.Parameters.AddWithValue("@Address", _address);
			else cm.Parameters.AddWithValue("@Address", DBNull.Value);
			if (_city.Length > 0) cm.Parameters.AddWithValue("@City", _city);
			else cm.Parameters.AddWithValue("@City", DBNull.Value);
			if (_state.Length > 0) cm.Parameters.AddWithValue("@State", _state);
			else cm.Parameters.AddWithValue("@State", DBNull.Value);
			if (_zip.Length > 0) cm.Parameters.AddWithValue("@Zip", _zip);
			else cm.Parameters.AddWithValue("@Zip", DBNull.Value);
			if (_country.Length > 0) cm.Parameters.AddWithValue("@Country", _country);
			else cm.Parameters.AddWithValue("@Country", DBNull.Value);
			cm.Parameters.AddWithValue("@Latitude", _latitude);
			cm.Parameters.AddWithValue("@Longitude", _longitude);
			if (_timezone != 0) cm.Parameters.AddWithValue("@Timezone", _timezone);
			else cm.Parameters.AddWithValue("@Timezone", DBNull.Value);
			if (_dst) cm.Parameters.AddWithValue("@DST", _dst);
			else cm.Parameters.AddWithValue("@DST", DBNull.Value);
			if (_inactive) cm.Parameters.AddWithValue("@Inactive", _inactive);
			else cm.Parameters.AddWithValue("@Inactive", DBNull.Value);
		}

		private void UpdateChildren(SqlConnection cn)
		{
		}

		internal void DeleteSelf(SqlConnection cn)
		{
			// if we're not dirty then don't update the database
			if (!this.IsDirty)
				return;

			// if we are new then we don't need to update the database
			if (this.IsNew)
				return;

			ExecuteDelete(cn, new Criteria(_id));
			this.MarkNew();
		}

		#endregion
	}
	#endregion

	#region RentalUnitLocations
	[Serializable()]
	public class RentalUnitLocations : ReadOnlyListBase<RentalUnitLocations, RentalUnitLocation>
	{
		#region Factory Methods

		private RentalUnitLocations()
		{ /* require use of factory method */ }

		public static RentalUnitLocations GetRentalUnitLocations(int locationid)
		{
			return DataPortal.Fetch<RentalUnitLocations>(new FilterCriteria(locationid));
		}

		#endregion

		#region Data Access

		[Serializable()]
		private class FilterCriteria
		{
			public int LocationID;
			public FilterCriteria(int locationid)
			{
				LocationID = locationid;
			}
		}

		private void DataPortal_Fetch(FilterCriteria criteria)
		{
			this.RaiseListChangedEvents = false;
			this.IsReadOnly = false;
			using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();
				this.ExecuteFetch(cn, criteria);
			}
			this.IsReadOnly = true;
			this.RaiseListChangedEvents = true;
		}

		private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
		{
			using (var cmd = cn.CreateCommand())
			{
				cmd.CommandTimeout = 0;
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.CommandText = "GetRentalUnitsLocation";
				cmd.Parameters.AddWithValue("@LocationID", criteria.LocationID);

				using (SafeDataReader dr = new SafeDataReader(cmd.ExecuteReader()))
				{
					while (dr.Read())
					{
						this.Add(RentalUnitLocation.GetRentalUnitLocation(dr));
					}
				}
			}
		}
		#endregion
	}
	#endregion

	#region RentalUnitLocation
	[Serializable()]
	public class RentalUnitLocation : ReadOnlyBase<RentalUnitLocation>
	{
		#region Business Methods

		private int _wholegoodID;
		[System.ComponentModel.DataObjectField(true, false)]
		public int WholegoodID
		{
			get { return _wholegoodID; }
		}

		private int _customerID;
		public int CustomerID
		{
			get { return _customerID; }
		}

		private string _wholegoodDescription = string.Empty;
		public string WholegoodDescription
		{
			get { return _wholegoodDescription; }
		}

		private string _wholegoodMake = string.Empty;
		public string WholegoodMake
		{
			get { return _wholegoodMake; }
		}

		private string _wholegoodModel = string.Empty;
		public string WholegoodModel
		{
			get { return _wholegoodModel; }
		}

		private SmartDate _dateOut = new SmartDate(false);
		public System.DateTime DateOut
		{
			get { return _dateOut.Date; }
		}

		public string DateOutString
		{
			get { return _dateOut.Text; }
		}

		private decimal _outMachineHours;
		public decimal OutMachineHours
		{
			get { return _outMachineHours; }
		}

		private decimal _outMiles;
		public decimal OutMiles
		{
			get { return _outMiles; }
		}

		private string _address1 = string.Empty;
		public string Address1
		{
			get { return _address1; }
		}

		private string _city = string.Empty;
		public string City
		{
			get { return _city; }
		}

		private string _state = string.Empty;
		public string State
		{
			get { return _state; }
		}

		private string _zipCode = string.Empty;
		public string ZipCode
		{
			get { return _zipCode; }
		}

		/// <summary>
		/// Returns the value of the
		/// wholegood id field.
		/// </summary>
		protected override object GetIdValue()
		{
			return _wholegoodID;
		}
		#endregion

		#region Factory Methods

		private RentalUnitLocation(SafeDataReader dr)
		{ Fetch(dr); }

		internal static RentalUnitLocation GetRentalUnitLocation(SafeDataReader dr)
		{
			return new RentalUnitLocation(dr);
		}

		private void Fetch(SafeDataReader dr)
		{
			FetchObject(dr);
			FetchChildren(dr);
		}

		private void FetchObject(SafeDataReader dr)
		{
			_wholegoodID = dr.GetInt32("WholegoodID");
			_customerID = dr.GetInt32("CustomerID");
			_wholegoodDescription = dr.GetString("WholegoodDescription");
			_wholegoodMake = dr.GetString("WholegoodMake");
			_wholegoodModel = dr.GetString("WholegoodModel");
			_dateOut = dr.GetSmartDate("DateOut", _dateOut.EmptyIsMin);
			_outMachineHours = dr.GetDecimal("OutMachineHours");
			_outMiles = dr.GetDecimal("OutMiles");
			_address1 = dr.GetString("Address1");
			_city = dr.GetString("City");
			_state = dr.GetString("State");
			_zipCode = dr.GetString("ZipCode");
		}

		private void FetchChildren(SafeDataReader dr)
		{
		}
		#endregion
	}
	#endregion
}
#endif
