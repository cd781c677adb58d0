namespace TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ws.cnhi.com:orderEntryWithSimulation")]
    public class orderDetailSummarySubmitType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Nullable<int> total_lines_numberField;
        
        private bool total_lines_numberFieldSpecified;
        
        private System.Nullable<decimal> total_lines_amountField;
        
        private bool total_lines_amountFieldSpecified;
        
        private System.Nullable<decimal> total_lines_weightField;
        
        private bool total_lines_weightFieldSpecified;
        
        private System.Nullable<int> wrong_numberField;
        
        private bool wrong_numberFieldSpecified;
        
        private System.Nullable<decimal> wrong_amountField;
        
        private bool wrong_amountFieldSpecified;
        
        private System.Nullable<decimal> wrong_weightField;
        
        private bool wrong_weightFieldSpecified;
        
        private System.Nullable<int> suspended_numberField;
        
        private bool suspended_numberFieldSpecified;
        
        private System.Nullable<decimal> suspended_amountField;
        
        private bool suspended_amountFieldSpecified;
        
        private System.Nullable<decimal> suspended_weightField;
        
        private bool suspended_weightFieldSpecified;
        
        private System.Nullable<int> deferred_numberField;
        
        private bool deferred_numberFieldSpecified;
        
        private System.Nullable<decimal> deferred_amountField;
        
        private bool deferred_amountFieldSpecified;
        
        private System.Nullable<decimal> deferred_weightField;
        
        private bool deferred_weightFieldSpecified;
        
        private System.Nullable<int> accepted_numberField;
        
        private bool accepted_numberFieldSpecified;
        
        private System.Nullable<decimal> accepted_amountField;
        
        private bool accepted_amountFieldSpecified;
        
        private System.Nullable<decimal> accepted_weightField;
        
        private bool accepted_weightFieldSpecified;
        
        private System.Nullable<int> confirmed_numberField;
        
        private bool confirmed_numberFieldSpecified;
        
        private System.Nullable<decimal> confirmed_amountField;
        
        private bool confirmed_amountFieldSpecified;
        
        private System.Nullable<decimal> confirmed_weightField;
        
        private bool confirmed_weightFieldSpecified;
        
        private System.Nullable<int> backOrdered_numberField;
        
        private bool backOrdered_numberFieldSpecified;
        
        private System.Nullable<decimal> backOrdered_amountField;
        
        private bool backOrdered_amountFieldSpecified;
        
        private System.Nullable<decimal> backOrdered_weightField;
        
        private bool backOrdered_weightFieldSpecified;
        
        private System.Nullable<int> reserved_numberField;
        
        private bool reserved_numberFieldSpecified;
        
        private System.Nullable<decimal> reserved_amountField;
        
        private bool reserved_amountFieldSpecified;
        
        private System.Nullable<decimal> reserved_weightField;
        
        private bool reserved_weightFieldSpecified;
        
        private System.Nullable<int> assigned_numberField;
        
        private bool assigned_numberFieldSpecified;
        
        private System.Nullable<decimal> assigned_amountField;
        
        private bool assigned_amountFieldSpecified;
        
        private System.Nullable<decimal> assigned_weightField;
        
        private bool assigned_weightFieldSpecified;
        
        private System.Nullable<int> packed_numberField;
        
        private bool packed_numberFieldSpecified;
        
        private System.Nullable<decimal> packed_amountField;
        
        private bool packed_amountFieldSpecified;
        
        private System.Nullable<decimal> packed_weightField;
        
        private bool packed_weightFieldSpecified;
        
        private System.Nullable<int> dispatched_numberField;
        
        private bool dispatched_numberFieldSpecified;
        
        private System.Nullable<decimal> dispatched_amountField;
        
        private bool dispatched_amountFieldSpecified;
        
        private System.Nullable<decimal> dispatched_weightField;
        
        private bool dispatched_weightFieldSpecified;
        
        private System.Nullable<int> invoiced_numberField;
        
        private bool invoiced_numberFieldSpecified;
        
        private System.Nullable<decimal> invoiced_amountField;
        
        private bool invoiced_amountFieldSpecified;
        
        private System.Nullable<decimal> invoiced_weightField;
        
        private bool invoiced_weightFieldSpecified;
        
        private System.Nullable<int> cancelled_numberField;
        
        private bool cancelled_numberFieldSpecified;
        
        private System.Nullable<decimal> cancelled_amountField;
        
        private bool cancelled_amountFieldSpecified;
        
        private System.Nullable<decimal> cancelled_weightField;
        
        private bool cancelled_weightFieldSpecified;
        
        private System.Nullable<int> reservedForCredit_numberField;
        
        private bool reservedForCredit_numberFieldSpecified;
        
        private System.Nullable<decimal> reservedForCredit_amountField;
        
        private bool reservedForCredit_amountFieldSpecified;
        
        private System.Nullable<decimal> reservedForCredit_weightField;
        
        private bool reservedForCredit_weightFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=0)]
        public System.Nullable<int> total_lines_number {
            get {
                return this.total_lines_numberField;
            }
            set {
                this.total_lines_numberField = value;
                this.RaisePropertyChanged("total_lines_number");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool total_lines_numberSpecified {
            get {
                return this.total_lines_numberFieldSpecified;
            }
            set {
                this.total_lines_numberFieldSpecified = value;
                this.RaisePropertyChanged("total_lines_numberSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=1)]
        public System.Nullable<decimal> total_lines_amount {
            get {
                return this.total_lines_amountField;
            }
            set {
                this.total_lines_amountField = value;
                this.RaisePropertyChanged("total_lines_amount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool total_lines_amountSpecified {
            get {
                return this.total_lines_amountFieldSpecified;
            }
            set {
                this.total_lines_amountFieldSpecified = value;
                this.RaisePropertyChanged("total_lines_amountSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=2)]
        public System.Nullable<decimal> total_lines_weight {
            get {
                return this.total_lines_weightField;
            }
            set {
                this.total_lines_weightField = value;
                this.RaisePropertyChanged("total_lines_weight");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool total_lines_weightSpecified {
            get {
                return this.total_lines_weightFieldSpecified;
            }
            set {
                this.total_lines_weightFieldSpecified = value;
                this.RaisePropertyChanged("total_lines_weightSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=3)]
        public System.Nullable<int> wrong_number {
            get {
                return this.wrong_numberField;
            }
            set {
                this.wrong_numberField = value;
                this.RaisePropertyChanged("wrong_number");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool wrong_numberSpecified {
            get {
                return this.wrong_numberFieldSpecified;
            }
            set {
                this.wrong_numberFieldSpecified = value;
                this.RaisePropertyChanged("wrong_numberSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=4)]
        public System.Nullable<decimal> wrong_amount {
            get {
                return this.wrong_amountField;
            }
            set {
                this.wrong_amountField = value;
                this.RaisePropertyChanged("wrong_amount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool wrong_amountSpecified {
            get {
                return this.wrong_amountFieldSpecified;
            }
            set {
                this.wrong_amountFieldSpecified = value;
                this.RaisePropertyChanged("wrong_amountSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=5)]
        public System.Nullable<decimal> wrong_weight {
            get {
                return this.wrong_weightField;
            }
            set {
                this.wrong_weightField = value;
                this.RaisePropertyChanged("wrong_weight");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool wrong_weightSpecified {
            get {
                return this.wrong_weightFieldSpecified;
            }
            set {
                this.wrong_weightFieldSpecified = value;
                this.RaisePropertyChanged("wrong_weightSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=6)]
        public System.Nullable<int> suspended_number {
            get {
                return this.suspended_numberField;
            }
            set {
                this.suspended_numberField = value;
                this.RaisePropertyChanged("suspended_number");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool suspended_numberSpecified {
            get {
                return this.suspended_numberFieldSpecified;
            }
            set {
                this.suspended_numberFieldSpecified = value;
                this.RaisePropertyChanged("suspended_numberSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=7)]
        public System.Nullable<decimal> suspended_amount {
            get {
                return this.suspended_amountField;
            }
            set {
                this.suspended_amountField = value;
                this.RaisePropertyChanged("suspended_amount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool suspended_amountSpecified {
            get {
                return this.suspended_amountFieldSpecified;
            }
            set {
                this.suspended_amountFieldSpecified = value;
                this.RaisePropertyChanged("suspended_amountSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=8)]
        public System.Nullable<decimal> suspended_weight {
            get {
                return this.suspended_weightField;
            }
            set {
                this.suspended_weightField = value;
                this.RaisePropertyChanged("suspended_weight");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool suspended_weightSpecified {
            get {
                return this.suspended_weightFieldSpecified;
            }
            set {
                this.suspended_weightFieldSpecified = value;
                this.RaisePropertyChanged("suspended_weightSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=9)]
        public System.Nullable<int> deferred_number {
            get {
                return this.deferred_numberField;
            }
            set {
                this.deferred_numberField = value;
                this.RaisePropertyChanged("deferred_number");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deferred_numberSpecified {
            get {
                return this.deferred_numberFieldSpecified;
            }
            set {
                this.deferred_numberFieldSpecified = value;
                this.RaisePropertyChanged("deferred_numberSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=10)]
        public System.Nullable<decimal> deferred_amount {
            get {
                return this.deferred_amountField;
            }
            set {
                this.deferred_amountField = value;
                this.RaisePropertyChanged("deferred_amount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deferred_amountSpecified {
            get {
                return this.deferred_amountFieldSpecified;
            }
            set {
                this.deferred_amountFieldSpecified = value;
                this.RaisePropertyChanged("deferred_amountSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=11)]
        public System.Nullable<decimal> deferred_weight {
            get {
                return this.deferred_weightField;
            }
            set {
                this.deferred_weightField = value;
                this.RaisePropertyChanged("deferred_weight");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deferred_weightSpecified {
            get {
                return this.deferred_weightFieldSpecified;
            }
            set {
                this.deferred_weightFieldSpecified = value;
                this.RaisePropertyChanged("deferred_weightSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=12)]
        public System.Nullable<int> accepted_number {
            get {
                return this.accepted_numberField;
            }
            set {
                this.accepted_numberField = value;
                this.RaisePropertyChanged("accepted_number");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool accepted_numberSpecified {
            get {
                return this.accepted_numberFieldSpecified;
            }
            set {
                this.accepted_numberFieldSpecified = value;
                this.RaisePropertyChanged("accepted_numberSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=13)]
        public System.Nullable<decimal> accepted_amount {
            get {
                return this.accepted_amountField;
            }
            set {
                this.accepted_amountField = value;
                this.RaisePropertyChanged("accepted_amount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool accepted_amountSpecified {
            get {
                return this.accepted_amountFieldSpecified;
            }
            set {
                this.accepted_amountFieldSpecified = value;
                this.RaisePropertyChanged("accepted_amountSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=14)]
        public System.Nullable<decimal> accepted_weight {
            get {
                return this.accepted_weightField;
            }
            set {
                this.accepted_weightField = value;
                this.RaisePropertyChanged("accepted_weight");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool accepted_weightSpecified {
            get {
                return this.accepted_weightFieldSpecified;
            }
            set {
                this.accepted_weightFieldSpecified = value;
                this.RaisePropertyChanged("accepted_weightSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=15)]
        public System.Nullable<int> confirmed_number {
            get {
                return this.confirmed_numberField;
            }
            set {
                this.confirmed_numberField = value;
                this.RaisePropertyChanged("confirmed_number");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool confirmed_numberSpecified {
            get {
                return this.confirmed_numberFieldSpecified;
            }
            set {
                this.confirmed_numberFieldSpecified = value;
                this.RaisePropertyChanged("confirmed_numberSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=16)]
        public System.Nullable<decimal> confirmed_amount {
            get {
                return this.confirmed_amountField;
            }
            set {
                this.confirmed_amountField = value;
                this.RaisePropertyChanged("confirmed_amount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool confirmed_amountSpecified {
            get {
                return this.confirmed_amountFieldSpecified;
            }
            set {
                this.confirmed_amountFieldSpecified = value;
                this.RaisePropertyChanged("confirmed_amountSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=17)]
        public System.Nullable<decimal> confirmed_weight {
            get {
                return this.confirmed_weightField;
            }
            set {
                this.confirmed_weightField = value;
                this.RaisePropertyChanged("confirmed_weight");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool confirmed_weightSpecified {
            get {
                return this.confirmed_weightFieldSpecified;
            }
            set {
                this.confirmed_weightFieldSpecified = value;
                this.RaisePropertyChanged("confirmed_weightSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=18)]
        public System.Nullable<int> backOrdered_number {
            get {
                return this.backOrdered_numberField;
            }
            set {
                this.backOrdered_numberField = value;
                this.RaisePropertyChanged("backOrdered_number");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool backOrdered_numberSpecified {
            get {
                return this.backOrdered_numberFieldSpecified;
            }
            set {
                this.backOrdered_numberFieldSpecified = value;
                this.RaisePropertyChanged("backOrdered_numberSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=19)]
        public System.Nullable<decimal> backOrdered_amount {
            get {
                return this.backOrdered_amountField;
            }
            set {
                this.backOrdered_amountField = value;
                this.RaisePropertyChanged("backOrdered_amount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool backOrdered_amountSpecified {
            get {
                return this.backOrdered_amountFieldSpecified;
            }
            set {
                this.backOrdered_amountFieldSpecified = value;
                this.RaisePropertyChanged("backOrdered_amountSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=20)]
        public System.Nullable<decimal> backOrdered_weight {
            get {
                return this.backOrdered_weightField;
            }
            set {
                this.backOrdered_weightField = value;
                this.RaisePropertyChanged("backOrdered_weight");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool backOrdered_weightSpecified {
            get {
                return this.backOrdered_weightFieldSpecified;
            }
            set {
                this.backOrdered_weightFieldSpecified = value;
                this.RaisePropertyChanged("backOrdered_weightSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=21)]
        public System.Nullable<int> reserved_number {
            get {
                return this.reserved_numberField;
            }
            set {
                this.reserved_numberField = value;
                this.RaisePropertyChanged("reserved_number");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool reserved_numberSpecified {
            get {
                return this.reserved_numberFieldSpecified;
            }
            set {
                this.reserved_numberFieldSpecified = value;
                this.RaisePropertyChanged("reserved_numberSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=22)]
        public System.Nullable<decimal> reserved_amount {
            get {
                return this.reserved_amountField;
            }
            set {
                this.reserved_amountField = value;
                this.RaisePropertyChanged("reserved_amount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool reserved_amountSpecified {
            get {
                return this.reserved_amountFieldSpecified;
            }
            set {
                this.reserved_amountFieldSpecified = value;
                this.RaisePropertyChanged("reserved_amountSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=23)]
        public System.Nullable<decimal> reserved_weight {
            get {
                return this.reserved_weightField;
            }
            set {
                this.reserved_weightField = value;
                this.RaisePropertyChanged("reserved_weight");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool reserved_weightSpecified {
            get {
                return this.reserved_weightFieldSpecified;
            }
            set {
                this.reserved_weightFieldSpecified = value;
                this.RaisePropertyChanged("reserved_weightSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=24)]
        public System.Nullable<int> assigned_number {
            get {
                return this.assigned_numberField;
            }
            set {
                this.assigned_numberField = value;
                this.RaisePropertyChanged("assigned_number");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool assigned_numberSpecified {
            get {
                return this.assigned_numberFieldSpecified;
            }
            set {
                this.assigned_numberFieldSpecified = value;
                this.RaisePropertyChanged("assigned_numberSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=25)]
        public System.Nullable<decimal> assigned_amount {
            get {
                return this.assigned_amountField;
            }
            set {
                this.assigned_amountField = value;
                this.RaisePropertyChanged("assigned_amount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool assigned_amountSpecified {
            get {
                return this.assigned_amountFieldSpecified;
            }
            set {
                this.assigned_amountFieldSpecified = value;
                this.RaisePropertyChanged("assigned_amountSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=26)]
        public System.Nullable<decimal> assigned_weight {
            get {
                return this.assigned_weightField;
            }
            set {
                this.assigned_weightField = value;
                this.RaisePropertyChanged("assigned_weight");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool assigned_weightSpecified {
            get {
                return this.assigned_weightFieldSpecified;
            }
            set {
                this.assigned_weightFieldSpecified = value;
                this.RaisePropertyChanged("assigned_weightSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=27)]
        public System.Nullable<int> packed_number {
            get {
                return this.packed_numberField;
            }
            set {
                this.packed_numberField = value;
                this.RaisePropertyChanged("packed_number");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool packed_numberSpecified {
            get {
                return this.packed_numberFieldSpecified;
            }
            set {
                this.packed_numberFieldSpecified = value;
                this.RaisePropertyChanged("packed_numberSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=28)]
        public System.Nullable<decimal> packed_amount {
            get {
                return this.packed_amountField;
            }
            set {
                this.packed_amountField = value;
                this.RaisePropertyChanged("packed_amount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool packed_amountSpecified {
            get {
                return this.packed_amountFieldSpecified;
            }
            set {
                this.packed_amountFieldSpecified = value;
                this.RaisePropertyChanged("packed_amountSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=29)]
        public System.Nullable<decimal> packed_weight {
            get {
                return this.packed_weightField;
            }
            set {
                this.packed_weightField = value;
                this.RaisePropertyChanged("packed_weight");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool packed_weightSpecified {
            get {
                return this.packed_weightFieldSpecified;
            }
            set {
                this.packed_weightFieldSpecified = value;
                this.RaisePropertyChanged("packed_weightSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=30)]
        public System.Nullable<int> dispatched_number {
            get {
                return this.dispatched_numberField;
            }
            set {
                this.dispatched_numberField = value;
                this.RaisePropertyChanged("dispatched_number");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dispatched_numberSpecified {
            get {
                return this.dispatched_numberFieldSpecified;
            }
            set {
                this.dispatched_numberFieldSpecified = value;
                this.RaisePropertyChanged("dispatched_numberSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=31)]
        public System.Nullable<decimal> dispatched_amount {
            get {
                return this.dispatched_amountField;
            }
            set {
                this.dispatched_amountField = value;
                this.RaisePropertyChanged("dispatched_amount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dispatched_amountSpecified {
            get {
                return this.dispatched_amountFieldSpecified;
            }
            set {
                this.dispatched_amountFieldSpecified = value;
                this.RaisePropertyChanged("dispatched_amountSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=32)]
        public System.Nullable<decimal> dispatched_weight {
            get {
                return this.dispatched_weightField;
            }
            set {
                this.dispatched_weightField = value;
                this.RaisePropertyChanged("dispatched_weight");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dispatched_weightSpecified {
            get {
                return this.dispatched_weightFieldSpecified;
            }
            set {
                this.dispatched_weightFieldSpecified = value;
                this.RaisePropertyChanged("dispatched_weightSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=33)]
        public System.Nullable<int> invoiced_number {
            get {
                return this.invoiced_numberField;
            }
            set {
                this.invoiced_numberField = value;
                this.RaisePropertyChanged("invoiced_number");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool invoiced_numberSpecified {
            get {
                return this.invoiced_numberFieldSpecified;
            }
            set {
                this.invoiced_numberFieldSpecified = value;
                this.RaisePropertyChanged("invoiced_numberSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=34)]
        public System.Nullable<decimal> invoiced_amount {
            get {
                return this.invoiced_amountField;
            }
            set {
                this.invoiced_amountField = value;
                this.RaisePropertyChanged("invoiced_amount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool invoiced_amountSpecified {
            get {
                return this.invoiced_amountFieldSpecified;
            }
            set {
                this.invoiced_amountFieldSpecified = value;
                this.RaisePropertyChanged("invoiced_amountSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=35)]
        public System.Nullable<decimal> invoiced_weight {
            get {
                return this.invoiced_weightField;
            }
            set {
                this.invoiced_weightField = value;
                this.RaisePropertyChanged("invoiced_weight");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool invoiced_weightSpecified {
            get {
                return this.invoiced_weightFieldSpecified;
            }
            set {
                this.invoiced_weightFieldSpecified = value;
                this.RaisePropertyChanged("invoiced_weightSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=36)]
        public System.Nullable<int> cancelled_number {
            get {
                return this.cancelled_numberField;
            }
            set {
                this.cancelled_numberField = value;
                this.RaisePropertyChanged("cancelled_number");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cancelled_numberSpecified {
            get {
                return this.cancelled_numberFieldSpecified;
            }
            set {
                this.cancelled_numberFieldSpecified = value;
                this.RaisePropertyChanged("cancelled_numberSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=37)]
        public System.Nullable<decimal> cancelled_amount {
            get {
                return this.cancelled_amountField;
            }
            set {
                this.cancelled_amountField = value;
                this.RaisePropertyChanged("cancelled_amount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cancelled_amountSpecified {
            get {
                return this.cancelled_amountFieldSpecified;
            }
            set {
                this.cancelled_amountFieldSpecified = value;
                this.RaisePropertyChanged("cancelled_amountSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=38)]
        public System.Nullable<decimal> cancelled_weight {
            get {
                return this.cancelled_weightField;
            }
            set {
                this.cancelled_weightField = value;
                this.RaisePropertyChanged("cancelled_weight");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cancelled_weightSpecified {
            get {
                return this.cancelled_weightFieldSpecified;
            }
            set {
                this.cancelled_weightFieldSpecified = value;
                this.RaisePropertyChanged("cancelled_weightSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=39)]
        public System.Nullable<int> reservedForCredit_number {
            get {
                return this.reservedForCredit_numberField;
            }
            set {
                this.reservedForCredit_numberField = value;
                this.RaisePropertyChanged("reservedForCredit_number");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool reservedForCredit_numberSpecified {
            get {
                return this.reservedForCredit_numberFieldSpecified;
            }
            set {
                this.reservedForCredit_numberFieldSpecified = value;
                this.RaisePropertyChanged("reservedForCredit_numberSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=40)]
        public System.Nullable<decimal> reservedForCredit_amount {
            get {
                return this.reservedForCredit_amountField;
            }
            set {
                this.reservedForCredit_amountField = value;
                this.RaisePropertyChanged("reservedForCredit_amount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool reservedForCredit_amountSpecified {
            get {
                return this.reservedForCredit_amountFieldSpecified;
            }
            set {
                this.reservedForCredit_amountFieldSpecified = value;
                this.RaisePropertyChanged("reservedForCredit_amountSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=41)]
        public System.Nullable<decimal> reservedForCredit_weight {
            get {
                return this.reservedForCredit_weightField;
            }
            set {
                this.reservedForCredit_weightField = value;
                this.RaisePropertyChanged("reservedForCredit_weight");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool reservedForCredit_weightSpecified {
            get {
                return this.reservedForCredit_weightFieldSpecified;
            }
            set {
                this.reservedForCredit_weightFieldSpecified = value;
                this.RaisePropertyChanged("reservedForCredit_weightSpecified");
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
