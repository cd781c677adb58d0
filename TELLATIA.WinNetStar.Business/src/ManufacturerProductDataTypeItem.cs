/*
 * Holds one id and description pair read from a data reader row. Only the internal factory creates
 * it, from the owning lookup's fetch, and its values never change after that.
 */
using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// One kind of manufacturer data (ManufacturerProductDataTypeLookup::ManufacturerProductDataTypeItem).
    /// </summary>
    [Serializable()]
    public class ManufacturerProductDataTypeItem : ReadOnlyBase<ManufacturerProductDataTypeItem>
    {
        #region Business Methods
        /// <summary>
        /// Key read from column ManufacturerProductDataType_ID; GetIdValue returns it as the item's
        /// identity.
        /// </summary>
        private int _id;
        public int Id
        {
            get { return _id; }
        }

        private string _description = string.Empty;
        public string Description
        {
            get { return _description; }
        }

        /// <summary>
        /// CSLA compares items by this value, so two items with the same Id count as equal.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }
        #endregion

        #region Constructor
        private ManufacturerProductDataTypeItem(SafeDataReader dr)
        {
            Fetch(dr);
        }
        #endregion

        #region Data Access
        /// <summary>
        /// Internal factory over a private constructor, so only code in this assembly can build an
        /// item, and it must pass a reader already positioned on a row.
        /// </summary>
        internal static ManufacturerProductDataTypeItem GetManufacturerProductDataTypeItem(SafeDataReader dr)
        {
            return new ManufacturerProductDataTypeItem(dr);
        }

        /// <summary>
        /// SafeDataReader gives 0 or an empty string for a null column, so a null description
        /// becomes an empty string, not null.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            _id = dr.GetInt32("ManufacturerProductDataType_ID");
            _description = dr.GetString("Description");
        }
        #endregion
    }
}
