namespace TELLATIA.WinNetStar.Business.KubotaPartsOrderService {
    using System.Diagnostics;
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://bo.order.parts.services.kl.kubota.com")]
    public partial class PartsOrderValResp {
        
        private AddressCheck addressCheckField;
        
        private Address billToAddressField;
        
        private string dealerNameField;
        
        private double dealerNetPriceField;
        
        private bool dealerNetPriceFieldSpecified;
        
        private string dealerNumberField;
        
        private System.DateTime orderDateField;
        
        private bool orderDateFieldSpecified;
        
        private string orderTypeField;
        
        private PartsOrderDropShip[] partsOrderDropShipListField;
        
        private PartsOrderLineItemResp[] partsOrderLineItemRespListField;
        
        private string poNumberField;
        
        private string primaryWarehouseNameField;
        
        private string primaryWarehouseCdField;
        
        private Address shipToAddressField;
        
        private PartsOrderMessage[] partsOrderMessageListField;
        
        private PartsOrderSingleShipWarehouse[] partsOrderSingleShipWarehouseListField;
        
        /// <remarks/>
        public AddressCheck AddressCheck {
            get {
                return this.addressCheckField;
            }
            set {
                this.addressCheckField = value;
            }
        }
        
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
        public double dealerNetPrice {
            get {
                return this.dealerNetPriceField;
            }
            set {
                this.dealerNetPriceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dealerNetPriceSpecified {
            get {
                return this.dealerNetPriceFieldSpecified;
            }
            set {
                this.dealerNetPriceFieldSpecified = value;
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
        public System.DateTime orderDate {
            get {
                return this.orderDateField;
            }
            set {
                this.orderDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool orderDateSpecified {
            get {
                return this.orderDateFieldSpecified;
            }
            set {
                this.orderDateFieldSpecified = value;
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
        [System.Xml.Serialization.XmlArrayItemAttribute("PartsOrderDropShip", IsNullable=false)]
        public PartsOrderDropShip[] PartsOrderDropShipList {
            get {
                return this.partsOrderDropShipListField;
            }
            set {
                this.partsOrderDropShipListField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("PartsOrderLineItemResp", IsNullable=false)]
        public PartsOrderLineItemResp[] PartsOrderLineItemRespList {
            get {
                return this.partsOrderLineItemRespListField;
            }
            set {
                this.partsOrderLineItemRespListField = value;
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
        [System.Xml.Serialization.XmlArrayItemAttribute("PartsOrderSingleShipWarehouse", IsNullable=false)]
        public PartsOrderSingleShipWarehouse[] PartsOrderSingleShipWarehouseList {
            get {
                return this.partsOrderSingleShipWarehouseListField;
            }
            set {
                this.partsOrderSingleShipWarehouseListField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://bo.order.parts.services.kl.kubota.com")]
    public partial class PartsOrderDropShip {
        
        private string discountAmtField;
        
        private string freightSurchargeField;
        
        private string materialGroupField;
        
        private string ordValueField;
        
        private string paymentTermDaysField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string discountAmt {
            get {
                return this.discountAmtField;
            }
            set {
                this.discountAmtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string freightSurcharge {
            get {
                return this.freightSurchargeField;
            }
            set {
                this.freightSurchargeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string materialGroup {
            get {
                return this.materialGroupField;
            }
            set {
                this.materialGroupField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ordValue {
            get {
                return this.ordValueField;
            }
            set {
                this.ordValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string paymentTermDays {
            get {
                return this.paymentTermDaysField;
            }
            set {
                this.paymentTermDaysField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://bo.order.parts.services.kl.kubota.com")]
    public partial class PartsOrderLineItemResp {
        
        private string binLocationField;
        
        private int boQuantityField;
        
        private bool boQuantityFieldSpecified;
        
        private double dealerNetPriceField;
        
        private double msrpField;
        
        private PartsOrderAvailability[] partsOrderAvailabilityListField;
        
        private PartsOrderShipPlant[] partsOrderShipPlantListField;
        
        private PartsOrderLineItemMessage partsLineItemMessageField;
        
        private string partDescriptionField;
        
        private string partNumberField;
        
        private int positionNumberField;
        
        private int quantityField;
        
        private string shipViaField;
        
        /// <remarks/>
        public string binLocation {
            get {
                return this.binLocationField;
            }
            set {
                this.binLocationField = value;
            }
        }
        
        /// <remarks/>
        public int boQuantity {
            get {
                return this.boQuantityField;
            }
            set {
                this.boQuantityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool boQuantitySpecified {
            get {
                return this.boQuantityFieldSpecified;
            }
            set {
                this.boQuantityFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double dealerNetPrice {
            get {
                return this.dealerNetPriceField;
            }
            set {
                this.dealerNetPriceField = value;
            }
        }
        
        /// <remarks/>
        public double msrp {
            get {
                return this.msrpField;
            }
            set {
                this.msrpField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("PartsOrderAvailability", IsNullable=false)]
        public PartsOrderAvailability[] PartsOrderAvailabilityList {
            get {
                return this.partsOrderAvailabilityListField;
            }
            set {
                this.partsOrderAvailabilityListField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("PartsOrderShipPlant", IsNullable=false)]
        public PartsOrderShipPlant[] PartsOrderShipPlantList {
            get {
                return this.partsOrderShipPlantListField;
            }
            set {
                this.partsOrderShipPlantListField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public PartsOrderLineItemMessage partsLineItemMessage
        {
            get
            {
                return this.partsLineItemMessageField;
            }
            set
            {
                this.partsLineItemMessageField = value;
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
        
        /// <remarks/>
        public string shipVia {
            get {
                return this.shipViaField;
            }
            set {
                this.shipViaField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://bo.order.parts.services.kl.kubota.com")]
    public partial class PartsOrderAvailability {
        
        private int quantityField;
        
        private string warehouseCdField;
        
        private string warehouseNameField;
        
        /// <remarks/>
        public int quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }
        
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
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://bo.order.parts.services.kl.kubota.com")]
    public partial class PartsOrderShipPlant {
        
        private int positionNumberField;
        
        private int quantityField;
        
        private string warehouseCdField;
        
        private string warehouseNameField;
        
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
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://bo.order.parts.services.kl.kubota.com")]
    public partial class PartsOrderSingleShipWarehouse {
        
        private string warehouseCdField;
        
        private string warehouseNameField;
        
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
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://bo.order.parts.services.kl.kubota.com")]
    public partial class PartsOrderSubReq {
        
        private string dealerNumberField;
        
        private string orderTypeField;
        
        private PartsOrderLineItemReq[] partsOrderLineItemReqListField;
        
        private string poNumberField;
        
        private Address shipToAddressField;
        
        private bool validateShipToAddressField;
        
        private string clientIDField;
        
        private string userIDField;
        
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
        
        /// <remarks/>
        public bool validateShipToAddress {
            get {
                return this.validateShipToAddressField;
            }
            set {
                this.validateShipToAddressField = value;
            }
        }
        
        /// <remarks/>
        public string clientID {
            get {
                return this.clientIDField;
            }
            set {
                this.clientIDField = value;
            }
        }
        
        /// <remarks/>
        public string userID {
            get {
                return this.userIDField;
            }
            set {
                this.userIDField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://bo.order.parts.services.kl.kubota.com")]
    public partial class PartsOrderSubResp {
        
        private AddressCheck addressCheckField;
        
        private Address billToAddressField;
        
        private string dealerNameField;
        
        private string dealerNumberField;
        
        private System.DateTime orderDateField;
        
        private bool orderDateFieldSpecified;
        
        private double orderNetPriceField;
        
        private bool orderNetPriceFieldSpecified;
        
        private string orderNumberField;
        
        private string orderTypeField;
        
        private PartsOrderDropShip[] partsOrderDropShipListField;
        
        private PartsOrderLineItemResp[] partsOrderLineItemRespListField;
        
        private string poNumberField;
        
        private string primaryWarehouseNameField;
        
        private string primaryWarehouseCdField;
        
        private Address shipToAddressField;
        
        private PartsOrderMessage[] partsOrderMessageListField;
        
        /// <remarks/>
        public AddressCheck AddressCheck {
            get {
                return this.addressCheckField;
            }
            set {
                this.addressCheckField = value;
            }
        }
        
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
        public System.DateTime orderDate {
            get {
                return this.orderDateField;
            }
            set {
                this.orderDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool orderDateSpecified {
            get {
                return this.orderDateFieldSpecified;
            }
            set {
                this.orderDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double orderNetPrice {
            get {
                return this.orderNetPriceField;
            }
            set {
                this.orderNetPriceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool orderNetPriceSpecified {
            get {
                return this.orderNetPriceFieldSpecified;
            }
            set {
                this.orderNetPriceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string orderNumber {
            get {
                return this.orderNumberField;
            }
            set {
                this.orderNumberField = value;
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
        [System.Xml.Serialization.XmlArrayItemAttribute("PartsOrderDropShip", IsNullable=false)]
        public PartsOrderDropShip[] PartsOrderDropShipList {
            get {
                return this.partsOrderDropShipListField;
            }
            set {
                this.partsOrderDropShipListField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("PartsOrderLineItemResp", IsNullable=false)]
        public PartsOrderLineItemResp[] PartsOrderLineItemRespList {
            get {
                return this.partsOrderLineItemRespListField;
            }
            set {
                this.partsOrderLineItemRespListField = value;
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
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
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
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class InitialCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal InitialCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
        public PartsOrderIniResp PartsOrderIniResp {
            get {
                this.RaiseExceptionIfNecessary();
                return ((PartsOrderIniResp)(this.results[2]));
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
    public partial class ValidateCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ValidateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
        public PartsOrderValResp PartsOrderValResp {
            get {
                this.RaiseExceptionIfNecessary();
                return ((PartsOrderValResp)(this.results[2]));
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
