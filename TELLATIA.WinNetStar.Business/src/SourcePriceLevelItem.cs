/*
 * Holds one read-only price level belonging to a source: a level ID and description, a reference
 * level, a percentage, a minimum margin, two matrix flags, and audit fields. Every field is set
 * once, from the current reader row, in the private constructor; there are no setters. Instances
 * are created only through GetSourcePriceLevelItem, which SourcePriceLevelLookup calls for each
 * row it adds.
 */
using System;
using System.ComponentModel;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class SourcePriceLevelItem : ReadOnlyBase<SourcePriceLevelItem>
    {
        #region Member Fields

        private int _databaseID;
        private int _sourceID;
        /// <summary>
        /// Filled from the SourcePriceLevelID column; this, not DatabaseID, is the value
        /// SourcePriceItem.GetLevel compares against.
        /// </summary>
        private int _id;
        /// <summary>
        /// Both the reference ID and its description come straight from the row; neither is looked
        /// up against other levels here.
        /// </summary>
        private int _referencePriceLevelID;
        private decimal _percentage;
        private decimal _minimumMargin;
        private bool _isPartMatrixed;
        private bool _isCoreMatrixed;

        /// <summary>
        /// Column and field names differ: these two come from SourcePriceLevelDescription and
        /// RefPriceLevelDescription.
        /// </summary>
        private string _priceleveldescription = string.Empty;
        private string _refpriceleveldescription = string.Empty;
        private string _lastModifiedBy = string.Empty;
        private SmartDate _lastModifiedDate
            = new SmartDate(DateTime.Today);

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

        public int ID
        {
            get { return _id; }
        }

        public string PriceLevelDescription
        {
            get { return _priceleveldescription; }
        }
        public int ReferencePriceLevelID
        {
            get { return _referencePriceLevelID; }
        }

        public string RefPriceLevelDescription
        {
            get { return _refpriceleveldescription; }
        }

        public decimal Percentage
        {
            get { return _percentage; }
        }

        public decimal MinimumMargin
        {
            get { return _minimumMargin; }
        }

        public bool IsPartMatrixed
        {
            get { return _isPartMatrixed; }
        }

        public bool IsCoreMatrixed
        {
            get { return _isCoreMatrixed; }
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

        #endregion Properties

        #region Factory Methods

        /// <summary>
        /// Identity is the row's DatabaseID, so two items sharing a level ID but with different
        /// DatabaseIDs are distinct objects.
        /// </summary>
        protected override object GetIdValue()
        {
            return _databaseID;
        }

        /// <summary>
        /// The reader must already be on a row; this never calls Read.
        /// </summary>
        internal static SourcePriceLevelItem GetSourcePriceLevelItem(SafeDataReader dr)
        {
            return new SourcePriceLevelItem(dr);
        }

        #endregion Factory Methods

        #region Constructors

        private SourcePriceLevelItem(SafeDataReader dr)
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
            _sourceID = dr.GetInt32("SourceID");
            _id = dr.GetInt32("SourcePriceLevelID");
            _priceleveldescription = dr.GetString("SourcePriceLevelDescription");
            _referencePriceLevelID = dr.GetInt32("ReferencePriceLevelID");
            _refpriceleveldescription = dr.GetString("RefPriceLevelDescription");
            _percentage = dr.GetDecimal("Percentage");
            _minimumMargin = dr.GetDecimal("MinimumMargin");
            _isPartMatrixed = dr.GetBoolean("IsPartMatrixed");
            _isCoreMatrixed = dr.GetBoolean("IsCoreMatrixed");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // A null date column becomes an empty SmartDate that follows the EmptyIsMin rule of
            // the initial value.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date",
                _lastModifiedDate.EmptyIsMin);
        }

        #endregion Data Access
    }
}
