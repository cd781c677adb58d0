/*
 * Holds one line of an inventory count: a product's stock figures, costs and up to three recorded
 * counts, plus printing and display helpers. Instances come from GetCountInventoryRODetail, which
 * copies every column of the reader's current row straight into the fields, or from
 * NewCountInventoryRODetail as a blank line. A count of -1 means the count has not been entered.
 * QuantityVariance takes the latest entered count and subtracts Afs or Qoh, depending on
 * IgnoreCommitted, and the percent and dollar variance getters build on that result. Setters of
 * the count and key fields raise the class's own IsDirty flag.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Serialization;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
	[Serializable]
	public class CountInventoryRODetail : ReadOnlyBase<CountInventoryRODetail>
	{
        /// <summary>
        /// Generated per instance and unrelated to CountinventorydetailId; a blank line from
        /// NewCountInventoryRODetail still gets its own value here while its detail id is 0.
        /// </summary>
        private System.Guid _gSurrogateKey = System.Guid.NewGuid();

        private bool _printQuantities;
        private bool _found;
        private bool _ignoreCommitted;
        private bool _isPersisted;
        /// <summary>
        /// _isDirty is this class's own flag: several setters raise it, nothing in this class
        /// clears it, and FetchObject leaves it false.
        /// </summary>
        private bool _isDirty;

        private string _companyName = String.Empty;
        private string _locationName = String.Empty;
        private string _documentDate = String.Empty;
        /// <summary>
        /// Captured once when the object is built, in the current culture's short date pattern.
        /// </summary>
        private string _printDate = DateTime.Now.ToShortDateString();
        private string _documentReferenceID = String.Empty;
        private string _binList = String.Empty;
		private string _upcList = String.Empty;

        #region Surrogate Key

        public System.Guid gSurrogateKey
        {
            get { return _gSurrogateKey; }
            set { _gSurrogateKey = value; }
        }
        #endregion


        #region Keys and Indexes

        /// <summary>
        /// Marks the property as primary key and identity column for data-binding designers.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
		public int CountinventorydetailId
		{
			get { return _countinventorydetailId; }
		}

        int _countinventorydetailId;
		int _productdetailId;
		int _countinventoryId;

		public int ProductdetailId
		{
			get { return _productdetailId; }
			set
			{
				// Only a real change marks the line dirty; assigning the same id leaves IsDirty as
				// it was.
				if (!_productdetailId.Equals(value))
				{
					_productdetailId = value;
					IsDirty = true;
				}
			}
		}

		public int CountinventoryId
		{
			get { return _countinventoryId; }
			set
			{
				if (!_countinventoryId.Equals(value))
				{
					_countinventoryId = value;
					IsDirty = true;
				}
			}
		}
		#endregion

		#region Business Properties
        string _partNumber = string.Empty;
		public string PartNumber
		{
			get { return _partNumber; }
			set
			{
				// A null is stored as an empty string, so later Equals calls on the field are not
				// made on null.
				if (value == null) value = string.Empty;
				if (!_partNumber.Equals(value))
				{
					_partNumber = value;
				}
			}
		}
		
        string _oEMVendor = string.Empty;
		public string OEMVendor
		{
			get { return _oEMVendor; }
			set
			{
				if (value == null) value = string.Empty;
				if (!_oEMVendor.Equals(value))
				{
					_oEMVendor = value;
				}
			}
		}
		
        string _oEMDivision = string.Empty;
		public string OEMDivision
		{
			get { return _oEMDivision; }
			set
			{
				if (value == null) value = string.Empty;
				if (!_oEMDivision.Equals(value))
				{
					_oEMDivision = value;
				}
			}
		}
		
        string _priceBook = string.Empty;
		public string PriceBook
		{
			get { return _priceBook; }
			set
			{
				if (value == null) value = string.Empty;
				if (!_priceBook.Equals(value))
				{
					_priceBook = value;
				}
			}
		}
		string _description = string.Empty;
		public string Description
		{
			get { return _description; }
			set
			{
				if (value == null) value = string.Empty;
				if (!_description.Equals(value))
				{
					_description = value;
				}
			}
		}
		
        /// <summary>
        /// Unlike ReplacementCost, Grouping, CountTeam and the counts, the stock and cost setters
        /// such as this one leave IsDirty untouched.
        /// </summary>
        decimal _qoh;
		public decimal Qoh
		{
			get { return _qoh; }
			set
			{
				if (!_qoh.Equals(value))
				{
					_qoh = value;
				}
			}
		}
		
        decimal _qc;
		public decimal Qc
		{
			get { return _qc; }
			set
			{
				if (!_qc.Equals(value))
				{
					_qc = value;
				}
			}
		}
		
        decimal _afs;
		public decimal Afs
		{
			get { return _afs; }
			set
			{
				if (!_afs.Equals(value))
				{
					_afs = value;
				}
			}
		}
		
        decimal _replacementCost;
		public decimal ReplacementCost
		{
			get { return _replacementCost; }
			set
			{
				if (!_replacementCost.Equals(value))
				{
					_replacementCost = value;
					IsDirty = true;
				}
			}
		}
		
        decimal _averageCost;
		public decimal AverageCost
		{
			get { return _averageCost; }
			set
			{
				if (!_averageCost.Equals(value))
				{
					_averageCost = value;
				}
			}
		}
		
        int _monthsNoSale;
		public int MonthsNoSale
		{
			get { return _monthsNoSale; }
			set
			{
				if (!_monthsNoSale.Equals(value))
				{
					_monthsNoSale = value;
				}
			}
		}
		
        decimal _dollarValue;
		public decimal DollarValue
		{
			get { return _dollarValue; }
			set
			{
				if (!_dollarValue.Equals(value))
				{
					_dollarValue = value;
				}
			}
		}
		
        /// <summary>
        /// Starts as an empty SmartDate whose empty value counts as the maximum date;
        /// LastCountDateString reads and writes this same field as text.
        /// </summary>
        SmartDate _lastCountDate = new SmartDate(false);
		public DateTime LastCountDate
		{
			get { return _lastCountDate.Date; }
			set
			{
				// The DateTime is compared with the SmartDate and, on a change, converted
				// implicitly into a new SmartDate.
				if (!_lastCountDate.Equals(value))
				{
					_lastCountDate = value;
				}
			}
		}
		public string LastCountDateString
		{
			get { return _lastCountDate.Text; }
			set
			{
				if (value == null) value = string.Empty;
				// Assigning Text parses the string into the existing SmartDate; an empty string
				// makes it the empty date.
				if (!_lastCountDate.Equals(value))
				{
					_lastCountDate.Text = value;
				}
			}
		}
		
        decimal _lastCountVariance;
		public decimal LastCountVariance
		{
			get { return _lastCountVariance; }
			set
			{
				if (!_lastCountVariance.Equals(value))
				{
					_lastCountVariance = value;
				}
			}
		}
		
        int _returnedCount;
		public int ReturnedCount
		{
			get { return _returnedCount; }
			set
			{
				if (!_returnedCount.Equals(value))
				{
					_returnedCount = value;
				}
			}
		}
		
        decimal _turnover;
		public decimal Turnover
		{
			get { return _turnover; }
			set
			{
				if (!_turnover.Equals(value))
				{
					_turnover = value;
				}
			}
		}
		
        decimal _cos;
		public decimal Cos
		{
			get { return _cos; }
			set
			{
				if (!_cos.Equals(value))
				{
					_cos = value;
				}
			}
		}
		string _primaryBin = string.Empty;
		public string PrimaryBin
		{
			get { return _primaryBin; }
			set
			{
				if (value == null) value = string.Empty;
				if (!_primaryBin.Equals(value))
				{
					_primaryBin = value;
				}
			}
		}
		int _grouping;
		public int Grouping
		{
			get { return _grouping; }
			set
			{
				if (!_grouping.Equals(value))
				{
					_grouping = value;
					IsDirty = true;
				}
			}
		}
		int _countTeam;
		public int CountTeam
		{
			get { return _countTeam; }
			set
			{
				if (!_countTeam.Equals(value))
				{
					_countTeam = value;
					IsDirty = true;
				}
			}
		}
        /// <summary>
        /// Use -1 as a NULL check
        /// </summary>
		decimal _firstCount= decimal.MinusOne;
		/// <summary>
		/// Setting -1 returns the line to the not-entered state; the variance getters and
		/// FirstCountString treat any negative value this way.
		/// </summary>
		public decimal FirstCount
		{
			get { return _firstCount; }
			set
			{
                if (!_firstCount.Equals(value))
				{
                    _firstCount = value;
					IsDirty = true;
				}
			}
		}
        /// <summary>
        /// Use -1 as a NULL check
        /// </summary>
		decimal _secondCount = decimal.MinusOne;
		public decimal SecondCount
		{
			get { return _secondCount; }
			set
			{
                if (!_secondCount.Equals(value))
                {
                    _secondCount = value;
					IsDirty = true;
				}
			}
		}
        /// <summary>
        /// Use -1 as a NULL check
        /// </summary>
		decimal _finalCount = decimal.MinusOne;
		public decimal FinalCount
		{
			get { return _finalCount; }
			set
			{
                if (!_finalCount.Equals(value))
                {
                    _finalCount = value;
					IsDirty = true;
				}
			}
		}
		/// <summary>
		/// The getter recomputes and overwrites _quantityVariance on every read unless
		/// ImportingFromMobilePicklist is set.
		/// </summary>
		decimal _quantityVariance;
        public decimal QuantityVariance
        {
            get
            { 
                // During a mobile picklist import the stored value, from FetchObject or the
                // setter, is returned as it is.
                if (ImportingFromMobilePicklist)
                    return _quantityVariance;

                // Uses the most advanced count entered: FinalCount, else SecondCount, else
                // FirstCount, and zero when none is entered. Example: FinalCount -1, SecondCount
                // 12, FirstCount 10, Qoh 15 and IgnoreCommitted false give 12 - 15 = -3.
                if (FinalCount < 0)
                {
                    if (SecondCount < 0)
                    {
                        if (FirstCount < 0)
                        {
                            _quantityVariance = 0;
                        }
                        else
                        {
                            // With IgnoreCommitted the count is compared with Afs instead of Qoh;
                            // each branch below repeats the same choice.
                            if (_ignoreCommitted)
                                _quantityVariance = (FirstCount - this.Afs);
                            else
                                _quantityVariance = (FirstCount - this.Qoh);
                        }
                    }
                    else
                    {
                        if (_ignoreCommitted)
                            _quantityVariance = (SecondCount - this.Afs);
                        else
                            _quantityVariance = (SecondCount - this.Qoh);
                    }
                }
                else
                {
                    if (_ignoreCommitted)
                        _quantityVariance = (FinalCount - this.Afs);
                    else
                        _quantityVariance = (FinalCount - this.Qoh);
                }
                
                return _quantityVariance; 
            }
			// A value set here lasts only while ImportingFromMobilePicklist is on; otherwise the
			// next read replaces it.
			set
			{
				if (!_quantityVariance.Equals(value))
				{
					_quantityVariance = value;
				}
			}
		}
		decimal _quantityVariancePercent;
		public decimal QuantityVariancePercent
		{
			get
			{
				// Checks read permission for the property through the base class, throwing when it
				// is denied.
				CanReadProperty("QuantityVariancePercent", true);
                // Divides QuantityVariance by the base it used, Afs or Qoh, giving a fraction
                // rather than a percentage. Example: -3 over Qoh 15 gives -0.2. A zero base would
                // divide by zero, so the raw variance is returned instead.
                if (_ignoreCommitted)
                {
                    if (this.Afs == 0)
                        _quantityVariancePercent = QuantityVariance;
                    else
                    _quantityVariancePercent = QuantityVariance / this.Afs;
                     
                }
                else
                {
                    if (this.Qoh == 0)
                        _quantityVariancePercent = QuantityVariance;
                    else
                    _quantityVariancePercent = QuantityVariance / this.Qoh;
                }

				return _quantityVariancePercent;
			}
			set
			{
				if (!_quantityVariancePercent.Equals(value))
				{
					_quantityVariancePercent = value;
				}
			}
		}
		decimal _dollarVariance;
		public decimal DollarVariance
		{
			get
			{
				CanReadProperty("DollarVariance", true);
                // A zero QuantityVariance short-circuits to zero. Otherwise the same count as in
                // QuantityVariance is valued at AverageCost and subtracted from DollarValue.
                // Example: DollarValue 150, SecondCount 12 and AverageCost 10 give 150 - 120 = 30.
                // IgnoreCommitted plays no part here.
                if (QuantityVariance == 0)
				{
					return _dollarVariance = 0;
				}

                if (FinalCount < 0)
                {
                    if (SecondCount < 0)
                    {
                        if (FirstCount < 0)
                        {
                            // Outside a mobile picklist import QuantityVariance is already zero
                            // when no count is entered, so only that mode reaches this branch.
                            _dollarVariance = 0;
                        }
                        else
                        {
                            _dollarVariance = (DollarValue - (FirstCount * this.AverageCost));
                        }
                    }
                    else
                    {
                        _dollarVariance = (DollarValue - (SecondCount * this.AverageCost));
                    }
                }
                else
                {
			    _dollarVariance = (DollarValue - (FinalCount * this.AverageCost));
                }

				return _dollarVariance;
			}
			set
			{
				if (!_dollarVariance.Equals(value))
				{
					_dollarVariance = value;
				}
			}
		}
		decimal _dollarVariancePercent;
		public decimal DollarVariancePercent
		{
			get
			{
				CanReadProperty("DollarVariancePercent", true);
                // A zero DollarValue returns the raw DollarVariance rather than dividing by zero.
                // Example: 30 over 150 gives 0.2.
                if (DollarValue == 0)
                    _dollarVariancePercent = DollarVariance;
                else
				_dollarVariancePercent = DollarVariance / DollarValue;
				return _dollarVariancePercent;
			}
			set
			{
				if (!_dollarVariancePercent.Equals(value))
				{
					_dollarVariancePercent = value;
				}
			}
		}

		int _printStatue;
		public int PrintStatue
		{
			get { return _printStatue; }
			set
			{
				if (!_printStatue.Equals(value))
				{
					_printStatue = value;
				}
			}
		}
		
        string _lastModifiedBy = string.Empty;
		public string LastModifiedBy
		{
			get { return _lastModifiedBy; }
			set
			{
				if (value == null) value = string.Empty;
				if (!_lastModifiedBy.Equals(value))
				{
					_lastModifiedBy = value;
					IsDirty = true;
				}
			}
		}
        SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);
        public DateTime LastModifiedDate
        {
            get { return _lastModifiedDate.Date; }
        }
        public string LastModifiedDateString
        {
            get { return _lastModifiedDate.Text; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_lastModifiedDate.Equals(value))
                {
                    _lastModifiedDate.Text = value;
                    IsDirty = true;
                }
            }
        }
		
        byte[] _checkstamp;
			decimal _costStoreTotal;
		public decimal CostStoreTotal
		{
			get { return _costStoreTotal; }
			set
			{
				if (!_costStoreTotal.Equals(value))
				{
					_costStoreTotal = value;
					IsDirty = true;
				}
			}
		}
		int _inventoryAcctOverride;
		public int InventoryAcctOverride
		{
			get { return _inventoryAcctOverride; }
			set
			{
				if (!_inventoryAcctOverride.Equals(value))
				{
					_inventoryAcctOverride = value;
				}
			}
		}
		int _accountSource;
		public int AccountSource
		{
			get { return _accountSource; }
			set
			{
				if (!_accountSource.Equals(value))
				{
					_accountSource = value;
				}
			}
		}
		/// <summary>
		/// Stays eNA until FetchObject casts the stored integer into this enum.
		/// </summary>
		CountInventoryMaster.eStatus _status = CountInventoryMaster.eStatus.eNA;
		public CountInventoryMaster.eStatus Status
		{
			get { return _status; }
			set
			{
				if (!_status.Equals(value))
				{
					_status = value;
					IsDirty = true;
				}
			}
		}
		int _detailType;
		public int DetailType
		{
			get { return _detailType; }
			set
			{
				if (!_detailType.Equals(value))
				{
					_detailType = value;
				}
			}
		}
		int _sortOrder;
		public int SortOrder
		{
			get { return _sortOrder; }
			set
			{
				if (!_sortOrder.Equals(value))
				{
					_sortOrder = value;
					IsDirty = true;
				}
			}
		}
		int _locationId;
		public int LocationId
		{
			get { return _locationId; }
			set
			{
				if (!_locationId.Equals(value))
				{
					_locationId = value;
				}
			}
		}
		int _productId;
		public int ProductId
		{
			get { return _productId; }
			set
			{
				if (!_productId.Equals(value))
				{
					_productId = value;
				}
			}
		}
		/// <summary>
		/// Defaults to true and keeps that value when the result set has no SecondCountFilter
		/// column.
		/// </summary>
		bool _secondCountFilter = true;
		public bool SecondCountFilter
		{
			get { return _secondCountFilter; }
			set
			{
                if (!_secondCountFilter.Equals(value))
                {
                    _secondCountFilter = value;
                    IsDirty = true;
                }
			}
		}

		#endregion

		#region Business properties and methods

        public string CompanyName
        {
            get { return _companyName; }
            set { _companyName = value; }
        }

        public string LocationName
        {
            get { return _locationName; }
            set { _locationName = value; }
        }

        public string DocumentDate
        {
            get { return _documentDate; }
            set { _documentDate = value; }
        }

        public string PrintDate
        {
            get { return _printDate; }
            set { _printDate = value; }
        }

        public string DocumentReferenceID
        {
            get { return _documentReferenceID; }
            set { _documentReferenceID = value; }
        }

        public bool PrintQuantities
        {
            get { return _printQuantities; }
            set { _printQuantities = value; }
        }

        /// <summary>
        /// Qoh is printed only when PrintQuantities is on; otherwise the column is blank. AFSPrint
        /// follows the same rule for Afs.
        /// </summary>
        public string QOHPrint
        {
            get
            {
                if (_printQuantities)
                {
                    return this.Qoh.ToString();
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public string AFSPrint
        {
            get
            {
                if (_printQuantities)
                {
                    return this.Afs.ToString();
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public bool Found
        {
            get { return _found; }
            set { _found = value;  }
        }

        /// <summary>
        /// Switches QuantityVariance and QuantityVariancePercent between Afs and Qoh as the
        /// comparison base.
        /// </summary>
        public bool IgnoreCommitted
        {
            get { return _ignoreCommitted; }
            set { _ignoreCommitted = value; }
        }

        public string BinList
        {
            get { return _binList; }
            set { _binList = value; }
        }

        public string UPCList
        {
            get { return _upcList; }
            set { _upcList = value; }
        }

        /// <summary>
        /// Set true by FetchObject; stays false on lines from NewCountInventoryRODetail.
        /// </summary>
        public bool IsPersisted
        {
            get { return _isPersisted; }
            set { _isPersisted = value; }
        }

        public bool IsDirty
        {
            get { return _isDirty; }
            set { _isDirty = value; }
        }

        public string FirstCountString
        {
            get
            {
                // A negative count shows as empty text, so the -1 marker is hidden from display.
                if (FirstCount < 0)
                    return "";
                else
                    return FirstCount.ToString();
            }
            set
            {
                // Convert.ToDecimal parses with the current culture. Text it cannot parse,
                // including an empty string, throws and resets the count to -1, while a null
                // string converts to 0.
                try
                {
                    FirstCount = Convert.ToDecimal(value);
                }
                catch
                {
                    FirstCount = decimal.MinusOne;
                }
            }
        }
        public string SecondCountString
        {
            get
            {
                if (SecondCount < 0)
                    return "";
                else
                    return SecondCount.ToString();
            }
            // Same parsing rules as FirstCountString.
            set
            {
                try
                {
                    SecondCount = Convert.ToDecimal(value);
                }
                catch
                {
                    SecondCount = decimal.MinusOne;
                }
            }
        }
        public string FinalCountString
        {
            get
            {
                if (FinalCount < 0)
                    return "";
                else
                    return FinalCount.ToString();
            }
            // Same parsing rules as FirstCountString.
            set
            {
                try
                {
                    FinalCount = Convert.ToDecimal(value);
                }
                catch
                {
                    FinalCount = decimal.MinusOne;
                }
            }
        }
        /// <summary>
        /// When set, QuantityVariance returns its stored value instead of recalculating it.
        /// </summary>
        public bool ImportingFromMobilePicklist { get; set; }

        /// <summary>
        /// Gets the Business object's PrimaryKey
        /// </summary>
        /// <returns></returns>
        protected override object GetIdValue()
        {
            // The detail row id is the identity value given to the base class; blank lines from
            // NewCountInventoryRODetail all report 0.
            return _countinventorydetailId;
        }

        #endregion

        #region ValidationRules


        private void AddCustomRules()
		{
		}

		private void AddCommonRules()
		{
		}

		protected override void AddAuthorizationRules()
		{
		}
		#endregion

		#region Factory Methods

		private CountInventoryRODetail()
		{ }  //Require use of Factory methods

		/// <summary>
		/// Builds a blank line with ids 0, all three counts -1, IsPersisted false and
		/// LastModifiedDate set to today.
		/// </summary>
		internal static CountInventoryRODetail NewCountInventoryRODetail()
		{
			return new CountInventoryRODetail();
		}

        /// <summary>
        /// Copies product figures from item into this instance's properties, sets LocationId to
        /// locationid and CountTeam to 0, and takes ReplacementCost from the item's
        /// ExtendedReplacementCost. Because the values go through the setters, fields such as
        /// ProductdetailId, ReplacementCost and CostStoreTotal raise IsDirty when they change.
        /// </summary>
        private void InitializeNewDetail(CountInventoryRODetail detail, CountInventoryProductItem item, int locationid)
        {
            ProductdetailId = item.ProductdetailId;
            Afs = item.Afs;
            AverageCost = item.AverageCost;
            Cos = item.Cos;
            CountTeam = 0;
            Description = item.Description;
            DollarValue = item.DollarValue;
            Grouping = item.Grouping;
            LastCountDate = item.LastCountDate;
            LastCountVariance = item.LastCountVariance;
            LocationId = locationid;
            MonthsNoSale = item.MonthsNoSale;
            OEMDivision = item.OEMDivision;
            OEMVendor = item.OEMVendor;
            PartNumber = item.PartNumber;
            PriceBook = item.PriceBook;
            PrimaryBin = item.PrimaryBin;
            Qc = item.Qc;
            Qoh = item.Qoh;
            ReplacementCost = item.ExtendedReplacementCost;
            ReturnedCount = item.ReturnedCount;
            Turnover = item.Turnover;
            CostStoreTotal = item.CostStoreTotal;
            InventoryAcctOverride = item.InventoryAcctOverride;
            AccountSource = item.AccountSource;
        }

		/// <summary>
		/// Reads the reader's current row only; the caller advances the reader and disposes it.
		/// </summary>
		internal static CountInventoryRODetail GetCountInventoryRODetail(SafeDataReader dr)
		{
			return new CountInventoryRODetail(dr);
		}

		#endregion

		#region Data Access

		private CountInventoryRODetail(SafeDataReader dr)
		{
			Fetch(dr);
		}

		/// <summary>
		/// FetchChildren is empty, so loading is done entirely by FetchObject.
		/// </summary>
		private void Fetch(SafeDataReader dr)
		{
			FetchObject(dr);
			FetchChildren(dr);
		}

		/// <summary>
		/// Writes the fields directly and bypasses the setters, so loading leaves IsDirty false.
		/// The stored variance columns land in the backing fields, but the getters recompute them
		/// on read, apart from QuantityVariance during a mobile picklist import.
		/// </summary>
		private void FetchObject(SafeDataReader dr)
		{
			// Value properties
			_countinventorydetailId = dr.GetInt32("CountInventoryDetail_ID");
			_productdetailId = dr.GetInt32("ProductDetail_ID");
			_countinventoryId = dr.GetInt32("CountInventory_ID");
			_productId = dr.GetInt32("Product_ID");
			_locationId = dr.GetInt32("Location_ID");
			_partNumber = dr.GetString("PartNumber");
			_oEMVendor = dr.GetString("OEMVendor");
			_oEMDivision = dr.GetString("OEMDivision");
			_priceBook = dr.GetString("PriceBook");
			_description = dr.GetString("Description");
			_qoh = dr.GetDecimal("QOH");
			_qc = dr.GetDecimal("QC");
			_afs = dr.GetDecimal("AFS");
			_replacementCost = dr.GetDecimal("ReplacementCost");
			_averageCost = dr.GetDecimal("AverageCost");
			_monthsNoSale = dr.GetInt32("MonthsNoSale");
			_dollarValue = dr.GetDecimal("DollarValue");
			// Passing the field's own EmptyIsMin keeps its initializer's empty-date convention
			// when the column is null.
			_lastCountDate = dr.GetSmartDate("LastCountDate", _lastCountDate.EmptyIsMin);
			_lastCountVariance = dr.GetDecimal("LastCountVariance");
			_returnedCount = dr.GetInt32("ReturnedCount");
			_turnover = dr.GetDecimal("Turnover");
			_cos = dr.GetDecimal("COS");
			_primaryBin = dr.GetString("PrimaryBin");
			_grouping = dr.GetInt32("Grouping");
			_countTeam = dr.GetInt32("CountTeam");
			_firstCount = dr.GetDecimal("FirstCount");
			_secondCount = dr.GetDecimal("SecondCount");
			_finalCount = dr.GetDecimal("FinalCount");
			_quantityVariance = dr.GetDecimal("QuantityVariance");
			_quantityVariancePercent = dr.GetDecimal("QuantityVariancePercent");
			_dollarVariance = dr.GetDecimal("DollarVariance");
			_dollarVariancePercent = dr.GetDecimal("DollarVariancePercent");
			_printStatue = dr.GetInt32("PrintStatue");
			_lastModifiedBy = dr.GetString("Last_Modified_By");
			_lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
			_checkstamp = (byte[])dr["Checkstamp"];
			_costStoreTotal = dr.GetDecimal("CostStoreTotal");
			_inventoryAcctOverride = dr.GetInt32("InventoryAcctOverride");
			_accountSource = dr.GetInt32("AccountSource");
			// The stored integer is cast to eStatus as it is.
			_status = (CountInventoryMaster.eStatus)dr.GetInt32("Status");
			_detailType = dr.GetInt32("DetailType");
			_sortOrder = dr.GetInt32("SortOrder");
			_isPersisted = true;

            // SecondCountFilter, BinList and UPCList are optional columns: when a result set lacks
            // one, the read throws and the empty catch keeps the field's default (true, empty,
            // empty).
            try
            {
                _secondCountFilter = dr.GetBoolean("SecondCountFilter");
            }
            catch
            {}

            try
            {
                _binList = dr.GetString("BinList");
            }
            catch
            {}

            try
            {
                _upcList = dr.GetString("UPCList");
            } 
            catch
            {}
		}

		private void FetchChildren(SafeDataReader dr)
		{
		}
		#endregion
	}
}
