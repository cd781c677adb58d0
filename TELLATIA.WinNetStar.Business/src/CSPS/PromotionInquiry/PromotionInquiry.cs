namespace TELLATIA.WinNetStar.Business.CSPS.PromotionInquiry {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="urn:ws.cnhi.com:promotionInquiry", ConfigurationName="CSPS.PromotionInquiry.PromotionInquiry")]
    public interface PromotionInquiry {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:promotionInquiry/getPromotions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.PromotionInquiry.getPromotionsResponse getPromotions(TELLATIA.WinNetStar.Business.CSPS.PromotionInquiry.getPromotionsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:promotionInquiry/getPromoParts", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.PromotionInquiry.getPromoPartsResponse getPromoParts(TELLATIA.WinNetStar.Business.CSPS.PromotionInquiry.getPromoPartsRequest request);
    }
}
