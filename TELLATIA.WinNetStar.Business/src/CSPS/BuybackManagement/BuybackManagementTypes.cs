namespace TELLATIA.WinNetStar.Business.CSPS.BuybackManagement {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getBuybackDetailsRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:buybackManagement")]
        public string userId;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:buybackManagement")]
        public string source;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:ws.cnhi.com:buybackManagement", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.getBuybackDetailsType getBuybackDetails;
        
        public getBuybackDetailsRequest() {
        }
        
        public getBuybackDetailsRequest(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.getBuybackDetailsType getBuybackDetails) {
            this.userId = userId;
            this.source = source;
            this.getBuybackDetails = getBuybackDetails;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getBuybackDetailsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getBuybackDetailsResponse", Namespace="urn:ws.cnhi.com:buybackManagement", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.getBuybackDetailsResponseType getBuybackDetailsResponse1;
        
        public getBuybackDetailsResponse() {
        }
        
        public getBuybackDetailsResponse(TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.getBuybackDetailsResponseType getBuybackDetailsResponse1) {
            this.getBuybackDetailsResponse1 = getBuybackDetailsResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class verifyBuybackRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:buybackManagement")]
        public string userId;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:buybackManagement")]
        public string source;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:ws.cnhi.com:buybackManagement", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.verifyBuybackType verifyBuyback;
        
        public verifyBuybackRequest() {
        }
        
        public verifyBuybackRequest(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.verifyBuybackType verifyBuyback) {
            this.userId = userId;
            this.source = source;
            this.verifyBuyback = verifyBuyback;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class verifyBuybackResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="verifyBuybackResponse", Namespace="urn:ws.cnhi.com:buybackManagement", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.verifyBuybackResponseType verifyBuybackResponse1;
        
        public verifyBuybackResponse() {
        }
        
        public verifyBuybackResponse(TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.verifyBuybackResponseType verifyBuybackResponse1) {
            this.verifyBuybackResponse1 = verifyBuybackResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class confirmBuybackRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:buybackManagement")]
        public string userId;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:buybackManagement")]
        public string source;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:ws.cnhi.com:buybackManagement", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.confirmBuybackType confirmBuyback;
        
        public confirmBuybackRequest() {
        }
        
        public confirmBuybackRequest(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.confirmBuybackType confirmBuyback) {
            this.userId = userId;
            this.source = source;
            this.confirmBuyback = confirmBuyback;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class confirmBuybackResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="confirmBuybackResponse", Namespace="urn:ws.cnhi.com:buybackManagement", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.codeDescription confirmBuybackResponse1;
        
        public confirmBuybackResponse() {
        }
        
        public confirmBuybackResponse(TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.codeDescription confirmBuybackResponse1) {
            this.confirmBuybackResponse1 = confirmBuybackResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class cancelBuybackRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:buybackManagement")]
        public string userId;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:buybackManagement")]
        public string source;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:ws.cnhi.com:buybackManagement", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.cancelBuybackType cancelBuyback;
        
        public cancelBuybackRequest() {
        }
        
        public cancelBuybackRequest(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.cancelBuybackType cancelBuyback) {
            this.userId = userId;
            this.source = source;
            this.cancelBuyback = cancelBuyback;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class cancelBuybackResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="cancelBuybackResponse", Namespace="urn:ws.cnhi.com:buybackManagement", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.codeDescription cancelBuybackResponse1;
        
        public cancelBuybackResponse() {
        }
        
        public cancelBuybackResponse(TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.codeDescription cancelBuybackResponse1) {
            this.cancelBuybackResponse1 = cancelBuybackResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class BuybackManagementClient : System.ServiceModel.ClientBase<TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.BuybackManagement>, TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.BuybackManagement {
        
        public BuybackManagementClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.getBuybackDetailsResponse TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.BuybackManagement.getBuybackDetails(TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.getBuybackDetailsRequest request) {
            return base.Channel.getBuybackDetails(request);
        }
        
        public TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.getBuybackDetailsResponseType getBuybackDetails(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.getBuybackDetailsType getBuybackDetails1) {
            TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.getBuybackDetailsRequest inValue = new TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.getBuybackDetailsRequest();
            inValue.userId = userId;
            inValue.source = source;
            inValue.getBuybackDetails = getBuybackDetails1;
            TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.getBuybackDetailsResponse retVal = ((TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.BuybackManagement)(this)).getBuybackDetails(inValue);
            return retVal.getBuybackDetailsResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.verifyBuybackResponse TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.BuybackManagement.verifyBuyback(TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.verifyBuybackRequest request) {
            return base.Channel.verifyBuyback(request);
        }
        
        public TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.verifyBuybackResponseType verifyBuyback(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.verifyBuybackType verifyBuyback1) {
            TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.verifyBuybackRequest inValue = new TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.verifyBuybackRequest();
            inValue.userId = userId;
            inValue.source = source;
            inValue.verifyBuyback = verifyBuyback1;
            TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.verifyBuybackResponse retVal = ((TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.BuybackManagement)(this)).verifyBuyback(inValue);
            return retVal.verifyBuybackResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.confirmBuybackResponse TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.BuybackManagement.confirmBuyback(TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.confirmBuybackRequest request) {
            return base.Channel.confirmBuyback(request);
        }
        
        public TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.codeDescription confirmBuyback(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.confirmBuybackType confirmBuyback1) {
            TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.confirmBuybackRequest inValue = new TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.confirmBuybackRequest();
            inValue.userId = userId;
            inValue.source = source;
            inValue.confirmBuyback = confirmBuyback1;
            TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.confirmBuybackResponse retVal = ((TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.BuybackManagement)(this)).confirmBuyback(inValue);
            return retVal.confirmBuybackResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.cancelBuybackResponse TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.BuybackManagement.cancelBuyback(TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.cancelBuybackRequest request) {
            return base.Channel.cancelBuyback(request);
        }
        
        public TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.codeDescription cancelBuyback(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.cancelBuybackType cancelBuyback1) {
            TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.cancelBuybackRequest inValue = new TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.cancelBuybackRequest();
            inValue.userId = userId;
            inValue.source = source;
            inValue.cancelBuyback = cancelBuyback1;
            TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.cancelBuybackResponse retVal = ((TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.BuybackManagement)(this)).cancelBuyback(inValue);
            return retVal.cancelBuybackResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:buybackManagement")]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:buybackManagement")]
    public partial class getBuybackDetailsType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string customerPrefixField;
        
        private string customerCodeField;
        
        private System.Nullable<int> bbNumberField;
        
        private bool bbNumberFieldSpecified;
        
        private System.Nullable<System.DateTime> bbDateFromField;
        
        private bool bbDateFromFieldSpecified;
        
        private System.Nullable<System.DateTime> bbDateToField;
        
        private bool bbDateToFieldSpecified;
        
        private System.Nullable<bool> bbSimulationField;
        
        private bool bbSimulationFieldSpecified;
        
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
        public System.Nullable<int> bbNumber {
            get {
                return this.bbNumberField;
            }
            set {
                this.bbNumberField = value;
                this.RaisePropertyChanged("bbNumber");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool bbNumberSpecified {
            get {
                return this.bbNumberFieldSpecified;
            }
            set {
                this.bbNumberFieldSpecified = value;
                this.RaisePropertyChanged("bbNumberSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=3)]
        public System.Nullable<System.DateTime> bbDateFrom {
            get {
                return this.bbDateFromField;
            }
            set {
                this.bbDateFromField = value;
                this.RaisePropertyChanged("bbDateFrom");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool bbDateFromSpecified {
            get {
                return this.bbDateFromFieldSpecified;
            }
            set {
                this.bbDateFromFieldSpecified = value;
                this.RaisePropertyChanged("bbDateFromSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=4)]
        public System.Nullable<System.DateTime> bbDateTo {
            get {
                return this.bbDateToField;
            }
            set {
                this.bbDateToField = value;
                this.RaisePropertyChanged("bbDateTo");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool bbDateToSpecified {
            get {
                return this.bbDateToFieldSpecified;
            }
            set {
                this.bbDateToFieldSpecified = value;
                this.RaisePropertyChanged("bbDateToSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=5)]
        public System.Nullable<bool> bbSimulation {
            get {
                return this.bbSimulationField;
            }
            set {
                this.bbSimulationField = value;
                this.RaisePropertyChanged("bbSimulation");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool bbSimulationSpecified {
            get {
                return this.bbSimulationFieldSpecified;
            }
            set {
                this.bbSimulationFieldSpecified = value;
                this.RaisePropertyChanged("bbSimulationSpecified");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:buybackManagement")]
    public partial class getBuybackDetailsResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private codeDescription returnCodeField;
        
        private getBuybackDetailsResponseTypeBuyback[] buybacksField;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute("buybacks", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public getBuybackDetailsResponseTypeBuyback[] buybacks {
            get {
                return this.buybacksField;
            }
            set {
                this.buybacksField = value;
                this.RaisePropertyChanged("buybacks");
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:ws.cnhi.com:buybackManagement")]
    public partial class getBuybackDetailsResponseTypeBuyback : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int bbNumberField;
        
        private int bbLineNumberField;
        
        private string bbStatusField;
        
        private string bbTypeField;
        
        private string customerBBNumberField;
        
        private bool bbSimulationField;
        
        private System.DateTime bbCreationDateField;
        
        private string binLocationField;
        
        private System.Nullable<decimal> creditValueField;
        
        private bool creditValueFieldSpecified;
        
        private System.Nullable<decimal> evalAcceptedAmountField;
        
        private bool evalAcceptedAmountFieldSpecified;
        
        private System.Nullable<int> evalAcceptedQtyField;
        
        private bool evalAcceptedQtyFieldSpecified;
        
        private System.Nullable<int> evalRejectedQtyField;
        
        private bool evalRejectedQtyFieldSpecified;
        
        private string evalRejectionReasonField;
        
        private System.Nullable<decimal> inspAcceptedAmountField;
        
        private bool inspAcceptedAmountFieldSpecified;
        
        private System.Nullable<int> inspAcceptedQtyField;
        
        private bool inspAcceptedQtyFieldSpecified;
        
        private System.Nullable<int> inspRejectedQtyField;
        
        private bool inspRejectedQtyFieldSpecified;
        
        private string invoiceNumberField;
        
        private string partField;
        
        private string partTypeField;
        
        private System.Nullable<int> returnDepotField;
        
        private bool returnDepotFieldSpecified;
        
        private decimal submittedAmountField;
        
        private int submittedQtyField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public int bbNumber {
            get {
                return this.bbNumberField;
            }
            set {
                this.bbNumberField = value;
                this.RaisePropertyChanged("bbNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public int bbLineNumber {
            get {
                return this.bbLineNumberField;
            }
            set {
                this.bbLineNumberField = value;
                this.RaisePropertyChanged("bbLineNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string bbStatus {
            get {
                return this.bbStatusField;
            }
            set {
                this.bbStatusField = value;
                this.RaisePropertyChanged("bbStatus");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string bbType {
            get {
                return this.bbTypeField;
            }
            set {
                this.bbTypeField = value;
                this.RaisePropertyChanged("bbType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public string customerBBNumber {
            get {
                return this.customerBBNumberField;
            }
            set {
                this.customerBBNumberField = value;
                this.RaisePropertyChanged("customerBBNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public bool bbSimulation {
            get {
                return this.bbSimulationField;
            }
            set {
                this.bbSimulationField = value;
                this.RaisePropertyChanged("bbSimulation");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
        public System.DateTime bbCreationDate {
            get {
                return this.bbCreationDateField;
            }
            set {
                this.bbCreationDateField = value;
                this.RaisePropertyChanged("bbCreationDate");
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=8)]
        public System.Nullable<decimal> creditValue {
            get {
                return this.creditValueField;
            }
            set {
                this.creditValueField = value;
                this.RaisePropertyChanged("creditValue");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool creditValueSpecified {
            get {
                return this.creditValueFieldSpecified;
            }
            set {
                this.creditValueFieldSpecified = value;
                this.RaisePropertyChanged("creditValueSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=9)]
        public System.Nullable<decimal> evalAcceptedAmount {
            get {
                return this.evalAcceptedAmountField;
            }
            set {
                this.evalAcceptedAmountField = value;
                this.RaisePropertyChanged("evalAcceptedAmount");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool evalAcceptedAmountSpecified {
            get {
                return this.evalAcceptedAmountFieldSpecified;
            }
            set {
                this.evalAcceptedAmountFieldSpecified = value;
                this.RaisePropertyChanged("evalAcceptedAmountSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=10)]
        public System.Nullable<int> evalAcceptedQty {
            get {
                return this.evalAcceptedQtyField;
            }
            set {
                this.evalAcceptedQtyField = value;
                this.RaisePropertyChanged("evalAcceptedQty");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool evalAcceptedQtySpecified {
            get {
                return this.evalAcceptedQtyFieldSpecified;
            }
            set {
                this.evalAcceptedQtyFieldSpecified = value;
                this.RaisePropertyChanged("evalAcceptedQtySpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=11)]
        public System.Nullable<int> evalRejectedQty {
            get {
                return this.evalRejectedQtyField;
            }
            set {
                this.evalRejectedQtyField = value;
                this.RaisePropertyChanged("evalRejectedQty");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool evalRejectedQtySpecified {
            get {
                return this.evalRejectedQtyFieldSpecified;
            }
            set {
                this.evalRejectedQtyFieldSpecified = value;
                this.RaisePropertyChanged("evalRejectedQtySpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=12)]
        public string evalRejectionReason {
            get {
                return this.evalRejectionReasonField;
            }
            set {
                this.evalRejectionReasonField = value;
                this.RaisePropertyChanged("evalRejectionReason");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=13)]
        public System.Nullable<decimal> inspAcceptedAmount {
            get {
                return this.inspAcceptedAmountField;
            }
            set {
                this.inspAcceptedAmountField = value;
                this.RaisePropertyChanged("inspAcceptedAmount");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool inspAcceptedAmountSpecified {
            get {
                return this.inspAcceptedAmountFieldSpecified;
            }
            set {
                this.inspAcceptedAmountFieldSpecified = value;
                this.RaisePropertyChanged("inspAcceptedAmountSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=14)]
        public System.Nullable<int> inspAcceptedQty {
            get {
                return this.inspAcceptedQtyField;
            }
            set {
                this.inspAcceptedQtyField = value;
                this.RaisePropertyChanged("inspAcceptedQty");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool inspAcceptedQtySpecified {
            get {
                return this.inspAcceptedQtyFieldSpecified;
            }
            set {
                this.inspAcceptedQtyFieldSpecified = value;
                this.RaisePropertyChanged("inspAcceptedQtySpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=15)]
        public System.Nullable<int> inspRejectedQty {
            get {
                return this.inspRejectedQtyField;
            }
            set {
                this.inspRejectedQtyField = value;
                this.RaisePropertyChanged("inspRejectedQty");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool inspRejectedQtySpecified {
            get {
                return this.inspRejectedQtyFieldSpecified;
            }
            set {
                this.inspRejectedQtyFieldSpecified = value;
                this.RaisePropertyChanged("inspRejectedQtySpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=16)]
        public string invoiceNumber {
            get {
                return this.invoiceNumberField;
            }
            set {
                this.invoiceNumberField = value;
                this.RaisePropertyChanged("invoiceNumber");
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
        public string partType {
            get {
                return this.partTypeField;
            }
            set {
                this.partTypeField = value;
                this.RaisePropertyChanged("partType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=19)]
        public System.Nullable<int> returnDepot {
            get {
                return this.returnDepotField;
            }
            set {
                this.returnDepotField = value;
                this.RaisePropertyChanged("returnDepot");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool returnDepotSpecified {
            get {
                return this.returnDepotFieldSpecified;
            }
            set {
                this.returnDepotFieldSpecified = value;
                this.RaisePropertyChanged("returnDepotSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=20)]
        public decimal submittedAmount {
            get {
                return this.submittedAmountField;
            }
            set {
                this.submittedAmountField = value;
                this.RaisePropertyChanged("submittedAmount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=21)]
        public int submittedQty {
            get {
                return this.submittedQtyField;
            }
            set {
                this.submittedQtyField = value;
                this.RaisePropertyChanged("submittedQty");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:buybackManagement")]
    public partial class verifyBuybackType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string customerPrefixField;
        
        private string customerCodeField;
        
        private System.Nullable<int> bbNumberField;
        
        private bool bbNumberFieldSpecified;
        
        private string customerBBNumberField;
        
        private string bbTypeField;
        
        private bool rejectedStockField;
        
        private verifyBuybackTypeBbLine[] bbLinesField;
        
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
        public System.Nullable<int> bbNumber {
            get {
                return this.bbNumberField;
            }
            set {
                this.bbNumberField = value;
                this.RaisePropertyChanged("bbNumber");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool bbNumberSpecified {
            get {
                return this.bbNumberFieldSpecified;
            }
            set {
                this.bbNumberFieldSpecified = value;
                this.RaisePropertyChanged("bbNumberSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string customerBBNumber {
            get {
                return this.customerBBNumberField;
            }
            set {
                this.customerBBNumberField = value;
                this.RaisePropertyChanged("customerBBNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public string bbType {
            get {
                return this.bbTypeField;
            }
            set {
                this.bbTypeField = value;
                this.RaisePropertyChanged("bbType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public bool rejectedStock {
            get {
                return this.rejectedStockField;
            }
            set {
                this.rejectedStockField = value;
                this.RaisePropertyChanged("rejectedStock");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("bbLines", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
        public verifyBuybackTypeBbLine[] bbLines {
            get {
                return this.bbLinesField;
            }
            set {
                this.bbLinesField = value;
                this.RaisePropertyChanged("bbLines");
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:ws.cnhi.com:buybackManagement")]
    public partial class verifyBuybackTypeBbLine : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string partField;
        
        private string binLocationField;
        
        private int quantityField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string part {
            get {
                return this.partField;
            }
            set {
                this.partField = value;
                this.RaisePropertyChanged("part");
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
        public int quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
                this.RaisePropertyChanged("quantity");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:buybackManagement")]
    public partial class verifyBuybackResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private codeDescription returnCodeField;
        
        private verifyBuybackResponseTypeBbData bbDataField;
        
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
        public verifyBuybackResponseTypeBbData bbData {
            get {
                return this.bbDataField;
            }
            set {
                this.bbDataField = value;
                this.RaisePropertyChanged("bbData");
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:ws.cnhi.com:buybackManagement")]
    public partial class verifyBuybackResponseTypeBbData : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int bbNumberField;
        
        private string bbStatusField;
        
        private string bbTypeField;
        
        private string customerBBNumberField;
        
        private bool rejectedStockField;
        
        private verifyBuybackResponseTypeBbDataBbLine[] bbLinesField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public int bbNumber {
            get {
                return this.bbNumberField;
            }
            set {
                this.bbNumberField = value;
                this.RaisePropertyChanged("bbNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string bbStatus {
            get {
                return this.bbStatusField;
            }
            set {
                this.bbStatusField = value;
                this.RaisePropertyChanged("bbStatus");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string bbType {
            get {
                return this.bbTypeField;
            }
            set {
                this.bbTypeField = value;
                this.RaisePropertyChanged("bbType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string customerBBNumber {
            get {
                return this.customerBBNumberField;
            }
            set {
                this.customerBBNumberField = value;
                this.RaisePropertyChanged("customerBBNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public bool rejectedStock {
            get {
                return this.rejectedStockField;
            }
            set {
                this.rejectedStockField = value;
                this.RaisePropertyChanged("rejectedStock");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("bbLines", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public verifyBuybackResponseTypeBbDataBbLine[] bbLines {
            get {
                return this.bbLinesField;
            }
            set {
                this.bbLinesField = value;
                this.RaisePropertyChanged("bbLines");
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:ws.cnhi.com:buybackManagement")]
    public partial class verifyBuybackResponseTypeBbDataBbLine : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int bbLineNumberField;
        
        private string partField;
        
        private int quantityField;
        
        private string binLocationField;
        
        private string blockingMessageField;
        
        private string warningMessageField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public int bbLineNumber {
            get {
                return this.bbLineNumberField;
            }
            set {
                this.bbLineNumberField = value;
                this.RaisePropertyChanged("bbLineNumber");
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
        public int quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
                this.RaisePropertyChanged("quantity");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string binLocation {
            get {
                return this.binLocationField;
            }
            set {
                this.binLocationField = value;
                this.RaisePropertyChanged("binLocation");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public string blockingMessage {
            get {
                return this.blockingMessageField;
            }
            set {
                this.blockingMessageField = value;
                this.RaisePropertyChanged("blockingMessage");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public string warningMessage {
            get {
                return this.warningMessageField;
            }
            set {
                this.warningMessageField = value;
                this.RaisePropertyChanged("warningMessage");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:buybackManagement")]
    public partial class confirmBuybackType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string customerPrefixField;
        
        private string customerCodeField;
        
        private int bbNumberField;
        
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
        public int bbNumber {
            get {
                return this.bbNumberField;
            }
            set {
                this.bbNumberField = value;
                this.RaisePropertyChanged("bbNumber");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:buybackManagement")]
    public partial class cancelBuybackType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string customerPrefixField;
        
        private string customerCodeField;
        
        private int bbNumberField;
        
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
        public int bbNumber {
            get {
                return this.bbNumberField;
            }
            set {
                this.bbNumberField = value;
                this.RaisePropertyChanged("bbNumber");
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
