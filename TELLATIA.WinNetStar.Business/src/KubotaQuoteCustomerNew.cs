/*
 * Holds one customer row of a quote as a CSLA editable child object. Its parent loads it from a
 * SafeDataReader and saves it through a SqlConnection the parent supplies. Each string property
 * reads and writes a backing field, turns null into an empty string and calls PropertyHasChanged
 * only when the value really differs. That call marks the object dirty and reruns the rules for
 * that property. Loading sets the fields directly, then marks the object old and checks every
 * rule. Saving sends only the two ids and the selection flag to a stored procedure, and deleting
 * removes the row by its id.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business {
    /// <summary>
    /// Serializable lets CSLA copy the object, both for the data portal and for its undo snapshots.
    /// </summary>
    [Serializable()]
    public class KubotaQuoteCustomerNew : BusinessBase<KubotaQuoteCustomerNew> {

        //
        // Member variables.
        //

        #region "Member Variables"

        private int _iKQCustomerID;
        /// <summary>
        /// Zero stands for no linked DBS customer; AddUpdateParameters turns zero into a database
        /// NULL when saving.
        /// </summary>
        private int _dBSCustomerID;
        /// <summary>
        /// Every string starts as empty rather than null, so the setters' Equals calls and the
        /// length rules never meet a null field.
        /// </summary>
        private string _customerCompanyName = string.Empty;
        private string _contactFirstName = string.Empty;
        private string _contactLastName = string.Empty;
        private string _contactPhoneNumber1 = string.Empty;
        private string _contactPhoneType1 = string.Empty;
        private string _contactPhoneNumber2 = string.Empty;
        private string _contactPhoneType2 = string.Empty;
        private string _emailAddress = string.Empty;
        private string _shipToAddressLine1 = string.Empty;
        private string _shipToAddressLine2 = string.Empty;
        private string _shipToCity = string.Empty;
        private string _shipToStateCode = string.Empty;
        private string _shipToPostalCode = string.Empty;
        private string _billToAddressLine1 = string.Empty;
        private string _billToAddressLine2 = string.Empty;
        private string _billToCity = string.Empty;
        private string _billToStateCode = string.Empty;
        private string _billToPostalCode = string.Empty;
        private string _dealerCode = string.Empty;
        private bool _selected;

        #endregion

        //
        // Public properties.
        //

        #region "Public Properties"

        public bool Selected {
            get { return _selected; }
            set {
                // Comparing first keeps a same-value assignment, such as true over true, from
                // marking the object dirty and causing a database call on Update.
                if (!_selected.Equals(value)) {
                    _selected = value;
                    PropertyHasChanged("Selected");
                }
            }
        }

        /// <summary>
        /// DataObjectField(true, true) flags this property as the primary key and an identity
        /// column for data-bound designers. The property has no setter; the value only arrives from
        /// the database in FetchObject.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int IKQCustomerID {
            get {
                // Passing true makes CanReadProperty throw a security exception when reading is
                // denied, instead of returning false.
                CanReadProperty("IKQCustomerID", true);
                return _iKQCustomerID;
            }
        }
        
        public int DBSCustomerID {
            get {
                CanReadProperty("DBSCustomerID", true);
                return _dBSCustomerID;
            }
            set {
                // With true, CanWriteProperty throws when writing is denied, before the field can
                // change.
                CanWriteProperty("DBSCustomerID", true);
                if (!_dBSCustomerID.Equals(value)) {
                    _dBSCustomerID = value;
                    PropertyHasChanged("DBSCustomerID");
                }
            }
        }
        
        public string CustomerCompanyName {
            get {
                CanReadProperty("CustomerCompanyName", true);
                return _customerCompanyName;
            }
            set {
                CanWriteProperty("CustomerCompanyName", true);
                // Null is stored as an empty string, so assigning null to a field that is already
                // empty changes nothing and leaves the object clean.
                if (value == null)
                    value = string.Empty;
                // string.Equals compares ordinally and is case-sensitive, so changing "acme" to
                // "Acme" counts as a change and marks the object dirty.
                if (!_customerCompanyName.Equals(value)) {
                    _customerCompanyName = value;
                    // PropertyHasChanged marks the object dirty, rechecks the rules registered for
                    // this property name and raises PropertyChanged for bound controls.
                    PropertyHasChanged("CustomerCompanyName");
                }
            }
        }
        
        public string ContactFirstName {
            get {
                CanReadProperty("ContactFirstName", true);
                return _contactFirstName;
            }
            set {
                CanWriteProperty("ContactFirstName", true);
                if (value == null)
                    value = string.Empty;
                if (!_contactFirstName.Equals(value)) {
                    _contactFirstName = value;
                    PropertyHasChanged("ContactFirstName");
                }
            }
        }
        
        public string ContactLastName {
            get {
                CanReadProperty("ContactLastName", true);
                return _contactLastName;
            }
            set {
                CanWriteProperty("ContactLastName", true);
                if (value == null)
                    value = string.Empty;
                if (!_contactLastName.Equals(value)) {
                    _contactLastName = value;
                    PropertyHasChanged("ContactLastName");
                }
            }
        }
        
        public string ContactPhoneNumber1 {
            get {
                CanReadProperty("ContactPhoneNumber1", true);
                return _contactPhoneNumber1;
            }
            set {
                CanWriteProperty("ContactPhoneNumber1", true);
                if (value == null)
                    value = string.Empty;
                if (!_contactPhoneNumber1.Equals(value)) {
                    _contactPhoneNumber1 = value;
                    PropertyHasChanged("ContactPhoneNumber1");
                }
            }
        }
        
        public string ContactPhoneType1 {
            get {
                CanReadProperty("ContactPhoneType1", true);
                return _contactPhoneType1;
            }
            set {
                CanWriteProperty("ContactPhoneType1", true);
                if (value == null)
                    value = string.Empty;
                if (!_contactPhoneType1.Equals(value)) {
                    _contactPhoneType1 = value;
                    PropertyHasChanged("ContactPhoneType1");
                }
            }
        }
        
        public string ContactPhoneNumber2 {
            get {
                CanReadProperty("ContactPhoneNumber2", true);
                return _contactPhoneNumber2;
            }
            set {
                CanWriteProperty("ContactPhoneNumber2", true);
                if (value == null)
                    value = string.Empty;
                if (!_contactPhoneNumber2.Equals(value)) {
                    _contactPhoneNumber2 = value;
                    PropertyHasChanged("ContactPhoneNumber2");
                }
            }
        }
        
        public string ContactPhoneType2 {
            get {
                CanReadProperty("ContactPhoneType2", true);
                return _contactPhoneType2;
            }
            set {
                CanWriteProperty("ContactPhoneType2", true);
                if (value == null)
                    value = string.Empty;
                if (!_contactPhoneType2.Equals(value)) {
                    _contactPhoneType2 = value;
                    PropertyHasChanged("ContactPhoneType2");
                }
            }
        }
        
        public string EmailAddress {
            get {
                CanReadProperty("EmailAddress", true);
                return _emailAddress;
            }
            set {
                CanWriteProperty("EmailAddress", true);
                if (value == null)
                    value = string.Empty;
                if (!_emailAddress.Equals(value)) {
                    _emailAddress = value;
                    PropertyHasChanged("EmailAddress");
                }
            }
        }
        
        public string ShipToAddressLine1 {
            get {
                CanReadProperty("ShipToAddressLine1", true);
                return _shipToAddressLine1;
            }
            set {
                CanWriteProperty("ShipToAddressLine1", true);
                if (value == null)
                    value = string.Empty;
                if (!_shipToAddressLine1.Equals(value)) {
                    _shipToAddressLine1 = value;
                    PropertyHasChanged("ShipToAddressLine1");
                }
            }
        }
        
        public string ShipToAddressLine2 {
            get {
                CanReadProperty("ShipToAddressLine2", true);
                return _shipToAddressLine2;
            }
            set {
                CanWriteProperty("ShipToAddressLine2", true);
                if (value == null)
                    value = string.Empty;
                if (!_shipToAddressLine2.Equals(value)) {
                    _shipToAddressLine2 = value;
                    PropertyHasChanged("ShipToAddressLine2");
                }
            }
        }
        
        public string ShipToCity {
            get {
                CanReadProperty("ShipToCity", true);
                return _shipToCity;
            }
            set {
                CanWriteProperty("ShipToCity", true);
                if (value == null)
                    value = string.Empty;
                if (!_shipToCity.Equals(value)) {
                    _shipToCity = value;
                    PropertyHasChanged("ShipToCity");
                }
            }
        }
        
        public string ShipToStateCode {
            get {
                CanReadProperty("ShipToStateCode", true);
                return _shipToStateCode;
            }
            set {
                CanWriteProperty("ShipToStateCode", true);
                if (value == null)
                    value = string.Empty;
                if (!_shipToStateCode.Equals(value)) {
                    _shipToStateCode = value;
                    PropertyHasChanged("ShipToStateCode");
                }
            }
        }
        
        public string ShipToPostalCode {
            get {
                CanReadProperty("ShipToPostalCode", true);
                return _shipToPostalCode;
            }
            set {
                CanWriteProperty("ShipToPostalCode", true);
                if (value == null)
                    value = string.Empty;
                if (!_shipToPostalCode.Equals(value)) {
                    _shipToPostalCode = value;
                    PropertyHasChanged("ShipToPostalCode");
                }
            }
        }
        
        public string BillToAddressLine1 {
            get {
                CanReadProperty("BillToAddressLine1", true);
                return _billToAddressLine1;
            }
            set {
                CanWriteProperty("BillToAddressLine1", true);
                if (value == null)
                    value = string.Empty;
                if (!_billToAddressLine1.Equals(value)) {
                    _billToAddressLine1 = value;
                    PropertyHasChanged("BillToAddressLine1");
                }
            }
        }
        
        public string BillToAddressLine2 {
            get {
                CanReadProperty("BillToAddressLine2", true);
                return _billToAddressLine2;
            }
            set {
                CanWriteProperty("BillToAddressLine2", true);
                if (value == null)
                    value = string.Empty;
                if (!_billToAddressLine2.Equals(value)) {
                    _billToAddressLine2 = value;
                    PropertyHasChanged("BillToAddressLine2");
                }
            }
        }
        
        public string BillToCity {
            get {
                CanReadProperty("BillToCity", true);
                return _billToCity;
            }
            set {
                CanWriteProperty("BillToCity", true);
                if (value == null)
                    value = string.Empty;
                if (!_billToCity.Equals(value)) {
                    _billToCity = value;
                    PropertyHasChanged("BillToCity");
                }
            }
        }
        
        public string BillToStateCode {
            get {
                CanReadProperty("BillToStateCode", true);
                return _billToStateCode;
            }
            set {
                CanWriteProperty("BillToStateCode", true);
                if (value == null)
                    value = string.Empty;
                if (!_billToStateCode.Equals(value)) {
                    _billToStateCode = value;
                    PropertyHasChanged("BillToStateCode");
                }
            }
        }
        
        public string BillToPostalCode {
            get {
                CanReadProperty("BillToPostalCode", true);
                return _billToPostalCode;
            }
            set {
                CanWriteProperty("BillToPostalCode", true);
                if (value == null)
                    value = string.Empty;
                if (!_billToPostalCode.Equals(value)) {
                    _billToPostalCode = value;
                    PropertyHasChanged("BillToPostalCode");
                }
            }
        }
        
        /// <summary>
        /// AddCommonRules registers no length rule for DealerCode, so a value of any length is
        /// accepted and never makes the object invalid.
        /// </summary>
        public string DealerCode {
            get {
                CanReadProperty("DealerCode", true);
                return _dealerCode;
            }
            set {
                CanWriteProperty("DealerCode", true);
                if (value == null)
                    value = string.Empty;
                if (!_dealerCode.Equals(value)) {
                    _dealerCode = value;
                    PropertyHasChanged("DealerCode");
                }
            }
        }
        
        #endregion

        //
        // Identity value.
        //

        #region "Identify Value"

        protected override object GetIdValue() {
            // CSLA uses this value as the object's identity when comparing it with other objects
            // of the same type.
            return _iKQCustomerID;
        }

        #endregion

        //
        // Business methods.
        //

        #region "Business Rules"

        private void AddCustomRules() {
        }

        /// <summary>
        /// Registers a 255-character maximum on each of the eighteen contact and address strings. A
        /// longer value is still stored, but it breaks the rule and makes IsValid false. For
        /// example, a 256-character city is kept in the field, and the object then reports one
        /// broken rule until the city is shortened.
        /// </summary>
        private void AddCommonRules() {
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength
                , new Csla.Validation.CommonRules.MaxLengthRuleArgs("CustomerCompanyName", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength
                , new Csla.Validation.CommonRules.MaxLengthRuleArgs("ContactFirstName", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength
                , new Csla.Validation.CommonRules.MaxLengthRuleArgs("ContactLastName", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength
                , new Csla.Validation.CommonRules.MaxLengthRuleArgs("ContactPhoneNumber1", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength
                , new Csla.Validation.CommonRules.MaxLengthRuleArgs("ContactPhoneType1", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength
                , new Csla.Validation.CommonRules.MaxLengthRuleArgs("ContactPhoneNumber2", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength
                , new Csla.Validation.CommonRules.MaxLengthRuleArgs("ContactPhoneType2", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength
                , new Csla.Validation.CommonRules.MaxLengthRuleArgs("EmailAddress", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength
                , new Csla.Validation.CommonRules.MaxLengthRuleArgs("ShipToAddressLine1", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength
                , new Csla.Validation.CommonRules.MaxLengthRuleArgs("ShipToAddressLine2", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength
                , new Csla.Validation.CommonRules.MaxLengthRuleArgs("ShipToCity", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength
                , new Csla.Validation.CommonRules.MaxLengthRuleArgs("ShipToStateCode", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength
                , new Csla.Validation.CommonRules.MaxLengthRuleArgs("ShipToPostalCode", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength
                , new Csla.Validation.CommonRules.MaxLengthRuleArgs("BillToAddressLine1", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength
                , new Csla.Validation.CommonRules.MaxLengthRuleArgs("BillToAddressLine2", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength
                , new Csla.Validation.CommonRules.MaxLengthRuleArgs("BillToCity", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength
                , new Csla.Validation.CommonRules.MaxLengthRuleArgs("BillToStateCode", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength
                , new Csla.Validation.CommonRules.MaxLengthRuleArgs("BillToPostalCode", 255));
        }

        /// <summary>
        /// CSLA calls this to register the rules that CheckRules and PropertyHasChanged run later;
        /// the common length rules are added before any custom ones.
        /// </summary>
        protected override void AddBusinessRules() {
            AddCommonRules();
            AddCustomRules();
        }

        #endregion

        //
        // Authorization Rules
        //

        #region "Authorization Rules"

        protected override void AddAuthorizationRules() {
        }

        #endregion
		
        #region "Factory Methods"

        /// <summary>
        /// Internal, so only code in this assembly can create one; both constructors are private,
        /// which leaves the two factories as the only way in.
        /// </summary>
        internal static KubotaQuoteCustomerNew NewKubotaQuoteCustomerNew() {
            return new KubotaQuoteCustomerNew();
        }

        /// <summary>
        /// Expects a reader already positioned on one row; the caller owns the reader and advances
        /// it between calls.
        /// </summary>
        internal static KubotaQuoteCustomerNew GetKubotaQuoteCustomerNew(SafeDataReader dr) {
            return new KubotaQuoteCustomerNew(dr);
        }

        private KubotaQuoteCustomerNew() {
            /* Require use of factory methods */
            ValidationRules.CheckRules();
            // MarkAsChild tells CSLA that this object is saved through its parent and not by its
            // own Save call.
            MarkAsChild();
        }

        private KubotaQuoteCustomerNew(SafeDataReader dr) {
            // The object is marked as a child before Fetch, so the state flags set while loading
            // apply to a child object.
            MarkAsChild();
            Fetch(dr);
        }

        /// <summary>
        /// The order is fixed: fields first, then MarkOld to flag the object as existing and clean,
        /// then a rule check against the loaded values. FetchChildren has an empty body.
        /// </summary>
        private void Fetch(Csla.Data.SafeDataReader dr)
        {
            // The fields are set directly rather than through the properties, so no
            // PropertyHasChanged fires and loading does not mark the object dirty.
            FetchObject(dr);
            // MarkOld clears IsNew and IsDirty; without it, Update would treat an untouched loaded
            // row as edited.
            MarkOld();
            // Checking after the load records rules broken by stored data. For example, a
            // 300-character company name read from the database makes IsValid false at once.
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr) {

            // SafeDataReader returns 0, an empty string or false for NULL columns. A NULL
            // DBSCustomerID therefore loads as 0, and a later Update writes it back as NULL.
            _dBSCustomerID = dr.GetInt32("DBSCustomerID");
			_iKQCustomerID = dr.GetInt32("IKQCustomerID");
			_customerCompanyName = dr.GetString("CustomerCompanyName");
			_contactFirstName = dr.GetString("ContactFirstName");
			_contactLastName = dr.GetString("ContactLastName");
			_contactPhoneNumber1 = dr.GetString("ContactPhoneNumber1");
			_contactPhoneType1 = dr.GetString("ContactPhoneType1");
			_contactPhoneNumber2 = dr.GetString("ContactPhoneNumber2");
			_contactPhoneType2 = dr.GetString("ContactPhoneType2");
			_emailAddress = dr.GetString("EmailAddress");
			_shipToAddressLine1 = dr.GetString("ShipToAddressLine1");
			_shipToAddressLine2 = dr.GetString("ShipToAddressLine2");
			_shipToCity = dr.GetString("ShipToCity");
			_shipToStateCode = dr.GetString("ShipToStateCode");
			_shipToPostalCode = dr.GetString("ShipToPostalCode");
			_billToAddressLine1 = dr.GetString("BillToAddressLine1");
			_billToAddressLine2 = dr.GetString("BillToAddressLine2");
			_billToCity = dr.GetString("BillToCity");
			_billToStateCode = dr.GetString("BillToStateCode");
			_billToPostalCode = dr.GetString("BillToPostalCode");
			_dealerCode = dr.GetString("DealerCode");
			// The flag comes from the SelectDBS column, not from a column named after the
			// property.
			_selected = dr.GetBoolean("SelectDBS");
        }

        private void FetchChildren(SafeDataReader dr) {
        }
		
        /// <summary>
        /// Called by the parent with an open connection. It returns at once for a clean object, so
        /// rows nobody edited cost no database call.
        /// </summary>
        internal void Update(SqlConnection cn) {
            if (!IsDirty) { return; }
            if (base.IsDirty) {
                ExecuteUpdate(cn);
                // MarkOld runs only after the procedure succeeds, so a second Update with no new
                // edits does nothing. If ExecuteNonQuery throws, MarkOld is skipped and the object
                // stays dirty for another try.
                MarkOld();
            }
        }

        private void ExecuteUpdate(SqlConnection cn) {
            // The command is created on the connection the caller passed in, and that connection
            // must already be open. The using block disposes only the command; the caller still
            // owns the connection.
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateKubotaQuoteCustomerNew";
                // Only three parameters reach the procedure. Edits to the name, phone, email,
                // address or dealer fields mark the object dirty, but they are not written here.
                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm) {

            cm.Parameters.AddWithValue("@IKQCustomerID", _iKQCustomerID);
            // Zero maps to NULL: a DBSCustomerID of 0 sends @DBSCustomerID as NULL, while 5123
            // sends 5123.
            if (_dBSCustomerID != 0) {
                cm.Parameters.AddWithValue("@DBSCustomerID", _dBSCustomerID);
            } else {
                cm.Parameters.AddWithValue("@DBSCustomerID", DBNull.Value);
            }
            // The bool is passed as is, and AddWithValue infers a bit parameter from it.
            cm.Parameters.AddWithValue("@SelectDBS", _selected);
        }

        internal void DeleteSelf(SqlConnection cn) {
            // The method returns early for a clean object and for a new one. A new object was
            // never loaded from the database, so it has no row to remove.
            if (!IsDirty) { return; }
            if (base.IsNew) { return; }
            ExecuteDelete(cn);
            // After the delete, MarkNew flags the object as new, so it no longer counts as an
            // existing row.
            MarkNew();
        }

        private void ExecuteDelete(SqlConnection cn) {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteKubotaQuoteCustomerNews";
                // The procedure takes the row id under the name @ID, not @IKQCustomerID.
                cm.Parameters.AddWithValue("@ID", _iKQCustomerID);
                cm.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
