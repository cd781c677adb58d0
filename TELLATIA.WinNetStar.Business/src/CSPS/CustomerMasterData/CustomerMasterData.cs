namespace TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="urn:ws.cnhi.com:customerMasterData", ConfigurationName="CSPS.CustomerMasterData.CustomerMasterData")]
    public interface CustomerMasterData {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:customerMasterData/getCustomerDetails", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.getCustomerDetailsResponse getCustomerDetails(TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.getCustomerDetailsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:customerMasterData/getRetailShipTo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.getRetailShipToResponse getRetailShipTo(TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.getRetailShipToRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:customerMasterData/manageRetailShipTo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.manageRetailShipToResponse manageRetailShipTo(TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.manageRetailShipToRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:customerMasterData/getContract", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.getContractResponse getContract(TELLATIA.WinNetStar.Business.CSPS.CustomerMasterData.getContractRequest request);
    }
}
