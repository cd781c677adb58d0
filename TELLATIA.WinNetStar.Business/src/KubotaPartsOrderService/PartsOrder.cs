namespace TELLATIA.WinNetStar.Business.KubotaPartsOrderService {
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="PartsOrderSOAPBinding", Namespace="http://order.parts.services.kl.kubota.com")]
    public partial class PartsOrder : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public PartsOrder() {
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="InitialRequest", RequestNamespace="http://order.parts.services.kl.kubota.com", ResponseElementName="InitialResponse", ResponseNamespace="http://order.parts.services.kl.kubota.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("ResponseCode", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int Initial(
                    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://bo.order.parts.services.kl.kubota.com")] KubotaWSHeader KubotaWSHeader, 
                    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://bo.order.parts.services.kl.kubota.com")] PartsOrderIniReq PartsOrderIniReq, 
                    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out string ResponseMsg, 
                    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://bo.order.parts.services.kl.kubota.com")] out PartsOrderIniResp PartsOrderIniResp, 
                    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://bo.order.parts.services.kl.kubota.com")] out string Ext1, 
                    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://bo.order.parts.services.kl.kubota.com")] out string Ext2, 
                    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://bo.order.parts.services.kl.kubota.com")] out int Ext3, 
                    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://bo.order.parts.services.kl.kubota.com"), System.Xml.Serialization.XmlIgnoreAttribute()] out bool Ext3Specified) {
            object[] results = this.Invoke("Initial", new object[] {
                        KubotaWSHeader,
                        PartsOrderIniReq});
            ResponseMsg = ((string)(results[1]));
            PartsOrderIniResp = ((PartsOrderIniResp)(results[2]));
            Ext1 = ((string)(results[3]));
            Ext2 = ((string)(results[4]));
            Ext3 = ((int)(results[5]));
            Ext3Specified = ((bool)(results[6]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="ValidateRequest", RequestNamespace="http://order.parts.services.kl.kubota.com", ResponseElementName="ValidateResponse", ResponseNamespace="http://order.parts.services.kl.kubota.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("ResponseCode", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int Validate(
                    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://bo.order.parts.services.kl.kubota.com")] KubotaWSHeader KubotaWSHeader, 
                    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://bo.order.parts.services.kl.kubota.com")] PartsOrderValReq PartsOrderValReq, 
                    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out string ResponseMsg, 
                    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://bo.order.parts.services.kl.kubota.com")] out PartsOrderValResp PartsOrderValResp, 
                    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://bo.order.parts.services.kl.kubota.com")] out string Ext1, 
                    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://bo.order.parts.services.kl.kubota.com")] out string Ext2, 
                    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://bo.order.parts.services.kl.kubota.com")] out int Ext3, 
                    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://bo.order.parts.services.kl.kubota.com"), System.Xml.Serialization.XmlIgnoreAttribute()] out bool Ext3Specified) {
            object[] results = this.Invoke("Validate", new object[] {
                        KubotaWSHeader,
                        PartsOrderValReq});
            ResponseMsg = ((string)(results[1]));
            PartsOrderValResp = ((PartsOrderValResp)(results[2]));
            Ext1 = ((string)(results[3]));
            Ext2 = ((string)(results[4]));
            Ext3 = ((int)(results[5]));
            Ext3Specified = ((bool)(results[6]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="SubmitRequest", RequestNamespace="http://order.parts.services.kl.kubota.com", ResponseElementName="SubmitResponse", ResponseNamespace="http://order.parts.services.kl.kubota.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("ResponseCode", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int Submit(
                    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://bo.order.parts.services.kl.kubota.com")] KubotaWSHeader KubotaWSHeader, 
                    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://bo.order.parts.services.kl.kubota.com")] PartsOrderSubReq PartsOrderSubReq, 
                    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out string ResponseMsg, 
                    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://bo.order.parts.services.kl.kubota.com")] out PartsOrderSubResp PartsOrderSubResp, 
                    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://bo.order.parts.services.kl.kubota.com")] out string Ext1, 
                    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://bo.order.parts.services.kl.kubota.com")] out string Ext2, 
                    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://bo.order.parts.services.kl.kubota.com")] out int Ext3, 
                    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://bo.order.parts.services.kl.kubota.com"), System.Xml.Serialization.XmlIgnoreAttribute()] out bool Ext3Specified) {
            object[] results = this.Invoke("Submit", new object[] {
                        KubotaWSHeader,
                        PartsOrderSubReq});
            ResponseMsg = ((string)(results[1]));
            PartsOrderSubResp = ((PartsOrderSubResp)(results[2]));
            Ext1 = ((string)(results[3]));
            Ext2 = ((string)(results[4]));
            Ext3 = ((int)(results[5]));
            Ext3Specified = ((bool)(results[6]));
            return ((int)(results[0]));
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://bo.order.parts.services.kl.kubota.com")]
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://bo.order.parts.services.kl.kubota.com")]
    public partial class PartsOrderIniReq {
        
        private string dealerNumberField;
        
        /// <remarks/>
        public string dealerNumber {
            get {
                return this.dealerNumberField;
            }
            set {
                this.dealerNumberField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://bo.order.parts.services.kl.kubota.com")]
    public partial class PartsOrderIniResp {
        
        private Address billToAddressField;
        
        private string dealerNameField;
        
        private string dealerNumberField;
        
        private string primaryWarehouseNameField;
        
        private string primaryWarehouseCdField;
        
        private Address shipToAddressField;
        
        private PartsOrderMessage[] partsOrderMessageListField;
        
        private ShippingMethod[] shippingMethodListField;
        
        /// <remarks/>
        public Address BillToAddress {
            get {
                return this.billToAddressField;
            }
            set {
                this.billToAddressField = value;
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
        public string dealerNumber {
            get {
                return this.dealerNumberField;
            }
            set {
                this.dealerNumberField = value;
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
        public string primaryWarehouseCd {
            get {
                return this.primaryWarehouseCdField;
            }
            set {
                this.primaryWarehouseCdField = value;
            }
        }
        
        /// <remarks/>
        public Address shipToAddress {
            get {
                return this.shipToAddressField;
            }
            set {
                this.shipToAddressField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("PartsOrderMessage", IsNullable=false)]
        public PartsOrderMessage[] PartsOrderMessageList {
            get {
                return this.partsOrderMessageListField;
            }
            set {
                this.partsOrderMessageListField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("ShippingMethod", IsNullable=false)]
        public ShippingMethod[] ShippingMethodList {
            get {
                return this.shippingMethodListField;
            }
            set {
                this.shippingMethodListField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://bo.order.parts.services.kl.kubota.com")]
    public partial class PartsOrderValReq {
        
        private string dealerNumberField;
        
        private string orderTypeField;
        
        private PartsOrderLineItemReq[] partsOrderLineItemReqListField;
        
        private string poNumberField;
        
        private Address shipToAddressField;
        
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
        public string orderType {
            get {
                return this.orderTypeField;
            }
            set {
                this.orderTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("PartsOrderLineItemReq", IsNullable=false)]
        public PartsOrderLineItemReq[] PartsOrderLineItemReqList {
            get {
                return this.partsOrderLineItemReqListField;
            }
            set {
                this.partsOrderLineItemReqListField = value;
            }
        }
        
        /// <remarks/>
        public string poNumber {
            get {
                return this.poNumberField;
            }
            set {
                this.poNumberField = value;
            }
        }
        
        /// <remarks/>
        public Address shipToAddress {
            get {
                return this.shipToAddressField;
            }
            set {
                this.shipToAddressField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bo.order.parts.services.kl.kubota.com")]
    public partial class PartsOrderLineItemReq {
        
        private string partNumberField;
        
        private int positionNumberField;
        
        private int quantityField;
        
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
        public int positionNumber {
            get {
                return this.positionNumberField;
            }
            set {
                this.positionNumberField = value;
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bo.order.parts.services.kl.kubota.com")]
    public partial class Address {
        
        private string addressKeyField;
        
        private string nameField;
        
        private string attentionToField;
        
        private string streetAddress1Field;
        
        private string cityField;
        
        private string stateField;
        
        private string zip1Field;
        
        /// <remarks/>
        public string addressKey {
            get {
                return this.addressKeyField;
            }
            set {
                this.addressKeyField = value;
            }
        }
        
        /// <remarks/>
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public string attentionTo {
            get {
                return this.attentionToField;
            }
            set {
                this.attentionToField = value;
            }
        }
        
        /// <remarks/>
        public string streetAddress1 {
            get {
                return this.streetAddress1Field;
            }
            set {
                this.streetAddress1Field = value;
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
        public string zip1 {
            get {
                return this.zip1Field;
            }
            set {
                this.zip1Field = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bo.order.parts.services.kl.kubota.com")]
    public partial class AddressCheck {
        
        private string address1Field;
        
        private string cityField;
        
        private string stateField;
        
        private string zipField;
        
        private string plus4Field;
        
        private AddressCheckResultCode[] resultCodeListField;
        
        /// <remarks/>
        public string address1 {
            get {
                return this.address1Field;
            }
            set {
                this.address1Field = value;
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
        public string zip {
            get {
                return this.zipField;
            }
            set {
                this.zipField = value;
            }
        }
        
        /// <remarks/>
        public string plus4 {
            get {
                return this.plus4Field;
            }
            set {
                this.plus4Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("AddressCheckResultCode", IsNullable=false)]
        public AddressCheckResultCode[] resultCodeList {
            get {
                return this.resultCodeListField;
            }
            set {
                this.resultCodeListField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bo.order.parts.services.kl.kubota.com")]
    public partial class AddressCheckResultCode {
        
        private string resultMsgField;
        
        /// <remarks/>
        public string resultMsg {
            get {
                return this.resultMsgField;
            }
            set {
                this.resultMsgField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bo.order.parts.services.kl.kubota.com")]
    public partial class PartsOrderMessage {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bo.order.parts.services.kl.kubota.com")]
    public partial class PartsOrderLineItemMessage {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bo.order.parts.services.kl.kubota.com")]
    public partial class ShippingMethod {
        
        private string shipCodeField;
        
        private string shipDescField;
        
        private int shipSeqNumField;
        
        /// <remarks/>
        public string shipCode {
            get {
                return this.shipCodeField;
            }
            set {
                this.shipCodeField = value;
            }
        }
        
        /// <remarks/>
        public string shipDesc {
            get {
                return this.shipDescField;
            }
            set {
                this.shipDescField = value;
            }
        }
        
        /// <remarks/>
        public int shipSeqNum {
            get {
                return this.shipSeqNumField;
            }
            set {
                this.shipSeqNumField = value;
            }
        }
    }
}
