/*
 * Holds one read-only source price row together with two child lists, its price levels and its
 * price matrix rows. The item is built from the current row of a reader, and both child lists
 * start empty. SourcePriceLookup fills them afterwards by calling LoadLevelChild and
 * LoadMatrixChild once for each child row whose SourceID matches this item. GetLevel and GetMatrix
 * then search those lists in order and return the first hit, or null when nothing matches.
 */
using System;
using System.ComponentModel;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class SourcePriceItem : ReadOnlyBase<SourcePriceItem>
    {
        #region Member Fields

        /// <summary>
        /// This is the value GetIdValue returns and the key SourcePriceLookup matches child rows
        /// and lookups against.
        /// </summary>
        private int _databaseID;
        private int _locationID;
        private bool _isDefault;
        private int _coreReturnDays;
        private bool _inactive;
        private bool _allowBelowCost;

        private string _number = string.Empty;
        private string _description = string.Empty;
        private string _lastModifiedBy = string.Empty;
        private SmartDate _lastModifiedDate
            = new SmartDate(DateTime.Today);

        /// <summary>
        /// Created empty rather than left null so that LoadLevelChild can append to it straight
        /// away.
        /// </summary>
        private SourcePriceLevelLookup _sourcePriceLevels =
            SourcePriceLevelLookup.NewSourcePriceLevelLookup();
        private SourcePriceMatrixLookup _sourcePriceMatrix =
            SourcePriceMatrixLookup.NewSourcePriceMatrixLookup();
        #endregion Member Fields

        #region Methods

        /// <summary>
        /// Matches on SourcePriceLevelItem.ID, which comes from the SourcePriceLevelID column, not
        /// on its DatabaseID; returns the first match, or null if there is none.
        /// </summary>
        public SourcePriceLevelItem GetLevel(int priceleveltypeid)
        {
            foreach (SourcePriceLevelItem sourcePriceLevel in _sourcePriceLevels)
            {
                if (sourcePriceLevel.ID == priceleveltypeid)
                {
                    return sourcePriceLevel;
                }
            }
            return null;
        }

        /// <summary>
        /// Both bounds are inclusive, so with bands 0–10 and 10–20 of the same type, a price of 10
        /// returns whichever band comes first in the list; a miss, or any exception during the
        /// scan, yields null.
        /// </summary>
        public SourcePriceMatrixItem GetMatrix(int matrixtype, decimal price)
        {
            try
            {
                foreach (SourcePriceMatrixItem sourcePriceMatrix in _sourcePriceMatrix)
                    if (sourcePriceMatrix.MatrixType == matrixtype &&
                            sourcePriceMatrix.FromPrice <= price && sourcePriceMatrix.ToPrice >= price)
                        return sourcePriceMatrix;
            }
            catch
            {
                return null;
            }
            return null;
        }
        #endregion Methods

        #region Properties

        /// <summary>
        /// Marks DatabaseID as the primary key and identity column for data-binding designers.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int DatabaseID
        {
            // For ROChild
            get { return _databaseID; }
        }

        public string LookupDescription
        {
            // Only the outer spaces are trimmed, so Number "A1" with an empty Description gives
            // "A1 -", and two empty values give "-".
            get { return (this.Number + " - " + this.Description).Trim(); }
        }

        public int LocationID
        {
            get { return _locationID; }
        }

        public string Number
        {
            get { return _number; }
        }

        public string Description
        {
            get { return _description; }
        }

        public bool IsDefault
        {
            get { return _isDefault; }
        }

        public int CoreReturnDays
        {
            get { return _coreReturnDays; }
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
            // Returns SmartDate's text form, which is empty when the date is empty, whereas
            // LastModifiedDate always yields a DateTime.
            get { return _lastModifiedDate.Text; }
        }

        public bool Inactive
        {
            get { return _inactive; }
        }

        public bool AllowBelowCost
        {
            get { return _allowBelowCost; }
        }

        public SourcePriceLevelLookup SourcePriceLevels
        {
            get { return _sourcePriceLevels; }
        }

        public SourcePriceMatrixLookup SourcePriceMatrix
        {
            get { return _sourcePriceMatrix; }
        }

        #endregion Properties

        #region Factory Methods

        /// <summary>
        /// CSLA uses this value to identify the object, so two items with the same DatabaseID count
        /// as the same object.
        /// </summary>
        protected override object GetIdValue()
        {
            return _databaseID;
        }

        /// <summary>
        /// The reader must already be on a row; this neither calls Read nor advances the reader.
        /// </summary>
        internal static SourcePriceItem GetSourcePriceItem(SafeDataReader dr)
        {
            return new SourcePriceItem(dr);
        }

        #endregion Factory Methods

        #region Constructors

        private SourcePriceItem(SafeDataReader dr)
        {
            Fetch(dr);
        }
        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            _databaseID = dr.GetInt32("DatabaseID");
            _locationID = dr.GetInt32("LocationID");
            _number = dr.GetString("Number");
            _description = dr.GetString("Description");
            _isDefault = dr.GetBoolean("IsDefault");
            _coreReturnDays = dr.GetInt32("CoreReturnDays");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // Passing the current EmptyIsMin keeps the initial SmartDate's rule for empty values
            // when the column is null.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date",
                _lastModifiedDate.EmptyIsMin);
            _inactive = dr.GetBoolean("Inactive");
            _allowBelowCost = dr.GetBoolean("AllowBelowCost");
        }
        /// <summary>
        /// Appends the level built from the reader's current row; the caller is responsible for
        /// choosing the right parent and for advancing the reader.
        /// </summary>
        internal void LoadLevelChild(SafeDataReader dr)
        {
            _sourcePriceLevels.AddOnFetch(dr);
        }

        internal void LoadMatrixChild(SafeDataReader dr)
        {
            _sourcePriceMatrix.AddOnFetch(dr);
        }

        #endregion Data Access
    }
}
