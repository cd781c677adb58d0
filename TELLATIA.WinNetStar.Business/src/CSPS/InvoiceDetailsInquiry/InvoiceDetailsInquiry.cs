namespace TELLATIA.WinNetStar.Business.CSPS.InvoiceDetailsInquiry {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="urn:ws.cnhi.com:invoiceDetailsInquiry", ConfigurationName="CSPS.InvoiceDetailsInquiry.InvoiceDetailsInquiry")]
    public interface InvoiceDetailsInquiry {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:invoiceDetailsInquiry/getInvoiceList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.InvoiceDetailsInquiry.getInvoiceListResponse getInvoiceList(TELLATIA.WinNetStar.Business.CSPS.InvoiceDetailsInquiry.getInvoiceListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:invoiceDetailsInquiry/getInvoiceLines", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.InvoiceDetailsInquiry.getInvoiceLinesResponse getInvoiceLines(TELLATIA.WinNetStar.Business.CSPS.InvoiceDetailsInquiry.getInvoiceLinesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:invoiceDetailsInquiry/getInvoiceDetails", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.InvoiceDetailsInquiry.getInvoiceDetailsResponse getInvoiceDetails(TELLATIA.WinNetStar.Business.CSPS.InvoiceDetailsInquiry.getInvoiceDetailsRequest request);
    }
}
