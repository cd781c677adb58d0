/*
 * Stores an order's service levels as a CSLA editable list of child items. New entries come from
 * the item's internal factory, which marks each one as a child, whether data-bound AddNew or other
 * code in this assembly asks for it. The item fields are plain stored values.
 */
using System;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>CSPS_OpenOrderServiceLevels</summary>
    [Serializable()]
    public class CSPS_OpenOrderServiceLevels : BusinessListBase<CSPS_OpenOrderServiceLevels, CSPS_OpenOrderServiceLevel>
    {
        #region Factory Methods
        /// <summary>
        /// AddNew hands the returned object back to the binding caller as the new row, so it must
        /// already be in the list.
        /// </summary>
        protected override object AddNewCore()
        {
            CSPS_OpenOrderServiceLevel item = CSPS_OpenOrderServiceLevel.NewCSPS_OpenOrderServiceLevel();
            base.Add(item);
            return item;
        }

        internal static CSPS_OpenOrderServiceLevels NewCSPS_OpenOrderServiceLevels()
        {
            return new CSPS_OpenOrderServiceLevels();
        }
        #endregion
    }

    /// <summary>CSPS_OpenOrderServiceLevel</summary>
    [Serializable()]
    public class CSPS_OpenOrderServiceLevel : BusinessBase<CSPS_OpenOrderServiceLevel>
    {
        #region Properties
        /// <summary>
        /// Setters assign without calling PropertyHasChanged, so editing a service level does not
        /// by itself mark it dirty or raise PropertyChanged. String fields start as string.Empty.
        /// </summary>
        public string CustomerOrderNumber
        {
            get { return _customerOrderNumber; }
            set
            {
                _customerOrderNumber = value;
            }
        }
        private string _customerOrderNumber = string.Empty;

        public string ServiceLevelCode
        {
            get { return _serviceLevelCode; }
            set
            {
                _serviceLevelCode = value;
            }
        }
        private string _serviceLevelCode = string.Empty;

        public string ServiceLevelDescription
        {
            get { return _serviceLevelDescription; }
            set
            {
                _serviceLevelDescription = value;
            }
        }
        private string _serviceLevelDescription = string.Empty;

        /// <summary>
        /// Free text with no value checked. ServiceLevelCode and ServiceLevelDescription are
        /// likewise not kept in step with each other.
        /// </summary>
        public string UpgradeDowngrade
        {
            get { return _upgradeDowngrade; }
            set
            {
                _upgradeDowngrade = value;
            }
        }
        private string _upgradeDowngrade = string.Empty;

        /// <summary>
        /// An int code that starts at 0 and is set independently of WarehouseDescription.
        /// </summary>
        public int WarehouseCode
        {
            get { return _warehouseCode; }
            set
            {
                _warehouseCode = value;
            }
        }
        private int _warehouseCode;

        public string WarehouseDescription
        {
            get { return _warehouseDescription; }
            set
            {
                _warehouseDescription = value;
            }
        }
        private string _warehouseDescription = string.Empty;
        #endregion

        #region Factory Methods
        internal static CSPS_OpenOrderServiceLevel NewCSPS_OpenOrderServiceLevel()
        {
            CSPS_OpenOrderServiceLevel item = new CSPS_OpenOrderServiceLevel();
            // CSLA refuses Save on a child, so the item persists only with its parent.
            item.MarkAsChild();
            return item;
        }
        #endregion
    }
}
