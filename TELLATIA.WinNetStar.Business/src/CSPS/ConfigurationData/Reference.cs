namespace TELLATIA.WinNetStar.Business.CSPS.ConfigurationData {
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:configurationData")]
    [System.SerializableAttribute()]
    public enum opt_mand_disab_Type {
        
        /// <remarks/>
        optional,
        
        /// <remarks/>
        mandatory,
        
        /// <remarks/>
        disabled,
    }
}

namespace TELLATIA.WinNetStar.Business.CSPS.ConfigurationData {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="urn:ws.cnhi.com:configurationData", ConfigurationName="CSPS.ConfigurationData.ConfigurationData")]
    public interface ConfigurationData {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:configurationData/getWarehouseList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getWarehouseListResponse getWarehouseList(TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getWarehouseListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:configurationData/getOrderTypeList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getOrderTypeListResponse getOrderTypeList(TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getOrderTypeListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:configurationData/getOrderTypeListByAddress", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getOrderTypeListByAddressResponse getOrderTypeListByAddress(TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getOrderTypeListByAddressRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:configurationData/getOrderLineStatusList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getOrderLineStatusListResponse getOrderLineStatusList(TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getOrderLineStatusListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:configurationData/getInvoiceDocumentTypeList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getInvoiceDocumentTypeListResponse getInvoiceDocumentTypeList(TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getInvoiceDocumentTypeListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:configurationData/getClaimReasonList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getClaimReasonListResponse getClaimReasonList(TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getClaimReasonListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:configurationData/getClaimStatusList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getClaimStatusListResponse getClaimStatusList(TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getClaimStatusListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:configurationData/getBuybackStatusList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getBuybackStatusListResponse getBuybackStatusList(TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getBuybackStatusListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:configurationData/getBuybackTypeList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getBuybackTypeListResponse getBuybackTypeList(TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getBuybackTypeListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:configurationData/getBDAsubSystems", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getBDAsubSystemsResponse getBDAsubSystems(TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getBDAsubSystemsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:configurationData/getSurchargeTypeList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getSurchargeTypeListResponse getSurchargeTypeList(TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getSurchargeTypeListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:configurationData/getCarrierList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getCarrierListResponse getCarrierList(TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getCarrierListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:configurationData/getServiceLevelList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getServiceLevelListResponse getServiceLevelList(TELLATIA.WinNetStar.Business.CSPS.ConfigurationData.getServiceLevelListRequest request);
    }
}
