namespace TELLATIA.WinNetStar.Business.CSPS.PartInquiry {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="urn:ws.cnhi.com:partInquiry", ConfigurationName="CSPS.PartInquiry.PartInquiry")]
    public interface PartInquiry {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:partInquiry/getAvailability", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getAvailabilityResponse getAvailability(TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getAvailabilityRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:partInquiry/getNotes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getNotesResponse getNotes(TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getNotesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:partInquiry/getPrice", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getPriceResponse getPrice(TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getPriceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:partInquiry/getDimensions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getDimensionsResponse getDimensions(TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getDimensionsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:partInquiry/getGeneralInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getGeneralInfoResponse getGeneralInfo(TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getGeneralInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:partInquiry/getSupersession", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getSupersessionResponse getSupersession(TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getSupersessionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:partInquiry/insertLostSales", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.PartInquiry.insertLostSalesResponse insertLostSales(TELLATIA.WinNetStar.Business.CSPS.PartInquiry.insertLostSalesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:partInquiry/getRemanInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getRemanInfoResponse getRemanInfo(TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getRemanInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:partInquiry/getVintageAvailability", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getVintageAvailabilityResponse getVintageAvailability(TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getVintageAvailabilityRequest request);
    }
}
