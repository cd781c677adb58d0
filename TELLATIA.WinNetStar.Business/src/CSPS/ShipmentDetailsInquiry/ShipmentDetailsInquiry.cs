namespace TELLATIA.WinNetStar.Business.CSPS.ShipmentDetailsInquiry {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="urn:ws.cnhi.com:shipmentDetailsInquiry", ConfigurationName="CSPS.ShipmentDetailsInquiry.ShipmentDetailsInquiry")]
    public interface ShipmentDetailsInquiry {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:shipmentDetailsInquiry/getShipmentDetails", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.ShipmentDetailsInquiry.getShipmentDetailsResponse getShipmentDetails(TELLATIA.WinNetStar.Business.CSPS.ShipmentDetailsInquiry.getShipmentDetailsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:shipmentDetailsInquiry/getTrackingDetails", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.ShipmentDetailsInquiry.getTrackingDetailsResponse getTrackingDetails(TELLATIA.WinNetStar.Business.CSPS.ShipmentDetailsInquiry.getTrackingDetailsRequest request);
    }
}
