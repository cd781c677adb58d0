namespace TELLATIA.WinNetStar.Business.CSPS.OrderStatusInquiry {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="urn:ws.cnhi.com:orderStatusInquiry", ConfigurationName="CSPS.OrderStatusInquiry.OrderStatusInquiry")]
    public interface OrderStatusInquiry {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:orderStatusInquiry/getOrderHeaderDetails", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.OrderStatusInquiry.getOrderHeaderDetailsResponse getOrderHeaderDetails(TELLATIA.WinNetStar.Business.CSPS.OrderStatusInquiry.getOrderHeaderDetailsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:orderStatusInquiry/getOrderLineDetails", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.OrderStatusInquiry.getOrderLineDetailsResponse getOrderLineDetails(TELLATIA.WinNetStar.Business.CSPS.OrderStatusInquiry.getOrderLineDetailsRequest request);
    }
}
