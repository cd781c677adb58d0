/*
 * Holds one customer field as compared between an IKQ value (FieldValue, FieldSubValue) and a DBS
 * value (DBSFieldValue), together with flags for which side the user picks. It is a CSLA child
 * object. GetKubotaQuoteCustomer builds it from the current row of a SafeDataReader, marks it old
 * and runs validation, while NewKubotaQuoteCustomer starts a blank one. A parent list then calls
 * Insert, Update or DeleteSelf with an already open SqlConnection, and each call runs a stored
 * procedure and then resets the object's state. The SelectDBS and SelectIKQ setters never leave
 * both flags set, and SelectedValue returns the value of whichever side is chosen. Several values
 * are read-only and come only from the reader: CustomerType, DBSFieldID, DBSFieldValue,
 * CustomerString and SyncIKQCustomerID.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Security;
using System.ComponentModel;
using Csla;
using Csla.Data;
using Csla.Validation;
namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// One customer field compared between the dealer system and the quote system.
    /// </summary>
    [Serializable()]
    public class KubotaQuoteCustomer : BusinessBase<KubotaQuoteCustomer>
    {
        #region Business Properties and Methods

        #region Properties

        private int _id;
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get
            {
                // The true argument makes the permission check throw instead of returning false
                // when reading is not allowed; AddAuthorizationRules defines no rules here.
                CanReadProperty("Id", true);
                return _id;
            }
        }

        private int _iKQCustomerID;
        public int IKQCustomerID
        {
            get
            {
                CanReadProperty("IKQCustomerID", true);
                return _iKQCustomerID;
            }
            set
            {
                CanWriteProperty("IKQCustomerID", true);
                // Comparing first means PropertyHasChanged, which marks the object dirty and
                // reruns that property's rules, only runs on a real change, so assigning the same
                // value leaves a fetched object clean.
                if (!_iKQCustomerID.Equals(value))
                {
                    _iKQCustomerID = value;
                    PropertyHasChanged("IKQCustomerID");
                }
            }
        }

        private int _dBSCustomerID;
        /// <summary>
        /// Zero stands for no DBS customer: the parameter builders send it as DBNull, and a null
        /// read back through SafeDataReader becomes 0 again.
        /// </summary>
        public int DBSCustomerID
        {
            get
            {
                CanReadProperty("DBSCustomerID", true);
                return _dBSCustomerID;
            }
            set
            {
                CanWriteProperty("DBSCustomerID", true);
                if (!_dBSCustomerID.Equals(value))
                {
                    _dBSCustomerID = value;
                    PropertyHasChanged("DBSCustomerID");
                }
            }
        }

        private string _fieldName = string.Empty;
        public string FieldName
        {
            get
            {
                CanReadProperty("FieldName", true);
                return _fieldName;
            }
            set
            {
                CanWriteProperty("FieldName", true);
                // Null is turned into an empty string so the Equals call below cannot fail on a
                // null field, and so the Length checks in the parameter builders always have a
                // string to test.
                if (value == null) value = string.Empty;
                if (!_fieldName.Equals(value))
                {
                    _fieldName = value;
                    PropertyHasChanged("FieldName");
                }
            }
        }

        /// <summary>
        /// Maps the stored column name in FieldName to a display label, for example
        /// "ShipToStateCode" gives "Ship To State". Any name not listed, including an empty one,
        /// gives an empty string. Unlike the other getters it makes no permission check.
        /// </summary>
        public string FieldNameString
        {
            get
            {
                switch (FieldName)
                {
                    case "CustomerCompanyName":
                        return "Company Name";
                    case "ContactFirstName":
                        return "First Name";
                    case "ContactLastName":
                        return "Last Name";
                    case "ContactPhoneNumber1":
                        return "Contact Phone Number 1";
                    case "ContactPhoneNumber2":
                        return "Contact Phone Number 2";
                    case "EmailAddress":
                        return "Email Address";
                    case "ShipToAddressLine1":
                        return "Ship To Address Line 1";
                    case "ShipToAddressLine2":
                        return "Ship To Address Line 2";
                    case "ShipToCity":
                        return "Ship To City";
                    case "ShipToStateCode":
                        return "Ship To State";
                    case "ShipToPostalCode":
                        return "Ship To Zip";
                    case "BillToAddressLine1":
                        return "Billing Address Line 1";
                    case "BillToAddressLine2":
                        return "Billing Address Line 2";
                    case "BillToCity":
                        return "Billing City";
                    case "BillToStateCode":
                        return "Billing State";
                    case "BillToPostalCode":
                        return "Billing Zip";
                }
                return string.Empty;
            }
        }


        /// <summary>
        /// Value on the IKQ side, limited to 8000 characters by AddCommonRules; SelectedValue
        /// returns it when SelectIKQ is set.
        /// </summary>
        private string _fieldValue = string.Empty;
        public string FieldValue
        {
            get
            {
                CanReadProperty("FieldValue", true);
                return _fieldValue;
            }
            set
            {
                CanWriteProperty("FieldValue", true);
                if (value == null) value = string.Empty;
                if (!_fieldValue.Equals(value))
                {
                    _fieldValue = value;
                    PropertyHasChanged("FieldValue");
                }
            }
        }

        /// <summary>
        /// Second value for the field; unlike FieldName and FieldValue it has no length rule.
        /// </summary>
        private string _fieldSubValue = string.Empty;
        public string FieldSubValue
        {
            get
            {
                CanReadProperty("FieldSubValue", true);
                return _fieldSubValue;
            }
            set
            {
                CanWriteProperty("FieldSubValue", true);
                if (value == null) value = string.Empty;
                if (!_fieldSubValue.Equals(value))
                {
                    _fieldSubValue = value;
                    PropertyHasChanged("FieldSubValue");
                }
            }
        }

        private bool _selectDBS;
        public bool SelectDBS
        {
            get
            {
                CanReadProperty("SelectDBS", true);
                return _selectDBS;
            }
            set
            {
                CanWriteProperty("SelectDBS", true);
                if (!_selectDBS.Equals(value))
                {
                    _selectDBS = value;
                    // Turning DBS on clears the IKQ flag directly on the field, so no change
                    // notification is raised for SelectIKQ. For example, if IKQ was true and this
                    // is set to true, the result is DBS true and IKQ false. Setting this to false
                    // leaves IKQ as it is, so both flags can end up false.
                    if (_selectDBS && _selectIKQ) _selectIKQ = false;
                    PropertyHasChanged("SelectDBS");
                }
            }
        }

        private bool _selectIKQ;
        public bool SelectIKQ
        {
            get
            {
                CanReadProperty("SelectIKQ", true);
                return _selectIKQ;
            }
            set
            {
                CanWriteProperty("SelectIKQ", true);
                if (!_selectIKQ.Equals(value))
                {
                    _selectIKQ = value;
                    // Mirror of the SelectDBS setter: turning IKQ on clears the DBS flag without
                    // raising a change for SelectDBS.
                    if (_selectDBS && _selectIKQ) _selectDBS = false;
                    PropertyHasChanged("SelectIKQ");
                }
            }
        }

        
        /// <summary>
        /// Only FetchObject sets these read-only values, and neither parameter builder sends them,
        /// so they are never written back by this class.
        /// </summary>
        private int _customerType;
        public int CustomerType
        {
            get { return _customerType; }
        }

        private int _dBSFieldID;
        public int DBSFieldID
        {
            get { return _dBSFieldID; }
        }

        private string _dBSFieldValue = string.Empty;
        public string DBSFieldValue
        {
            get { return _dBSFieldValue; }
        }

        private string _customerString= string.Empty;
        public string CustomerString
        {
            get { return _customerString; }
        }
        /// <summary>
        /// DealerCode is sent even when empty, so unlike FieldName or FieldValue an empty code
        /// reaches the procedure as an empty string, not as NULL.
        /// </summary>
        private string _dealerCode= string.Empty;
        public string DealerCode
        {
            get
            {
                CanReadProperty("DealerCode", true);
                return _dealerCode;
            }
            set
            {
                CanWriteProperty("DealerCode", true);
                if (value == null) value = string.Empty;
                if (!_dealerCode.Equals(value))
                {
                    _dealerCode = value;
                    PropertyHasChanged("DealerCode");
                }
            }
        }

        /// <summary>
        /// Loaded from the reader only; nothing in this class reads or changes it afterward.
        /// </summary>
        private bool _syncIKQCustomerID;
        public bool SyncIKQCustomerID
        {
            get { return _syncIKQCustomerID; }
        }
        /// <summary>
        /// DBS is tested first. The setters keep at most one flag true, but FetchObject copies both
        /// straight from the row, so if both arrive true the DBS value wins. If neither flag is set
        /// the result is empty.
        /// </summary>
        public string SelectedValue
        {
            get
            {
                if (_selectDBS) { return _dBSFieldValue; }
                else if (_selectIKQ) { return _fieldValue; }

                return string.Empty;
            }
        }
        #endregion

        #region Business Methods

        /// <summary>
        /// Returns the value of the ID property as the object's unique identifier.
        /// </summary>
        /// <returns></returns>
        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion

        #region Validation Rules

        private void AddCustomRules()
        {
        }

        private void AddCommonRules()
        {
            // FieldName is limited to 255 characters and FieldValue to 8000; breaking a rule marks
            // the object invalid rather than throwing.
            ValidationRules.AddRule(
                CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("FieldName", 255));
            ValidationRules.AddRule(
                CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("FieldValue", 8000));

        }

        /// <summary>
        /// Override this method to add validation rules to the object.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        #endregion

        #region Authorization Rules

        /// <summary>
        /// Sets up property-level permissions; none are defined.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }

        #endregion

        #endregion

        #region Factory Methods

        /// <summary>
        /// Creates a new object.
        /// </summary>
        internal static KubotaQuoteCustomer NewKubotaQuoteCustomer()
        {
            // The private constructor runs the rules and marks the object as a child, so it has to
            // be saved through its parent list's Insert path.
            return new KubotaQuoteCustomer();
        }

        /// <summary>
        /// Fetches an existing object.
        /// </summary>
        internal static KubotaQuoteCustomer GetKubotaQuoteCustomer(SafeDataReader dr)
        {
            // Reads whatever row the reader is positioned on, so the caller must already have
            // called Read and gotten true.
            return new KubotaQuoteCustomer(dr);
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Creates a new object.
        /// </summary>
        /// <remarks>
        /// This is private so the new method is invoked which
        /// completes configuration of the object based on
        /// your supplied business rules.
        /// </remarks>
        private KubotaQuoteCustomer()
        {
            // Prevent direct creation
            this.ValidationRules.CheckRules();
            // As a child, the object is saved by its parent collection calling Insert, Update or
            // DeleteSelf, not through a save of its own.
            this.MarkAsChild();
        }

        /// <summary>
        /// Fetch an existing object. 
        /// </summary>
        /// <param name="dr">A populated SafeDataReader.</param>
        private KubotaQuoteCustomer(SafeDataReader dr)
        {
            // The object is marked as a child before loading, so the MarkOld call inside Fetch
            // acts on a child object.
            this.MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// The order matters: the fields are loaded first, then MarkOld clears the new and dirty
        /// flags, and then CheckRules checks the loaded values, so broken rules show up without the
        /// object counting as changed.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            // Populate the class with object data
            FetchObject(dr);
            // Mark the object as old
            MarkOld();
            ValidationRules.CheckRules();
            // Populate any contained child objects
            FetchChildren(dr);
        }

        /// <summary>
        /// Populates the object from a SafeDataReader.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            // Every named column must be in the result set. SafeDataReader turns database nulls
            // into 0, empty string or false, which matches the zero and empty checks that send
            // those values back as DBNull.
            _id = dr.GetInt32("ID");
            _iKQCustomerID = dr.GetInt32("IKQCustomerID");
            _dBSCustomerID = dr.GetInt32("DBSCustomerID");
            _fieldName = dr.GetString("FieldName");
            _fieldValue = dr.GetString("FieldValue");
            _fieldSubValue = dr.GetString("FieldSubValue");
            _selectDBS = dr.GetBoolean("SelectDBS");
            _selectIKQ = dr.GetBoolean("SelectIKQ");
            _dBSFieldID = dr.GetInt32("DBSFieldID");
            _dBSFieldValue = dr.GetString("DBSFieldValue");
            _customerString = dr.GetString("CustomerString");
            _customerType = dr.GetInt32("CustomerType");
            _dealerCode = dr.GetString("DealerCode");
            _syncIKQCustomerID = dr.GetBoolean("SyncIKQCustomerID");

        }

        /// <summary>
        /// Populates all of the child objects using a SafeDataReader.
        /// </summary>
        /// <param name="dr"></param>
        private void FetchChildren(SafeDataReader dr)
        {
        }
        #endregion
        #region Inserting

        /// <summary>
        /// Inserts a new object within a direct database connection.
        /// </summary>
        /// <param name="cn">A object containing the open connection.</param>
        internal void Insert(SqlConnection cn)
        {
            // A clean object is skipped, stays new, and gets no ID.
            if (base.IsDirty)
            {
                ExecuteInsert(cn);
                // Marking the object old after the insert clears its new and dirty flags, so the
                // next save takes the Update path instead of inserting a second row.
                this.MarkOld();
                UpdateChildren(cn);
            }
        }

        private void ExecuteInsert(SqlConnection cn)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddKubotaQuoteCustomer";
                AddInsertParameters(cm);
                cm.ExecuteNonQuery();
                // Reads the output parameter after the procedure runs; the cast expects the
                // procedure to have set @NewID to an integer.
                _id = (int)cm.Parameters["@NewID"].Value;
            };
        }

        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@IKQCustomerID", this.IKQCustomerID);
            // Zero IDs and empty strings are sent as DBNull, so the row stores NULL for them; a
            // later fetch turns them back into 0 or an empty string.
            if (this.DBSCustomerID != 0) { cm.Parameters.AddWithValue("@DBSCustomerID", this.DBSCustomerID); }
            else { cm.Parameters.AddWithValue("@DBSCustomerID", DBNull.Value); }
            if (this.FieldName.Length > 0) { cm.Parameters.AddWithValue("@FieldName", this.FieldName); }
            else { cm.Parameters.AddWithValue("@FieldName", DBNull.Value); }
            if (this.FieldValue.Length > 0) { cm.Parameters.AddWithValue("@FieldValue", this.FieldValue); }
            else { cm.Parameters.AddWithValue("@FieldValue", DBNull.Value); }
            if (this.FieldSubValue.Length > 0) { cm.Parameters.AddWithValue("@FieldSubValue", this.FieldSubValue); }
            else { cm.Parameters.AddWithValue("@FieldSubValue", DBNull.Value); }
            cm.Parameters.AddWithValue("@SelectDBS", this.SelectDBS);
            cm.Parameters.AddWithValue("@SelectIKQ", this.SelectIKQ);
            cm.Parameters.AddWithValue("@DealerCode", this.DealerCode);
            // The current _id, which is 0 on a new object, only fills the parameter; the Output
            // direction makes the procedure return the new key through it.
            cm.Parameters.AddWithValue("@NewID", _id).Direction = ParameterDirection.Output;
        }
        #endregion

        #region Updating

        /// <summary>
        /// Updates in the database all changes made to the object within a  given database connection.
        /// </summary>
        /// <param name="cn">A object containing the open connection.</param>
        internal void Update(SqlConnection cn)
        {
            if (base.IsDirty)
            {
                if (base.IsDirty)
                {
                    // Sends the current values, then marks the object old so it stays clean until
                    // the next property change.
                    ExecuteUpdate(cn);
                    MarkOld();
                }
                // update child objects
                UpdateChildren(cn);
            }
        }

        private void ExecuteUpdate(SqlConnection cn)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateKubotaQuoteCustomer";
                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm)
        {
            // @ID picks the row to change. Apart from @ID and the missing @NewID, the parameters
            // and their null handling match AddInsertParameters.
            cm.Parameters.AddWithValue("@ID", _id);
            cm.Parameters.AddWithValue("@IKQCustomerID", this.IKQCustomerID);
            if (this.DBSCustomerID != 0) { cm.Parameters.AddWithValue("@DBSCustomerID", this.DBSCustomerID); }
            else { cm.Parameters.AddWithValue("@DBSCustomerID", DBNull.Value); }
            if (this.FieldName.Length > 0) { cm.Parameters.AddWithValue("@FieldName", this.FieldName); }
            else { cm.Parameters.AddWithValue("@FieldName", DBNull.Value); }
            if (this.FieldValue.Length > 0) { cm.Parameters.AddWithValue("@FieldValue", this.FieldValue); }
            else { cm.Parameters.AddWithValue("@FieldValue", DBNull.Value); }
            if (this.FieldSubValue.Length > 0) { cm.Parameters.AddWithValue("@FieldSubValue", this.FieldSubValue); }
            else { cm.Parameters.AddWithValue("@FieldSubValue", DBNull.Value); }
            cm.Parameters.AddWithValue("@SelectDBS", this.SelectDBS);
            cm.Parameters.AddWithValue("@SelectIKQ", this.SelectIKQ);
            cm.Parameters.AddWithValue("@DealerCode", this.DealerCode);
        }

        private void UpdateChildren(SqlConnection cn)
        {
        }

        #endregion

        #region Self Deletion

        internal void DeleteSelf(SqlConnection cn)
        {
            // if we're not dirty then don't update the database
            if (!this.IsDirty) return;

            // if we're new then don't update the database
            if (this.IsNew) return;

            // After the row is deleted, MarkNew flags the object as new again, so if it were saved
            // once more it would take the insert path.
            ExecuteDelete(cn);
            // tell the object it's been deleted in the database
            MarkNew();
        }

        private void ExecuteDelete(SqlConnection cn)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteKubotaQuoteCustomer";
                // Only the key is sent, so the procedure removes the row by ID alone.
                cm.Parameters.AddWithValue("@ID", _id);
                cm.ExecuteNonQuery();
            };
        }
        #endregion
    }
}
