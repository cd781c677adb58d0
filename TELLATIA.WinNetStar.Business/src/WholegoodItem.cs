/*
 * Holds one read-only row of a wholegood list. The list passes its reader to GetWholegoodItem, and
 * FetchObject walks the reader's schema so that only columns present in the current result set are
 * read. Any property whose column is missing keeps its default, an empty string or zero. There are
 * no setters, so the values stay as the row gave them.
 */
using System;
using System.Data;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// One unit of a <see cref="WholegoodList"/>. The dynamic list returns its base columns and
    /// the ones the select names, the condensed and Kubota lists their own sets, so each value is
    /// read when its column is in the row and stays empty otherwise.
    /// </summary>
    [Serializable]
    public class WholegoodItem : ReadOnlyBase<WholegoodItem>
    {
        #region Business Properties

        private int _id;
        /// <summary>
        /// The first argument marks Id as the key field for data binding; false says it is not an
        /// identity.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public int Id
        {
            get { return _id; }
        }

        private string _stockNumber = string.Empty;
        public string StockNumber
        {
            get { return _stockNumber; }
        }

        private string _serialNumber = string.Empty;
        public string SerialNumber
        {
            get { return _serialNumber; }
        }

        private string _description = string.Empty;
        public string Description
        {
            get { return _description; }
        }

        private string _newUsed = string.Empty;
        public string NewUsed
        {
            get { return _newUsed; }
        }

        private decimal _askingPrice;
        public decimal AskingPrice
        {
            get { return _askingPrice; }
        }

        private decimal _cost;
        public decimal Cost
        {
            get { return _cost; }
        }

        private int _inventoryAccountId;
        public int InventoryAccountId
        {
            get { return _inventoryAccountId; }
        }

        private int _revenueAccountId;
        public int RevenueAccountId
        {
            get { return _revenueAccountId; }
        }

        private int _taxableStatusID;
        public int TaxableStatusID
        {
            get { return _taxableStatusID; }
        }

        private int _multiStateTaxProfileID;
        public int MultiStateTaxProfileID
        {
            get { return _multiStateTaxProfileID; }
        }

        private string _salesTaxCode = string.Empty;
        public string SalesTaxCode
        {
            get { return _salesTaxCode; }
        }

        /// <summary>
        /// The unit id serves as the object's identity for CSLA.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Private, so items exist only through GetWholegoodItem, filled from a reader.
        /// </summary>
        private WholegoodItem()
        { /* require use of factory methods */ }

        /// <summary>
        /// select is the comma list of columns the list asked for; currentcompanyid is the company
        /// the list is shown in. Both stay with the list's criteria: the row itself says which
        /// columns it has.
        /// </summary>
        internal static WholegoodItem GetWholegoodItem(SafeDataReader dr, string select, int currentcompanyid)
        {
            // The item is filled from whatever columns the reader's current row holds.
            WholegoodItem item = new WholegoodItem();
            item.FetchObject(dr);
            return item;
        }

        #endregion

        #region Data Access

        private void FetchObject(SafeDataReader dr)
        {
            // GetSchemaTable has one row per result column, and its ColumnName field is the name
            // used to read the value. The schema is read again for each item, but it is the same
            // for every row of one result set.
            foreach (DataRow column in dr.GetSchemaTable().Rows)
            {
                string name = (string)column["ColumnName"];
                // Names must match exactly; any column not listed here is ignored. Example: a row
                // with Wholegood_ID, StockNumber and Cost sets those three values and leaves
                // SerialNumber empty and AskingPrice at 0.
                switch (name)
                {
                    case "Wholegood_ID":
                        // SafeDataReader turns a null column into 0 or an empty string instead of
                        // throwing.
                        _id = dr.GetInt32(name);
                        break;
                    case "StockNumber":
                        _stockNumber = dr.GetString(name);
                        break;
                    case "SerialNumber":
                        _serialNumber = dr.GetString(name);
                        break;
                    case "Description":
                        _description = dr.GetString(name);
                        break;
                    case "NewUsed":
                        _newUsed = dr.GetString(name);
                        break;
                    case "AskingPrice":
                        _askingPrice = dr.GetDecimal(name);
                        break;
                    case "Cost":
                        _cost = dr.GetDecimal(name);
                        break;
                    // The account columns carry an underscore before ID and the tax columns do
                    // not, so each case follows its column's own spelling.
                    case "InventoryAccount_ID":
                        _inventoryAccountId = dr.GetInt32(name);
                        break;
                    case "RevenueAccount_ID":
                        _revenueAccountId = dr.GetInt32(name);
                        break;
                    case "TaxableStatusID":
                        _taxableStatusID = dr.GetInt32(name);
                        break;
                    case "MultiStateTaxProfileID":
                        _multiStateTaxProfileID = dr.GetInt32(name);
                        break;
                    case "SalesTaxCode":
                        _salesTaxCode = dr.GetString(name);
                        break;
                }
            }
        }

        #endregion
    }
}
