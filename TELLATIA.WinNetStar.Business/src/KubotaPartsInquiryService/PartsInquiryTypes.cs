namespace TELLATIA.WinNetStar.Business.KubotaPartsInquiryService {
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://bo.inquiry.parts.services.kl.kubota.com")]
    public partial class KubotaWSHeader {
        
        private string dealerIDField;
        
        private string keyField;
        
        private string tSField;
        
        private string dBSIDField;
        
        private string dBSVerField;
        
        private string ext1Field;
        
        private string ext2Field;
        
        private int ext3Field;
        
        private bool ext3FieldSpecified;
        
        /// <remarks/>
        public string DealerID {
            get {
                return this.dealerIDField;
            }
            set {
                this.dealerIDField = value;
            }
        }
        
        /// <remarks/>
        public string Key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        /// <remarks/>
        public string TS {
            get {
                return this.tSField;
            }
            set {
                this.tSField = value;
            }
        }
        
        /// <remarks/>
        public string DBSID {
            get {
                return this.dBSIDField;
            }
            set {
                this.dBSIDField = value;
            }
        }
        
        /// <remarks/>
        public string DBSVer {
            get {
                return this.dBSVerField;
            }
            set {
                this.dBSVerField = value;
            }
        }
        
        /// <remarks/>
        public string Ext1 {
            get {
                return this.ext1Field;
            }
            set {
                this.ext1Field = value;
            }
        }
        
        /// <remarks/>
        public string Ext2 {
            get {
                return this.ext2Field;
            }
            set {
                this.ext2Field = value;
            }
        }
        
        /// <remarks/>
        public int Ext3 {
            get {
                return this.ext3Field;
            }
            set {
                this.ext3Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Ext3Specified {
            get {
                return this.ext3FieldSpecified;
            }
            set {
                this.ext3FieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://bo.inquiry.parts.services.kl.kubota.com")]
    public partial class PartsInquiryReq {
        
        private string dealerNumberField;
        
        private string[] partsInquiryReqListField;
        
        /// <remarks/>
        public string dealerNumber {
            get {
                return this.dealerNumberField;
            }
            set {
                this.dealerNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("partNumber", IsNullable=false)]
        public string[] PartsInquiryReqList {
            get {
                return this.partsInquiryReqListField;
            }
            set {
                this.partsInquiryReqListField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://bo.inquiry.parts.services.kl.kubota.com")]
    public partial class PartsInquiryResp {
        
        private string primaryWarehouseCodeField;
        
        private string primaryWarehouseNameField;
        
        private PartsInquiryResult[] partsInquiryResultListField;
        
        private PartsInquiryMessage[] partsInquiryMessageListField;
        
        /// <remarks/>
        public string primaryWarehouseCode {
            get {
                return this.primaryWarehouseCodeField;
            }
            set {
                this.primaryWarehouseCodeField = value;
            }
        }
        
        /// <remarks/>
        public string primaryWarehouseName {
            get {
                return this.primaryWarehouseNameField;
            }
            set {
                this.primaryWarehouseNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("PartsInquiryResult", IsNullable=false)]
        public PartsInquiryResult[] PartsInquiryResultList {
            get {
                return this.partsInquiryResultListField;
            }
            set {
                this.partsInquiryResultListField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("PartsInquiryMessage", IsNullable=false)]
        public PartsInquiryMessage[] PartsInquiryMessageList {
            get {
                return this.partsInquiryMessageListField;
            }
            set {
                this.partsInquiryMessageListField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bo.inquiry.parts.services.kl.kubota.com")]
    public partial class PartsInquiryResult {
        
        private string origPartNumberField;
        
        private string partNumberField;
        
        private string partDescriptionField;
        
        private int packageQuantityField;
        
        private double unitCostField;
        
        private PartsInquiryMessage partsInquiryMessageField;
        
        private PartsInquiryAvailability[] partsInquiryAvailabilityListField;
        
        /// <remarks/>
        public string origPartNumber {
            get {
                return this.origPartNumberField;
            }
            set {
                this.origPartNumberField = value;
            }
        }
        
        /// <remarks/>
        public string partNumber {
            get {
                return this.partNumberField;
            }
            set {
                this.partNumberField = value;
            }
        }
        
        /// <remarks/>
        public string partDescription {
            get {
                return this.partDescriptionField;
            }
            set {
                this.partDescriptionField = value;
            }
        }
        
        /// <remarks/>
        public int packageQuantity {
            get {
                return this.packageQuantityField;
            }
            set {
                this.packageQuantityField = value;
            }
        }
        
        /// <remarks/>
        public double unitCost {
            get {
                return this.unitCostField;
            }
            set {
                this.unitCostField = value;
            }
        }
        
        /// <remarks/>
        public PartsInquiryMessage PartsInquiryMessage {
            get {
                return this.partsInquiryMessageField;
            }
            set {
                this.partsInquiryMessageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("PartsInquiryAvailability", IsNullable=false)]
        public PartsInquiryAvailability[] PartsInquiryAvailabilityList {
            get {
                return this.partsInquiryAvailabilityListField;
            }
            set {
                this.partsInquiryAvailabilityListField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bo.inquiry.parts.services.kl.kubota.com")]
    public partial class PartsInquiryAvailability {
        
        private string warehouseCdField;
        
        private string warehouseNameField;
        
        private int quantityField;
        
        /// <remarks/>
        public string warehouseCd {
            get {
                return this.warehouseCdField;
            }
            set {
                this.warehouseCdField = value;
            }
        }
        
        /// <remarks/>
        public string warehouseName {
            get {
                return this.warehouseNameField;
            }
            set {
                this.warehouseNameField = value;
            }
        }
        
        /// <remarks/>
        public int quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bo.inquiry.parts.services.kl.kubota.com")]
    public partial class PartsInquiryMessage {
        
        private string msgCodeField;
        
        private string msgSrcField;
        
        private string msgTextField;
        
        private string msgTypeField;
        
        /// <remarks/>
        public string msgCode {
            get {
                return this.msgCodeField;
            }
            set {
                this.msgCodeField = value;
            }
        }
        
        /// <remarks/>
        public string msgSrc {
            get {
                return this.msgSrcField;
            }
            set {
                this.msgSrcField = value;
            }
        }
        
        /// <remarks/>
        public string msgText {
            get {
                return this.msgTextField;
            }
            set {
                this.msgTextField = value;
            }
        }
        
        /// <remarks/>
        public string msgType {
            get {
                return this.msgTypeField;
            }
            set {
                this.msgTypeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://bo.inquiry.parts.services.kl.kubota.com")]
    public partial class DealerInventoryReq {
        
        private string dealerNumberField;
        
        private string[] partNumberField;
        
        /// <remarks/>
        public string dealerNumber {
            get {
                return this.dealerNumberField;
            }
            set {
                this.dealerNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("partNumber")]
        public string[] partNumber {
            get {
                return this.partNumberField;
            }
            set {
                this.partNumberField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://bo.inquiry.parts.services.kl.kubota.com")]
    public partial class DealerInventoryResp {
        
        private DealerInventoryResult[] dealerInventoryResultListField;
        
        private PartsInquiryMessage[] partsInquiryMessageListField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("DealerInventoryResult", IsNullable=false)]
        public DealerInventoryResult[] DealerInventoryResultList {
            get {
                return this.dealerInventoryResultListField;
            }
            set {
                this.dealerInventoryResultListField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("PartsInquiryMessage", IsNullable=false)]
        public PartsInquiryMessage[] PartsInquiryMessageList {
            get {
                return this.partsInquiryMessageListField;
            }
            set {
                this.partsInquiryMessageListField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bo.inquiry.parts.services.kl.kubota.com")]
    public partial class DealerInventoryResult {
        
        private string partNumberField;
        
        private PartsInquiryMessage[] partsInquiryMessageField;
        
        private DealerInventory[] dealerInventoryField;
        
        /// <remarks/>
        public string partNumber {
            get {
                return this.partNumberField;
            }
            set {
                this.partNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PartsInquiryMessage")]
        public PartsInquiryMessage[] PartsInquiryMessage {
            get {
                return this.partsInquiryMessageField;
            }
            set {
                this.partsInquiryMessageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DealerInventory")]
        public DealerInventory[] DealerInventory {
            get {
                return this.dealerInventoryField;
            }
            set {
                this.dealerInventoryField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bo.inquiry.parts.services.kl.kubota.com")]
    public partial class DealerInventory {
        
        private string partCondCdField;
        
        private int partInvQtyField;
        
        private string partClassCdField;
        
        private string partUpdTmStmpField;
        
        private DealerInfo dealerInfoField;
        
        /// <remarks/>
        public string partCondCd {
            get {
                return this.partCondCdField;
            }
            set {
                this.partCondCdField = value;
            }
        }
        
        /// <remarks/>
        public int partInvQty {
            get {
                return this.partInvQtyField;
            }
            set {
                this.partInvQtyField = value;
            }
        }
        
        /// <remarks/>
        public string partClassCd {
            get {
                return this.partClassCdField;
            }
            set {
                this.partClassCdField = value;
            }
        }
        
        /// <remarks/>
        public string partUpdTmStmp {
            get {
                return this.partUpdTmStmpField;
            }
            set {
                this.partUpdTmStmpField = value;
            }
        }
        
        /// <remarks/>
        public DealerInfo DealerInfo {
            get {
                return this.dealerInfoField;
            }
            set {
                this.dealerInfoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bo.inquiry.parts.services.kl.kubota.com")]
    public partial class DealerInfo {
        
        private string dealerNumberField;
        
        private string dealerNameField;
        
        private string streetAddressField;
        
        private string cityField;
        
        private string stateField;
        
        private string zipCodeField;
        
        private string phoneNumberField;
        
        private double distanceField;
        
        /// <remarks/>
        public string dealerNumber {
            get {
                return this.dealerNumberField;
            }
            set {
                this.dealerNumberField = value;
            }
        }
        
        /// <remarks/>
        public string dealerName {
            get {
                return this.dealerNameField;
            }
            set {
                this.dealerNameField = value;
            }
        }
        
        /// <remarks/>
        public string streetAddress {
            get {
                return this.streetAddressField;
            }
            set {
                this.streetAddressField = value;
            }
        }
        
        /// <remarks/>
        public string city {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
            }
        }
        
        /// <remarks/>
        public string state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        /// <remarks/>
        public string zipCode {
            get {
                return this.zipCodeField;
            }
            set {
                this.zipCodeField = value;
            }
        }
        
        /// <remarks/>
        public string phoneNumber {
            get {
                return this.phoneNumberField;
            }
            set {
                this.phoneNumberField = value;
            }
        }
        
        /// <remarks/>
        public double distance {
            get {
                return this.distanceField;
            }
            set {
                this.distanceField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CallPartsInquiryCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal CallPartsInquiryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
        
        /// <remarks/>
        public string ResponseMsg {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
        
        /// <remarks/>
        public PartsInquiryResp PartsInquiryResp {
            get {
                this.RaiseExceptionIfNecessary();
                return ((PartsInquiryResp)(this.results[2]));
            }
        }
        
        /// <remarks/>
        public string Ext1 {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[3]));
            }
        }
        
        /// <remarks/>
        public string Ext2 {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[4]));
            }
        }
        
        /// <remarks/>
        public int Ext3 {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[5]));
            }
        }
        
        /// <remarks/>
        public bool Ext3Specified {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[6]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class DealerInventoryCheckCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal DealerInventoryCheckCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
        
        /// <remarks/>
        public string ResponseMsg {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
        
        /// <remarks/>
        public DealerInventoryResp DealerInventoryResp {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DealerInventoryResp)(this.results[2]));
            }
        }
        
        /// <remarks/>
        public string Ext1 {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[3]));
            }
        }
        
        /// <remarks/>
        public string Ext2 {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[4]));
            }
        }
        
        /// <remarks/>
        public int Ext3 {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[5]));
            }
        }
        
        /// <remarks/>
        public bool Ext3Specified {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[6]));
            }
        }
    }
}
