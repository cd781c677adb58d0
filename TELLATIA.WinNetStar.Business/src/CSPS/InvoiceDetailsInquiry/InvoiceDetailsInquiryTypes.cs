namespace TELLATIA.WinNetStar.Business.CSPS.InvoiceDetailsInquiry {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getInvoiceListRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:invoiceDetailsInquiry")]
        public string userId;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:invoiceDetailsInquiry")]
        public string source;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:ws.cnhi.com:invoiceDetailsInquiry", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.InvoiceDetailsInquiry.getInvoiceListType getInvoiceList;
        
        public getInvoiceListRequest() {
        }
        
        public getInvoiceListRequest(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.InvoiceDetailsInquiry.getInvoiceListType getInvoiceList) {
            this.userId = userId;
            this.source = source;
            this.getInvoiceList = getInvoiceList;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getInvoiceListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getInvoiceListResponse", Namespace="urn:ws.cnhi.com:invoiceDetailsInquiry", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.InvoiceDetailsInquiry.getInvoiceListResponseType getInvoiceListResponse1;
        
        public getInvoiceListResponse() {
        }
        
        public getInvoiceListResponse(TELLATIA.WinNetStar.Business.CSPS.InvoiceDetailsInquiry.getInvoiceListResponseType getInvoiceListResponse1) {
            this.getInvoiceListResponse1 = getInvoiceListResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getInvoiceLinesRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:invoiceDetailsInquiry")]
        public string userId;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:invoiceDetailsInquiry")]
        public string source;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:ws.cnhi.com:invoiceDetailsInquiry", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.InvoiceDetailsInquiry.getInvoiceLinesType getInvoiceLines;
        
        public getInvoiceLinesRequest() {
        }
        
        public getInvoiceLinesRequest(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.InvoiceDetailsInquiry.getInvoiceLinesType getInvoiceLines) {
            this.userId = userId;
            this.source = source;
            this.getInvoiceLines = getInvoiceLines;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getInvoiceLinesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getInvoiceLinesResponse", Namespace="urn:ws.cnhi.com:invoiceDetailsInquiry", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.InvoiceDetailsInquiry.getInvoiceLinesResponseType getInvoiceLinesResponse1;
        
        public getInvoiceLinesResponse() {
        }
        
        public getInvoiceLinesResponse(TELLATIA.WinNetStar.Business.CSPS.InvoiceDetailsInquiry.getInvoiceLinesResponseType getInvoiceLinesResponse1) {
            this.getInvoiceLinesResponse1 = getInvoiceLinesResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getInvoiceDetailsRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:invoiceDetailsInquiry")]
        public string userId;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:invoiceDetailsInquiry")]
        public string source;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:ws.cnhi.com:invoiceDetailsInquiry", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.InvoiceDetailsInquiry.getInvoiceDetailsType getInvoiceDetails;
        
        public getInvoiceDetailsRequest() {
        }
        
        public getInvoiceDetailsRequest(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.InvoiceDetailsInquiry.getInvoiceDetailsType getInvoiceDetails) {
            this.userId = userId;
            this.source = source;
            this.getInvoiceDetails = getInvoiceDetails;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getInvoiceDetailsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getInvoiceDetailsResponse", Namespace="urn:ws.cnhi.com:invoiceDetailsInquiry", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.InvoiceDetailsInquiry.getInvoiceDetailsResponseType getInvoiceDetailsResponse1;
        
        public getInvoiceDetailsResponse() {
        }
        
        public getInvoiceDetailsResponse(TELLATIA.WinNetStar.Business.CSPS.InvoiceDetailsInquiry.getInvoiceDetailsResponseType getInvoiceDetailsResponse1) {
            this.getInvoiceDetailsResponse1 = getInvoiceDetailsResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class InvoiceDetailsInquiryClient : System.ServiceModel.ClientBase<TELLATIA.WinNetStar.Business.CSPS.InvoiceDetailsInquiry.InvoiceDetailsInquiry>, TELLATIA.WinNetStar.Business.CSPS.InvoiceDetailsInquiry.InvoiceDetailsInquiry {
        
        public InvoiceDetailsInquiryClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TELLATIA.WinNetStar.Business.CSPS.InvoiceDetailsInquiry.getInvoiceListResponse TELLATIA.WinNetStar.Business.CSPS.InvoiceDetailsInquiry.InvoiceDetailsInquiry.getInvoiceList(TELLATIA.WinNetStar.Business.CSPS.InvoiceDetailsInquiry.getInvoiceListRequest request) {
            return base.Channel.getInvoiceList(request);
        }
        
        public TELLATIA.WinNetStar.Business.CSPS.InvoiceDetailsInquiry.getInvoiceListResponseType getInvoiceList(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.InvoiceDetailsInquiry.getInvoiceListType getInvoiceList1) {
            TELLATIA.WinNetStar.Business.CSPS.InvoiceDetailsInquiry.getInvoiceListRequest inValue = new TELLATIA.WinNetStar.Business.CSPS.InvoiceDetailsInquiry.getInvoiceListRequest();
            inValue.userId = userId;
            inValue.source = source;
            inValue.getInvoiceList = getInvoiceList1;
            TELLATIA.WinNetStar.Business.CSPS.InvoiceDetailsInquiry.getInvoiceListResponse retVal = ((TELLATIA.WinNetStar.Business.CSPS.InvoiceDetailsInquiry.InvoiceDetailsInquiry)(this)).getInvoiceList(inValue);
            return retVal.getInvoiceListResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TELLATIA.WinNetStar.Business.CSPS.InvoiceDetailsInquiry.getInvoiceLinesResponse TELLATIA.WinNetStar.Business.CSPS.InvoiceDetailsInquiry.InvoiceDetailsInquiry.getInvoiceLines(TELLATIA.WinNetStar.Business.CSPS.InvoiceDetailsInquiry.getInvoiceLinesRequest request) {
            return base.Channel.getInvoiceLines(request);
        }
        
        public TELLATIA.WinNetStar.Business.CSPS.InvoiceDetailsInquiry.getInvoiceLinesResponseType getInvoiceLines(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.InvoiceDetailsInquiry.getInvoiceLinesType getInvoiceLines1) {
            TELLATIA.WinNetStar.Business.CSPS.InvoiceDetailsInquiry.getInvoiceLinesRequest inValue = new TELLATIA.WinNetStar.Business.CSPS.InvoiceDetailsInquiry.getInvoiceLinesRequest();
            inValue.userId = userId;
            inValue.source = source;
            inValue.getInvoiceLines = getInvoiceLines1;
            TELLATIA.WinNetStar.Business.CSPS.InvoiceDetailsInquiry.getInvoiceLinesResponse retVal = ((TELLATIA.WinNetStar.Business.CSPS.InvoiceDetailsInquiry.InvoiceDetailsInquiry)(this)).getInvoiceLines(inValue);
            return retVal.getInvoiceLinesResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TELLATIA.WinNetStar.Business.CSPS.InvoiceDetailsInquiry.getInvoiceDetailsResponse TELLATIA.WinNetStar.Business.CSPS.InvoiceDetailsInquiry.InvoiceDetailsInquiry.getInvoiceDetails(TELLATIA.WinNetStar.Business.CSPS.InvoiceDetailsInquiry.getInvoiceDetailsRequest request) {
            return base.Channel.getInvoiceDetails(request);
        }
        
        public TELLATIA.WinNetStar.Business.CSPS.InvoiceDetailsInquiry.getInvoiceDetailsResponseType getInvoiceDetails(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.InvoiceDetailsInquiry.getInvoiceDetailsType getInvoiceDetails1) {
            TELLATIA.WinNetStar.Business.CSPS.InvoiceDetailsInquiry.getInvoiceDetailsRequest inValue = new TELLATIA.WinNetStar.Business.CSPS.InvoiceDetailsInquiry.getInvoiceDetailsRequest();
            inValue.userId = userId;
            inValue.source = source;
            inValue.getInvoiceDetails = getInvoiceDetails1;
            TELLATIA.WinNetStar.Business.CSPS.InvoiceDetailsInquiry.getInvoiceDetailsResponse retVal = ((TELLATIA.WinNetStar.Business.CSPS.InvoiceDetailsInquiry.InvoiceDetailsInquiry)(this)).getInvoiceDetails(inValue);
            return retVal.getInvoiceDetailsResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:invoiceDetailsInquiry")]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:invoiceDetailsInquiry")]
    public partial class getInvoiceListType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string customerCodeField;
        
        private string customerPrefixField;
        
        private string documentTypeField;
        
        private System.Nullable<System.DateTime> invoiceDateFromField;
        
        private bool invoiceDateFromFieldSpecified;
        
        private System.Nullable<System.DateTime> invoiceDateToField;
        
        private bool invoiceDateToFieldSpecified;
        
        private string invoiceNumberFromField;
        
        private string invoiceNumberToField;
        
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
        public string documentType {
            get {
                return this.documentTypeField;
            }
            set {
                this.documentTypeField = value;
                this.RaisePropertyChanged("documentType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=3)]
        public System.Nullable<System.DateTime> invoiceDateFrom {
            get {
                return this.invoiceDateFromField;
            }
            set {
                this.invoiceDateFromField = value;
                this.RaisePropertyChanged("invoiceDateFrom");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool invoiceDateFromSpecified {
            get {
                return this.invoiceDateFromFieldSpecified;
            }
            set {
                this.invoiceDateFromFieldSpecified = value;
                this.RaisePropertyChanged("invoiceDateFromSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=4)]
        public System.Nullable<System.DateTime> invoiceDateTo {
            get {
                return this.invoiceDateToField;
            }
            set {
                this.invoiceDateToField = value;
                this.RaisePropertyChanged("invoiceDateTo");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool invoiceDateToSpecified {
            get {
                return this.invoiceDateToFieldSpecified;
            }
            set {
                this.invoiceDateToFieldSpecified = value;
                this.RaisePropertyChanged("invoiceDateToSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public string invoiceNumberFrom {
            get {
                return this.invoiceNumberFromField;
            }
            set {
                this.invoiceNumberFromField = value;
                this.RaisePropertyChanged("invoiceNumberFrom");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
        public string invoiceNumberTo {
            get {
                return this.invoiceNumberToField;
            }
            set {
                this.invoiceNumberToField = value;
                this.RaisePropertyChanged("invoiceNumberTo");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:invoiceDetailsInquiry")]
    public partial class getInvoiceListResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private codeDescription returnCodeField;
        
        private getInvoiceListResponseTypeInvoice[] invoiceNumberListField;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute("invoiceNumberList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public getInvoiceListResponseTypeInvoice[] invoiceNumberList {
            get {
                return this.invoiceNumberListField;
            }
            set {
                this.invoiceNumberListField = value;
                this.RaisePropertyChanged("invoiceNumberList");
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:ws.cnhi.com:invoiceDetailsInquiry")]
    public partial class getInvoiceListResponseTypeInvoice : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string invoiceNumberField;
        
        private string invoiceYearField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string invoiceNumber {
            get {
                return this.invoiceNumberField;
            }
            set {
                this.invoiceNumberField = value;
                this.RaisePropertyChanged("invoiceNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string invoiceYear {
            get {
                return this.invoiceYearField;
            }
            set {
                this.invoiceYearField = value;
                this.RaisePropertyChanged("invoiceYear");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:invoiceDetailsInquiry")]
    public partial class getInvoiceLinesType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string customerCodeField;
        
        private string customerPrefixField;
        
        private string invoiceNumberField;
        
        private string invoiceYearField;
        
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
        public string invoiceNumber {
            get {
                return this.invoiceNumberField;
            }
            set {
                this.invoiceNumberField = value;
                this.RaisePropertyChanged("invoiceNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string invoiceYear {
            get {
                return this.invoiceYearField;
            }
            set {
                this.invoiceYearField = value;
                this.RaisePropertyChanged("invoiceYear");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:invoiceDetailsInquiry")]
    public partial class getInvoiceLinesResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private codeDescription returnCodeField;
        
        private invoiceLineType[] invoiceLineListField;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute("invoiceLineList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public invoiceLineType[] invoiceLineList {
            get {
                return this.invoiceLineListField;
            }
            set {
                this.invoiceLineListField = value;
                this.RaisePropertyChanged("invoiceLineList");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:invoiceDetailsInquiry")]
    public partial class invoiceLineType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string DFSField;
        
        private string billToField;
        
        private string carrierField;
        
        private string carrierCodeField;
        
        private string caseNumberField;
        
        private System.Nullable<int> claimIDField;
        
        private bool claimIDFieldSpecified;
        
        private System.Nullable<int> claimNumberField;
        
        private bool claimNumberFieldSpecified;
        
        private string claimReasonField;
        
        private string claimReasonCodeField;
        
        private string countryOfOriginField;
        
        private string currencyField;
        
        private System.Nullable<int> customerClaimNumberField;
        
        private bool customerClaimNumberFieldSpecified;
        
        private string customerCodeField;
        
        private string customerOrderCodeField;
        
        private string customerPrefixField;
        
        private string customsCodeField;
        
        private string dispatchingNoteField;
        
        private System.Nullable<System.DateTime> dispatchingNoteDateField;
        
        private bool dispatchingNoteDateFieldSpecified;
        
        private string documentTypeField;
        
        private string financingField;
        
        private string incotermsField;
        
        private string incotermsCodeField;
        
        private System.DateTime invoiceDateField;
        
        private string invoiceNumberField;
        
        private string invoiceYearField;
        
        private System.Nullable<bool> manualPriceField;
        
        private bool manualPriceFieldSpecified;
        
        private string meansOfTransportField;
        
        private System.Nullable<System.DateTime> orderDateField;
        
        private bool orderDateFieldSpecified;
        
        private System.Nullable<int> orderLineField;
        
        private bool orderLineFieldSpecified;
        
        private System.Nullable<int> orderNumberField;
        
        private bool orderNumberFieldSpecified;
        
        private System.Nullable<int> orderTypeField;
        
        private bool orderTypeFieldSpecified;
        
        private System.Nullable<int> orderedQuantityField;
        
        private bool orderedQuantityFieldSpecified;
        
        private string partField;
        
        private string partDescriptionField;
        
        private string partDescriptionExtField;
        
        private string paymentTermField;
        
        private string paymentTermCodeField;
        
        private System.Nullable<int> pkgQtyField;
        
        private bool pkgQtyFieldSpecified;
        
        private int quantityField;
        
        private int retailCodeField;
        
        private string sapCCField;
        
        private string sapCCDescriptionField;
        
        private string shipToField;
        
        private System.Nullable<int> shippingDepotField;
        
        private bool shippingDepotFieldSpecified;
        
        private string shippingDepotNameField;
        
        private string soldToField;
        
        private System.Nullable<int> subLineNumberField;
        
        private bool subLineNumberFieldSpecified;
        
        private string substitutedPartField;
        
        private decimal unitListPriceField;
        
        private System.Nullable<decimal> unitNetWeightField;
        
        private bool unitNetWeightFieldSpecified;
        
        private string vatNumberField;
        
        private string vendorField;
        
        private string vendorCodeField;
        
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
        public string billTo {
            get {
                return this.billToField;
            }
            set {
                this.billToField = value;
                this.RaisePropertyChanged("billTo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string carrier {
            get {
                return this.carrierField;
            }
            set {
                this.carrierField = value;
                this.RaisePropertyChanged("carrier");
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public string caseNumber {
            get {
                return this.caseNumberField;
            }
            set {
                this.caseNumberField = value;
                this.RaisePropertyChanged("caseNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=5)]
        public System.Nullable<int> claimID {
            get {
                return this.claimIDField;
            }
            set {
                this.claimIDField = value;
                this.RaisePropertyChanged("claimID");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool claimIDSpecified {
            get {
                return this.claimIDFieldSpecified;
            }
            set {
                this.claimIDFieldSpecified = value;
                this.RaisePropertyChanged("claimIDSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=6)]
        public System.Nullable<int> claimNumber {
            get {
                return this.claimNumberField;
            }
            set {
                this.claimNumberField = value;
                this.RaisePropertyChanged("claimNumber");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool claimNumberSpecified {
            get {
                return this.claimNumberFieldSpecified;
            }
            set {
                this.claimNumberFieldSpecified = value;
                this.RaisePropertyChanged("claimNumberSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=7)]
        public string claimReason {
            get {
                return this.claimReasonField;
            }
            set {
                this.claimReasonField = value;
                this.RaisePropertyChanged("claimReason");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=8)]
        public string claimReasonCode {
            get {
                return this.claimReasonCodeField;
            }
            set {
                this.claimReasonCodeField = value;
                this.RaisePropertyChanged("claimReasonCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=9)]
        public string countryOfOrigin {
            get {
                return this.countryOfOriginField;
            }
            set {
                this.countryOfOriginField = value;
                this.RaisePropertyChanged("countryOfOrigin");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=10)]
        public string currency {
            get {
                return this.currencyField;
            }
            set {
                this.currencyField = value;
                this.RaisePropertyChanged("currency");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=11)]
        public System.Nullable<int> customerClaimNumber {
            get {
                return this.customerClaimNumberField;
            }
            set {
                this.customerClaimNumberField = value;
                this.RaisePropertyChanged("customerClaimNumber");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool customerClaimNumberSpecified {
            get {
                return this.customerClaimNumberFieldSpecified;
            }
            set {
                this.customerClaimNumberFieldSpecified = value;
                this.RaisePropertyChanged("customerClaimNumberSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=12)]
        public string customerCode {
            get {
                return this.customerCodeField;
            }
            set {
                this.customerCodeField = value;
                this.RaisePropertyChanged("customerCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=13)]
        public string customerOrderCode {
            get {
                return this.customerOrderCodeField;
            }
            set {
                this.customerOrderCodeField = value;
                this.RaisePropertyChanged("customerOrderCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=14)]
        public string customerPrefix {
            get {
                return this.customerPrefixField;
            }
            set {
                this.customerPrefixField = value;
                this.RaisePropertyChanged("customerPrefix");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=15)]
        public string customsCode {
            get {
                return this.customsCodeField;
            }
            set {
                this.customsCodeField = value;
                this.RaisePropertyChanged("customsCode");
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=18)]
        public string documentType {
            get {
                return this.documentTypeField;
            }
            set {
                this.documentTypeField = value;
                this.RaisePropertyChanged("documentType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=19)]
        public string financing {
            get {
                return this.financingField;
            }
            set {
                this.financingField = value;
                this.RaisePropertyChanged("financing");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=20)]
        public string incoterms {
            get {
                return this.incotermsField;
            }
            set {
                this.incotermsField = value;
                this.RaisePropertyChanged("incoterms");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=21)]
        public string incotermsCode {
            get {
                return this.incotermsCodeField;
            }
            set {
                this.incotermsCodeField = value;
                this.RaisePropertyChanged("incotermsCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=22)]
        public System.DateTime invoiceDate {
            get {
                return this.invoiceDateField;
            }
            set {
                this.invoiceDateField = value;
                this.RaisePropertyChanged("invoiceDate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=23)]
        public string invoiceNumber {
            get {
                return this.invoiceNumberField;
            }
            set {
                this.invoiceNumberField = value;
                this.RaisePropertyChanged("invoiceNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=24)]
        public string invoiceYear {
            get {
                return this.invoiceYearField;
            }
            set {
                this.invoiceYearField = value;
                this.RaisePropertyChanged("invoiceYear");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=25)]
        public System.Nullable<bool> manualPrice {
            get {
                return this.manualPriceField;
            }
            set {
                this.manualPriceField = value;
                this.RaisePropertyChanged("manualPrice");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool manualPriceSpecified {
            get {
                return this.manualPriceFieldSpecified;
            }
            set {
                this.manualPriceFieldSpecified = value;
                this.RaisePropertyChanged("manualPriceSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=26)]
        public string meansOfTransport {
            get {
                return this.meansOfTransportField;
            }
            set {
                this.meansOfTransportField = value;
                this.RaisePropertyChanged("meansOfTransport");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=27)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=28)]
        public System.Nullable<int> orderLine {
            get {
                return this.orderLineField;
            }
            set {
                this.orderLineField = value;
                this.RaisePropertyChanged("orderLine");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool orderLineSpecified {
            get {
                return this.orderLineFieldSpecified;
            }
            set {
                this.orderLineFieldSpecified = value;
                this.RaisePropertyChanged("orderLineSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=29)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=30)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=31)]
        public System.Nullable<int> orderedQuantity {
            get {
                return this.orderedQuantityField;
            }
            set {
                this.orderedQuantityField = value;
                this.RaisePropertyChanged("orderedQuantity");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool orderedQuantitySpecified {
            get {
                return this.orderedQuantityFieldSpecified;
            }
            set {
                this.orderedQuantityFieldSpecified = value;
                this.RaisePropertyChanged("orderedQuantitySpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=32)]
        public string part {
            get {
                return this.partField;
            }
            set {
                this.partField = value;
                this.RaisePropertyChanged("part");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=33)]
        public string partDescription {
            get {
                return this.partDescriptionField;
            }
            set {
                this.partDescriptionField = value;
                this.RaisePropertyChanged("partDescription");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=34)]
        public string partDescriptionExt {
            get {
                return this.partDescriptionExtField;
            }
            set {
                this.partDescriptionExtField = value;
                this.RaisePropertyChanged("partDescriptionExt");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=35)]
        public string paymentTerm {
            get {
                return this.paymentTermField;
            }
            set {
                this.paymentTermField = value;
                this.RaisePropertyChanged("paymentTerm");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=36)]
        public string paymentTermCode {
            get {
                return this.paymentTermCodeField;
            }
            set {
                this.paymentTermCodeField = value;
                this.RaisePropertyChanged("paymentTermCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=37)]
        public System.Nullable<int> pkgQty {
            get {
                return this.pkgQtyField;
            }
            set {
                this.pkgQtyField = value;
                this.RaisePropertyChanged("pkgQty");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pkgQtySpecified {
            get {
                return this.pkgQtyFieldSpecified;
            }
            set {
                this.pkgQtyFieldSpecified = value;
                this.RaisePropertyChanged("pkgQtySpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=38)]
        public int quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
                this.RaisePropertyChanged("quantity");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=39)]
        public int retailCode {
            get {
                return this.retailCodeField;
            }
            set {
                this.retailCodeField = value;
                this.RaisePropertyChanged("retailCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=40)]
        public string sapCC {
            get {
                return this.sapCCField;
            }
            set {
                this.sapCCField = value;
                this.RaisePropertyChanged("sapCC");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=41)]
        public string sapCCDescription {
            get {
                return this.sapCCDescriptionField;
            }
            set {
                this.sapCCDescriptionField = value;
                this.RaisePropertyChanged("sapCCDescription");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=42)]
        public string shipTo {
            get {
                return this.shipToField;
            }
            set {
                this.shipToField = value;
                this.RaisePropertyChanged("shipTo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=43)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=44)]
        public string shippingDepotName {
            get {
                return this.shippingDepotNameField;
            }
            set {
                this.shippingDepotNameField = value;
                this.RaisePropertyChanged("shippingDepotName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=45)]
        public string soldTo {
            get {
                return this.soldToField;
            }
            set {
                this.soldToField = value;
                this.RaisePropertyChanged("soldTo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=46)]
        public System.Nullable<int> subLineNumber {
            get {
                return this.subLineNumberField;
            }
            set {
                this.subLineNumberField = value;
                this.RaisePropertyChanged("subLineNumber");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool subLineNumberSpecified {
            get {
                return this.subLineNumberFieldSpecified;
            }
            set {
                this.subLineNumberFieldSpecified = value;
                this.RaisePropertyChanged("subLineNumberSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=47)]
        public string substitutedPart {
            get {
                return this.substitutedPartField;
            }
            set {
                this.substitutedPartField = value;
                this.RaisePropertyChanged("substitutedPart");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=48)]
        public decimal unitListPrice {
            get {
                return this.unitListPriceField;
            }
            set {
                this.unitListPriceField = value;
                this.RaisePropertyChanged("unitListPrice");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=49)]
        public System.Nullable<decimal> unitNetWeight {
            get {
                return this.unitNetWeightField;
            }
            set {
                this.unitNetWeightField = value;
                this.RaisePropertyChanged("unitNetWeight");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool unitNetWeightSpecified {
            get {
                return this.unitNetWeightFieldSpecified;
            }
            set {
                this.unitNetWeightFieldSpecified = value;
                this.RaisePropertyChanged("unitNetWeightSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=50)]
        public string vatNumber {
            get {
                return this.vatNumberField;
            }
            set {
                this.vatNumberField = value;
                this.RaisePropertyChanged("vatNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=51)]
        public string vendor {
            get {
                return this.vendorField;
            }
            set {
                this.vendorField = value;
                this.RaisePropertyChanged("vendor");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=52)]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:invoiceDetailsInquiry")]
    public partial class getInvoiceDetailsType : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:invoiceDetailsInquiry")]
    public partial class getInvoiceDetailsResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
