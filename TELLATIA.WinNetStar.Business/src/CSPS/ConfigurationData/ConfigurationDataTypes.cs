namespace TELLATIA.WinNetStar.Business.CSPS.ConfigurationData {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getWarehouseListRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
        public string userId;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
        public string source;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:ws.cnhi.com:configurationData", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getWarehouseListType getWarehouseList;
        
        public getWarehouseListRequest() {
        }
        
        public getWarehouseListRequest(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getWarehouseListType getWarehouseList) {
            this.userId = userId;
            this.source = source;
            this.getWarehouseList = getWarehouseList;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getWarehouseListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getWarehouseListResponse", Namespace="urn:ws.cnhi.com:configurationData", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getWarehouseListResponseType getWarehouseListResponse1;
        
        public getWarehouseListResponse() {
        }
        
        public getWarehouseListResponse(TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getWarehouseListResponseType getWarehouseListResponse1) {
            this.getWarehouseListResponse1 = getWarehouseListResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getOrderTypeListRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
        public string userId;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
        public string source;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:ws.cnhi.com:configurationData", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getOrderTypeListType getOrderTypeList;
        
        public getOrderTypeListRequest() {
        }
        
        public getOrderTypeListRequest(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getOrderTypeListType getOrderTypeList) {
            this.userId = userId;
            this.source = source;
            this.getOrderTypeList = getOrderTypeList;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getOrderTypeListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getOrderTypeListResponse", Namespace="urn:ws.cnhi.com:configurationData", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getOrderTypeListResponseType getOrderTypeListResponse1;
        
        public getOrderTypeListResponse() {
        }
        
        public getOrderTypeListResponse(TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getOrderTypeListResponseType getOrderTypeListResponse1) {
            this.getOrderTypeListResponse1 = getOrderTypeListResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getOrderTypeListByAddressRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
        public string userId;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
        public string source;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:ws.cnhi.com:configurationData", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getOrderTypeListByAddressType getOrderTypeListByAddress;
        
        public getOrderTypeListByAddressRequest() {
        }
        
        public getOrderTypeListByAddressRequest(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getOrderTypeListByAddressType getOrderTypeListByAddress) {
            this.userId = userId;
            this.source = source;
            this.getOrderTypeListByAddress = getOrderTypeListByAddress;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getOrderTypeListByAddressResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getOrderTypeListByAddressResponse", Namespace="urn:ws.cnhi.com:configurationData", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getOrderTypeListByAddressResponseType getOrderTypeListByAddressResponse1;
        
        public getOrderTypeListByAddressResponse() {
        }
        
        public getOrderTypeListByAddressResponse(TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getOrderTypeListByAddressResponseType getOrderTypeListByAddressResponse1) {
            this.getOrderTypeListByAddressResponse1 = getOrderTypeListByAddressResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getOrderLineStatusListRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
        public string userId;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
        public string source;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:ws.cnhi.com:configurationData", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getOrderLineStatusListType getOrderLineStatusList;
        
        public getOrderLineStatusListRequest() {
        }
        
        public getOrderLineStatusListRequest(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getOrderLineStatusListType getOrderLineStatusList) {
            this.userId = userId;
            this.source = source;
            this.getOrderLineStatusList = getOrderLineStatusList;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getOrderLineStatusListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getOrderLineStatusListResponse", Namespace="urn:ws.cnhi.com:configurationData", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getOrderLineStatusListResponseType getOrderLineStatusListResponse1;
        
        public getOrderLineStatusListResponse() {
        }
        
        public getOrderLineStatusListResponse(TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getOrderLineStatusListResponseType getOrderLineStatusListResponse1) {
            this.getOrderLineStatusListResponse1 = getOrderLineStatusListResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getInvoiceDocumentTypeListRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
        public string userId;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
        public string source;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:ws.cnhi.com:configurationData", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getInvoiceDocumentType getInvoiceDocumentTypeList;
        
        public getInvoiceDocumentTypeListRequest() {
        }
        
        public getInvoiceDocumentTypeListRequest(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getInvoiceDocumentType getInvoiceDocumentTypeList) {
            this.userId = userId;
            this.source = source;
            this.getInvoiceDocumentTypeList = getInvoiceDocumentTypeList;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getInvoiceDocumentTypeListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getInvoiceDocumentTypeListResponse", Namespace="urn:ws.cnhi.com:configurationData", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getInvoiceDocumentTypeListResponseType getInvoiceDocumentTypeListResponse1;
        
        public getInvoiceDocumentTypeListResponse() {
        }
        
        public getInvoiceDocumentTypeListResponse(TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getInvoiceDocumentTypeListResponseType getInvoiceDocumentTypeListResponse1) {
            this.getInvoiceDocumentTypeListResponse1 = getInvoiceDocumentTypeListResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getClaimReasonListRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
        public string userId;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
        public string source;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:ws.cnhi.com:configurationData", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getClaimReasonListType getClaimReasonList;
        
        public getClaimReasonListRequest() {
        }
        
        public getClaimReasonListRequest(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getClaimReasonListType getClaimReasonList) {
            this.userId = userId;
            this.source = source;
            this.getClaimReasonList = getClaimReasonList;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getClaimReasonListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getClaimReasonListResponse", Namespace="urn:ws.cnhi.com:configurationData", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getClaimReasonListResponseType getClaimReasonListResponse1;
        
        public getClaimReasonListResponse() {
        }
        
        public getClaimReasonListResponse(TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getClaimReasonListResponseType getClaimReasonListResponse1) {
            this.getClaimReasonListResponse1 = getClaimReasonListResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getClaimStatusListRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
        public string userId;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
        public string source;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:ws.cnhi.com:configurationData", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getClaimStatusListType getClaimStatusList;
        
        public getClaimStatusListRequest() {
        }
        
        public getClaimStatusListRequest(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getClaimStatusListType getClaimStatusList) {
            this.userId = userId;
            this.source = source;
            this.getClaimStatusList = getClaimStatusList;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getClaimStatusListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getClaimStatusListResponse", Namespace="urn:ws.cnhi.com:configurationData", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getClaimStatusListResponseType getClaimStatusListResponse1;
        
        public getClaimStatusListResponse() {
        }
        
        public getClaimStatusListResponse(TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getClaimStatusListResponseType getClaimStatusListResponse1) {
            this.getClaimStatusListResponse1 = getClaimStatusListResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getBuybackStatusListRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
        public string userId;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
        public string source;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:ws.cnhi.com:configurationData", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getBuybackStatusListType getBuybackStatusList;
        
        public getBuybackStatusListRequest() {
        }
        
        public getBuybackStatusListRequest(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getBuybackStatusListType getBuybackStatusList) {
            this.userId = userId;
            this.source = source;
            this.getBuybackStatusList = getBuybackStatusList;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getBuybackStatusListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getBuybackStatusListResponse", Namespace="urn:ws.cnhi.com:configurationData", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getBuybackStatusListResponseType getBuybackStatusListResponse1;
        
        public getBuybackStatusListResponse() {
        }
        
        public getBuybackStatusListResponse(TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getBuybackStatusListResponseType getBuybackStatusListResponse1) {
            this.getBuybackStatusListResponse1 = getBuybackStatusListResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getBuybackTypeListRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
        public string userId;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
        public string source;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:ws.cnhi.com:configurationData", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getBuybackTypeListType getBuybackTypeList;
        
        public getBuybackTypeListRequest() {
        }
        
        public getBuybackTypeListRequest(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getBuybackTypeListType getBuybackTypeList) {
            this.userId = userId;
            this.source = source;
            this.getBuybackTypeList = getBuybackTypeList;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getBuybackTypeListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getBuybackTypeListResponse", Namespace="urn:ws.cnhi.com:configurationData", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getBuybackTypeListResponseType getBuybackTypeListResponse1;
        
        public getBuybackTypeListResponse() {
        }
        
        public getBuybackTypeListResponse(TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getBuybackTypeListResponseType getBuybackTypeListResponse1) {
            this.getBuybackTypeListResponse1 = getBuybackTypeListResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getBDAsubSystemsRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
        public string userId;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
        public string source;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:ws.cnhi.com:configurationData", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getBDAsubSystemsType getBDAsubSystems;
        
        public getBDAsubSystemsRequest() {
        }
        
        public getBDAsubSystemsRequest(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getBDAsubSystemsType getBDAsubSystems) {
            this.userId = userId;
            this.source = source;
            this.getBDAsubSystems = getBDAsubSystems;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getBDAsubSystemsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getBDAsubSystemsResponse", Namespace="urn:ws.cnhi.com:configurationData", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getBDAsubSystemsResponseType getBDAsubSystemsResponse1;
        
        public getBDAsubSystemsResponse() {
        }
        
        public getBDAsubSystemsResponse(TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getBDAsubSystemsResponseType getBDAsubSystemsResponse1) {
            this.getBDAsubSystemsResponse1 = getBDAsubSystemsResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getSurchargeTypeListRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
        public string userId;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
        public string source;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:ws.cnhi.com:configurationData", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getSurchargeTypeListType getSurchargeTypeList;
        
        public getSurchargeTypeListRequest() {
        }
        
        public getSurchargeTypeListRequest(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getSurchargeTypeListType getSurchargeTypeList) {
            this.userId = userId;
            this.source = source;
            this.getSurchargeTypeList = getSurchargeTypeList;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getSurchargeTypeListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getSurchargeTypeListResponse", Namespace="urn:ws.cnhi.com:configurationData", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getSurchargeTypeListResponseType getSurchargeTypeListResponse1;
        
        public getSurchargeTypeListResponse() {
        }
        
        public getSurchargeTypeListResponse(TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getSurchargeTypeListResponseType getSurchargeTypeListResponse1) {
            this.getSurchargeTypeListResponse1 = getSurchargeTypeListResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getCarrierListRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
        public string userId;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
        public string source;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:ws.cnhi.com:configurationData", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getCarrierListType getCarrierList;
        
        public getCarrierListRequest() {
        }
        
        public getCarrierListRequest(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getCarrierListType getCarrierList) {
            this.userId = userId;
            this.source = source;
            this.getCarrierList = getCarrierList;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getCarrierListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getCarrierListResponse", Namespace="urn:ws.cnhi.com:configurationData", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getCarrierListResponseType getCarrierListResponse1;
        
        public getCarrierListResponse() {
        }
        
        public getCarrierListResponse(TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getCarrierListResponseType getCarrierListResponse1) {
            this.getCarrierListResponse1 = getCarrierListResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getServiceLevelListRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
        public string userId;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
        public string source;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:ws.cnhi.com:configurationData", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getServiceLevelListType getServiceLevelList;
        
        public getServiceLevelListRequest() {
        }
        
        public getServiceLevelListRequest(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getServiceLevelListType getServiceLevelList) {
            this.userId = userId;
            this.source = source;
            this.getServiceLevelList = getServiceLevelList;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getServiceLevelListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getServiceLevelListResponse", Namespace="urn:ws.cnhi.com:configurationData", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getServiceLevelListResponseType getServiceLevelListResponse1;
        
        public getServiceLevelListResponse() {
        }
        
        public getServiceLevelListResponse(TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getServiceLevelListResponseType getServiceLevelListResponse1) {
            this.getServiceLevelListResponse1 = getServiceLevelListResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ConfigurationDataClient : System.ServiceModel.ClientBase<TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.ConfigurationData>, TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.ConfigurationData {
        
        public ConfigurationDataClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getWarehouseListResponse TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.ConfigurationData.getWarehouseList(TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getWarehouseListRequest request) {
            return base.Channel.getWarehouseList(request);
        }
        
        public TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getWarehouseListResponseType getWarehouseList(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getWarehouseListType getWarehouseList1) {
            TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getWarehouseListRequest inValue = new TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getWarehouseListRequest();
            inValue.userId = userId;
            inValue.source = source;
            inValue.getWarehouseList = getWarehouseList1;
            TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getWarehouseListResponse retVal = ((TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.ConfigurationData)(this)).getWarehouseList(inValue);
            return retVal.getWarehouseListResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getOrderTypeListResponse TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.ConfigurationData.getOrderTypeList(TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getOrderTypeListRequest request) {
            return base.Channel.getOrderTypeList(request);
        }
        
        public TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getOrderTypeListResponseType getOrderTypeList(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getOrderTypeListType getOrderTypeList1) {
            TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getOrderTypeListRequest inValue = new TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getOrderTypeListRequest();
            inValue.userId = userId;
            inValue.source = source;
            inValue.getOrderTypeList = getOrderTypeList1;
            TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getOrderTypeListResponse retVal = ((TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.ConfigurationData)(this)).getOrderTypeList(inValue);
            return retVal.getOrderTypeListResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getOrderTypeListByAddressResponse TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.ConfigurationData.getOrderTypeListByAddress(TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getOrderTypeListByAddressRequest request) {
            return base.Channel.getOrderTypeListByAddress(request);
        }
        
        public TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getOrderTypeListByAddressResponseType getOrderTypeListByAddress(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getOrderTypeListByAddressType getOrderTypeListByAddress1) {
            TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getOrderTypeListByAddressRequest inValue = new TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getOrderTypeListByAddressRequest();
            inValue.userId = userId;
            inValue.source = source;
            inValue.getOrderTypeListByAddress = getOrderTypeListByAddress1;
            TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getOrderTypeListByAddressResponse retVal = ((TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.ConfigurationData)(this)).getOrderTypeListByAddress(inValue);
            return retVal.getOrderTypeListByAddressResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getOrderLineStatusListResponse TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.ConfigurationData.getOrderLineStatusList(TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getOrderLineStatusListRequest request) {
            return base.Channel.getOrderLineStatusList(request);
        }
        
        public TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getOrderLineStatusListResponseType getOrderLineStatusList(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getOrderLineStatusListType getOrderLineStatusList1) {
            TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getOrderLineStatusListRequest inValue = new TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getOrderLineStatusListRequest();
            inValue.userId = userId;
            inValue.source = source;
            inValue.getOrderLineStatusList = getOrderLineStatusList1;
            TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getOrderLineStatusListResponse retVal = ((TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.ConfigurationData)(this)).getOrderLineStatusList(inValue);
            return retVal.getOrderLineStatusListResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getInvoiceDocumentTypeListResponse TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.ConfigurationData.getInvoiceDocumentTypeList(TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getInvoiceDocumentTypeListRequest request) {
            return base.Channel.getInvoiceDocumentTypeList(request);
        }
        
        public TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getInvoiceDocumentTypeListResponseType getInvoiceDocumentTypeList(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getInvoiceDocumentType getInvoiceDocumentTypeList1) {
            TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getInvoiceDocumentTypeListRequest inValue = new TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getInvoiceDocumentTypeListRequest();
            inValue.userId = userId;
            inValue.source = source;
            inValue.getInvoiceDocumentTypeList = getInvoiceDocumentTypeList1;
            TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getInvoiceDocumentTypeListResponse retVal = ((TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.ConfigurationData)(this)).getInvoiceDocumentTypeList(inValue);
            return retVal.getInvoiceDocumentTypeListResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getClaimReasonListResponse TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.ConfigurationData.getClaimReasonList(TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getClaimReasonListRequest request) {
            return base.Channel.getClaimReasonList(request);
        }
        
        public TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getClaimReasonListResponseType getClaimReasonList(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getClaimReasonListType getClaimReasonList1) {
            TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getClaimReasonListRequest inValue = new TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getClaimReasonListRequest();
            inValue.userId = userId;
            inValue.source = source;
            inValue.getClaimReasonList = getClaimReasonList1;
            TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getClaimReasonListResponse retVal = ((TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.ConfigurationData)(this)).getClaimReasonList(inValue);
            return retVal.getClaimReasonListResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getClaimStatusListResponse TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.ConfigurationData.getClaimStatusList(TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getClaimStatusListRequest request) {
            return base.Channel.getClaimStatusList(request);
        }
        
        public TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getClaimStatusListResponseType getClaimStatusList(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getClaimStatusListType getClaimStatusList1) {
            TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getClaimStatusListRequest inValue = new TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getClaimStatusListRequest();
            inValue.userId = userId;
            inValue.source = source;
            inValue.getClaimStatusList = getClaimStatusList1;
            TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getClaimStatusListResponse retVal = ((TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.ConfigurationData)(this)).getClaimStatusList(inValue);
            return retVal.getClaimStatusListResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getBuybackStatusListResponse TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.ConfigurationData.getBuybackStatusList(TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getBuybackStatusListRequest request) {
            return base.Channel.getBuybackStatusList(request);
        }
        
        public TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getBuybackStatusListResponseType getBuybackStatusList(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getBuybackStatusListType getBuybackStatusList1) {
            TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getBuybackStatusListRequest inValue = new TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getBuybackStatusListRequest();
            inValue.userId = userId;
            inValue.source = source;
            inValue.getBuybackStatusList = getBuybackStatusList1;
            TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getBuybackStatusListResponse retVal = ((TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.ConfigurationData)(this)).getBuybackStatusList(inValue);
            return retVal.getBuybackStatusListResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getBuybackTypeListResponse TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.ConfigurationData.getBuybackTypeList(TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getBuybackTypeListRequest request) {
            return base.Channel.getBuybackTypeList(request);
        }
        
        public TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getBuybackTypeListResponseType getBuybackTypeList(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getBuybackTypeListType getBuybackTypeList1) {
            TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getBuybackTypeListRequest inValue = new TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getBuybackTypeListRequest();
            inValue.userId = userId;
            inValue.source = source;
            inValue.getBuybackTypeList = getBuybackTypeList1;
            TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getBuybackTypeListResponse retVal = ((TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.ConfigurationData)(this)).getBuybackTypeList(inValue);
            return retVal.getBuybackTypeListResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getBDAsubSystemsResponse TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.ConfigurationData.getBDAsubSystems(TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getBDAsubSystemsRequest request) {
            return base.Channel.getBDAsubSystems(request);
        }
        
        public TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getBDAsubSystemsResponseType getBDAsubSystems(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getBDAsubSystemsType getBDAsubSystems1) {
            TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getBDAsubSystemsRequest inValue = new TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getBDAsubSystemsRequest();
            inValue.userId = userId;
            inValue.source = source;
            inValue.getBDAsubSystems = getBDAsubSystems1;
            TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getBDAsubSystemsResponse retVal = ((TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.ConfigurationData)(this)).getBDAsubSystems(inValue);
            return retVal.getBDAsubSystemsResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getSurchargeTypeListResponse TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.ConfigurationData.getSurchargeTypeList(TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getSurchargeTypeListRequest request) {
            return base.Channel.getSurchargeTypeList(request);
        }
        
        public TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getSurchargeTypeListResponseType getSurchargeTypeList(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getSurchargeTypeListType getSurchargeTypeList1) {
            TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getSurchargeTypeListRequest inValue = new TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getSurchargeTypeListRequest();
            inValue.userId = userId;
            inValue.source = source;
            inValue.getSurchargeTypeList = getSurchargeTypeList1;
            TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getSurchargeTypeListResponse retVal = ((TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.ConfigurationData)(this)).getSurchargeTypeList(inValue);
            return retVal.getSurchargeTypeListResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getCarrierListResponse TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.ConfigurationData.getCarrierList(TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getCarrierListRequest request) {
            return base.Channel.getCarrierList(request);
        }
        
        public TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getCarrierListResponseType getCarrierList(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getCarrierListType getCarrierList1) {
            TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getCarrierListRequest inValue = new TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getCarrierListRequest();
            inValue.userId = userId;
            inValue.source = source;
            inValue.getCarrierList = getCarrierList1;
            TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getCarrierListResponse retVal = ((TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.ConfigurationData)(this)).getCarrierList(inValue);
            return retVal.getCarrierListResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getServiceLevelListResponse TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.ConfigurationData.getServiceLevelList(TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getServiceLevelListRequest request) {
            return base.Channel.getServiceLevelList(request);
        }
        
        public TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getServiceLevelListResponseType getServiceLevelList(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getServiceLevelListType getServiceLevelList1) {
            TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getServiceLevelListRequest inValue = new TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getServiceLevelListRequest();
            inValue.userId = userId;
            inValue.source = source;
            inValue.getServiceLevelList = getServiceLevelList1;
            TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getServiceLevelListResponse retVal = ((TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.ConfigurationData)(this)).getServiceLevelList(inValue);
            return retVal.getServiceLevelListResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
    public partial class getWarehouseListType : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
    public partial class getWarehouseListResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private codeDescription returnCodeField;
        
        private warehouseType[] warehouseListField;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute("warehouseList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public warehouseType[] warehouseList {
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
    public partial class getOrderTypeListType : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
    public partial class getOrderTypeListResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private codeDescription returnCodeField;
        
        private orderTypeType[] orderTypeListField;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute("orderTypeList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public orderTypeType[] orderTypeList {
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
    public partial class getOrderTypeListByAddressType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string customerPrefixField;
        
        private string customerCodeField;
        
        private int retailCodeField;
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
    public partial class getOrderTypeListByAddressResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private codeDescription returnCodeField;
        
        private orderTypeType[] orderTypeListField;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute("orderTypeList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public orderTypeType[] orderTypeList {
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
    public partial class getOrderLineStatusListType : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
    public partial class getOrderLineStatusListResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private codeDescription returnCodeField;
        
        private codeDescription[] orderLineStatusListField;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute("orderLineStatusList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public codeDescription[] orderLineStatusList {
            get {
                return this.orderLineStatusListField;
            }
            set {
                this.orderLineStatusListField = value;
                this.RaisePropertyChanged("orderLineStatusList");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
    public partial class getInvoiceDocumentType : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
    public partial class getInvoiceDocumentTypeListResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private codeDescription returnCodeField;
        
        private codeDescription[] invoiceDocumentListField;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute("invoiceDocumentList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public codeDescription[] invoiceDocumentList {
            get {
                return this.invoiceDocumentListField;
            }
            set {
                this.invoiceDocumentListField = value;
                this.RaisePropertyChanged("invoiceDocumentList");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
    public partial class getClaimReasonListType : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
    public partial class getClaimReasonListResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private codeDescription returnCodeField;
        
        private claimReasonInstance[] claimReasonListField;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute("claimReasonList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public claimReasonInstance[] claimReasonList {
            get {
                return this.claimReasonListField;
            }
            set {
                this.claimReasonListField = value;
                this.RaisePropertyChanged("claimReasonList");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
    public partial class getClaimStatusListType : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
    public partial class getClaimStatusListResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private codeDescription returnCodeField;
        
        private codeDescription[] claimStatusListField;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute("claimStatusList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public codeDescription[] claimStatusList {
            get {
                return this.claimStatusListField;
            }
            set {
                this.claimStatusListField = value;
                this.RaisePropertyChanged("claimStatusList");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
    public partial class getBuybackStatusListType : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
    public partial class getBuybackStatusListResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private codeDescription returnCodeField;
        
        private codeDescription[] buybackStatusListField;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute("buybackStatusList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public codeDescription[] buybackStatusList {
            get {
                return this.buybackStatusListField;
            }
            set {
                this.buybackStatusListField = value;
                this.RaisePropertyChanged("buybackStatusList");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
    public partial class getBuybackTypeListType : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
    public partial class getBuybackTypeListResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private codeDescription returnCodeField;
        
        private codeDescription[] buybackTypeListField;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute("buybackTypeList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public codeDescription[] buybackTypeList {
            get {
                return this.buybackTypeListField;
            }
            set {
                this.buybackTypeListField = value;
                this.RaisePropertyChanged("buybackTypeList");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
    public partial class getBDAsubSystemsType : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
    public partial class getBDAsubSystemsResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private codeDescription returnCodeField;
        
        private codeDescription[] BDAsubSystemListField;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute("BDAsubSystemList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public codeDescription[] BDAsubSystemList {
            get {
                return this.BDAsubSystemListField;
            }
            set {
                this.BDAsubSystemListField = value;
                this.RaisePropertyChanged("BDAsubSystemList");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
    public partial class getSurchargeTypeListType : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
    public partial class getSurchargeTypeListResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private codeDescription returnCodeField;
        
        private codeDescription[] surchargeTypeListField;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute("surchargeTypeList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public codeDescription[] surchargeTypeList {
            get {
                return this.surchargeTypeListField;
            }
            set {
                this.surchargeTypeListField = value;
                this.RaisePropertyChanged("surchargeTypeList");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
    public partial class getCarrierListType : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
    public partial class getCarrierListResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private codeDescription returnCodeField;
        
        private carrierType[] carrierListField;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute("carrierList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public carrierType[] carrierList {
            get {
                return this.carrierListField;
            }
            set {
                this.carrierListField = value;
                this.RaisePropertyChanged("carrierList");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
    public partial class getServiceLevelListType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string customerPrefixField;
        
        private string customerCodeField;
        
        private int retailCodeField;
        
        private int orderTypeCodeField;
        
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
        public int orderTypeCode {
            get {
                return this.orderTypeCodeField;
            }
            set {
                this.orderTypeCodeField = value;
                this.RaisePropertyChanged("orderTypeCode");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
    public partial class getServiceLevelListResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private codeDescription returnCodeField;
        
        private warehouseSLType[] warehouseListField;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute("warehouseList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public warehouseSLType[] warehouseList {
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
    public partial class warehouseType : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
    public partial class orderTypeType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string codeField;
        
        private string descriptionField;
        
        private string treatmentField;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string treatment {
            get {
                return this.treatmentField;
            }
            set {
                this.treatmentField = value;
                this.RaisePropertyChanged("treatment");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
    public partial class carrierType : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
    public partial class claimReasonInstance : object, System.ComponentModel.INotifyPropertyChanged {
        
        private claimReasonInstanceFieldToEnable fieldToEnableField;
        
        private string claimTypeField;
        
        private string codeField;
        
        private System.Nullable<int> daysForStockReturnField;
        
        private bool daysForStockReturnFieldSpecified;
        
        private System.Nullable<int> daysToComplaintField;
        
        private bool daysToComplaintFieldSpecified;
        
        private string descriptionField;
        
        private System.Nullable<bool> hazardousAllowedField;
        
        private bool hazardousAllowedFieldSpecified;
        
        private System.Nullable<decimal> minimumAmountField;
        
        private bool minimumAmountFieldSpecified;
        
        private System.Nullable<bool> stockReturnField;
        
        private bool stockReturnFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public claimReasonInstanceFieldToEnable fieldToEnable {
            get {
                return this.fieldToEnableField;
            }
            set {
                this.fieldToEnableField = value;
                this.RaisePropertyChanged("fieldToEnable");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string claimType {
            get {
                return this.claimTypeField;
            }
            set {
                this.claimTypeField = value;
                this.RaisePropertyChanged("claimType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
                this.RaisePropertyChanged("code");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=3)]
        public System.Nullable<int> daysForStockReturn {
            get {
                return this.daysForStockReturnField;
            }
            set {
                this.daysForStockReturnField = value;
                this.RaisePropertyChanged("daysForStockReturn");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool daysForStockReturnSpecified {
            get {
                return this.daysForStockReturnFieldSpecified;
            }
            set {
                this.daysForStockReturnFieldSpecified = value;
                this.RaisePropertyChanged("daysForStockReturnSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=4)]
        public System.Nullable<int> daysToComplaint {
            get {
                return this.daysToComplaintField;
            }
            set {
                this.daysToComplaintField = value;
                this.RaisePropertyChanged("daysToComplaint");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool daysToComplaintSpecified {
            get {
                return this.daysToComplaintFieldSpecified;
            }
            set {
                this.daysToComplaintFieldSpecified = value;
                this.RaisePropertyChanged("daysToComplaintSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
                this.RaisePropertyChanged("description");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=6)]
        public System.Nullable<bool> hazardousAllowed {
            get {
                return this.hazardousAllowedField;
            }
            set {
                this.hazardousAllowedField = value;
                this.RaisePropertyChanged("hazardousAllowed");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hazardousAllowedSpecified {
            get {
                return this.hazardousAllowedFieldSpecified;
            }
            set {
                this.hazardousAllowedFieldSpecified = value;
                this.RaisePropertyChanged("hazardousAllowedSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=7)]
        public System.Nullable<decimal> minimumAmount {
            get {
                return this.minimumAmountField;
            }
            set {
                this.minimumAmountField = value;
                this.RaisePropertyChanged("minimumAmount");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minimumAmountSpecified {
            get {
                return this.minimumAmountFieldSpecified;
            }
            set {
                this.minimumAmountFieldSpecified = value;
                this.RaisePropertyChanged("minimumAmountSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=8)]
        public System.Nullable<bool> stockReturn {
            get {
                return this.stockReturnField;
            }
            set {
                this.stockReturnField = value;
                this.RaisePropertyChanged("stockReturn");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stockReturnSpecified {
            get {
                return this.stockReturnFieldSpecified;
            }
            set {
                this.stockReturnFieldSpecified = value;
                this.RaisePropertyChanged("stockReturnSpecified");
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:ws.cnhi.com:configurationData")]
    public partial class claimReasonInstanceFieldToEnable : object, System.ComponentModel.INotifyPropertyChanged {
        
        private opt_mand_disab_Type VATField;
        
        private opt_mand_disab_Type basicDiscount_PercField;
        
        private opt_mand_disab_Type caseNumberField;
        
        private opt_mand_disab_Type creditPriceField;
        
        private opt_mand_disab_Type deliveryDocumentField;
        
        private opt_mand_disab_Type deliveryDocumentDateField;
        
        private opt_mand_disab_Type extraDiscount_PercField;
        
        private opt_mand_disab_Type invoiceNumberField;
        
        private opt_mand_disab_Type notesField;
        
        private opt_mand_disab_Type receivedPartField;
        
        private opt_mand_disab_Type surchargesField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public opt_mand_disab_Type VAT {
            get {
                return this.VATField;
            }
            set {
                this.VATField = value;
                this.RaisePropertyChanged("VAT");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public opt_mand_disab_Type basicDiscount_Perc {
            get {
                return this.basicDiscount_PercField;
            }
            set {
                this.basicDiscount_PercField = value;
                this.RaisePropertyChanged("basicDiscount_Perc");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public opt_mand_disab_Type caseNumber {
            get {
                return this.caseNumberField;
            }
            set {
                this.caseNumberField = value;
                this.RaisePropertyChanged("caseNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public opt_mand_disab_Type creditPrice {
            get {
                return this.creditPriceField;
            }
            set {
                this.creditPriceField = value;
                this.RaisePropertyChanged("creditPrice");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public opt_mand_disab_Type deliveryDocument {
            get {
                return this.deliveryDocumentField;
            }
            set {
                this.deliveryDocumentField = value;
                this.RaisePropertyChanged("deliveryDocument");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public opt_mand_disab_Type deliveryDocumentDate {
            get {
                return this.deliveryDocumentDateField;
            }
            set {
                this.deliveryDocumentDateField = value;
                this.RaisePropertyChanged("deliveryDocumentDate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
        public opt_mand_disab_Type extraDiscount_Perc {
            get {
                return this.extraDiscount_PercField;
            }
            set {
                this.extraDiscount_PercField = value;
                this.RaisePropertyChanged("extraDiscount_Perc");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=7)]
        public opt_mand_disab_Type invoiceNumber {
            get {
                return this.invoiceNumberField;
            }
            set {
                this.invoiceNumberField = value;
                this.RaisePropertyChanged("invoiceNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=8)]
        public opt_mand_disab_Type notes {
            get {
                return this.notesField;
            }
            set {
                this.notesField = value;
                this.RaisePropertyChanged("notes");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=9)]
        public opt_mand_disab_Type receivedPart {
            get {
                return this.receivedPartField;
            }
            set {
                this.receivedPartField = value;
                this.RaisePropertyChanged("receivedPart");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=10)]
        public opt_mand_disab_Type surcharges {
            get {
                return this.surchargesField;
            }
            set {
                this.surchargesField = value;
                this.RaisePropertyChanged("surcharges");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
    public partial class warehouseSLType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private warehouseSLTypeServiceLevels[] serviceLevelsField;
        
        private bool availableSLField;
        
        private int whCodeField;
        
        [System.Xml.Serialization.XmlElementAttribute("serviceLevels", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public warehouseSLTypeServiceLevels[] serviceLevels {
            get {
                return this.serviceLevelsField;
            }
            set {
                this.serviceLevelsField = value;
                this.RaisePropertyChanged("serviceLevels");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public bool availableSL {
            get {
                return this.availableSLField;
            }
            set {
                this.availableSLField = value;
                this.RaisePropertyChanged("availableSL");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public int whCode {
            get {
                return this.whCodeField;
            }
            set {
                this.whCodeField = value;
                this.RaisePropertyChanged("whCode");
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:ws.cnhi.com:configurationData")]
    public partial class warehouseSLTypeServiceLevels : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string carrierCodeField;
        
        private string upgradeDowngradeField;
        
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
        public string upgradeDowngrade {
            get {
                return this.upgradeDowngradeField;
            }
            set {
                this.upgradeDowngradeField = value;
                this.RaisePropertyChanged("upgradeDowngrade");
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
