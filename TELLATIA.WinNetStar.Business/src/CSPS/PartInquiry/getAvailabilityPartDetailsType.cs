namespace TELLATIA.WinNetStar.Business.CSPS.PartInquiry {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:partInquiry")]
    public class getAvailabilityPartDetailsType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string partNumberField;
        
        private string partReturnCodeField;
        
        private string partReturnDescriptionField;
        
        private string partDescriptionField;
        
        private System.Nullable<bool> whAvailabilityIndicatorField;
        
        private bool whAvailabilityIndicatorFieldSpecified;
        
        private string availabilityMsgField;
        
        private getAvailabilityWarehouseDetailsType[] warehouseListField;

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

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=3)]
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
        public System.Nullable<bool> whAvailabilityIndicator {
            get {
                return this.whAvailabilityIndicatorField;
            }
            set {
                this.whAvailabilityIndicatorField = value;
                this.RaisePropertyChanged("whAvailabilityIndicator");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool whAvailabilityIndicatorSpecified {
            get {
                return this.whAvailabilityIndicatorFieldSpecified;
            }
            set {
                this.whAvailabilityIndicatorFieldSpecified = value;
                this.RaisePropertyChanged("whAvailabilityIndicatorSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=5)]
        public string availabilityMsg {
            get {
                return this.availabilityMsgField;
            }
            set {
                this.availabilityMsgField = value;
                this.RaisePropertyChanged("availabilityMsg");
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=6)]
        [System.Xml.Serialization.XmlArrayItemAttribute("warehouse", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public getAvailabilityWarehouseDetailsType[] warehouseList {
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
}
