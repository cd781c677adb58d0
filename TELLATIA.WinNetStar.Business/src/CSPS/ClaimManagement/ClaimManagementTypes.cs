namespace TELLATIA.WinNetStar.Business.CSPS.ClaimManagement {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class createClaimRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:claimManagement")]
        public string userId;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:claimManagement")]
        public string source;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:ws.cnhi.com:claimManagement", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.ClaimManagement.createClaimType createClaim;
        
        public createClaimRequest() {
        }
        
        public createClaimRequest(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.ClaimManagement.createClaimType createClaim) {
            this.userId = userId;
            this.source = source;
            this.createClaim = createClaim;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class createClaimResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="createClaimResponse", Namespace="urn:ws.cnhi.com:claimManagement", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.ClaimManagement.createClaimResponseType createClaimResponse1;
        
        public createClaimResponse() {
        }
        
        public createClaimResponse(TELLATIA.WinNetStar.Business.CSPS.ClaimManagement.createClaimResponseType createClaimResponse1) {
            this.createClaimResponse1 = createClaimResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getClaimDetailsRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:claimManagement")]
        public string userId;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:claimManagement")]
        public string source;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:ws.cnhi.com:claimManagement", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.ClaimManagement.getClaimDetailsType getClaimDetails;
        
        public getClaimDetailsRequest() {
        }
        
        public getClaimDetailsRequest(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.ClaimManagement.getClaimDetailsType getClaimDetails) {
            this.userId = userId;
            this.source = source;
            this.getClaimDetails = getClaimDetails;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getClaimDetailsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getClaimDetailsResponse", Namespace="urn:ws.cnhi.com:claimManagement", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.ClaimManagement.getClaimDetailsResponseType getClaimDetailsResponse1;
        
        public getClaimDetailsResponse() {
        }
        
        public getClaimDetailsResponse(TELLATIA.WinNetStar.Business.CSPS.ClaimManagement.getClaimDetailsResponseType getClaimDetailsResponse1) {
            this.getClaimDetailsResponse1 = getClaimDetailsResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class cancelAttachmentRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:claimManagement")]
        public string userId;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:claimManagement")]
        public string source;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:ws.cnhi.com:claimManagement", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.ClaimManagement.cancelAttachmentType cancelAttachment;
        
        public cancelAttachmentRequest() {
        }
        
        public cancelAttachmentRequest(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.ClaimManagement.cancelAttachmentType cancelAttachment) {
            this.userId = userId;
            this.source = source;
            this.cancelAttachment = cancelAttachment;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class cancelAttachmentResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="cancelAttachmentResponse", Namespace="urn:ws.cnhi.com:claimManagement", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.ClaimManagement.cancelAttachmentResponseType cancelAttachmentResponse1;
        
        public cancelAttachmentResponse() {
        }
        
        public cancelAttachmentResponse(TELLATIA.WinNetStar.Business.CSPS.ClaimManagement.cancelAttachmentResponseType cancelAttachmentResponse1) {
            this.cancelAttachmentResponse1 = cancelAttachmentResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getNotesRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:claimManagement")]
        public string userId;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:claimManagement")]
        public string source;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:ws.cnhi.com:claimManagement", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.ClaimManagement.getNotesType getNotes;
        
        public getNotesRequest() {
        }
        
        public getNotesRequest(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.ClaimManagement.getNotesType getNotes) {
            this.userId = userId;
            this.source = source;
            this.getNotes = getNotes;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getNotesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getNotesResponse", Namespace="urn:ws.cnhi.com:claimManagement", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.ClaimManagement.getNotesResponseType getNotesResponse1;
        
        public getNotesResponse() {
        }
        
        public getNotesResponse(TELLATIA.WinNetStar.Business.CSPS.ClaimManagement.getNotesResponseType getNotesResponse1) {
            this.getNotesResponse1 = getNotesResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class writeNoteRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:claimManagement")]
        public string userId;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:claimManagement")]
        public string source;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:ws.cnhi.com:claimManagement", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.ClaimManagement.writeNoteType writeNote;
        
        public writeNoteRequest() {
        }
        
        public writeNoteRequest(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.ClaimManagement.writeNoteType writeNote) {
            this.userId = userId;
            this.source = source;
            this.writeNote = writeNote;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class writeNoteResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="writeNoteResponse", Namespace="urn:ws.cnhi.com:claimManagement", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.ClaimManagement.writeNoteResponseType writeNoteResponse1;
        
        public writeNoteResponse() {
        }
        
        public writeNoteResponse(TELLATIA.WinNetStar.Business.CSPS.ClaimManagement.writeNoteResponseType writeNoteResponse1) {
            this.writeNoteResponse1 = writeNoteResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:claimManagement")]
    public partial class createClaimType : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:claimManagement")]
    public partial class createClaimResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:claimManagement")]
    public partial class getClaimDetailsType : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:claimManagement")]
    public partial class getClaimDetailsResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:claimManagement")]
    public partial class cancelAttachmentType : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:claimManagement")]
    public partial class cancelAttachmentResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:claimManagement")]
    public partial class getNotesType : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:claimManagement")]
    public partial class getNotesResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:claimManagement")]
    public partial class writeNoteType : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:claimManagement")]
    public partial class writeNoteResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
