namespace TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:orderEntryWithSimulation")]
    public class linePricingType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private decimal listPriceField;
        
        private System.Nullable<decimal> manualPrice_amountField;
        
        private bool manualPrice_amountFieldSpecified;
        
        private System.Nullable<decimal> manualPrice_orderField;
        
        private bool manualPrice_orderFieldSpecified;
        
        private System.Nullable<decimal> promo_price_list_amountField;
        
        private bool promo_price_list_amountFieldSpecified;
        
        private System.Nullable<decimal> promo_price_list_orderField;
        
        private bool promo_price_list_orderFieldSpecified;
        
        private System.Nullable<decimal> promo_discount_list_percField;
        
        private bool promo_discount_list_percFieldSpecified;
        
        private System.Nullable<decimal> promo_discount_list_amountField;
        
        private bool promo_discount_list_amountFieldSpecified;
        
        private System.Nullable<decimal> promo_discount_list_orderField;
        
        private bool promo_discount_list_orderFieldSpecified;
        
        private string basicDiscount_codeField;
        
        private decimal basicDiscount_percField;
        
        private decimal basicDiscount_amountField;
        
        private decimal basicDiscount_orderField;
        
        private System.Nullable<decimal> backorderDiscount_percField;
        
        private bool backorderDiscount_percFieldSpecified;
        
        private System.Nullable<decimal> backorderDiscount_amountField;
        
        private bool backorderDiscount_amountFieldSpecified;
        
        private System.Nullable<decimal> backorderDiscount_orderField;
        
        private bool backorderDiscount_orderFieldSpecified;
        
        private System.Nullable<decimal> promo_price_net_amountField;
        
        private bool promo_price_net_amountFieldSpecified;
        
        private System.Nullable<decimal> promo_price_net_orderField;
        
        private bool promo_price_net_orderFieldSpecified;
        
        private System.Nullable<decimal> promo_discount_net_percField;
        
        private bool promo_discount_net_percFieldSpecified;
        
        private System.Nullable<decimal> promo_discount_net_amountField;
        
        private bool promo_discount_net_amountFieldSpecified;
        
        private System.Nullable<decimal> promo_discount_net_orderField;
        
        private bool promo_discount_net_orderFieldSpecified;
        
        private System.Nullable<decimal> manualLineDiscount_percField;
        
        private bool manualLineDiscount_percFieldSpecified;
        
        private System.Nullable<decimal> manualLineDiscount_amountField;
        
        private bool manualLineDiscount_amountFieldSpecified;
        
        private System.Nullable<decimal> manualLineDiscount_orderField;
        
        private bool manualLineDiscount_orderFieldSpecified;
        
        private System.Nullable<decimal> manualHeaderDiscount_percField;
        
        private bool manualHeaderDiscount_percFieldSpecified;
        
        private System.Nullable<decimal> manualHeaderDiscount_amountField;
        
        private bool manualHeaderDiscount_amountFieldSpecified;
        
        private System.Nullable<decimal> manualHeaderDiscount_orderField;
        
        private bool manualHeaderDiscount_orderFieldSpecified;
        
        private System.Nullable<decimal> dropShipFee_percField;
        
        private bool dropShipFee_percFieldSpecified;
        
        private System.Nullable<decimal> dropShipFee_amountField;
        
        private bool dropShipFee_amountFieldSpecified;
        
        private System.Nullable<decimal> dropShipFee_orderField;
        
        private bool dropShipFee_orderFieldSpecified;
        
        private System.Nullable<decimal> pRD_percField;
        
        private bool pRD_percFieldSpecified;
        
        private System.Nullable<decimal> pRD_amountField;
        
        private bool pRD_amountFieldSpecified;
        
        private System.Nullable<decimal> pRD_orderField;
        
        private bool pRD_orderFieldSpecified;
        
        private string commitment_codeField;
        
        private string commitment_nameField;
        
        private System.Nullable<decimal> commitment_percField;
        
        private bool commitment_percFieldSpecified;
        
        private System.Nullable<decimal> commitment_amountField;
        
        private bool commitment_amountFieldSpecified;
        
        private System.Nullable<decimal> commitment_orderField;
        
        private bool commitment_orderFieldSpecified;
        
        private System.Nullable<decimal> promo_price_amountField;
        
        private bool promo_price_amountFieldSpecified;
        
        private System.Nullable<decimal> promo_price_orderField;
        
        private bool promo_price_orderFieldSpecified;
        
        private System.Nullable<decimal> promo_discount_percField;
        
        private bool promo_discount_percFieldSpecified;
        
        private System.Nullable<decimal> promo_discount_amountField;
        
        private bool promo_discount_amountFieldSpecified;
        
        private System.Nullable<decimal> promo_discount_orderField;
        
        private bool promo_discount_orderFieldSpecified;
        
        private decimal net_priceField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public decimal listPrice {
            get {
                return this.listPriceField;
            }
            set {
                this.listPriceField = value;
                this.RaisePropertyChanged("listPrice");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=1)]
        public System.Nullable<decimal> manualPrice_amount {
            get {
                return this.manualPrice_amountField;
            }
            set {
                this.manualPrice_amountField = value;
                this.RaisePropertyChanged("manualPrice_amount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool manualPrice_amountSpecified {
            get {
                return this.manualPrice_amountFieldSpecified;
            }
            set {
                this.manualPrice_amountFieldSpecified = value;
                this.RaisePropertyChanged("manualPrice_amountSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=2)]
        public System.Nullable<decimal> manualPrice_order {
            get {
                return this.manualPrice_orderField;
            }
            set {
                this.manualPrice_orderField = value;
                this.RaisePropertyChanged("manualPrice_order");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool manualPrice_orderSpecified {
            get {
                return this.manualPrice_orderFieldSpecified;
            }
            set {
                this.manualPrice_orderFieldSpecified = value;
                this.RaisePropertyChanged("manualPrice_orderSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=3)]
        public System.Nullable<decimal> promo_price_list_amount {
            get {
                return this.promo_price_list_amountField;
            }
            set {
                this.promo_price_list_amountField = value;
                this.RaisePropertyChanged("promo_price_list_amount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool promo_price_list_amountSpecified {
            get {
                return this.promo_price_list_amountFieldSpecified;
            }
            set {
                this.promo_price_list_amountFieldSpecified = value;
                this.RaisePropertyChanged("promo_price_list_amountSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=4)]
        public System.Nullable<decimal> promo_price_list_order {
            get {
                return this.promo_price_list_orderField;
            }
            set {
                this.promo_price_list_orderField = value;
                this.RaisePropertyChanged("promo_price_list_order");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool promo_price_list_orderSpecified {
            get {
                return this.promo_price_list_orderFieldSpecified;
            }
            set {
                this.promo_price_list_orderFieldSpecified = value;
                this.RaisePropertyChanged("promo_price_list_orderSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=5)]
        public System.Nullable<decimal> promo_discount_list_perc {
            get {
                return this.promo_discount_list_percField;
            }
            set {
                this.promo_discount_list_percField = value;
                this.RaisePropertyChanged("promo_discount_list_perc");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool promo_discount_list_percSpecified {
            get {
                return this.promo_discount_list_percFieldSpecified;
            }
            set {
                this.promo_discount_list_percFieldSpecified = value;
                this.RaisePropertyChanged("promo_discount_list_percSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=6)]
        public System.Nullable<decimal> promo_discount_list_amount {
            get {
                return this.promo_discount_list_amountField;
            }
            set {
                this.promo_discount_list_amountField = value;
                this.RaisePropertyChanged("promo_discount_list_amount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool promo_discount_list_amountSpecified {
            get {
                return this.promo_discount_list_amountFieldSpecified;
            }
            set {
                this.promo_discount_list_amountFieldSpecified = value;
                this.RaisePropertyChanged("promo_discount_list_amountSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=7)]
        public System.Nullable<decimal> promo_discount_list_order {
            get {
                return this.promo_discount_list_orderField;
            }
            set {
                this.promo_discount_list_orderField = value;
                this.RaisePropertyChanged("promo_discount_list_order");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool promo_discount_list_orderSpecified {
            get {
                return this.promo_discount_list_orderFieldSpecified;
            }
            set {
                this.promo_discount_list_orderFieldSpecified = value;
                this.RaisePropertyChanged("promo_discount_list_orderSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=8)]
        public string basicDiscount_code {
            get {
                return this.basicDiscount_codeField;
            }
            set {
                this.basicDiscount_codeField = value;
                this.RaisePropertyChanged("basicDiscount_code");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=9)]
        public decimal basicDiscount_perc {
            get {
                return this.basicDiscount_percField;
            }
            set {
                this.basicDiscount_percField = value;
                this.RaisePropertyChanged("basicDiscount_perc");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=10)]
        public decimal basicDiscount_amount {
            get {
                return this.basicDiscount_amountField;
            }
            set {
                this.basicDiscount_amountField = value;
                this.RaisePropertyChanged("basicDiscount_amount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=11)]
        public decimal basicDiscount_order {
            get {
                return this.basicDiscount_orderField;
            }
            set {
                this.basicDiscount_orderField = value;
                this.RaisePropertyChanged("basicDiscount_order");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=12)]
        public System.Nullable<decimal> backorderDiscount_perc {
            get {
                return this.backorderDiscount_percField;
            }
            set {
                this.backorderDiscount_percField = value;
                this.RaisePropertyChanged("backorderDiscount_perc");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool backorderDiscount_percSpecified {
            get {
                return this.backorderDiscount_percFieldSpecified;
            }
            set {
                this.backorderDiscount_percFieldSpecified = value;
                this.RaisePropertyChanged("backorderDiscount_percSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=13)]
        public System.Nullable<decimal> backorderDiscount_amount {
            get {
                return this.backorderDiscount_amountField;
            }
            set {
                this.backorderDiscount_amountField = value;
                this.RaisePropertyChanged("backorderDiscount_amount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool backorderDiscount_amountSpecified {
            get {
                return this.backorderDiscount_amountFieldSpecified;
            }
            set {
                this.backorderDiscount_amountFieldSpecified = value;
                this.RaisePropertyChanged("backorderDiscount_amountSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=14)]
        public System.Nullable<decimal> backorderDiscount_order {
            get {
                return this.backorderDiscount_orderField;
            }
            set {
                this.backorderDiscount_orderField = value;
                this.RaisePropertyChanged("backorderDiscount_order");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool backorderDiscount_orderSpecified {
            get {
                return this.backorderDiscount_orderFieldSpecified;
            }
            set {
                this.backorderDiscount_orderFieldSpecified = value;
                this.RaisePropertyChanged("backorderDiscount_orderSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=15)]
        public System.Nullable<decimal> promo_price_net_amount {
            get {
                return this.promo_price_net_amountField;
            }
            set {
                this.promo_price_net_amountField = value;
                this.RaisePropertyChanged("promo_price_net_amount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool promo_price_net_amountSpecified {
            get {
                return this.promo_price_net_amountFieldSpecified;
            }
            set {
                this.promo_price_net_amountFieldSpecified = value;
                this.RaisePropertyChanged("promo_price_net_amountSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=16)]
        public System.Nullable<decimal> promo_price_net_order {
            get {
                return this.promo_price_net_orderField;
            }
            set {
                this.promo_price_net_orderField = value;
                this.RaisePropertyChanged("promo_price_net_order");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool promo_price_net_orderSpecified {
            get {
                return this.promo_price_net_orderFieldSpecified;
            }
            set {
                this.promo_price_net_orderFieldSpecified = value;
                this.RaisePropertyChanged("promo_price_net_orderSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=17)]
        public System.Nullable<decimal> promo_discount_net_perc {
            get {
                return this.promo_discount_net_percField;
            }
            set {
                this.promo_discount_net_percField = value;
                this.RaisePropertyChanged("promo_discount_net_perc");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool promo_discount_net_percSpecified {
            get {
                return this.promo_discount_net_percFieldSpecified;
            }
            set {
                this.promo_discount_net_percFieldSpecified = value;
                this.RaisePropertyChanged("promo_discount_net_percSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=18)]
        public System.Nullable<decimal> promo_discount_net_amount {
            get {
                return this.promo_discount_net_amountField;
            }
            set {
                this.promo_discount_net_amountField = value;
                this.RaisePropertyChanged("promo_discount_net_amount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool promo_discount_net_amountSpecified {
            get {
                return this.promo_discount_net_amountFieldSpecified;
            }
            set {
                this.promo_discount_net_amountFieldSpecified = value;
                this.RaisePropertyChanged("promo_discount_net_amountSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=19)]
        public System.Nullable<decimal> promo_discount_net_order {
            get {
                return this.promo_discount_net_orderField;
            }
            set {
                this.promo_discount_net_orderField = value;
                this.RaisePropertyChanged("promo_discount_net_order");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool promo_discount_net_orderSpecified {
            get {
                return this.promo_discount_net_orderFieldSpecified;
            }
            set {
                this.promo_discount_net_orderFieldSpecified = value;
                this.RaisePropertyChanged("promo_discount_net_orderSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=20)]
        public System.Nullable<decimal> manualLineDiscount_perc {
            get {
                return this.manualLineDiscount_percField;
            }
            set {
                this.manualLineDiscount_percField = value;
                this.RaisePropertyChanged("manualLineDiscount_perc");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool manualLineDiscount_percSpecified {
            get {
                return this.manualLineDiscount_percFieldSpecified;
            }
            set {
                this.manualLineDiscount_percFieldSpecified = value;
                this.RaisePropertyChanged("manualLineDiscount_percSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=21)]
        public System.Nullable<decimal> manualLineDiscount_amount {
            get {
                return this.manualLineDiscount_amountField;
            }
            set {
                this.manualLineDiscount_amountField = value;
                this.RaisePropertyChanged("manualLineDiscount_amount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool manualLineDiscount_amountSpecified {
            get {
                return this.manualLineDiscount_amountFieldSpecified;
            }
            set {
                this.manualLineDiscount_amountFieldSpecified = value;
                this.RaisePropertyChanged("manualLineDiscount_amountSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=22)]
        public System.Nullable<decimal> manualLineDiscount_order {
            get {
                return this.manualLineDiscount_orderField;
            }
            set {
                this.manualLineDiscount_orderField = value;
                this.RaisePropertyChanged("manualLineDiscount_order");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool manualLineDiscount_orderSpecified {
            get {
                return this.manualLineDiscount_orderFieldSpecified;
            }
            set {
                this.manualLineDiscount_orderFieldSpecified = value;
                this.RaisePropertyChanged("manualLineDiscount_orderSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=23)]
        public System.Nullable<decimal> manualHeaderDiscount_perc {
            get {
                return this.manualHeaderDiscount_percField;
            }
            set {
                this.manualHeaderDiscount_percField = value;
                this.RaisePropertyChanged("manualHeaderDiscount_perc");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool manualHeaderDiscount_percSpecified {
            get {
                return this.manualHeaderDiscount_percFieldSpecified;
            }
            set {
                this.manualHeaderDiscount_percFieldSpecified = value;
                this.RaisePropertyChanged("manualHeaderDiscount_percSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=24)]
        public System.Nullable<decimal> manualHeaderDiscount_amount {
            get {
                return this.manualHeaderDiscount_amountField;
            }
            set {
                this.manualHeaderDiscount_amountField = value;
                this.RaisePropertyChanged("manualHeaderDiscount_amount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool manualHeaderDiscount_amountSpecified {
            get {
                return this.manualHeaderDiscount_amountFieldSpecified;
            }
            set {
                this.manualHeaderDiscount_amountFieldSpecified = value;
                this.RaisePropertyChanged("manualHeaderDiscount_amountSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=25)]
        public System.Nullable<decimal> manualHeaderDiscount_order {
            get {
                return this.manualHeaderDiscount_orderField;
            }
            set {
                this.manualHeaderDiscount_orderField = value;
                this.RaisePropertyChanged("manualHeaderDiscount_order");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool manualHeaderDiscount_orderSpecified {
            get {
                return this.manualHeaderDiscount_orderFieldSpecified;
            }
            set {
                this.manualHeaderDiscount_orderFieldSpecified = value;
                this.RaisePropertyChanged("manualHeaderDiscount_orderSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=26)]
        public System.Nullable<decimal> dropShipFee_perc {
            get {
                return this.dropShipFee_percField;
            }
            set {
                this.dropShipFee_percField = value;
                this.RaisePropertyChanged("dropShipFee_perc");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dropShipFee_percSpecified {
            get {
                return this.dropShipFee_percFieldSpecified;
            }
            set {
                this.dropShipFee_percFieldSpecified = value;
                this.RaisePropertyChanged("dropShipFee_percSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=27)]
        public System.Nullable<decimal> dropShipFee_amount {
            get {
                return this.dropShipFee_amountField;
            }
            set {
                this.dropShipFee_amountField = value;
                this.RaisePropertyChanged("dropShipFee_amount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dropShipFee_amountSpecified {
            get {
                return this.dropShipFee_amountFieldSpecified;
            }
            set {
                this.dropShipFee_amountFieldSpecified = value;
                this.RaisePropertyChanged("dropShipFee_amountSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=28)]
        public System.Nullable<decimal> dropShipFee_order {
            get {
                return this.dropShipFee_orderField;
            }
            set {
                this.dropShipFee_orderField = value;
                this.RaisePropertyChanged("dropShipFee_order");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dropShipFee_orderSpecified {
            get {
                return this.dropShipFee_orderFieldSpecified;
            }
            set {
                this.dropShipFee_orderFieldSpecified = value;
                this.RaisePropertyChanged("dropShipFee_orderSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=29)]
        public System.Nullable<decimal> PRD_perc {
            get {
                return this.pRD_percField;
            }
            set {
                this.pRD_percField = value;
                this.RaisePropertyChanged("PRD_perc");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PRD_percSpecified {
            get {
                return this.pRD_percFieldSpecified;
            }
            set {
                this.pRD_percFieldSpecified = value;
                this.RaisePropertyChanged("PRD_percSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=30)]
        public System.Nullable<decimal> PRD_amount {
            get {
                return this.pRD_amountField;
            }
            set {
                this.pRD_amountField = value;
                this.RaisePropertyChanged("PRD_amount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PRD_amountSpecified {
            get {
                return this.pRD_amountFieldSpecified;
            }
            set {
                this.pRD_amountFieldSpecified = value;
                this.RaisePropertyChanged("PRD_amountSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=31)]
        public System.Nullable<decimal> PRD_order {
            get {
                return this.pRD_orderField;
            }
            set {
                this.pRD_orderField = value;
                this.RaisePropertyChanged("PRD_order");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PRD_orderSpecified {
            get {
                return this.pRD_orderFieldSpecified;
            }
            set {
                this.pRD_orderFieldSpecified = value;
                this.RaisePropertyChanged("PRD_orderSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=32)]
        public string commitment_code {
            get {
                return this.commitment_codeField;
            }
            set {
                this.commitment_codeField = value;
                this.RaisePropertyChanged("commitment_code");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=33)]
        public string commitment_name {
            get {
                return this.commitment_nameField;
            }
            set {
                this.commitment_nameField = value;
                this.RaisePropertyChanged("commitment_name");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=34)]
        public System.Nullable<decimal> commitment_perc {
            get {
                return this.commitment_percField;
            }
            set {
                this.commitment_percField = value;
                this.RaisePropertyChanged("commitment_perc");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool commitment_percSpecified {
            get {
                return this.commitment_percFieldSpecified;
            }
            set {
                this.commitment_percFieldSpecified = value;
                this.RaisePropertyChanged("commitment_percSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=35)]
        public System.Nullable<decimal> commitment_amount {
            get {
                return this.commitment_amountField;
            }
            set {
                this.commitment_amountField = value;
                this.RaisePropertyChanged("commitment_amount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool commitment_amountSpecified {
            get {
                return this.commitment_amountFieldSpecified;
            }
            set {
                this.commitment_amountFieldSpecified = value;
                this.RaisePropertyChanged("commitment_amountSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=36)]
        public System.Nullable<decimal> commitment_order {
            get {
                return this.commitment_orderField;
            }
            set {
                this.commitment_orderField = value;
                this.RaisePropertyChanged("commitment_order");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool commitment_orderSpecified {
            get {
                return this.commitment_orderFieldSpecified;
            }
            set {
                this.commitment_orderFieldSpecified = value;
                this.RaisePropertyChanged("commitment_orderSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=37)]
        public System.Nullable<decimal> promo_price_amount {
            get {
                return this.promo_price_amountField;
            }
            set {
                this.promo_price_amountField = value;
                this.RaisePropertyChanged("promo_price_amount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool promo_price_amountSpecified {
            get {
                return this.promo_price_amountFieldSpecified;
            }
            set {
                this.promo_price_amountFieldSpecified = value;
                this.RaisePropertyChanged("promo_price_amountSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=38)]
        public System.Nullable<decimal> promo_price_order {
            get {
                return this.promo_price_orderField;
            }
            set {
                this.promo_price_orderField = value;
                this.RaisePropertyChanged("promo_price_order");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool promo_price_orderSpecified {
            get {
                return this.promo_price_orderFieldSpecified;
            }
            set {
                this.promo_price_orderFieldSpecified = value;
                this.RaisePropertyChanged("promo_price_orderSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=39)]
        public System.Nullable<decimal> promo_discount_perc {
            get {
                return this.promo_discount_percField;
            }
            set {
                this.promo_discount_percField = value;
                this.RaisePropertyChanged("promo_discount_perc");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool promo_discount_percSpecified {
            get {
                return this.promo_discount_percFieldSpecified;
            }
            set {
                this.promo_discount_percFieldSpecified = value;
                this.RaisePropertyChanged("promo_discount_percSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=40)]
        public System.Nullable<decimal> promo_discount_amount {
            get {
                return this.promo_discount_amountField;
            }
            set {
                this.promo_discount_amountField = value;
                this.RaisePropertyChanged("promo_discount_amount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool promo_discount_amountSpecified {
            get {
                return this.promo_discount_amountFieldSpecified;
            }
            set {
                this.promo_discount_amountFieldSpecified = value;
                this.RaisePropertyChanged("promo_discount_amountSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=41)]
        public System.Nullable<decimal> promo_discount_order {
            get {
                return this.promo_discount_orderField;
            }
            set {
                this.promo_discount_orderField = value;
                this.RaisePropertyChanged("promo_discount_order");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool promo_discount_orderSpecified {
            get {
                return this.promo_discount_orderFieldSpecified;
            }
            set {
                this.promo_discount_orderFieldSpecified = value;
                this.RaisePropertyChanged("promo_discount_orderSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=42)]
        public decimal net_price {
            get {
                return this.net_priceField;
            }
            set {
                this.net_priceField = value;
                this.RaisePropertyChanged("net_price");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
