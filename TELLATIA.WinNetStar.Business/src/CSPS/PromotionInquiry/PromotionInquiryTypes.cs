namespace TELLATIA.WinNetStar.Business.CSPS.PromotionInquiry {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getPromotionsRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:promotionInquiry")]
        public string userId;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:promotionInquiry")]
        public string source;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:ws.cnhi.com:promotionInquiry", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.PromotionInquiry.getPromotionsType getPromotions;
        
        public getPromotionsRequest() {
        }
        
        public getPromotionsRequest(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.PromotionInquiry.getPromotionsType getPromotions) {
            this.userId = userId;
            this.source = source;
            this.getPromotions = getPromotions;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getPromotionsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getPromotionsResponse", Namespace="urn:ws.cnhi.com:promotionInquiry", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.PromotionInquiry.getPromotionsResponseType getPromotionsResponse1;
        
        public getPromotionsResponse() {
        }
        
        public getPromotionsResponse(TELLATIA.WinNetStar.Business.CSPS.PromotionInquiry.getPromotionsResponseType getPromotionsResponse1) {
            this.getPromotionsResponse1 = getPromotionsResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getPromoPartsRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:promotionInquiry")]
        public string userId;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:promotionInquiry")]
        public string source;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:ws.cnhi.com:promotionInquiry", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.PromotionInquiry.getPromoPartsType getPromoParts;
        
        public getPromoPartsRequest() {
        }
        
        public getPromoPartsRequest(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.PromotionInquiry.getPromoPartsType getPromoParts) {
            this.userId = userId;
            this.source = source;
            this.getPromoParts = getPromoParts;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getPromoPartsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getPromoPartsResponse", Namespace="urn:ws.cnhi.com:promotionInquiry", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.PromotionInquiry.getPromoPartsResponseType getPromoPartsResponse1;
        
        public getPromoPartsResponse() {
        }
        
        public getPromoPartsResponse(TELLATIA.WinNetStar.Business.CSPS.PromotionInquiry.getPromoPartsResponseType getPromoPartsResponse1) {
            this.getPromoPartsResponse1 = getPromoPartsResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class PromotionInquiryClient : System.ServiceModel.ClientBase<TELLATIA.WinNetStar.Business.CSPS.PromotionInquiry.PromotionInquiry>, TELLATIA.WinNetStar.Business.CSPS.PromotionInquiry.PromotionInquiry {
        
        public PromotionInquiryClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TELLATIA.WinNetStar.Business.CSPS.PromotionInquiry.getPromotionsResponse TELLATIA.WinNetStar.Business.CSPS.PromotionInquiry.PromotionInquiry.getPromotions(TELLATIA.WinNetStar.Business.CSPS.PromotionInquiry.getPromotionsRequest request) {
            return base.Channel.getPromotions(request);
        }
        
        public TELLATIA.WinNetStar.Business.CSPS.PromotionInquiry.getPromotionsResponseType getPromotions(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.PromotionInquiry.getPromotionsType getPromotions1) {
            TELLATIA.WinNetStar.Business.CSPS.PromotionInquiry.getPromotionsRequest inValue = new TELLATIA.WinNetStar.Business.CSPS.PromotionInquiry.getPromotionsRequest();
            inValue.userId = userId;
            inValue.source = source;
            inValue.getPromotions = getPromotions1;
            TELLATIA.WinNetStar.Business.CSPS.PromotionInquiry.getPromotionsResponse retVal = ((TELLATIA.WinNetStar.Business.CSPS.PromotionInquiry.PromotionInquiry)(this)).getPromotions(inValue);
            return retVal.getPromotionsResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TELLATIA.WinNetStar.Business.CSPS.PromotionInquiry.getPromoPartsResponse TELLATIA.WinNetStar.Business.CSPS.PromotionInquiry.PromotionInquiry.getPromoParts(TELLATIA.WinNetStar.Business.CSPS.PromotionInquiry.getPromoPartsRequest request) {
            return base.Channel.getPromoParts(request);
        }
        
        public TELLATIA.WinNetStar.Business.CSPS.PromotionInquiry.getPromoPartsResponseType getPromoParts(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.PromotionInquiry.getPromoPartsType getPromoParts1) {
            TELLATIA.WinNetStar.Business.CSPS.PromotionInquiry.getPromoPartsRequest inValue = new TELLATIA.WinNetStar.Business.CSPS.PromotionInquiry.getPromoPartsRequest();
            inValue.userId = userId;
            inValue.source = source;
            inValue.getPromoParts = getPromoParts1;
            TELLATIA.WinNetStar.Business.CSPS.PromotionInquiry.getPromoPartsResponse retVal = ((TELLATIA.WinNetStar.Business.CSPS.PromotionInquiry.PromotionInquiry)(this)).getPromoParts(inValue);
            return retVal.getPromoPartsResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:promotionInquiry")]
    public partial class codeDescription : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string codeField;
        
        private string descriptionField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
                this.RaisePropertyChanged("code");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
                this.RaisePropertyChanged("description");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:promotionInquiry")]
    public partial class getPromotionsType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string contractCodeField;
        
        private string customerCodeField;
        
        private string customerPrefixField;
        
        private string promotionCodeField;
        
        private string retailCodeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string contractCode {
            get {
                return this.contractCodeField;
            }
            set {
                this.contractCodeField = value;
                this.RaisePropertyChanged("contractCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string customerCode {
            get {
                return this.customerCodeField;
            }
            set {
                this.customerCodeField = value;
                this.RaisePropertyChanged("customerCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string customerPrefix {
            get {
                return this.customerPrefixField;
            }
            set {
                this.customerPrefixField = value;
                this.RaisePropertyChanged("customerPrefix");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string promotionCode {
            get {
                return this.promotionCodeField;
            }
            set {
                this.promotionCodeField = value;
                this.RaisePropertyChanged("promotionCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public string retailCode {
            get {
                return this.retailCodeField;
            }
            set {
                this.retailCodeField = value;
                this.RaisePropertyChanged("retailCode");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:promotionInquiry")]
    public partial class getPromotionsResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private codeDescription returnCodeField;
        
        private getPromotionsResponseTypePromotion[] promotionListField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public codeDescription returnCode {
            get {
                return this.returnCodeField;
            }
            set {
                this.returnCodeField = value;
                this.RaisePropertyChanged("returnCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("promotionList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public getPromotionsResponseTypePromotion[] promotionList {
            get {
                return this.promotionListField;
            }
            set {
                this.promotionListField = value;
                this.RaisePropertyChanged("promotionList");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:ws.cnhi.com:promotionInquiry")]
    public partial class getPromotionsResponseTypePromotion : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int[] orderTypeListField;
        
        private promotionGroupListTypePromotionGroup[] promotionGroupListField;
        
        private System.Nullable<System.DateTime> commitment_enrollFromField;
        
        private bool commitment_enrollFromFieldSpecified;
        
        private System.Nullable<System.DateTime> commitment_enrollToField;
        
        private bool commitment_enrollToFieldSpecified;
        
        private System.Nullable<decimal> commitment_levelField;
        
        private bool commitment_levelFieldSpecified;
        
        private System.Nullable<decimal> commitment_percField;
        
        private bool commitment_percFieldSpecified;
        
        private string currencyField;
        
        private System.Nullable<int> currentFenceField;
        
        private bool currentFenceFieldSpecified;
        
        private System.DateTime endValidityField;
        
        private bool flagSubstitutingField;
        
        private System.DateTime lastUpdateField;
        
        private string maxFenceField;
        
        private System.Nullable<decimal> minOrderField;
        
        private bool minOrderFieldSpecified;
        
        private System.Nullable<int> minQuantityField;
        
        private bool minQuantityFieldSpecified;
        
        private string promoMessageField;
        
        private string promotionCodeField;
        
        private string promotionNameField;
        
        private string promotionTypeField;
        
        private string promotionTypeDescField;
        
        private System.DateTime startValidityField;
        
        [System.Xml.Serialization.XmlElementAttribute("orderTypeList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public int[] orderTypeList {
            get {
                return this.orderTypeListField;
            }
            set {
                this.orderTypeListField = value;
                this.RaisePropertyChanged("orderTypeList");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("promotionGroupList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public promotionGroupListTypePromotionGroup[] promotionGroupList {
            get {
                return this.promotionGroupListField;
            }
            set {
                this.promotionGroupListField = value;
                this.RaisePropertyChanged("promotionGroupList");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=2)]
        public System.Nullable<System.DateTime> commitment_enrollFrom {
            get {
                return this.commitment_enrollFromField;
            }
            set {
                this.commitment_enrollFromField = value;
                this.RaisePropertyChanged("commitment_enrollFrom");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool commitment_enrollFromSpecified {
            get {
                return this.commitment_enrollFromFieldSpecified;
            }
            set {
                this.commitment_enrollFromFieldSpecified = value;
                this.RaisePropertyChanged("commitment_enrollFromSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=3)]
        public System.Nullable<System.DateTime> commitment_enrollTo {
            get {
                return this.commitment_enrollToField;
            }
            set {
                this.commitment_enrollToField = value;
                this.RaisePropertyChanged("commitment_enrollTo");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool commitment_enrollToSpecified {
            get {
                return this.commitment_enrollToFieldSpecified;
            }
            set {
                this.commitment_enrollToFieldSpecified = value;
                this.RaisePropertyChanged("commitment_enrollToSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=4)]
        public System.Nullable<decimal> commitment_level {
            get {
                return this.commitment_levelField;
            }
            set {
                this.commitment_levelField = value;
                this.RaisePropertyChanged("commitment_level");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool commitment_levelSpecified {
            get {
                return this.commitment_levelFieldSpecified;
            }
            set {
                this.commitment_levelFieldSpecified = value;
                this.RaisePropertyChanged("commitment_levelSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=5)]
        public System.Nullable<decimal> commitment_perc {
            get {
                return this.commitment_percField;
            }
            set {
                this.commitment_percField = value;
                this.RaisePropertyChanged("commitment_perc");
            }
        }
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
        public string currency {
            get {
                return this.currencyField;
            }
            set {
                this.currencyField = value;
                this.RaisePropertyChanged("currency");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=7)]
        public System.Nullable<int> currentFence {
            get {
                return this.currentFenceField;
            }
            set {
                this.currentFenceField = value;
                this.RaisePropertyChanged("currentFence");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool currentFenceSpecified {
            get {
                return this.currentFenceFieldSpecified;
            }
            set {
                this.currentFenceFieldSpecified = value;
                this.RaisePropertyChanged("currentFenceSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=8)]
        public System.DateTime endValidity {
            get {
                return this.endValidityField;
            }
            set {
                this.endValidityField = value;
                this.RaisePropertyChanged("endValidity");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=9)]
        public bool flagSubstituting {
            get {
                return this.flagSubstitutingField;
            }
            set {
                this.flagSubstitutingField = value;
                this.RaisePropertyChanged("flagSubstituting");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=10)]
        public System.DateTime lastUpdate {
            get {
                return this.lastUpdateField;
            }
            set {
                this.lastUpdateField = value;
                this.RaisePropertyChanged("lastUpdate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=11)]
        public string maxFence {
            get {
                return this.maxFenceField;
            }
            set {
                this.maxFenceField = value;
                this.RaisePropertyChanged("maxFence");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=12)]
        public System.Nullable<decimal> minOrder {
            get {
                return this.minOrderField;
            }
            set {
                this.minOrderField = value;
                this.RaisePropertyChanged("minOrder");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minOrderSpecified {
            get {
                return this.minOrderFieldSpecified;
            }
            set {
                this.minOrderFieldSpecified = value;
                this.RaisePropertyChanged("minOrderSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=13)]
        public System.Nullable<int> minQuantity {
            get {
                return this.minQuantityField;
            }
            set {
                this.minQuantityField = value;
                this.RaisePropertyChanged("minQuantity");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minQuantitySpecified {
            get {
                return this.minQuantityFieldSpecified;
            }
            set {
                this.minQuantityFieldSpecified = value;
                this.RaisePropertyChanged("minQuantitySpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=14)]
        public string promoMessage {
            get {
                return this.promoMessageField;
            }
            set {
                this.promoMessageField = value;
                this.RaisePropertyChanged("promoMessage");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=15)]
        public string promotionCode {
            get {
                return this.promotionCodeField;
            }
            set {
                this.promotionCodeField = value;
                this.RaisePropertyChanged("promotionCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=16)]
        public string promotionName {
            get {
                return this.promotionNameField;
            }
            set {
                this.promotionNameField = value;
                this.RaisePropertyChanged("promotionName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=17)]
        public string promotionType {
            get {
                return this.promotionTypeField;
            }
            set {
                this.promotionTypeField = value;
                this.RaisePropertyChanged("promotionType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=18)]
        public string promotionTypeDesc {
            get {
                return this.promotionTypeDescField;
            }
            set {
                this.promotionTypeDescField = value;
                this.RaisePropertyChanged("promotionTypeDesc");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=19)]
        public System.DateTime startValidity {
            get {
                return this.startValidityField;
            }
            set {
                this.startValidityField = value;
                this.RaisePropertyChanged("startValidity");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:ws.cnhi.com:promotionInquiry")]
    public partial class promotionGroupListTypePromotionGroup : object, System.ComponentModel.INotifyPropertyChanged {
        
        private promotionGroupListTypePromotionGroupScaleList scaleListField;
        
        private promotionGroupListTypePromotionGroupVendorElement[] vendorListField;
        
        private string groupNameField;
        
        private int numOfPartsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public promotionGroupListTypePromotionGroupScaleList scaleList {
            get {
                return this.scaleListField;
            }
            set {
                this.scaleListField = value;
                this.RaisePropertyChanged("scaleList");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("vendorList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public promotionGroupListTypePromotionGroupVendorElement[] vendorList {
            get {
                return this.vendorListField;
            }
            set {
                this.vendorListField = value;
                this.RaisePropertyChanged("vendorList");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string groupName {
            get {
                return this.groupNameField;
            }
            set {
                this.groupNameField = value;
                this.RaisePropertyChanged("groupName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public int numOfParts {
            get {
                return this.numOfPartsField;
            }
            set {
                this.numOfPartsField = value;
                this.RaisePropertyChanged("numOfParts");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:ws.cnhi.com:promotionInquiry")]
    public partial class promotionGroupListTypePromotionGroupScaleList : object, System.ComponentModel.INotifyPropertyChanged {
        
        private promotionGroupListTypePromotionGroupScaleListScaleLevel[] scaleLevelField;
        
        private string applyDFSField;
        
        private string scaleTypeField;
        
        [System.Xml.Serialization.XmlElementAttribute("scaleLevel", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public promotionGroupListTypePromotionGroupScaleListScaleLevel[] scaleLevel {
            get {
                return this.scaleLevelField;
            }
            set {
                this.scaleLevelField = value;
                this.RaisePropertyChanged("scaleLevel");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string applyDFS {
            get {
                return this.applyDFSField;
            }
            set {
                this.applyDFSField = value;
                this.RaisePropertyChanged("applyDFS");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string scaleType {
            get {
                return this.scaleTypeField;
            }
            set {
                this.scaleTypeField = value;
                this.RaisePropertyChanged("scaleType");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:ws.cnhi.com:promotionInquiry")]
    public partial class promotionGroupListTypePromotionGroupScaleListScaleLevel : object, System.ComponentModel.INotifyPropertyChanged {
        
        private decimal scaleFromField;
        
        private decimal scalePercField;
        
        private string scaleTermField;
        
        private string scaleTermCodeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public decimal scaleFrom {
            get {
                return this.scaleFromField;
            }
            set {
                this.scaleFromField = value;
                this.RaisePropertyChanged("scaleFrom");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public decimal scalePerc {
            get {
                return this.scalePercField;
            }
            set {
                this.scalePercField = value;
                this.RaisePropertyChanged("scalePerc");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string scaleTerm {
            get {
                return this.scaleTermField;
            }
            set {
                this.scaleTermField = value;
                this.RaisePropertyChanged("scaleTerm");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string scaleTermCode {
            get {
                return this.scaleTermCodeField;
            }
            set {
                this.scaleTermCodeField = value;
                this.RaisePropertyChanged("scaleTermCode");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:ws.cnhi.com:promotionInquiry")]
    public partial class promotionGroupListTypePromotionGroupVendorElement : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string vendorField;
        
        private string vendorCodeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string vendor {
            get {
                return this.vendorField;
            }
            set {
                this.vendorField = value;
                this.RaisePropertyChanged("vendor");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string vendorCode {
            get {
                return this.vendorCodeField;
            }
            set {
                this.vendorCodeField = value;
                this.RaisePropertyChanged("vendorCode");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:promotionInquiry")]
    public partial class getPromoPartsType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string customerCodeField;
        
        private string customerPrefixField;
        
        private string groupNameField;
        
        private string promotionCodeField;
        
        private string rowIdFromField;
        
        private string rowIdToField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string customerCode {
            get {
                return this.customerCodeField;
            }
            set {
                this.customerCodeField = value;
                this.RaisePropertyChanged("customerCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string customerPrefix {
            get {
                return this.customerPrefixField;
            }
            set {
                this.customerPrefixField = value;
                this.RaisePropertyChanged("customerPrefix");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string groupName {
            get {
                return this.groupNameField;
            }
            set {
                this.groupNameField = value;
                this.RaisePropertyChanged("groupName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string promotionCode {
            get {
                return this.promotionCodeField;
            }
            set {
                this.promotionCodeField = value;
                this.RaisePropertyChanged("promotionCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public string rowIdFrom {
            get {
                return this.rowIdFromField;
            }
            set {
                this.rowIdFromField = value;
                this.RaisePropertyChanged("rowIdFrom");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public string rowIdTo {
            get {
                return this.rowIdToField;
            }
            set {
                this.rowIdToField = value;
                this.RaisePropertyChanged("rowIdTo");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:promotionInquiry")]
    public partial class getPromoPartsResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private codeDescription returnCodeField;
        
        private getPromoPartsResponseTypePartRow[] promotionPartsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public codeDescription returnCode {
            get {
                return this.returnCodeField;
            }
            set {
                this.returnCodeField = value;
                this.RaisePropertyChanged("returnCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("promotionParts", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public getPromoPartsResponseTypePartRow[] promotionParts {
            get {
                return this.promotionPartsField;
            }
            set {
                this.promotionPartsField = value;
                this.RaisePropertyChanged("promotionParts");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:ws.cnhi.com:promotionInquiry")]
    public partial class getPromoPartsResponseTypePartRow : object, System.ComponentModel.INotifyPropertyChanged {
        
        private getPromoPartsResponseTypePartRowScaleLevel[] scaleLevelField;
        
        private string partField;
        
        private string rowIdField;
        
        private string scaleTypeField;
        
        [System.Xml.Serialization.XmlElementAttribute("scaleLevel", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public getPromoPartsResponseTypePartRowScaleLevel[] scaleLevel {
            get {
                return this.scaleLevelField;
            }
            set {
                this.scaleLevelField = value;
                this.RaisePropertyChanged("scaleLevel");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string part {
            get {
                return this.partField;
            }
            set {
                this.partField = value;
                this.RaisePropertyChanged("part");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string rowId {
            get {
                return this.rowIdField;
            }
            set {
                this.rowIdField = value;
                this.RaisePropertyChanged("rowId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string scaleType {
            get {
                return this.scaleTypeField;
            }
            set {
                this.scaleTypeField = value;
                this.RaisePropertyChanged("scaleType");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:ws.cnhi.com:promotionInquiry")]
    public partial class getPromoPartsResponseTypePartRowScaleLevel : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Nullable<int> limitQuantityField;
        
        private bool limitQuantityFieldSpecified;
        
        private decimal scaleFromField;
        
        private decimal scalePriceField;
        
        private string scaleTermField;
        
        private string scaleTermCodeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=0)]
        public System.Nullable<int> limitQuantity {
            get {
                return this.limitQuantityField;
            }
            set {
                this.limitQuantityField = value;
                this.RaisePropertyChanged("limitQuantity");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool limitQuantitySpecified {
            get {
                return this.limitQuantityFieldSpecified;
            }
            set {
                this.limitQuantityFieldSpecified = value;
                this.RaisePropertyChanged("limitQuantitySpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public decimal scaleFrom {
            get {
                return this.scaleFromField;
            }
            set {
                this.scaleFromField = value;
                this.RaisePropertyChanged("scaleFrom");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public decimal scalePrice {
            get {
                return this.scalePriceField;
            }
            set {
                this.scalePriceField = value;
                this.RaisePropertyChanged("scalePrice");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string scaleTerm {
            get {
                return this.scaleTermField;
            }
            set {
                this.scaleTermField = value;
                this.RaisePropertyChanged("scaleTerm");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public string scaleTermCode {
            get {
                return this.scaleTermCodeField;
            }
            set {
                this.scaleTermCodeField = value;
                this.RaisePropertyChanged("scaleTermCode");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
