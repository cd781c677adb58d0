namespace TELLATIA.WinNetStar.Business.CSPS.DocumentProvider {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="urn:ws.cnhi.com:documentProvider", ConfigurationName="CSPS.DocumentProvider.DocumentProvider")]
    public interface DocumentProvider {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:documentProvider/uploadAttachment", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.uploadAttachmentResponse uploadAttachment(TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.uploadAttachmentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:documentProvider/downloadAttachment", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.downloadAttachmentResponse downloadAttachment(TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.downloadAttachmentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:claimManagement/getRan", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getRanResponse getRan(TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getRanRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:documentProvider/downloadDeductionPDF", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.downloadDeductionPDFResponse downloadDeductionPDF(TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.downloadDeductionPDFRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:documentProvider/getInvoicePDF", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getInvoiceZIPResponse getInvoiceZIP(TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getInvoiceZIPRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:documentProvider/getOtherDocsZIP", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getOtherDocsZIPResponse getOtherDocsZIP(TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getOtherDocsZIPRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:documentProvider/getOrderConfirmationReport", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getOrderConfirmationReportResponse getOrderConfirmationReport(TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getOrderConfirmationReportRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:documentProvider/getShipmentReportPDF", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getShipmentReportPDFResponse getShipmentReportPDF(TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getShipmentReportPDFRequest request);
    }
}
