namespace TELLATIA.WinNetStar.Business.CSPS.BuybackManagement {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="urn:ws.cnhi.com:buybackManagement", ConfigurationName="CSPS.BuybackManagement.BuybackManagement")]
    public interface BuybackManagement {
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:buybackManagement/getBuybackDetails", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.getBuybackDetailsResponse getBuybackDetails(TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.getBuybackDetailsRequest request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:buybackManagement/verifyBuyback", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.verifyBuybackResponse verifyBuyback(TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.verifyBuybackRequest request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:buybackManagement/confirmBuyback", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.confirmBuybackResponse confirmBuyback(TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.confirmBuybackRequest request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:buybackManagement/cancelBuyback", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.cancelBuybackResponse cancelBuyback(TELLATIA.WinNetStar.Business.CSPS.BuybackManagement.cancelBuybackRequest request);
    }
}
