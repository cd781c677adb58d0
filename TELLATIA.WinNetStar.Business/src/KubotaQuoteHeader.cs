/*
 * Models one quote header with its customer, billing and shipping fields, and owns the list of its
 * detail lines. Static factories send creation, loading and deletion through the CSLA data portal.
 * Data access methods call stored procedures on a connection that is shared with the detail list,
 * so the header and its lines are saved together in a single transaction scope. Loading reads two
 * result sets from one reader: the header row first, then the detail rows. Saving writes the
 * header first so that its identity is known before the details are written. Empty strings and
 * zero IDs go to the database as NULL.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Csla;
using Csla.Data;
using Csla.Validation;
using System.Security.Principal;
using System.ComponentModel;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Editable root object. The validity and dirty state it reports cover the child detail list as
    /// well as its own fields.
    /// </summary>
    [Serializable()]
    public class KubotaQuoteHeader : BusinessBase<KubotaQuoteHeader>
    {
        #region Business Methods
        /// <summary>
        /// Database identity. It has no setter and is assigned only by a fetch or by the insert's
        /// output parameter, so it stays 0 on a new object until the first save.
        /// </summary>
        private int _id;
        [System.ComponentModel.DataObjectField(true, true)]

        public int Id
        {
            get
            {
                CanReadProperty("Id", true);
                return _id;
            }
        }

        /// <summary>
        /// The quote number that GetKubotaQuoteHeader looks up, as opposed to the Id key used for
        /// updates and deletes.
        /// </summary>
        private int _iKQQuoteID;
        public int IKQQuoteID
        {
            get
            {
                CanReadProperty("IKQQuoteID", true);
                return _iKQQuoteID;
            }
            set
            {
                CanWriteProperty("IKQQuoteID", true);
                // The field is assigned, and PropertyHasChanged called, only when the value really
                // differs. This way, setting the same value again does not mark the object dirty
                // or rerun its rules.
                if (!_iKQQuoteID.Equals(value))
                {
                    _iKQQuoteID = value;
                    PropertyHasChanged("IKQQuoteID");
                }
            }
        }


        private int _customerID;
        public int CustomerID
        {
            get
            {
                CanReadProperty("CustomerID", true);
                return _customerID;
            }
            set
            {
                CanWriteProperty("CustomerID", true);
                if (!_customerID.Equals(value))
                {
                    _customerID = value;
                    PropertyHasChanged("CustomerID");
                }
            }
        }

        private string _customerName = string.Empty;
        public string CustomerName
        {
            get
            {
                CanReadProperty("CustomerName", true);
                return _customerName;
            }
            set
            {
                CanWriteProperty("CustomerName", true);
                // Null is stored as empty so the field is never null, which keeps the Equals call
                // here and the Length checks in the parameter builders safe. An empty value is
                // saved as NULL.
                if (value == null)
                    value = string.Empty;
                if (!_customerName.Equals(value))
                {
                    _customerName = value;
                    PropertyHasChanged("CustomerName");
                }
            }
        }

        private string _billingAddress1 = string.Empty;
        public string BillingAddress1
        {
            get
            {
                CanReadProperty("BillingAddress1", true);
                return _billingAddress1;
            }
            set
            {
                CanWriteProperty("BillingAddress1", true);
                if (value == null)
                    value = string.Empty;
                if (!_billingAddress1.Equals(value))
                {
                    _billingAddress1 = value;
                    PropertyHasChanged("BillingAddress1");
                }
            }
        }

        private string _billingAddress2 = string.Empty;
        public string BillingAddress2
        {
            get
            {
                CanReadProperty("BillingAddress2", true);
                return _billingAddress2;
            }
            set
            {
                CanWriteProperty("BillingAddress2", true);
                if (value == null)
                    value = string.Empty;
                if (!_billingAddress2.Equals(value))
                {
                    _billingAddress2 = value;
                    PropertyHasChanged("BillingAddress2");
                }
            }
        }

        private string _billingCity = string.Empty;
        public string BillingCity
        {
            get
            {
                CanReadProperty("BillingCity", true);
                return _billingCity;
            }
            set
            {
                CanWriteProperty("BillingCity", true);
                if (value == null)
                    value = string.Empty;
                if (!_billingCity.Equals(value))
                {
                    _billingCity = value;
                    PropertyHasChanged("BillingCity");
                }
            }
        }

        private string _billingState = string.Empty;
        public string BillingState
        {
            get
            {
                CanReadProperty("BillingState", true);
                return _billingState;
            }
            set
            {
                CanWriteProperty("BillingState", true);
                if (value == null)
                    value = string.Empty;
                if (!_billingState.Equals(value))
                {
                    _billingState = value;
                    PropertyHasChanged("BillingState");
                }
            }
        }

        private string _billingZip = string.Empty;
        public string BillingZip
        {
            get
            {
                CanReadProperty("BillingZip", true);
                return _billingZip;
            }
            set
            {
                CanWriteProperty("BillingZip", true);
                if (value == null)
                    value = string.Empty;
                if (!_billingZip.Equals(value))
                {
                    _billingZip = value;
                    PropertyHasChanged("BillingZip");
                }
            }
        }



        private string _billingPrimaryContact = string.Empty;
        public string BillingPrimaryContact
        {
            get
            {
                CanReadProperty("BillingPrimaryContact", true);
                return _billingPrimaryContact;
            }
            set
            {
                CanWriteProperty("BillingPrimaryContact", true);
                if (value == null)
                    value = string.Empty;
                if (!_billingPrimaryContact.Equals(value))
                {
                    _billingPrimaryContact = value;
                    PropertyHasChanged("BillingPrimaryContact");
                }
            }
        }

        private string _shippingAddress1 = string.Empty;
        public string ShippingAddress1
        {
            get
            {
                CanReadProperty("ShippingAddress1", true);
                return _shippingAddress1;
            }
            set
            {
                CanWriteProperty("ShippingAddress1", true);
                if (value == null)
                    value = string.Empty;
                if (!_shippingAddress1.Equals(value))
                {
                    _shippingAddress1 = value;
                    PropertyHasChanged("ShippingAddress1");
                }
            }
        }

        private string _shippingAddress2 = string.Empty;
        public string ShippingAddress2
        {
            get
            {
                CanReadProperty("ShippingAddress2", true);
                return _shippingAddress2;
            }
            set
            {
                CanWriteProperty("ShippingAddress2", true);
                if (value == null)
                    value = string.Empty;
                if (!_shippingAddress2.Equals(value))
                {
                    _shippingAddress2 = value;
                    PropertyHasChanged("ShippingAddress2");
                }
            }
        }

        private string _shippingCity = string.Empty;
        public string ShippingCity
        {
            get
            {
                CanReadProperty("ShippingCity", true);
                return _shippingCity;
            }
            set
            {
                CanWriteProperty("ShippingCity", true);
                if (value == null)
                    value = string.Empty;
                if (!_shippingCity.Equals(value))
                {
                    _shippingCity = value;
                    PropertyHasChanged("ShippingCity");
                }
            }
        }

        private string _shippingState = string.Empty;
        public string ShippingState
        {
            get
            {
                CanReadProperty("ShippingState", true);
                return _shippingState;
            }
            set
            {
                CanWriteProperty("ShippingState", true);
                if (value == null)
                    value = string.Empty;
                if (!_shippingState.Equals(value))
                {
                    _shippingState = value;
                    PropertyHasChanged("ShippingState");
                }
            }
        }

        private string _shippingZip = string.Empty;
        public string ShippingZip
        {
            get
            {
                CanReadProperty("ShippingZip", true);
                return _shippingZip;
            }
            set
            {
                CanWriteProperty("ShippingZip", true);
                if (value == null)
                    value = string.Empty;
                if (!_shippingZip.Equals(value))
                {
                    _shippingZip = value;
                    PropertyHasChanged("ShippingZip");
                }
            }
        }


        /// <summary>
        /// Starts as an empty child list so a new header can take lines at once. A fetch replaces
        /// it with the lines that were loaded.
        /// </summary>
        private KubotaQuoteDetails _details = KubotaQuoteDetails.NewKubotaQuoteDetails();
        public KubotaQuoteDetails Details
        {
            get
            {
                CanReadProperty("Details", true);
                return _details;
            }
        }


        /// <summary>
        /// A header with even one invalid detail line counts as invalid as a whole.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                return base.IsValid && _details.IsValid;
            }
        }

        /// <summary>
        /// A change to any detail line makes the header dirty too. This is what lets a save reach
        /// the details when no header field has changed.
        /// </summary>
        public override bool IsDirty
        {
            get
            {
                return base.IsDirty || _details.IsDirty;
            }
        }

        /// <summary>
        /// CSLA uses this value for identity comparisons, and it is 0 for every header not yet
        /// inserted.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        private void AddCustomRules()
        {
        }
        /// <summary>
        /// State and zip fields allow 10 characters, and every other text field allows 255. Setting
        /// BillingZip to an 11-character string breaks its rule and makes IsValid false. Empty
        /// values pass these rules.
        /// </summary>
        private void AddCommonRules()
        {
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CustomerName", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("BillingAddress1", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("BillingAddress2", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("BillingCity", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("BillingState", 10));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("BillingZip", 10));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("BillingPrimaryContact", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ShippingAddress1", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ShippingAddress2", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ShippingCity", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ShippingState", 10));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ShippingZip", 10));
        }
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }
        protected override void AddAuthorizationRules()
        {
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// These permission checks return true with no conditions, so the SecurityException
        /// branches in the factories and in Save cannot fire as written.
        /// </summary>
        public static bool CanGetObject()
        {
            return true;
        }

        public static bool CanAddObject()
        {
            return true;
        }

        public static bool CanEditObject()
        {
            return true;
        }

        public static bool CanDeleteObject()
        {
            return true;
        }

        private KubotaQuoteHeader()
        {
            /* require use of factory method */
        }

        /// <summary>
        /// Because DataPortal_Create is marked RunLocal, creation happens in the calling process
        /// and needs no database access.
        /// </summary>
        public static KubotaQuoteHeader NewKubotaQuoteHeader()
        {
            if (!CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a KubotaQuoteHeader");
            return DataPortal.Create<KubotaQuoteHeader>();
        }

        public static KubotaQuoteHeader GetKubotaQuoteHeader(int ikqquoteid)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a KubotaQuoteHeader");
            return DataPortal.Fetch<KubotaQuoteHeader>(new Criteria(ikqquoteid));
        }

        public static void DeleteKubotaQuoteHeader(int id)
        {
            if (!CanDeleteObject())
                throw new System.Security.SecurityException("User not authorized to remove a KubotaQuoteHeader");
            DataPortal.Delete(new Criteria(id));
        }


        /// <summary>
        /// base.Save sends the object through the data portal to DataPortal_Insert,
        /// DataPortal_Update or DataPortal_DeleteSelf according to IsNew and IsDeleted. Callers
        /// should keep the returned instance, because it carries the new Id and the reset state.
        /// </summary>
        public override KubotaQuoteHeader Save()
        {
            if (IsDeleted && !CanDeleteObject())
                throw new System.Security.SecurityException("User not authorized to remove a KubotaQuoteHeader");
            if (IsNew && !CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a KubotaQuoteHeader");
            else if (!CanEditObject())
                throw new System.Security.SecurityException("User not authorized to update a KubotaQuoteHeader");

            return base.Save();
        }

        /// <summary>
        /// Command object that asks the database whether a header exists. It runs through the data
        /// portal, so it can execute wherever the portal is configured to run.
        /// </summary>
        [Serializable()]
        private class ExistsKubotaQuoteHeader : CommandBase
        {
            /// <summary>
            /// ID is the input and Exists is the output. Exists is public so the caller can read it
            /// from the instance the portal returns.
            /// </summary>
            private int ID;
            public bool Exists;

            public ExistsKubotaQuoteHeader(int id)
            {
                this.ID = id;
            }

            protected override void DataPortal_Execute()
            {
                // The stored procedure runs in its own transaction. It commits on success, and on
                // any exception it rolls back and rethrows, so the caller still sees the error.
                using (var cn = new System.Data.SqlClient.SqlConnection(Database.WinNetStarAppConnection))
                {
                    cn.Open();
                    var tr = cn.BeginTransaction();
                    try
                    {
                        ExecuteCommand(tr);
                        tr.Commit();
                    }
                    catch
                    {
                        tr.Rollback();
                        throw;
                    }
                }
            }

            private void ExecuteCommand(System.Data.SqlClient.SqlTransaction tr)
            {
                using (var cm = tr.Connection.CreateCommand())
                {
                    cm.Transaction = tr;
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "ExecuteExistsKubotaQuoteHeader";
                    cm.Parameters.AddWithValue("@ID", ID);
                    // Passing Exists as the initial value only gives the parameter a bool type.
                    // The direction is then switched to output and the value is read back after
                    // execution.
                    cm.Parameters.AddWithValue("@Exists", Exists);
                    cm.Parameters["@Exists"].Direction = ParameterDirection.Output;
                    // A timeout of 0 removes the time limit on this command.
                    cm.CommandTimeout = 0;
                    cm.ExecuteNonQuery();
                    // The cast requires the procedure to set @Exists to a non-null bit value.
                    Exists = (bool)cm.Parameters["@Exists"].Value;
                }
            }
        }

        /// <summary>
        /// The result is read from the instance returned by Execute rather than the one passed in,
        /// because the portal may hand back a different, deserialized object.
        /// </summary>
        public static bool Exists(int id)
        {
            var result = DataPortal.Execute<ExistsKubotaQuoteHeader>(new ExistsKubotaQuoteHeader(id));
            return result.Exists;
        }

        #endregion

        #region Data Access


        [Serializable()]
        private class Criteria
        {
            public int Id;

            public Criteria(int id)
            { Id = id; }

        }

        /// <summary>
        /// Runs without a database. Checking the rules at creation fills in the broken-rules list
        /// from the start, and since all fields are empty, no length rule fails.
        /// </summary>
        [RunLocal()]
        protected override void DataPortal_Create()
        {
            ValidationRules.CheckRules();
        }

        /// <summary>
        /// The TransactionScope attribute wraps the fetch in an ambient transaction that the
        /// connection opened here joins.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        private void DataPortal_Fetch(Criteria criteria)
        {
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
        }

        private void ExecuteFetch(SqlConnection cn, Criteria criteria)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "GetKubotaQuoteHeader";
                cm.Parameters.AddWithValue("@IKQQuoteID", criteria.Id);

                // The stored procedure must return the header row first and then the detail rows.
                // FetchObject has to consume the first result set before FetchChildren moves on
                // with NextResult.
                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    FetchObject(dr);
                    // Fields are loaded straight into the backing variables, which bypasses
                    // PropertyHasChanged, so the rules are checked once by hand after loading.
                    ValidationRules.CheckRules();
                    FetchChildren(dr);
                }
            }
        }
        /// <summary>
        /// Reads the first row of the header result set. SafeDataReader turns database NULLs into 0
        /// and empty strings, which is the reverse of the NULL mapping the save methods apply.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            dr.Read();
            _id = dr.GetInt32("ID");
            _iKQQuoteID = dr.GetInt32("IKQQuoteID");
            _customerID = dr.GetInt32("CustomerID");
            _customerName = dr.GetString("CustomerName");
            _billingAddress1 = dr.GetString("BillingAddress1");
            _billingAddress2 = dr.GetString("BillingAddress2");
            _billingCity = dr.GetString("BillingCity");
            _billingState = dr.GetString("BillingState");
            _billingZip = dr.GetString("BillingZip");
            _billingPrimaryContact = dr.GetString("BillingPrimaryContact");
            _shippingAddress1 = dr.GetString("ShippingAddress1");
            _shippingAddress2 = dr.GetString("ShippingAddress2");
            _shippingCity = dr.GetString("ShippingCity");
            _shippingState = dr.GetString("ShippingState");
            _shippingZip = dr.GetString("ShippingZip");
        }

        /// <summary>
        /// Moves the reader to the second result set and builds the detail list from all of its
        /// rows, replacing the empty list created with the object.
        /// </summary>
        private void FetchChildren(SafeDataReader dr)
        {
            dr.NextResult();
            _details = KubotaQuoteDetails.GetKubotaQuoteDetails(dr);
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Insert()
        {
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteInsert(cn);
                UpdateChildren(cn);
            }
        }

        private void ExecuteInsert(SqlConnection cn)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddKubotaQuoteHeader";
                AddInsertParameters(cm);
                cm.ExecuteNonQuery();
                // The stored procedure reports the generated key through @NewID, which becomes the
                // object's identity from then on.
                _id = (int)cm.Parameters["@NewID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@IKQQuoteID", _iKQQuoteID);
            // A CustomerID of 0 is sent as NULL. For example, a new header with no customer chosen
            // stores NULL and reads back as 0.
            if (_customerID != 0)
                cm.Parameters.AddWithValue("@CustomerID", _customerID);
            else
                cm.Parameters.AddWithValue("@CustomerID", DBNull.Value);
            // Each empty string is sent as NULL, so after a reload an empty field reads back as
            // empty again.
            if (_customerName.Length > 0)
                cm.Parameters.AddWithValue("@CustomerName", _customerName);
            else
                cm.Parameters.AddWithValue("@CustomerName", DBNull.Value);
            if (_billingAddress1.Length > 0)
                cm.Parameters.AddWithValue("@BillingAddress1", _billingAddress1);
            else
                cm.Parameters.AddWithValue("@BillingAddress1", DBNull.Value);
            if (_billingAddress2.Length > 0)
                cm.Parameters.AddWithValue("@BillingAddress2", _billingAddress2);
            else
                cm.Parameters.AddWithValue("@BillingAddress2", DBNull.Value);
            if (_billingCity.Length > 0)
                cm.Parameters.AddWithValue("@BillingCity", _billingCity);
            else
                cm.Parameters.AddWithValue("@BillingCity", DBNull.Value);
            if (_billingState.Length > 0)
                cm.Parameters.AddWithValue("@BillingState", _billingState);
            else
                cm.Parameters.AddWithValue("@BillingState", DBNull.Value);
            if (_billingZip.Length > 0)
                cm.Parameters.AddWithValue("@BillingZip", _billingZip);
            else
                cm.Parameters.AddWithValue("@BillingZip", DBNull.Value);
            if (_billingPrimaryContact.Length > 0)
                cm.Parameters.AddWithValue("@BillingPrimaryContact", _billingPrimaryContact);
            else
                cm.Parameters.AddWithValue("@BillingPrimaryContact", DBNull.Value);
            if (_shippingAddress1.Length > 0)
                cm.Parameters.AddWithValue("@ShippingAddress1", _shippingAddress1);
            else
                cm.Parameters.AddWithValue("@ShippingAddress1", DBNull.Value);
            if (_shippingAddress2.Length > 0)
                cm.Parameters.AddWithValue("@ShippingAddress2", _shippingAddress2);
            else
                cm.Parameters.AddWithValue("@ShippingAddress2", DBNull.Value);
            if (_shippingCity.Length > 0)
                cm.Parameters.AddWithValue("@ShippingCity", _shippingCity);
            else
                cm.Parameters.AddWithValue("@ShippingCity", DBNull.Value);
            if (_shippingState.Length > 0)
                cm.Parameters.AddWithValue("@ShippingState", _shippingState);
            else
                cm.Parameters.AddWithValue("@ShippingState", DBNull.Value);
            if (_shippingZip.Length > 0)
                cm.Parameters.AddWithValue("@ShippingZip", _shippingZip);
            else
                cm.Parameters.AddWithValue("@ShippingZip", DBNull.Value);
            // The initial value only gives @NewID an int type before it is switched to an output
            // parameter.
            cm.Parameters.AddWithValue("@NewID", _id);
            cm.Parameters["@NewID"].Direction = ParameterDirection.Output;
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();

                // IsDirty includes the details, so this header update also runs when only detail
                // lines have changed.
                if (IsDirty)
                    ExecuteUpdate(cn);

                // Children are processed on every update, whether or not the header itself was
                // written. Detail deletions, additions and edits are saved in the same
                // transaction.
                UpdateChildren(cn);
            }
        }

        private void ExecuteUpdate(SqlConnection cn)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateKubotaQuoteHeader";
                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm)
        {
            // @ID selects the row to update. The remaining parameters use the same NULL mapping as
            // the insert, minus the @NewID output.
            cm.Parameters.AddWithValue("@ID", _id);
            cm.Parameters.AddWithValue("@IKQQuoteID", _iKQQuoteID);
            if (_customerID != 0)
                cm.Parameters.AddWithValue("@CustomerID", _customerID);
            else
                cm.Parameters.AddWithValue("@CustomerID", DBNull.Value);
            if (_customerName.Length > 0)
                cm.Parameters.AddWithValue("@CustomerName", _customerName);
            else
                cm.Parameters.AddWithValue("@CustomerName", DBNull.Value);
            if (_billingAddress1.Length > 0)
                cm.Parameters.AddWithValue("@BillingAddress1", _billingAddress1);
            else
                cm.Parameters.AddWithValue("@BillingAddress1", DBNull.Value);
            if (_billingAddress2.Length > 0)
                cm.Parameters.AddWithValue("@BillingAddress2", _billingAddress2);
            else
                cm.Parameters.AddWithValue("@BillingAddress2", DBNull.Value);
            if (_billingCity.Length > 0)
                cm.Parameters.AddWithValue("@BillingCity", _billingCity);
            else
                cm.Parameters.AddWithValue("@BillingCity", DBNull.Value);
            if (_billingState.Length > 0)
                cm.Parameters.AddWithValue("@BillingState", _billingState);
            else
                cm.Parameters.AddWithValue("@BillingState", DBNull.Value);
            if (_billingZip.Length > 0)
                cm.Parameters.AddWithValue("@BillingZip", _billingZip);
            else
                cm.Parameters.AddWithValue("@BillingZip", DBNull.Value);
            if (_billingPrimaryContact.Length > 0)
                cm.Parameters.AddWithValue("@BillingPrimaryContact", _billingPrimaryContact);
            else
                cm.Parameters.AddWithValue("@BillingPrimaryContact", DBNull.Value);
            if (_shippingAddress1.Length > 0)
                cm.Parameters.AddWithValue("@ShippingAddress1", _shippingAddress1);
            else
                cm.Parameters.AddWithValue("@ShippingAddress1", DBNull.Value);
            if (_shippingAddress2.Length > 0)
                cm.Parameters.AddWithValue("@ShippingAddress2", _shippingAddress2);
            else
                cm.Parameters.AddWithValue("@ShippingAddress2", DBNull.Value);
            if (_shippingCity.Length > 0)
                cm.Parameters.AddWithValue("@ShippingCity", _shippingCity);
            else
                cm.Parameters.AddWithValue("@ShippingCity", DBNull.Value);
            if (_shippingState.Length > 0)
                cm.Parameters.AddWithValue("@ShippingState", _shippingState);
            else
                cm.Parameters.AddWithValue("@ShippingState", DBNull.Value);
            if (_shippingZip.Length > 0)
                cm.Parameters.AddWithValue("@ShippingZip", _shippingZip);
            else
                cm.Parameters.AddWithValue("@ShippingZip", DBNull.Value);
        }

        /// <summary>
        /// Passes this header along so that each detail's Insert or Update receives the parent it
        /// belongs to.
        /// </summary>
        private void UpdateChildren(SqlConnection cn)
        {
            _details.Update(cn, this);
        }

        /// <summary>
        /// Used when Save runs on a header marked for deletion. It builds a Criteria from the
        /// current _id and reuses the delete path.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            DataPortal_Delete(new Criteria(_id));
        }

        /// <summary>
        /// Opens its own connection inside the transaction scope and removes the header through a
        /// single stored procedure, identified by the criteria's Id.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        private void DataPortal_Delete(Criteria criteria)
        {
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteDelete(cn, criteria);
            }
        }

        /// <summary>
        /// The procedure takes only the record key. A criteria Id of 0, as on a header that was
        /// never inserted, matches no row.
        /// </summary>
        private void ExecuteDelete(SqlConnection cn, Criteria criteria)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteKubotaQuoteHeader";
                cm.Parameters.AddWithValue("@ID", criteria.Id);
                cm.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
