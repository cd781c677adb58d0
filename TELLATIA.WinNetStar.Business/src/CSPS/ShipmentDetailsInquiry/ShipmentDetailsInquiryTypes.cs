namespace TELLATIA.WinNetStar.Business.CSPS.ShipmentDetailsInquiry {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getShipmentDetailsRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:shipmentDetailsInquiry")]
        public string userId;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:shipmentDetailsInquiry")]
        public string source;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:ws.cnhi.com:shipmentDetailsInquiry", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.ShipmentDetailsInquiry.getShipmentDetailsType getShipmentDetails;
        
        public getShipmentDetailsRequest() {
        }
        
        public getShipmentDetailsRequest(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.ShipmentDetailsInquiry.getShipmentDetailsType getShipmentDetails) {
            this.userId = userId;
            this.source = source;
            this.getShipmentDetails = getShipmentDetails;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getShipmentDetailsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getShipmentDetailsResponse", Namespace="urn:ws.cnhi.com:shipmentDetailsInquiry", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.ShipmentDetailsInquiry.getShipmentDetailsResponseType getShipmentDetailsResponse1;
        
        public getShipmentDetailsResponse() {
        }
        
        public getShipmentDetailsResponse(TELLATIA.WinNetStar.Business.CSPS.ShipmentDetailsInquiry.getShipmentDetailsResponseType getShipmentDetailsResponse1) {
            this.getShipmentDetailsResponse1 = getShipmentDetailsResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getTrackingDetailsRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:shipmentDetailsInquiry")]
        public string userId;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:shipmentDetailsInquiry")]
        public string source;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:ws.cnhi.com:shipmentDetailsInquiry", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.ShipmentDetailsInquiry.getTrackingDetailsType getTrackingDetails;
        
        public getTrackingDetailsRequest() {
        }
        
        public getTrackingDetailsRequest(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.ShipmentDetailsInquiry.getTrackingDetailsType getTrackingDetails) {
            this.userId = userId;
            this.source = source;
            this.getTrackingDetails = getTrackingDetails;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getTrackingDetailsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getTrackingDetailsResponse", Namespace="urn:ws.cnhi.com:shipmentDetailsInquiry", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.ShipmentDetailsInquiry.getTrackingDetailsResponseType getTrackingDetailsResponse1;
        
        public getTrackingDetailsResponse() {
        }
        
        public getTrackingDetailsResponse(TELLATIA.WinNetStar.Business.CSPS.ShipmentDetailsInquiry.getTrackingDetailsResponseType getTrackingDetailsResponse1) {
            this.getTrackingDetailsResponse1 = getTrackingDetailsResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ShipmentDetailsInquiryClient : System.ServiceModel.ClientBase<TELLATIA.WinNetStar.Business.CSPS.ShipmentDetailsInquiry.ShipmentDetailsInquiry>, TELLATIA.WinNetStar.Business.CSPS.ShipmentDetailsInquiry.ShipmentDetailsInquiry {
        
        public ShipmentDetailsInquiryClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TELLATIA.WinNetStar.Business.CSPS.ShipmentDetailsInquiry.getShipmentDetailsResponse TELLATIA.WinNetStar.Business.CSPS.ShipmentDetailsInquiry.ShipmentDetailsInquiry.getShipmentDetails(TELLATIA.WinNetStar.Business.CSPS.ShipmentDetailsInquiry.getShipmentDetailsRequest request) {
            return base.Channel.getShipmentDetails(request);
        }
        
        public TELLATIA.WinNetStar.Business.CSPS.ShipmentDetailsInquiry.getShipmentDetailsResponseType getShipmentDetails(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.ShipmentDetailsInquiry.getShipmentDetailsType getShipmentDetails1) {
            TELLATIA.WinNetStar.Business.CSPS.ShipmentDetailsInquiry.getShipmentDetailsRequest inValue = new TELLATIA.WinNetStar.Business.CSPS.ShipmentDetailsInquiry.getShipmentDetailsRequest();
            inValue.userId = userId;
            inValue.source = source;
            inValue.getShipmentDetails = getShipmentDetails1;
            TELLATIA.WinNetStar.Business.CSPS.ShipmentDetailsInquiry.getShipmentDetailsResponse retVal = ((TELLATIA.WinNetStar.Business.CSPS.ShipmentDetailsInquiry.ShipmentDetailsInquiry)(this)).getShipmentDetails(inValue);
            return retVal.getShipmentDetailsResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TELLATIA.WinNetStar.Business.CSPS.ShipmentDetailsInquiry.getTrackingDetailsResponse TELLATIA.WinNetStar.Business.CSPS.ShipmentDetailsInquiry.ShipmentDetailsInquiry.getTrackingDetails(TELLATIA.WinNetStar.Business.CSPS.ShipmentDetailsInquiry.getTrackingDetailsRequest request) {
            return base.Channel.getTrackingDetails(request);
        }
        
        public TELLATIA.WinNetStar.Business.CSPS.ShipmentDetailsInquiry.getTrackingDetailsResponseType getTrackingDetails(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.ShipmentDetailsInquiry.getTrackingDetailsType getTrackingDetails1) {
            TELLATIA.WinNetStar.Business.CSPS.ShipmentDetailsInquiry.getTrackingDetailsRequest inValue = new TELLATIA.WinNetStar.Business.CSPS.ShipmentDetailsInquiry.getTrackingDetailsRequest();
            inValue.userId = userId;
            inValue.source = source;
            inValue.getTrackingDetails = getTrackingDetails1;
            TELLATIA.WinNetStar.Business.CSPS.ShipmentDetailsInquiry.getTrackingDetailsResponse retVal = ((TELLATIA.WinNetStar.Business.CSPS.ShipmentDetailsInquiry.ShipmentDetailsInquiry)(this)).getTrackingDetails(inValue);
            return retVal.getTrackingDetailsResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:shipmentDetailsInquiry")]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:shipmentDetailsInquiry")]
    public partial class getShipmentDetailsType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string customerPrefixField;
        
        private string customerCodeField;
        
        private System.Nullable<int> orderNumberField;
        
        private bool orderNumberFieldSpecified;
        
        private string customerOrderCodeField;
        
        private System.Nullable<System.DateTime> shipmentDateFromField;
        
        private bool shipmentDateFromFieldSpecified;
        
        private System.Nullable<System.DateTime> shipmentDateToField;
        
        private bool shipmentDateToFieldSpecified;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string customerOrderCode {
            get {
                return this.customerOrderCodeField;
            }
            set {
                this.customerOrderCodeField = value;
                this.RaisePropertyChanged("customerOrderCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=4)]
        public System.Nullable<System.DateTime> shipmentDateFrom {
            get {
                return this.shipmentDateFromField;
            }
            set {
                this.shipmentDateFromField = value;
                this.RaisePropertyChanged("shipmentDateFrom");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool shipmentDateFromSpecified {
            get {
                return this.shipmentDateFromFieldSpecified;
            }
            set {
                this.shipmentDateFromFieldSpecified = value;
                this.RaisePropertyChanged("shipmentDateFromSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=5)]
        public System.Nullable<System.DateTime> shipmentDateTo {
            get {
                return this.shipmentDateToField;
            }
            set {
                this.shipmentDateToField = value;
                this.RaisePropertyChanged("shipmentDateTo");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool shipmentDateToSpecified {
            get {
                return this.shipmentDateToFieldSpecified;
            }
            set {
                this.shipmentDateToFieldSpecified = value;
                this.RaisePropertyChanged("shipmentDateToSpecified");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:shipmentDetailsInquiry")]
    public partial class getShipmentDetailsResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private codeDescription returnCodeField;
        
        private shipmentListDetailsType[] shipmentListField;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute("shipmentList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public shipmentListDetailsType[] shipmentList {
            get {
                return this.shipmentListField;
            }
            set {
                this.shipmentListField = value;
                this.RaisePropertyChanged("shipmentList");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:shipmentDetailsInquiry")]
    public partial class shipmentListDetailsType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string DFSField;
        
        private string binLocationField;
        
        private string carrierCodeField;
        
        private string carrierNameField;
        
        private System.Nullable<decimal> caseGrossWeightField;
        
        private bool caseGrossWeightFieldSpecified;
        
        private System.Nullable<decimal> caseHeightField;
        
        private bool caseHeightFieldSpecified;
        
        private System.Nullable<decimal> caseLengthField;
        
        private bool caseLengthFieldSpecified;
        
        private System.Nullable<decimal> caseNetWeightField;
        
        private bool caseNetWeightFieldSpecified;
        
        private string caseNumberField;
        
        private System.Nullable<decimal> caseVolumeField;
        
        private bool caseVolumeFieldSpecified;
        
        private System.Nullable<decimal> caseWidthField;
        
        private bool caseWidthFieldSpecified;
        
        private string currencyField;
        
        private string customerOrderCodeField;
        
        private int deliveredQtyField;
        
        private System.Nullable<System.DateTime> deliveryDateField;
        
        private bool deliveryDateFieldSpecified;
        
        private string directIndirectField;
        
        private string dispatchingNoteField;
        
        private System.Nullable<System.DateTime> dispatchingNoteDateField;
        
        private bool dispatchingNoteDateFieldSpecified;
        
        private System.Nullable<int> facingDepotField;
        
        private bool facingDepotFieldSpecified;
        
        private string facingDepotNameField;
        
        private System.Nullable<bool> hazardousField;
        
        private bool hazardousFieldSpecified;
        
        private string incotermsField;
        
        private System.Nullable<int> linesOrderedField;
        
        private bool linesOrderedFieldSpecified;
        
        private string loadNumberField;
        
        private decimal netValueField;
        
        private System.Nullable<System.DateTime> orderDateField;
        
        private bool orderDateFieldSpecified;
        
        private int orderLineField;
        
        private int orderNumberField;
        
        private int orderSubLineField;
        
        private int orderTypeField;
        
        private int orderedQtyField;
        
        private System.Nullable<int> packQtyField;
        
        private bool packQtyFieldSpecified;
        
        private System.Nullable<bool> packSeparateField;
        
        private bool packSeparateFieldSpecified;
        
        private string partField;
        
        private string partDescriptionField;
        
        private int retailCodeField;
        
        private System.Nullable<System.DateTime> shippingDateField;
        
        private bool shippingDateFieldSpecified;
        
        private System.Nullable<int> shippingDepotField;
        
        private bool shippingDepotFieldSpecified;
        
        private string shippingDepotNameField;
        
        private string substitutedPartField;
        
        private string trackingNumberField;
        
        private string tripNumberField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string DFS {
            get {
                return this.DFSField;
            }
            set {
                this.DFSField = value;
                this.RaisePropertyChanged("DFS");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string binLocation {
            get {
                return this.binLocationField;
            }
            set {
                this.binLocationField = value;
                this.RaisePropertyChanged("binLocation");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string carrierCode {
            get {
                return this.carrierCodeField;
            }
            set {
                this.carrierCodeField = value;
                this.RaisePropertyChanged("carrierCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string carrierName {
            get {
                return this.carrierNameField;
            }
            set {
                this.carrierNameField = value;
                this.RaisePropertyChanged("carrierName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=4)]
        public System.Nullable<decimal> caseGrossWeight {
            get {
                return this.caseGrossWeightField;
            }
            set {
                this.caseGrossWeightField = value;
                this.RaisePropertyChanged("caseGrossWeight");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool caseGrossWeightSpecified {
            get {
                return this.caseGrossWeightFieldSpecified;
            }
            set {
                this.caseGrossWeightFieldSpecified = value;
                this.RaisePropertyChanged("caseGrossWeightSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=5)]
        public System.Nullable<decimal> caseHeight {
            get {
                return this.caseHeightField;
            }
            set {
                this.caseHeightField = value;
                this.RaisePropertyChanged("caseHeight");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool caseHeightSpecified {
            get {
                return this.caseHeightFieldSpecified;
            }
            set {
                this.caseHeightFieldSpecified = value;
                this.RaisePropertyChanged("caseHeightSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=6)]
        public System.Nullable<decimal> caseLength {
            get {
                return this.caseLengthField;
            }
            set {
                this.caseLengthField = value;
                this.RaisePropertyChanged("caseLength");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool caseLengthSpecified {
            get {
                return this.caseLengthFieldSpecified;
            }
            set {
                this.caseLengthFieldSpecified = value;
                this.RaisePropertyChanged("caseLengthSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=7)]
        public System.Nullable<decimal> caseNetWeight {
            get {
                return this.caseNetWeightField;
            }
            set {
                this.caseNetWeightField = value;
                this.RaisePropertyChanged("caseNetWeight");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool caseNetWeightSpecified {
            get {
                return this.caseNetWeightFieldSpecified;
            }
            set {
                this.caseNetWeightFieldSpecified = value;
                this.RaisePropertyChanged("caseNetWeightSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=8)]
        public string caseNumber {
            get {
                return this.caseNumberField;
            }
            set {
                this.caseNumberField = value;
                this.RaisePropertyChanged("caseNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=9)]
        public System.Nullable<decimal> caseVolume {
            get {
                return this.caseVolumeField;
            }
            set {
                this.caseVolumeField = value;
                this.RaisePropertyChanged("caseVolume");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool caseVolumeSpecified {
            get {
                return this.caseVolumeFieldSpecified;
            }
            set {
                this.caseVolumeFieldSpecified = value;
                this.RaisePropertyChanged("caseVolumeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=10)]
        public System.Nullable<decimal> caseWidth {
            get {
                return this.caseWidthField;
            }
            set {
                this.caseWidthField = value;
                this.RaisePropertyChanged("caseWidth");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool caseWidthSpecified {
            get {
                return this.caseWidthFieldSpecified;
            }
            set {
                this.caseWidthFieldSpecified = value;
                this.RaisePropertyChanged("caseWidthSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=11)]
        public string currency {
            get {
                return this.currencyField;
            }
            set {
                this.currencyField = value;
                this.RaisePropertyChanged("currency");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=12)]
        public string customerOrderCode {
            get {
                return this.customerOrderCodeField;
            }
            set {
                this.customerOrderCodeField = value;
                this.RaisePropertyChanged("customerOrderCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=13)]
        public int deliveredQty {
            get {
                return this.deliveredQtyField;
            }
            set {
                this.deliveredQtyField = value;
                this.RaisePropertyChanged("deliveredQty");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=14)]
        public System.Nullable<System.DateTime> deliveryDate {
            get {
                return this.deliveryDateField;
            }
            set {
                this.deliveryDateField = value;
                this.RaisePropertyChanged("deliveryDate");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deliveryDateSpecified {
            get {
                return this.deliveryDateFieldSpecified;
            }
            set {
                this.deliveryDateFieldSpecified = value;
                this.RaisePropertyChanged("deliveryDateSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=15)]
        public string directIndirect {
            get {
                return this.directIndirectField;
            }
            set {
                this.directIndirectField = value;
                this.RaisePropertyChanged("directIndirect");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=16)]
        public string dispatchingNote {
            get {
                return this.dispatchingNoteField;
            }
            set {
                this.dispatchingNoteField = value;
                this.RaisePropertyChanged("dispatchingNote");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=17)]
        public System.Nullable<System.DateTime> dispatchingNoteDate {
            get {
                return this.dispatchingNoteDateField;
            }
            set {
                this.dispatchingNoteDateField = value;
                this.RaisePropertyChanged("dispatchingNoteDate");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dispatchingNoteDateSpecified {
            get {
                return this.dispatchingNoteDateFieldSpecified;
            }
            set {
                this.dispatchingNoteDateFieldSpecified = value;
                this.RaisePropertyChanged("dispatchingNoteDateSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=18)]
        public System.Nullable<int> facingDepot {
            get {
                return this.facingDepotField;
            }
            set {
                this.facingDepotField = value;
                this.RaisePropertyChanged("facingDepot");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool facingDepotSpecified {
            get {
                return this.facingDepotFieldSpecified;
            }
            set {
                this.facingDepotFieldSpecified = value;
                this.RaisePropertyChanged("facingDepotSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=19)]
        public string facingDepotName {
            get {
                return this.facingDepotNameField;
            }
            set {
                this.facingDepotNameField = value;
                this.RaisePropertyChanged("facingDepotName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=20)]
        public System.Nullable<bool> hazardous {
            get {
                return this.hazardousField;
            }
            set {
                this.hazardousField = value;
                this.RaisePropertyChanged("hazardous");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hazardousSpecified {
            get {
                return this.hazardousFieldSpecified;
            }
            set {
                this.hazardousFieldSpecified = value;
                this.RaisePropertyChanged("hazardousSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=21)]
        public string incoterms {
            get {
                return this.incotermsField;
            }
            set {
                this.incotermsField = value;
                this.RaisePropertyChanged("incoterms");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=22)]
        public System.Nullable<int> linesOrdered {
            get {
                return this.linesOrderedField;
            }
            set {
                this.linesOrderedField = value;
                this.RaisePropertyChanged("linesOrdered");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool linesOrderedSpecified {
            get {
                return this.linesOrderedFieldSpecified;
            }
            set {
                this.linesOrderedFieldSpecified = value;
                this.RaisePropertyChanged("linesOrderedSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=23)]
        public string loadNumber {
            get {
                return this.loadNumberField;
            }
            set {
                this.loadNumberField = value;
                this.RaisePropertyChanged("loadNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=24)]
        public decimal netValue {
            get {
                return this.netValueField;
            }
            set {
                this.netValueField = value;
                this.RaisePropertyChanged("netValue");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=25)]
        public System.Nullable<System.DateTime> orderDate {
            get {
                return this.orderDateField;
            }
            set {
                this.orderDateField = value;
                this.RaisePropertyChanged("orderDate");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool orderDateSpecified {
            get {
                return this.orderDateFieldSpecified;
            }
            set {
                this.orderDateFieldSpecified = value;
                this.RaisePropertyChanged("orderDateSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=26)]
        public int orderLine {
            get {
                return this.orderLineField;
            }
            set {
                this.orderLineField = value;
                this.RaisePropertyChanged("orderLine");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=27)]
        public int orderNumber {
            get {
                return this.orderNumberField;
            }
            set {
                this.orderNumberField = value;
                this.RaisePropertyChanged("orderNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=28)]
        public int orderSubLine {
            get {
                return this.orderSubLineField;
            }
            set {
                this.orderSubLineField = value;
                this.RaisePropertyChanged("orderSubLine");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=29)]
        public int orderType {
            get {
                return this.orderTypeField;
            }
            set {
                this.orderTypeField = value;
                this.RaisePropertyChanged("orderType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=30)]
        public int orderedQty {
            get {
                return this.orderedQtyField;
            }
            set {
                this.orderedQtyField = value;
                this.RaisePropertyChanged("orderedQty");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=31)]
        public System.Nullable<int> packQty {
            get {
                return this.packQtyField;
            }
            set {
                this.packQtyField = value;
                this.RaisePropertyChanged("packQty");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool packQtySpecified {
            get {
                return this.packQtyFieldSpecified;
            }
            set {
                this.packQtyFieldSpecified = value;
                this.RaisePropertyChanged("packQtySpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=32)]
        public System.Nullable<bool> packSeparate {
            get {
                return this.packSeparateField;
            }
            set {
                this.packSeparateField = value;
                this.RaisePropertyChanged("packSeparate");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool packSeparateSpecified {
            get {
                return this.packSeparateFieldSpecified;
            }
            set {
                this.packSeparateFieldSpecified = value;
                this.RaisePropertyChanged("packSeparateSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=33)]
        public string part {
            get {
                return this.partField;
            }
            set {
                this.partField = value;
                this.RaisePropertyChanged("part");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=34)]
        public string partDescription {
            get {
                return this.partDescriptionField;
            }
            set {
                this.partDescriptionField = value;
                this.RaisePropertyChanged("partDescription");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=35)]
        public int retailCode {
            get {
                return this.retailCodeField;
            }
            set {
                this.retailCodeField = value;
                this.RaisePropertyChanged("retailCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=36)]
        public System.Nullable<System.DateTime> shippingDate {
            get {
                return this.shippingDateField;
            }
            set {
                this.shippingDateField = value;
                this.RaisePropertyChanged("shippingDate");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool shippingDateSpecified {
            get {
                return this.shippingDateFieldSpecified;
            }
            set {
                this.shippingDateFieldSpecified = value;
                this.RaisePropertyChanged("shippingDateSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=37)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=38)]
        public string shippingDepotName {
            get {
                return this.shippingDepotNameField;
            }
            set {
                this.shippingDepotNameField = value;
                this.RaisePropertyChanged("shippingDepotName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=39)]
        public string substitutedPart {
            get {
                return this.substitutedPartField;
            }
            set {
                this.substitutedPartField = value;
                this.RaisePropertyChanged("substitutedPart");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=40)]
        public string trackingNumber {
            get {
                return this.trackingNumberField;
            }
            set {
                this.trackingNumberField = value;
                this.RaisePropertyChanged("trackingNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=41)]
        public string tripNumber {
            get {
                return this.tripNumberField;
            }
            set {
                this.tripNumberField = value;
                this.RaisePropertyChanged("tripNumber");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:shipmentDetailsInquiry")]
    public partial class getTrackingDetailsType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string customerPrefixField;
        
        private string customerCodeField;
        
        private string trackingNumberField;
        
        private string carrierCodeField;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string trackingNumber {
            get {
                return this.trackingNumberField;
            }
            set {
                this.trackingNumberField = value;
                this.RaisePropertyChanged("trackingNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string carrierCode {
            get {
                return this.carrierCodeField;
            }
            set {
                this.carrierCodeField = value;
                this.RaisePropertyChanged("carrierCode");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:shipmentDetailsInquiry")]
    public partial class getTrackingDetailsResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private codeDescription returnCodeField;
        
        private trackingDetailsType trackingDetailField;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public trackingDetailsType trackingDetail {
            get {
                return this.trackingDetailField;
            }
            set {
                this.trackingDetailField = value;
                this.RaisePropertyChanged("trackingDetail");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:shipmentDetailsInquiry")]
    public partial class trackingDetailsType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string carrierCodeField;
        
        private string carrierNameField;
        
        private string destinationField;
        
        private System.Nullable<System.DateTime> expectedDeliveryDateField;
        
        private bool expectedDeliveryDateFieldSpecified;
        
        private System.Nullable<System.DateTime> lastScanDateField;
        
        private bool lastScanDateFieldSpecified;
        
        private string lastScanLocationField;
        
        private System.Nullable<System.DateTime> shipDateField;
        
        private bool shipDateFieldSpecified;
        
        private string statusField;
        
        private string trackingNumberField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string carrierCode {
            get {
                return this.carrierCodeField;
            }
            set {
                this.carrierCodeField = value;
                this.RaisePropertyChanged("carrierCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string carrierName {
            get {
                return this.carrierNameField;
            }
            set {
                this.carrierNameField = value;
                this.RaisePropertyChanged("carrierName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string destination {
            get {
                return this.destinationField;
            }
            set {
                this.destinationField = value;
                this.RaisePropertyChanged("destination");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=3)]
        public System.Nullable<System.DateTime> expectedDeliveryDate {
            get {
                return this.expectedDeliveryDateField;
            }
            set {
                this.expectedDeliveryDateField = value;
                this.RaisePropertyChanged("expectedDeliveryDate");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool expectedDeliveryDateSpecified {
            get {
                return this.expectedDeliveryDateFieldSpecified;
            }
            set {
                this.expectedDeliveryDateFieldSpecified = value;
                this.RaisePropertyChanged("expectedDeliveryDateSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=4)]
        public System.Nullable<System.DateTime> lastScanDate {
            get {
                return this.lastScanDateField;
            }
            set {
                this.lastScanDateField = value;
                this.RaisePropertyChanged("lastScanDate");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lastScanDateSpecified {
            get {
                return this.lastScanDateFieldSpecified;
            }
            set {
                this.lastScanDateFieldSpecified = value;
                this.RaisePropertyChanged("lastScanDateSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public string lastScanLocation {
            get {
                return this.lastScanLocationField;
            }
            set {
                this.lastScanLocationField = value;
                this.RaisePropertyChanged("lastScanLocation");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=6)]
        public System.Nullable<System.DateTime> shipDate {
            get {
                return this.shipDateField;
            }
            set {
                this.shipDateField = value;
                this.RaisePropertyChanged("shipDate");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool shipDateSpecified {
            get {
                return this.shipDateFieldSpecified;
            }
            set {
                this.shipDateFieldSpecified = value;
                this.RaisePropertyChanged("shipDateSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=7)]
        public string status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
                this.RaisePropertyChanged("status");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=8)]
        public string trackingNumber {
            get {
                return this.trackingNumberField;
            }
            set {
                this.trackingNumberField = value;
                this.RaisePropertyChanged("trackingNumber");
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
