namespace TELLATIA.WinNetStar.Business.CSPS.DocumentProvider {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class uploadAttachmentResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="uploadAttachmentResponse", Namespace="urn:ws.manufacturer.example:documentProvider", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.uploadAttachmentResponseType uploadAttachmentResponse1;
        
        public uploadAttachmentResponse() {
        }
        
        public uploadAttachmentResponse(TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.uploadAttachmentResponseType uploadAttachmentResponse1) {
            this.uploadAttachmentResponse1 = uploadAttachmentResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class downloadAttachmentResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="downloadAttachmentResponse", Namespace="urn:ws.manufacturer.example:documentProvider", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.downloadAttachmentResponseType downloadAttachmentResponse1;
        
        public downloadAttachmentResponse() {
        }
        
        public downloadAttachmentResponse(TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.downloadAttachmentResponseType downloadAttachmentResponse1) {
            this.downloadAttachmentResponse1 = downloadAttachmentResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getRanResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getRanResponse", Namespace="urn:ws.manufacturer.example:documentProvider", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getRanResponseType getRanResponse1;
        
        public getRanResponse() {
        }
        
        public getRanResponse(TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getRanResponseType getRanResponse1) {
            this.getRanResponse1 = getRanResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class downloadDeductionPDFResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="downloadDeductionPDFResponse", Namespace="urn:ws.manufacturer.example:documentProvider", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.downloadDeductionPDFResponseType downloadDeductionPDFResponse1;
        
        public downloadDeductionPDFResponse() {
        }
        
        public downloadDeductionPDFResponse(TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.downloadDeductionPDFResponseType downloadDeductionPDFResponse1) {
            this.downloadDeductionPDFResponse1 = downloadDeductionPDFResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getInvoiceZIPResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getInvoiceZIPResponse", Namespace="urn:ws.manufacturer.example:documentProvider", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getInvoiceZIPResponseType getInvoiceZIPResponse1;
        
        public getInvoiceZIPResponse() {
        }
        
        public getInvoiceZIPResponse(TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getInvoiceZIPResponseType getInvoiceZIPResponse1) {
            this.getInvoiceZIPResponse1 = getInvoiceZIPResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getOtherDocsZIPResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getOtherDocsZIPResponse", Namespace="urn:ws.manufacturer.example:documentProvider", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getOtherDocsZIPResponseType getOtherDocsZIPResponse1;
        
        public getOtherDocsZIPResponse() {
        }
        
        public getOtherDocsZIPResponse(TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getOtherDocsZIPResponseType getOtherDocsZIPResponse1) {
            this.getOtherDocsZIPResponse1 = getOtherDocsZIPResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getOrderConfirmationReportResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getOrderConfirmationReportResponse", Namespace="urn:ws.manufacturer.example:documentProvider", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getOrderConfirmationReportResponseType getOrderConfirmationReportResponse1;
        
        public getOrderConfirmationReportResponse() {
        }
        
        public getOrderConfirmationReportResponse(TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getOrderConfirmationReportResponseType getOrderConfirmationReportResponse1) {
            this.getOrderConfirmationReportResponse1 = getOrderConfirmationReportResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getShipmentReportPDFResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getShipmentReportPDFResponse", Namespace="urn:ws.manufacturer.example:documentProvider", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getShipmentAttachmentResponseType getShipmentReportPDFResponse1;
        
        public getShipmentReportPDFResponse() {
        }
        
        public getShipmentReportPDFResponse(TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getShipmentAttachmentResponseType getShipmentReportPDFResponse1) {
            this.getShipmentReportPDFResponse1 = getShipmentReportPDFResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class DocumentProviderClient : System.ServiceModel.ClientBase<TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.DocumentProvider>, TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.DocumentProvider {
        
        public DocumentProviderClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.uploadAttachmentResponse TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.DocumentProvider.uploadAttachment(TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.uploadAttachmentRequest request) {
            return base.Channel.uploadAttachment(request);
        }
        
        public TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.uploadAttachmentResponseType uploadAttachment(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.uploadAttachmentType uploadAttachment1) {
            TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.uploadAttachmentRequest inValue = new TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.uploadAttachmentRequest();
            inValue.userId = userId;
            inValue.source = source;
            inValue.uploadAttachment = uploadAttachment1;
            TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.uploadAttachmentResponse retVal = ((TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.DocumentProvider)(this)).uploadAttachment(inValue);
            return retVal.uploadAttachmentResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.downloadAttachmentResponse TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.DocumentProvider.downloadAttachment(TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.downloadAttachmentRequest request) {
            return base.Channel.downloadAttachment(request);
        }
        
        public TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.downloadAttachmentResponseType downloadAttachment(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.attachmentInquiryType downloadAttachment1) {
            TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.downloadAttachmentRequest inValue = new TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.downloadAttachmentRequest();
            inValue.userId = userId;
            inValue.source = source;
            inValue.downloadAttachment = downloadAttachment1;
            TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.downloadAttachmentResponse retVal = ((TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.DocumentProvider)(this)).downloadAttachment(inValue);
            return retVal.downloadAttachmentResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getRanResponse TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.DocumentProvider.getRan(TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getRanRequest request) {
            return base.Channel.getRan(request);
        }
        
        public TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getRanResponseType getRan(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getRanType getRan1) {
            TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getRanRequest inValue = new TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getRanRequest();
            inValue.userId = userId;
            inValue.source = source;
            inValue.getRan = getRan1;
            TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getRanResponse retVal = ((TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.DocumentProvider)(this)).getRan(inValue);
            return retVal.getRanResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.downloadDeductionPDFResponse TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.DocumentProvider.downloadDeductionPDF(TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.downloadDeductionPDFRequest request) {
            return base.Channel.downloadDeductionPDF(request);
        }
        
        public TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.downloadDeductionPDFResponseType downloadDeductionPDF(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.downloadDeductionPDFType downloadDeductionPDF1) {
            TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.downloadDeductionPDFRequest inValue = new TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.downloadDeductionPDFRequest();
            inValue.userId = userId;
            inValue.source = source;
            inValue.downloadDeductionPDF = downloadDeductionPDF1;
            TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.downloadDeductionPDFResponse retVal = ((TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.DocumentProvider)(this)).downloadDeductionPDF(inValue);
            return retVal.downloadDeductionPDFResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getInvoiceZIPResponse TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.DocumentProvider.getInvoiceZIP(TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getInvoiceZIPRequest request) {
            return base.Channel.getInvoiceZIP(request);
        }
        
        public TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getInvoiceZIPResponseType getInvoiceZIP(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getInvoiceZIPType getInvoiceZIP1) {
            TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getInvoiceZIPRequest inValue = new TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getInvoiceZIPRequest();
            inValue.userId = userId;
            inValue.source = source;
            inValue.getInvoiceZIP = getInvoiceZIP1;
            TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getInvoiceZIPResponse retVal = ((TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.DocumentProvider)(this)).getInvoiceZIP(inValue);
            return retVal.getInvoiceZIPResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getOtherDocsZIPResponse TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.DocumentProvider.getOtherDocsZIP(TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getOtherDocsZIPRequest request) {
            return base.Channel.getOtherDocsZIP(request);
        }
        
        public TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getOtherDocsZIPResponseType getOtherDocsZIP(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getOtherDocsZIPType getOtherDocsZIP1) {
            TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getOtherDocsZIPRequest inValue = new TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getOtherDocsZIPRequest();
            inValue.userId = userId;
            inValue.source = source;
            inValue.getOtherDocsZIP = getOtherDocsZIP1;
            TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getOtherDocsZIPResponse retVal = ((TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.DocumentProvider)(this)).getOtherDocsZIP(inValue);
            return retVal.getOtherDocsZIPResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getOrderConfirmationReportResponse TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.DocumentProvider.getOrderConfirmationReport(TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getOrderConfirmationReportRequest request) {
            return base.Channel.getOrderConfirmationReport(request);
        }
        
        public TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getOrderConfirmationReportResponseType getOrderConfirmationReport(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getOrderConfirmationReportType getOrderConfirmationReport1) {
            TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getOrderConfirmationReportRequest inValue = new TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getOrderConfirmationReportRequest();
            inValue.userId = userId;
            inValue.source = source;
            inValue.getOrderConfirmationReport = getOrderConfirmationReport1;
            TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getOrderConfirmationReportResponse retVal = ((TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.DocumentProvider)(this)).getOrderConfirmationReport(inValue);
            return retVal.getOrderConfirmationReportResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getShipmentReportPDFResponse TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.DocumentProvider.getShipmentReportPDF(TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getShipmentReportPDFRequest request) {
            return base.Channel.getShipmentReportPDF(request);
        }
        
        public TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getShipmentAttachmentResponseType getShipmentReportPDF(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getShipmentReportPDFType getShipmentReportPDF1) {
            TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getShipmentReportPDFRequest inValue = new TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getShipmentReportPDFRequest();
            inValue.userId = userId;
            inValue.source = source;
            inValue.getShipmentReportPDF = getShipmentReportPDF1;
            TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.getShipmentReportPDFResponse retVal = ((TELLATIA.WinNetStar.Business.CSPS.DocumentProvider.DocumentProvider)(this)).getShipmentReportPDF(inValue);
            return retVal.getShipmentReportPDFResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:documentProvider")]
    public partial class codeDescription : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string codeField;
        
        private string descriptionField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
                this.RaisePropertyChanged("code");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
                this.RaisePropertyChanged("description");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:documentProvider")]
    public partial class uploadAttachmentType : object, System.ComponentModel.INotifyPropertyChanged {
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:documentProvider")]
    public partial class uploadAttachmentResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:documentProvider")]
    public partial class attachmentInquiryType : object, System.ComponentModel.INotifyPropertyChanged {
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:documentProvider")]
    public partial class downloadAttachmentResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:documentProvider")]
    public partial class getRanType : object, System.ComponentModel.INotifyPropertyChanged {
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:documentProvider")]
    public partial class getRanResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:documentProvider")]
    public partial class downloadDeductionPDFType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int bbLineNumberField;
        
        private int bbNumberField;
        
        private string customerCodeField;
        
        private string customerPrefixField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public int bbLineNumber {
            get {
                return this.bbLineNumberField;
            }
            set {
                this.bbLineNumberField = value;
                this.RaisePropertyChanged("bbLineNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public int bbNumber {
            get {
                return this.bbNumberField;
            }
            set {
                this.bbNumberField = value;
                this.RaisePropertyChanged("bbNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string customerCode {
            get {
                return this.customerCodeField;
            }
            set {
                this.customerCodeField = value;
                this.RaisePropertyChanged("customerCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string customerPrefix {
            get {
                return this.customerPrefixField;
            }
            set {
                this.customerPrefixField = value;
                this.RaisePropertyChanged("customerPrefix");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:documentProvider")]
    public partial class downloadDeductionPDFResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private codeDescription returnCodeField;
        
        private string fileNameField;
        
        private byte[] fileField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public codeDescription returnCode {
            get {
                return this.returnCodeField;
            }
            set {
                this.returnCodeField = value;
                this.RaisePropertyChanged("returnCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string fileName {
            get {
                return this.fileNameField;
            }
            set {
                this.fileNameField = value;
                this.RaisePropertyChanged("fileName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("file", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public byte[] file {
            get {
                return this.fileField;
            }
            set {
                this.fileField = value;
                this.RaisePropertyChanged("file");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:documentProvider")]
    public partial class getInvoiceZIPType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private getInvoiceZIPTypeInvoice[] invoiceNumberListField;
        
        private string customerCodeField;
        
        private string customerPrefixField;
        
        private System.Nullable<bool> reprintingField;
        
        private bool reprintingFieldSpecified;
        
        private System.Nullable<bool> watermarkField;
        
        private bool watermarkFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("invoiceNumberList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public getInvoiceZIPTypeInvoice[] invoiceNumberList {
            get {
                return this.invoiceNumberListField;
            }
            set {
                this.invoiceNumberListField = value;
                this.RaisePropertyChanged("invoiceNumberList");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string customerCode {
            get {
                return this.customerCodeField;
            }
            set {
                this.customerCodeField = value;
                this.RaisePropertyChanged("customerCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string customerPrefix {
            get {
                return this.customerPrefixField;
            }
            set {
                this.customerPrefixField = value;
                this.RaisePropertyChanged("customerPrefix");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=3)]
        public System.Nullable<bool> reprinting {
            get {
                return this.reprintingField;
            }
            set {
                this.reprintingField = value;
                this.RaisePropertyChanged("reprinting");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool reprintingSpecified {
            get {
                return this.reprintingFieldSpecified;
            }
            set {
                this.reprintingFieldSpecified = value;
                this.RaisePropertyChanged("reprintingSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=4)]
        public System.Nullable<bool> watermark {
            get {
                return this.watermarkField;
            }
            set {
                this.watermarkField = value;
                this.RaisePropertyChanged("watermark");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool watermarkSpecified {
            get {
                return this.watermarkFieldSpecified;
            }
            set {
                this.watermarkFieldSpecified = value;
                this.RaisePropertyChanged("watermarkSpecified");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:ws.cnhi.com:documentProvider")]
    public partial class getInvoiceZIPTypeInvoice : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string invoiceNumberField;
        
        private string invoiceYearField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string invoiceNumber {
            get {
                return this.invoiceNumberField;
            }
            set {
                this.invoiceNumberField = value;
                this.RaisePropertyChanged("invoiceNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string invoiceYear {
            get {
                return this.invoiceYearField;
            }
            set {
                this.invoiceYearField = value;
                this.RaisePropertyChanged("invoiceYear");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:documentProvider")]
    public partial class getInvoiceZIPResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private codeDescription returnCodeField;
        
        private string fileNameField;
        
        private byte[] fileField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public codeDescription returnCode {
            get {
                return this.returnCodeField;
            }
            set {
                this.returnCodeField = value;
                this.RaisePropertyChanged("returnCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string fileName {
            get {
                return this.fileNameField;
            }
            set {
                this.fileNameField = value;
                this.RaisePropertyChanged("fileName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("file", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public byte[] file {
            get {
                return this.fileField;
            }
            set {
                this.fileField = value;
                this.RaisePropertyChanged("file");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:documentProvider")]
    public partial class getOtherDocsZIPType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private getOtherDocsZIPTypeInvoice[] invoiceNumberListField;
        
        private string customerCodeField;
        
        private string customerPrefixField;
        
        [System.Xml.Serialization.XmlElementAttribute("invoiceNumberList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public getOtherDocsZIPTypeInvoice[] invoiceNumberList {
            get {
                return this.invoiceNumberListField;
            }
            set {
                this.invoiceNumberListField = value;
                this.RaisePropertyChanged("invoiceNumberList");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string customerCode {
            get {
                return this.customerCodeField;
            }
            set {
                this.customerCodeField = value;
                this.RaisePropertyChanged("customerCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string customerPrefix {
            get {
                return this.customerPrefixField;
            }
            set {
                this.customerPrefixField = value;
                this.RaisePropertyChanged("customerPrefix");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:ws.cnhi.com:documentProvider")]
    public partial class getOtherDocsZIPTypeInvoice : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string invoiceNumberField;
        
        private string invoiceYearField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string invoiceNumber {
            get {
                return this.invoiceNumberField;
            }
            set {
                this.invoiceNumberField = value;
                this.RaisePropertyChanged("invoiceNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string invoiceYear {
            get {
                return this.invoiceYearField;
            }
            set {
                this.invoiceYearField = value;
                this.RaisePropertyChanged("invoiceYear");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:documentProvider")]
    public partial class getOtherDocsZIPResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private codeDescription returnCodeField;
        
        private string fileNameField;
        
        private byte[] fileField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public codeDescription returnCode {
            get {
                return this.returnCodeField;
            }
            set {
                this.returnCodeField = value;
                this.RaisePropertyChanged("returnCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string fileName {
            get {
                return this.fileNameField;
            }
            set {
                this.fileNameField = value;
                this.RaisePropertyChanged("fileName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("file", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public byte[] file {
            get {
                return this.fileField;
            }
            set {
                this.fileField = value;
                this.RaisePropertyChanged("file");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:documentProvider")]
    public partial class getOrderConfirmationReportType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string customerCodeField;
        
        private string customerPrefixField;
        
        private int orderNumberField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string customerCode {
            get {
                return this.customerCodeField;
            }
            set {
                this.customerCodeField = value;
                this.RaisePropertyChanged("customerCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string customerPrefix {
            get {
                return this.customerPrefixField;
            }
            set {
                this.customerPrefixField = value;
                this.RaisePropertyChanged("customerPrefix");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public int orderNumber {
            get {
                return this.orderNumberField;
            }
            set {
                this.orderNumberField = value;
                this.RaisePropertyChanged("orderNumber");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:documentProvider")]
    public partial class getOrderConfirmationReportResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private codeDescription returnCodeField;
        
        private string fileNameField;
        
        private byte[] fileField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public codeDescription returnCode {
            get {
                return this.returnCodeField;
            }
            set {
                this.returnCodeField = value;
                this.RaisePropertyChanged("returnCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string fileName {
            get {
                return this.fileNameField;
            }
            set {
                this.fileNameField = value;
                this.RaisePropertyChanged("fileName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("file", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public byte[] file {
            get {
                return this.fileField;
            }
            set {
                this.fileField = value;
                this.RaisePropertyChanged("file");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:documentProvider")]
    public partial class getShipmentReportPDFType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string customerCodeField;
        
        private string customerPrefixField;
        
        private System.Nullable<int> orderNumberField;
        
        private bool orderNumberFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string customerCode {
            get {
                return this.customerCodeField;
            }
            set {
                this.customerCodeField = value;
                this.RaisePropertyChanged("customerCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string customerPrefix {
            get {
                return this.customerPrefixField;
            }
            set {
                this.customerPrefixField = value;
                this.RaisePropertyChanged("customerPrefix");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=2)]
        public System.Nullable<int> orderNumber {
            get {
                return this.orderNumberField;
            }
            set {
                this.orderNumberField = value;
                this.RaisePropertyChanged("orderNumber");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool orderNumberSpecified {
            get {
                return this.orderNumberFieldSpecified;
            }
            set {
                this.orderNumberFieldSpecified = value;
                this.RaisePropertyChanged("orderNumberSpecified");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:documentProvider")]
    public partial class getShipmentAttachmentResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private codeDescription returnCodeField;
        
        private string fileNameField;
        
        private byte[] fileField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public codeDescription returnCode {
            get {
                return this.returnCodeField;
            }
            set {
                this.returnCodeField = value;
                this.RaisePropertyChanged("returnCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string fileName {
            get {
                return this.fileNameField;
            }
            set {
                this.fileNameField = value;
                this.RaisePropertyChanged("fileName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("file", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public byte[] file {
            get {
                return this.fileField;
            }
            set {
                this.fileField = value;
                this.RaisePropertyChanged("file");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
