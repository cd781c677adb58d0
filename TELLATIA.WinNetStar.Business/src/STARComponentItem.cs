/*
 * Holds the type code, service code, description, charge and quantity of one component of a STAR
 * warranty claim as a plain mutable object with no validation, data access or behavior of its own;
 * each property just reads or writes its field.
 */
using System;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// One service component (charge) of a STAR warranty claim.
    /// </summary>
    public class STARComponentItem
    {
        #region Data Members
        /// <summary>
        /// Strings start null and numbers zero until set; no property checks its value, so a
        /// negative charge or quantity is stored as given.
        /// </summary>
        string _componentTypeCode;
        string _serviceCode;
        string _description;
        decimal _chargeAmount;
        int _itemQuantity;
        #endregion
        #region Properties
        public string ComponentTypeCode
        {
            get { return _componentTypeCode; }
            set { _componentTypeCode = value; }
        }
        public string ServiceCode
        {
            get { return _serviceCode; }
            set { _serviceCode = value; }
        }
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        public decimal ChargeAmount
        {
            get { return _chargeAmount; }
            set { _chargeAmount = value; }
        }
        public int ItemQuantity
        {
            get { return _itemQuantity; }
            set { _itemQuantity = value; }
        }
        #endregion
    }
}
