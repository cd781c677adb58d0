namespace TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation {
    using System;
    using System.Diagnostics;
    using System.Xml.Serialization;

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.valvivel.com:orderEntryWithSimulation")]
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class submitOpenOrderResponseType : System.ComponentModel.INotifyPropertyChanged {
        
        private codeDescription returnCodeField;
        
        private submitOpenOrderResponseTypeOrderDetail orderDetailField;
        
        /// <remarks/>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.codeDescription returnCode {
            get {
                return this.returnCodeField;
            }
            set {
                this.returnCodeField = value;
                this.RaisePropertyChanged("returnCode");
            }
        }

        /// <remarks/>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=1)]
        public submitOpenOrderResponseTypeOrderDetail orderDetail {
            get {
                return this.orderDetailField;
            }
            set {
                this.orderDetailField = value;
                this.RaisePropertyChanged("orderDetail");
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

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:ws.valvivel.com:orderEntryWithSimulation")]
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class submitOpenOrderResponseTypeOrderDetail : System.ComponentModel.INotifyPropertyChanged {
        
        private orderDetailHeaderSubmitType headerSectionField;
        
        private orderDetailSummarySubmitType summarySectionField;
        
        /// <remarks/>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.orderDetailHeaderSubmitType headerSection {
            get {
                return this.headerSectionField;
            }
            set {
                this.headerSectionField = value;
                this.RaisePropertyChanged("headerSection");
            }
        }

        /// <remarks/>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.orderDetailSummarySubmitType summarySection {
            get {
                return this.summarySectionField;
            }
            set {
                this.summarySectionField = value;
                this.RaisePropertyChanged("summarySection");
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

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.valvivel.com:orderEntryWithSimulation")]
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class submitOpenOrderType : System.ComponentModel.INotifyPropertyChanged {
        
        private string customerPrefixField;
        
        private string customerCodeField;
        
        private int orderNumberField;
        
        /// <remarks/>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string customerPrefix {
            get {
                return this.customerPrefixField;
            }
            set {
                this.customerPrefixField = value;
                this.RaisePropertyChanged("customerPrefix");
            }
        }

        /// <remarks/>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string customerCode {
            get {
                return this.customerCodeField;
            }
            set {
                this.customerCodeField = value;
                this.RaisePropertyChanged("customerCode");
            }
        }

        /// <remarks/>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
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

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.valvivel.com:orderEntryWithSimulation")]
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class orderSimulationLineType : System.ComponentModel.INotifyPropertyChanged {
        
        private string partField;
        
        private int quantityField;
        
        private string lineCommentField;
        
        private string binLocationField;
        
        /// <remarks/>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string part {
            get {
                return this.partField;
            }
            set {
                this.partField = value;
                this.RaisePropertyChanged("part");
            }
        }

        /// <remarks/>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public int quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
                this.RaisePropertyChanged("quantity");
            }
        }

        /// <remarks/>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=2)]
        public string lineComment {
            get {
                return this.lineCommentField;
            }
            set {
                this.lineCommentField = value;
                this.RaisePropertyChanged("lineComment");
            }
        }

        /// <remarks/>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=3)]
        public string binLocation {
            get {
                return this.binLocationField;
            }
            set {
                this.binLocationField = value;
                this.RaisePropertyChanged("binLocation");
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

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.valvivel.com:orderEntryWithSimulation")]
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DFS_CustomerPickupSimulationType : System.ComponentModel.INotifyPropertyChanged {
        
        private string dFS_vendorCodeField;
        
        private bool dFS_customerPickupField;
        
        /// <remarks/>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string DFS_vendorCode {
            get {
                return this.dFS_vendorCodeField;
            }
            set {
                this.dFS_vendorCodeField = value;
                this.RaisePropertyChanged("DFS_vendorCode");
            }
        }

        /// <remarks/>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public bool DFS_customerPickup {
            get {
                return this.dFS_customerPickupField;
            }
            set {
                this.dFS_customerPickupField = value;
                this.RaisePropertyChanged("DFS_customerPickup");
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

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.valvivel.com:orderEntryWithSimulation")]
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DFS_PromotionSimulationType : System.ComponentModel.INotifyPropertyChanged {
        
        private string promotionCodeField;
        
        private bool promoAcceptedField;
        
        /// <remarks/>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string promotionCode {
            get {
                return this.promotionCodeField;
            }
            set {
                this.promotionCodeField = value;
                this.RaisePropertyChanged("promotionCode");
            }
        }

        /// <remarks/>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public bool promoAccepted {
            get {
                return this.promoAcceptedField;
            }
            set {
                this.promoAcceptedField = value;
                this.RaisePropertyChanged("promoAccepted");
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

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.valvivel.com:orderEntryWithSimulation")]
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class orderSimulationHeaderType : System.ComponentModel.INotifyPropertyChanged {
        
        private string customerPrefixField;
        
        private string customerCodeField;
        
        private int orderNumberField;
        
        private string customerOrderCodeField;
        
        private System.Nullable<int> retailCodeField;
        
        private bool retailCodeFieldSpecified;
        
        private System.Nullable<int> orderTypeField;
        
        private bool orderTypeFieldSpecified;
        
        private System.Nullable<int> contractCodeField;
        
        private bool contractCodeFieldSpecified;
        
        private string networkCodeField;
        
        private System.Nullable<bool> fullOrderField;
        
        private bool fullOrderFieldSpecified;
        
        private System.Nullable<bool> backOrderNotAllowedField;
        
        private bool backOrderNotAllowedFieldSpecified;
        
        private System.Nullable<bool> depotCustomerPickupField;
        
        private bool depotCustomerPickupFieldSpecified;
        
        private string notesField;
        
        private string caseTextField;
        
        private string invoiceTextField;
        
        private BDA_detailsType bDA_detailsField;
        
        private OTS_detailsType oTS_detailsField;
        
        private DFS_PromotionSimulationType[] dFS_PromotionListField;
        
        private DFS_CustomerPickupSimulationType[] dFS_CustomerPickupListField;
        
        private serviceLevelsSimulationListTypeServiceLevel[] serviceLevelsListField;
        
        /// <remarks/>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string customerPrefix {
            get {
                return this.customerPrefixField;
            }
            set {
                this.customerPrefixField = value;
                this.RaisePropertyChanged("customerPrefix");
            }
        }

        /// <remarks/>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string customerCode {
            get {
                return this.customerCodeField;
            }
            set {
                this.customerCodeField = value;
                this.RaisePropertyChanged("customerCode");
            }
        }

        /// <remarks/>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public int orderNumber {
            get {
                return this.orderNumberField;
            }
            set {
                this.orderNumberField = value;
                this.RaisePropertyChanged("orderNumber");
            }
        }

        /// <remarks/>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=3)]
        public string customerOrderCode {
            get {
                return this.customerOrderCodeField;
            }
            set {
                this.customerOrderCodeField = value;
                this.RaisePropertyChanged("customerOrderCode");
            }
        }

        /// <remarks/>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=4)]
        public System.Nullable<int> retailCode {
            get {
                return this.retailCodeField;
            }
            set {
                this.retailCodeField = value;
                this.RaisePropertyChanged("retailCode");
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool retailCodeSpecified {
            get {
                return this.retailCodeFieldSpecified;
            }
            set {
                this.retailCodeFieldSpecified = value;
                this.RaisePropertyChanged("retailCodeSpecified");
            }
        }

        /// <remarks/>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=5)]
        public System.Nullable<int> orderType {
            get {
                return this.orderTypeField;
            }
            set {
                this.orderTypeField = value;
                this.RaisePropertyChanged("orderType");
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool orderTypeSpecified {
            get {
                return this.orderTypeFieldSpecified;
            }
            set {
                this.orderTypeFieldSpecified = value;
                this.RaisePropertyChanged("orderTypeSpecified");
            }
        }

        /// <remarks/>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=6)]
        public System.Nullable<int> contractCode {
            get {
                return this.contractCodeField;
            }
            set {
                this.contractCodeField = value;
                this.RaisePropertyChanged("contractCode");
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool contractCodeSpecified {
            get {
                return this.contractCodeFieldSpecified;
            }
            set {
                this.contractCodeFieldSpecified = value;
                this.RaisePropertyChanged("contractCodeSpecified");
            }
        }

        /// <remarks/>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=7)]
        public string networkCode {
            get {
                return this.networkCodeField;
            }
            set {
                this.networkCodeField = value;
                this.RaisePropertyChanged("networkCode");
            }
        }

        /// <remarks/>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=8)]
        public System.Nullable<bool> fullOrder {
            get {
                return this.fullOrderField;
            }
            set {
                this.fullOrderField = value;
                this.RaisePropertyChanged("fullOrder");
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool fullOrderSpecified {
            get {
                return this.fullOrderFieldSpecified;
            }
            set {
                this.fullOrderFieldSpecified = value;
                this.RaisePropertyChanged("fullOrderSpecified");
            }
        }

        /// <remarks/>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=9)]
        public System.Nullable<bool> backOrderNotAllowed {
            get {
                return this.backOrderNotAllowedField;
            }
            set {
                this.backOrderNotAllowedField = value;
                this.RaisePropertyChanged("backOrderNotAllowed");
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool backOrderNotAllowedSpecified {
            get {
                return this.backOrderNotAllowedFieldSpecified;
            }
            set {
                this.backOrderNotAllowedFieldSpecified = value;
                this.RaisePropertyChanged("backOrderNotAllowedSpecified");
            }
        }

        /// <remarks/>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=10)]
        public System.Nullable<bool> depotCustomerPickup {
            get {
                return this.depotCustomerPickupField;
            }
            set {
                this.depotCustomerPickupField = value;
                this.RaisePropertyChanged("depotCustomerPickup");
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool depotCustomerPickupSpecified {
            get {
                return this.depotCustomerPickupFieldSpecified;
            }
            set {
                this.depotCustomerPickupFieldSpecified = value;
                this.RaisePropertyChanged("depotCustomerPickupSpecified");
            }
        }

        /// <remarks/>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=11)]
        public string notes {
            get {
                return this.notesField;
            }
            set {
                this.notesField = value;
                this.RaisePropertyChanged("notes");
            }
        }

        /// <remarks/>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=12)]
        public string caseText {
            get {
                return this.caseTextField;
            }
            set {
                this.caseTextField = value;
                this.RaisePropertyChanged("caseText");
            }
        }

        /// <remarks/>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=13)]
        public string invoiceText {
            get {
                return this.invoiceTextField;
            }
            set {
                this.invoiceTextField = value;
                this.RaisePropertyChanged("invoiceText");
            }
        }

        /// <remarks/>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=14)]
        public TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.BDA_detailsType BDA_details {
            get {
                return this.bDA_detailsField;
            }
            set {
                this.bDA_detailsField = value;
                this.RaisePropertyChanged("BDA_details");
            }
        }

        /// <remarks/>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=15)]
        public TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.OTS_detailsType OTS_details {
            get {
                return this.oTS_detailsField;
            }
            set {
                this.oTS_detailsField = value;
                this.RaisePropertyChanged("OTS_details");
            }
        }

        /// <remarks/>
        [XmlArray(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=16)]
        [XmlArrayItem("DFS_Promotion", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public DFS_PromotionSimulationType[] DFS_PromotionList {
            get {
                return this.dFS_PromotionListField;
            }
            set {
                this.dFS_PromotionListField = value;
                this.RaisePropertyChanged("DFS_PromotionList");
            }
        }

        /// <remarks/>
        [XmlArray(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=17)]
        [XmlArrayItem("DFS_CustomerPickup", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public DFS_CustomerPickupSimulationType[] DFS_CustomerPickupList {
            get {
                return this.dFS_CustomerPickupListField;
            }
            set {
                this.dFS_CustomerPickupListField = value;
                this.RaisePropertyChanged("DFS_CustomerPickupList");
            }
        }

        /// <remarks/>
        [XmlArray(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=18)]
        [XmlArrayItem("serviceLevel", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public serviceLevelsSimulationListTypeServiceLevel[] serviceLevelsList {
            get {
                return this.serviceLevelsListField;
            }
            set {
                this.serviceLevelsListField = value;
                this.RaisePropertyChanged("serviceLevelsList");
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

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:ws.valvivel.com:orderEntryWithSimulation")]
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class serviceLevelsSimulationListTypeServiceLevel : System.ComponentModel.INotifyPropertyChanged {
        
        private int warehouseCodeField;
        
        private string serviceLevelCodeField;
        
        /// <remarks/>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public int warehouseCode {
            get {
                return this.warehouseCodeField;
            }
            set {
                this.warehouseCodeField = value;
                this.RaisePropertyChanged("warehouseCode");
            }
        }

        /// <remarks/>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=1)]
        public string serviceLevelCode {
            get {
                return this.serviceLevelCodeField;
            }
            set {
                this.serviceLevelCodeField = value;
                this.RaisePropertyChanged("serviceLevelCode");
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

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.valvivel.com:orderEntryWithSimulation")]
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class simulateOpenOrderType : System.ComponentModel.INotifyPropertyChanged {
        
        private orderSimulationHeaderType headerSectionField;
        
        private orderSimulationLineType[] lineSectionField;
        
        /// <remarks/>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.orderSimulationHeaderType headerSection {
            get {
                return this.headerSectionField;
            }
            set {
                this.headerSectionField = value;
                this.RaisePropertyChanged("headerSection");
            }
        }

        /// <remarks/>
        [XmlArray(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        [XmlArrayItem("line", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.orderSimulationLineType[] lineSection {
            get {
                return this.lineSectionField;
            }
            set {
                this.lineSectionField = value;
                this.RaisePropertyChanged("lineSection");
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
