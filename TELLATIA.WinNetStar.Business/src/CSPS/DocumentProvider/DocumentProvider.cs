namespace TELLATIA.WinNetStar.Business.CSPS.DocumentProvider {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.ServiceModel;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class uploadAttachmentRequest
    {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.manufacturer.example:documentProvider")]
        public string userId;

        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.manufacturer.example:documentProvider")]
        public string source;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:ws.manufacturer.example:documentProvider", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.uploadAttachmentType uploadAttachment;

        public uploadAttachmentRequest()
        {
        }

        public uploadAttachmentRequest(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.uploadAttachmentType uploadAttachment)
        {
            this.userId = userId;
            this.source = source;
            this.uploadAttachment = uploadAttachment;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class downloadAttachmentRequest
    {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.manufacturer.example:documentProvider")]
        public string userId;

        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.manufacturer.example:documentProvider")]
        public string source;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:ws.manufacturer.example:documentProvider", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.attachmentInquiryType downloadAttachment;

        public downloadAttachmentRequest()
        {
        }

        public downloadAttachmentRequest(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.attachmentInquiryType downloadAttachment)
        {
            this.userId = userId;
            this.source = source;
            this.downloadAttachment = downloadAttachment;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getRanRequest
    {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.manufacturer.example:documentProvider")]
        public string userId;

        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.manufacturer.example:documentProvider")]
        public string source;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:ws.manufacturer.example:documentProvider", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getRanType getRan;

        public getRanRequest()
        {
        }

        public getRanRequest(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getRanType getRan)
        {
            this.userId = userId;
            this.source = source;
            this.getRan = getRan;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class downloadDeductionPDFRequest
    {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.manufacturer.example:documentProvider")]
        public string userId;

        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.manufacturer.example:documentProvider")]
        public string source;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:ws.manufacturer.example:documentProvider", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.downloadDeductionPDFType downloadDeductionPDF;

        public downloadDeductionPDFRequest()
        {
        }

        public downloadDeductionPDFRequest(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.downloadDeductionPDFType downloadDeductionPDF)
        {
            this.userId = userId;
            this.source = source;
            this.downloadDeductionPDF = downloadDeductionPDF;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getInvoiceZIPRequest
    {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.manufacturer.example:documentProvider")]
        public string userId;

        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.manufacturer.example:documentProvider")]
        public string source;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:ws.manufacturer.example:documentProvider", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getInvoiceZIPType getInvoiceZIP;

        public getInvoiceZIPRequest()
        {
        }

        public getInvoiceZIPRequest(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getInvoiceZIPType getInvoiceZIP)
        {
            this.userId = userId;
            this.source = source;
            this.getInvoiceZIP = getInvoiceZIP;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getOtherDocsZIPRequest
    {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.manufacturer.example:documentProvider")]
        public string userId;

        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.manufacturer.example:documentProvider")]
        public string source;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:ws.manufacturer.example:documentProvider", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getOtherDocsZIPType getOtherDocsZIP;

        public getOtherDocsZIPRequest()
        {
        }

        public getOtherDocsZIPRequest(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getOtherDocsZIPType getOtherDocsZIP)
        {
            this.userId = userId;
            this.source = source;
            this.getOtherDocsZIP = getOtherDocsZIP;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getOrderConfirmationReportRequest
    {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.manufacturer.example:documentProvider")]
        public string userId;

        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.manufacturer.example:documentProvider")]
        public string source;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:ws.manufacturer.example:documentProvider", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getOrderConfirmationReportType getOrderConfirmationReport;

        public getOrderConfirmationReportRequest()
        {
        }

        public getOrderConfirmationReportRequest(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getOrderConfirmationReportType getOrderConfirmationReport)
        {
            this.userId = userId;
            this.source = source;
            this.getOrderConfirmationReport = getOrderConfirmationReport;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getShipmentReportPDFRequest
    {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.manufacturer.example:documentProvider")]
        public string userId;

        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.manufacturer.example:documentProvider")]
        public string source;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:ws.manufacturer.example:documentProvider", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getShipmentReportPDFType getShipmentReportPDF;

        public getShipmentReportPDFRequest()
        {
        }

        public getShipmentReportPDFRequest(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getShipmentReportPDFType getShipmentReportPDF)
        {
            this.userId = userId;
            this.source = source;
            this.getShipmentReportPDF = getShipmentReportPDF;
        }
    }
}
