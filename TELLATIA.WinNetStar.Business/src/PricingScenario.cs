/*
 * Holds one pricing scenario as a CSLA editable child object. It carries a location, name,
 * description, inactive flag and audit fields, plus, for four invoice kinds (invoice, WG, service
 * and rental), an apply flag and price level, pricing source, discount and fixed price overrides.
 * Instances come only from the two internal factories, one blank and one loaded from a
 * SafeDataReader row, and both are marked as children. Saving goes through Insert, Update or
 * DeleteSelf, which take a SqlTransaction and PricingScenarios parent from the caller, run one
 * stored procedure each, then reset the object's new/old state. Setters call PropertyHasChanged
 * only on real changes, which marks the object dirty and reruns the rules from AddCommonRules.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// CSLA business objects must be serializable so the framework can snapshot and copy them, for
    /// example for n-level undo and the data portal.
    /// </summary>
    [Serializable()]
    public class PricingScenario : BusinessBase<PricingScenario>
    {
        /// <summary>
        /// Stays 0 for a new object until ExecuteInsert reads the database-generated key back, or
        /// FetchObject loads it from the row.
        /// </summary>
        private int _id = 0;
        private int _locationID;
        private string _name = string.Empty;
        private string _description = string.Empty;
        private bool _inactive;
        /// <summary>
        /// Captured when the object is built, so a new scenario inserts with the creating user's
        /// name; ExecuteUpdate overwrites it with the current user before every update.
        /// </summary>
        private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
        /// <summary>
        /// Also set at construction and refreshed only by ExecuteUpdate, so an insert writes the
        /// time the object was created, not the time it was saved.
        /// </summary>
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);
        private bool _allowPriceBelowCost;
        private bool _applyToInvoice;
        /// <summary>
        /// The int and decimal override fields default to 0, and the insert and update parameter
        /// builders send any 0 as NULL, so 0 is how this object expresses no override.
        /// </summary>
        private int _invoicePriceLevelOverride;
        private int _invoicePricingSourceOverride;
        private decimal _invoiceDiscountOverride;
        private decimal _invoiceFixedPrice;
        private bool _applyToWGInvoice;
        private int _wGInvoicePriceLevelOverride;
        private int _wGInvoicePricingSourceOverride;
        private decimal _wGInvoiceDiscountOverride;
        private decimal _wGInvoiceFixedPrice;
        private bool _applyToServiceInvoice;
        private int _serviceInvoicePriceLevelOverride;
        private int _serviceInvoicePricingSourceOverride;
        private decimal _serviceInvoiceDiscountOverride;
        private decimal _serviceInvoiceFixedPrice;
        private bool _applyToRentalInvoice;
        private int _rentalInvoicePriceLevelOverride;
        private int _rentalInvoicePricingSourceOverride;
        private decimal _rentalInvoiceDiscountOverride;
        private decimal _rentalInvoiceFixedPrice;

        #region Properties

        /// <summary>
        /// Marks Id as the primary key and as database-generated for data-bound designers; it has
        /// no setter because only fetch and insert assign it.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id { get { return _id; } }

        public int LocationID
        {
            get { return _locationID; }
            set
            {
                if (!_locationID.Equals(value))
                {
                    _locationID = value;
                    PropertyHasChanged("LocationID");
                }
            }
        }
        /// <summary>
        /// Name and Description normalise input before comparing: null becomes empty and whitespace
        /// is trimmed, so "  Retail " is stored as "Retail", and setting "Retail " over "Retail"
        /// raises no change.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                if (value == null)
                    value = string.Empty;
                value = value.Trim();
                if (!_name.Equals(value))
                {
                    _name = value;
                    PropertyHasChanged("Name");
                }
            }
        }

        public string Description
        {
            get { return _description; }
            set
            {
                if (value == null)
                    value = string.Empty;
                value = value.Trim();
                if (!_description.Equals(value))
                {
                    _description = value;
                    PropertyHasChanged("Description");
                }
            }
        }

        public bool Inactive
        {
            get { return _inactive; }
            set
            {
                if (!_inactive.Equals(value))
                {
                    _inactive = value;
                    PropertyHasChanged("Inactive");
                }
            }
        }

        /// <summary>
        /// Unlike Name, this value is not trimmed, so " admin" and "admin" count as different
        /// values and the change is recorded.
        /// </summary>
        public string LastModifiedBy
        {
            get { return _lastModifiedBy; }
            set
            {
                if (value == null)
                    value = string.Empty;
                if (!_lastModifiedBy.Equals(value))
                {
                    _lastModifiedBy = value;
                    PropertyHasChanged("LastModifiedBy");
                }
            }
        }

        /// <summary>
        /// Read-only view of the SmartDate; an empty SmartDate yields whatever Date value SmartDate
        /// gives for empty rather than throwing.
        /// </summary>
        public DateTime LastModifiedDate
        {
            get { return _lastModifiedDate.Date; }
        }

        /// <summary>
        /// Text form of the last modified date; the setter hands the string to SmartDate.Text,
        /// which parses it, so an unparseable string fails inside SmartDate rather than here.
        /// </summary>
        public string LastModifiedDateString
        {
            get { return _lastModifiedDate.Text; }
            set
            {
                if (value == null)
                    value = string.Empty;
                if (!_lastModifiedDate.Equals(value))
                {
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }

        /// <summary>
        /// Stored and persisted as a plain flag; no rule in this class reads it.
        /// </summary>
        public bool AllowPriceBelowCost
        {
            get { return _allowPriceBelowCost; }
            set
            {
                if (!_allowPriceBelowCost.Equals(value))
                {
                    _allowPriceBelowCost = value;
                    PropertyHasChanged("AllowPriceBelowCost");
                }
            }
        }

        /// <summary>
        /// This flag and the four overrides after it form one group; the WG, service and rental
        /// groups below repeat the same pattern with their own fields and parameter names.
        /// </summary>
        public bool ApplyToInvoice
        {
            get { return _applyToInvoice; }
            set
            {
                if (!_applyToInvoice.Equals(value))
                {
                    _applyToInvoice = value;
                    PropertyHasChanged("ApplyToInvoice");
                }
            }
        }

        /// <summary>
        /// Written as NULL when 0, and SafeDataReader reads a NULL column back as 0, so a stored
        /// NULL and an unset override look the same in this object.
        /// </summary>
        public int InvoicePriceLevelOverride
        {
            get { return _invoicePriceLevelOverride; }
            set
            {
                if (!_invoicePriceLevelOverride.Equals(value))
                {
                    _invoicePriceLevelOverride = value;
                    PropertyHasChanged("InvoicePriceLevelOverride");
                }
            }
        }

        public int InvoicePricingSourceOverride
        {
            get { return _invoicePricingSourceOverride; }
            set
            {
                if (!_invoicePricingSourceOverride.Equals(value))
                {
                    _invoicePricingSourceOverride = value;
                    PropertyHasChanged("InvoicePricingSourceOverride");
                }
            }
        }

        /// <summary>
        /// No validation rule bounds the discount overrides, so negative or very large values pass
        /// validation and go to the database as entered.
        /// </summary>
        public decimal InvoiceDiscountOverride
        {
            get { return _invoiceDiscountOverride; }
            set
            {
                if (!_invoiceDiscountOverride.Equals(value))
                {
                    _invoiceDiscountOverride = value;
                    PropertyHasChanged("InvoiceDiscountOverride");
                }
            }
        }

        /// <summary>
        /// Has a rule in AddCommonRules that rejects values below zero; 0 itself passes and is then
        /// written as NULL.
        /// </summary>
        public decimal InvoiceFixedPrice
        {
            get { return _invoiceFixedPrice; }
            set
            {
                if (!_invoiceFixedPrice.Equals(value))
                {
                    _invoiceFixedPrice = value;
                    PropertyHasChanged("InvoiceFixedPrice");
                }
            }
        }

        /// <summary>
        /// WG invoice group: same shape and handling as the invoice group above.
        /// </summary>
        public bool ApplyToWGInvoice
        {
            get { return _applyToWGInvoice; }
            set
            {
                if (!_applyToWGInvoice.Equals(value))
                {
                    _applyToWGInvoice = value;
                    PropertyHasChanged("ApplyToWGInvoice");
                }
            }
        }

        public int WGInvoicePriceLevelOverride
        {
            get { return _wGInvoicePriceLevelOverride; }
            set
            {
                if (!_wGInvoicePriceLevelOverride.Equals(value))
                {
                    _wGInvoicePriceLevelOverride = value;
                    PropertyHasChanged("WGInvoicePriceLevelOverride");
                }
            }
        }

        public int WGInvoicePricingSourceOverride
        {
            get { return _wGInvoicePricingSourceOverride; }
            set
            {
                if (!_wGInvoicePricingSourceOverride.Equals(value))
                {
                    _wGInvoicePricingSourceOverride = value;
                    PropertyHasChanged("WGInvoicePricingSourceOverride");
                }
            }
        }

        public decimal WGInvoiceDiscountOverride
        {
            get { return _wGInvoiceDiscountOverride; }
            set
            {
                if (!_wGInvoiceDiscountOverride.Equals(value))
                {
                    _wGInvoiceDiscountOverride = value;
                    PropertyHasChanged("WGInvoiceDiscountOverride");
                }
            }
        }

        public decimal WGInvoiceFixedPrice
        {
            get { return _wGInvoiceFixedPrice; }
            set
            {
                if (!_wGInvoiceFixedPrice.Equals(value))
                {
                    _wGInvoiceFixedPrice = value;
                    PropertyHasChanged("WGInvoiceFixedPrice");
                }
            }
        }

        /// <summary>
        /// Service invoice group: same shape and handling as the invoice group.
        /// </summary>
        public bool ApplyToServiceInvoice
        {
            get { return _applyToServiceInvoice; }
            set
            {
                if (!_applyToServiceInvoice.Equals(value))
                {
                    _applyToServiceInvoice = value;
                    PropertyHasChanged("ApplyToServiceInvoice");
                }
            }
        }

        public int ServiceInvoicePriceLevelOverride
        {
            get { return _serviceInvoicePriceLevelOverride; }
            set
            {
                if (!_serviceInvoicePriceLevelOverride.Equals(value))
                {
                    _serviceInvoicePriceLevelOverride = value;
                    PropertyHasChanged("ServiceInvoicePriceLevelOverride");
                }
            }
        }

        public int ServiceInvoicePricingSourceOverride
        {
            get { return _serviceInvoicePricingSourceOverride; }
            set
            {
                if (!_serviceInvoicePricingSourceOverride.Equals(value))
                {
                    _serviceInvoicePricingSourceOverride = value;
                    PropertyHasChanged("ServiceInvoicePricingSourceOverride");
                }
            }
        }

        public decimal ServiceInvoiceDiscountOverride
        {
            get { return _serviceInvoiceDiscountOverride; }
            set
            {
                if (!_serviceInvoiceDiscountOverride.Equals(value))
                {
                    _serviceInvoiceDiscountOverride = value;
                    PropertyHasChanged("ServiceInvoiceDiscountOverride");
                }
            }
        }

        public decimal ServiceInvoiceFixedPrice
        {
            get { return _serviceInvoiceFixedPrice; }
            set
            {
                if (!_serviceInvoiceFixedPrice.Equals(value))
                {
                    _serviceInvoiceFixedPrice = value;
                    PropertyHasChanged("ServiceInvoiceFixedPrice");
                }
            }
        }

        /// <summary>
        /// Rental invoice group: same shape and handling as the invoice group.
        /// </summary>
        public bool ApplyToRentalInvoice
        {
            get { return _applyToRentalInvoice; }
            set
            {
                if (!_applyToRentalInvoice.Equals(value))
                {
                    _applyToRentalInvoice = value;
                    PropertyHasChanged("ApplyToRentalInvoice");
                }
            }
        }

        public int RentalInvoicePriceLevelOverride
        {
            get { return _rentalInvoicePriceLevelOverride; }
            set
            {
                if (!_rentalInvoicePriceLevelOverride.Equals(value))
                {
                    _rentalInvoicePriceLevelOverride = value;
                    PropertyHasChanged("RentalInvoicePriceLevelOverride");
                }
            }
        }

        public int RentalInvoicePricingSourceOverride
        {
            get { return _rentalInvoicePricingSourceOverride; }
            set
            {
                if (!_rentalInvoicePricingSourceOverride.Equals(value))
                {
                    _rentalInvoicePricingSourceOverride = value;
                    PropertyHasChanged("RentalInvoicePricingSourceOverride");
                }
            }
        }

        public decimal RentalInvoiceDiscountOverride
        {
            get { return _rentalInvoiceDiscountOverride; }
            set
            {
                if (!_rentalInvoiceDiscountOverride.Equals(value))
                {
                    _rentalInvoiceDiscountOverride = value;
                    PropertyHasChanged("RentalInvoiceDiscountOverride");
                }
            }
        }

        public decimal RentalInvoiceFixedPrice
        {
            get { return _rentalInvoiceFixedPrice; }
            set
            {
                if (!_rentalInvoiceFixedPrice.Equals(value))
                {
                    _rentalInvoiceFixedPrice = value;
                    PropertyHasChanged("RentalInvoiceFixedPrice");
                }
            }
        }

        #endregion
        #region Business Methods

        /// <summary>
        /// BusinessBase uses this value to identify the object; an unsaved scenario returns 0 until
        /// its insert assigns the new key.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        private void AddCustomRules()
        {

        }

        #endregion

        #region Validation Rules

        private void AddCommonRules()
        {

            // Rules are keyed by property name, so each string must match the property exactly or
            // the rule will not rerun when PropertyHasChanged reports that property.
            ValidationRules.AddRule(CommonRules.StringRequired, "Name");
            // A 51-character name breaks this rule; 50 is accepted. Because the setter trims
            // first, surrounding spaces do not count toward the limit.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Name", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Description", 255));
            // LastModifiedBy starts as the current user's identity name, so this rule fails only
            // if that name is empty or the property is set to an empty string.
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
            // Checks the text form of the date, so clearing LastModifiedDateString to an empty
            // string breaks this rule.
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
            // Each fixed price must be at least zero: -0.01 breaks the rule and leaves the object
            // invalid, while 0 and 12.50 pass.
            ValidationRules.AddRule(CommonRules.MinValue<decimal>, new CommonRules.MinValueRuleArgs<decimal>("InvoiceFixedPrice", "Invoice Fixed Price", Decimal.Zero));
            ValidationRules.AddRule(CommonRules.MinValue<decimal>, new CommonRules.MinValueRuleArgs<decimal>("WGInvoiceFixedPrice", "WG Invoice Fixed Price", Decimal.Zero));
            ValidationRules.AddRule(CommonRules.MinValue<decimal>, new CommonRules.MinValueRuleArgs<decimal>("ServiceInvoiceFixedPrice", "Service Invoice Fixed Price", Decimal.Zero));
            ValidationRules.AddRule(CommonRules.MinValue<decimal>, new CommonRules.MinValueRuleArgs<decimal>("RentalInvoiceFixedPrice", "Rental Invoice Fixed Price", Decimal.Zero));

        }

        /// <summary>
        /// CSLA calls this when it sets up validation for the object, before the constructors run
        /// CheckRules, so the rules exist by the time they are checked.
        /// </summary>
        protected override void AddBusinessRules()
        {

            AddCommonRules();
            AddCustomRules();

        }
        #endregion
        #region Factory Methods

        /// <summary>
        /// Blank scenario for the collection to add; it has Id 0, empty name and description, zero
        /// overrides and audit fields from the current user and clock.
        /// </summary>
        internal static PricingScenario NewPricingScenario()
        {

            return new PricingScenario();

        }

        /// <summary>
        /// The caller must already have positioned the reader on a row; this factory only reads the
        /// current row and does not advance the reader.
        /// </summary>
        internal static PricingScenario GetPricingScenario(SafeDataReader dr)
        {

            return new PricingScenario(dr);

        }

        /// <summary>
        /// Private so instances come only from the factories. Running CheckRules right away makes
        /// the empty Name show as broken, so IsValid is false until a name is set.
        /// </summary>
        private PricingScenario()
        {
            //prevent direct creation
            ValidationRules.CheckRules();
            // A child object is saved through its parent and the parent's transaction rather than
            // by calling Save on the object itself.
            MarkAsChild();

        }

        /// <summary>
        /// Marked as child before loading so the fetched object has the same ownership as one
        /// created blank.
        /// </summary>
        private PricingScenario(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);

        }

        #endregion

        #region Data Access

        /// <summary>
        /// Order matters: fields are loaded first, MarkOld then clears the new and dirty flags so
        /// an untouched object is not rewritten, and CheckRules runs on the loaded values so stored
        /// data that breaks a rule, such as a 60-character name, shows as invalid.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();
            FetchChildren(dr);

        }

        /// <summary>
        /// Assigns fields directly instead of using the setters, so loading raises no
        /// PropertyHasChanged calls and no trimming is applied. SafeDataReader returns 0, false or
        /// an empty string for NULL columns, which is why NULL overrides and a NULL description
        /// come back as 0 and "".
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            _id = dr.GetInt32("ID");
            _locationID = dr.GetInt32("LocationID");
            _name = dr.GetString("Name");
            _description = dr.GetString("Description");
            _inactive = dr.GetBoolean("Inactive");
            _lastModifiedBy = dr.GetString("LastModifiedBy");
            // Passes the current field's EmptyIsMin setting so a NULL date column becomes an empty
            // SmartDate handled the same way as the default one.
            _lastModifiedDate = dr.GetSmartDate("LastModifiedDate", _lastModifiedDate.EmptyIsMin);
            _allowPriceBelowCost = dr.GetBoolean("AllowPriceBelowCost");
            _applyToInvoice = dr.GetBoolean("ApplyToInvoice");
            _invoicePriceLevelOverride = dr.GetInt32("InvoicePriceLevelOverride");
            _invoicePricingSourceOverride = dr.GetInt32("InvoicePricingSourceOverride");
            _invoiceDiscountOverride = dr.GetDecimal("InvoiceDiscountOverride");
            _invoiceFixedPrice = dr.GetDecimal("InvoiceFixedPrice");
            _applyToWGInvoice = dr.GetBoolean("ApplyToWGInvoice");
            _wGInvoicePriceLevelOverride = dr.GetInt32("WGInvoicePriceLevelOverride");
            _wGInvoicePricingSourceOverride = dr.GetInt32("WGInvoicePricingSourceOverride");
            _wGInvoiceDiscountOverride = dr.GetDecimal("WGInvoiceDiscountOverride");
            _wGInvoiceFixedPrice = dr.GetDecimal("WGInvoiceFixedPrice");
            _applyToServiceInvoice = dr.GetBoolean("ApplyToServiceInvoice");
            _serviceInvoicePriceLevelOverride = dr.GetInt32("ServiceInvoicePriceLevelOverride");
            _serviceInvoicePricingSourceOverride = dr.GetInt32("ServiceInvoicePricingSourceOverride");
            _serviceInvoiceDiscountOverride = dr.GetDecimal("ServiceInvoiceDiscountOverride");
            _serviceInvoiceFixedPrice = dr.GetDecimal("ServiceInvoiceFixedPrice");
            _applyToRentalInvoice = dr.GetBoolean("ApplyToRentalInvoice");
            _rentalInvoicePriceLevelOverride = dr.GetInt32("RentalInvoicePriceLevelOverride");
            _rentalInvoicePricingSourceOverride = dr.GetInt32("RentalInvoicePricingSourceOverride");
            _rentalInvoiceDiscountOverride = dr.GetDecimal("RentalInvoiceDiscountOverride");
            _rentalInvoiceFixedPrice = dr.GetDecimal("RentalInvoiceFixedPrice");

        }

        private void FetchChildren(SafeDataReader dr)
        {


        }

        /// <summary>
        /// Called by the parent for a new item. A clean object is skipped; otherwise the row is
        /// written, then the object is marked old so a later save goes through Update instead of
        /// inserting a duplicate.
        /// </summary>
        internal void Insert(SqlTransaction tr, PricingScenarios parent)
        {

            if (!IsDirty)
                return;

            // ExecuteInsert must finish first because it fills _id from the output parameter; if
            // it throws, MarkOld is never reached and the object stays new.
            ExecuteInsert(tr, parent);
            MarkOld();
            UpdateChildren(tr);

        }

        /// <summary>
        /// Runs AddPricingScenario inside the caller's transaction; this method never commits or
        /// rolls back, so that stays with the caller.
        /// </summary>
        private void ExecuteInsert(SqlTransaction tr, PricingScenarios parent)
        {
            const string stp = "AddPricingScenario";

            // The command is created on the transaction's connection and its Transaction property
            // is set, because SqlClient refuses to run a command on a connection with a pending
            // local transaction unless the command carries that transaction.
            using (var cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = stp;
                AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
                // The output value is only available after ExecuteNonQuery returns; if the
                // procedure leaves @NewID as NULL, Convert.ToInt32 throws an InvalidCastException
                // here.
                _id = System.Convert.ToInt32(cm.Parameters["@NewID"].Value);

            }

        }

        /// <summary>
        /// Parameter names must match the stored procedure's parameters. Optional values follow one
        /// convention: a real value is sent as is, and an empty or zero value is sent as DBNull.
        /// </summary>
        private void AddInsertParameters(SqlCommand cm, PricingScenarios parent)
        {

            cm.Parameters.AddWithValue("@LocationID", _locationID);
            cm.Parameters.AddWithValue("@Name", _name);
            // An empty description is stored as NULL; on fetch SafeDataReader turns it back into
            // an empty string, so the round trip returns the same value.
            if (_description.Length > 0)
                cm.Parameters.AddWithValue("@Description", _description);
            else
                cm.Parameters.AddWithValue("@Description", DBNull.Value);
            cm.Parameters.AddWithValue("@Inactive", _inactive);
            cm.Parameters.AddWithValue("@LastModifiedBy", _lastModifiedBy);
            // SmartDate.DBValue yields DBNull for an empty date and the DateTime otherwise, so an
            // empty last modified date is stored as NULL.
            cm.Parameters.AddWithValue("@LastModifiedDate", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@AllowPriceBelowCost", _allowPriceBelowCost);
            cm.Parameters.AddWithValue("@ApplyToInvoice", _applyToInvoice);
            // Example: an override of 3 is sent as 3, while 0 is sent as NULL, meaning the
            // scenario does not override the price level for regular invoices.
            if (_invoicePriceLevelOverride != 0)
                cm.Parameters.AddWithValue("@InvoicePriceLevelOverride", _invoicePriceLevelOverride);
            else
                cm.Parameters.AddWithValue("@InvoicePriceLevelOverride", DBNull.Value);
            if (_invoicePricingSourceOverride != 0)
                cm.Parameters.AddWithValue("@InvoicePricingSourceOverride", _invoicePricingSourceOverride);
            else
                cm.Parameters.AddWithValue("@InvoicePricingSourceOverride", DBNull.Value);
            // A discount of exactly 0 is written as NULL, so a zero discount and no discount are
            // stored the same way.
            if (_invoiceDiscountOverride != 0)
                cm.Parameters.AddWithValue("@InvoiceDiscountOverride", _invoiceDiscountOverride);
            else
                cm.Parameters.AddWithValue("@InvoiceDiscountOverride", DBNull.Value);
            if (_invoiceFixedPrice != 0)
                cm.Parameters.AddWithValue("@InvoiceFixedPrice", _invoiceFixedPrice);
            else
                cm.Parameters.AddWithValue("@InvoiceFixedPrice", DBNull.Value);
            // Apply flags are always sent as their bool value; only the override values use the
            // zero-to-NULL rule.
            cm.Parameters.AddWithValue("@ApplyToWGInvoice", _applyToWGInvoice);
            if (_wGInvoicePriceLevelOverride != 0)
                cm.Parameters.AddWithValue("@WGInvoicePriceLevelOverride", _wGInvoicePriceLevelOverride);
            else
                cm.Parameters.AddWithValue("@WGInvoicePriceLevelOverride", DBNull.Value);
            if (_wGInvoicePricingSourceOverride != 0)
                cm.Parameters.AddWithValue("@WGInvoicePricingSourceOverride", _wGInvoicePricingSourceOverride);
            else
                cm.Parameters.AddWithValue("@WGInvoicePricingSourceOverride", DBNull.Value);
            if (_wGInvoiceDiscountOverride != 0)
                cm.Parameters.AddWithValue("@WGInvoiceDiscountOverride", _wGInvoiceDiscountOverride);
            else
                cm.Parameters.AddWithValue("@WGInvoiceDiscountOverride", DBNull.Value);
            if (_wGInvoiceFixedPrice != 0)
                cm.Parameters.AddWithValue("@WGInvoiceFixedPrice", _wGInvoiceFixedPrice);
            else
                cm.Parameters.AddWithValue("@WGInvoiceFixedPrice", DBNull.Value);
            cm.Parameters.AddWithValue("@ApplyToServiceInvoice", _applyToServiceInvoice);
            if (_serviceInvoicePriceLevelOverride != 0)
                cm.Parameters.AddWithValue("@ServiceInvoicePriceLevelOverride", _serviceInvoicePriceLevelOverride);
            else
                cm.Parameters.AddWithValue("@ServiceInvoicePriceLevelOverride", DBNull.Value);
            if (_serviceInvoicePricingSourceOverride != 0)
                cm.Parameters.AddWithValue("@ServiceInvoicePricingSourceOverride", _serviceInvoicePricingSourceOverride);
            else
                cm.Parameters.AddWithValue("@ServiceInvoicePricingSourceOverride", DBNull.Value);
            if (_serviceInvoiceDiscountOverride != 0)
                cm.Parameters.AddWithValue("@ServiceInvoiceDiscountOverride", _serviceInvoiceDiscountOverride);
            else
                cm.Parameters.AddWithValue("@ServiceInvoiceDiscountOverride", DBNull.Value);
            if (_serviceInvoiceFixedPrice != 0)
                cm.Parameters.AddWithValue("@ServiceInvoiceFixedPrice", _serviceInvoiceFixedPrice);
            else
                cm.Parameters.AddWithValue("@ServiceInvoiceFixedPrice", DBNull.Value);
            cm.Parameters.AddWithValue("@ApplyToRentalInvoice", _applyToRentalInvoice);
            if (_rentalInvoicePriceLevelOverride != 0)
                cm.Parameters.AddWithValue("@RentalInvoicePriceLevelOverride", _rentalInvoicePriceLevelOverride);
            else
                cm.Parameters.AddWithValue("@RentalInvoicePriceLevelOverride", DBNull.Value);
            if (_rentalInvoicePricingSourceOverride != 0)
                cm.Parameters.AddWithValue("@RentalInvoicePricingSourceOverride", _rentalInvoicePricingSourceOverride);
            else
                cm.Parameters.AddWithValue("@RentalInvoicePricingSourceOverride", DBNull.Value);
            if (_rentalInvoiceDiscountOverride != 0)
                cm.Parameters.AddWithValue("@RentalInvoiceDiscountOverride", _rentalInvoiceDiscountOverride);
            else
                cm.Parameters.AddWithValue("@RentalInvoiceDiscountOverride", DBNull.Value);
            if (_rentalInvoiceFixedPrice != 0)
                cm.Parameters.AddWithValue("@RentalInvoiceFixedPrice", _rentalInvoiceFixedPrice);
            else
                cm.Parameters.AddWithValue("@RentalInvoiceFixedPrice", DBNull.Value);
            // Seeding with _id, which is 0 for a new object, gives the parameter an int type;
            // switching it to Output lets the procedure return the generated key read in
            // ExecuteInsert.
            cm.Parameters.AddWithValue("@NewID", _id);
            cm.Parameters["@NewID"].Direction = ParameterDirection.Output;

        }

        /// <summary>
        /// Called by the parent for an existing item; a clean object causes no database call.
        /// </summary>
        internal void Update(SqlTransaction tr, PricingScenarios parent)
        {

            if (!IsDirty)
                return;

            // IsDirty is not overridden in this class, so this check reads the same flag as the
            // one above; after a successful update MarkOld clears it.
            if (base.IsDirty)
            {
                ExecuteUpdate(tr, parent);
                MarkOld();
            }

                // Runs after the row is written so any child saves see the parent row already
                // updated within the same transaction.
                UpdateChildren(tr);

        }

        /// <summary>
        /// Runs UpdatePricingScenario inside the caller's transaction; like the insert, it leaves
        /// commit and rollback to the caller.
        /// </summary>
        private void ExecuteUpdate(SqlTransaction tr, PricingScenarios parent)
        {
            const string stp = "UpdatePricingScenario";
            // The audit fields are stamped before the parameters are built, so the row gets the
            // saving user and time, and the object keeps the same values afterward. These direct
            // assignments raise no PropertyHasChanged, so the rules are not rechecked.
            _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);

            using (var cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = stp;
                AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
            }

        }

        private void AddUpdateParameters(SqlCommand cm, PricingScenarios parent)
        {

            // The key loaded by fetch or returned by the insert; it picks the row the procedure
            // changes.
            cm.Parameters.AddWithValue("@ID", _id);
            cm.Parameters.AddWithValue("@LocationID", _locationID);
            cm.Parameters.AddWithValue("@Name", _name);
            if (_description.Length > 0)
                cm.Parameters.AddWithValue("@Description", _description);
            else
                cm.Parameters.AddWithValue("@Description", DBNull.Value);
            cm.Parameters.AddWithValue("@Inactive", _inactive);
            cm.Parameters.AddWithValue("@LastModifiedBy", _lastModifiedBy);
            cm.Parameters.AddWithValue("@LastModifiedDate", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@AllowPriceBelowCost", _allowPriceBelowCost);
            cm.Parameters.AddWithValue("@ApplyToInvoice", _applyToInvoice);
            if (_invoicePriceLevelOverride != 0)
                cm.Parameters.AddWithValue("@InvoicePriceLevelOverride", _invoicePriceLevelOverride);
            else
                cm.Parameters.AddWithValue("@InvoicePriceLevelOverride", DBNull.Value);
            if (_invoicePricingSourceOverride != 0)
                cm.Parameters.AddWithValue("@InvoicePricingSourceOverride", _invoicePricingSourceOverride);
            else
                cm.Parameters.AddWithValue("@InvoicePricingSourceOverride", DBNull.Value);
            if (_invoiceDiscountOverride != 0)
                cm.Parameters.AddWithValue("@InvoiceDiscountOverride", _invoiceDiscountOverride);
            else
                cm.Parameters.AddWithValue("@InvoiceDiscountOverride", DBNull.Value);
            if (_invoiceFixedPrice != 0)
                cm.Parameters.AddWithValue("@InvoiceFixedPrice", _invoiceFixedPrice);
            else
                cm.Parameters.AddWithValue("@InvoiceFixedPrice", DBNull.Value);
            cm.Parameters.AddWithValue("@ApplyToWGInvoice", _applyToWGInvoice);
            if (_wGInvoicePriceLevelOverride != 0)
                cm.Parameters.AddWithValue("@WGInvoicePriceLevelOverride", _wGInvoicePriceLevelOverride);
            else
                cm.Parameters.AddWithValue("@WGInvoicePriceLevelOverride", DBNull.Value);
            if (_wGInvoicePricingSourceOverride != 0)
                cm.Parameters.AddWithValue("@WGInvoicePricingSourceOverride", _wGInvoicePricingSourceOverride);
            else
                cm.Parameters.AddWithValue("@WGInvoicePricingSourceOverride", DBNull.Value);
            if (_wGInvoiceDiscountOverride != 0)
                cm.Parameters.AddWithValue("@WGInvoiceDiscountOverride", _wGInvoiceDiscountOverride);
            else
                cm.Parameters.AddWithValue("@WGInvoiceDiscountOverride", DBNull.Value);
            if (_wGInvoiceFixedPrice != 0)
                cm.Parameters.AddWithValue("@WGInvoiceFixedPrice", _wGInvoiceFixedPrice);
            else
                cm.Parameters.AddWithValue("@WGInvoiceFixedPrice", DBNull.Value);
            cm.Parameters.AddWithValue("@ApplyToServiceInvoice", _applyToServiceInvoice);
            if (_serviceInvoicePriceLevelOverride != 0)
                cm.Parameters.AddWithValue("@ServiceInvoicePriceLevelOverride", _serviceInvoicePriceLevelOverride);
            else
                cm.Parameters.AddWithValue("@ServiceInvoicePriceLevelOverride", DBNull.Value);
            if (_serviceInvoicePricingSourceOverride != 0)
                cm.Parameters.AddWithValue("@ServiceInvoicePricingSourceOverride", _serviceInvoicePricingSourceOverride);
            else
                cm.Parameters.AddWithValue("@ServiceInvoicePricingSourceOverride", DBNull.Value);
            if (_serviceInvoiceDiscountOverride != 0)
                cm.Parameters.AddWithValue("@ServiceInvoiceDiscountOverride", _serviceInvoiceDiscountOverride);
            else
                cm.Parameters.AddWithValue("@ServiceInvoiceDiscountOverride", DBNull.Value);
            if (_serviceInvoiceFixedPrice != 0)
                cm.Parameters.AddWithValue("@ServiceInvoiceFixedPrice", _serviceInvoiceFixedPrice);
            else
                cm.Parameters.AddWithValue("@ServiceInvoiceFixedPrice", DBNull.Value);
            cm.Parameters.AddWithValue("@ApplyToRentalInvoice", _applyToRentalInvoice);
            if (_rentalInvoicePriceLevelOverride != 0)
                cm.Parameters.AddWithValue("@RentalInvoicePriceLevelOverride", _rentalInvoicePriceLevelOverride);
            else
                cm.Parameters.AddWithValue("@RentalInvoicePriceLevelOverride", DBNull.Value);
            if (_rentalInvoicePricingSourceOverride != 0)
                cm.Parameters.AddWithValue("@RentalInvoicePricingSourceOverride", _rentalInvoicePricingSourceOverride);
            else
                cm.Parameters.AddWithValue("@RentalInvoicePricingSourceOverride", DBNull.Value);
            if (_rentalInvoiceDiscountOverride != 0)
                cm.Parameters.AddWithValue("@RentalInvoiceDiscountOverride", _rentalInvoiceDiscountOverride);
            else
                cm.Parameters.AddWithValue("@RentalInvoiceDiscountOverride", DBNull.Value);
            if (_rentalInvoiceFixedPrice != 0)
                cm.Parameters.AddWithValue("@RentalInvoiceFixedPrice", _rentalInvoiceFixedPrice);
            else
                cm.Parameters.AddWithValue("@RentalInvoiceFixedPrice", DBNull.Value);

        }

        private void UpdateChildren(SqlTransaction tr)
        {



        }

        /// <summary>
        /// Called for an item the parent is removing. A new object has no row yet, so nothing is
        /// sent to the database for it.
        /// </summary>
        internal void DeleteSelf(SqlTransaction tr)
        {

            // CSLA's MarkDeleted also marks the object dirty, so an item flagged for deletion
            // passes this check; a clean one is skipped.
            if (!IsDirty)
                return;

            // An object that was never inserted has no row to delete, so the early return avoids
            // calling the procedure with an Id of 0.
            if (IsNew)
                return;

            ExecuteDelete(tr);
            // After the row is gone the object is marked new, so saving it again would insert a
            // fresh row instead of updating a missing one.
            MarkNew();

        }

        /// <summary>
        /// Deletes by key alone through DeletePricingScenario, in the caller's transaction; no
        /// other field is sent.
        /// </summary>
        private void ExecuteDelete(SqlTransaction tr)
        {
            const string stp = "DeletePricingScenario";

            using (var cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = stp;
                cm.Parameters.AddWithValue("@ID", _id);
                cm.ExecuteNonQuery();

            }

        }

        #endregion
    }
}
