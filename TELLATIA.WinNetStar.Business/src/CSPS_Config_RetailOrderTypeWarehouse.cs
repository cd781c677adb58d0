/*
 * Loads, edits and saves one customer's list of rows that tie a retail code, an order type and a
 * warehouse to a sequence, an upgrade/downgrade value and a carrier code. The list's factory sends
 * a criteria object through the CSLA data portal. DataPortal_Fetch then runs a stored procedure
 * and turns each result row into a child object. On save, DataPortal_Update hands one open
 * connection to each child's DeleteSelf, Insert or Update. Each child also remembers the key it
 * was last stored under, so that a save after a key edit can delete the row under the old key.
 */
using System;
using System.Data;
using Csla;
using Csla.Data;
using System.Data.SqlClient;
using System.Text;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// Editable root list that owns the child rows and saves them all together.
	/// </summary>
	[Serializable()]
	public class CSPS_Config_RetailOrderTypeWarehouses : BusinessListBase<CSPS_Config_RetailOrderTypeWarehouses, CSPS_Config_RetailOrderTypeWarehouse>
	{
		#region Business Methods

		/// <summary>
		/// Scans the list in order and returns the first item whose warehouse and retail code both
		/// match, or null if none does; customer and order type are not compared, so with several
		/// order types for one pair only the first is found.
		/// </summary>
		public CSPS_Config_RetailOrderTypeWarehouse FindByWarehouseCodeAndRetailCode(int warehouseCode, int retailCode)
		{
			foreach (CSPS_Config_RetailOrderTypeWarehouse cSPS_Config_RetailOrderTypeWarehouse in this)
			{
				// On two bools, the non-short-circuit & gives the same result as &&; it just
				// always evaluates both comparisons.
				if (cSPS_Config_RetailOrderTypeWarehouse.WarehouseCode == warehouseCode & cSPS_Config_RetailOrderTypeWarehouse.RetailCode == retailCode)
				{
					return cSPS_Config_RetailOrderTypeWarehouse;
				}
			}

			return null;
		}

		/// <summary>
		/// Runs when a bound grid or AddNew asks for a row; the item comes from the internal
		/// factory, so it is already marked as a child before it is added.
		/// </summary>
		protected override object AddNewCore()
		{
			CSPS_Config_RetailOrderTypeWarehouse item = CSPS_Config_RetailOrderTypeWarehouse.NewCSPS_Config_RetailOrderTypeWarehouse();
			Add(item);
			return item;
		}


		#endregion

		#region Factory Methods
		private CSPS_Config_RetailOrderTypeWarehouses()
		{
			//require use of factory methods
		}

		/// <summary>
		/// Gives an empty list with no database call; any items added later count as new and are
		/// inserted on the first save.
		/// </summary>
		public static CSPS_Config_RetailOrderTypeWarehouses NewCSPS_Config_RetailOrderTypeWarehouses()
		{
			return new CSPS_Config_RetailOrderTypeWarehouses();
		}

		/// <summary>
		/// DataPortal.Fetch picks the DataPortal_Fetch overload that takes FilterCriteria, so the
		/// criteria type and that method's parameter must stay the same.
		/// </summary>
		public static CSPS_Config_RetailOrderTypeWarehouses GetCSPS_Config_RetailOrderTypeWarehouses(string customerCode)
		{
			return DataPortal.Fetch<CSPS_Config_RetailOrderTypeWarehouses>(new FilterCriteria (customerCode));
		}






		#endregion

		#region Private Classes

		/// <summary>
		/// Serializable so the data portal can carry it to wherever the fetch runs.
		/// </summary>
		[Serializable()]
		private class FilterCriteria
		{
			public string CustomerCode;

			public FilterCriteria(string customercode)
			{
				CustomerCode = customercode;
			}
		}

		#endregion

		#region Data Access

		/// <summary>
		/// Opens its own connection and closes it when loading ends, even if the read throws.
		/// </summary>
		private void DataPortal_Fetch(FilterCriteria criteria)
		{
			// Turned off so adding each fetched row does not raise a ListChanged event for every
			// item.
			this.RaiseListChangedEvents = false;
			using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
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
				// A timeout of 0 lets the procedure run with no time limit.
				cm.CommandTimeout = 0;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "GetCSPS_RetailOrderTypeWarehouses";
				cm.Parameters.AddWithValue("@CustomerCode", criteria.CustomerCode);
				// SafeDataReader returns empty strings and zeros in place of database nulls, so
				// children never get null fields.
				using (var dr = new SafeDataReader(cm.ExecuteReader()))
				{
					while (dr.Read())
					{
						this.Add(CSPS_Config_RetailOrderTypeWarehouse.GetCSPS_Config_RetailOrderTypeWarehouse(dr));
					}
				}
			}

		}

		/// <summary>
		/// Each child is saved on one shared connection with no transaction, so a failure partway
		/// through leaves the earlier rows already saved. Removed items are deleted first.
		/// </summary>
		protected override void DataPortal_Update()
		{
			this.RaiseListChangedEvents = false;
			using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();
				foreach (CSPS_Config_RetailOrderTypeWarehouse obj in DeletedList)
				{
					obj.DeleteSelf(cn);
				}
				// Clearing the list here keeps a later save from deleting the same rows again.
				DeletedList.Clear();
				foreach (CSPS_Config_RetailOrderTypeWarehouse obj in this)
				{
					// New items go to Insert and all others to Update; both return at once when
					// the item is not dirty.
					if (obj.IsNew)
					{
						obj.Insert(cn, this);
					}
					else
					{
						obj.Update(cn, this);
					}
				}
			}
			this.RaiseListChangedEvents = true;
		}
		#endregion
	}

	/// <summary>
	/// One child row. Its four key fields form the identity, and the saved copies of those fields
	/// track the key the database holds.
	/// </summary>
	[Serializable()]
	public class CSPS_Config_RetailOrderTypeWarehouse : BusinessBase<CSPS_Config_RetailOrderTypeWarehouse>
	{
		#region Business Properties and Methods

		//declare members
		private string _customerCode = string.Empty;
		private int _retailCode;
		private int _orderType;
		private int _warehouseCode;
		private int _sequence;
        /// <summary>
        /// These three are written on every save. The two description fields are only read from the
        /// fetch and are never sent back.
        /// </summary>
        private string _upgradeDowngrade = string.Empty;
        private string _carrierCode = string.Empty;
        private string _orderTypeDescription = string.Empty;
		private string _warehouseDescription = string.Empty;
		/// <summary>
		/// The key the row is stored under, so a save after a key edit removes the old row.
		/// </summary>
		private string _savedCustomerCode = string.Empty;
		private int _savedRetailCode;
		private int _savedOrderType;
		private int _savedWarehouseCode;

        /// <summary>
        /// The setters of the four key properties only store the value and raise no
        /// PropertyHasChanged, so a key edit by itself does not mark the object dirty.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
		public string CustomerCode
		{
			get { return _customerCode; }
			set
			{
				_customerCode = value;
			}
		}

		[System.ComponentModel.DataObjectField(true, false)]
		public int RetailCode
		{
			get { return _retailCode; }
			set
			{
				_retailCode = value;
			}
		}
		[System.ComponentModel.DataObjectField(true, false)]
		public int OrderType
		{
			get { return _orderType; }
			set
			{
				_orderType = value;
			}
		}

		[System.ComponentModel.DataObjectField(true, false)]
		public int WarehouseCode
		{
			get { return _warehouseCode; }
			set
			{
				_warehouseCode = value;
			}
		}


		public int Sequence
		{
			get { return _sequence; }
			set
			{
				// A change is reported only when the value differs, so setting the same value
				// again leaves IsDirty as it was.
				if (!_sequence.Equals(value))
				{
					_sequence = value;
					PropertyHasChanged("Sequence");
				}
			}
		}
        public string UpgradeDowngrade
        {
            get { return _upgradeDowngrade; }
            set
            {
                if (!_upgradeDowngrade.Equals(value))
                {
                    _upgradeDowngrade = value;
                    PropertyHasChanged("UpgradeDowngrade");
                }
            }
        }
        public string CarrierCode
        {
            get { return _carrierCode; }
            set
            {
                if (!_carrierCode.Equals(value))
                {
                    _carrierCode = value;
                    PropertyHasChanged("CarrierCode");
                }
            }
        }

        /// <summary>
        /// Read-only; it comes only from the fetch and stays empty on a new object.
        /// </summary>
        public string OrderTypeDescription
        {
            get { return _orderTypeDescription; }
        }

        public string WarehouseDescription
		{
			get { return _warehouseDescription; }
		}



		//Override this method to return a unique id for this object.
		protected override object GetIdValue()
		{
			// Joins the four key fields, so customer "C1", retail 5, order type 2 and warehouse 7
			// give the id "C1:5:2:7".
			return string.Format("{0}:{1}:{2}:{3}", _customerCode, _retailCode, _orderType, _warehouseCode);
		}

		private void AddCustomRules()
		{
		}

		private void AddCommonRules()
		{
		}

		//Override this method to add validation rules for the object's properties.
		protected override void AddBusinessRules()
		{
			// Both helpers are empty, so CheckRules finds no broken rules on this type.
			AddCommonRules();
			AddCustomRules();
		}

		#endregion

		#region Factory Methods

		internal static CSPS_Config_RetailOrderTypeWarehouse NewCSPS_Config_RetailOrderTypeWarehouse()
		{
			return new CSPS_Config_RetailOrderTypeWarehouse();
		}

		internal static CSPS_Config_RetailOrderTypeWarehouse GetCSPS_Config_RetailOrderTypeWarehouse(SafeDataReader dr)
		{
			return new CSPS_Config_RetailOrderTypeWarehouse(dr);
		}


		/// <summary>
		/// A new object is marked as a child, so it can only be saved through the parent list.
		/// </summary>
		private CSPS_Config_RetailOrderTypeWarehouse()
		{ /* Require use of factory method */
			ValidationRules.CheckRules();
			MarkAsChild();
		}
		private CSPS_Config_RetailOrderTypeWarehouse(SafeDataReader dr)
		{
			MarkAsChild();
			Fetch(dr);
		}

		/// <summary>
		/// MarkOld has to follow FetchObject so that a freshly loaded row counts as neither new nor
		/// dirty.
		/// </summary>
		private void Fetch(SafeDataReader dr)
		{
			FetchObject(dr);
			MarkOld();
			ValidationRules.CheckRules();
			FetchChildren(dr);
		}

		private void FetchObject(SafeDataReader dr)
		{
			_customerCode = dr.GetString("CustomerCode");
			_retailCode = dr.GetInt32("RetailCode");
			// The column is OrderTypeCode, but it fills the OrderType property.
			_orderType = dr.GetInt32("OrderTypeCode");
			_warehouseCode = dr.GetInt32("WarehouseCode");
			_sequence = dr.GetInt32("Sequence");
			_upgradeDowngrade = dr.GetString("UpgradeDowngrade");
			_carrierCode = dr.GetString("CarrierCode");
            _orderTypeDescription = dr.GetString("OrderTypeDescription");
            _warehouseDescription = dr.GetString("WarehouseDescription");
			// Recording the loaded key here is what lets ExecuteUpdate notice a later key change.
			KeepSavedKey();
		}

		private void FetchChildren(SafeDataReader dr)
		{ }
		#endregion

		#region Data Access Methods

		internal void Insert(SqlConnection cn, CSPS_Config_RetailOrderTypeWarehouses parent)
		{
			if (!IsDirty) return;
			ExecuteInsert(cn, parent);
			MarkOld();
			UpdateChildren(cn);
		}

		private void ExecuteInsert(SqlConnection cn, CSPS_Config_RetailOrderTypeWarehouses parent)
		{
			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandTimeout = 0;
				cm.CommandType = CommandType.StoredProcedure;
				// Insert and update call the same procedure with the same parameters.
				cm.CommandText = "InsertUpdateCSPS_RetailOrderTypeWarehouse";

				AddInsertParameters(cm, parent);
				cm.ExecuteNonQuery();
				// The key is recorded only after the procedure succeeds, so if it throws, the old
				// saved key stays in place.
				KeepSavedKey();
			}
		}

		private void AddInsertParameters(SqlCommand cm, CSPS_Config_RetailOrderTypeWarehouses parent)
		{
			cm.Parameters.AddWithValue("@CustomerCode", _customerCode);
			cm.Parameters.AddWithValue("@RetailCode", _retailCode);
			cm.Parameters.AddWithValue("@OrderTypeCode", _orderType);
			cm.Parameters.AddWithValue("@WarehouseCode", _warehouseCode);
			cm.Parameters.AddWithValue("@Sequence", _sequence);
			cm.Parameters.AddWithValue("@UpgradeDowngrade", _upgradeDowngrade);
			cm.Parameters.AddWithValue("@CarrierCode", _carrierCode);

        }

		/// <summary>
		/// MarkOld runs only after the procedure succeeds, so a failed save leaves the object dirty
		/// and it is saved again next time.
		/// </summary>
		internal void Update(SqlConnection cn, CSPS_Config_RetailOrderTypeWarehouses parent)
		{
			if (!IsDirty) return;
			if (IsDirty)
			{
				ExecuteUpdate(cn, parent);
				MarkOld();
			}
			UpdateChildren(cn);
		}

		/// <summary>
		/// Example: a row saved under warehouse 7 and changed to 8 is written under 8, and then the
		/// row under 7 is deleted.
		/// </summary>
		private void ExecuteUpdate(SqlConnection cn, CSPS_Config_RetailOrderTypeWarehouses parent)
		{
			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandTimeout = 0;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "InsertUpdateCSPS_RetailOrderTypeWarehouse";

				AddUpdateParameters(cm, parent);
				cm.ExecuteNonQuery();
				// The procedure finds the row by its key, so after a key edit the old row is
				// removed once the new one is saved.
				if (_savedCustomerCode != _customerCode || _savedRetailCode != _retailCode
					|| _savedOrderType != _orderType || _savedWarehouseCode != _warehouseCode)
					ExecuteDelete(cn);
				// From here on the saved key matches the current key, so the next save deletes
				// nothing.
				KeepSavedKey();
			}
		}

		private void AddUpdateParameters(SqlCommand cm, CSPS_Config_RetailOrderTypeWarehouses parent)
		{
			cm.Parameters.AddWithValue("@CustomerCode", _customerCode);
			cm.Parameters.AddWithValue("@RetailCode", _retailCode);
			cm.Parameters.AddWithValue("@OrderTypeCode", _orderType);
			cm.Parameters.AddWithValue("@WarehouseCode", _warehouseCode);
			cm.Parameters.AddWithValue("@Sequence", _sequence);
			cm.Parameters.AddWithValue("@UpgradeDowngrade", _upgradeDowngrade);
			cm.Parameters.AddWithValue("@CarrierCode", _carrierCode);
		}

		/// <summary>
		/// A new item was never stored, so there is nothing to delete; MarkNew afterwards makes the
		/// item get inserted again if it is added back.
		/// </summary>
		internal void DeleteSelf(SqlConnection cn)
		{
			if (IsNew) return;
			this.ExecuteDelete(cn);
			MarkNew();
		}

		/// <summary>
		/// Records the key the row is now stored under.
		/// </summary>
		private void KeepSavedKey()
		{
			_savedCustomerCode = _customerCode;
			_savedRetailCode = _retailCode;
			_savedOrderType = _orderType;
			_savedWarehouseCode = _warehouseCode;
		}

		/// <summary>
		/// Uses the saved key, not the current one, so it removes the row as it is stored, even
		/// after the key fields have been edited.
		/// </summary>
		private void ExecuteDelete(SqlConnection cn)
		{
			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandTimeout = 0;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "DeleteCSPS_RetailOrderTypeWarehouse";
				cm.Parameters.AddWithValue("@CustomerCode", _savedCustomerCode);
				cm.Parameters.AddWithValue("@RetailCode", _savedRetailCode);
				cm.Parameters.AddWithValue("@OrderTypeCode", _savedOrderType);
				cm.Parameters.AddWithValue("@WarehouseCode", _savedWarehouseCode);
				cm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Empty, as is FetchChildren; this row has no child objects.
		/// </summary>
		private void UpdateChildren(SqlConnection cn)
		{ }
		#endregion
	}
}
