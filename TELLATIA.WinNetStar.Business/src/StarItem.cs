/*
 * Holds the item id, supplier item id, description, bin location, quantity and unit price of one
 * STAR part line in plain get/set properties.
 */
using System;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// One part line of a STAR parts order, return or repair-order claim.
    /// </summary>
    public class StarItem
    {
        #region Data Members
        string _itemID;
        string _supplierItemID;
        string _description;
        string _binLocation;
        decimal _quantity;
        decimal _unitPrice;
        #endregion
        #region Properties
        public string ItemID
        {
            get { return _itemID; }
            set { _itemID = value; }
        }
        public string SupplierItemID
        {
            get { return _supplierItemID; }
            set { _supplierItemID = value; }
        }
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        public string BinLocation
        {
            get { return _binLocation; }
            set { _binLocation = value; }
        }
        /// <summary>
        /// There are no checks on any property, so null strings and zero, negative or fractional
        /// quantities are stored exactly as given.
        /// </summary>
        public decimal Quantity
        {
            get { return _quantity; }
            set { _quantity = value; }
        }
        /// <summary>
        /// The unit price is held separately from the quantity, and no line total is computed here.
        /// </summary>
        public decimal UnitPrice
        {
            get { return _unitPrice; }
            set { _unitPrice = value; }
        }
        #endregion
    }
}
