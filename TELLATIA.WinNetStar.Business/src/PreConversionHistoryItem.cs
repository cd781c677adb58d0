using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// PreConversionHistoryItem (editable child object).
    /// </summary>
    [Serializable]
    public class PreConversionHistoryItem : BusinessBase<PreConversionHistoryItem>
    {
        #region Fields

        private int _databaseID;
        private decimal _quantity;
        private decimal _price;
        private decimal _extPrice;
        private decimal _discount;
        private decimal _salesTax;
        private decimal _total;
        private decimal _standardHours;
        private decimal _actualHours;
        /// <summary>
        /// The Other fields are typed object because they hold raw column values of any type.
        /// </summary>
        private object _other1;
        private object _other2;
        private object _other3;
        private object _other4;
        private object _other5;
        private object _other6;
        private object _other7;
        private object _other8;
        private object _other9;
        private object _other10;
        private object _other11;
        private object _other12;
        private object _other13;
        private object _other14;
        private object _other15;
        private object _other16;
        private object _other17;
        private object _other18;
        private object _other19;
        private object _other20;
        /// <summary>
        /// Strings start as empty rather than null, matching the invariant the setters and the
        /// parameter methods depend on.
        /// </summary>
        private string _locationName = string.Empty;
        private string _docType = string.Empty;
        private string _docNum = string.Empty;
        private string _name = string.Empty;
        private string _itemType = string.Empty;
        private string _itemNum = string.Empty;
        private string _itemDesc = string.Empty;
        private string _nameID = string.Empty;
        private string _wholegoodID = string.Empty;
        private string _wholegoodDesc = string.Empty;
        private string _complaint = string.Empty;
        private string _fix = string.Empty;
        private string _notes = string.Empty;
        private string _salesman = string.Empty;
        private string _paymentMethod = string.Empty;
        private string _paymentReference = string.Empty;
        private string _purchaseOrderNum = string.Empty;
        private string _terms = string.Empty;
        /// <summary>
        /// SmartDate(false) makes an empty date compare as the latest date rather than the
        /// earliest. DueDate then returns DateTime.MaxValue, while DBValue sends DBNull to the
        /// database.
        /// </summary>
        private SmartDate _dueDate = new SmartDate(false);
        private string _operationCode = string.Empty;
        /// <summary>
        /// Same empty-is-max rule as _dueDate. DocDate returns DateTime.MaxValue when no date is
        /// set.
        /// </summary>
        private SmartDate _docDate = new SmartDate(false);

        #endregion

        #region Business Properties

        /// <summary>
        /// Gets the Other1 column value.
        /// </summary>
        /// <value>The Other1 property value.</value>
        public object Other1
        {
            // The Other properties skip CanReadProperty and have no setters. They are not sent by
            // AddInsertParameters or AddUpdateParameters, so any value in them is never written
            // back.
            get{ return _other1; }
        }

        /// <summary>
        /// Gets the Other2 column value.
        /// </summary>
        /// <value>The Other2 property value.</value>
        public object Other2
        {
            get { return _other2; }
        }

        /// <summary>
        /// Gets the Other3 column value.
        /// </summary>
        /// <value>The Other3 property value.</value>
        public object Other3
        {
            get { return _other3; }
        }

        /// <summary>
        /// Gets the Other4 column value.
        /// </summary>
        /// <value>The Other4 property value.</value>
        public object Other4
        {
            get { return _other4; }
        }

        /// <summary>
        /// Gets the Other5 column value.
        /// </summary>
        /// <value>The Other5 property value.</value>
        public object Other5
        {
            get { return _other5; }
        }

        /// <summary>
        /// Gets the Other6 column value.
        /// </summary>
        /// <value>The Other6 property value.</value>
        public object Other6
        {
            get { return _other6; }
        }

        /// <summary>
        /// Gets the Other7 column value.
        /// </summary>
        /// <value>The Other7 property value.</value>
        public object Other7
        {
            get { return _other7; }
        }

        /// <summary>
        /// Gets the Other8 column value.
        /// </summary>
        /// <value>The Other8 property value.</value>
        public object Other8
        {
            get { return _other8; }
        }

        /// <summary>
        /// Gets the Other9 column value.
        /// </summary>
        /// <value>The Other9 property value.</value>
        public object Other9
        {
            get { return _other9; }
        }

        /// <summary>
        /// Gets the Other10 column value.
        /// </summary>
        /// <value>The Other10 property value.</value>
        public object Other10
        {
            get { return _other10; }
        }

        /// <summary>
        /// Gets the Other11 column value.
        /// </summary>
        /// <value>The Other11 property value.</value>
        public object Other11
        {
            get { return _other11; }
        }

        /// <summary>
        /// Gets the Other12 column value.
        /// </summary>
        /// <value>The Other12 property value.</value>
        public object Other12
        {
            get { return _other12; }
        }

        /// <summary>
        /// Gets the Other13 column value.
        /// </summary>
        /// <value>The Other13 property value.</value>
        public object Other13
        {
            get { return _other13; }
        }

        /// <summary>
        /// Gets the Other14 column value.
        /// </summary>
        /// <value>The Other14 property value.</value>
        public object Other14
        {
            get { return _other14; }
        }

        /// <summary>
        /// Gets the Other15 column value.
        /// </summary>
        /// <value>The Other15 property value.</value>
        public object Other15
        {
            get { return _other15; }
        }

        /// <summary>
        /// Gets the Other16 column value.
        /// </summary>
        /// <value>The Other16 property value.</value>
        public object Other16
        {
            get { return _other16; }
        }

        /// <summary>
        /// Gets the Other17 column value.
        /// </summary>
        /// <value>The Other17 property value.</value>
        public object Other17
        {
            get { return _other17; }
        }

        /// <summary>
        /// Gets the Other18 column value.
        /// </summary>
        /// <value>The Other18 property value.</value>
        public object Other18
        {
            get { return _other18; }
        }

        /// <summary>
        /// Gets the Other19 column value.
        /// </summary>
        /// <value>The Other19 property value.</value>
        public object Other19
        {
            get { return _other19; }
        }

        /// <summary>
        /// Gets the Other20 column value.
        /// </summary>
        /// <value>The Other20 property value.</value>
        public object Other20
        {
            get { return _other20; }
        }

        /// <summary>
        /// Gets the database ID.
        /// </summary>
        /// <value>The database ID.</value>
        [System.ComponentModel.DataObjectField(true, true)]
		public int DatabaseID
        {
            // DatabaseID is read-only. Only FetchObject and the insert output parameter set it.
            // The DataObjectField attribute marks it as the key and identity column for
            // data-binding tools.
            get { CanReadProperty("DatabaseID", true); return _databaseID; }
        }

        /// <summary>
        /// Gets or sets the location name.
        /// </summary>
        /// <value>The LocationName property value.</value>
        public string LocationName
        {
            get { CanReadProperty("LocationName", true); return _locationName; }
            // Null is turned into an empty string so the field is never null. The Length tests in
            // the parameter methods would throw on null. PropertyHasChanged runs only on a real
            // change, using a case-sensitive ordinal comparison, so "abc" to "ABC" marks the item
            // dirty. Every string property repeats this pattern.
            set { CanWriteProperty("LocationName", true); if (value == null) value = string.Empty; if (!_locationName.Equals(value)) { _locationName = value; PropertyHasChanged("LocationName");}}
        }

        /// <summary>
        /// Gets or sets the document type.
        /// </summary>
        /// <value>The DocType property value.</value>
        public string DocType
        {
            get { CanReadProperty("DocType", true); return _docType; }
            set { CanWriteProperty("DocType", true); if (value == null) value = string.Empty; if (!_docType.Equals(value)) { _docType = value; PropertyHasChanged("DocType");}}
        }

        /// <summary>
        /// Gets or sets the document number.
        /// </summary>
        /// <value>The DocNum property value.</value>
        public string DocNum
        {
            get { CanReadProperty("DocNum", true); return _docNum; }
            set { CanWriteProperty("DocNum", true); if (value == null) value = string.Empty; if (!_docNum.Equals(value)) { _docNum = value; PropertyHasChanged("DocNum");}}
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The Name property value.</value>
        public string Name
        {
            get { CanReadProperty("Name", true); return _name; }
            set { CanWriteProperty("Name", true); if (value == null) value = string.Empty; if (!_name.Equals(value)) { _name = value; PropertyHasChanged("Name");}}
        }

        /// <summary>
        /// Gets or sets the item type.
        /// </summary>
        /// <value>The ItemType property value.</value>
        public string ItemType
        {
            get { CanReadProperty("ItemType", true); return _itemType; }
            set { CanWriteProperty("ItemType", true); if (value == null) value = string.Empty; if (!_itemType.Equals(value)) { _itemType = value; PropertyHasChanged("ItemType");}}
        }

        /// <summary>
        /// Gets or sets the item number.
        /// </summary>
        /// <value>The ItemNum property value.</value>
        public string ItemNum
        {
            get { CanReadProperty("ItemNum", true); return _itemNum; }
            set { CanWriteProperty("ItemNum", true); if (value == null) value = string.Empty; if (!_itemNum.Equals(value)) { _itemNum = value; PropertyHasChanged("ItemNum");}}
        }

        /// <summary>
        /// Gets or sets the item description.
        /// </summary>
        /// <value>The ItemDesc property value.</value>
        public string ItemDesc
        {
            get { CanReadProperty("ItemDesc", true); return _itemDesc; }
            set { CanWriteProperty("ItemDesc", true); if (value == null) value = string.Empty; if (!_itemDesc.Equals(value)) { _itemDesc = value; PropertyHasChanged("ItemDesc");}}
        }

        /// <summary>
        /// Maintains metadata about <see cref="Quantity"/> property.
        /// </summary>
        /// <value>The Quantity property value.</value>
        public decimal Quantity
        {
            get { CanReadProperty("Quantity", true); return _quantity; }
            // Decimal equality ignores trailing zeros. Setting 1.00 over a stored 1.0 counts as no
            // change: the object is not marked dirty and no PropertyChanged is raised. The same
            // holds for every decimal property.
            set { CanWriteProperty("Quantity", true); if (!_quantity.Equals(value)) { _quantity = value; PropertyHasChanged("Quantity");}}
        }

        /// <summary>
        /// Maintains metadata about <see cref="Price"/> property.
        /// </summary>
        /// <value>The Price property value.</value>
        public decimal Price
        {
            get { CanReadProperty("Price", true); return _price; }
            set { CanWriteProperty("Price", true); if (!_price.Equals(value)) { _price = value; PropertyHasChanged("Price");}}
        }

        /// <summary>
        /// Maintains metadata about <see cref="ExtPrice"/> property.
        /// </summary>
        /// <value>The ExtPrice property value.</value>
        public decimal ExtPrice
        {
            get { CanReadProperty("ExtPrice", true); return _extPrice; }
            set { CanWriteProperty("ExtPrice", true); if (!_extPrice.Equals(value)) { _extPrice = value; PropertyHasChanged("ExtPrice");}}
        }

        /// <summary>
        /// Maintains metadata about <see cref="Discount"/> property.
        /// </summary>
        /// <value>The Discount property value.</value>
        public decimal Discount
        {
            get { CanReadProperty("Discount", true); return _discount; }
            set { CanWriteProperty("Discount", true); if (!_discount.Equals(value)) { _discount = value; PropertyHasChanged("Discount");}}
        }

        /// <summary>
        /// Maintains metadata about <see cref="SalesTax"/> property.
        /// </summary>
        /// <value>The SalesTax property value.</value>
        public decimal SalesTax
        {
            get { CanReadProperty("SalesTax", true); return _salesTax; }
            set { CanWriteProperty("SalesTax", true); if (!_salesTax.Equals(value)) { _salesTax = value; PropertyHasChanged("SalesTax");}}
        }

        /// <summary>
        /// Maintains metadata about <see cref="Total"/> property.
        /// </summary>
        /// <value>The Total property value.</value>
        public decimal Total
        {
            get { CanReadProperty("Total", true); return _total; }
            set { CanWriteProperty("Total", true); if (!_total.Equals(value)) { _total = value; PropertyHasChanged("Total");}}
        }

        /// <summary>
        /// Gets or sets the name ID.
        /// </summary>
        /// <value>The NameID property value.</value>
        public string NameID
        {
            get { CanReadProperty("NameID", true); return _nameID; }
            set { CanWriteProperty("NameID", true); if (value == null) value = string.Empty; if (!_nameID.Equals(value)) { _nameID = value; PropertyHasChanged("NameID");}}
        }

        /// <summary>
        /// Gets or sets the wholegood ID.
        /// </summary>
        /// <value>The WholegoodID property value.</value>
        public string WholegoodID
        {
            get { CanReadProperty("WholegoodID", true); return _wholegoodID; }
            set { CanWriteProperty("WholegoodID", true); if (value == null) value = string.Empty; if (!_wholegoodID.Equals(value)) { _wholegoodID = value; PropertyHasChanged("WholegoodID");}}
        }

        /// <summary>
        /// Gets or sets the wholegood description.
        /// </summary>
        /// <value>The WholegoodDesc property value.</value>
        public string WholegoodDesc
        {
            get { CanReadProperty("WholegoodDesc", true); return _wholegoodDesc; }
            set { CanWriteProperty("WholegoodDesc", true); if (value == null) value = string.Empty; if (!_wholegoodDesc.Equals(value)) { _wholegoodDesc = value; PropertyHasChanged("WholegoodDesc");}}
        }

        /// <summary>
        /// Gets or sets the complaint.
        /// </summary>
        /// <value>The Complaint property value.</value>
        public string Complaint
        {
            get { CanReadProperty("Complaint", true); return _complaint; }
            set { CanWriteProperty("Complaint", true); if (value == null) value = string.Empty; if (!_complaint.Equals(value)) { _complaint = value; PropertyHasChanged("Complaint");}}
        }

        /// <summary>
        /// Gets or sets the fix.
        /// </summary>
        /// <value>The Fix property value.</value>
        public string Fix
        {
            get { CanReadProperty("Fix", true); return _fix; }
            set { CanWriteProperty("Fix", true); if (value == null) value = string.Empty; if (!_fix.Equals(value)) { _fix = value; PropertyHasChanged("Fix");}}
        }

        /// <summary>
        /// Gets or sets the notes.
        /// </summary>
        /// <value>The Notes property value.</value>
        public string Notes
        {
            get { CanReadProperty("Notes", true); return _notes; }
            set { CanWriteProperty("Notes", true); if (value == null) value = string.Empty; if (!_notes.Equals(value)) { _notes = value; PropertyHasChanged("Notes");}}
        }

        /// <summary>
        /// Gets or sets the salesman.
        /// </summary>
        /// <value>The Salesman property value.</value>
        public string Salesman
        {
            get { CanReadProperty("Salesman", true); return _salesman; }
            set { CanWriteProperty("Salesman", true); if (value == null) value = string.Empty; if (!_salesman.Equals(value)) { _salesman = value; PropertyHasChanged("Salesman");}}
        }

        /// <summary>
        /// Gets or sets the payment method.
        /// </summary>
        /// <value>The PaymentMethod property value.</value>
        public string PaymentMethod
        {
            get { CanReadProperty("PaymentMethod", true); return _paymentMethod; }
            set { CanWriteProperty("PaymentMethod", true); if (value == null) value = string.Empty; if (!_paymentMethod.Equals(value)) { _paymentMethod = value; PropertyHasChanged("PaymentMethod");}}
        }

        /// <summary>
        /// Gets or sets the payment reference.
        /// </summary>
        /// <value>The PaymentReference property value.</value>
        public string PaymentReference
        {
            get { CanReadProperty("PaymentReference", true); return _paymentReference; }
            set { CanWriteProperty("PaymentReference", true); if (value == null) value = string.Empty; if (!_paymentReference.Equals(value)) { _paymentReference = value; PropertyHasChanged("PaymentReference");}}
        }

        /// <summary>
        /// Gets or sets the purchase order number.
        /// </summary>
        /// <value>The PurchaseOrderNum property value.</value>
        public string PurchaseOrderNum
        {
            get { CanReadProperty("PurchaseOrderNum", true); return _purchaseOrderNum; }
            set { CanWriteProperty("PurchaseOrderNum", true); if (value == null) value = string.Empty; if (!_purchaseOrderNum.Equals(value)) { _purchaseOrderNum = value; PropertyHasChanged("PurchaseOrderNum"); }}
        }

        /// <summary>
        /// Gets or sets the terms.
        /// </summary>
        /// <value>The Terms property value.</value>
        public string Terms
        {
            get { CanReadProperty("Terms", true); return _terms; }
            set { CanWriteProperty("Terms", true); if (value == null) value = string.Empty; if (!_terms.Equals(value)) { _terms = value; PropertyHasChanged("Terms");}}
        }

        /// <summary>
        /// Maintains metadata about <see cref="DueDate"/> property.
        /// </summary>
        /// <value>The DueDate property value.</value>
        public DateTime DueDate
        {
            get { CanReadProperty("DueDate", true); return _dueDate.Date; }
        }

        /// <summary>
        /// Maintains metadata about <see cref="DueDateString"/> property.
        /// </summary>
        /// <value>The DueDateString property value.</value>
        public string DueDateString
        {
            get { CanReadProperty("DueDateString", true); return _dueDate.Text; }
            // Text is parsed by SmartDate, so a string that is not a date throws here. An empty or
            // null value clears the date, which then stores as NULL. DueDate has no setter; this
            // string is the only way to change it.
            set { CanWriteProperty("DueDateString", true); if (value == null) value = string.Empty; if (!_dueDate.Equals(value)) { _dueDate.Text = value; PropertyHasChanged("DueDateString");}}
        }

        /// <summary>
        /// Gets or sets the operation code.
        /// </summary>
        /// <value>The OperationCode property value.</value>
        public string OperationCode
        {
            get { CanReadProperty("OperationCode", true); return _operationCode; }
            set { CanWriteProperty("OperationCode", true); if (value == null) value = string.Empty; if (!_operationCode.Equals(value)) { _operationCode = value; PropertyHasChanged("OperationCode");}}
        }

        /// <summary>
        /// Maintains metadata about <see cref="StandardHours"/> property.
        /// </summary>
        /// <value>The StandardHours property value.</value>
        public decimal StandardHours
        {
            get { CanReadProperty("StandardHours", true); return _standardHours; }
            set { CanWriteProperty("StandardHours", true); if (!_standardHours.Equals(value)) { _standardHours = value; PropertyHasChanged("StandardHours");}}
        }

        /// <summary>
        /// Maintains metadata about <see cref="ActualHours"/> property.
        /// </summary>
        /// <value>The ActualHours property value.</value>
        public decimal ActualHours
        {
            get { CanReadProperty("ActualHours", true); return _actualHours; }
            set { CanWriteProperty("ActualHours", true); if (!_actualHours.Equals(value)) { _actualHours = value; PropertyHasChanged("ActualHours");}}
        }

        /// <summary>
        /// Maintains metadata about <see cref="DocDate"/> property.
        /// </summary>
        /// <value>The DocDate property value.</value>
        public DateTime DocDate
        {
            get { CanReadProperty("DocDate", true); return _docDate.Date; }
        }

        /// <summary>
        /// Maintains metadata about <see cref="DocDateString"/> property.
        /// </summary>
        /// <value>The DocDateString property value.</value>
        public string DocDateString
        {
            get { CanReadProperty("DocDateString", true); return _docDate.Text; }
            // Same parsing and empty rules as DueDateString. This is the only writable form of
            // DocDate.
            set { CanWriteProperty("DocDateString", true); if (value == null) value = string.Empty; if (!_docDate.Equals(value)) { _docDate.Text = value; PropertyHasChanged("DocDateString");}}
        }

        /// <summary>
        /// Gets the identity value of the object.
        /// </summary>
        /// <returns>The database ID.</returns>
        protected override object GetIdValue()
        {
            // CSLA uses this value as the object's identity. Until Insert assigns the key, every
            // new item reports 0.
            return _databaseID;
        }

        #endregion

        #region Business Rules

        private void AddCustomRules()
        {
        }

        private void AddCommonRules()
        {
        }

        /// <summary>
        /// Adds the validation rules.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // Common rules are added before custom rules, so the two sets are registered in that
            // order.
            AddCommonRules();
            AddCustomRules();
        }

        /// <summary>
        /// Adds the authorization rules.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Factory method. Creates a new child <see cref="PreConversionHistoryItem"/> object.
        /// </summary>
        /// <returns>A reference to the created <see cref="PreConversionHistoryItem"/> object.</returns>
        internal static PreConversionHistoryItem NewPreConversionHistoryItem()
        {
            // The factories are internal, so only code in this assembly can create or load items.
            return new PreConversionHistoryItem();
        }

        /// <summary>
        /// Factory method. Loads a <see cref="PreConversionHistoryItem"/> object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        /// <returns>A reference to the fetched <see cref="PreConversionHistoryItem"/> object.</returns>
        internal static PreConversionHistoryItem GetPreConversionHistoryItem(SafeDataReader dr)
        {
            // The reader must already be on the row to load. This method reads that one row and
            // never advances the reader.
            return new PreConversionHistoryItem(dr);
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="PreConversionHistoryItem"/> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private PreConversionHistoryItem()
        { /* Require use of factory methods */
            // Rules are checked once at creation so broken rules are known before any edit. Both
            // rule hooks are empty for now, so nothing breaks.
            ValidationRules.CheckRules();
            // As a child, the new item is saved only through its parent, never by its own Save.
            MarkAsChild();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PreConversionHistoryItem"/> class.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private PreConversionHistoryItem (SafeDataReader dr)
        {
            // The item is marked as a child before loading. It is saved through its parent
            // collection's connection, and CSLA does not allow Save to be called on a child
            // directly.
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Loads a <see cref="PreConversionHistoryItem"/> object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
            // MarkOld must follow the field loads. It clears the new and dirty flags, so a
            // just-fetched item reports as unchanged and later saves use Update.
            MarkOld();

			// Rules run after the fields are loaded, so any rule sees the stored values. No rules
			// are defined yet.
			ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        /// <summary>
        /// Loads the <see cref="PreConversionHistoryItem"/> fields from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchObject(SafeDataReader dr)
        {
            _databaseID = dr.GetInt32("DatabaseID");
            // Fields are set directly instead of through the setters, so loading raises no
            // PropertyChanged and does not mark the object dirty. SafeDataReader returns an empty
            // string for a NULL column, keeping fields non-null.
            _locationName = dr.GetString("LocationName");
            _docType = dr.GetString("DocType");
            _docNum = dr.GetString("DocNum");
            _name = dr.GetString("Name");
            _itemType = dr.GetString("ItemType");
            _itemNum = dr.GetString("ItemNum");
            _itemDesc = dr.GetString("ItemDesc");
            // GetDecimal returns 0 for a NULL column. That matches how zero is written back as
            // NULL.
            _quantity = dr.GetDecimal("Quantity");
            _price = dr.GetDecimal("Price");
            _extPrice = dr.GetDecimal("ExtPrice");
            _discount = dr.GetDecimal("Discount");
            _salesTax = dr.GetDecimal("SalesTax");
            _total = dr.GetDecimal("Total");
            _nameID = dr.GetString("NameID");
            _wholegoodID = dr.GetString("WholegoodID");
            _wholegoodDesc = dr.GetString("WholegoodDesc");
            _complaint = dr.GetString("Complaint");
            _fix = dr.GetString("Fix");
            _notes = dr.GetString("Notes");
            _salesman = dr.GetString("Salesman");
            _paymentMethod = dr.GetString("PaymentMethod");
            _paymentReference = dr.GetString("PaymentReference");
            _purchaseOrderNum = dr.GetString("PurchaseOrderNum");
            _terms = dr.GetString("Terms");
            // _dueDate.EmptyIsMin is read from the current field before it is replaced. A NULL
            // column therefore keeps the empty-is-max behaviour set at construction.
            _dueDate = dr.GetSmartDate("DueDate", _dueDate.EmptyIsMin);
            _operationCode = dr.GetString("OperationCode");
            _standardHours = dr.GetDecimal("StandardHours");
            _actualHours = dr.GetDecimal("ActualHours");
            // Same as DueDate: a NULL DocDate loads as an empty SmartDate that sorts last.
            _docDate = dr.GetSmartDate("DocDate", _docDate.EmptyIsMin);
            // The twenty Other columns are optional in the result set. Reading a column that isn't
            // there throws, and the empty catch swallows it. Fields read before that column keep
            // their values; it and all later ones stay null. For example, if a query returns only
            // Other1 to Other5, reading Other6 throws and Other6 to Other20 are left null. The
            // named columns above are outside the try, so a missing one of those still fails the
            // fetch.
            try
            {
                // The values are stored as returned by the reader, with no conversion, so each
                // field can hold any column type.
                _other1 = dr["Other1"];
                _other2 = dr["Other2"];
                _other3 = dr["Other3"];
                _other4 = dr["Other4"];
                _other5 = dr["Other5"];
                _other6 = dr["Other6"];
                _other7 = dr["Other7"];
                _other8 = dr["Other8"];
                _other9 = dr["Other9"];
                _other10 = dr["Other10"];
                _other11 = dr["Other11"];
                _other12 = dr["Other12"];
                _other13 = dr["Other13"];
                _other14 = dr["Other14"];
                _other15 = dr["Other15"];
                _other16 = dr["Other16"];
                _other17 = dr["Other17"];
                _other18 = dr["Other18"];
                _other19 = dr["Other19"];
                _other20 = dr["Other20"];
            }
            catch
            { }
        }

        /// <summary>
        /// Loads child objects.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchChildren(SafeDataReader dr)
        {
        }
        
        /// <summary>
        /// Inserts a new <see cref="PreConversionHistoryItem"/> object in the database.
        /// </summary>
        /// <param name="cn">The <see cref="SqlConnection">DB Connection</see>.</param>
        internal void Insert(SqlConnection cn)
        {
            // A new CSLA object starts out dirty, so an unedited new item is still inserted. This
            // guard only skips an item that was already saved and not changed since.
            if (!IsDirty)
                return;

            // cn must already be open. This class neither opens nor closes it; the caller owns the
            // connection.
            ExecuteInsert(cn);
            // Marking old after the insert means the next save of this item goes through Update
            // with the new key.
            MarkOld();

            // Children are saved after the parent row exists and its key is known.
            UpdateChildren(cn);
        }

        /// <summary>
        /// Called by Insert method to perform the insert.
        /// </summary>
        /// <param name="cn">The <see cref="SqlConnection">DB Connection</see>.</param>
        private void ExecuteInsert(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddPreConversionHistoryItem";

                // Add parameters to stored procedure invocation
                AddInsertParameters(cm);
                cm.ExecuteNonQuery();

                // This reads back the key the procedure assigned. The procedure must set
                // @NewDatabaseID. If it leaves the parameter NULL, the cast to int throws after
                // the row has already been written.
                _databaseID = (int) cm.Parameters["@NewDatabaseID"].Value;
            }
        }

        /// <summary>
        /// Prepares the parameters for SQL procedure invocation related to insert data action.
        /// </summary>
        /// <param name="cm"> The SqlCommand object.</param>
        private void AddInsertParameters(SqlCommand cm)
        {
            // Empty strings go to the database as NULL. GetString returns NULL as an empty string,
            // so the value round-trips unchanged. The Length checks rely on the fields never being
            // null, which the setters and FetchObject guarantee.
            if (_locationName.Length > 0)
                cm.Parameters.AddWithValue("@LocationName", _locationName);
            else
                cm.Parameters.AddWithValue("@LocationName", DBNull.Value);
            if (_docType.Length > 0)
                cm.Parameters.AddWithValue("@DocType", _docType);
            else
                cm.Parameters.AddWithValue("@DocType", DBNull.Value);
            if (_docNum.Length > 0)
                cm.Parameters.AddWithValue("@DocNum", _docNum);
            else
                cm.Parameters.AddWithValue("@DocNum", DBNull.Value);
            if (_name.Length > 0)
                cm.Parameters.AddWithValue("@Name", _name);
            else
                cm.Parameters.AddWithValue("@Name", DBNull.Value);
            if (_itemType.Length > 0)
                cm.Parameters.AddWithValue("@ItemType", _itemType);
            else
                cm.Parameters.AddWithValue("@ItemType", DBNull.Value);
            if (_itemNum.Length > 0)
                cm.Parameters.AddWithValue("@ItemNum", _itemNum);
            else
                cm.Parameters.AddWithValue("@ItemNum", DBNull.Value);
            if (_itemDesc.Length > 0)
                cm.Parameters.AddWithValue("@ItemDesc", _itemDesc);
            else
                cm.Parameters.AddWithValue("@ItemDesc", DBNull.Value);
            // For decimals, zero and NULL are treated as the same value. A Quantity of 0 is sent
            // as NULL, and SafeDataReader.GetDecimal turns NULL back into 0 on the next fetch.
            // That applies to every decimal parameter below, so a stored zero is never told apart
            // from "not entered".
            if (_quantity != decimal.Zero)
                cm.Parameters.AddWithValue("@Quantity", _quantity);
            else
                cm.Parameters.AddWithValue("@Quantity", DBNull.Value);
            if (_price != decimal.Zero)
                cm.Parameters.AddWithValue("@Price", _price);
            else
                cm.Parameters.AddWithValue("@Price", DBNull.Value);
            if (_extPrice != decimal.Zero)
                cm.Parameters.AddWithValue("@ExtPrice", _extPrice);
            else
                cm.Parameters.AddWithValue("@ExtPrice", DBNull.Value);
            if (_discount != decimal.Zero)
                cm.Parameters.AddWithValue("@Discount", _discount);
            else
                cm.Parameters.AddWithValue("@Discount", DBNull.Value);
            if (_salesTax != decimal.Zero)
                cm.Parameters.AddWithValue("@SalesTax", _salesTax);
            else
                cm.Parameters.AddWithValue("@SalesTax", DBNull.Value);
            if (_total != decimal.Zero)
                cm.Parameters.AddWithValue("@Total", _total);
            else
                cm.Parameters.AddWithValue("@Total", DBNull.Value);
            if (_nameID.Length > 0)
                cm.Parameters.AddWithValue("@NameID", _nameID);
            else
                cm.Parameters.AddWithValue("@NameID", DBNull.Value);
            if (_wholegoodID.Length > 0)
                cm.Parameters.AddWithValue("@WholegoodID", _wholegoodID);
            else
                cm.Parameters.AddWithValue("@WholegoodID", DBNull.Value);
            if (_wholegoodDesc.Length > 0)
                cm.Parameters.AddWithValue("@WholegoodDesc", _wholegoodDesc);
            else
                cm.Parameters.AddWithValue("@WholegoodDesc", DBNull.Value);
            if (_complaint.Length > 0)
                cm.Parameters.AddWithValue("@Complaint", _complaint);
            else
                cm.Parameters.AddWithValue("@Complaint", DBNull.Value);
            if (_fix.Length > 0)
                cm.Parameters.AddWithValue("@Fix", _fix);
            else
                cm.Parameters.AddWithValue("@Fix", DBNull.Value);
            if (_notes.Length > 0)
                cm.Parameters.AddWithValue("@Notes", _notes);
            else
                cm.Parameters.AddWithValue("@Notes", DBNull.Value);
            if (_salesman.Length > 0)
                cm.Parameters.AddWithValue("@Salesman", _salesman);
            else
                cm.Parameters.AddWithValue("@Salesman", DBNull.Value);
            if (_paymentMethod.Length > 0)
                cm.Parameters.AddWithValue("@PaymentMethod", _paymentMethod);
            else
                cm.Parameters.AddWithValue("@PaymentMethod", DBNull.Value);
            if (_paymentReference.Length > 0)
                cm.Parameters.AddWithValue("@PaymentReference", _paymentReference);
            else
                cm.Parameters.AddWithValue("@PaymentReference", DBNull.Value);
            if (_purchaseOrderNum.Length > 0)
                cm.Parameters.AddWithValue("@PurchaseOrderNum", _purchaseOrderNum);
            else
                cm.Parameters.AddWithValue("@PurchaseOrderNum", DBNull.Value);
            if (_terms.Length > 0)
                cm.Parameters.AddWithValue("@Terms", _terms);
            else
                cm.Parameters.AddWithValue("@Terms", DBNull.Value);
            // DueDate needs no emptiness test: DBValue already yields DBNull for an empty
            // SmartDate.
            cm.Parameters.AddWithValue("@DueDate", _dueDate.DBValue);
            if (_operationCode.Length > 0)
                cm.Parameters.AddWithValue("@OperationCode", _operationCode);
            else
                cm.Parameters.AddWithValue("@OperationCode", DBNull.Value);
            if (_standardHours != decimal.Zero)
                cm.Parameters.AddWithValue("@StandardHours", _standardHours);
            else
                cm.Parameters.AddWithValue("@StandardHours", DBNull.Value);
            if (_actualHours != decimal.Zero)
                cm.Parameters.AddWithValue("@ActualHours", _actualHours);
            else
                cm.Parameters.AddWithValue("@ActualHours", DBNull.Value);
            cm.Parameters.AddWithValue("@DocDate", _docDate.DBValue);
            // The current _databaseID (0 for a new item) is passed only so AddWithValue infers an
            // int parameter. With Direction set to Output, the procedure's assignment replaces it,
            // and ExecuteInsert reads it after execution.
            cm.Parameters.AddWithValue("@NewDatabaseID", _databaseID).Direction = ParameterDirection.Output;
        }

        /// <summary>
        /// Updates in the database all changes made to the <see cref="PreConversionHistoryItem"/> object.
        /// </summary>
        /// <param name="cn">The <see cref="SqlConnection">DB Connection</see>.</param>
        internal void Update(SqlConnection cn)
        {
            if (!IsDirty)
                return;

            // base.IsDirty covers only this object's own fields. IsDirty is not overridden here,
            // so the two checks agree today. If IsDirty were overridden to include children, a
            // change made only in children would skip the stored procedure and just run
            // UpdateChildren.
            if (base.IsDirty)
            {
                ExecuteUpdate(cn);
                MarkOld();
            }

            // update child objects
            UpdateChildren(cn);
        }

        /// <summary>
        /// Update the object in the database.
        /// </summary>
        /// <param name="cn">The DB <see cref="SqlConnection">connection</see>.</param>
        private void ExecuteUpdate(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdatePreConversionHistoryItem";

                AddUpdateParameters(cm);
                
                cm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Prepares the parameters for SQL procedure invocation related to update data action.
        /// </summary>
        /// <param name="cm"> The SqlCommand object.</param>
        private void AddUpdateParameters(SqlCommand cm)
        {
            // @DatabaseID selects the row to change. For an item that was never inserted it is 0.
            cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
            if (_locationName.Length > 0)
                cm.Parameters.AddWithValue("@LocationName", _locationName);
            else
                cm.Parameters.AddWithValue("@LocationName", DBNull.Value);
            if (_docType.Length > 0)
                cm.Parameters.AddWithValue("@DocType", _docType);
            else
                cm.Parameters.AddWithValue("@DocType", DBNull.Value);
            if (_docNum.Length > 0)
                cm.Parameters.AddWithValue("@DocNum", _docNum);
            else
                cm.Parameters.AddWithValue("@DocNum", DBNull.Value);
            if (_name.Length > 0)
                cm.Parameters.AddWithValue("@Name", _name);
            else
                cm.Parameters.AddWithValue("@Name", DBNull.Value);
            if (_itemType.Length > 0)
                cm.Parameters.AddWithValue("@ItemType", _itemType);
            else
                cm.Parameters.AddWithValue("@ItemType", DBNull.Value);
            if (_itemNum.Length > 0)
                cm.Parameters.AddWithValue("@ItemNum", _itemNum);
            else
                cm.Parameters.AddWithValue("@ItemNum", DBNull.Value);
            if (_itemDesc.Length > 0)
                cm.Parameters.AddWithValue("@ItemDesc", _itemDesc);
            else
                cm.Parameters.AddWithValue("@ItemDesc", DBNull.Value);
            if (_quantity != decimal.Zero)
                cm.Parameters.AddWithValue("@Quantity", _quantity);
            else
                cm.Parameters.AddWithValue("@Quantity", DBNull.Value);
            if (_price != decimal.Zero)
                cm.Parameters.AddWithValue("@Price", _price);
            else
                cm.Parameters.AddWithValue("@Price", DBNull.Value);
            if (_extPrice != decimal.Zero)
                cm.Parameters.AddWithValue("@ExtPrice", _extPrice);
            else
                cm.Parameters.AddWithValue("@ExtPrice", DBNull.Value);
            if (_discount != decimal.Zero)
                cm.Parameters.AddWithValue("@Discount", _discount);
            else
                cm.Parameters.AddWithValue("@Discount", DBNull.Value);
            if (_salesTax != decimal.Zero)
                cm.Parameters.AddWithValue("@SalesTax", _salesTax);
            else
                cm.Parameters.AddWithValue("@SalesTax", DBNull.Value);
            if (_total != decimal.Zero)
                cm.Parameters.AddWithValue("@Total", _total);
            else
                cm.Parameters.AddWithValue("@Total", DBNull.Value);
            if (_nameID.Length > 0)
                cm.Parameters.AddWithValue("@NameID", _nameID);
            else
                cm.Parameters.AddWithValue("@NameID", DBNull.Value);
            if (_wholegoodID.Length > 0)
                cm.Parameters.AddWithValue("@WholegoodID", _wholegoodID);
            else
                cm.Parameters.AddWithValue("@WholegoodID", DBNull.Value);
            if (_wholegoodDesc.Length > 0)
                cm.Parameters.AddWithValue("@WholegoodDesc", _wholegoodDesc);
            else
                cm.Parameters.AddWithValue("@WholegoodDesc", DBNull.Value);
            if (_complaint.Length > 0)
                cm.Parameters.AddWithValue("@Complaint", _complaint);
            else
                cm.Parameters.AddWithValue("@Complaint", DBNull.Value);
            if (_fix.Length > 0)
                cm.Parameters.AddWithValue("@Fix", _fix);
            else
                cm.Parameters.AddWithValue("@Fix", DBNull.Value);
            if (_notes.Length > 0)
                cm.Parameters.AddWithValue("@Notes", _notes);
            else
                cm.Parameters.AddWithValue("@Notes", DBNull.Value);
            if (_salesman.Length > 0)
                cm.Parameters.AddWithValue("@Salesman", _salesman);
            else
                cm.Parameters.AddWithValue("@Salesman", DBNull.Value);
            if (_paymentMethod.Length > 0)
                cm.Parameters.AddWithValue("@PaymentMethod", _paymentMethod);
            else
                cm.Parameters.AddWithValue("@PaymentMethod", DBNull.Value);
            if (_paymentReference.Length > 0)
                cm.Parameters.AddWithValue("@PaymentReference", _paymentReference);
            else
                cm.Parameters.AddWithValue("@PaymentReference", DBNull.Value);
            if (_purchaseOrderNum.Length > 0)
                cm.Parameters.AddWithValue("@PurchaseOrderNum", _purchaseOrderNum);
            else
                cm.Parameters.AddWithValue("@PurchaseOrderNum", DBNull.Value);
            if (_terms.Length > 0)
                cm.Parameters.AddWithValue("@Terms", _terms);
            else
                cm.Parameters.AddWithValue("@Terms", DBNull.Value);
            cm.Parameters.AddWithValue("@DueDate", _dueDate.DBValue);
            if (_operationCode.Length > 0)
                cm.Parameters.AddWithValue("@OperationCode", _operationCode);
            else
                cm.Parameters.AddWithValue("@OperationCode", DBNull.Value);
            if (_standardHours != decimal.Zero)
                cm.Parameters.AddWithValue("@StandardHours", _standardHours);
            else
                cm.Parameters.AddWithValue("@StandardHours", DBNull.Value);
            if (_actualHours != decimal.Zero)
                cm.Parameters.AddWithValue("@ActualHours", _actualHours);
            else
                cm.Parameters.AddWithValue("@ActualHours", DBNull.Value);
            cm.Parameters.AddWithValue("@DocDate", _docDate.DBValue);
        }

        /// <summary>
        /// Updates in the database all changes made to child objects.
        /// </summary>
        /// <param name="cn">The <see cref="SqlConnection">DB Connection</see>.</param>
        private void UpdateChildren(SqlConnection cn)
        {
        }

        /// <summary>
        /// Self deletes the <see cref="PreConversionHistoryItem"/> object from database.
        /// </summary>
        /// <param name="cn">The <see cref="SqlConnection">DB Connection</see>.</param>
        internal void DeleteSelf(SqlConnection cn)
        {
            // A deleted item is dirty in CSLA, so this only skips items that were neither changed
            // nor deleted.
            if (!IsDirty)
                return;

            // An item that was never inserted has no row, so there is nothing to delete.
            // _databaseID would still be 0.
            if (IsNew)
                return;

            // After the delete the item is marked new, so any later save of this same instance
            // goes through Insert and gets a fresh key.
            ExecuteDelete(cn);
            // flag itself as new
            MarkNew();
        }

        /// <summary>
        /// Deletes the <see cref="PreConversionHistoryItem"/> object from database.
        /// </summary>
        /// <param name="cn">The <see cref="SqlConnection">DB Connection</see>.</param>
        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeletePreConversionHistoryItem";
                // The row is identified only by the key. An item that was never inserted is
                // filtered out earlier by the IsNew check.
                cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
                cm.ExecuteNonQuery();
            }
        }

		#endregion
    }
}
