namespace TELLATIA.WinNetStar.Business.CSPS.BackorderCancellation {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="urn:ws.cnhi.com:backorderCancellation", ConfigurationName="CSPS.BackorderCancellation.BackorderCancellation")]
    public interface BackorderCancellation {
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:backorderCancellation/backorderInquiry", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.BackorderCancellation.backorderInquiryResponse backorderInquiry(TELLATIA.WinNetStar.Business.CSPS.BackorderCancellation.backorderInquiryRequest request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:backorderCancellation/cancelBackorder", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.BackorderCancellation.cancelBackorderResponse cancelBackorder(TELLATIA.WinNetStar.Business.CSPS.BackorderCancellation.cancelBackorderRequest request);
    }
}
