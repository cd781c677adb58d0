namespace TELLATIA.WinNetStar.Business.CSPS.OrderStatusInquiry {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getOrderHeaderDetailsRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:orderStatusInquiry")]
        public string userId;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:orderStatusInquiry")]
        public string source;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:ws.cnhi.com:orderStatusInquiry", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.OrderStatusInquiry.getOrderHeaderDetailsType getOrderHeaderDetails;
        
        public getOrderHeaderDetailsRequest() {
        }
        
        public getOrderHeaderDetailsRequest(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.OrderStatusInquiry.getOrderHeaderDetailsType getOrderHeaderDetails) {
            this.userId = userId;
            this.source = source;
            this.getOrderHeaderDetails = getOrderHeaderDetails;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getOrderHeaderDetailsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getOrderHeaderDetailsResponse", Namespace="urn:ws.cnhi.com:orderStatusInquiry", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.OrderStatusInquiry.getOrderHeaderDetailsResponseType getOrderHeaderDetailsResponse1;
        
        public getOrderHeaderDetailsResponse() {
        }
        
        public getOrderHeaderDetailsResponse(TELLATIA.WinNetStar.Business.CSPS.OrderStatusInquiry.getOrderHeaderDetailsResponseType getOrderHeaderDetailsResponse1) {
            this.getOrderHeaderDetailsResponse1 = getOrderHeaderDetailsResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getOrderLineDetailsRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:orderStatusInquiry")]
        public string userId;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:orderStatusInquiry")]
        public string source;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:ws.cnhi.com:orderStatusInquiry", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.OrderStatusInquiry.getOrderLineDetailsType getOrderLineDetails;
        
        public getOrderLineDetailsRequest() {
        }
        
        public getOrderLineDetailsRequest(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.OrderStatusInquiry.getOrderLineDetailsType getOrderLineDetails) {
            this.userId = userId;
            this.source = source;
            this.getOrderLineDetails = getOrderLineDetails;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getOrderLineDetailsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getOrderLineDetailsResponse", Namespace="urn:ws.cnhi.com:orderStatusInquiry", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.OrderStatusInquiry.getOrderLineDetailsResponseType getOrderLineDetailsResponse1;
        
        public getOrderLineDetailsResponse() {
        }
        
        public getOrderLineDetailsResponse(TELLATIA.WinNetStar.Business.CSPS.OrderStatusInquiry.getOrderLineDetailsResponseType getOrderLineDetailsResponse1) {
            this.getOrderLineDetailsResponse1 = getOrderLineDetailsResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class OrderStatusInquiryClient : System.ServiceModel.ClientBase<TELLATIA.WinNetStar.Business.CSPS.OrderStatusInquiry.OrderStatusInquiry>, TELLATIA.WinNetStar.Business.CSPS.OrderStatusInquiry.OrderStatusInquiry {
        
        public OrderStatusInquiryClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TELLATIA.WinNetStar.Business.CSPS.OrderStatusInquiry.getOrderHeaderDetailsResponse TELLATIA.WinNetStar.Business.CSPS.OrderStatusInquiry.OrderStatusInquiry.getOrderHeaderDetails(TELLATIA.WinNetStar.Business.CSPS.OrderStatusInquiry.getOrderHeaderDetailsRequest request) {
            return base.Channel.getOrderHeaderDetails(request);
        }
        
        public TELLATIA.WinNetStar.Business.CSPS.OrderStatusInquiry.getOrderHeaderDetailsResponseType getOrderHeaderDetails(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.OrderStatusInquiry.getOrderHeaderDetailsType getOrderHeaderDetails1) {
            TELLATIA.WinNetStar.Business.CSPS.OrderStatusInquiry.getOrderHeaderDetailsRequest inValue = new TELLATIA.WinNetStar.Business.CSPS.OrderStatusInquiry.getOrderHeaderDetailsRequest();
            inValue.userId = userId;
            inValue.source = source;
            inValue.getOrderHeaderDetails = getOrderHeaderDetails1;
            TELLATIA.WinNetStar.Business.CSPS.OrderStatusInquiry.getOrderHeaderDetailsResponse retVal = ((TELLATIA.WinNetStar.Business.CSPS.OrderStatusInquiry.OrderStatusInquiry)(this)).getOrderHeaderDetails(inValue);
            return retVal.getOrderHeaderDetailsResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TELLATIA.WinNetStar.Business.CSPS.OrderStatusInquiry.getOrderLineDetailsResponse TELLATIA.WinNetStar.Business.CSPS.OrderStatusInquiry.OrderStatusInquiry.getOrderLineDetails(TELLATIA.WinNetStar.Business.CSPS.OrderStatusInquiry.getOrderLineDetailsRequest request) {
            return base.Channel.getOrderLineDetails(request);
        }
        
        public TELLATIA.WinNetStar.Business.CSPS.OrderStatusInquiry.getOrderLineDetailsResponseType getOrderLineDetails(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.OrderStatusInquiry.getOrderLineDetailsType getOrderLineDetails1) {
            TELLATIA.WinNetStar.Business.CSPS.OrderStatusInquiry.getOrderLineDetailsRequest inValue = new TELLATIA.WinNetStar.Business.CSPS.OrderStatusInquiry.getOrderLineDetailsRequest();
            inValue.userId = userId;
            inValue.source = source;
            inValue.getOrderLineDetails = getOrderLineDetails1;
            TELLATIA.WinNetStar.Business.CSPS.OrderStatusInquiry.getOrderLineDetailsResponse retVal = ((TELLATIA.WinNetStar.Business.CSPS.OrderStatusInquiry.OrderStatusInquiry)(this)).getOrderLineDetails(inValue);
            return retVal.getOrderLineDetailsResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:orderStatusInquiry")]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:orderStatusInquiry")]
    public partial class getOrderHeaderDetailsType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string customerPrefixField;
        
        private string customerCodeField;
        
        private System.Nullable<int> retailCodeField;
        
        private bool retailCodeFieldSpecified;
        
        private System.Nullable<int> orderTypeField;
        
        private bool orderTypeFieldSpecified;
        
        private System.Nullable<int> orderNumberField;
        
        private bool orderNumberFieldSpecified;
        
        private string customerOrderCodeField;
        
        private System.Nullable<System.DateTime> orderDateFromField;
        
        private bool orderDateFromFieldSpecified;
        
        private System.Nullable<System.DateTime> orderDateToField;
        
        private bool orderDateToFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string customerPrefix {
            get {
                return this.customerPrefixField;
            }
            set {
                this.customerPrefixField = value;
                this.RaisePropertyChanged("customerPrefix");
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=2)]
        public System.Nullable<int> retailCode {
            get {
                return this.retailCodeField;
            }
            set {
                this.retailCodeField = value;
                this.RaisePropertyChanged("retailCode");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool retailCodeSpecified {
            get {
                return this.retailCodeFieldSpecified;
            }
            set {
                this.retailCodeFieldSpecified = value;
                this.RaisePropertyChanged("retailCodeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=3)]
        public System.Nullable<int> orderType {
            get {
                return this.orderTypeField;
            }
            set {
                this.orderTypeField = value;
                this.RaisePropertyChanged("orderType");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool orderTypeSpecified {
            get {
                return this.orderTypeFieldSpecified;
            }
            set {
                this.orderTypeFieldSpecified = value;
                this.RaisePropertyChanged("orderTypeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=4)]
        public System.Nullable<int> orderNumber {
            get {
                return this.orderNumberField;
            }
            set {
                this.orderNumberField = value;
                this.RaisePropertyChanged("orderNumber");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool orderNumberSpecified {
            get {
                return this.orderNumberFieldSpecified;
            }
            set {
                this.orderNumberFieldSpecified = value;
                this.RaisePropertyChanged("orderNumberSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public string customerOrderCode {
            get {
                return this.customerOrderCodeField;
            }
            set {
                this.customerOrderCodeField = value;
                this.RaisePropertyChanged("customerOrderCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=6)]
        public System.Nullable<System.DateTime> orderDateFrom {
            get {
                return this.orderDateFromField;
            }
            set {
                this.orderDateFromField = value;
                this.RaisePropertyChanged("orderDateFrom");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool orderDateFromSpecified {
            get {
                return this.orderDateFromFieldSpecified;
            }
            set {
                this.orderDateFromFieldSpecified = value;
                this.RaisePropertyChanged("orderDateFromSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=7)]
        public System.Nullable<System.DateTime> orderDateTo {
            get {
                return this.orderDateToField;
            }
            set {
                this.orderDateToField = value;
                this.RaisePropertyChanged("orderDateTo");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool orderDateToSpecified {
            get {
                return this.orderDateToFieldSpecified;
            }
            set {
                this.orderDateToFieldSpecified = value;
                this.RaisePropertyChanged("orderDateToSpecified");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:orderStatusInquiry")]
    public partial class getOrderHeaderDetailsResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private codeDescription returnCodeField;
        
        private getOrderHeaderDetailsResponseTypeOrder[] orderHeaderDetailListField;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute("orderHeaderDetailList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public getOrderHeaderDetailsResponseTypeOrder[] orderHeaderDetailList {
            get {
                return this.orderHeaderDetailListField;
            }
            set {
                this.orderHeaderDetailListField = value;
                this.RaisePropertyChanged("orderHeaderDetailList");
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:ws.cnhi.com:orderStatusInquiry")]
    public partial class getOrderHeaderDetailsResponseTypeOrder : object, System.ComponentModel.INotifyPropertyChanged {
        
        private orderDetailHeaderType headerSectionField;
        
        private orderDetailSummaryType summarySectionField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public orderDetailHeaderType headerSection {
            get {
                return this.headerSectionField;
            }
            set {
                this.headerSectionField = value;
                this.RaisePropertyChanged("headerSection");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public orderDetailSummaryType summarySection {
            get {
                return this.summarySectionField;
            }
            set {
                this.summarySectionField = value;
                this.RaisePropertyChanged("summarySection");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:orderStatusInquiry")]
    public partial class orderDetailHeaderType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private BDA_detailsType BDA_detailsField;
        
        private OTS_detailsType OTS_detailsField;
        
        private orderPricingType orderPricingField;
        
        private serviceLevelsListTypeServiceLevel[] serviceLevelsListField;
        
        private System.Nullable<bool> backOrderNotAllowedField;
        
        private bool backOrderNotAllowedFieldSpecified;
        
        private string caseTextField;
        
        private string currencyField;
        
        private string customerOrderCodeField;
        
        private System.Nullable<bool> customerPickupField;
        
        private bool customerPickupFieldSpecified;
        
        private string invoiceTextField;
        
        private string notesField;
        
        private System.Nullable<int> numberOfLinesField;
        
        private bool numberOfLinesFieldSpecified;
        
        private System.Nullable<System.DateTime> orderDateField;
        
        private System.Nullable<int> orderNumberField;
        
        private System.Nullable<int> orderTypeField;
        
        private System.Nullable<int> retailCodeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public BDA_detailsType BDA_details {
            get {
                return this.BDA_detailsField;
            }
            set {
                this.BDA_detailsField = value;
                this.RaisePropertyChanged("BDA_details");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public OTS_detailsType OTS_details {
            get {
                return this.OTS_detailsField;
            }
            set {
                this.OTS_detailsField = value;
                this.RaisePropertyChanged("OTS_details");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public orderPricingType orderPricing {
            get {
                return this.orderPricingField;
            }
            set {
                this.orderPricingField = value;
                this.RaisePropertyChanged("orderPricing");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("serviceLevelsList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public serviceLevelsListTypeServiceLevel[] serviceLevelsList {
            get {
                return this.serviceLevelsListField;
            }
            set {
                this.serviceLevelsListField = value;
                this.RaisePropertyChanged("serviceLevelsList");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=4)]
        public System.Nullable<bool> backOrderNotAllowed {
            get {
                return this.backOrderNotAllowedField;
            }
            set {
                this.backOrderNotAllowedField = value;
                this.RaisePropertyChanged("backOrderNotAllowed");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool backOrderNotAllowedSpecified {
            get {
                return this.backOrderNotAllowedFieldSpecified;
            }
            set {
                this.backOrderNotAllowedFieldSpecified = value;
                this.RaisePropertyChanged("backOrderNotAllowedSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public string caseText {
            get {
                return this.caseTextField;
            }
            set {
                this.caseTextField = value;
                this.RaisePropertyChanged("caseText");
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=7)]
        public string customerOrderCode {
            get {
                return this.customerOrderCodeField;
            }
            set {
                this.customerOrderCodeField = value;
                this.RaisePropertyChanged("customerOrderCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=8)]
        public System.Nullable<bool> customerPickup {
            get {
                return this.customerPickupField;
            }
            set {
                this.customerPickupField = value;
                this.RaisePropertyChanged("customerPickup");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool customerPickupSpecified {
            get {
                return this.customerPickupFieldSpecified;
            }
            set {
                this.customerPickupFieldSpecified = value;
                this.RaisePropertyChanged("customerPickupSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=9)]
        public string invoiceText {
            get {
                return this.invoiceTextField;
            }
            set {
                this.invoiceTextField = value;
                this.RaisePropertyChanged("invoiceText");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=10)]
        public string notes {
            get {
                return this.notesField;
            }
            set {
                this.notesField = value;
                this.RaisePropertyChanged("notes");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=11)]
        public System.Nullable<int> numberOfLines {
            get {
                return this.numberOfLinesField;
            }
            set {
                this.numberOfLinesField = value;
                this.RaisePropertyChanged("numberOfLines");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numberOfLinesSpecified {
            get {
                return this.numberOfLinesFieldSpecified;
            }
            set {
                this.numberOfLinesFieldSpecified = value;
                this.RaisePropertyChanged("numberOfLinesSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=12)]
        public System.Nullable<System.DateTime> orderDate {
            get {
                return this.orderDateField;
            }
            set {
                this.orderDateField = value;
                this.RaisePropertyChanged("orderDate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=13)]
        public System.Nullable<int> orderNumber {
            get {
                return this.orderNumberField;
            }
            set {
                this.orderNumberField = value;
                this.RaisePropertyChanged("orderNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=14)]
        public System.Nullable<int> orderType {
            get {
                return this.orderTypeField;
            }
            set {
                this.orderTypeField = value;
                this.RaisePropertyChanged("orderType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=15)]
        public System.Nullable<int> retailCode {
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:orderStatusInquiry")]
    public partial class BDA_detailsType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string assistReportNumberField;
        
        private string countryField;
        
        private string customerNameField;
        
        private System.Nullable<System.DateTime> dateCustomerRequestField;
        
        private string dealerContactNameField;
        
        private string dealerContactPhoneField;
        
        private System.DateTime dealerExtraHourAvailabilityField;
        
        private string emailField;
        
        private System.DateTime hourCustomerRequestField;
        
        private string locationBreakdownField;
        
        private string machineBreakdownDescriptionField;
        
        private string machineSubSystemField;
        
        private string modelField;
        
        private string phoneNumberField;
        
        private int previousPartOrderNumberField;
        
        private string serialNumberField;
        
        private string timezoneCustomerRequestField;
        
        private System.Nullable<System.DateTime> warrantyEndDateField;
        
        private System.Nullable<System.DateTime> warrantyStartDateField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string assistReportNumber {
            get {
                return this.assistReportNumberField;
            }
            set {
                this.assistReportNumberField = value;
                this.RaisePropertyChanged("assistReportNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
                this.RaisePropertyChanged("country");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string customerName {
            get {
                return this.customerNameField;
            }
            set {
                this.customerNameField = value;
                this.RaisePropertyChanged("customerName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=3)]
        public System.Nullable<System.DateTime> dateCustomerRequest {
            get {
                return this.dateCustomerRequestField;
            }
            set {
                this.dateCustomerRequestField = value;
                this.RaisePropertyChanged("dateCustomerRequest");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public string dealerContactName {
            get {
                return this.dealerContactNameField;
            }
            set {
                this.dealerContactNameField = value;
                this.RaisePropertyChanged("dealerContactName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public string dealerContactPhone {
            get {
                return this.dealerContactPhoneField;
            }
            set {
                this.dealerContactPhoneField = value;
                this.RaisePropertyChanged("dealerContactPhone");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
        public System.DateTime dealerExtraHourAvailability {
            get {
                return this.dealerExtraHourAvailabilityField;
            }
            set {
                this.dealerExtraHourAvailabilityField = value;
                this.RaisePropertyChanged("dealerExtraHourAvailability");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=7)]
        public string email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
                this.RaisePropertyChanged("email");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=8)]
        public System.DateTime hourCustomerRequest {
            get {
                return this.hourCustomerRequestField;
            }
            set {
                this.hourCustomerRequestField = value;
                this.RaisePropertyChanged("hourCustomerRequest");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=9)]
        public string locationBreakdown {
            get {
                return this.locationBreakdownField;
            }
            set {
                this.locationBreakdownField = value;
                this.RaisePropertyChanged("locationBreakdown");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=10)]
        public string machineBreakdownDescription {
            get {
                return this.machineBreakdownDescriptionField;
            }
            set {
                this.machineBreakdownDescriptionField = value;
                this.RaisePropertyChanged("machineBreakdownDescription");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=11)]
        public string machineSubSystem {
            get {
                return this.machineSubSystemField;
            }
            set {
                this.machineSubSystemField = value;
                this.RaisePropertyChanged("machineSubSystem");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=12)]
        public string model {
            get {
                return this.modelField;
            }
            set {
                this.modelField = value;
                this.RaisePropertyChanged("model");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=13)]
        public string phoneNumber {
            get {
                return this.phoneNumberField;
            }
            set {
                this.phoneNumberField = value;
                this.RaisePropertyChanged("phoneNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=14)]
        public int previousPartOrderNumber {
            get {
                return this.previousPartOrderNumberField;
            }
            set {
                this.previousPartOrderNumberField = value;
                this.RaisePropertyChanged("previousPartOrderNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=15)]
        public string serialNumber {
            get {
                return this.serialNumberField;
            }
            set {
                this.serialNumberField = value;
                this.RaisePropertyChanged("serialNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=16)]
        public string timezoneCustomerRequest {
            get {
                return this.timezoneCustomerRequestField;
            }
            set {
                this.timezoneCustomerRequestField = value;
                this.RaisePropertyChanged("timezoneCustomerRequest");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=17)]
        public System.Nullable<System.DateTime> warrantyEndDate {
            get {
                return this.warrantyEndDateField;
            }
            set {
                this.warrantyEndDateField = value;
                this.RaisePropertyChanged("warrantyEndDate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=18)]
        public System.Nullable<System.DateTime> warrantyStartDate {
            get {
                return this.warrantyStartDateField;
            }
            set {
                this.warrantyStartDateField = value;
                this.RaisePropertyChanged("warrantyStartDate");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:orderStatusInquiry")]
    public partial class OTS_detailsType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string cityField;
        
        private string countryField;
        
        private string shipToAddress1Field;
        
        private string shipToAddress2Field;
        
        private string shipToNameField;
        
        private string shipToName2Field;
        
        private string stateField;
        
        private string zipCodeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string city {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
                this.RaisePropertyChanged("city");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
                this.RaisePropertyChanged("country");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string shipToAddress1 {
            get {
                return this.shipToAddress1Field;
            }
            set {
                this.shipToAddress1Field = value;
                this.RaisePropertyChanged("shipToAddress1");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string shipToAddress2 {
            get {
                return this.shipToAddress2Field;
            }
            set {
                this.shipToAddress2Field = value;
                this.RaisePropertyChanged("shipToAddress2");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public string shipToName {
            get {
                return this.shipToNameField;
            }
            set {
                this.shipToNameField = value;
                this.RaisePropertyChanged("shipToName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public string shipToName2 {
            get {
                return this.shipToName2Field;
            }
            set {
                this.shipToName2Field = value;
                this.RaisePropertyChanged("shipToName2");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
        public string state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
                this.RaisePropertyChanged("state");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=7)]
        public string zipCode {
            get {
                return this.zipCodeField;
            }
            set {
                this.zipCodeField = value;
                this.RaisePropertyChanged("zipCode");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:orderStatusInquiry")]
    public partial class orderPricingType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private orderPricingTypeExpenseComponent[] expensesListField;
        
        private orderPricingTypeTax[] taxesListField;
        
        private decimal listPriceField;
        
        private decimal net_priceField;
        
        private System.Nullable<decimal> total_price_after_taxesField;
        
        private bool total_price_after_taxesFieldSpecified;
        
        private System.Nullable<decimal> total_price_before_taxesField;
        
        private bool total_price_before_taxesFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("expensesList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public orderPricingTypeExpenseComponent[] expensesList {
            get {
                return this.expensesListField;
            }
            set {
                this.expensesListField = value;
                this.RaisePropertyChanged("expensesList");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("taxesList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public orderPricingTypeTax[] taxesList {
            get {
                return this.taxesListField;
            }
            set {
                this.taxesListField = value;
                this.RaisePropertyChanged("taxesList");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public decimal listPrice {
            get {
                return this.listPriceField;
            }
            set {
                this.listPriceField = value;
                this.RaisePropertyChanged("listPrice");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public decimal net_price {
            get {
                return this.net_priceField;
            }
            set {
                this.net_priceField = value;
                this.RaisePropertyChanged("net_price");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=4)]
        public System.Nullable<decimal> total_price_after_taxes {
            get {
                return this.total_price_after_taxesField;
            }
            set {
                this.total_price_after_taxesField = value;
                this.RaisePropertyChanged("total_price_after_taxes");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool total_price_after_taxesSpecified {
            get {
                return this.total_price_after_taxesFieldSpecified;
            }
            set {
                this.total_price_after_taxesFieldSpecified = value;
                this.RaisePropertyChanged("total_price_after_taxesSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=5)]
        public System.Nullable<decimal> total_price_before_taxes {
            get {
                return this.total_price_before_taxesField;
            }
            set {
                this.total_price_before_taxesField = value;
                this.RaisePropertyChanged("total_price_before_taxes");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool total_price_before_taxesSpecified {
            get {
                return this.total_price_before_taxesFieldSpecified;
            }
            set {
                this.total_price_before_taxesFieldSpecified = value;
                this.RaisePropertyChanged("total_price_before_taxesSpecified");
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:ws.cnhi.com:orderStatusInquiry")]
    public partial class orderPricingTypeExpenseComponent : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:ws.cnhi.com:orderStatusInquiry")]
    public partial class orderPricingTypeTax : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:ws.cnhi.com:orderStatusInquiry")]
    public partial class serviceLevelsListTypeServiceLevel : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:orderStatusInquiry")]
    public partial class getOrderLineDetailsType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string customerPrefixField;
        
        private string customerCodeField;
        
        private System.Nullable<int> orderNumberField;
        
        private bool orderNumberFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string customerPrefix {
            get {
                return this.customerPrefixField;
            }
            set {
                this.customerPrefixField = value;
                this.RaisePropertyChanged("customerPrefix");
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=2)]
        public System.Nullable<int> orderNumber {
            get {
                return this.orderNumberField;
            }
            set {
                this.orderNumberField = value;
                this.RaisePropertyChanged("orderNumber");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool orderNumberSpecified {
            get {
                return this.orderNumberFieldSpecified;
            }
            set {
                this.orderNumberFieldSpecified = value;
                this.RaisePropertyChanged("orderNumberSpecified");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:orderStatusInquiry")]
    public partial class getOrderLineDetailsResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private codeDescription returnCodeField;
        
        private orderDetailLineType[] orderLineDetailListField;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute("orderLineDetailList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public orderDetailLineType[] orderLineDetailList {
            get {
                return this.orderLineDetailListField;
            }
            set {
                this.orderLineDetailListField = value;
                this.RaisePropertyChanged("orderLineDetailList");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:orderStatusInquiry")]
    public partial class orderDetailLineType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private linePromotionType promotionField;
        
        private boatReportTypeBoatLine[] boatReportField;
        
        private lineWarningMessageListTypeLineWarningMessage[] lineWarningMessageListField;
        
        private lineErrorMessageListTypeLineErrorMessage[] lineErrorMessageListField;
        
        private linePricingType linePricingField;
        
        private string DFSField;
        
        private System.Nullable<System.DateTime> allocationDateField;
        
        private bool allocationDateFieldSpecified;
        
        private string binLocationField;
        
        private string carrierCodeField;
        
        private string caseNumberField;
        
        private string customerOrderCodeField;
        
        private System.Nullable<System.DateTime> expectedShippingDateField;
        
        private System.DateTime invoiceDateField;
        
        private string invoiceNumberField;
        
        private string lineCommentField;
        
        private int orderLineField;
        
        private int orderNumberField;
        
        private string partField;
        
        private string partDescriptionField;
        
        private System.Nullable<decimal> pkgWeightField;
        
        private bool pkgWeightFieldSpecified;
        
        private int quantityField;
        
        private System.Nullable<int> requestedQtyField;
        
        private bool requestedQtyFieldSpecified;
        
        private System.Nullable<int> shippingDepotField;
        
        private bool shippingDepotFieldSpecified;
        
        private string shippingDepotNameField;
        
        private int subLineNumberField;
        
        private string subLineStatusField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public linePromotionType promotion {
            get {
                return this.promotionField;
            }
            set {
                this.promotionField = value;
                this.RaisePropertyChanged("promotion");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("boatReport", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public boatReportTypeBoatLine[] boatReport {
            get {
                return this.boatReportField;
            }
            set {
                this.boatReportField = value;
                this.RaisePropertyChanged("boatReport");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("lineWarningMessageList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public lineWarningMessageListTypeLineWarningMessage[] lineWarningMessageList {
            get {
                return this.lineWarningMessageListField;
            }
            set {
                this.lineWarningMessageListField = value;
                this.RaisePropertyChanged("lineWarningMessageList");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("lineErrorMessageList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public lineErrorMessageListTypeLineErrorMessage[] lineErrorMessageList {
            get {
                return this.lineErrorMessageListField;
            }
            set {
                this.lineErrorMessageListField = value;
                this.RaisePropertyChanged("lineErrorMessageList");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public linePricingType linePricing {
            get {
                return this.linePricingField;
            }
            set {
                this.linePricingField = value;
                this.RaisePropertyChanged("linePricing");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public string DFS {
            get {
                return this.DFSField;
            }
            set {
                this.DFSField = value;
                this.RaisePropertyChanged("DFS");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=6)]
        public System.Nullable<System.DateTime> allocationDate {
            get {
                return this.allocationDateField;
            }
            set {
                this.allocationDateField = value;
                this.RaisePropertyChanged("allocationDate");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool allocationDateSpecified {
            get {
                return this.allocationDateFieldSpecified;
            }
            set {
                this.allocationDateFieldSpecified = value;
                this.RaisePropertyChanged("allocationDateSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=7)]
        public string binLocation {
            get {
                return this.binLocationField;
            }
            set {
                this.binLocationField = value;
                this.RaisePropertyChanged("binLocation");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=8)]
        public string carrierCode {
            get {
                return this.carrierCodeField;
            }
            set {
                this.carrierCodeField = value;
                this.RaisePropertyChanged("carrierCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=9)]
        public string caseNumber {
            get {
                return this.caseNumberField;
            }
            set {
                this.caseNumberField = value;
                this.RaisePropertyChanged("caseNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=10)]
        public string customerOrderCode {
            get {
                return this.customerOrderCodeField;
            }
            set {
                this.customerOrderCodeField = value;
                this.RaisePropertyChanged("customerOrderCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=11)]
        public System.Nullable<System.DateTime> expectedShippingDate {
            get {
                return this.expectedShippingDateField;
            }
            set {
                this.expectedShippingDateField = value;
                this.RaisePropertyChanged("expectedShippingDate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=12)]
        public System.DateTime invoiceDate {
            get {
                return this.invoiceDateField;
            }
            set {
                this.invoiceDateField = value;
                this.RaisePropertyChanged("invoiceDate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=13)]
        public string invoiceNumber {
            get {
                return this.invoiceNumberField;
            }
            set {
                this.invoiceNumberField = value;
                this.RaisePropertyChanged("invoiceNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=14)]
        public string lineComment {
            get {
                return this.lineCommentField;
            }
            set {
                this.lineCommentField = value;
                this.RaisePropertyChanged("lineComment");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=15)]
        public int orderLine {
            get {
                return this.orderLineField;
            }
            set {
                this.orderLineField = value;
                this.RaisePropertyChanged("orderLine");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=16)]
        public int orderNumber {
            get {
                return this.orderNumberField;
            }
            set {
                this.orderNumberField = value;
                this.RaisePropertyChanged("orderNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=17)]
        public string part {
            get {
                return this.partField;
            }
            set {
                this.partField = value;
                this.RaisePropertyChanged("part");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=18)]
        public string partDescription {
            get {
                return this.partDescriptionField;
            }
            set {
                this.partDescriptionField = value;
                this.RaisePropertyChanged("partDescription");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=19)]
        public System.Nullable<decimal> pkgWeight {
            get {
                return this.pkgWeightField;
            }
            set {
                this.pkgWeightField = value;
                this.RaisePropertyChanged("pkgWeight");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pkgWeightSpecified {
            get {
                return this.pkgWeightFieldSpecified;
            }
            set {
                this.pkgWeightFieldSpecified = value;
                this.RaisePropertyChanged("pkgWeightSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=20)]
        public int quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
                this.RaisePropertyChanged("quantity");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=21)]
        public System.Nullable<int> requestedQty {
            get {
                return this.requestedQtyField;
            }
            set {
                this.requestedQtyField = value;
                this.RaisePropertyChanged("requestedQty");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool requestedQtySpecified {
            get {
                return this.requestedQtyFieldSpecified;
            }
            set {
                this.requestedQtyFieldSpecified = value;
                this.RaisePropertyChanged("requestedQtySpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=22)]
        public System.Nullable<int> shippingDepot {
            get {
                return this.shippingDepotField;
            }
            set {
                this.shippingDepotField = value;
                this.RaisePropertyChanged("shippingDepot");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool shippingDepotSpecified {
            get {
                return this.shippingDepotFieldSpecified;
            }
            set {
                this.shippingDepotFieldSpecified = value;
                this.RaisePropertyChanged("shippingDepotSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=23)]
        public string shippingDepotName {
            get {
                return this.shippingDepotNameField;
            }
            set {
                this.shippingDepotNameField = value;
                this.RaisePropertyChanged("shippingDepotName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=24)]
        public int subLineNumber {
            get {
                return this.subLineNumberField;
            }
            set {
                this.subLineNumberField = value;
                this.RaisePropertyChanged("subLineNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=25)]
        public string subLineStatus {
            get {
                return this.subLineStatusField;
            }
            set {
                this.subLineStatusField = value;
                this.RaisePropertyChanged("subLineStatus");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:orderStatusInquiry")]
    public partial class linePromotionType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string promotionCodeField;
        
        private string promotionGroupNameField;
        
        private string promotionNameField;
        
        private int promotionTypeField;
        
        private decimal scaleLevel_benefitField;
        
        private decimal scaleLevel_fromField;
        
        private string scaleLevel_termField;
        
        private string scaleTypeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string promotionCode {
            get {
                return this.promotionCodeField;
            }
            set {
                this.promotionCodeField = value;
                this.RaisePropertyChanged("promotionCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string promotionGroupName {
            get {
                return this.promotionGroupNameField;
            }
            set {
                this.promotionGroupNameField = value;
                this.RaisePropertyChanged("promotionGroupName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string promotionName {
            get {
                return this.promotionNameField;
            }
            set {
                this.promotionNameField = value;
                this.RaisePropertyChanged("promotionName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public int promotionType {
            get {
                return this.promotionTypeField;
            }
            set {
                this.promotionTypeField = value;
                this.RaisePropertyChanged("promotionType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public decimal scaleLevel_benefit {
            get {
                return this.scaleLevel_benefitField;
            }
            set {
                this.scaleLevel_benefitField = value;
                this.RaisePropertyChanged("scaleLevel_benefit");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public decimal scaleLevel_from {
            get {
                return this.scaleLevel_fromField;
            }
            set {
                this.scaleLevel_fromField = value;
                this.RaisePropertyChanged("scaleLevel_from");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
        public string scaleLevel_term {
            get {
                return this.scaleLevel_termField;
            }
            set {
                this.scaleLevel_termField = value;
                this.RaisePropertyChanged("scaleLevel_term");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=7)]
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:ws.cnhi.com:orderStatusInquiry")]
    public partial class boatReportTypeBoatLine : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Nullable<System.DateTime> estimatedShippingDateField;
        
        private bool estimatedShippingDateFieldSpecified;
        
        private int quantityField;
        
        private System.Nullable<int> reliabilityField;
        
        private bool reliabilityFieldSpecified;
        
        private string statusField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=0)]
        public System.Nullable<System.DateTime> estimatedShippingDate {
            get {
                return this.estimatedShippingDateField;
            }
            set {
                this.estimatedShippingDateField = value;
                this.RaisePropertyChanged("estimatedShippingDate");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool estimatedShippingDateSpecified {
            get {
                return this.estimatedShippingDateFieldSpecified;
            }
            set {
                this.estimatedShippingDateFieldSpecified = value;
                this.RaisePropertyChanged("estimatedShippingDateSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public int quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
                this.RaisePropertyChanged("quantity");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=2)]
        public System.Nullable<int> reliability {
            get {
                return this.reliabilityField;
            }
            set {
                this.reliabilityField = value;
                this.RaisePropertyChanged("reliability");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool reliabilitySpecified {
            get {
                return this.reliabilityFieldSpecified;
            }
            set {
                this.reliabilityFieldSpecified = value;
                this.RaisePropertyChanged("reliabilitySpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
                this.RaisePropertyChanged("status");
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:ws.cnhi.com:orderStatusInquiry")]
    public partial class lineWarningMessageListTypeLineWarningMessage : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string lineWMessageCodeField;
        
        private string lineWMessageTextField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string lineWMessageCode {
            get {
                return this.lineWMessageCodeField;
            }
            set {
                this.lineWMessageCodeField = value;
                this.RaisePropertyChanged("lineWMessageCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string lineWMessageText {
            get {
                return this.lineWMessageTextField;
            }
            set {
                this.lineWMessageTextField = value;
                this.RaisePropertyChanged("lineWMessageText");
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:ws.cnhi.com:orderStatusInquiry")]
    public partial class lineErrorMessageListTypeLineErrorMessage : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string lineEMessageCodeField;
        
        private string lineEMessageTextField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string lineEMessageCode {
            get {
                return this.lineEMessageCodeField;
            }
            set {
                this.lineEMessageCodeField = value;
                this.RaisePropertyChanged("lineEMessageCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string lineEMessageText {
            get {
                return this.lineEMessageTextField;
            }
            set {
                this.lineEMessageTextField = value;
                this.RaisePropertyChanged("lineEMessageText");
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
