namespace TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getListOpenOrdersRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:orderEntryWithSimulation")]
        public string userId;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:orderEntryWithSimulation")]
        public string source;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:ws.cnhi.com:orderEntryWithSimulation", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.getListOpenOrdersType getListOpenOrders;
        
        public getListOpenOrdersRequest() {
        }
        
        public getListOpenOrdersRequest(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.getListOpenOrdersType getListOpenOrders) {
            this.userId = userId;
            this.source = source;
            this.getListOpenOrders = getListOpenOrders;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getListOpenOrdersResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getListOpenOrdersResponse", Namespace="urn:ws.cnhi.com:orderEntryWithSimulation", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.getListOpenOrdersResponseType getListOpenOrdersResponse1;
        
        public getListOpenOrdersResponse() {
        }
        
        public getListOpenOrdersResponse(TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.getListOpenOrdersResponseType getListOpenOrdersResponse1) {
            this.getListOpenOrdersResponse1 = getListOpenOrdersResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getOpenOrderDetailsRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:orderEntryWithSimulation")]
        public string userId;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:orderEntryWithSimulation")]
        public string source;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:ws.cnhi.com:orderEntryWithSimulation", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.getOpenOrderDetailsType getOpenOrderDetails;
        
        public getOpenOrderDetailsRequest() {
        }
        
        public getOpenOrderDetailsRequest(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.getOpenOrderDetailsType getOpenOrderDetails) {
            this.userId = userId;
            this.source = source;
            this.getOpenOrderDetails = getOpenOrderDetails;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getOpenOrderDetailsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getOpenOrderDetailsResponse", Namespace="urn:ws.cnhi.com:orderEntryWithSimulation", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.openOrderDetailsType getOpenOrderDetailsResponse1;
        
        public getOpenOrderDetailsResponse() {
        }
        
        public getOpenOrderDetailsResponse(TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.openOrderDetailsType getOpenOrderDetailsResponse1) {
            this.getOpenOrderDetailsResponse1 = getOpenOrderDetailsResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class simulateOpenOrderRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:orderEntryWithSimulation")]
        public string userId;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:orderEntryWithSimulation")]
        public string source;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:ws.cnhi.com:orderEntryWithSimulation", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.simulateOpenOrderType simulateOpenOrder;
        
        public simulateOpenOrderRequest() {
        }
        
        public simulateOpenOrderRequest(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.simulateOpenOrderType simulateOpenOrder) {
            this.userId = userId;
            this.source = source;
            this.simulateOpenOrder = simulateOpenOrder;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class simulateOpenOrderResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="simulateOpenOrderResponse", Namespace="urn:ws.cnhi.com:orderEntryWithSimulation", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.openOrderDetailsType simulateOpenOrderResponse1;
        
        public simulateOpenOrderResponse() {
        }
        
        public simulateOpenOrderResponse(TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.openOrderDetailsType simulateOpenOrderResponse1) {
            this.simulateOpenOrderResponse1 = simulateOpenOrderResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class submitOpenOrderRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:orderEntryWithSimulation")]
        public string userId;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:orderEntryWithSimulation")]
        public string source;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:ws.cnhi.com:orderEntryWithSimulation", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.submitOpenOrderType submitOpenOrder;
        
        public submitOpenOrderRequest() {
        }
        
        public submitOpenOrderRequest(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.submitOpenOrderType submitOpenOrder) {
            this.userId = userId;
            this.source = source;
            this.submitOpenOrder = submitOpenOrder;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class submitOpenOrderResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="submitOpenOrderResponse", Namespace="urn:ws.cnhi.com:orderEntryWithSimulation", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.submitOpenOrderResponseType submitOpenOrderResponse1;
        
        public submitOpenOrderResponse() {
        }
        
        public submitOpenOrderResponse(TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.submitOpenOrderResponseType submitOpenOrderResponse1) {
            this.submitOpenOrderResponse1 = submitOpenOrderResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class cancelOpenOrderRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:orderEntryWithSimulation")]
        public string userId;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:orderEntryWithSimulation")]
        public string source;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:ws.cnhi.com:orderEntryWithSimulation", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.cancelOpenOrderType cancelOpenOrder;
        
        public cancelOpenOrderRequest() {
        }
        
        public cancelOpenOrderRequest(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.cancelOpenOrderType cancelOpenOrder) {
            this.userId = userId;
            this.source = source;
            this.cancelOpenOrder = cancelOpenOrder;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class cancelOpenOrderResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="cancelOpenOrderResponse", Namespace="urn:ws.cnhi.com:orderEntryWithSimulation", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.cancelOpenOrderResponseType cancelOpenOrderResponse1;
        
        public cancelOpenOrderResponse() {
        }
        
        public cancelOpenOrderResponse(TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.cancelOpenOrderResponseType cancelOpenOrderResponse1) {
            this.cancelOpenOrderResponse1 = cancelOpenOrderResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getBOATInfoRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:orderEntryWithSimulation")]
        public string userId;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:orderEntryWithSimulation")]
        public string source;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:ws.cnhi.com:orderEntryWithSimulation", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.getBOATInfoType getBOATInfo;
        
        public getBOATInfoRequest() {
        }
        
        public getBOATInfoRequest(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.getBOATInfoType getBOATInfo) {
            this.userId = userId;
            this.source = source;
            this.getBOATInfo = getBOATInfo;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getBOATInfoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getBOATInfoResponse", Namespace="urn:ws.cnhi.com:orderEntryWithSimulation", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.getBOATInfoResponseType getBOATInfoResponse1;
        
        public getBOATInfoResponse() {
        }
        
        public getBOATInfoResponse(TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.getBOATInfoResponseType getBOATInfoResponse1) {
            this.getBOATInfoResponse1 = getBOATInfoResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class OrderEntryWithSimulationClient : System.ServiceModel.ClientBase<TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.OrderEntryWithSimulation>, TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.OrderEntryWithSimulation {
        
        public OrderEntryWithSimulationClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.getListOpenOrdersResponse TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.OrderEntryWithSimulation.getListOpenOrders(TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.getListOpenOrdersRequest request) {
            return base.Channel.getListOpenOrders(request);
        }
        
        public TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.getListOpenOrdersResponseType getListOpenOrders(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.getListOpenOrdersType getListOpenOrders1) {
            TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.getListOpenOrdersRequest inValue = new TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.getListOpenOrdersRequest();
            inValue.userId = userId;
            inValue.source = source;
            inValue.getListOpenOrders = getListOpenOrders1;
            TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.getListOpenOrdersResponse retVal = ((TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.OrderEntryWithSimulation)(this)).getListOpenOrders(inValue);
            return retVal.getListOpenOrdersResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.getOpenOrderDetailsResponse TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.OrderEntryWithSimulation.getOpenOrderDetails(TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.getOpenOrderDetailsRequest request) {
            return base.Channel.getOpenOrderDetails(request);
        }
        
        public TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.openOrderDetailsType getOpenOrderDetails(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.getOpenOrderDetailsType getOpenOrderDetails1) {
            TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.getOpenOrderDetailsRequest inValue = new TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.getOpenOrderDetailsRequest();
            inValue.userId = userId;
            inValue.source = source;
            inValue.getOpenOrderDetails = getOpenOrderDetails1;
            TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.getOpenOrderDetailsResponse retVal = ((TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.OrderEntryWithSimulation)(this)).getOpenOrderDetails(inValue);
            return retVal.getOpenOrderDetailsResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.simulateOpenOrderResponse TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.OrderEntryWithSimulation.simulateOpenOrder(TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.simulateOpenOrderRequest request) {
            return base.Channel.simulateOpenOrder(request);
        }
        
        public TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.openOrderDetailsType simulateOpenOrder(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.simulateOpenOrderType simulateOpenOrder1) {
            TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.simulateOpenOrderRequest inValue = new TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.simulateOpenOrderRequest();
            inValue.userId = userId;
            inValue.source = source;
            inValue.simulateOpenOrder = simulateOpenOrder1;
            TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.simulateOpenOrderResponse retVal = ((TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.OrderEntryWithSimulation)(this)).simulateOpenOrder(inValue);
            return retVal.simulateOpenOrderResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.submitOpenOrderResponse TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.OrderEntryWithSimulation.submitOpenOrder(TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.submitOpenOrderRequest request) {
            return base.Channel.submitOpenOrder(request);
        }
        
        public TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.submitOpenOrderResponseType submitOpenOrder(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.submitOpenOrderType submitOpenOrder1) {
            TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.submitOpenOrderRequest inValue = new TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.submitOpenOrderRequest();
            inValue.userId = userId;
            inValue.source = source;
            inValue.submitOpenOrder = submitOpenOrder1;
            TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.submitOpenOrderResponse retVal = ((TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.OrderEntryWithSimulation)(this)).submitOpenOrder(inValue);
            return retVal.submitOpenOrderResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.cancelOpenOrderResponse TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.OrderEntryWithSimulation.cancelOpenOrder(TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.cancelOpenOrderRequest request) {
            return base.Channel.cancelOpenOrder(request);
        }
        
        public TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.cancelOpenOrderResponseType cancelOpenOrder(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.cancelOpenOrderType cancelOpenOrder1) {
            TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.cancelOpenOrderRequest inValue = new TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.cancelOpenOrderRequest();
            inValue.userId = userId;
            inValue.source = source;
            inValue.cancelOpenOrder = cancelOpenOrder1;
            TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.cancelOpenOrderResponse retVal = ((TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.OrderEntryWithSimulation)(this)).cancelOpenOrder(inValue);
            return retVal.cancelOpenOrderResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.getBOATInfoResponse TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.OrderEntryWithSimulation.getBOATInfo(TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.getBOATInfoRequest request) {
            return base.Channel.getBOATInfo(request);
        }
        
        public TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.getBOATInfoResponseType getBOATInfo(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.getBOATInfoType getBOATInfo1) {
            TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.getBOATInfoRequest inValue = new TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.getBOATInfoRequest();
            inValue.userId = userId;
            inValue.source = source;
            inValue.getBOATInfo = getBOATInfo1;
            TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.getBOATInfoResponse retVal = ((TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.OrderEntryWithSimulation)(this)).getBOATInfo(inValue);
            return retVal.getBOATInfoResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:orderEntryWithSimulation")]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:orderEntryWithSimulation")]
    public partial class getListOpenOrdersType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string customerCodeField;
        
        private string customerOrderCodeField;
        
        private string customerPrefixField;
        
        private System.Nullable<int> orderNumberField;
        
        private bool orderNumberFieldSpecified;
        
        private System.Nullable<int> retailCodeField;
        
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
        public string customerOrderCode {
            get {
                return this.customerOrderCodeField;
            }
            set {
                this.customerOrderCodeField = value;
                this.RaisePropertyChanged("customerOrderCode");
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=3)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=4)]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:orderEntryWithSimulation")]
    public partial class getListOpenOrdersResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private codeDescription returnCodeField;
        
        private openOrderListDetailsType[] openOrdersListField;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute("openOrdersList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public openOrderListDetailsType[] openOrdersList {
            get {
                return this.openOrdersListField;
            }
            set {
                this.openOrdersListField = value;
                this.RaisePropertyChanged("openOrdersList");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:orderEntryWithSimulation")]
    public partial class openOrderListDetailsType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string customerOrderCodeField;
        
        private System.Nullable<System.DateTime> lastSimulationDateField;
        
        private bool lastSimulationDateFieldSpecified;
        
        private string notesField;
        
        private System.DateTime orderDateField;
        
        private int orderNumberField;
        
        private int orderTypeField;
        
        private int retailCodeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string customerOrderCode {
            get {
                return this.customerOrderCodeField;
            }
            set {
                this.customerOrderCodeField = value;
                this.RaisePropertyChanged("customerOrderCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=1)]
        public System.Nullable<System.DateTime> lastSimulationDate {
            get {
                return this.lastSimulationDateField;
            }
            set {
                this.lastSimulationDateField = value;
                this.RaisePropertyChanged("lastSimulationDate");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lastSimulationDateSpecified {
            get {
                return this.lastSimulationDateFieldSpecified;
            }
            set {
                this.lastSimulationDateFieldSpecified = value;
                this.RaisePropertyChanged("lastSimulationDateSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string notes {
            get {
                return this.notesField;
            }
            set {
                this.notesField = value;
                this.RaisePropertyChanged("notes");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public System.DateTime orderDate {
            get {
                return this.orderDateField;
            }
            set {
                this.orderDateField = value;
                this.RaisePropertyChanged("orderDate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public int orderNumber {
            get {
                return this.orderNumberField;
            }
            set {
                this.orderNumberField = value;
                this.RaisePropertyChanged("orderNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public int orderType {
            get {
                return this.orderTypeField;
            }
            set {
                this.orderTypeField = value;
                this.RaisePropertyChanged("orderType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
        public int retailCode {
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:orderEntryWithSimulation")]
    public partial class getOpenOrderDetailsType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string customerCodeField;
        
        private string customerPrefixField;
        
        private int orderNumberField;
        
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
        public int orderNumber {
            get {
                return this.orderNumberField;
            }
            set {
                this.orderNumberField = value;
                this.RaisePropertyChanged("orderNumber");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:orderEntryWithSimulation")]
    public partial class openOrderDetailsType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private codeDescription returnCodeField;
        
        private openOrderDetailsTypeOrderDetail orderDetailField;
        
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
        public openOrderDetailsTypeOrderDetail orderDetail {
            get {
                return this.orderDetailField;
            }
            set {
                this.orderDetailField = value;
                this.RaisePropertyChanged("orderDetail");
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:ws.cnhi.com:orderEntryWithSimulation")]
    public partial class openOrderDetailsTypeOrderDetail : object, System.ComponentModel.INotifyPropertyChanged {
        
        private orderDetailHeaderType headerSectionField;
        
        private orderDetailLineType[] lineSectionField;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute("lineSection", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public orderDetailLineType[] lineSection {
            get {
                return this.lineSectionField;
            }
            set {
                this.lineSectionField = value;
                this.RaisePropertyChanged("lineSection");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:orderEntryWithSimulation")]
    public partial class orderDetailHeaderType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private BDA_detailsType BDA_detailsField;
        
        private OTS_detailsType OTS_detailsField;
        
        private orderPricingType orderPricingField;
        
        private serviceLevelsListTypeServiceLevel[] serviceLevelsListField;
        
        private headerWarningMessageListTypeHeaderWarningMessage[] headerWarningMessageListField;
        
        private headerErrorMessageListTypeHeaderErrorMessage[] headerErrorMessageListField;
        
        private coProduct_PromotionType[] coProduct_PromotionListField;
        
        private DFS_PromotionType[] DFS_PromotionListField;
        
        private DFS_CustomerPickupType[] DFS_CustomerPickupListField;
        
        private System.Nullable<bool> backOrderNotAllowedField;
        
        private bool backOrderNotAllowedFieldSpecified;
        
        private string caseTextField;
        
        private string currencyField;
        
        private string customerOrderCodeField;
        
        private System.Nullable<bool> customerPickupField;
        
        private bool customerPickupFieldSpecified;
        
        private string invoiceTextField;
        
        private System.Nullable<System.DateTime> lastSimulationDateField;
        
        private bool lastSimulationDateFieldSpecified;
        
        private string notesField;
        
        private System.Nullable<int> numberOfLinesField;
        
        private bool numberOfLinesFieldSpecified;
        
        private System.DateTime orderDateField;
        
        private int orderNumberField;
        
        private int orderTypeField;
        
        private int retailCodeField;
        
        private System.Nullable<bool> whAvailabilityIndicatorField;
        
        private bool whAvailabilityIndicatorFieldSpecified;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute("headerWarningMessageList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public headerWarningMessageListTypeHeaderWarningMessage[] headerWarningMessageList {
            get {
                return this.headerWarningMessageListField;
            }
            set {
                this.headerWarningMessageListField = value;
                this.RaisePropertyChanged("headerWarningMessageList");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("headerErrorMessageList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public headerErrorMessageListTypeHeaderErrorMessage[] headerErrorMessageList {
            get {
                return this.headerErrorMessageListField;
            }
            set {
                this.headerErrorMessageListField = value;
                this.RaisePropertyChanged("headerErrorMessageList");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("coProduct_PromotionList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
        public coProduct_PromotionType[] coProduct_PromotionList {
            get {
                return this.coProduct_PromotionListField;
            }
            set {
                this.coProduct_PromotionListField = value;
                this.RaisePropertyChanged("coProduct_PromotionList");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("DFS_PromotionList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=7)]
        public DFS_PromotionType[] DFS_PromotionList {
            get {
                return this.DFS_PromotionListField;
            }
            set {
                this.DFS_PromotionListField = value;
                this.RaisePropertyChanged("DFS_PromotionList");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("DFS_CustomerPickupList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=8)]
        public DFS_CustomerPickupType[] DFS_CustomerPickupList {
            get {
                return this.DFS_CustomerPickupListField;
            }
            set {
                this.DFS_CustomerPickupListField = value;
                this.RaisePropertyChanged("DFS_CustomerPickupList");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=9)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=10)]
        public string caseText {
            get {
                return this.caseTextField;
            }
            set {
                this.caseTextField = value;
                this.RaisePropertyChanged("caseText");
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=13)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=14)]
        public string invoiceText {
            get {
                return this.invoiceTextField;
            }
            set {
                this.invoiceTextField = value;
                this.RaisePropertyChanged("invoiceText");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=15)]
        public System.Nullable<System.DateTime> lastSimulationDate {
            get {
                return this.lastSimulationDateField;
            }
            set {
                this.lastSimulationDateField = value;
                this.RaisePropertyChanged("lastSimulationDate");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lastSimulationDateSpecified {
            get {
                return this.lastSimulationDateFieldSpecified;
            }
            set {
                this.lastSimulationDateFieldSpecified = value;
                this.RaisePropertyChanged("lastSimulationDateSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=16)]
        public string notes {
            get {
                return this.notesField;
            }
            set {
                this.notesField = value;
                this.RaisePropertyChanged("notes");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=17)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=18)]
        public System.DateTime orderDate {
            get {
                return this.orderDateField;
            }
            set {
                this.orderDateField = value;
                this.RaisePropertyChanged("orderDate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=19)]
        public int orderNumber {
            get {
                return this.orderNumberField;
            }
            set {
                this.orderNumberField = value;
                this.RaisePropertyChanged("orderNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=20)]
        public int orderType {
            get {
                return this.orderTypeField;
            }
            set {
                this.orderTypeField = value;
                this.RaisePropertyChanged("orderType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=21)]
        public int retailCode {
            get {
                return this.retailCodeField;
            }
            set {
                this.retailCodeField = value;
                this.RaisePropertyChanged("retailCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=22)]
        public System.Nullable<bool> whAvailabilityIndicator {
            get {
                return this.whAvailabilityIndicatorField;
            }
            set {
                this.whAvailabilityIndicatorField = value;
                this.RaisePropertyChanged("whAvailabilityIndicator");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool whAvailabilityIndicatorSpecified {
            get {
                return this.whAvailabilityIndicatorFieldSpecified;
            }
            set {
                this.whAvailabilityIndicatorFieldSpecified = value;
                this.RaisePropertyChanged("whAvailabilityIndicatorSpecified");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:orderEntryWithSimulation")]
    public partial class orderDetailHeaderSubmitType : object, System.ComponentModel.INotifyPropertyChanged {
        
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
        
        private string linkedCustomerOrderCodeField;
        
        private string linkedOrderMessageField;
        
        private string notesField;
        
        private int numberOfLinesField;
        
        private System.DateTime orderDateField;
        
        private int orderNumberField;
        
        private int orderTypeField;
        
        private int retailCodeField;
        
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
        public string linkedCustomerOrderCode {
            get {
                return this.linkedCustomerOrderCodeField;
            }
            set {
                this.linkedCustomerOrderCodeField = value;
                this.RaisePropertyChanged("linkedCustomerOrderCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=11)]
        public string linkedOrderMessage {
            get {
                return this.linkedOrderMessageField;
            }
            set {
                this.linkedOrderMessageField = value;
                this.RaisePropertyChanged("linkedOrderMessage");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=12)]
        public string notes {
            get {
                return this.notesField;
            }
            set {
                this.notesField = value;
                this.RaisePropertyChanged("notes");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=13)]
        public int numberOfLines {
            get {
                return this.numberOfLinesField;
            }
            set {
                this.numberOfLinesField = value;
                this.RaisePropertyChanged("numberOfLines");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=14)]
        public System.DateTime orderDate {
            get {
                return this.orderDateField;
            }
            set {
                this.orderDateField = value;
                this.RaisePropertyChanged("orderDate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=15)]
        public int orderNumber {
            get {
                return this.orderNumberField;
            }
            set {
                this.orderNumberField = value;
                this.RaisePropertyChanged("orderNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=16)]
        public int orderType {
            get {
                return this.orderTypeField;
            }
            set {
                this.orderTypeField = value;
                this.RaisePropertyChanged("orderType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=17)]
        public int retailCode {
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:orderEntryWithSimulation")]
    public partial class BDA_detailsType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string assistReportNumberField;
        
        private string countryField;
        
        private string customerNameField;
        
        private System.Nullable<System.DateTime> dateCustomerRequestField;
        
        private bool dateCustomerRequestFieldSpecified;
        
        private string dealerContactNameField;
        
        private string dealerContactPhoneField;
        
        private System.Nullable<System.DateTime> dealerExtraHourAvailabilityField;
        
        private bool dealerExtraHourAvailabilityFieldSpecified;
        
        private string emailField;
        
        private System.Nullable<System.DateTime> hourCustomerRequestField;
        
        private bool hourCustomerRequestFieldSpecified;
        
        private string locationBreakdownField;
        
        private string machineBreakdownDescriptionField;
        
        private string machineSubSystemField;
        
        private string modelField;
        
        private string phoneNumberField;
        
        private System.Nullable<int> previousPartOrderNumberField;
        
        private bool previousPartOrderNumberFieldSpecified;
        
        private string serialNumberField;
        
        private string timezoneCustomerRequestField;
        
        private System.Nullable<System.DateTime> warrantyEndDateField;
        
        private bool warrantyEndDateFieldSpecified;
        
        private System.Nullable<System.DateTime> warrantyStartDateField;
        
        private bool warrantyStartDateFieldSpecified;
        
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
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dateCustomerRequestSpecified {
            get {
                return this.dateCustomerRequestFieldSpecified;
            }
            set {
                this.dateCustomerRequestFieldSpecified = value;
                this.RaisePropertyChanged("dateCustomerRequestSpecified");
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=6)]
        public System.Nullable<System.DateTime> dealerExtraHourAvailability {
            get {
                return this.dealerExtraHourAvailabilityField;
            }
            set {
                this.dealerExtraHourAvailabilityField = value;
                this.RaisePropertyChanged("dealerExtraHourAvailability");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dealerExtraHourAvailabilitySpecified {
            get {
                return this.dealerExtraHourAvailabilityFieldSpecified;
            }
            set {
                this.dealerExtraHourAvailabilityFieldSpecified = value;
                this.RaisePropertyChanged("dealerExtraHourAvailabilitySpecified");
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=8)]
        public System.Nullable<System.DateTime> hourCustomerRequest {
            get {
                return this.hourCustomerRequestField;
            }
            set {
                this.hourCustomerRequestField = value;
                this.RaisePropertyChanged("hourCustomerRequest");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hourCustomerRequestSpecified {
            get {
                return this.hourCustomerRequestFieldSpecified;
            }
            set {
                this.hourCustomerRequestFieldSpecified = value;
                this.RaisePropertyChanged("hourCustomerRequestSpecified");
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=14)]
        public System.Nullable<int> previousPartOrderNumber {
            get {
                return this.previousPartOrderNumberField;
            }
            set {
                this.previousPartOrderNumberField = value;
                this.RaisePropertyChanged("previousPartOrderNumber");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool previousPartOrderNumberSpecified {
            get {
                return this.previousPartOrderNumberFieldSpecified;
            }
            set {
                this.previousPartOrderNumberFieldSpecified = value;
                this.RaisePropertyChanged("previousPartOrderNumberSpecified");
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
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool warrantyEndDateSpecified {
            get {
                return this.warrantyEndDateFieldSpecified;
            }
            set {
                this.warrantyEndDateFieldSpecified = value;
                this.RaisePropertyChanged("warrantyEndDateSpecified");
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
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool warrantyStartDateSpecified {
            get {
                return this.warrantyStartDateFieldSpecified;
            }
            set {
                this.warrantyStartDateFieldSpecified = value;
                this.RaisePropertyChanged("warrantyStartDateSpecified");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:orderEntryWithSimulation")]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:orderEntryWithSimulation")]
    public partial class orderPricingType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private orderPricingTypeExpenseComponent[] expensesListField;
        
        private orderPricingTypeTax[] taxesListField;
        
        private System.Nullable<decimal> PRD_amountField;
        
        private bool PRD_amountFieldSpecified;
        
        private System.Nullable<decimal> PRD_orderField;
        
        private bool PRD_orderFieldSpecified;
        
        private decimal basicDiscount_amountField;
        
        private decimal basicDiscount_orderField;
        
        private System.Nullable<decimal> commitment_amountField;
        
        private bool commitment_amountFieldSpecified;
        
        private System.Nullable<decimal> commitment_orderField;
        
        private bool commitment_orderFieldSpecified;
        
        private decimal listPriceField;
        
        private decimal net_priceField;
        
        private System.Nullable<decimal> promo_discount_amountField;
        
        private bool promo_discount_amountFieldSpecified;
        
        private System.Nullable<decimal> promo_discount_orderField;
        
        private bool promo_discount_orderFieldSpecified;
        
        private System.Nullable<decimal> promo_price_amountField;
        
        private bool promo_price_amountFieldSpecified;
        
        private System.Nullable<decimal> promo_price_orderField;
        
        private bool promo_price_orderFieldSpecified;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=2)]
        public System.Nullable<decimal> PRD_amount {
            get {
                return this.PRD_amountField;
            }
            set {
                this.PRD_amountField = value;
                this.RaisePropertyChanged("PRD_amount");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PRD_amountSpecified {
            get {
                return this.PRD_amountFieldSpecified;
            }
            set {
                this.PRD_amountFieldSpecified = value;
                this.RaisePropertyChanged("PRD_amountSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=3)]
        public System.Nullable<decimal> PRD_order {
            get {
                return this.PRD_orderField;
            }
            set {
                this.PRD_orderField = value;
                this.RaisePropertyChanged("PRD_order");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PRD_orderSpecified {
            get {
                return this.PRD_orderFieldSpecified;
            }
            set {
                this.PRD_orderFieldSpecified = value;
                this.RaisePropertyChanged("PRD_orderSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public decimal basicDiscount_amount {
            get {
                return this.basicDiscount_amountField;
            }
            set {
                this.basicDiscount_amountField = value;
                this.RaisePropertyChanged("basicDiscount_amount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public decimal basicDiscount_order {
            get {
                return this.basicDiscount_orderField;
            }
            set {
                this.basicDiscount_orderField = value;
                this.RaisePropertyChanged("basicDiscount_order");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=6)]
        public System.Nullable<decimal> commitment_amount {
            get {
                return this.commitment_amountField;
            }
            set {
                this.commitment_amountField = value;
                this.RaisePropertyChanged("commitment_amount");
            }
        }
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=7)]
        public System.Nullable<decimal> commitment_order {
            get {
                return this.commitment_orderField;
            }
            set {
                this.commitment_orderField = value;
                this.RaisePropertyChanged("commitment_order");
            }
        }
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=8)]
        public decimal listPrice {
            get {
                return this.listPriceField;
            }
            set {
                this.listPriceField = value;
                this.RaisePropertyChanged("listPrice");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=9)]
        public decimal net_price {
            get {
                return this.net_priceField;
            }
            set {
                this.net_priceField = value;
                this.RaisePropertyChanged("net_price");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=10)]
        public System.Nullable<decimal> promo_discount_amount {
            get {
                return this.promo_discount_amountField;
            }
            set {
                this.promo_discount_amountField = value;
                this.RaisePropertyChanged("promo_discount_amount");
            }
        }
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=11)]
        public System.Nullable<decimal> promo_discount_order {
            get {
                return this.promo_discount_orderField;
            }
            set {
                this.promo_discount_orderField = value;
                this.RaisePropertyChanged("promo_discount_order");
            }
        }
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=12)]
        public System.Nullable<decimal> promo_price_amount {
            get {
                return this.promo_price_amountField;
            }
            set {
                this.promo_price_amountField = value;
                this.RaisePropertyChanged("promo_price_amount");
            }
        }
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=13)]
        public System.Nullable<decimal> promo_price_order {
            get {
                return this.promo_price_orderField;
            }
            set {
                this.promo_price_orderField = value;
                this.RaisePropertyChanged("promo_price_order");
            }
        }
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=14)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=15)]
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:ws.cnhi.com:orderEntryWithSimulation")]
    public partial class orderPricingTypeExpenseComponent : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string expenseNameField;
        
        private decimal expense_amountField;
        
        private decimal expense_orderField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string expenseName {
            get {
                return this.expenseNameField;
            }
            set {
                this.expenseNameField = value;
                this.RaisePropertyChanged("expenseName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public decimal expense_amount {
            get {
                return this.expense_amountField;
            }
            set {
                this.expense_amountField = value;
                this.RaisePropertyChanged("expense_amount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public decimal expense_order {
            get {
                return this.expense_orderField;
            }
            set {
                this.expense_orderField = value;
                this.RaisePropertyChanged("expense_order");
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:ws.cnhi.com:orderEntryWithSimulation")]
    public partial class orderPricingTypeTax : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string taxNameField;
        
        private decimal tax_amountField;
        
        private decimal tax_orderField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string taxName {
            get {
                return this.taxNameField;
            }
            set {
                this.taxNameField = value;
                this.RaisePropertyChanged("taxName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public decimal tax_amount {
            get {
                return this.tax_amountField;
            }
            set {
                this.tax_amountField = value;
                this.RaisePropertyChanged("tax_amount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public decimal tax_order {
            get {
                return this.tax_orderField;
            }
            set {
                this.tax_orderField = value;
                this.RaisePropertyChanged("tax_order");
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:ws.cnhi.com:orderEntryWithSimulation")]
    public partial class serviceLevelsListTypeServiceLevel : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string serviceLevelCodeField;
        
        private string serviceLevelDescriptionField;
        
        private int warehouseCodeField;
        
        private string warehouseDescriptionField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string serviceLevelCode {
            get {
                return this.serviceLevelCodeField;
            }
            set {
                this.serviceLevelCodeField = value;
                this.RaisePropertyChanged("serviceLevelCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string serviceLevelDescription {
            get {
                return this.serviceLevelDescriptionField;
            }
            set {
                this.serviceLevelDescriptionField = value;
                this.RaisePropertyChanged("serviceLevelDescription");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public int warehouseCode {
            get {
                return this.warehouseCodeField;
            }
            set {
                this.warehouseCodeField = value;
                this.RaisePropertyChanged("warehouseCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string warehouseDescription {
            get {
                return this.warehouseDescriptionField;
            }
            set {
                this.warehouseDescriptionField = value;
                this.RaisePropertyChanged("warehouseDescription");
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:ws.cnhi.com:orderEntryWithSimulation")]
    public partial class headerWarningMessageListTypeHeaderWarningMessage : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string headerWMessageCodeField;
        
        private string headerWMessageTextField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string headerWMessageCode {
            get {
                return this.headerWMessageCodeField;
            }
            set {
                this.headerWMessageCodeField = value;
                this.RaisePropertyChanged("headerWMessageCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string headerWMessageText {
            get {
                return this.headerWMessageTextField;
            }
            set {
                this.headerWMessageTextField = value;
                this.RaisePropertyChanged("headerWMessageText");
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:ws.cnhi.com:orderEntryWithSimulation")]
    public partial class headerErrorMessageListTypeHeaderErrorMessage : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string headerEMessageCodeField;
        
        private string headerEMessageTextField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string headerEMessageCode {
            get {
                return this.headerEMessageCodeField;
            }
            set {
                this.headerEMessageCodeField = value;
                this.RaisePropertyChanged("headerEMessageCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string headerEMessageText {
            get {
                return this.headerEMessageTextField;
            }
            set {
                this.headerEMessageTextField = value;
                this.RaisePropertyChanged("headerEMessageText");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:orderEntryWithSimulation")]
    public partial class coProduct_PromotionType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string promotionCodeField;
        
        private string promotionNameField;
        
        private string promotionalMessageField;
        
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
        public string promotionName {
            get {
                return this.promotionNameField;
            }
            set {
                this.promotionNameField = value;
                this.RaisePropertyChanged("promotionName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string promotionalMessage {
            get {
                return this.promotionalMessageField;
            }
            set {
                this.promotionalMessageField = value;
                this.RaisePropertyChanged("promotionalMessage");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:orderEntryWithSimulation")]
    public partial class DFS_PromotionType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string[] promotedPartListField;
        
        private System.Nullable<bool> promoAcceptedField;
        
        private bool promoAcceptedFieldSpecified;
        
        private string promotionCodeField;
        
        private string promotionNameField;
        
        private string promotionVendorCodeField;
        
        private string promotionVendorNameField;
        
        private string promotionalMessageField;
        
        [System.Xml.Serialization.XmlElementAttribute("promotedPartList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string[] promotedPartList {
            get {
                return this.promotedPartListField;
            }
            set {
                this.promotedPartListField = value;
                this.RaisePropertyChanged("promotedPartList");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=1)]
        public System.Nullable<bool> promoAccepted {
            get {
                return this.promoAcceptedField;
            }
            set {
                this.promoAcceptedField = value;
                this.RaisePropertyChanged("promoAccepted");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool promoAcceptedSpecified {
            get {
                return this.promoAcceptedFieldSpecified;
            }
            set {
                this.promoAcceptedFieldSpecified = value;
                this.RaisePropertyChanged("promoAcceptedSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string promotionCode {
            get {
                return this.promotionCodeField;
            }
            set {
                this.promotionCodeField = value;
                this.RaisePropertyChanged("promotionCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string promotionName {
            get {
                return this.promotionNameField;
            }
            set {
                this.promotionNameField = value;
                this.RaisePropertyChanged("promotionName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public string promotionVendorCode {
            get {
                return this.promotionVendorCodeField;
            }
            set {
                this.promotionVendorCodeField = value;
                this.RaisePropertyChanged("promotionVendorCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public string promotionVendorName {
            get {
                return this.promotionVendorNameField;
            }
            set {
                this.promotionVendorNameField = value;
                this.RaisePropertyChanged("promotionVendorName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
        public string promotionalMessage {
            get {
                return this.promotionalMessageField;
            }
            set {
                this.promotionalMessageField = value;
                this.RaisePropertyChanged("promotionalMessage");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:orderEntryWithSimulation")]
    public partial class DFS_CustomerPickupType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private DFS_CustomerPickupTypeDFS_partList[] DFS_partListField;
        
        private bool DFS_customerPickupField;
        
        private string DFS_vendorCodeField;
        
        private string DFS_vendorNameField;
        
        [System.Xml.Serialization.XmlElementAttribute("DFS_partList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public DFS_CustomerPickupTypeDFS_partList[] DFS_partList {
            get {
                return this.DFS_partListField;
            }
            set {
                this.DFS_partListField = value;
                this.RaisePropertyChanged("DFS_partList");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public bool DFS_customerPickup {
            get {
                return this.DFS_customerPickupField;
            }
            set {
                this.DFS_customerPickupField = value;
                this.RaisePropertyChanged("DFS_customerPickup");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string DFS_vendorCode {
            get {
                return this.DFS_vendorCodeField;
            }
            set {
                this.DFS_vendorCodeField = value;
                this.RaisePropertyChanged("DFS_vendorCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string DFS_vendorName {
            get {
                return this.DFS_vendorNameField;
            }
            set {
                this.DFS_vendorNameField = value;
                this.RaisePropertyChanged("DFS_vendorName");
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:ws.cnhi.com:orderEntryWithSimulation")]
    public partial class DFS_CustomerPickupTypeDFS_partList : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string DFS_partField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string DFS_part {
            get {
                return this.DFS_partField;
            }
            set {
                this.DFS_partField = value;
                this.RaisePropertyChanged("DFS_part");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:orderEntryWithSimulation")]
    public partial class orderDetailLineType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private linePricingType linePricingField;
        
        private availabilityType availabilityField;
        
        private boatReportTypeBoatLine[] boatReportField;
        
        private lineWarningMessageListTypeLineWarningMessage[] lineWarningMessageListField;
        
        private lineErrorMessageListTypeLineErrorMessage[] lineErrorMessageListField;
        
        private substitutingListPartTypeSubstitutingMessage[] substitutionMessageListField;
        
        private linePromotionType promotionField;
        
        private bool additionalInfoField;
        
        private string binLocationField;
        
        private System.Nullable<System.DateTime> expectedShippingDateField;
        
        private bool expectedShippingDateFieldSpecified;
        
        private string lineCommentField;
        
        private string partField;
        
        private string partDescriptionField;
        
        private System.Nullable<decimal> pkgWeightField;
        
        private bool pkgWeightFieldSpecified;
        
        private int quantityField;
        
        private System.Nullable<int> requestedQtyField;
        
        private bool requestedQtyFieldSpecified;
        
        private string substitutedPartField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public linePricingType linePricing {
            get {
                return this.linePricingField;
            }
            set {
                this.linePricingField = value;
                this.RaisePropertyChanged("linePricing");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public availabilityType availability {
            get {
                return this.availabilityField;
            }
            set {
                this.availabilityField = value;
                this.RaisePropertyChanged("availability");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("boatReport", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public boatReportTypeBoatLine[] boatReport {
            get {
                return this.boatReportField;
            }
            set {
                this.boatReportField = value;
                this.RaisePropertyChanged("boatReport");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("lineWarningMessageList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public lineWarningMessageListTypeLineWarningMessage[] lineWarningMessageList {
            get {
                return this.lineWarningMessageListField;
            }
            set {
                this.lineWarningMessageListField = value;
                this.RaisePropertyChanged("lineWarningMessageList");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("lineErrorMessageList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public lineErrorMessageListTypeLineErrorMessage[] lineErrorMessageList {
            get {
                return this.lineErrorMessageListField;
            }
            set {
                this.lineErrorMessageListField = value;
                this.RaisePropertyChanged("lineErrorMessageList");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("substitutionMessageList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public substitutingListPartTypeSubstitutingMessage[] substitutionMessageList {
            get {
                return this.substitutionMessageListField;
            }
            set {
                this.substitutionMessageListField = value;
                this.RaisePropertyChanged("substitutionMessageList");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
        public linePromotionType promotion {
            get {
                return this.promotionField;
            }
            set {
                this.promotionField = value;
                this.RaisePropertyChanged("promotion");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=7)]
        public bool additionalInfo {
            get {
                return this.additionalInfoField;
            }
            set {
                this.additionalInfoField = value;
                this.RaisePropertyChanged("additionalInfo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=8)]
        public string binLocation {
            get {
                return this.binLocationField;
            }
            set {
                this.binLocationField = value;
                this.RaisePropertyChanged("binLocation");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=9)]
        public System.Nullable<System.DateTime> expectedShippingDate {
            get {
                return this.expectedShippingDateField;
            }
            set {
                this.expectedShippingDateField = value;
                this.RaisePropertyChanged("expectedShippingDate");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool expectedShippingDateSpecified {
            get {
                return this.expectedShippingDateFieldSpecified;
            }
            set {
                this.expectedShippingDateFieldSpecified = value;
                this.RaisePropertyChanged("expectedShippingDateSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=10)]
        public string lineComment {
            get {
                return this.lineCommentField;
            }
            set {
                this.lineCommentField = value;
                this.RaisePropertyChanged("lineComment");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=11)]
        public string part {
            get {
                return this.partField;
            }
            set {
                this.partField = value;
                this.RaisePropertyChanged("part");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=12)]
        public string partDescription {
            get {
                return this.partDescriptionField;
            }
            set {
                this.partDescriptionField = value;
                this.RaisePropertyChanged("partDescription");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=13)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=14)]
        public int quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
                this.RaisePropertyChanged("quantity");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=15)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=16)]
        public string substitutedPart {
            get {
                return this.substitutedPartField;
            }
            set {
                this.substitutedPartField = value;
                this.RaisePropertyChanged("substitutedPart");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:orderEntryWithSimulation")]
    public partial class availabilityType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private availableWharehouseType availability_facingField;
        
        private availableWharehouseType[] availability_othersField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public availableWharehouseType availability_facing {
            get {
                return this.availability_facingField;
            }
            set {
                this.availability_facingField = value;
                this.RaisePropertyChanged("availability_facing");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("availability_others", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public availableWharehouseType[] availability_others {
            get {
                return this.availability_othersField;
            }
            set {
                this.availability_othersField = value;
                this.RaisePropertyChanged("availability_others");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:orderEntryWithSimulation")]
    public partial class availableWharehouseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int codeField;
        
        private string descriptionField;
        
        private int quantityField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public int code {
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:ws.cnhi.com:orderEntryWithSimulation")]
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:ws.cnhi.com:orderEntryWithSimulation")]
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:ws.cnhi.com:orderEntryWithSimulation")]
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:ws.cnhi.com:orderEntryWithSimulation")]
    public partial class substitutingListPartTypeSubstitutingMessage : object, System.ComponentModel.INotifyPropertyChanged {
        
        private substitutingListPartTypeSubstitutingMessageSubstitutingPart[] substitutingPartField;
        
        private int substitutionTypeField;
        
        [System.Xml.Serialization.XmlElementAttribute("substitutingPart", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public substitutingListPartTypeSubstitutingMessageSubstitutingPart[] substitutingPart {
            get {
                return this.substitutingPartField;
            }
            set {
                this.substitutingPartField = value;
                this.RaisePropertyChanged("substitutingPart");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public int substitutionType {
            get {
                return this.substitutionTypeField;
            }
            set {
                this.substitutionTypeField = value;
                this.RaisePropertyChanged("substitutionType");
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:ws.cnhi.com:orderEntryWithSimulation")]
    public partial class substitutingListPartTypeSubstitutingMessageSubstitutingPart : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string additionalInfoField;
        
        private string partField;
        
        private string partDescriptionField;
        
        private int proposedQuantityField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string additionalInfo {
            get {
                return this.additionalInfoField;
            }
            set {
                this.additionalInfoField = value;
                this.RaisePropertyChanged("additionalInfo");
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
        public string partDescription {
            get {
                return this.partDescriptionField;
            }
            set {
                this.partDescriptionField = value;
                this.RaisePropertyChanged("partDescription");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public int proposedQuantity {
            get {
                return this.proposedQuantityField;
            }
            set {
                this.proposedQuantityField = value;
                this.RaisePropertyChanged("proposedQuantity");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:orderEntryWithSimulation")]
    public partial class linePromotionType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string promotionCodeField;
        
        private string promotionGroupNameField;
        
        private string promotionNameField;
        
        private bool promotionReachedField;
        
        private int promotionTypeField;
        
        private string promotionalMessageField;
        
        private decimal scaleLevel1_benefitField;
        
        private decimal scaleLevel1_fromField;
        
        private string scaleLevel1_termField;
        
        private decimal scaleLevel2_benefitField;
        
        private decimal scaleLevel2_fromField;
        
        private string scaleLevel2_termField;
        
        private decimal scaleLevel3_benefitField;
        
        private decimal scaleLevel3_fromField;
        
        private string scaleLevel3_termField;
        
        private decimal scaleLevel4_benefitField;
        
        private decimal scaleLevel4_fromField;
        
        private string scaleLevel4_termField;
        
        private decimal scaleLevel5_benefitField;
        
        private decimal scaleLevel5_fromField;
        
        private string scaleLevel5_termField;
        
        private decimal scaleLevel6_benefitField;
        
        private decimal scaleLevel6_fromField;
        
        private string scaleLevel6_termField;
        
        private decimal scaleLevel7_benefitField;
        
        private decimal scaleLevel7_fromField;
        
        private string scaleLevel7_termField;
        
        private decimal scaleLevel8_benefitField;
        
        private decimal scaleLevel8_fromField;
        
        private string scaleLevel8_termField;
        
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
        public bool promotionReached {
            get {
                return this.promotionReachedField;
            }
            set {
                this.promotionReachedField = value;
                this.RaisePropertyChanged("promotionReached");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public int promotionType {
            get {
                return this.promotionTypeField;
            }
            set {
                this.promotionTypeField = value;
                this.RaisePropertyChanged("promotionType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public string promotionalMessage {
            get {
                return this.promotionalMessageField;
            }
            set {
                this.promotionalMessageField = value;
                this.RaisePropertyChanged("promotionalMessage");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
        public decimal scaleLevel1_benefit {
            get {
                return this.scaleLevel1_benefitField;
            }
            set {
                this.scaleLevel1_benefitField = value;
                this.RaisePropertyChanged("scaleLevel1_benefit");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=7)]
        public decimal scaleLevel1_from {
            get {
                return this.scaleLevel1_fromField;
            }
            set {
                this.scaleLevel1_fromField = value;
                this.RaisePropertyChanged("scaleLevel1_from");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=8)]
        public string scaleLevel1_term {
            get {
                return this.scaleLevel1_termField;
            }
            set {
                this.scaleLevel1_termField = value;
                this.RaisePropertyChanged("scaleLevel1_term");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=9)]
        public decimal scaleLevel2_benefit {
            get {
                return this.scaleLevel2_benefitField;
            }
            set {
                this.scaleLevel2_benefitField = value;
                this.RaisePropertyChanged("scaleLevel2_benefit");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=10)]
        public decimal scaleLevel2_from {
            get {
                return this.scaleLevel2_fromField;
            }
            set {
                this.scaleLevel2_fromField = value;
                this.RaisePropertyChanged("scaleLevel2_from");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=11)]
        public string scaleLevel2_term {
            get {
                return this.scaleLevel2_termField;
            }
            set {
                this.scaleLevel2_termField = value;
                this.RaisePropertyChanged("scaleLevel2_term");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=12)]
        public decimal scaleLevel3_benefit {
            get {
                return this.scaleLevel3_benefitField;
            }
            set {
                this.scaleLevel3_benefitField = value;
                this.RaisePropertyChanged("scaleLevel3_benefit");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=13)]
        public decimal scaleLevel3_from {
            get {
                return this.scaleLevel3_fromField;
            }
            set {
                this.scaleLevel3_fromField = value;
                this.RaisePropertyChanged("scaleLevel3_from");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=14)]
        public string scaleLevel3_term {
            get {
                return this.scaleLevel3_termField;
            }
            set {
                this.scaleLevel3_termField = value;
                this.RaisePropertyChanged("scaleLevel3_term");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=15)]
        public decimal scaleLevel4_benefit {
            get {
                return this.scaleLevel4_benefitField;
            }
            set {
                this.scaleLevel4_benefitField = value;
                this.RaisePropertyChanged("scaleLevel4_benefit");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=16)]
        public decimal scaleLevel4_from {
            get {
                return this.scaleLevel4_fromField;
            }
            set {
                this.scaleLevel4_fromField = value;
                this.RaisePropertyChanged("scaleLevel4_from");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=17)]
        public string scaleLevel4_term {
            get {
                return this.scaleLevel4_termField;
            }
            set {
                this.scaleLevel4_termField = value;
                this.RaisePropertyChanged("scaleLevel4_term");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=18)]
        public decimal scaleLevel5_benefit {
            get {
                return this.scaleLevel5_benefitField;
            }
            set {
                this.scaleLevel5_benefitField = value;
                this.RaisePropertyChanged("scaleLevel5_benefit");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=19)]
        public decimal scaleLevel5_from {
            get {
                return this.scaleLevel5_fromField;
            }
            set {
                this.scaleLevel5_fromField = value;
                this.RaisePropertyChanged("scaleLevel5_from");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=20)]
        public string scaleLevel5_term {
            get {
                return this.scaleLevel5_termField;
            }
            set {
                this.scaleLevel5_termField = value;
                this.RaisePropertyChanged("scaleLevel5_term");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=21)]
        public decimal scaleLevel6_benefit {
            get {
                return this.scaleLevel6_benefitField;
            }
            set {
                this.scaleLevel6_benefitField = value;
                this.RaisePropertyChanged("scaleLevel6_benefit");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=22)]
        public decimal scaleLevel6_from {
            get {
                return this.scaleLevel6_fromField;
            }
            set {
                this.scaleLevel6_fromField = value;
                this.RaisePropertyChanged("scaleLevel6_from");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=23)]
        public string scaleLevel6_term {
            get {
                return this.scaleLevel6_termField;
            }
            set {
                this.scaleLevel6_termField = value;
                this.RaisePropertyChanged("scaleLevel6_term");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=24)]
        public decimal scaleLevel7_benefit {
            get {
                return this.scaleLevel7_benefitField;
            }
            set {
                this.scaleLevel7_benefitField = value;
                this.RaisePropertyChanged("scaleLevel7_benefit");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=25)]
        public decimal scaleLevel7_from {
            get {
                return this.scaleLevel7_fromField;
            }
            set {
                this.scaleLevel7_fromField = value;
                this.RaisePropertyChanged("scaleLevel7_from");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=26)]
        public string scaleLevel7_term {
            get {
                return this.scaleLevel7_termField;
            }
            set {
                this.scaleLevel7_termField = value;
                this.RaisePropertyChanged("scaleLevel7_term");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=27)]
        public decimal scaleLevel8_benefit {
            get {
                return this.scaleLevel8_benefitField;
            }
            set {
                this.scaleLevel8_benefitField = value;
                this.RaisePropertyChanged("scaleLevel8_benefit");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=28)]
        public decimal scaleLevel8_from {
            get {
                return this.scaleLevel8_fromField;
            }
            set {
                this.scaleLevel8_fromField = value;
                this.RaisePropertyChanged("scaleLevel8_from");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=29)]
        public string scaleLevel8_term {
            get {
                return this.scaleLevel8_termField;
            }
            set {
                this.scaleLevel8_termField = value;
                this.RaisePropertyChanged("scaleLevel8_term");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=30)]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:orderEntryWithSimulation")]
    public partial class cancelOpenOrderType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string customerCodeField;
        
        private string customerPrefixField;
        
        private int orderNumberField;
        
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
        public int orderNumber {
            get {
                return this.orderNumberField;
            }
            set {
                this.orderNumberField = value;
                this.RaisePropertyChanged("orderNumber");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:orderEntryWithSimulation")]
    public partial class cancelOpenOrderResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private codeDescription returnCodeField;
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:orderEntryWithSimulation")]
    public partial class getBOATInfoType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string customerCodeField;
        
        private string customerPrefixField;
        
        private System.Nullable<int> orderLineField;
        
        private bool orderLineFieldSpecified;
        
        private int orderNumberField;
        
        private string partField;
        
        private System.Nullable<int> subLineNumberField;
        
        private bool subLineNumberFieldSpecified;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=2)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public int orderNumber {
            get {
                return this.orderNumberField;
            }
            set {
                this.orderNumberField = value;
                this.RaisePropertyChanged("orderNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public string part {
            get {
                return this.partField;
            }
            set {
                this.partField = value;
                this.RaisePropertyChanged("part");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=5)]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:orderEntryWithSimulation")]
    public partial class getBOATInfoResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private codeDescription returnCodeField;
        
        private boatInformationType boatInformationField;
        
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
        public boatInformationType boatInformation {
            get {
                return this.boatInformationField;
            }
            set {
                this.boatInformationField = value;
                this.RaisePropertyChanged("boatInformation");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:orderEntryWithSimulation")]
    public partial class boatInformationType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private boatSummaryType boatSummaryField;
        
        private boatLineType[] boatLinesField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public boatSummaryType boatSummary {
            get {
                return this.boatSummaryField;
            }
            set {
                this.boatSummaryField = value;
                this.RaisePropertyChanged("boatSummary");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("boatLines", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public boatLineType[] boatLines {
            get {
                return this.boatLinesField;
            }
            set {
                this.boatLinesField = value;
                this.RaisePropertyChanged("boatLines");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:orderEntryWithSimulation")]
    public partial class boatSummaryType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string boatMessageField;
        
        private int boatQuantityField;
        
        private System.DateTime orderDateField;
        
        private int orderLineField;
        
        private int orderNumberField;
        
        private int orderTypeField;
        
        private string orderTypeDescriptionField;
        
        private string partField;
        
        private string partDescriptionField;
        
        private int subLineNumberField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string boatMessage {
            get {
                return this.boatMessageField;
            }
            set {
                this.boatMessageField = value;
                this.RaisePropertyChanged("boatMessage");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public int boatQuantity {
            get {
                return this.boatQuantityField;
            }
            set {
                this.boatQuantityField = value;
                this.RaisePropertyChanged("boatQuantity");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public System.DateTime orderDate {
            get {
                return this.orderDateField;
            }
            set {
                this.orderDateField = value;
                this.RaisePropertyChanged("orderDate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public int orderLine {
            get {
                return this.orderLineField;
            }
            set {
                this.orderLineField = value;
                this.RaisePropertyChanged("orderLine");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public int orderNumber {
            get {
                return this.orderNumberField;
            }
            set {
                this.orderNumberField = value;
                this.RaisePropertyChanged("orderNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public int orderType {
            get {
                return this.orderTypeField;
            }
            set {
                this.orderTypeField = value;
                this.RaisePropertyChanged("orderType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
        public string orderTypeDescription {
            get {
                return this.orderTypeDescriptionField;
            }
            set {
                this.orderTypeDescriptionField = value;
                this.RaisePropertyChanged("orderTypeDescription");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=7)]
        public string part {
            get {
                return this.partField;
            }
            set {
                this.partField = value;
                this.RaisePropertyChanged("part");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=8)]
        public string partDescription {
            get {
                return this.partDescriptionField;
            }
            set {
                this.partDescriptionField = value;
                this.RaisePropertyChanged("partDescription");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=9)]
        public int subLineNumber {
            get {
                return this.subLineNumberField;
            }
            set {
                this.subLineNumberField = value;
                this.RaisePropertyChanged("subLineNumber");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:orderEntryWithSimulation")]
    public partial class boatLineType : object, System.ComponentModel.INotifyPropertyChanged {
        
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
}
