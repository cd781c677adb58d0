namespace TELLATIA.WinNetStar.Business.CSPS.BackorderCancellation {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class backorderInquiryRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:backorderCancellation")]
        public string userId;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:backorderCancellation")]
        public string source;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:ws.cnhi.com:backorderCancellation", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.BackorderCancellation.backorderInquiryType backorderInquiry;
        
        public backorderInquiryRequest() {
        }
        
        public backorderInquiryRequest(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.BackorderCancellation.backorderInquiryType backorderInquiry) {
            this.userId = userId;
            this.source = source;
            this.backorderInquiry = backorderInquiry;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class backorderInquiryResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="backorderInquiryResponse", Namespace="urn:ws.cnhi.com:backorderCancellation", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.BackorderCancellation.backorderInquiryResponseType backorderInquiryResponse1;
        
        public backorderInquiryResponse() {
        }
        
        public backorderInquiryResponse(TELLATIA.WinNetStar.Business.CSPS.BackorderCancellation.backorderInquiryResponseType backorderInquiryResponse1) {
            this.backorderInquiryResponse1 = backorderInquiryResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class cancelBackorderRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:backorderCancellation")]
        public string userId;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:backorderCancellation")]
        public string source;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:ws.cnhi.com:backorderCancellation", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.BackorderCancellation.cancelBackorderType cancelBackorder;
        
        public cancelBackorderRequest() {
        }
        
        public cancelBackorderRequest(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.BackorderCancellation.cancelBackorderType cancelBackorder) {
            this.userId = userId;
            this.source = source;
            this.cancelBackorder = cancelBackorder;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class cancelBackorderResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="cancelBackorderResponse", Namespace="urn:ws.cnhi.com:backorderCancellation", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.BackorderCancellation.cancelBackorderResponseType cancelBackorderResponse1;
        
        public cancelBackorderResponse() {
        }
        
        public cancelBackorderResponse(TELLATIA.WinNetStar.Business.CSPS.BackorderCancellation.cancelBackorderResponseType cancelBackorderResponse1) {
            this.cancelBackorderResponse1 = cancelBackorderResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:backorderCancellation")]
    public partial class backorderInquiryType : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:backorderCancellation")]
    public partial class backorderInquiryResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:backorderCancellation")]
    public partial class cancelBackorderType : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:backorderCancellation")]
    public partial class cancelBackorderResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
