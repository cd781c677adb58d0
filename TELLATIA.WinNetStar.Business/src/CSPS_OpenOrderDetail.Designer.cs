namespace TELLATIA.WinNetStar.Business
{
    [global::System.Serializable()]
    public class CSPS_OpenOrderDetail : global::Csla.BusinessBase<CSPS_OpenOrderDetail>
    {
        public CSPS_OpenOrderDetailAvailabilityOthers AvailabilityOthers 
        { 
            get
            {
                return _availabilityOthers;	
            }
        }
        
        public CSPS_OpenOrderDetailBOATLines BOATLines 
        { 
            get
            {
                return _boatLines;	
            }
            set 
            {   _boatLines = value; 
            }    
        }
        
        public CSPS_LineMessages LineMessages 
        { 
            get
            {
                return _lineMessages;	
            }
        }
        
        public CSPS_LineSubstitutions LineSubstitutions 
        { 
            get
            {
                return _lineSubstitutions;	
            }
        }
        
        [global::System.ComponentModel.DataObjectField(true, false)]
        public string CustomerOrderNumber
        {
            get
            {
                return _customerOrderNumber;
            }
            set
            {
                _customerOrderNumber = value;
            }
        }

        [global::System.ComponentModel.DataObjectField(true, false)]
        public string PartNumber
        {
            get
            {
                return _partNumber;
            }
            set
            {
                _partNumber = value;
            }
        }

        public int OrderNumber
        {
            get
            {
                return  _orderNumber;				
            }
            set
            {
                if (!(_orderNumber == value))
                {
                    _orderNumber = value;
                    PropertyHasChanged("OrderNumber");
                }
            }
        }
  
        public int OrderLine
        {
            get
            {
                return  _orderLine;				
            }
            set
            {
                _orderLine = value;
            }
        }
  
        public int SubLineNumber
        {
            get
            {
                return  _subLineNumber;				
            }
            set
            {
                _subLineNumber = value;
            }
        }
        
        public string PartDescription
        {
            get
            {
                return  _partDescription;				
            }
            set
            {
                if (value == null) value = string.Empty;
                if (!(_partDescription == value))
                {
                    _partDescription = value;
                    PropertyHasChanged("PartDescription");
                }
            }
        }
  
        public int Quantity
        {
            get
            {
                return  _quantity;				
            }
            set
            {
                if (!(_quantity == value))
                {
                    _quantity = value;
                    PropertyHasChanged("Quantity");
                }
            }
        }
  
        public int RequestedQuantity
        {
            get
            {
                return  _requestedQuantity;				
            }
            set
            {
                if (!(_requestedQuantity == value))
                {
                    _requestedQuantity = value;
                    PropertyHasChanged("RequestedQuantity");
                }
            }
        }
  
        public string SubstitutedPart
        {
            get
            {
                return  _substitutedPart;				
            }
            set
            {
                if (value == null) value = string.Empty;
                if (!(_substitutedPart == value))
                {
                    _substitutedPart = value;
                    PropertyHasChanged("SubstitutedPart");
                }
            }
        }
  
        public string LineComment
        {
            get
            {
                return  _lineComment;				
            }
            set
            {
                if (value == null) value = string.Empty;
                if (!(_lineComment == value))
                {
                    _lineComment = value;
                    PropertyHasChanged("LineComment");
                }
            }
        }
  
        public string BinLocation
        {
            get
            {
                return  _binLocation;				
            }
            set
            {
                if (value == null) value = string.Empty;
                if (!(_binLocation == value))
                {
                    _binLocation = value;
                    PropertyHasChanged("BinLocation");
                }
            }
        }
  
        public string DFS
        {
            get
            {
                return  _dfs;				
            }
            set
            {
                _dfs = value;
            }
        }
  
        public string SubLineStatus
        {
            get
            {
                return  _subLineStatus;				
            }
            set
            {
                _subLineStatus = value;
            }
        }
        
        public string SubLineStatusDescription
        {
            get
            {
                return  _subLineStatusDescription;				
            }
            set
            {
                _subLineStatusDescription = value;
            }
        }

        public string CaseNumber
        {
            get
            {
                return _caseNumber;
            }
            set
            {
                _caseNumber = value;
            }
        }
        
        public string InvoiceNumber
        {
            get
            {
                return _invoiceNumber;
            }
            set
            {
                _invoiceNumber = value;
            }
        }        
        
        public System.DateTime InvoiceDate
        {
            get
            {
                return  _invoiceDate;				
            }
            set
            {
                _invoiceDate = value;
            }
        }
              
        public decimal PkgWeight
        {
            get
            {
                return  _pkgWeight;				
            }
            set
            {
                if (!(_pkgWeight == value))
                {
                    _pkgWeight = value;
                    PropertyHasChanged("PkgWeight");
                }
            }
        }       
        
        public System.DateTime ExpectedShippingDate
        {
            get
            {
                return _expectedShippingDate.Date;
            }
        }

        public string ExpectedShippingDateString
        {
            get
            {
                return _expectedShippingDate.Text;
            }
            set
            {
                if (value == null) value = string.Empty;
                if (!_expectedShippingDate.Equals(value))
                {
                    _expectedShippingDate.Text = value;
                    PropertyHasChanged("ExpectedShippingDateString");
                }
            }
        }

        public System.DateTime AllocationDate
        {
            get
            {
                return _allocationDate.Date;
            }
            set
            {
                _allocationDate = value;
            }
        }
  
        public int ShippingDepot
        {
            get
            {
                return  _ShippingDepot;				
            }
            set
            {
                _ShippingDepot = value;
            }
        }
  
        public string ShippingDepotName
        {
            get
            {
                return  _ShippingDepotName;				
            }
            set
            {
                _ShippingDepotName = value;
            }
        }
        
        public string CarrierCode
        {
            get
            {
                return  _CarrierCode;				
            }
            set
            {
                _CarrierCode = value;
            }
        }
        
        public int FacingWarehouseCode
        {
            get
            {
                return  _facingWarehouseCode;				
            }
            set
            {
                if (!(_facingWarehouseCode == value))
                {
                    _facingWarehouseCode = value;
                    PropertyHasChanged("FacingWarehouseCode");
                }
            }
        }     
  
        public string FacingWarehouseDescription
        {
            get
            {
                return  _facingWarehouseDescription;				
            }
            set
            {
                if (value == null) value = string.Empty;
                if (!(_facingWarehouseDescription == value))
                {
                    _facingWarehouseDescription = value;
                    PropertyHasChanged("FacingWarehouseDescription");
                }
            }
        }
  
        public int FacingWarehouseQuantityAvailable
        {
            get
            {
                return  _facingWarehouseQuantityAvailable;				
            }
            set
            {
                if (!(_facingWarehouseQuantityAvailable == value))
                {
                    _facingWarehouseQuantityAvailable = value;
                    PropertyHasChanged("FacingWarehouseQuantityAvailable");
                }
            }
        }
  
        public bool AdditionalInfo
        {
            get
            {
                return  _additionalInfo;				
            }
            set
            {
                if (!(_additionalInfo == value))
                {
                    _additionalInfo = value;
                    PropertyHasChanged("AdditionalInfo");
                }
            }
        }
        
        public string PromotionCode
        {
            get
            {
                return  _promotionCode;				
            }
            set
            {
                _promotionCode = value;
            }
        }
  
        public string PromotionName
        {
            get
            {
                return  _promotionName;				
            }
            set
            {
                _promotionName = value;
            }
        }
        
        public string PromotionalMessage
        {
            get
            {
                return  _promotionalMessage;				
            }
            set
            {
                _promotionalMessage = value;
            }
        }
        
        public int PromotionType
        {
            get
            {
                return  _promotionType;				
            }
            set
            {
                _promotionType = value;
            }
        }
        
        public bool PromotionReached
        {
            get
            {
                return  _promotionReached;				
            }
            set
            {
                _promotionReached = value;
            }
        }
        
        public string PromotionGroupName
        {
            get
            {
                return  _promotionGroupName;				
            }
            set
            {
                _promotionGroupName = value;
            }
        }
        
        public string ScaleType
        {
            get
            {
                return  _scaleType;				
            }
            set
            {
                _scaleType = value;
            }
        }
     
        public decimal ScaleLevel1From
        {
            get
            {
                return  _scaleLevel1_from;				
            }
            set
            {
                _scaleLevel1_from = value;
            }
        }
      
        public decimal ScaleLevel1Benefit
        {
            get
            {
                return  _scaleLevel1_benefit;				
            }
            set
            {
                _scaleLevel1_benefit = value;
            }
        }
        
        public string ScaleLevel1Term
        {
            get
            {
                return  _scaleLevel1_term;				
            }
            set
            {
                _scaleLevel1_term = value;
            }
        }
        
        public decimal ScaleLevel2From
        {
            get
            {
                return  _scaleLevel2_from;				
            }
            set
            {
                _scaleLevel2_from = value;
            }
        }
        
        public decimal ScaleLevel2Benefit
        {
            get
            {
                return  _scaleLevel2_benefit;				
            }
            set
            {
                _scaleLevel2_benefit = value;
            }
        }
        
        public string ScaleLevel2Term
        {
            get
            {
                return  _scaleLevel2_term;				
            }
            set
            {
                _scaleLevel2_term = value;
            }
        }

        public decimal ScaleLevel3From
        {
            get
            {
                return  _scaleLevel3_from;				
            }
            set
            {
                _scaleLevel3_from = value;
            }
        }

        public decimal ScaleLevel3Benefit
        {
            get
            {
                return  _scaleLevel3_benefit;				
            }
            set
            {
                _scaleLevel3_benefit = value;
            }
        }

        public string ScaleLevel3Term
        {
            get
            {
                return  _scaleLevel3_term;				
            }
            set
            {
                _scaleLevel3_term = value;
            }
        }
        
        public decimal ScaleLevel4From
        {
            get
            {
                return  _scaleLevel4_from;				
            }
            set
            {
                _scaleLevel4_from = value;
            }
        }
        
        public decimal ScaleLevel4Benefit
        {
            get
            {
                return  _scaleLevel4_benefit;				
            }
            set
            {
                _scaleLevel4_benefit = value;
            }
        }
        
        public string ScaleLevel4Term
        {
            get
            {
                return  _scaleLevel4_term;				
            }
            set
            {
                _scaleLevel4_term = value;
            }
        }

        public decimal ScaleLevel5From
        {
            get
            {
                return  _scaleLevel5_from;				
            }
            set
            {
                _scaleLevel5_from = value;
            }
        }

        public decimal ScaleLevel5Benefit
        {
            get
            {
                return  _scaleLevel5_benefit;				
            }
            set
            {
                _scaleLevel5_benefit = value;
            }
        }

        public string ScaleLevel5Term
        {
            get
            {
                return  _scaleLevel5_term;				
            }
            set
            {
                _scaleLevel5_term = value;
            }
        }

        public decimal ScaleLevel6From
        {
            get
            {
                return  _scaleLevel6_from;				
            }
            set
            {
                _scaleLevel6_from = value;
            }
        }

        public decimal ScaleLevel6Benefit
        {
            get
            {
                return  _scaleLevel6_benefit;				
            }
            set
            {
                _scaleLevel6_benefit = value;
            }
        }

        public string ScaleLevel6Term
        {
            get
            {
                return  _scaleLevel6_term;				
            }
            set
            {
                _scaleLevel6_term = value;
            }
        }
        
        public decimal ScaleLevel7From
        {
            get
            {
                return  _scaleLevel7_from;				
            }
            set
            {
                _scaleLevel7_from = value;
            }
        }
        
        public decimal ScaleLevel7Benefit
        {
            get
            {
                return  _scaleLevel7_benefit;				
            }
            set
            {
                _scaleLevel7_benefit = value;
            }
        }

        public string ScaleLevel7Term
        {
            get
            {
                return  _scaleLevel7_term;				
            }
            set
            {
                _scaleLevel7_term = value;
            }
        }
        
        public decimal ScaleLevel8From
        {
            get
            {
                return  _scaleLevel8_from;				
            }
            set
            {
                _scaleLevel8_from = value;
            }
        }
        
        public decimal ScaleLevel8Benefit
        {
            get
            {
                return  _scaleLevel8_benefit;				
            }
            set
            {
                _scaleLevel8_benefit = value;
            }
        }
        
        public string ScaleLevel8Term
        {
            get
            {
                return  _scaleLevel8_term;				
            }
            set
            {
                _scaleLevel8_term = value;
            }
        }                
        
        public decimal ListPrice
        {
            get
            {
                return  _listPrice;				
            }
            set
            {
                _listPrice = value;
            }
        }
        
        public decimal NetPrice
        {
            get
            {
                return  _netPrice;				
            }
            set
            {
                _netPrice = value;
            }
        }
        
        public string BasicDiscountCode
        {
            get
            {
                return  _basicDiscount_code;				
            }
            set
            {
                _basicDiscount_code = value;
            }
        }
        
        public decimal BasicDiscountPerc
        {
            get
            {
                return  _basicDiscount_perc;				
            }
            set
            {
                _basicDiscount_perc = value;
            }
        }
        
        public decimal BasicDiscountAmount
        {
            get
            {
                return  _basicDiscount_amount;				
            }
            set
            {
                _basicDiscount_amount = value;
            }
        }
        
        public decimal BasicDiscountOrder
        {
            get
            {
                return  _basicDiscount_order;				
            }
            set
            {
                _basicDiscount_order = value;
            }
        } 
  
        public decimal PRDAmount
        {
            get
            {
                return  _PRD_amount;				
            }
            set
            {
                _PRD_amount = value;
            }
        }
  
        public decimal PRDOrder
        {
            get
            {
                return  _PRD_order;				
            }
            set
            {
                _PRD_order = value;
            }
        }
  
        public decimal PRDPerc
        {
            get
            {
                return  _PRD_perc;				
            }
            set
            {
                _PRD_perc = value;
            }
        }
        
        public decimal PromoDiscountAmount
        {
            get
            {
                return  _promo_discount_amount;				
            }
            set
            {
                _promo_discount_amount = value;
            }
        }
        
        public decimal PromoDiscountListAmount
        {
            get
            {
                return  _promo_discount_list_amount;				
            }
            set
            {
                _promo_discount_list_amount = value;
            }
        }
        
        public decimal PromoDiscountListOrder
        {
            get
            {
                return  _promo_discount_list_order;				
            }
            set
            {
                _promo_discount_list_order = value;
            }
        }
        
        public decimal PromoDiscountListPerc
        {
            get
            {
                return  _promo_discount_list_perc;				
            }
            set
            {
                _promo_discount_list_perc = value;
            }
        }
        
        public decimal PromoDiscountNetAmount
        {
            get
            {
                return  _promo_discount_net_amount;				
            }
            set
            {
                _promo_discount_net_amount = value;
            }
        }
        
        public decimal PromoDiscountNetOrder
        {
            get
            {
                return  _promo_discount_net_order;				
            }
            set
            {
                _promo_discount_net_order = value;
            }
        }
        
        public decimal PromoDiscountNetPerc
        {
            get
            {
                return  _promo_discount_net_perc;				
            }
            set
            {
                _promo_discount_net_perc = value;
            }
        }
        
        public decimal PromoDiscountOrder
        {
            get
            {
                return  _promo_discount_order;				
            }
            set
            {
                _promo_discount_order = value;
            }
        }
        
        public decimal PromoDiscountPerc
        {
            get
            {
                return  _promo_discount_perc;				
            }
            set
            {
                _promo_discount_perc = value;
            }
        }
        
        public decimal PromoPriceAmount
        {
            get
            {
                return  _promo_price_amount;				
            }
            set
            {
                _promo_price_amount = value;
            }
        }
        
        public decimal PromoPriceListAmount
        {
            get
            {
                return  _promo_price_list_amount;				
            }
            set
            {
                _promo_price_list_amount = value;
            }
        }
  
        public decimal PromoPriceListOrder
        {
            get
            {
                return  _promo_price_list_order;				
            }
            set
            {
                _promo_price_list_order = value;
            }
        }
  
        public decimal PromoPriceNetAmount
        {
            get
            {
                return  _promo_price_net_amount;				
            }
            set
            {
                _promo_price_net_amount = value;
            }
        }
  
        public decimal PromoPriceNetOrder
        {
            get
            {
                return  _promo_price_net_order;				
            }
            set
            {
                _promo_price_net_order = value;
            }
        }
  
        public decimal PromoPriceOrder
        {
            get
            {
                return  _promo_price_order;				
            }
            set
            {
                _promo_price_order = value;
            }
        }

        /// <summary>
        /// Gets the unique business id for this object.
        /// </summary>
        protected override object GetIdValue()
        { 
            return string.Format("{0}:{1}", _customerOrderNumber, _partNumber);
        }

        private void AddCustomRules()
        {
        }

        private void AddCommonRules()
        {
            ValidationRules.AddRule(global::Csla.Validation.CommonRules.StringMaxLength, new global::Csla.Validation.CommonRules.MaxLengthRuleArgs("PartNumber", 50));
            ValidationRules.AddRule(global::Csla.Validation.CommonRules.StringMaxLength, new global::Csla.Validation.CommonRules.MaxLengthRuleArgs("PartDescription", 50));
            ValidationRules.AddRule(global::Csla.Validation.CommonRules.StringMaxLength, new global::Csla.Validation.CommonRules.MaxLengthRuleArgs("SubstitutedPart", 50));
            ValidationRules.AddRule(global::Csla.Validation.CommonRules.StringMaxLength, new global::Csla.Validation.CommonRules.MaxLengthRuleArgs("LineComment", 50));
            ValidationRules.AddRule(global::Csla.Validation.CommonRules.StringMaxLength, new global::Csla.Validation.CommonRules.MaxLengthRuleArgs("BinLocation", 50));
            ValidationRules.AddRule(global::Csla.Validation.CommonRules.StringMaxLength, new global::Csla.Validation.CommonRules.MaxLengthRuleArgs("FacingWarehouseDescription", 50));
        }

        /// <summary>
        /// Adds object business rules.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }
        
        internal static CSPS_OpenOrderDetail NewCSPS_OpenOrderDetail()
        {
            return new CSPS_OpenOrderDetail();
        }

        internal static CSPS_OpenOrderDetail GetCSPS_OpenOrderDetail(global::Csla.Data.SafeDataReader dr)
        {
            return new CSPS_OpenOrderDetail(dr);
        }

#region Private Fields
        private int _orderNumber;
        private int _orderLine;
        private int _subLineNumber;
        private int _quantity;
        private int _requestedQuantity;
        private System.DateTime _invoiceDate;
        private decimal _pkgWeight;
        private System.DateTime _allocationDate;
        private int _ShippingDepot;
        private int _facingWarehouseCode;
        private int _facingWarehouseQuantityAvailable;
        private bool _additionalInfo;
        private int _promotionType;
        private bool _promotionReached;
        private decimal _scaleLevel1_from;
        private decimal _scaleLevel1_benefit;
        private string _scaleLevel1_term;
        private decimal _scaleLevel2_from;
        private decimal _scaleLevel2_benefit;
        private string _scaleLevel2_term;
        private decimal _scaleLevel3_from;
        private decimal _scaleLevel3_benefit;
        private string _scaleLevel3_term;
        private decimal _scaleLevel4_from;
        private decimal _scaleLevel4_benefit;
        private string _scaleLevel4_term;
        private decimal _scaleLevel5_from;
        private decimal _scaleLevel5_benefit;
        private string _scaleLevel5_term;
        private decimal _scaleLevel6_from;
        private decimal _scaleLevel6_benefit;
        private string _scaleLevel6_term;
        private decimal _scaleLevel7_from;
        private decimal _scaleLevel7_benefit;
        private string _scaleLevel7_term;
        private decimal _scaleLevel8_from;
        private decimal _scaleLevel8_benefit;
        private string _scaleLevel8_term;
        private decimal _listPrice;
        private decimal _netPrice;
        private string _basicDiscount_code;
        private decimal _basicDiscount_perc;
        private decimal _basicDiscount_amount;
        private decimal _basicDiscount_order;
        private decimal _PRD_amount;
        private decimal _PRD_order;
        private decimal _PRD_perc;
        private decimal _promo_discount_amount;
        private decimal _promo_discount_list_amount;
        private decimal _promo_discount_list_order;
        private decimal _promo_discount_list_perc;
        private decimal _promo_discount_net_amount;
        private decimal _promo_discount_net_order;
        private decimal _promo_discount_net_perc;
        private decimal _promo_discount_order;
        private decimal _promo_discount_perc;
        private decimal _promo_price_amount;
        private decimal _promo_price_list_amount;
        private decimal _promo_price_list_order;
        private decimal _promo_price_net_amount;
        private decimal _promo_price_net_order;
        private decimal _promo_price_order;
        private string _customerOrderNumber = string.Empty;
        private string _partNumber = string.Empty;
        private string _partDescription = string.Empty;
        private string _substitutedPart = string.Empty;
        private string _lineComment = string.Empty;
        private string _binLocation = string.Empty;
        private string _dfs = string.Empty;
        private string _subLineStatus = string.Empty;
        private string _subLineStatusDescription = string.Empty;
        private string _caseNumber = string.Empty;
        private string _invoiceNumber = string.Empty;        
        private global::Csla.SmartDate _expectedShippingDate = new global::Csla.SmartDate(false);
        private string _ShippingDepotName = string.Empty;
        private string _CarrierCode = string.Empty;
        private string _facingWarehouseDescription = string.Empty;              
        private string _promotionCode = string.Empty;
        private string _promotionName = string.Empty;
        private string _promotionalMessage = string.Empty;
        private string _promotionGroupName = string.Empty;
        private string _scaleType = string.Empty;
        private CSPS_OpenOrderDetailAvailabilityOthers _availabilityOthers = CSPS_OpenOrderDetailAvailabilityOthers.NewCSPS_OpenOrderDetailAvailabilityOthers();
        private CSPS_OpenOrderDetailBOATLines _boatLines = CSPS_OpenOrderDetailBOATLines.NewCSPS_OpenOrderDetailBOATLines();
        private CSPS_LineMessages _lineMessages = CSPS_LineMessages.NewCSPS_LineMessages();
        private CSPS_LineSubstitutions _lineSubstitutions = CSPS_LineSubstitutions.NewCSPS_LineSubstitutions();
#endregion
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="CSPS_OpenOrderDetail"/> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private CSPS_OpenOrderDetail()
        { /* Require use of factory methods */ 
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        private CSPS_OpenOrderDetail(global::Csla.Data.SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }
        #endregion    
        #region Data Access
        /// <summary>
        /// Loads properties and child collections from the database
        /// </summary>
        private void Fetch(global::Csla.Data.SafeDataReader dr)
        {
            FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }
        private void FetchObject(global::Csla.Data.SafeDataReader dr)
        {
            _customerOrderNumber = dr.GetString("CustomerOrderNumber");
            _partNumber = dr.GetString("PartNumber");
            _orderNumber = dr.GetInt32("OrderNumber");
            _partDescription = dr.GetString("PartDescription");
            _quantity = dr.GetInt32("Quantity");
            _requestedQuantity = dr.GetInt32("RequestedQuantity");
            _substitutedPart = dr.GetString("SubstitutedPart");
            _lineComment = dr.GetString("LineComment");
            _binLocation = dr.GetString("BinLocation");
            _pkgWeight = dr.GetDecimal("PkgWeight");
            _expectedShippingDate = dr.GetSmartDate("ExpectedShippingDate", _expectedShippingDate.EmptyIsMin);
            _facingWarehouseCode = dr.GetInt32("FacingWarehouseCode");
            _facingWarehouseDescription = dr.GetString("FacingWarehouseDescription");
            _facingWarehouseQuantityAvailable = dr.GetInt32("FacingWarehouseQuantityAvailable");
            _additionalInfo = dr.GetBoolean("AdditionalInfo");
        }

        
        private void FetchChildren(global::Csla.Data.SafeDataReader dr)
        {
        }

        /// <summary>
        /// Inserts a new <see cref="CSPS_OpenOrderDetail"/> object in the database.
        /// </summary>
        /// <param name="cn">The SqlConnection.</param>
        /// <param name="parent">The parent CSPS_OpenOrderDetails.</param>
        internal void Insert(global::System.Data.SqlClient.SqlConnection cn, CSPS_OpenOrderDetails parent)
        {
            if (!IsDirty)
                return;

            ExecuteInsert(cn, parent);
            MarkOld();
            UpdateChildren(cn);
        }

        /// <summary>
        /// Inserts a new <see cref="CSPS_OpenOrderDetail"/> object in the database.
        /// </summary>
        /// <param name="cn">The SqlConnection.</param>
        /// <param name="parent">The parent CSPS_OpenOrderDetails.</param>
        private void ExecuteInsert(global::System.Data.SqlClient.SqlConnection cn, CSPS_OpenOrderDetails parent)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = global::System.Data.CommandType.StoredProcedure;
                cm.CommandText = "AddCSPS_OpenOrderDetail";

                AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Adds the insert parameters.
        /// </summary>
        /// <param name="cm">The cm.</param>
        /// <param name="parent">The parent.</param>
        private void AddInsertParameters(global::System.Data.SqlClient.SqlCommand cm, CSPS_OpenOrderDetails parent)
        {
            cm.Parameters.AddWithValue("@CustomerOrderNumber", _customerOrderNumber);
            cm.Parameters.AddWithValue("@PartNumber", _partNumber);
            cm.Parameters.AddWithValue("@OrderNumber", _orderNumber);
            if (_partDescription.Length > 0)
                cm.Parameters.AddWithValue("@PartDescription", _partDescription);
            else
				cm.Parameters.AddWithValue("@PartDescription", global::System.DBNull.Value);
            if (_quantity != 0)
                cm.Parameters.AddWithValue("@Quantity", _quantity);
            else
				cm.Parameters.AddWithValue("@Quantity", global::System.DBNull.Value);
            if (_requestedQuantity != 0)
                cm.Parameters.AddWithValue("@RequestedQuantity", _requestedQuantity);
            else
				cm.Parameters.AddWithValue("@RequestedQuantity", global::System.DBNull.Value);
            if (_substitutedPart.Length > 0)
                cm.Parameters.AddWithValue("@SubstitutedPart", _substitutedPart);
            else
				cm.Parameters.AddWithValue("@SubstitutedPart", global::System.DBNull.Value);
            if (_lineComment.Length > 0)
                cm.Parameters.AddWithValue("@LineComment", _lineComment);
            else
				cm.Parameters.AddWithValue("@LineComment", global::System.DBNull.Value);
            if (_binLocation.Length > 0)
                cm.Parameters.AddWithValue("@BinLocation", _binLocation);
            else
				cm.Parameters.AddWithValue("@BinLocation", global::System.DBNull.Value);
            if (_pkgWeight != 0)
                cm.Parameters.AddWithValue("@PkgWeight", _pkgWeight);
            else
				cm.Parameters.AddWithValue("@PkgWeight", global::System.DBNull.Value);
            cm.Parameters.AddWithValue("@ExpectedShippingDate", _expectedShippingDate.DBValue);
            if (_facingWarehouseCode != 0)
                cm.Parameters.AddWithValue("@FacingWarehouseCode", _facingWarehouseCode);
            else
				cm.Parameters.AddWithValue("@FacingWarehouseCode", global::System.DBNull.Value);
            if (_facingWarehouseDescription.Length > 0)
                cm.Parameters.AddWithValue("@FacingWarehouseDescription", _facingWarehouseDescription);
            else
				cm.Parameters.AddWithValue("@FacingWarehouseDescription", global::System.DBNull.Value);
            if (_facingWarehouseQuantityAvailable != 0)
                cm.Parameters.AddWithValue("@FacingWarehouseQuantityAvailable", _facingWarehouseQuantityAvailable);
            else
				cm.Parameters.AddWithValue("@FacingWarehouseQuantityAvailable", global::System.DBNull.Value);
            if (_additionalInfo)
                cm.Parameters.AddWithValue("@AdditionalInfo", _additionalInfo);
            else
				cm.Parameters.AddWithValue("@AdditionalInfo", global::System.DBNull.Value);
        }

        /// <summary>
        /// Updates in the database all changes made to the <see cref="CSPS_OpenOrderDetail"/> object.
        /// </summary>
        /// <param name="cn">The SqlConnection.</param>
        /// <param name="parent">The parent CSPS_OpenOrderDetails.</param>
        internal void Update(global::System.Data.SqlClient.SqlConnection cn, CSPS_OpenOrderDetails parent)
        {
            if (!IsDirty)
                return;
            
            if (base.IsDirty)
            {
                ExecuteUpdate(cn, parent);
                MarkOld();
            }
            UpdateChildren(cn);
        }

        /// <summary>
        /// Updates in the database all changes made to the <see cref="CSPS_OpenOrderDetail"/> object.
        /// </summary>
        /// <param name="cn">The SqlConnection.</param>
        /// <param name="parent">The parent CSPS_OpenOrderDetails.</param>
        private void ExecuteUpdate(global::System.Data.SqlClient.SqlConnection cn, CSPS_OpenOrderDetails parent)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = global::System.Data.CommandType.StoredProcedure;
                cm.CommandText = "UpdateCSPS_OpenOrderDetail";

                AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Adds the update parameters.
        /// </summary>
        /// <param name="cm">The cm.</param>
        /// <param name="parent">The parent.</param>
        private void AddUpdateParameters(global::System.Data.SqlClient.SqlCommand cm, CSPS_OpenOrderDetails parent)
        {
            cm.Parameters.AddWithValue("@CustomerOrderNumber", _customerOrderNumber);
            cm.Parameters.AddWithValue("@PartNumber", _partNumber);
            cm.Parameters.AddWithValue("@OrderNumber", _orderNumber);
            if (_partDescription.Length > 0)
                cm.Parameters.AddWithValue("@PartDescription", _partDescription);
            else
				cm.Parameters.AddWithValue("@PartDescription", global::System.DBNull.Value);
            if (_quantity != 0)
                cm.Parameters.AddWithValue("@Quantity", _quantity);
            else
				cm.Parameters.AddWithValue("@Quantity", global::System.DBNull.Value);
            if (_requestedQuantity != 0)
                cm.Parameters.AddWithValue("@RequestedQuantity", _requestedQuantity);
            else
				cm.Parameters.AddWithValue("@RequestedQuantity", global::System.DBNull.Value);
            if (_substitutedPart.Length > 0)
                cm.Parameters.AddWithValue("@SubstitutedPart", _substitutedPart);
            else
				cm.Parameters.AddWithValue("@SubstitutedPart", global::System.DBNull.Value);
            if (_lineComment.Length > 0)
                cm.Parameters.AddWithValue("@LineComment", _lineComment);
            else
				cm.Parameters.AddWithValue("@LineComment", global::System.DBNull.Value);
            if (_binLocation.Length > 0)
                cm.Parameters.AddWithValue("@BinLocation", _binLocation);
            else
				cm.Parameters.AddWithValue("@BinLocation", global::System.DBNull.Value);
            if (_pkgWeight != 0)
                cm.Parameters.AddWithValue("@PkgWeight", _pkgWeight);
            else
				cm.Parameters.AddWithValue("@PkgWeight", global::System.DBNull.Value);
            cm.Parameters.AddWithValue("@ExpectedShippingDate", _expectedShippingDate.DBValue);
            if (_facingWarehouseCode != 0)
                cm.Parameters.AddWithValue("@FacingWarehouseCode", _facingWarehouseCode);
            else
				cm.Parameters.AddWithValue("@FacingWarehouseCode", global::System.DBNull.Value);
            if (_facingWarehouseDescription.Length > 0)
                cm.Parameters.AddWithValue("@FacingWarehouseDescription", _facingWarehouseDescription);
            else
				cm.Parameters.AddWithValue("@FacingWarehouseDescription", global::System.DBNull.Value);
            if (_facingWarehouseQuantityAvailable != 0)
                cm.Parameters.AddWithValue("@FacingWarehouseQuantityAvailable", _facingWarehouseQuantityAvailable);
            else
				cm.Parameters.AddWithValue("@FacingWarehouseQuantityAvailable", global::System.DBNull.Value);
            if (_additionalInfo)
                cm.Parameters.AddWithValue("@AdditionalInfo", _additionalInfo);
            else
				cm.Parameters.AddWithValue("@AdditionalInfo", global::System.DBNull.Value);
        }

        private void UpdateChildren(global::System.Data.SqlClient.SqlConnection cn)
        {
        }

        /// <summary>
        /// Self deletes the <see cref="CSPS_OpenOrderDetail"/> object from database.
        /// </summary>
        /// <param name="cn">The SqlConnection.</param>
        internal void DeleteSelf(global::System.Data.SqlClient.SqlConnection cn)
        {
            if (!IsDirty)
                return;

            if (this.IsNew)
                return;

            ExecuteDelete(cn);
            MarkNew();
        }

        /// <summary>
        /// Delete the <see cref="CSPS_OpenOrderDetail"/> object from database.
        /// </summary>
        /// <param name="cn">The SqlConnection.</param>
        private void ExecuteDelete(global::System.Data.SqlClient.SqlConnection cn)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = global::System.Data.CommandType.StoredProcedure;
                cm.CommandText = "DeleteCSPS_OpenOrderDetail";

                cm.Parameters.AddWithValue("@CustomerOrderNumber", _customerOrderNumber);
                cm.Parameters.AddWithValue("@PartNumber", _partNumber);
                cm.ExecuteNonQuery();
            }
        }
        #endregion
    }

	[global::System.Serializable()]
	public class CSPS_OpenOrderDetailAvailabilityOthers : global::Csla.BusinessListBase<CSPS_OpenOrderDetailAvailabilityOthers, CSPS_OpenOrderDetailAvailabilityOther>
	{
		protected override object AddNewCore()
		{
            CSPS_OpenOrderDetailAvailabilityOther item = CSPS_OpenOrderDetailAvailabilityOther.NewCSPS_OpenOrderDetailAvailabilityOther();
			Add(item);
			return item;
		}
		
		internal static CSPS_OpenOrderDetailAvailabilityOthers NewCSPS_OpenOrderDetailAvailabilityOthers()
		{
			return new CSPS_OpenOrderDetailAvailabilityOthers();
		}		
	}	
}
