namespace TELLATIA.WinNetStar.Business.CSPS.PartInquiry {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getAvailabilityResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getAvailabilityResponse", Namespace="urn:ws.cnhi.com:partInquiry", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getAvailabilityResponseType getAvailabilityResponse1;
        
        public getAvailabilityResponse() {
        }
        
        public getAvailabilityResponse(TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getAvailabilityResponseType getAvailabilityResponse1) {
            this.getAvailabilityResponse1 = getAvailabilityResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getNotesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getNotesResponse", Namespace="urn:ws.cnhi.com:partInquiry", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getNotesResponseType getNotesResponse1;
        
        public getNotesResponse() {
        }
        
        public getNotesResponse(TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getNotesResponseType getNotesResponse1) {
            this.getNotesResponse1 = getNotesResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getPriceResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getPriceResponse", Namespace="urn:ws.cnhi.com:partInquiry", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getPriceResponseType getPriceResponse1;
        
        public getPriceResponse() {
        }
        
        public getPriceResponse(TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getPriceResponseType getPriceResponse1) {
            this.getPriceResponse1 = getPriceResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getDimensionsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getDimensionsResponse", Namespace="urn:ws.cnhi.com:partInquiry", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getDimensionsResponseType getDimensionsResponse1;
        
        public getDimensionsResponse() {
        }
        
        public getDimensionsResponse(TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getDimensionsResponseType getDimensionsResponse1) {
            this.getDimensionsResponse1 = getDimensionsResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getGeneralInfoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getGeneralInfoResponse", Namespace="urn:ws.cnhi.com:partInquiry", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getGeneralInfoResponseType getGeneralInfoResponse1;
        
        public getGeneralInfoResponse() {
        }
        
        public getGeneralInfoResponse(TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getGeneralInfoResponseType getGeneralInfoResponse1) {
            this.getGeneralInfoResponse1 = getGeneralInfoResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getSupersessionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getSupersessionResponse", Namespace="urn:ws.cnhi.com:partInquiry", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getSupersessionResponseType getSupersessionResponse1;
        
        public getSupersessionResponse() {
        }
        
        public getSupersessionResponse(TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getSupersessionResponseType getSupersessionResponse1) {
            this.getSupersessionResponse1 = getSupersessionResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class insertLostSalesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="insertLostSalesResponse", Namespace="urn:ws.cnhi.com:partInquiry", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.PartInquiry.insertLostSalesResponseType insertLostSalesResponse1;
        
        public insertLostSalesResponse() {
        }
        
        public insertLostSalesResponse(TELLATIA.WinNetStar.Business.CSPS.PartInquiry.insertLostSalesResponseType insertLostSalesResponse1) {
            this.insertLostSalesResponse1 = insertLostSalesResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getRemanInfoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getRemanInfoResponse", Namespace="urn:ws.cnhi.com:partInquiry", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getRemanInfoResponseType getRemanInfoResponse1;
        
        public getRemanInfoResponse() {
        }
        
        public getRemanInfoResponse(TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getRemanInfoResponseType getRemanInfoResponse1) {
            this.getRemanInfoResponse1 = getRemanInfoResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getVintageAvailabilityResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getVintageAvailabilityResponse", Namespace="urn:ws.cnhi.com:partInquiry", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getVintageAvailabilityResponseType getVintageAvailabilityResponse1;
        
        public getVintageAvailabilityResponse() {
        }
        
        public getVintageAvailabilityResponse(TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getVintageAvailabilityResponseType getVintageAvailabilityResponse1) {
            this.getVintageAvailabilityResponse1 = getVintageAvailabilityResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:partInquiry")]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:partInquiry")]
    public partial class getAvailabilityType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string customerPrefixField;
        
        private string customerCodeField;
        
        private string[] partListField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string customerPrefix {
            get {
                return this.customerPrefixField;
            }
            set {
                this.customerPrefixField = value;
                this.RaisePropertyChanged("customerPrefix");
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
        
        [System.Xml.Serialization.XmlElementAttribute("partList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string[] partList {
            get {
                return this.partListField;
            }
            set {
                this.partListField = value;
                this.RaisePropertyChanged("partList");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:partInquiry")]
    public partial class getAvailabilityWarehouseDetailsType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int whCodeField;
        
        private string whDescriptionField;
        
        private int available_qtyField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public int whCode {
            get {
                return this.whCodeField;
            }
            set {
                this.whCodeField = value;
                this.RaisePropertyChanged("whCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string whDescription {
            get {
                return this.whDescriptionField;
            }
            set {
                this.whDescriptionField = value;
                this.RaisePropertyChanged("whDescription");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public int available_qty {
            get {
                return this.available_qtyField;
            }
            set {
                this.available_qtyField = value;
                this.RaisePropertyChanged("available_qty");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:partInquiry")]
    public partial class getNotesType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string customerPrefixField;
        
        private string customerCodeField;
        
        private string[] partListField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string customerPrefix {
            get {
                return this.customerPrefixField;
            }
            set {
                this.customerPrefixField = value;
                this.RaisePropertyChanged("customerPrefix");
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
        
        [System.Xml.Serialization.XmlElementAttribute("partList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string[] partList {
            get {
                return this.partListField;
            }
            set {
                this.partListField = value;
                this.RaisePropertyChanged("partList");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:partInquiry")]
    public partial class getNotesResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private codeDescription returnCodeField;
        
        private getNotesPartDetailsType[] partListField;
        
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
        
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("partDetails", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public getNotesPartDetailsType[] partList {
            get {
                return this.partListField;
            }
            set {
                this.partListField = value;
                this.RaisePropertyChanged("partList");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:partInquiry")]
    public partial class getNotesPartDetailsType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string partNumberField;
        
        private string partReturnCodeField;
        
        private string partReturnDescriptionField;
        
        private string partDescriptionField;
        
        private string additionalDescriptionField;
        
        private string dealerNoteField;
        
        private string descriptionMessageBlockField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string partNumber {
            get {
                return this.partNumberField;
            }
            set {
                this.partNumberField = value;
                this.RaisePropertyChanged("partNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string partReturnCode {
            get {
                return this.partReturnCodeField;
            }
            set {
                this.partReturnCodeField = value;
                this.RaisePropertyChanged("partReturnCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string partReturnDescription {
            get {
                return this.partReturnDescriptionField;
            }
            set {
                this.partReturnDescriptionField = value;
                this.RaisePropertyChanged("partReturnDescription");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string partDescription {
            get {
                return this.partDescriptionField;
            }
            set {
                this.partDescriptionField = value;
                this.RaisePropertyChanged("partDescription");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public string additionalDescription {
            get {
                return this.additionalDescriptionField;
            }
            set {
                this.additionalDescriptionField = value;
                this.RaisePropertyChanged("additionalDescription");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public string dealerNote {
            get {
                return this.dealerNoteField;
            }
            set {
                this.dealerNoteField = value;
                this.RaisePropertyChanged("dealerNote");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
        public string descriptionMessageBlock {
            get {
                return this.descriptionMessageBlockField;
            }
            set {
                this.descriptionMessageBlockField = value;
                this.RaisePropertyChanged("descriptionMessageBlock");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:partInquiry")]
    public partial class getPriceType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string customerPrefixField;
        
        private string customerCodeField;
        
        private string[] partListField;
        
        private string retailCodeField;
        
        private System.Nullable<int> orderTypeField;
        
        private bool orderTypeFieldSpecified;
        
        private string contractField;
        
        private System.Nullable<System.DateTime> pricingDateField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string customerPrefix {
            get {
                return this.customerPrefixField;
            }
            set {
                this.customerPrefixField = value;
                this.RaisePropertyChanged("customerPrefix");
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
        
        [System.Xml.Serialization.XmlElementAttribute("partList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string[] partList {
            get {
                return this.partListField;
            }
            set {
                this.partListField = value;
                this.RaisePropertyChanged("partList");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string retailCode {
            get {
                return this.retailCodeField;
            }
            set {
                this.retailCodeField = value;
                this.RaisePropertyChanged("retailCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=4)]
        public System.Nullable<int> orderType {
            get {
                return this.orderTypeField;
            }
            set {
                this.orderTypeField = value;
                this.RaisePropertyChanged("orderType");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool orderTypeSpecified {
            get {
                return this.orderTypeFieldSpecified;
            }
            set {
                this.orderTypeFieldSpecified = value;
                this.RaisePropertyChanged("orderTypeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public string contract {
            get {
                return this.contractField;
            }
            set {
                this.contractField = value;
                this.RaisePropertyChanged("contract");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=6)]
        public System.Nullable<System.DateTime> pricingDate {
            get {
                return this.pricingDateField;
            }
            set {
                this.pricingDateField = value;
                this.RaisePropertyChanged("pricingDate");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:partInquiry")]
    public partial class getPriceResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private codeDescription returnCodeField;
        
        private getPricePartDetailsType[] partListField;
        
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
        
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("partDetails", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public getPricePartDetailsType[] partList {
            get {
                return this.partListField;
            }
            set {
                this.partListField = value;
                this.RaisePropertyChanged("partList");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:partInquiry")]
    public partial class getPricePartDetailsType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string partNumberField;
        
        private string partReturnCodeField;
        
        private string partReturnDescriptionField;
        
        private string partDescriptionField;
        
        private getPriceOrderTypeDetailsType[] orderTypeListField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string partNumber {
            get {
                return this.partNumberField;
            }
            set {
                this.partNumberField = value;
                this.RaisePropertyChanged("partNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string partReturnCode {
            get {
                return this.partReturnCodeField;
            }
            set {
                this.partReturnCodeField = value;
                this.RaisePropertyChanged("partReturnCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string partReturnDescription {
            get {
                return this.partReturnDescriptionField;
            }
            set {
                this.partReturnDescriptionField = value;
                this.RaisePropertyChanged("partReturnDescription");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string partDescription {
            get {
                return this.partDescriptionField;
            }
            set {
                this.partDescriptionField = value;
                this.RaisePropertyChanged("partDescription");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("orderTypeList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public getPriceOrderTypeDetailsType[] orderTypeList {
            get {
                return this.orderTypeListField;
            }
            set {
                this.orderTypeListField = value;
                this.RaisePropertyChanged("orderTypeList");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:partInquiry")]
    public partial class getPriceOrderTypeDetailsType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int orderTypeField;
        
        private string orderTypeDescriptionField;
        
        private string currencyCodeField;
        
        private string currencyDescriptionField;
        
        private decimal listPriceField;
        
        private decimal basicDiscountPercField;
        
        private decimal netPriceField;
        
        private System.Nullable<decimal> commitmentPercField;
        
        private bool commitmentPercFieldSpecified;
        
        private System.Nullable<decimal> commitmentNetField;
        
        private bool commitmentNetFieldSpecified;
        
        private System.Nullable<decimal> prdPercField;
        
        private bool prdPercFieldSpecified;
        
        private System.Nullable<decimal> prdNetField;
        
        private bool prdNetFieldSpecified;
        
        private string pdcField;
        
        private string conditionedPromoField;
        
        private getPricePromoOfferType promoOfferField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public int orderType {
            get {
                return this.orderTypeField;
            }
            set {
                this.orderTypeField = value;
                this.RaisePropertyChanged("orderType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string orderTypeDescription {
            get {
                return this.orderTypeDescriptionField;
            }
            set {
                this.orderTypeDescriptionField = value;
                this.RaisePropertyChanged("orderTypeDescription");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string currencyCode {
            get {
                return this.currencyCodeField;
            }
            set {
                this.currencyCodeField = value;
                this.RaisePropertyChanged("currencyCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string currencyDescription {
            get {
                return this.currencyDescriptionField;
            }
            set {
                this.currencyDescriptionField = value;
                this.RaisePropertyChanged("currencyDescription");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public decimal listPrice {
            get {
                return this.listPriceField;
            }
            set {
                this.listPriceField = value;
                this.RaisePropertyChanged("listPrice");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public decimal basicDiscountPerc {
            get {
                return this.basicDiscountPercField;
            }
            set {
                this.basicDiscountPercField = value;
                this.RaisePropertyChanged("basicDiscountPerc");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
        public decimal netPrice {
            get {
                return this.netPriceField;
            }
            set {
                this.netPriceField = value;
                this.RaisePropertyChanged("netPrice");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=7)]
        public System.Nullable<decimal> commitmentPerc {
            get {
                return this.commitmentPercField;
            }
            set {
                this.commitmentPercField = value;
                this.RaisePropertyChanged("commitmentPerc");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool commitmentPercSpecified {
            get {
                return this.commitmentPercFieldSpecified;
            }
            set {
                this.commitmentPercFieldSpecified = value;
                this.RaisePropertyChanged("commitmentPercSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=8)]
        public System.Nullable<decimal> commitmentNet {
            get {
                return this.commitmentNetField;
            }
            set {
                this.commitmentNetField = value;
                this.RaisePropertyChanged("commitmentNet");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool commitmentNetSpecified {
            get {
                return this.commitmentNetFieldSpecified;
            }
            set {
                this.commitmentNetFieldSpecified = value;
                this.RaisePropertyChanged("commitmentNetSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=9)]
        public System.Nullable<decimal> prdPerc {
            get {
                return this.prdPercField;
            }
            set {
                this.prdPercField = value;
                this.RaisePropertyChanged("prdPerc");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool prdPercSpecified {
            get {
                return this.prdPercFieldSpecified;
            }
            set {
                this.prdPercFieldSpecified = value;
                this.RaisePropertyChanged("prdPercSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=10)]
        public System.Nullable<decimal> prdNet {
            get {
                return this.prdNetField;
            }
            set {
                this.prdNetField = value;
                this.RaisePropertyChanged("prdNet");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool prdNetSpecified {
            get {
                return this.prdNetFieldSpecified;
            }
            set {
                this.prdNetFieldSpecified = value;
                this.RaisePropertyChanged("prdNetSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=11)]
        public string pdc {
            get {
                return this.pdcField;
            }
            set {
                this.pdcField = value;
                this.RaisePropertyChanged("pdc");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=12)]
        public string conditionedPromo {
            get {
                return this.conditionedPromoField;
            }
            set {
                this.conditionedPromoField = value;
                this.RaisePropertyChanged("conditionedPromo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=13)]
        public getPricePromoOfferType promoOffer {
            get {
                return this.promoOfferField;
            }
            set {
                this.promoOfferField = value;
                this.RaisePropertyChanged("promoOffer");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:partInquiry")]
    public partial class getPricePromoOfferType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string promoCodeField;
        
        private string promoDescriptionField;
        
        private int promoTypeField;
        
        private string groupNameField;
        
        private string promoScaleTypeField;
        
        private string promoMessageField;
        
        private getPricePromoOfferScalesType[] promoScalesField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string promoCode {
            get {
                return this.promoCodeField;
            }
            set {
                this.promoCodeField = value;
                this.RaisePropertyChanged("promoCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string promoDescription {
            get {
                return this.promoDescriptionField;
            }
            set {
                this.promoDescriptionField = value;
                this.RaisePropertyChanged("promoDescription");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public int promoType {
            get {
                return this.promoTypeField;
            }
            set {
                this.promoTypeField = value;
                this.RaisePropertyChanged("promoType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string groupName {
            get {
                return this.groupNameField;
            }
            set {
                this.groupNameField = value;
                this.RaisePropertyChanged("groupName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public string promoScaleType {
            get {
                return this.promoScaleTypeField;
            }
            set {
                this.promoScaleTypeField = value;
                this.RaisePropertyChanged("promoScaleType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public string promoMessage {
            get {
                return this.promoMessageField;
            }
            set {
                this.promoMessageField = value;
                this.RaisePropertyChanged("promoMessage");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("promoScales", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
        public getPricePromoOfferScalesType[] promoScales {
            get {
                return this.promoScalesField;
            }
            set {
                this.promoScalesField = value;
                this.RaisePropertyChanged("promoScales");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:partInquiry")]
    public partial class getPricePromoOfferScalesType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private decimal promoFromField;
        
        private decimal promoBenefitField;
        
        private string promoPayTermField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public decimal promoFrom {
            get {
                return this.promoFromField;
            }
            set {
                this.promoFromField = value;
                this.RaisePropertyChanged("promoFrom");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public decimal promoBenefit {
            get {
                return this.promoBenefitField;
            }
            set {
                this.promoBenefitField = value;
                this.RaisePropertyChanged("promoBenefit");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string promoPayTerm {
            get {
                return this.promoPayTermField;
            }
            set {
                this.promoPayTermField = value;
                this.RaisePropertyChanged("promoPayTerm");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:partInquiry")]
    public partial class getDimensionsType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string customerPrefixField;
        
        private string customerCodeField;
        
        private string[] partListField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string customerPrefix {
            get {
                return this.customerPrefixField;
            }
            set {
                this.customerPrefixField = value;
                this.RaisePropertyChanged("customerPrefix");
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
        
        [System.Xml.Serialization.XmlElementAttribute("partList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string[] partList {
            get {
                return this.partListField;
            }
            set {
                this.partListField = value;
                this.RaisePropertyChanged("partList");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:partInquiry")]
    public partial class getDimensionsResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private codeDescription returnCodeField;
        
        private getDimensionsPartDetailsType[] partListField;
        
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
        
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("partDetails", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public getDimensionsPartDetailsType[] partList {
            get {
                return this.partListField;
            }
            set {
                this.partListField = value;
                this.RaisePropertyChanged("partList");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:partInquiry")]
    public partial class getDimensionsPartDetailsType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string partNumberField;
        
        private string partReturnCodeField;
        
        private string partReturnDescriptionField;
        
        private string partDescriptionField;
        
        private System.Nullable<decimal> pkgHeightField;
        
        private bool pkgHeightFieldSpecified;
        
        private System.Nullable<decimal> pkgLengthField;
        
        private bool pkgLengthFieldSpecified;
        
        private System.Nullable<decimal> pkgWidthField;
        
        private bool pkgWidthFieldSpecified;
        
        private System.Nullable<decimal> pkgWeightField;
        
        private bool pkgWeightFieldSpecified;
        
        private System.Nullable<int> pkgQuantityField;
        
        private bool pkgQuantityFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string partNumber {
            get {
                return this.partNumberField;
            }
            set {
                this.partNumberField = value;
                this.RaisePropertyChanged("partNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string partReturnCode {
            get {
                return this.partReturnCodeField;
            }
            set {
                this.partReturnCodeField = value;
                this.RaisePropertyChanged("partReturnCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string partReturnDescription {
            get {
                return this.partReturnDescriptionField;
            }
            set {
                this.partReturnDescriptionField = value;
                this.RaisePropertyChanged("partReturnDescription");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string partDescription {
            get {
                return this.partDescriptionField;
            }
            set {
                this.partDescriptionField = value;
                this.RaisePropertyChanged("partDescription");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=4)]
        public System.Nullable<decimal> pkgHeight {
            get {
                return this.pkgHeightField;
            }
            set {
                this.pkgHeightField = value;
                this.RaisePropertyChanged("pkgHeight");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pkgHeightSpecified {
            get {
                return this.pkgHeightFieldSpecified;
            }
            set {
                this.pkgHeightFieldSpecified = value;
                this.RaisePropertyChanged("pkgHeightSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=5)]
        public System.Nullable<decimal> pkgLength {
            get {
                return this.pkgLengthField;
            }
            set {
                this.pkgLengthField = value;
                this.RaisePropertyChanged("pkgLength");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pkgLengthSpecified {
            get {
                return this.pkgLengthFieldSpecified;
            }
            set {
                this.pkgLengthFieldSpecified = value;
                this.RaisePropertyChanged("pkgLengthSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=6)]
        public System.Nullable<decimal> pkgWidth {
            get {
                return this.pkgWidthField;
            }
            set {
                this.pkgWidthField = value;
                this.RaisePropertyChanged("pkgWidth");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pkgWidthSpecified {
            get {
                return this.pkgWidthFieldSpecified;
            }
            set {
                this.pkgWidthFieldSpecified = value;
                this.RaisePropertyChanged("pkgWidthSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=7)]
        public System.Nullable<decimal> pkgWeight {
            get {
                return this.pkgWeightField;
            }
            set {
                this.pkgWeightField = value;
                this.RaisePropertyChanged("pkgWeight");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pkgWeightSpecified {
            get {
                return this.pkgWeightFieldSpecified;
            }
            set {
                this.pkgWeightFieldSpecified = value;
                this.RaisePropertyChanged("pkgWeightSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=8)]
        public System.Nullable<int> pkgQuantity {
            get {
                return this.pkgQuantityField;
            }
            set {
                this.pkgQuantityField = value;
                this.RaisePropertyChanged("pkgQuantity");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pkgQuantitySpecified {
            get {
                return this.pkgQuantityFieldSpecified;
            }
            set {
                this.pkgQuantityFieldSpecified = value;
                this.RaisePropertyChanged("pkgQuantitySpecified");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:partInquiry")]
    public partial class getGeneralInfoType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string customerPrefixField;
        
        private string customerCodeField;
        
        private string[] partListField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string customerPrefix {
            get {
                return this.customerPrefixField;
            }
            set {
                this.customerPrefixField = value;
                this.RaisePropertyChanged("customerPrefix");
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
        
        [System.Xml.Serialization.XmlElementAttribute("partList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string[] partList {
            get {
                return this.partListField;
            }
            set {
                this.partListField = value;
                this.RaisePropertyChanged("partList");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:partInquiry")]
    public partial class getGeneralInfoResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private codeDescription returnCodeField;
        
        private getGeneralInfoDetailsType[] partListField;
        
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
        
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("partDetails", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public getGeneralInfoDetailsType[] partList {
            get {
                return this.partListField;
            }
            set {
                this.partListField = value;
                this.RaisePropertyChanged("partList");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:partInquiry")]
    public partial class getGeneralInfoDetailsType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string partNumberField;
        
        private string partReturnCodeField;
        
        private string partReturnDescriptionField;
        
        private string partDescriptionField;
        
        private string localPartTypeField;
        
        private string pccCodeField;
        
        private string pccDescriptionField;
        
        private string mpcCodeField;
        
        private string mpcDescriptionField;
        
        private System.Nullable<bool> epaField;
        
        private bool epaFieldSpecified;
        
        private string partStatusField;
        
        private System.Nullable<bool> hazardousField;
        
        private bool hazardousFieldSpecified;
        
        private string hazardousCodeField;
        
        private System.Nullable<bool> msdsField;
        
        private bool msdsFieldSpecified;
        
        private string remanCodeField;
        
        private System.Nullable<bool> dfsField;
        
        private bool dfsFieldSpecified;
        
        private string tariffSuffixField;
        
        private string hsTariffSuffixField;
        
        private string messageBlockField;
        
        private string blockTypeField;
        
        private System.Nullable<bool> manualBigHeavyField;
        
        private bool manualBigHeavyFieldSpecified;
        
        private string businessCodeField;
        
        private string kitCodeField;
        
        private getGeneralInfoModelDetailsType[] modelPLListField;
        
        private getGeneralInfoBOMTypeKitComponent[] billsOfMaterialField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string partNumber {
            get {
                return this.partNumberField;
            }
            set {
                this.partNumberField = value;
                this.RaisePropertyChanged("partNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string partReturnCode {
            get {
                return this.partReturnCodeField;
            }
            set {
                this.partReturnCodeField = value;
                this.RaisePropertyChanged("partReturnCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string partReturnDescription {
            get {
                return this.partReturnDescriptionField;
            }
            set {
                this.partReturnDescriptionField = value;
                this.RaisePropertyChanged("partReturnDescription");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string partDescription {
            get {
                return this.partDescriptionField;
            }
            set {
                this.partDescriptionField = value;
                this.RaisePropertyChanged("partDescription");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public string localPartType {
            get {
                return this.localPartTypeField;
            }
            set {
                this.localPartTypeField = value;
                this.RaisePropertyChanged("localPartType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public string pccCode {
            get {
                return this.pccCodeField;
            }
            set {
                this.pccCodeField = value;
                this.RaisePropertyChanged("pccCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
        public string pccDescription {
            get {
                return this.pccDescriptionField;
            }
            set {
                this.pccDescriptionField = value;
                this.RaisePropertyChanged("pccDescription");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=7)]
        public string mpcCode {
            get {
                return this.mpcCodeField;
            }
            set {
                this.mpcCodeField = value;
                this.RaisePropertyChanged("mpcCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=8)]
        public string mpcDescription {
            get {
                return this.mpcDescriptionField;
            }
            set {
                this.mpcDescriptionField = value;
                this.RaisePropertyChanged("mpcDescription");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=9)]
        public System.Nullable<bool> epa {
            get {
                return this.epaField;
            }
            set {
                this.epaField = value;
                this.RaisePropertyChanged("epa");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool epaSpecified {
            get {
                return this.epaFieldSpecified;
            }
            set {
                this.epaFieldSpecified = value;
                this.RaisePropertyChanged("epaSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=10)]
        public string partStatus {
            get {
                return this.partStatusField;
            }
            set {
                this.partStatusField = value;
                this.RaisePropertyChanged("partStatus");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=11)]
        public System.Nullable<bool> hazardous {
            get {
                return this.hazardousField;
            }
            set {
                this.hazardousField = value;
                this.RaisePropertyChanged("hazardous");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hazardousSpecified {
            get {
                return this.hazardousFieldSpecified;
            }
            set {
                this.hazardousFieldSpecified = value;
                this.RaisePropertyChanged("hazardousSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=12)]
        public string hazardousCode {
            get {
                return this.hazardousCodeField;
            }
            set {
                this.hazardousCodeField = value;
                this.RaisePropertyChanged("hazardousCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=13)]
        public System.Nullable<bool> msds {
            get {
                return this.msdsField;
            }
            set {
                this.msdsField = value;
                this.RaisePropertyChanged("msds");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool msdsSpecified {
            get {
                return this.msdsFieldSpecified;
            }
            set {
                this.msdsFieldSpecified = value;
                this.RaisePropertyChanged("msdsSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=14)]
        public string remanCode {
            get {
                return this.remanCodeField;
            }
            set {
                this.remanCodeField = value;
                this.RaisePropertyChanged("remanCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=15)]
        public System.Nullable<bool> dfs {
            get {
                return this.dfsField;
            }
            set {
                this.dfsField = value;
                this.RaisePropertyChanged("dfs");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dfsSpecified {
            get {
                return this.dfsFieldSpecified;
            }
            set {
                this.dfsFieldSpecified = value;
                this.RaisePropertyChanged("dfsSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=16)]
        public string tariffSuffix {
            get {
                return this.tariffSuffixField;
            }
            set {
                this.tariffSuffixField = value;
                this.RaisePropertyChanged("tariffSuffix");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=17)]
        public string hsTariffSuffix {
            get {
                return this.hsTariffSuffixField;
            }
            set {
                this.hsTariffSuffixField = value;
                this.RaisePropertyChanged("hsTariffSuffix");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=18)]
        public string messageBlock {
            get {
                return this.messageBlockField;
            }
            set {
                this.messageBlockField = value;
                this.RaisePropertyChanged("messageBlock");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=19)]
        public string blockType {
            get {
                return this.blockTypeField;
            }
            set {
                this.blockTypeField = value;
                this.RaisePropertyChanged("blockType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=20)]
        public System.Nullable<bool> manualBigHeavy {
            get {
                return this.manualBigHeavyField;
            }
            set {
                this.manualBigHeavyField = value;
                this.RaisePropertyChanged("manualBigHeavy");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool manualBigHeavySpecified {
            get {
                return this.manualBigHeavyFieldSpecified;
            }
            set {
                this.manualBigHeavyFieldSpecified = value;
                this.RaisePropertyChanged("manualBigHeavySpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=21)]
        public string businessCode {
            get {
                return this.businessCodeField;
            }
            set {
                this.businessCodeField = value;
                this.RaisePropertyChanged("businessCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=22)]
        public string kitCode {
            get {
                return this.kitCodeField;
            }
            set {
                this.kitCodeField = value;
                this.RaisePropertyChanged("kitCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("modelPLList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=23)]
        public getGeneralInfoModelDetailsType[] modelPLList {
            get {
                return this.modelPLListField;
            }
            set {
                this.modelPLListField = value;
                this.RaisePropertyChanged("modelPLList");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("billsOfMaterial", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=24)]
        public getGeneralInfoBOMTypeKitComponent[] billsOfMaterial {
            get {
                return this.billsOfMaterialField;
            }
            set {
                this.billsOfMaterialField = value;
                this.RaisePropertyChanged("billsOfMaterial");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:partInquiry")]
    public partial class getGeneralInfoModelDetailsType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string cspsModelField;
        
        private string commercialModelNumField;
        
        private string commercialModelNameField;
        
        private string productLineField;
        
        private string productLineDescField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string cspsModel {
            get {
                return this.cspsModelField;
            }
            set {
                this.cspsModelField = value;
                this.RaisePropertyChanged("cspsModel");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string commercialModelNum {
            get {
                return this.commercialModelNumField;
            }
            set {
                this.commercialModelNumField = value;
                this.RaisePropertyChanged("commercialModelNum");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string commercialModelName {
            get {
                return this.commercialModelNameField;
            }
            set {
                this.commercialModelNameField = value;
                this.RaisePropertyChanged("commercialModelName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string productLine {
            get {
                return this.productLineField;
            }
            set {
                this.productLineField = value;
                this.RaisePropertyChanged("productLine");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public string productLineDesc {
            get {
                return this.productLineDescField;
            }
            set {
                this.productLineDescField = value;
                this.RaisePropertyChanged("productLineDesc");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:partInquiry")]
    public partial class getGeneralInfoBOMTypeKitComponent : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int kitNumberField;
        
        private string kitPartTypeField;
        
        private string kitPartNumberField;
        
        private string kitPartDescriptionField;
        
        private int kitQuantityField;
        
        private string kitNotesField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public int kitNumber {
            get {
                return this.kitNumberField;
            }
            set {
                this.kitNumberField = value;
                this.RaisePropertyChanged("kitNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string kitPartType {
            get {
                return this.kitPartTypeField;
            }
            set {
                this.kitPartTypeField = value;
                this.RaisePropertyChanged("kitPartType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string kitPartNumber {
            get {
                return this.kitPartNumberField;
            }
            set {
                this.kitPartNumberField = value;
                this.RaisePropertyChanged("kitPartNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string kitPartDescription {
            get {
                return this.kitPartDescriptionField;
            }
            set {
                this.kitPartDescriptionField = value;
                this.RaisePropertyChanged("kitPartDescription");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public int kitQuantity {
            get {
                return this.kitQuantityField;
            }
            set {
                this.kitQuantityField = value;
                this.RaisePropertyChanged("kitQuantity");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public string kitNotes {
            get {
                return this.kitNotesField;
            }
            set {
                this.kitNotesField = value;
                this.RaisePropertyChanged("kitNotes");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:partInquiry")]
    public partial class getSupersessionType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string customerPrefixField;
        
        private string customerCodeField;
        
        private string[] partListField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string customerPrefix {
            get {
                return this.customerPrefixField;
            }
            set {
                this.customerPrefixField = value;
                this.RaisePropertyChanged("customerPrefix");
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
        
        [System.Xml.Serialization.XmlElementAttribute("partList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string[] partList {
            get {
                return this.partListField;
            }
            set {
                this.partListField = value;
                this.RaisePropertyChanged("partList");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:partInquiry")]
    public partial class getSupersessionResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private codeDescription returnCodeField;
        
        private getSupersessionPartDetailsType[] partListField;
        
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
        
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("partDetails", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public getSupersessionPartDetailsType[] partList {
            get {
                return this.partListField;
            }
            set {
                this.partListField = value;
                this.RaisePropertyChanged("partList");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:partInquiry")]
    public partial class getSupersessionPartDetailsType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string partNumberField;
        
        private string partReturnCodeField;
        
        private string partReturnDescriptionField;
        
        private string partDescriptionField;
        
        private getSubstitutionDetailsType[] substitutionListField;
        
        private getSubAvailabilityDetailsType[] subAvailabilityListField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string partNumber {
            get {
                return this.partNumberField;
            }
            set {
                this.partNumberField = value;
                this.RaisePropertyChanged("partNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string partReturnCode {
            get {
                return this.partReturnCodeField;
            }
            set {
                this.partReturnCodeField = value;
                this.RaisePropertyChanged("partReturnCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string partReturnDescription {
            get {
                return this.partReturnDescriptionField;
            }
            set {
                this.partReturnDescriptionField = value;
                this.RaisePropertyChanged("partReturnDescription");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string partDescription {
            get {
                return this.partDescriptionField;
            }
            set {
                this.partDescriptionField = value;
                this.RaisePropertyChanged("partDescription");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("substitutionList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public getSubstitutionDetailsType[] substitutionList {
            get {
                return this.substitutionListField;
            }
            set {
                this.substitutionListField = value;
                this.RaisePropertyChanged("substitutionList");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("subAvailabilityList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public getSubAvailabilityDetailsType[] subAvailabilityList {
            get {
                return this.subAvailabilityListField;
            }
            set {
                this.subAvailabilityListField = value;
                this.RaisePropertyChanged("subAvailabilityList");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:partInquiry")]
    public partial class getSubstitutionDetailsType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string subFromField;
        
        private string subFromDescriptionField;
        
        private string subToField;
        
        private string subToDescriptionField;
        
        private string subTypeField;
        
        private int subQuantityField;
        
        private bool reverseSubField;
        
        private string subNoteField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string subFrom {
            get {
                return this.subFromField;
            }
            set {
                this.subFromField = value;
                this.RaisePropertyChanged("subFrom");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string subFromDescription {
            get {
                return this.subFromDescriptionField;
            }
            set {
                this.subFromDescriptionField = value;
                this.RaisePropertyChanged("subFromDescription");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string subTo {
            get {
                return this.subToField;
            }
            set {
                this.subToField = value;
                this.RaisePropertyChanged("subTo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string subToDescription {
            get {
                return this.subToDescriptionField;
            }
            set {
                this.subToDescriptionField = value;
                this.RaisePropertyChanged("subToDescription");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public string subType {
            get {
                return this.subTypeField;
            }
            set {
                this.subTypeField = value;
                this.RaisePropertyChanged("subType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public int subQuantity {
            get {
                return this.subQuantityField;
            }
            set {
                this.subQuantityField = value;
                this.RaisePropertyChanged("subQuantity");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
        public bool reverseSub {
            get {
                return this.reverseSubField;
            }
            set {
                this.reverseSubField = value;
                this.RaisePropertyChanged("reverseSub");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=7)]
        public string subNote {
            get {
                return this.subNoteField;
            }
            set {
                this.subNoteField = value;
                this.RaisePropertyChanged("subNote");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:partInquiry")]
    public partial class getSubAvailabilityDetailsType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string partAvailField;
        
        private getSubWarehouseDetailsType[] warehouseListField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string partAvail {
            get {
                return this.partAvailField;
            }
            set {
                this.partAvailField = value;
                this.RaisePropertyChanged("partAvail");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("warehouseList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public getSubWarehouseDetailsType[] warehouseList {
            get {
                return this.warehouseListField;
            }
            set {
                this.warehouseListField = value;
                this.RaisePropertyChanged("warehouseList");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:partInquiry")]
    public partial class getSubWarehouseDetailsType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int whCodeField;
        
        private string whDescriptionField;
        
        private int available_qtyField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public int whCode {
            get {
                return this.whCodeField;
            }
            set {
                this.whCodeField = value;
                this.RaisePropertyChanged("whCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string whDescription {
            get {
                return this.whDescriptionField;
            }
            set {
                this.whDescriptionField = value;
                this.RaisePropertyChanged("whDescription");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public int available_qty {
            get {
                return this.available_qtyField;
            }
            set {
                this.available_qtyField = value;
                this.RaisePropertyChanged("available_qty");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:partInquiry")]
    public partial class insertLostSalesType : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:partInquiry")]
    public partial class insertLostSalesResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:partInquiry")]
    public partial class getRemanInfoType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string customerPrefixField;
        
        private string customerCodeField;
        
        private string[] partListField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string customerPrefix {
            get {
                return this.customerPrefixField;
            }
            set {
                this.customerPrefixField = value;
                this.RaisePropertyChanged("customerPrefix");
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
        
        [System.Xml.Serialization.XmlElementAttribute("partList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string[] partList {
            get {
                return this.partListField;
            }
            set {
                this.partListField = value;
                this.RaisePropertyChanged("partList");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:partInquiry")]
    public partial class getRemanInfoResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private codeDescription returnCodeField;
        
        private getRemanInfoPartDetailsType[] partListField;
        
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
        
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("partDetails", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public getRemanInfoPartDetailsType[] partList {
            get {
                return this.partListField;
            }
            set {
                this.partListField = value;
                this.RaisePropertyChanged("partList");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:partInquiry")]
    public partial class getRemanInfoPartDetailsType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string partNumberField;
        
        private string partReturnCodeField;
        
        private string partReturnDescriptionField;
        
        private string partDescriptionField;
        
        private string[] newPartsField;
        
        private string[] remanPartsField;
        
        private string[] corePartsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string partNumber {
            get {
                return this.partNumberField;
            }
            set {
                this.partNumberField = value;
                this.RaisePropertyChanged("partNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string partReturnCode {
            get {
                return this.partReturnCodeField;
            }
            set {
                this.partReturnCodeField = value;
                this.RaisePropertyChanged("partReturnCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string partReturnDescription {
            get {
                return this.partReturnDescriptionField;
            }
            set {
                this.partReturnDescriptionField = value;
                this.RaisePropertyChanged("partReturnDescription");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string partDescription {
            get {
                return this.partDescriptionField;
            }
            set {
                this.partDescriptionField = value;
                this.RaisePropertyChanged("partDescription");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("newParts", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public string[] newParts {
            get {
                return this.newPartsField;
            }
            set {
                this.newPartsField = value;
                this.RaisePropertyChanged("newParts");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("remanParts", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public string[] remanParts {
            get {
                return this.remanPartsField;
            }
            set {
                this.remanPartsField = value;
                this.RaisePropertyChanged("remanParts");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("coreParts", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
        public string[] coreParts {
            get {
                return this.corePartsField;
            }
            set {
                this.corePartsField = value;
                this.RaisePropertyChanged("coreParts");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:partInquiry")]
    public partial class getVintageAvailabilityType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string customerPrefixField;
        
        private string customerCodeField;
        
        private string[] partListField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string customerPrefix {
            get {
                return this.customerPrefixField;
            }
            set {
                this.customerPrefixField = value;
                this.RaisePropertyChanged("customerPrefix");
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
        
        [System.Xml.Serialization.XmlElementAttribute("partList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string[] partList {
            get {
                return this.partListField;
            }
            set {
                this.partListField = value;
                this.RaisePropertyChanged("partList");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:partInquiry")]
    public partial class getVintageAvailabilityResponseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private codeDescription returnCodeField;
        
        private getVintageAvailabilityPartDetailsType[] partListField;
        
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
        
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("partDetails", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public getVintageAvailabilityPartDetailsType[] partList {
            get {
                return this.partListField;
            }
            set {
                this.partListField = value;
                this.RaisePropertyChanged("partList");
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:partInquiry")]
    public partial class getVintageAvailabilityPartDetailsType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string partNumberField;
        
        private string partReturnCodeField;
        
        private string partReturnDescriptionField;
        
        private string partDescriptionField;
        
        private System.Nullable<int> available_qtyField;
        
        private bool available_qtyFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string partNumber {
            get {
                return this.partNumberField;
            }
            set {
                this.partNumberField = value;
                this.RaisePropertyChanged("partNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string partReturnCode {
            get {
                return this.partReturnCodeField;
            }
            set {
                this.partReturnCodeField = value;
                this.RaisePropertyChanged("partReturnCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string partReturnDescription {
            get {
                return this.partReturnDescriptionField;
            }
            set {
                this.partReturnDescriptionField = value;
                this.RaisePropertyChanged("partReturnDescription");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string partDescription {
            get {
                return this.partDescriptionField;
            }
            set {
                this.partDescriptionField = value;
                this.RaisePropertyChanged("partDescription");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=4)]
        public System.Nullable<int> available_qty {
            get {
                return this.available_qtyField;
            }
            set {
                this.available_qtyField = value;
                this.RaisePropertyChanged("available_qty");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool available_qtySpecified {
            get {
                return this.available_qtyFieldSpecified;
            }
            set {
                this.available_qtyFieldSpecified = value;
                this.RaisePropertyChanged("available_qtySpecified");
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
