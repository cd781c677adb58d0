/*
 * Holds one service-level configuration row, keyed by six values (customer, retail, order type,
 * warehouse, carrier, upgrade/downgrade), as a child object saved through a
 * CSPS_Config_ServiceLevels list. The internal factory loads a row from a SafeDataReader: it
 * copies the fields, marks the object old and records the loaded key. Insert and Update both send
 * the current key to one insert-or-update stored procedure. When the key has changed since the
 * last load or save, Update then deletes the row under the recorded old key. DeleteSelf and that
 * cleanup both delete by the recorded key, which KeepSavedKey refreshes after each successful
 * write.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using System.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class CSPS_Config_ServiceLevel : BusinessBase<CSPS_Config_ServiceLevel>
    {
        #region Business Methods
        /// <summary>
        /// The attribute marks the property as part of the primary key and not an identity column,
        /// matching the six values in GetIdValue and the stored procedure parameters.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public string CustomerCode
        {
            get { return _customerCode; }
            // Like the RetailCode, OrderTypeCode and WarehouseCode setters, this one writes the
            // field without calling PropertyHasChanged, so on its own it leaves IsDirty unchanged;
            // Update returns without writing when IsDirty is false.
            set { _customerCode = value; }
        }
        [System.ComponentModel.DataObjectField(true, false)]
        public int RetailCode
        {
            get { return _retailCode; }
            set { _retailCode = value; }
        }
        [System.ComponentModel.DataObjectField(true, false)]
        public int OrderTypeCode
        {
            get { return _orderTypeCode; }
            set { _orderTypeCode = value; }
        }

        

       
        /// <summary>
        /// FetchObject loads this value, but it is not among the parameters passed to any stored
        /// procedure here, so this class does not write a change to it back.
        /// </summary>
        public int Sequence
        {
            get { return _sequence; }
            set { _sequence = value; }
        }

        [System.ComponentModel.DataObjectField(true, false)]
        public int WarehouseCode
        {
            get { return _warehouseCode; }
            set { _warehouseCode = value; }
        }
        [System.ComponentModel.DataObjectField(true, false)]
        public string CarrierCode
        {
            get { return _carrierCode; }
            set
            {
                // Assigning the same text changes nothing and skips PropertyHasChanged, which in
                // CSLA marks the object dirty and raises change notification; Insert and Update
                // skip a clean object.
                if (!_carrierCode.Equals(value))
                {
                    _carrierCode = value;
                    PropertyHasChanged("CarrierCode");
                }
            }
        }
        [System.ComponentModel.DataObjectField(true, false)]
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
        /// <summary>
        /// Display text filled from the fetch result; none of the description fields is sent in the
        /// insert, update or delete parameters.
        /// </summary>
        public string WarehouseDescription
        {
            get { return _warehouseDescription; }
            set { _warehouseDescription = value; }
        }

        public string CarrierCodeDescription
        {
            get { return _carrierCodeDescription; }
            set { _carrierCodeDescription = value; }
        }
        public string OrderTypeCodeDescription
        {
            get { return _orderTypeCodeDescription; }
            set { _orderTypeCodeDescription = value; }
        }

        public string DisplayText
        {
            get { return _displayText; }
            set { _displayText = value; }
        }

      

        #endregion

        #region Identity Overrides

        protected override object GetIdValue()
        {
            // Joins the six key values with colons. For example, customer "C01", retail 5, order
            // type 2, warehouse 7, carrier "K9" and flag "U" give "C01:5:2:7:K9:U". Sequence and
            // the description fields are not part of the identity.
            return string.Format("{0}:{1}:{2}:{3}:{4}:{5}", _customerCode, _retailCode, _orderTypeCode, _warehouseCode, _carrierCode, _upgradeDowngrade);
        }  
       
        #endregion

        #region Validation Rules

      

        private void AddCustomRules()
        {

        }

        private void AddCommonRules()
        {
        }
    

        /// <summary>
        /// Registers the common rules before the custom ones; CheckRules in the constructors and in
        /// Fetch runs whatever they add.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        #endregion

        #region Factory Methods

       
        public static CSPS_Config_ServiceLevel NewCSPS_Config_ServiceLevel()
        {
            return new CSPS_Config_ServiceLevel();
        }

        /// <summary>
        /// Internal, so only this assembly can build an object from an open reader. The reader must
        /// already be on a row, because the constructor reads its columns without calling Read.
        /// </summary>
        internal static CSPS_Config_ServiceLevel GetCSPS_Config_ServiceLevel(SafeDataReader dr)
        {
            return new CSPS_Config_ServiceLevel(dr);
        }

        #endregion

        #region Constructors

        private string _customerCode = string.Empty;
       
        
        private string _carrierCode = string.Empty;
        private string _upgradeDowngrade = string.Empty;
        private string _warehouseDescription = string.Empty;
        private string _orderTypeCodeDescription = string.Empty;
        private string _carrierCodeDescription = string.Empty;
        private string _displayText = string.Empty;

      
        private int _retailCode;
        private int _orderTypeCode;
        private int _warehouseCode;
        private int _sequence;
        /// <summary>
        /// The key the row is stored under, so a save after a key edit removes the old row.
        /// </summary>
        private string _savedCustomerCode = string.Empty;
        private int _savedRetailCode;
        private int _savedOrderTypeCode;
        private int _savedWarehouseCode;
        private string _savedCarrierCode = string.Empty;
        private string _savedUpgradeDowngrade = string.Empty;

        /// <summary>
        /// A new object runs its rules at once and is marked as a child, so it is saved through its
        /// parent list's calls to Insert, Update or DeleteSelf rather than on its own.
        /// </summary>
        private CSPS_Config_ServiceLevel()
        { 
            ValidationRules.CheckRules();
            MarkAsChild();
        }
      
        private CSPS_Config_ServiceLevel(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

         
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
            // MarkOld comes after FetchObject, so a freshly loaded object counts as stored and not
            // dirty. CheckRules runs after the fields are set, so the rules see the loaded values.
            MarkOld();
            ValidationRules.CheckRules();
            // fetch child objects
            FetchChildren(dr);
        }
         
        private void FetchObject(SafeDataReader dr)
        {
            // SafeDataReader returns empty strings and zeros for database nulls, so these fields
            // hold no nulls after a fetch.
            _customerCode = dr.GetString("CustomerCode");
            _retailCode = dr.GetInt32("RetailCode");
            _orderTypeCode = dr.GetInt32("OrderTypeCode");
            _orderTypeCodeDescription = dr.GetString("OrderTypeCodeDescription");
            _warehouseCode = dr.GetInt32("WarehouseCode");
            _carrierCode = dr.GetString("CarrierCode");
            _upgradeDowngrade = dr.GetString("UpgradeDowngrade");
            _sequence = dr.GetInt32("Sequence");
            _warehouseDescription = dr.GetString("WarehouseDescription");
            _carrierCodeDescription = dr.GetString("CarrierCodeDescription");
            _displayText = dr.GetString("DisplayText");
            // Recording the loaded key lets ExecuteUpdate tell later key edits apart from the
            // stored key, and lets DeleteSelf remove the stored row.
            KeepSavedKey();
            

        }
         

        #endregion

        #region Data Access - Children

        
        private void FetchChildren(SafeDataReader dr)
        {
        }


        #endregion

        #region Data Access - Insert

      
        internal void Insert(SqlConnection cn, CSPS_Config_ServiceLevels parent)
        {
            // Skips an object with no unsaved changes. Otherwise it writes the row, and MarkOld
            // then clears the new and dirty flags so later saves treat the object as stored.
            if (!IsDirty) return;

            ExecuteInsert(cn, parent);
            MarkOld();
            UpdateChildren(cn);
        }
       
        private void ExecuteInsert(SqlConnection cn, CSPS_Config_ServiceLevels parent)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                // A timeout of 0 lets the command wait without limit.
                cm.CommandTimeout = 0;
                cm.CommandType = CommandType.StoredProcedure;
                // Insert and Update call the same procedure with the same six key parameters; no
                // other field is sent.
                cm.CommandText = "InsertUpdateCSPS_Config_ServiceLevel";

                AddInsertParameters(cm, parent);

                cm.ExecuteNonQuery();
                // The saved key changes only after ExecuteNonQuery returns, so a failed call keeps
                // the previous key for a later delete.
                KeepSavedKey();
            }
        }
         
        private void AddInsertParameters(SqlCommand cm, CSPS_Config_ServiceLevels parent)
        {
            cm.Parameters.AddWithValue("@CustomerCode", _customerCode);
            cm.Parameters.AddWithValue("@RetailCode", _retailCode);
            cm.Parameters.AddWithValue("@OrderTypeCode", _orderTypeCode);
            cm.Parameters.AddWithValue("@WarehouseCode", _warehouseCode);
            cm.Parameters.AddWithValue("@CarrierCode", _carrierCode);
            cm.Parameters.AddWithValue("@UpgradeDowngrade", _upgradeDowngrade);
        }

        #endregion

        #region Data Access - Update

       
        internal void Update(SqlConnection cn, CSPS_Config_ServiceLevels parent)
        {
            if (!IsDirty) return;

            if (IsDirty)
            {
                ExecuteUpdate(cn, parent);
                MarkOld();
            }
            UpdateChildren(cn);
        }

      
        private void ExecuteUpdate(SqlConnection cn, CSPS_Config_ServiceLevels parent)
        {

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandTimeout = 0;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "InsertUpdateCSPS_Config_ServiceLevel";

                AddUpdateParameters(cm, parent);

                cm.ExecuteNonQuery();
                // The procedure finds the row by its key, so after a key edit the old row is
                // removed once the new one is saved.
                if (_savedCustomerCode != _customerCode || _savedRetailCode != _retailCode
                    || _savedOrderTypeCode != _orderTypeCode || _savedWarehouseCode != _warehouseCode
                    || _savedCarrierCode != _carrierCode || _savedUpgradeDowngrade != _upgradeDowngrade)
                    ExecuteDelete(cn);
                // Example: the saved carrier "K9" is edited to "M2". The procedure writes the row
                // under "M2", the keys differ, so ExecuteDelete removes the "K9" row, and only
                // then does KeepSavedKey store "M2". ExecuteDelete reads the saved fields, so
                // running KeepSavedKey first would delete the row just written.
                KeepSavedKey();
            }
        }
        private void AddUpdateParameters(SqlCommand cm, CSPS_Config_ServiceLevels parent)
        {
            cm.Parameters.AddWithValue("@CustomerCode", _customerCode);
            cm.Parameters.AddWithValue("@RetailCode", _retailCode);
            cm.Parameters.AddWithValue("@OrderTypeCode", _orderTypeCode);
            cm.Parameters.AddWithValue("@WarehouseCode", _warehouseCode);
            cm.Parameters.AddWithValue("@CarrierCode", _carrierCode);
            cm.Parameters.AddWithValue("@UpgradeDowngrade", _upgradeDowngrade);
        }

        internal void DeleteSelf(SqlConnection cn)
        {
            // A new object has no stored row, so there is nothing to delete. After the delete,
            // MarkNew flags the object as unsaved again, so a later save would insert it rather
            // than update it.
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
            _savedOrderTypeCode = _orderTypeCode;
            _savedWarehouseCode = _warehouseCode;
            _savedCarrierCode = _carrierCode;
            _savedUpgradeDowngrade = _upgradeDowngrade;
        }

        /// <summary>
        /// Deletes by the saved key, not the current properties, so unsaved key edits do not change
        /// which row is removed.
        /// </summary>
        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandTimeout = 0;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteCSPS_Config_ServiceLevel";
                cm.Parameters.AddWithValue("@CustomerCode", _savedCustomerCode);
                cm.Parameters.AddWithValue("@RetailCode", _savedRetailCode);
                cm.Parameters.AddWithValue("@OrderTypeCode", _savedOrderTypeCode);
                cm.Parameters.AddWithValue("@WarehouseCode", _savedWarehouseCode);
                cm.Parameters.AddWithValue("@CarrierCode", _savedCarrierCode);
                cm.Parameters.AddWithValue("@UpgradeDowngrade", _savedUpgradeDowngrade);
                cm.ExecuteNonQuery();
            }
        }


        #endregion

        #region Data Access - Update Children

       
        private void UpdateChildren(SqlConnection cn)
        {
        }

        #endregion
    }
}
