/*
 * Holds an availability row: a customer order number, a part number, a warehouse code and
 * description, and a quantity. Setters only assign fields, so changes are not tracked and a null
 * is stored as given. The only factory is internal and marks the row as a child, so CSLA treats
 * the row as part of a parent and refuses a direct save.
 */
using System;
using Csla;
using System.Xml.Serialization;
using Csla.Validation;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>CSPS_OpenOrderDetailAvailabilityOthers</summary>
    [Serializable()]
    public class CSPS_OpenOrderDetailAvailabilityOther : BusinessBase<CSPS_OpenOrderDetailAvailabilityOther>
    {
        #region Foud Properties
        public string CustomerOrderNumber
        {
            get { return _customerOrderNumber; }
            set
            {
                _customerOrderNumber = value;
            }
        }
        private string _customerOrderNumber = string.Empty;

        public string PartNumber
        {
            get { return _partNumber; }
            set
            {
                _partNumber = value;
            }
        }
        private string _partNumber = string.Empty;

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

        /// <summary>
        /// Stored as given; zero or negative values are not rejected.
        /// </summary>
        public int Quantity
        {
            get { return _quantity; }
            set
            {
                _quantity = value;
            }
        }
        private int _quantity;
        #endregion

        #region Factory Methods
        internal static CSPS_OpenOrderDetailAvailabilityOther NewCSPS_OpenOrderDetailAvailabilityOther()
        {
            // Constructed directly, bypassing the data portal, so the fields start as empty
            // strings and zeros.
            CSPS_OpenOrderDetailAvailabilityOther item = new CSPS_OpenOrderDetailAvailabilityOther();
            item.MarkAsChild();
            return item;
        }

        #endregion

    }
}
