/*
 * Holds one read-only row of fixed asset depreciation figures: identifying fields, method and
 * convention, service date and useful life, account references with descriptions and amounts,
 * expense and balance figures, and classification IDs. The internal factory builds it from the
 * current row of a SafeDataReader, and Fetch copies every column into private fields once. No
 * property has a setter and nothing is calculated in this class, so each figure is exactly what
 * the result set returned.
 */
using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]

    public class FADepreciation : ReadOnlyBase<FADepreciation>
    {

        #region " Data "

        private int _databaseId;
        private string _referenceId = string.Empty;
        private string _shortName = string.Empty;
        private string _depreciationMethod = string.Empty;
        private string _depreciationConvention = string.Empty;
        /// <summary>
        /// The fetched value replaces this default; the EmptyIsMin setting it carries decides how a
        /// null date reads.
        /// </summary>
        private SmartDate _placedInServiceDate = new SmartDate(DateTime.Today);
        /// <summary>
        /// Holds the whole useful life as a month count, read from the UsefulLife_Months column.
        /// </summary>
        private int _usefullifeMonths;
        private int _accountingCode;
        private string _assetAcctDesc = string.Empty;
        private decimal _assetAcctAmount;
        private int _accumDeprAccountID;
        private string _accumDeprAcctDesc = string.Empty;
        private decimal _accumDeprAcctAmount;
        private int _deprExpAccountID;
        private string _deprExpAcctDesc = string.Empty;
        private decimal _currentDeprExpAmount;
        private decimal _priorDeprExpAmount;
        /// <summary>
        /// Read from its own column; it is not worked out from the current and prior expense
        /// amounts.
        /// </summary>
        private decimal _variance;
        private decimal _accumDepr;
        private decimal _salvageValue;
        /// <summary>
        /// Read from the NetBookValue column; it is not recalculated from the basis, accumulated
        /// depreciation or salvage value.
        /// </summary>
        private decimal _netBookValue;
        private decimal _depreciationBasis;
        private int _categoryId;
        private int _groupId;
        private int _typeId;

        #endregion

        #region " Properties "

        /// <summary>
        /// Marks DatabaseId as the primary key, but not as an identity column, for data-bound
        /// designers.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public int DatabaseId
        {
            get { return _databaseId; }
        }

        public string ReferenceId
        {
            get { return _referenceId; }
        }

        public string ShortName
        {
            get { return _shortName; }
        }

        public string DepreciationMethod
        {
            get { return _depreciationMethod; }
        }

        public string DepreciationConvention
        {
            get { return _depreciationConvention; }
        }

        /// <summary>
        /// Returns DateTime.MinValue when the column was null, because the field treats empty as
        /// the minimum; PlacedInServiceDateString is empty in that case.
        /// </summary>
        public DateTime PlacedInServiceDate
        {
            get { return _placedInServiceDate.Date; }
        }

        public string PlacedInServiceDateString
        {
            get { return _placedInServiceDate.Text; }
        }

        public int UsefullifeMonths
        {
            get { return _usefullifeMonths; }
        }

        public int AccountingCode
        {
            get { return _accountingCode; }
        }

        public string AssetAcctDesc
        {
            get { return _assetAcctDesc; }
        }

        public decimal AssetAcctAmount
        {
            get { return _assetAcctAmount; }
        }

        public int AccumDeprAccountID
        {
            get { return _accumDeprAccountID; }
        }

        public string AccumDeprAcctDesc
        {
            get { return _accumDeprAcctDesc; }
        }

        public decimal AccumDeprAcctAmount
        {
            get { return _accumDeprAcctAmount; }
        }

        public int DeprExpAccountID
        {
            get { return _deprExpAccountID; }
        }

        public string DeprExpAcctDesc
        {
            get { return _deprExpAcctDesc; }
        }

        public decimal CurrentDeprExpAmount
        {
            get { return _currentDeprExpAmount; }
        }

        public decimal PriorDeprExpAmount
        {
            get { return _priorDeprExpAmount; }
        }

        public decimal Variance
        {
            get { return _variance; }
        }

        public decimal AccumDepr
        {
            get { return _accumDepr; }
        }

        public decimal SalvageValue
        {
            get { return _salvageValue; }
        }

        public decimal NetBookValue
        {
            get { return _netBookValue; }
        }

        public decimal DepreciationBasis
        {
            get { return _depreciationBasis; }
        }

        public int CategoryID
        {
            get { return _categoryId; }
        }

        public int GroupID
        {
            get { return _groupId; }
        }

        public int TypeID
        {
            get { return _typeId; }
        }

        /// <summary>
        /// The base class takes this value as the object's identity.
        /// </summary>
        protected override object GetIdValue()
        {
            return _databaseId;
        }

        #endregion

        #region " Common "

        #endregion

        #region " Factory Methods "

        internal static FADepreciation GetFADepreciation(SafeDataReader dr)
        {
            return new FADepreciation(dr);
        }

        private FADepreciation(SafeDataReader dr)
        {
            Fetch(dr);
        }

        #endregion

        #region " Data Access & Object state methods "

        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
            // child objects
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            // Some column names differ from the field names: Database_ID, Reference_ID and
            // UsefulLife_Months feed _databaseId, _referenceId and _usefullifeMonths. A rename in
            // the result set must be matched here, or the read throws.
            _databaseId = dr.GetInt32("Database_ID");
            _referenceId = dr.GetString("Reference_ID");
            _shortName = dr.GetString("ShortName");
            _depreciationMethod = dr.GetString("DepreciationMethod");
            _depreciationConvention = dr.GetString("DepreciationConvention");
            // Passing the field's own EmptyIsMin keeps the null handling set by the initializer.
            _placedInServiceDate = dr.GetSmartDate("PlacedInServiceDate", _placedInServiceDate.EmptyIsMin);
            _usefullifeMonths = dr.GetInt32("UsefulLife_Months");
            _accountingCode = dr.GetInt32("AccountingCode");
            _assetAcctDesc = dr.GetString("AssetAcctDesc");
            // SafeDataReader returns zero for a null numeric column, so a missing amount looks the
            // same as a real zero.
            _assetAcctAmount = dr.GetDecimal("AssetAcctAmount");
            _accumDeprAccountID = dr.GetInt32("AccumDeprAccountID");
            _accumDeprAcctDesc = dr.GetString("AccumDeprAcctDesc");
            _accumDeprAcctAmount = dr.GetDecimal("AccumDeprAcctAmount");
            _deprExpAccountID = dr.GetInt32("DeprExpAccountID");
            _deprExpAcctDesc = dr.GetString("DeprExpAcctDesc");
            _currentDeprExpAmount = dr.GetDecimal("CurrentDeprExpAmount");
            _priorDeprExpAmount = dr.GetDecimal("PriorDeprExpAmount");
            _variance = dr.GetDecimal("Variance");
            _accumDepr = dr.GetDecimal("AccumDepr");
            _salvageValue = dr.GetDecimal("SalvageValue");
            _netBookValue = dr.GetDecimal("NetBookValue");
            _depreciationBasis = dr.GetDecimal("DepreciationBasis");
            _categoryId = dr.GetInt32("CategoryID");
            _groupId = dr.GetInt32("GroupID");
            _typeId = dr.GetInt32("TypeID");
        }

        /// <summary>
        /// The object has no child collections, so there is nothing to load here.
        /// </summary>
        private void FetchChildren(SafeDataReader dr)
        {
        }

        #endregion

    }
}
