/*
 * Represents one undeposited receipt as a CSLA child object, holding one row of posting, location,
 * document and payment details. It is loaded from a SafeDataReader through GetUndepositedReceipt,
 * Fetch and FetchObject: FetchObject copies the columns into fields and, for some document types,
 * splits a combined payment text into a method and a reference. A caller in the same assembly then
 * saves it with Insert, Update or DeleteSelf on an open SqlConnection, and each of these runs one
 * stored procedure. Each editable property checks authorization and calls PropertyHasChanged only
 * when the value really changes, which marks the object dirty and reruns that property's
 * validation rules.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Security;
using Csla;
using Csla.Validation;
using SDC = Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class UndepositedReceipt : BusinessBase<UndepositedReceipt>
    {
        /// <summary>
        /// Read-only, with no authorization check, and filled only by FetchObject. It is never sent
        /// back by any command in this class.
        /// </summary>
        public string LastModifiedBy
        {
            get { return _lastModifiedBy; }
        }

        /// <summary>
        /// Returns the field's own array, not a copy, so a caller that changes its bytes changes
        /// this object's stamp. No command in this class sends it back.
        /// </summary>
        public byte[] CheckStamp
        {
            get { return _CheckStamp; }
        }

        #region FIELD DECLARATIONS

        int _transactionDetailID;
        int _gLAccountID;
        string _glAccountDescription = string.Empty;
        decimal _amountDebit;
        int _locationId;
        string _locationName = string.Empty;
        int _documentTypeID;
        string _documentTypeDescription = string.Empty;
        SmartDate _documentDate = new SmartDate(DateTime.Today);
        int _paymentMethodTypeId;
        string _paymentReference = string.Empty;
        int _fromPartyID;
        string _organizationName = string.Empty;
        int _baseAccountID;
        string _paymentMethodDescription = string.Empty;
        int _documentID;
        int _documentReferenceID;
        int _invoiceNumber;
        string _lastModifiedBy = string.Empty;

        /// <summary>
        /// Stays as eight zero bytes unless FetchObject can read a CheckStamp column.
        /// </summary>
        byte[] _CheckStamp = new byte[8];

        /// <summary>
        /// Plain selection flag with no change tracking.
        /// </summary>
        bool _isSelected;

        bool _IsSelectedForDeletion;

        #endregion

        #region PROPERTIES

        /// <summary>
        /// Setting this does not call PropertyHasChanged, so it neither marks the object dirty nor
        /// runs rules. A save will therefore not pick up a change made only here, unlike a change
        /// to IsSelectedForDeletion.
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set { _isSelected = value; }
        }

        public bool IsSelectedForDeletion
        {
            get
            {
                CanReadProperty("IsSelectedForDeletion", true);

                return _IsSelectedForDeletion;
            }
            set
            {
                CanWriteProperty("IsSelectedForDeletion", true);

                if (!_IsSelectedForDeletion.Equals(value))
                {
                    _IsSelectedForDeletion = value;

                    PropertyHasChanged("IsSelectedForDeletion");
                }
            }
        }

        /// <summary>
        /// Marks the property as the key and not database-generated for data binding. It has no
        /// setter: the value comes only from the constructor or from FetchObject.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public int TransactionDetailID
        {
            get
            {
                CanReadProperty("TransactionDetailID", true);
                return _transactionDetailID;
            }
        }

        public int GLAccountID
        {
            get
            {
                CanReadProperty("GLAccountID", true);
                return _gLAccountID;
            }
            set
            {
                CanWriteProperty("GLAccountID", true);
                if (!_gLAccountID.Equals(value))
                {
                    _gLAccountID = value;
                    PropertyHasChanged("GLAccountID");
                }
            }
        }

        public string GlAccountDescription
        {
            get
            {
                CanReadProperty("GlAccountDescription", true);
                return _glAccountDescription;
            }
            set
            {
                CanWriteProperty("GlAccountDescription", true);
                // Null is turned into an empty string before the Equals call, so Equals is never
                // called with null and the required rule sees an empty value. The other string
                // setters do the same.
                if (value == null) value = string.Empty;
                if (!_glAccountDescription.Equals(value))
                {
                    _glAccountDescription = value;
                    PropertyHasChanged("GlAccountDescription");
                }
            }
        }

        public decimal AmountDebit
        {
            get
            {
                CanReadProperty("AmountDebit", true);
                return _amountDebit;
            }
            set
            {
                CanWriteProperty("AmountDebit", true);
                if (!_amountDebit.Equals(value))
                {
                    _amountDebit = value;
                    PropertyHasChanged("AmountDebit");
                }
            }
        }

        public int LocationId
        {
            get
            {
                CanReadProperty("LocationId", true);
                return _locationId;
            }
            set
            {
                CanWriteProperty("LocationId", true);
                if (!_locationId.Equals(value))
                {
                    _locationId = value;
                    PropertyHasChanged("LocationId");
                }
            }
        }

        public string LocationName
        {
            get
            {
                CanReadProperty("LocationName", true);
                return _locationName;
            }
            set
            {
                CanWriteProperty("LocationName", true);
                if (value == null) value = string.Empty;
                if (!_locationName.Equals(value))
                {
                    _locationName = value;
                    PropertyHasChanged("LocationName");
                }
            }
        }

        public int DocumentTypeID
        {
            get
            {
                CanReadProperty("DocumentTypeID", true);
                return _documentTypeID;
            }
            set
            {
                CanWriteProperty("DocumentTypeID", true);
                if (!_documentTypeID.Equals(value))
                {
                    _documentTypeID = value;
                    PropertyHasChanged("DocumentTypeID");
                }
            }
        }

        public string DocumentTypeDescription
        {
            get
            {
                CanReadProperty("DocumentTypeDescription", true);
                return _documentTypeDescription;
            }
            set
            {
                CanWriteProperty("DocumentTypeDescription", true);
                if (value == null) value = string.Empty;
                if (!_documentTypeDescription.Equals(value))
                {
                    _documentTypeDescription = value;
                    PropertyHasChanged("DocumentTypeDescription");
                }
            }
        }

        /// <summary>
        /// Read-only view of the same SmartDate that DocumentDateString edits, so a change through
        /// the string setter shows up here.
        /// </summary>
        public DateTime DocumentDate
        {
            get
            {
                CanReadProperty("DocumentDate", true);
                return _documentDate.Date;
            }
        }

        public string DocumentDateString
        {
            get
            {
                CanReadProperty("DocumentDateString", true);
                return _documentDate.Text;
            }
            set
            {
                CanWriteProperty("DocumentDateString", true);
                if (value == null) value = string.Empty;
                if (!_documentDate.Equals(value))
                {
                    // Assigning Text makes the SmartDate parse the string, so DocumentDate changes
                    // along with it.
                    _documentDate.Text = value;
                    PropertyHasChanged("DocumentDateString");
                }
            }
        }

        public int PaymentMethodTypeId
        {
            get
            {
                CanReadProperty("PaymentMethodTypeId", true);
                return _paymentMethodTypeId;
            }
            set
            {
                CanWriteProperty("PaymentMethodTypeId", true);
                if (!_paymentMethodTypeId.Equals(value))
                {
                    _paymentMethodTypeId = value;
                    PropertyHasChanged("PaymentMethodTypeId");
                }
            }
        }

        public string PaymentReference
        {
            get
            {
                CanReadProperty("PaymentReference", true);
                return _paymentReference;
            }
            set
            {
                CanWriteProperty("PaymentReference", true);
                if (value == null) value = string.Empty;
                if (!_paymentReference.Equals(value))
                {
                    _paymentReference = value;
                    PropertyHasChanged("PaymentReference");
                }
            }
        }

        public int FromPartyID
        {
            get
            {
                CanReadProperty("FromPartyID", true);
                return _fromPartyID;
            }
            set
            {
                CanWriteProperty("FromPartyID", true);
                if (!_fromPartyID.Equals(value))
                {
                    _fromPartyID = value;
                    PropertyHasChanged("FromPartyID");
                }
            }
        }

        public string OrganizationName
        {
            get
            {
                CanReadProperty("OrganizationName", true);
                return _organizationName;
            }
            set
            {
                CanWriteProperty("OrganizationName", true);
                if (value == null) value = string.Empty;
                if (!_organizationName.Equals(value))
                {
                    _organizationName = value;
                    PropertyHasChanged("OrganizationName");
                }
            }
        }

        public int BaseAccountID
        {
            get
            {
                CanReadProperty("BaseAccountID", true);
                return _baseAccountID;
            }
            set
            {
                CanWriteProperty("BaseAccountID", true);
                if (!_baseAccountID.Equals(value))
                {
                    _baseAccountID = value;
                    PropertyHasChanged("BaseAccountID");
                }
            }
        }

        public string PaymentMethodDescription
        {
            get
            {
                CanReadProperty("PaymentMethodDescription", true);
                return _paymentMethodDescription;
            }
            set
            {
                CanWriteProperty("PaymentMethodDescription", true);
                if (value == null) value = string.Empty;
                if (!_paymentMethodDescription.Equals(value))
                {
                    _paymentMethodDescription = value;
                    PropertyHasChanged("PaymentMethodDescription");
                }
            }
        }

        public int DocumentID
        {
            get
            {
                CanReadProperty("DocumentID", true);
                return _documentID;
            }
            set
            {
                CanWriteProperty("DocumentID", true);
                if (!_documentID.Equals(value))
                {
                    _documentID = value;
                    PropertyHasChanged("DocumentID");
                }
            }
        }
        public int DocumentReferenceID
        {
            get
            {
                CanReadProperty("DocumentReferenceID", true);
                return _documentReferenceID;
            }
            set
            {
                CanWriteProperty("DocumentReferenceID", true);
                if (!_documentReferenceID.Equals(value))
                {
                    _documentReferenceID = value;
                    PropertyHasChanged("DocumentReferenceID");
                }
            }
        }
        public int InvoiceNumber
        {
            get
            {
                CanReadProperty("InvoiceNumber", true);
                return _invoiceNumber;
            }
            set
            {
                CanWriteProperty("InvoiceNumber", true);
                if (!_invoiceNumber.Equals(value))
                {
                    _invoiceNumber = value;
                    PropertyHasChanged("InvoiceNumber");
                }
            }
        }

        #endregion

        /// <summary>
        /// CSLA uses this value as the object's identity, so two instances with the same
        /// TransactionDetailID count as the same object.
        /// </summary>
        protected override object GetIdValue()
        {
            return _transactionDetailID;
        }

        #region VALIDATION RULES

        /// <summary>
        /// Hook for rules specific to this type; it adds none at present.
        /// </summary>
        private void AddCustomRules()
        {
        }

        /// <summary>
        /// The rules are keyed by property-name strings, and PropertyHasChanged reruns rules by
        /// that same name. A renamed property must keep its string here in step, or its rules will
        /// stop running on edit.
        /// </summary>
        private void AddCommonRules()
        {
            ValidationRules.AddRule(CommonRules.StringRequired, "GlAccountDescription");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("GlAccountDescription", 255));
            ValidationRules.AddRule(CommonRules.StringRequired, "LocationName");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LocationName", 40));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DocumentTypeDescription", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "DocumentDateString");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PaymentReference", 50));
        }

        /// <summary>
        /// Rules are registered here so that ValidationRules.CheckRules in the constructors and
        /// Fetch has something to evaluate.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        #endregion

        #region AUTHORIZATION RULES

        /// <summary>
        /// No roles are registered, so the CanReadProperty and CanWriteProperty calls in the
        /// properties have no role lists to check against.
        /// </summary>
        protected override void AddAuthorizationRules()
        {

        }

        #endregion

        #region FACTORY METHODS

        /// <summary>
        /// Builds an unsaved child holding only the given ID; nothing is read from the database.
        /// </summary>
        internal static UndepositedReceipt NewUndepositedReceipt(int transactionDetailID)
        {
            return new UndepositedReceipt(transactionDetailID);
        }

        internal static UndepositedReceipt GetUndepositedReceipt(SDC.SafeDataReader dr)
        {
            return new UndepositedReceipt(dr);
        }

        /// <summary>
        /// CheckRules runs once the ID is set, so a new object with empty GlAccountDescription and
        /// LocationName starts with those required rules broken. DocumentDateString passes because
        /// the date starts as today.
        /// </summary>
        private UndepositedReceipt(int transactionDetailID)
        {
            _transactionDetailID = transactionDetailID;
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        /// <summary>
        /// MarkAsChild comes before Fetch, so the object is already a child when MarkOld and
        /// CheckRules run inside Fetch.
        /// </summary>
        private UndepositedReceipt(SDC.SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        /// <summary>
        /// FetchObject fills the fields first. MarkOld then clears the new and dirty state, so a
        /// later save calls Update rather than Insert. CheckRules runs after the data is in place,
        /// so broken rules reflect the loaded values.
        /// </summary>
        private void Fetch(SDC.SafeDataReader dr)
        {
            FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        /// <summary>
        /// The column names here must match what the caller's query returns. A column missing from
        /// the reader makes the matching Get call throw, except for CheckStamp, which is guarded
        /// below.
        /// </summary>
        private void FetchObject(SDC.SafeDataReader dr)
        {
            _transactionDetailID = dr.GetInt32("TransactionDetailID");
            _gLAccountID = dr.GetInt32("GLAccountID");
            _glAccountDescription = dr.GetString("GL_Account_Description");
            _amountDebit = dr.GetDecimal("AmountDebit");
            _locationId = dr.GetInt32("Location_ID");
            _locationName = dr.GetString("Location_Name");
            _documentTypeID = dr.GetInt32("DocumentTypeID");
            _documentTypeDescription = dr.GetString("Document_Type_Description");
            _documentDate = dr.GetSmartDate("DocumentDate", _documentDate.EmptyIsMin);
            _paymentMethodTypeId = dr.GetInt32("Payment_Method_Type_ID");
            _paymentReference = dr.GetString("PaymentReference");
            _fromPartyID = dr.GetInt32("FromPartyID");
            _organizationName = dr.GetString("Organization_Name");
            _baseAccountID = dr.GetInt32("BaseAccountID");
            _paymentMethodDescription = dr.GetString("PaymentMethodDescription");
            _documentID = dr.GetInt32("DocumentID");
            _documentReferenceID = dr.GetInt32("DocumentReferenceID");
            _invoiceNumber = dr.GetInt32("InvoiceNumber");
            _lastModifiedBy = dr.GetString("LastModifiedBy");

            // Copies are taken so the split below reads the original text while it overwrites
            // _paymentReference and _paymentMethodDescription.
            int docTypeID = _documentTypeID;
            string P_Reference = _paymentReference;

            try
            {
                switch (docTypeID)
                {
                    // For document types 8, 14, 23 and 28 the PaymentReference column holds the
                    // method and reference together. For example, "Check (1234)" splits on '('
                    // into "Check " and "1234)", giving description "Check" and reference "1234".
                    // "A (B) (C)" gives "A" and "B", and the later parts are dropped. Text without
                    // '(' such as "Cash" becomes the description and leaves the reference empty.
                    case 8:
                    case 14:
                    case 23:
                    case 28:
                        if (!string.IsNullOrEmpty(P_Reference))
                        {
                            // Reads through the property, which returns the same value as
                            // P_Reference at this point.
                            if (PaymentReference.Contains("("))
                            {
                                char[] separator = { '(' };
                                // RemoveEmptyEntries means text that starts with '(' leaves only
                                // one piece. tmp[1] then throws, the empty catch below swallows
                                // it, and the description keeps the piece that was already
                                // assigned.
                                string[] tmp = P_Reference.Split(separator, System.StringSplitOptions.RemoveEmptyEntries);
                                _paymentMethodDescription = tmp[0].Trim();
                                _paymentReference = tmp[1].Trim().Replace(")", string.Empty);
                            }
                            else
                            {
                                _paymentMethodDescription = P_Reference;
                                _paymentReference = string.Empty;
                            }
                        }
                        break;
                }
            }
            catch
            {
            }
            // A missing CheckStamp column or a database null makes this line throw. The exception
            // is swallowed and the default eight-byte array is kept.
            try
            {
                _CheckStamp = (byte[])dr["CheckStamp"];
            }
            catch
            {
            }
        }

        /// <summary>
        /// Hook for loading child objects; this type loads none.
        /// </summary>
        private void FetchChildren(SDC.SafeDataReader dr)
        {
        }

        /// <summary>
        /// Returns at once if nothing changed. After the insert, MarkOld clears the new and dirty
        /// state, so the next save goes through Update.
        /// </summary>
        internal void Insert(SqlConnection cn)
        {

            if (!IsDirty)
                return;

            ExecuteInsert(cn);

            MarkOld();
            UpdateChildren(cn);
        }

        private void ExecuteInsert(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                // A timeout of 0 makes ADO.NET wait with no limit for the stored procedure to
                // finish.
                cm.CommandTimeout = 0;
                cm.CommandText = "AddUndepositedReceipt";
                AddInsertParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Sends every fetched field except InvoiceNumber, LastModifiedBy and CheckStamp. Optional
        /// values are sent as DBNull when empty or zero.
        /// </summary>
        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@TransactionDetailID", _transactionDetailID);
            cm.Parameters.AddWithValue("@GLAccountID", _gLAccountID);
            cm.Parameters.AddWithValue("@GL_Account_Description", _glAccountDescription);
            cm.Parameters.AddWithValue("@AmountDebit", _amountDebit);
            cm.Parameters.AddWithValue("@Location_ID", _locationId);
            cm.Parameters.AddWithValue("@Location_Name", _locationName);
            cm.Parameters.AddWithValue("@DocumentTypeID", _documentTypeID);

            // An empty description is stored as a database null rather than an empty string. The
            // payment reference below follows the same rule.
            if (_documentTypeDescription.Length > 0)
                cm.Parameters.AddWithValue("@Document_Type_Description", _documentTypeDescription);
            else
                cm.Parameters.AddWithValue("@Document_Type_Description", DBNull.Value);

            cm.Parameters.AddWithValue("@DocumentDate", _documentDate.DBValue);
            cm.Parameters.AddWithValue("@Payment_Method_Type_ID", _paymentMethodTypeId);

            if (_paymentReference.Length > 0)
                cm.Parameters.AddWithValue("@PaymentReference", _paymentReference);
            else
                cm.Parameters.AddWithValue("@PaymentReference", DBNull.Value);

            cm.Parameters.AddWithValue("@FromPartyID", _fromPartyID);
            cm.Parameters.AddWithValue("@Organization_Name", _organizationName);

            // 0 is treated as "no base account", so BaseAccountID 0 is sent as null while 57 is
            // sent as 57.
            if (_baseAccountID != 0)
                cm.Parameters.AddWithValue("@BaseAccountID", _baseAccountID);
            else
                cm.Parameters.AddWithValue("@BaseAccountID", DBNull.Value);

            cm.Parameters.AddWithValue("@PaymentMethodDescription", _paymentMethodDescription);
            cm.Parameters.AddWithValue("@DocumentID", _documentID);
            cm.Parameters.AddWithValue("@DocumentReferenceID", _documentReferenceID);
        }

        /// <summary>
        /// IsDirty is not overridden in this class, so both checks read the same flag. A clean
        /// object skips the command, and a dirty one is sent and then marked old.
        /// </summary>
        internal void Update(SqlConnection cn)
        {
            if (!IsDirty)
                return;

            if (base.IsDirty)
            {
                ExecuteUpdate(cn);
                MarkOld();
            }
            UpdateChildren(cn);
        }

        private void ExecuteUpdate(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateUndepositedReceipt";
                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Only the ID and the deletion flag reach the database on update. Edits to amounts, names
        /// or other fields are not written by this path.
        /// </summary>
        private void AddUpdateParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@TransactionDetailID", _transactionDetailID);
            cm.Parameters.AddWithValue("@IsDeleted", _IsSelectedForDeletion);
        }

        /// <summary>
        /// Hook for saving child objects; this type has none.
        /// </summary>
        private void UpdateChildren(SqlConnection cn)
        {
        }

        /// <summary>
        /// Nothing runs if the object is unchanged or has never been saved, since a new object has
        /// no row to delete. After the delete, MarkNew marks it as unsaved again.
        /// </summary>
        internal void DeleteSelf(SqlConnection cn)
        {
            if (!IsDirty)
                return;

            if (this.IsNew)
                return;

            ExecuteDelete(cn);
            MarkNew();
        }

        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeleteUndepositedReceipt";
                cm.Parameters.AddWithValue("@TransactionDetailID", _transactionDetailID);
                cm.ExecuteNonQuery();
            }
        }
        #endregion
    }
}
