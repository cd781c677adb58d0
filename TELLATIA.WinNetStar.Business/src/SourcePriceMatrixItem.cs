/*
 * Holds one read-only price matrix row: a matrix type, a price band given by FromPrice and
 * ToPrice, a percentage, a minimum profit, currency details, and audit fields. Every field is set
 * once from the current reader row when the object is constructed. SourcePriceItem.GetMatrix
 * chooses among these rows by MatrixType and by whether a price falls inside the band.
 */
using System;
using System.ComponentModel;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class SourcePriceMatrixItem : ReadOnlyBase<SourcePriceMatrixItem>
    {
        #region Member Fields

        private int _databaseID;
        private int _sourceID;
        private int _matrixType;
        /// <summary>
        /// GetMatrix treats FromPrice and ToPrice as inclusive limits: a band 10–20 accepts both 10
        /// and 20.
        /// </summary>
        private decimal _fromPrice;
        private decimal _toPrice;
        private decimal _percentage;
        private decimal _minProfit;

        private string _lastModifiedBy = string.Empty;
        private SmartDate _lastModifiedDate
            = new SmartDate(DateTime.Today);
        /// <summary>
        /// Unlike the decimal money fields, this is read with GetDouble, so the column must come
        /// back as a double-precision value.
        /// </summary>
        private double _currencyExchangeRate;
        private string _currencyID = string.Empty;

        #endregion Member Fields

        #region Properties

        [System.ComponentModel.DataObjectField(true, true)]
        public int DatabaseID
        {
            // For ROChild
            get { return _databaseID; }
        }

        public int SourceID
        {
            get { return _sourceID; }
        }

        public int MatrixType
        {
            get { return _matrixType; }
        }

        public decimal FromPrice
        {
            get { return _fromPrice; }
        }

        public decimal ToPrice
        {
            get { return _toPrice; }
        }

        public decimal Percentage
        {
            get { return _percentage; }
        }

        public decimal MinProfit
        {
            get { return _minProfit; }
        }

        public string LastModifiedBy
        {
            get { return _lastModifiedBy; }
        }

        public DateTime LastModifiedDate
        {
            get { return _lastModifiedDate.Date; }
        }

        public string LastModifiedDateString
        {
            get { return _lastModifiedDate.Text; }
        }

        public string CurrencyID
        {
            get { return _currencyID; }
        }

        public double CurrencyExchangeRate
        {
            get { return _currencyExchangeRate; }
        }
        #endregion Properties

        #region Factory Methods

        /// <summary>
        /// Identity is the row's DatabaseID, not the type or the band.
        /// </summary>
        protected override object GetIdValue()
        {
            return _databaseID;
        }

        /// <summary>
        /// The reader must already be on a row; this never calls Read.
        /// </summary>
        internal static SourcePriceMatrixItem GetSourcePriceMatrixItem(SafeDataReader dr)
        {
            return new SourcePriceMatrixItem(dr);
        }

        #endregion Factory Methods

        #region Constructors

        private SourcePriceMatrixItem(SafeDataReader dr)
        {
            Fetch(dr);
        }
        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            _databaseID = dr.GetInt32("DatabaseID");
            _sourceID = dr.GetInt32("SourceID");
            _matrixType = dr.GetInt32("MatrixType");
            _fromPrice = dr.GetDecimal("FromPrice");
            _toPrice = dr.GetDecimal("ToPrice");
            _percentage = dr.GetDecimal("Percentage");
            _minProfit = dr.GetDecimal("MinProfit");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // A null date column becomes an empty SmartDate that follows the EmptyIsMin rule of
            // the initial value.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date",
                _lastModifiedDate.EmptyIsMin);
            _currencyID = dr.GetString("CurrencyID");
            _currencyExchangeRate = dr.GetDouble("CurrencyExchangeRate");
        }
        private void FetchChildren(SafeDataReader dr)
        {
        }
        #endregion Data Access
    }
}
