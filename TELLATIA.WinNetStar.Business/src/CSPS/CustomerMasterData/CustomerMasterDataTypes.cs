namespace TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getCustomerDetailsRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:customerMasterData")]
        public string userId;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:customerMasterData")]
        public string source;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:ws.cnhi.com:customerMasterData", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.getCustomerDetailsType getCustomerDetails;
        
        public getCustomerDetailsRequest() {
        }
        
        public getCustomerDetailsRequest(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.getCustomerDetailsType getCustomerDetails) {
            this.userId = userId;
            this.source = source;
            this.getCustomerDetails = getCustomerDetails;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getCustomerDetailsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getCustomerDetailsResponse", Namespace="urn:ws.cnhi.com:customerMasterData", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.getCustomerDetailsResponseType getCustomerDetailsResponse1;
        
        public getCustomerDetailsResponse() {
        }
        
        public getCustomerDetailsResponse(TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.getCustomerDetailsResponseType getCustomerDetailsResponse1) {
            this.getCustomerDetailsResponse1 = getCustomerDetailsResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getRetailShipToRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:customerMasterData")]
        public string userId;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:customerMasterData")]
        public string source;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:ws.cnhi.com:customerMasterData", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.getRetailShipToType getRetailShipTo;
        
        public getRetailShipToRequest() {
        }
        
        public getRetailShipToRequest(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.getRetailShipToType getRetailShipTo) {
            this.userId = userId;
            this.source = source;
            this.getRetailShipTo = getRetailShipTo;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getRetailShipToResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getRetailShipToResponse", Namespace="urn:ws.cnhi.com:customerMasterData", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.getRetailShipToResponseType getRetailShipToResponse1;
        
        public getRetailShipToResponse() {
        }
        
        public getRetailShipToResponse(TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.getRetailShipToResponseType getRetailShipToResponse1) {
            this.getRetailShipToResponse1 = getRetailShipToResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class manageRetailShipToRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:customerMasterData")]
        public string userId;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:customerMasterData")]
        public string source;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:ws.cnhi.com:customerMasterData", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.manageRetailShipToType manageRetailShipTo;
        
        public manageRetailShipToRequest() {
        }
        
        public manageRetailShipToRequest(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.manageRetailShipToType manageRetailShipTo) {
            this.userId = userId;
            this.source = source;
            this.manageRetailShipTo = manageRetailShipTo;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class manageRetailShipToResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="manageRetailShipToResponse", Namespace="urn:ws.cnhi.com:customerMasterData", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.manageRetailShipToResponseType manageRetailShipToResponse1;
        
        public manageRetailShipToResponse() {
        }
        
        public manageRetailShipToResponse(TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.manageRetailShipToResponseType manageRetailShipToResponse1) {
            this.manageRetailShipToResponse1 = manageRetailShipToResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getContractRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:customerMasterData")]
        public string userId;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:customerMasterData")]
        public string source;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:ws.cnhi.com:customerMasterData", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.getContractType getContract;
        
        public getContractRequest() {
        }
        
        public getContractRequest(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.getContractType getContract) {
            this.userId = userId;
            this.source = source;
            this.getContract = getContract;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getContractResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getContractResponse", Namespace="urn:ws.cnhi.com:customerMasterData", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.getContractResponseType getContractResponse1;
        
        public getContractResponse() {
        }
        
        public getContractResponse(TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.getContractResponseType getContractResponse1) {
            this.getContractResponse1 = getContractResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class CustomerMasterDataClient : System.ServiceModel.ClientBase<TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.CustomerMasterData>, TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.CustomerMasterData {
        
        public CustomerMasterDataClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.getCustomerDetailsResponse TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.CustomerMasterData.getCustomerDetails(TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.getCustomerDetailsRequest request) {
            return base.Channel.getCustomerDetails(request);
        }
        
        public TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.getCustomerDetailsResponseType getCustomerDetails(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.getCustomerDetailsType getCustomerDetails1) {
            TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.getCustomerDetailsRequest inValue = new TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.getCustomerDetailsRequest();
            inValue.userId = userId;
            inValue.source = source;
            inValue.getCustomerDetails = getCustomerDetails1;
            TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.getCustomerDetailsResponse retVal = ((TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.CustomerMasterData)(this)).getCustomerDetails(inValue);
            return retVal.getCustomerDetailsResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.getRetailShipToResponse TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.CustomerMasterData.getRetailShipTo(TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.getRetailShipToRequest request) {
            return base.Channel.getRetailShipTo(request);
        }
        
        public TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.getRetailShipToResponseType getRetailShipTo(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.getRetailShipToType getRetailShipTo1) {
            TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.getRetailShipToRequest inValue = new TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.getRetailShipToRequest();
            inValue.userId = userId;
            inValue.source = source;
            inValue.getRetailShipTo = getRetailShipTo1;
            TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.getRetailShipToResponse retVal = ((TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.CustomerMasterData)(this)).getRetailShipTo(inValue);
            return retVal.getRetailShipToResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.manageRetailShipToResponse TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.CustomerMasterData.manageRetailShipTo(TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.manageRetailShipToRequest request) {
            return base.Channel.manageRetailShipTo(request);
        }
        
        public TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.manageRetailShipToResponseType manageRetailShipTo(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.manageRetailShipToType manageRetailShipTo1) {
            TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.manageRetailShipToRequest inValue = new TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.manageRetailShipToRequest();
            inValue.userId = userId;
            inValue.source = source;
            inValue.manageRetailShipTo = manageRetailShipTo1;
            TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.manageRetailShipToResponse retVal = ((TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.CustomerMasterData)(this)).manageRetailShipTo(inValue);
            return retVal.manageRetailShipToResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.getContractResponse TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.CustomerMasterData.getContract(TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.getContractRequest request) {
            return base.Channel.getContract(request);
        }
        
        public TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.getContractResponseType getContract(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.getContractType getContract1) {
            TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.getContractRequest inValue = new TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.getContractRequest();
            inValue.userId = userId;
            inValue.source = source;
            inValue.getContract = getContract1;
            TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.getContractResponse retVal = ((TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.CustomerMasterData)(this)).getContract(inValue);
            return retVal.getContractResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:customerMasterData")]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:customerMasterData")]
    public partial class getCustomerDetailsType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string customerPrefixField;
        
        private string customerCodeField;
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:customerMasterData")]
    public partial class getCustomerDetailsResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private codeDescription returnCodeField;
        
        private billToAddressType billToAddressField;
        
        private shipToAddressType defaultShipToAddressField;
        
        private billToAddressType soldToAddressField;
        
        private contractType[] contractsField;
        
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
        public billToAddressType billToAddress {
            get {
                return this.billToAddressField;
            }
            set {
                this.billToAddressField = value;
                this.RaisePropertyChanged("billToAddress");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public shipToAddressType defaultShipToAddress {
            get {
                return this.defaultShipToAddressField;
            }
            set {
                this.defaultShipToAddressField = value;
                this.RaisePropertyChanged("defaultShipToAddress");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public billToAddressType soldToAddress {
            get {
                return this.soldToAddressField;
            }
            set {
                this.soldToAddressField = value;
                this.RaisePropertyChanged("soldToAddress");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("contracts", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public contractType[] contracts {
            get {
                return this.contractsField;
            }
            set {
                this.contractsField = value;
                this.RaisePropertyChanged("contracts");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:customerMasterData")]
    public partial class billToAddressType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string addressNameField;
        
        private string addressDescriptionField;
        
        private string addressDescription2Field;
        
        private string cityField;
        
        private string stateField;
        
        private string zipCodeField;
        
        private string countryField;
        
        private string telephoneField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string addressName {
            get {
                return this.addressNameField;
            }
            set {
                this.addressNameField = value;
                this.RaisePropertyChanged("addressName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string addressDescription {
            get {
                return this.addressDescriptionField;
            }
            set {
                this.addressDescriptionField = value;
                this.RaisePropertyChanged("addressDescription");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string addressDescription2 {
            get {
                return this.addressDescription2Field;
            }
            set {
                this.addressDescription2Field = value;
                this.RaisePropertyChanged("addressDescription2");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string city {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
                this.RaisePropertyChanged("city");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public string state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
                this.RaisePropertyChanged("state");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public string zipCode {
            get {
                return this.zipCodeField;
            }
            set {
                this.zipCodeField = value;
                this.RaisePropertyChanged("zipCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
        public string country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
                this.RaisePropertyChanged("country");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=7)]
        public string telephone {
            get {
                return this.telephoneField;
            }
            set {
                this.telephoneField = value;
                this.RaisePropertyChanged("telephone");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:customerMasterData")]
    public partial class shipToAddressType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string addressNameField;
        
        private string addressDescriptionField;
        
        private string addressDescription2Field;
        
        private string cityField;
        
        private string stateField;
        
        private string zipCodeField;
        
        private string countryField;
        
        private string freeTextField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string addressName {
            get {
                return this.addressNameField;
            }
            set {
                this.addressNameField = value;
                this.RaisePropertyChanged("addressName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string addressDescription {
            get {
                return this.addressDescriptionField;
            }
            set {
                this.addressDescriptionField = value;
                this.RaisePropertyChanged("addressDescription");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string addressDescription2 {
            get {
                return this.addressDescription2Field;
            }
            set {
                this.addressDescription2Field = value;
                this.RaisePropertyChanged("addressDescription2");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string city {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
                this.RaisePropertyChanged("city");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public string state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
                this.RaisePropertyChanged("state");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public string zipCode {
            get {
                return this.zipCodeField;
            }
            set {
                this.zipCodeField = value;
                this.RaisePropertyChanged("zipCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
        public string country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
                this.RaisePropertyChanged("country");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=7)]
        public string freeText {
            get {
                return this.freeTextField;
            }
            set {
                this.freeTextField = value;
                this.RaisePropertyChanged("freeText");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:customerMasterData")]
    public partial class contractType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string contractCodeField;
        
        private string contractNameField;
        
        private string brandsField;
        
        private string currencyField;
        
        private string incotermsCodeField;
        
        private string incotermsField;
        
        private bool isValidField;
        
        private System.DateTime validFromField;
        
        private bool validFromFieldSpecified;
        
        private System.DateTime validToField;
        
        private bool validToFieldSpecified;
        
        private contractOTType[] orderTypeListField;
        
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
        public string contractName {
            get {
                return this.contractNameField;
            }
            set {
                this.contractNameField = value;
                this.RaisePropertyChanged("contractName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string brands {
            get {
                return this.brandsField;
            }
            set {
                this.brandsField = value;
                this.RaisePropertyChanged("brands");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string currency {
            get {
                return this.currencyField;
            }
            set {
                this.currencyField = value;
                this.RaisePropertyChanged("currency");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public string incotermsCode {
            get {
                return this.incotermsCodeField;
            }
            set {
                this.incotermsCodeField = value;
                this.RaisePropertyChanged("incotermsCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public string incoterms {
            get {
                return this.incotermsField;
            }
            set {
                this.incotermsField = value;
                this.RaisePropertyChanged("incoterms");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
        public bool isValid {
            get {
                return this.isValidField;
            }
            set {
                this.isValidField = value;
                this.RaisePropertyChanged("isValid");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=7)]
        public System.DateTime validFrom {
            get {
                return this.validFromField;
            }
            set {
                this.validFromField = value;
                this.RaisePropertyChanged("validFrom");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool validFromSpecified {
            get {
                return this.validFromFieldSpecified;
            }
            set {
                this.validFromFieldSpecified = value;
                this.RaisePropertyChanged("validFromSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=8)]
        public System.DateTime validTo {
            get {
                return this.validToField;
            }
            set {
                this.validToField = value;
                this.RaisePropertyChanged("validTo");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool validToSpecified {
            get {
                return this.validToFieldSpecified;
            }
            set {
                this.validToFieldSpecified = value;
                this.RaisePropertyChanged("validToSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("orderTypeList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=9)]
        public contractOTType[] orderTypeList {
            get {
                return this.orderTypeListField;
            }
            set {
                this.orderTypeListField = value;
                this.RaisePropertyChanged("orderTypeList");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:customerMasterData")]
    public partial class contractOTType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int orderTypeField;
        
        private string orderTypeNameField;
        
        private string paymentTermCodeField;
        
        private string paymentTermField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public int orderType {
            get {
                return this.orderTypeField;
            }
            set {
                this.orderTypeField = value;
                this.RaisePropertyChanged("orderType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string orderTypeName {
            get {
                return this.orderTypeNameField;
            }
            set {
                this.orderTypeNameField = value;
                this.RaisePropertyChanged("orderTypeName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string paymentTermCode {
            get {
                return this.paymentTermCodeField;
            }
            set {
                this.paymentTermCodeField = value;
                this.RaisePropertyChanged("paymentTermCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string paymentTerm {
            get {
                return this.paymentTermField;
            }
            set {
                this.paymentTermField = value;
                this.RaisePropertyChanged("paymentTerm");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:customerMasterData")]
    public partial class getRetailShipToType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string customerPrefixField;
        
        private string customerCodeField;
        
        private int retailCodeField;
        
        private bool enabledRetailShipToField;
        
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
        public int retailCode {
            get {
                return this.retailCodeField;
            }
            set {
                this.retailCodeField = value;
                this.RaisePropertyChanged("retailCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public bool enabledRetailShipTo {
            get {
                return this.enabledRetailShipToField;
            }
            set {
                this.enabledRetailShipToField = value;
                this.RaisePropertyChanged("enabledRetailShipTo");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:customerMasterData")]
    public partial class getRetailShipToResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private codeDescription returnCodeField;
        
        private retailShipToDetailsType[] retailShipToListField;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute("retailShipToList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public retailShipToDetailsType[] retailShipToList {
            get {
                return this.retailShipToListField;
            }
            set {
                this.retailShipToListField = value;
                this.RaisePropertyChanged("retailShipToList");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:customerMasterData")]
    public partial class retailShipToDetailsType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int retailCodeField;
        
        private string addressField;
        
        private string addressDescriptionField;
        
        private string addressDescription2Field;
        
        private string cityField;
        
        private string stateField;
        
        private string zipCodeField;
        
        private string countryField;
        
        private string freeTextField;
        
        private bool enabledField;
        
        private warehouseListType[] warehouseListField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public int retailCode {
            get {
                return this.retailCodeField;
            }
            set {
                this.retailCodeField = value;
                this.RaisePropertyChanged("retailCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
                this.RaisePropertyChanged("address");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string addressDescription {
            get {
                return this.addressDescriptionField;
            }
            set {
                this.addressDescriptionField = value;
                this.RaisePropertyChanged("addressDescription");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string addressDescription2 {
            get {
                return this.addressDescription2Field;
            }
            set {
                this.addressDescription2Field = value;
                this.RaisePropertyChanged("addressDescription2");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public string city {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
                this.RaisePropertyChanged("city");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public string state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
                this.RaisePropertyChanged("state");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
        public string zipCode {
            get {
                return this.zipCodeField;
            }
            set {
                this.zipCodeField = value;
                this.RaisePropertyChanged("zipCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=7)]
        public string country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
                this.RaisePropertyChanged("country");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=8)]
        public string freeText {
            get {
                return this.freeTextField;
            }
            set {
                this.freeTextField = value;
                this.RaisePropertyChanged("freeText");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=9)]
        public bool enabled {
            get {
                return this.enabledField;
            }
            set {
                this.enabledField = value;
                this.RaisePropertyChanged("enabled");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("warehouseList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=10)]
        public warehouseListType[] warehouseList {
            get {
                return this.warehouseListField;
            }
            set {
                this.warehouseListField = value;
                this.RaisePropertyChanged("warehouseList");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:customerMasterData")]
    public partial class warehouseListType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int orderTypeCodeField;
        
        private string logisticClassField;
        
        private string declassedLogisticClassField;
        
        private System.Nullable<int> extraTimeField;
        
        private System.Nullable<System.DateTime> cutOffOrdersField;
        
        private warehouseListTypeWhLogisticClass[] whLogisticClassListField;
        
        private warehouseListTypeDeclassedWhLogisticClass[] declassedWhLogisticClassListField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public int orderTypeCode {
            get {
                return this.orderTypeCodeField;
            }
            set {
                this.orderTypeCodeField = value;
                this.RaisePropertyChanged("orderTypeCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string logisticClass {
            get {
                return this.logisticClassField;
            }
            set {
                this.logisticClassField = value;
                this.RaisePropertyChanged("logisticClass");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string declassedLogisticClass {
            get {
                return this.declassedLogisticClassField;
            }
            set {
                this.declassedLogisticClassField = value;
                this.RaisePropertyChanged("declassedLogisticClass");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=3)]
        public System.Nullable<int> extraTime {
            get {
                return this.extraTimeField;
            }
            set {
                this.extraTimeField = value;
                this.RaisePropertyChanged("extraTime");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=4)]
        public System.Nullable<System.DateTime> cutOffOrders {
            get {
                return this.cutOffOrdersField;
            }
            set {
                this.cutOffOrdersField = value;
                this.RaisePropertyChanged("cutOffOrders");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("whLogisticClassList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public warehouseListTypeWhLogisticClass[] whLogisticClassList {
            get {
                return this.whLogisticClassListField;
            }
            set {
                this.whLogisticClassListField = value;
                this.RaisePropertyChanged("whLogisticClassList");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("declassedWhLogisticClassList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
        public warehouseListTypeDeclassedWhLogisticClass[] declassedWhLogisticClassList {
            get {
                return this.declassedWhLogisticClassListField;
            }
            set {
                this.declassedWhLogisticClassListField = value;
                this.RaisePropertyChanged("declassedWhLogisticClassList");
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:ws.cnhi.com:customerMasterData")]
    public partial class warehouseListTypeWhLogisticClass : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int sequenceField;
        
        private int whCodeField;
        
        private string whDescriptionField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public int sequence {
            get {
                return this.sequenceField;
            }
            set {
                this.sequenceField = value;
                this.RaisePropertyChanged("sequence");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public int whCode {
            get {
                return this.whCodeField;
            }
            set {
                this.whCodeField = value;
                this.RaisePropertyChanged("whCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string whDescription {
            get {
                return this.whDescriptionField;
            }
            set {
                this.whDescriptionField = value;
                this.RaisePropertyChanged("whDescription");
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:ws.cnhi.com:customerMasterData")]
    public partial class warehouseListTypeDeclassedWhLogisticClass : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:customerMasterData")]
    public partial class manageRetailShipToType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string customerPrefixField;
        
        private string customerCodeField;
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:customerMasterData")]
    public partial class manageRetailShipToResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private codeDescription returnCodeField;
        
        private retailShipToDetailsType retailShipToField;
        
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
        public retailShipToDetailsType retailShipTo {
            get {
                return this.retailShipToField;
            }
            set {
                this.retailShipToField = value;
                this.RaisePropertyChanged("retailShipTo");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:customerMasterData")]
    public partial class getContractType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string customerPrefixField;
        
        private string customerCodeField;
        
        private int retailCodeField;
        
        private int orderTypeField;
        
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
        public int retailCode {
            get {
                return this.retailCodeField;
            }
            set {
                this.retailCodeField = value;
                this.RaisePropertyChanged("retailCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public int orderType {
            get {
                return this.orderTypeField;
            }
            set {
                this.orderTypeField = value;
                this.RaisePropertyChanged("orderType");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:customerMasterData")]
    public partial class getContractResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private codeDescription returnCodeField;
        
        private int[] contractListField;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute("contractList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public int[] contractList {
            get {
                return this.contractListField;
            }
            set {
                this.contractListField = value;
                this.RaisePropertyChanged("contractList");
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
