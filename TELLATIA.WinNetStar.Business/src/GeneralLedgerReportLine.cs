/*
 * Represents one line of the general ledger report as an editable CSLA child object that
 * GeneralLedgerReport loads and saves. Lines are built either by NewGeneralLedgerReportLine with a
 * transaction detail ID, or by GetGeneralLedgerReportLine from the current SafeDataReader row,
 * which copies the columns, marks the line old and runs the validation rules. Each guarded setter
 * checks permission, ignores an unchanged value and otherwise calls PropertyHasChanged, which
 * marks the line dirty. The parent then calls Insert, Update or DeleteSelf on a shared open
 * connection, and each returns early when the line has no pending changes. Credit amounts are held
 * with the sign reversed from the database.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// GeneralLedgerReportLine (editable child object).<br/>
    /// A single line of the <see cref="GeneralLedgerReport"/> collection.
    /// </summary>
    [Serializable]
    public class GeneralLedgerReportLine : Csla.BusinessBase<GeneralLedgerReportLine>
    {
        #region Attributes
        /// <summary>
        /// Exposed through IsBlankRecord, whose accessors skip the permission check and whose
        /// setter does not mark the line dirty; the value is read from the row but never sent back
        /// to the database.
        /// </summary>
        private Boolean _isBlankRecord;
        private Int32 _locationId = default(Int32);
        private String _locationName = string.Empty;
        private String _code = string.Empty;
        /// <summary>
        /// A new line starts at today's date. This SmartDate constructor treats an empty date as
        /// DateTime.MinValue.
        /// </summary>
        private Csla.SmartDate _documentDate = new Csla.SmartDate(DateTime.Today);
        private Int32 _documentTypeID = default(Int32);
        private String _documentTypeDescription = string.Empty;
        private Int32 _documentID = default(Int32);
        private Int32 _gLAccountID = default(Int32);
        private String _glAccountDescription = string.Empty;
        private Decimal _amountDebit = default(Decimal);
        /// <summary>
        /// Its sign is the reverse of the database value; FetchObject flips it on load and the
        /// insert and update parameters flip it back.
        /// </summary>
        private Decimal _amountCredit = default(Decimal);
        private String _referencedAccountDescription = string.Empty;
        private String _completeAccountNumber = string.Empty;
        /// <summary>
        /// Balance is written back by Insert and Update, while BeginningBalance and EndingBalance
        /// are only read from the report row.
        /// </summary>
        private Decimal _balance;
        private Decimal _beginningBalance;
        private Decimal _endingBalance;
        private Int32 _transactionDetailID;
        private Int32 _documentReferenceID;

        #endregion

        #region Properties

        public Boolean IsBlankRecord
        {
            get { return this._isBlankRecord; }
            set { this._isBlankRecord = value; }
        }
        public Int32 LocationId
        {
            get
            {
                // With true as the second argument, CanReadProperty throws when the current user
                // may not read the property, so a getter either returns the value or fails.
                CanReadProperty("LocationId", true);
                return _locationId;
            }
            set
            {
                CanWriteProperty("LocationId", true);
                // An equal value returns early, so assigning the same ID again leaves the line
                // clean and raises no change notice.
                if (!_locationId.Equals(value))
                {
                    _locationId = value;
                    PropertyHasChanged("LocationId");
                }
            }
        }

      
        public String LocationName
        {
            get
            {
                CanReadProperty("LocationName", true);
                return _locationName;
            }
            set
            {
                CanWriteProperty("LocationName", true);
                // Null is stored as an empty string, so the Equals call on the field never sees
                // null and the StringRequired rule on LocationName can report the empty value.
                if (value == null) value = string.Empty;
                if (!_locationName.Equals(value))
                {
                    _locationName = value;
                    PropertyHasChanged("LocationName");
                }
            }
        }

        public String CompleteAccountNumber
        {
            get
            {
                CanReadProperty("CompleteAccountNumber", true);
                return _completeAccountNumber;
            }
            set
            {
                CanWriteProperty("CompleteAccountNumber", true);
                if (value == null) value = string.Empty;
                if (!_completeAccountNumber.Equals(value))
                {
                    _completeAccountNumber = value;
                    PropertyHasChanged("CompleteAccountNumber");
                }
            }
        }


        public String Code
        {
            get
            {
                CanReadProperty("Code", true);
                return _code;
            }
            set
            {
                CanWriteProperty("Code", true);
                if (value == null) value = string.Empty;
                if (!_code.Equals(value))
                {
                    _code = value;
                    PropertyHasChanged("Code");
                }
            }
        }


        /// <summary>
        /// Gets the Document Date.
        /// </summary>
        public DateTime DocumentDate
        {
            get
            {
                CanReadProperty("DocumentDate", true);
                // Returns the plain DateTime, so an empty date comes back as DateTime.MinValue
                // here and as an empty string from DocumentDateString.
                return _documentDate.Date;
            }
        }

        /// <summary>
        /// The text form is the only way to change the date, since DocumentDate has no setter.
        /// </summary>
        public String DocumentDateString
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
                    // Assigning Text parses the string into the SmartDate, so DocumentDate
                    // reflects the new value as well.
                    _documentDate.Text = value;
                    PropertyHasChanged("DocumentDateString");
                }
            }
        }

        public Int32 DocumentTypeID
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

        public String DocumentTypeDescription
        {
            get { 
                CanReadProperty("DocumentTypeDescription", true);
                // Rows typed as POS Document are shown as Invoice, but the field keeps the raw
                // text, which the setter compares against and the insert and update procedures
                // receive. Example: a stored POS Document reads back as Invoice, yet assigning
                // Invoice then counts as a change and marks the line dirty.
                if(_documentTypeDescription == "POS Document")
                {
                    return "Invoice";
                }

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

        public Int32 DocumentID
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

        public Int32 DocumentReferenceID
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
        public Int32 GLAccountID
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

        public String GlAccountDescription
        {
            get
            {
                CanReadProperty("GlAccountDescription", true);
                return _glAccountDescription;
            }
            set
            {
                CanWriteProperty("GlAccountDescription", true);
                if (value == null) value = string.Empty;
                if (!_glAccountDescription.Equals(value))
                {
                    _glAccountDescription = value;
                    PropertyHasChanged("GlAccountDescription");
                }
            }
        }

        public Decimal AmountDebit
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

        public Decimal AmountCredit
        {
            get
            {
                CanReadProperty("AmountCredit", true);
                return _amountCredit;
            }
            set
            {
                CanWriteProperty("AmountCredit", true);
                if (!_amountCredit.Equals(value))
                {
                    _amountCredit = value;
                    PropertyHasChanged("AmountCredit");
                }
            }
        }

        public String ReferencedAccountDescription
        {
            get
            {
                CanReadProperty("ReferencedAccountDescription", true);
                return _referencedAccountDescription;
            }
            set
            {
                CanWriteProperty("ReferencedAccountDescription", true);
                if (value == null) value = string.Empty;
                if (!_referencedAccountDescription.Equals(value))
                {
                    _referencedAccountDescription = value;
                    PropertyHasChanged("ReferencedAccountDescription");
                }
            }
        }

        public decimal Balance
        {
            get
            {
                CanReadProperty("Balance", true);
                return _balance;
            }
            set
            {
                CanWriteProperty("Balance", true);
                if (!_balance.Equals(value))
                {
                    _balance = value;
                    PropertyHasChanged("Balance");
                }
            }
        }

        public decimal BeginningBalance
        {
            get
            {
                CanReadProperty("BeginningBalance", true);
                return _beginningBalance;
            }
            set
            {
                CanWriteProperty("BeginningBalance", true);
                if (!_beginningBalance.Equals(value))
                {
                    _beginningBalance = value;
                    PropertyHasChanged("BeginningBalance");
                }
            }
        }

        public decimal EndingBalance
        {
            get
            {
                CanReadProperty("EndingBalance", true);
                return _endingBalance;
            }
            set
            {
                CanWriteProperty("EndingBalance", true);
                if (!_endingBalance.Equals(value))
                {
                    _endingBalance = value;
                    PropertyHasChanged("EndingBalance");
                }
            }
        }

        /// <summary>
        /// Gets the Transaction Detail ID value.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public Int32 TransactionDetailID
        {
            // There is no setter, so the key can change only through the constructors or
            // FetchObject.
            get
            {
                CanReadProperty("TransactionDetailID", true);
                return _transactionDetailID;
            }
        }



        #endregion
        #region Overrides

        /// <summary>
        /// Gets the primary key value for the object
        /// </summary>
        /// <returns>Return the primary key of the object</returns>
        protected override object GetIdValue()
        {
            // CSLA uses this as the line's identity, so lines built with the same transaction
            // detail ID share it.
            return _transactionDetailID;
        }

        #endregion

        #region ValidationRules

        /// <summary>
        /// Adds the custom validation rules.
        /// </summary>
        private void AddCustomRules()
        {
        }

        /// <summary>
        /// Adds the common validation rules.
        /// Attach field specific validation attributes to these rules.
        /// </summary>
        private void AddCommonRules()
        {
            // The rules run when a line is constructed or fetched, and again through
            // PropertyHasChanged for the property just set. A broken rule makes the line invalid
            // but does not stop the setter from storing the value. Example: a 41-character
            // LocationName is stored but breaks the 40-character rule.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "LocationName");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("LocationName", 40));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Code", 3));
            // An empty date has empty Text, so a line with no document date breaks this rule.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "DocumentDateString");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("DocumentTypeDescription", 50));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "GlAccountDescription");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("GlAccountDescription", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("ReferencedAccountDescription", 255));

        }

        /// <summary>
        /// Calls all defined rule method.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // Common rules are registered before custom ones; AddCustomRules adds none.
            AddCommonRules();
            AddCustomRules();
        }

        /// <summary>
        /// Adds the authorization rules.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
            // so nothing since none was defined.
        }
        #endregion

        #region Factory Methods

        /// <summary>
        /// Factory method. Creates a new <see cref="GeneralLedgerReportLine"/> object, which is a child of GeneralLedgerReport.
        /// </summary>
        /// <returns>A reference to the created <see cref="GeneralLedgerReportLine"/> object.</returns>
        internal static GeneralLedgerReportLine NewGeneralLedgerReportLine(Int32 transactionDetailID)
        {
            // Produces an unsaved line with only its key set; the other fields keep their initial
            // values until they are assigned.
            return new GeneralLedgerReportLine(transactionDetailID);
        }

        /// <summary>
        /// Factory method. Loads a <see cref="GeneralLedgerReportLine"/> object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        /// <returns>A reference to the fetched <see cref="GeneralLedgerReportLine"/> object.</returns>
        internal static GeneralLedgerReportLine GetGeneralLedgerReportLine(Csla.Data.SafeDataReader dr)
        {
            return new GeneralLedgerReportLine(dr);
        }
        #endregion
        #region Constructor

        /// <summary>
        /// Used only for new lines; fetched lines go through the reader constructor instead.
        /// </summary>
        private GeneralLedgerReportLine(Int32 transactionDetailID)
        {
            _transactionDetailID = transactionDetailID;
            // The rules run before any other field is set, so a new line starts invalid.
            // LocationName and GlAccountDescription are both empty, so StringRequired fails for
            // each of them.
            ValidationRules.CheckRules();
            // Marks the line as a child, so it is saved through its parent list rather than on its
            // own.
            MarkAsChild();
        }

        #endregion
        #region Data Access

        /// <summary>
        /// Loads a <see cref="GeneralLedgerReportLine"/> object from the given data reader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private GeneralLedgerReportLine(Csla.Data.SafeDataReader dr)
        {
            // Marked as a child before loading, as the other constructor also does.
            MarkAsChild();
            Fetch(dr);
        }

        /// <summary>
        /// Loads a <see cref="GeneralLedgerReportLine"/> object from the current data
        /// reader row.
        /// </summary>
        private void Fetch(Csla.Data.SafeDataReader dr)
        {
            // Load the object itself
            FetchObject(dr);

            // mark old
            MarkOld();

            // check rules
            ValidationRules.CheckRules();

            // Load the child objects
            FetchChildren(dr);
        }

        /// <summary>
        /// Loads the class from the DataReader parameter.
        /// </summary>
        /// <param name="dr">The <see cref="Csla.Data.SafeDataReader "/>
        /// object.</param>
        private void FetchObject(Csla.Data.SafeDataReader dr)
        {
            // Names must match the ReportGeneralLedger result set. SafeDataReader turns null
            // columns into 0, empty strings, false or an empty date instead of throwing.
            _locationId = dr.GetInt32("Location_ID");
            _locationName = dr.GetString("Location_Name");
            _code = dr.GetString("Code");
            // Passing the field's own EmptyIsMin keeps the empty-is-min setting, so a null
            // DocumentDate becomes an empty date whose Date is DateTime.MinValue.
            _documentDate = dr.GetSmartDate("DocumentDate", _documentDate.EmptyIsMin);
            _documentTypeID = dr.GetInt32("DocumentTypeID");
            _documentTypeDescription = dr.GetString("Document_Type_Description");
            _documentID = dr.GetInt32("DocumentID");
            _gLAccountID = dr.GetInt32("GLAccountID");
            _glAccountDescription = dr.GetString("GL_Account_Description");
            // Debits keep the database sign; only the credit is flipped.
            _amountDebit = dr.GetDecimal("AmountDebit");
            _amountCredit = dr.GetDecimal("AmountCredit");
            // Example: a column value of -150.00 is held and shown as 150.00, and a stored 20.00
            // becomes -20.00.
            _amountCredit *= -1;
            _referencedAccountDescription = dr.GetString("Referenced_Account_Description");
            _balance = dr.GetDecimal("Balance");
            _beginningBalance = dr.GetDecimal("BeginningBalance");
            _endingBalance = dr.GetDecimal("EndingBalance");
            _transactionDetailID = dr.GetInt32("TransactionDetailID");
            _documentReferenceID = dr.GetInt32("DocumentReferenceID");
            _completeAccountNumber = dr.GetString("Complete_Account_Number");
            // A null column gives false through SafeDataReader.
            _isBlankRecord = dr.GetBoolean("IsBlankRecord");

        }

        /// <summary>
        /// Loads the child collection.
        /// </summary>
        /// <param name="dr">The DataReader to use for loading child collection.</param>
        private void FetchChildren(Csla.Data.SafeDataReader dr)
        {


        }

        /// <summary>
        /// Inserts a new <see cref="GeneralLedgerReportLine"/> object in the database.
        /// </summary>
        /// <param name="cn">The connection to use.</param>
        internal void Insert(SqlConnection cn)
        {
            // A line with no pending changes is skipped, so saving the list writes only new or
            // edited lines.
            if (!IsDirty) return;
            ExecuteInsert(cn);
            // MarkOld clears IsNew and the dirty flag, so a later save calls Update instead of
            // inserting the row again.
            MarkOld();
            // UpdateChildren saves nothing; it runs after the line's own row is written.
            UpdateChildren(cn);
        }

        /// <summary>
        /// Uses the caller's open connection and leaves it open, because the parent list owns it
        /// and runs its other commands on it.
        /// </summary>
        private void ExecuteInsert(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                // Zero removes the command time limit.
                cm.CommandTimeout = 0;
                cm.CommandText = "AddGeneralLedgerReportLine";
                AddInsertParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// BeginningBalance, EndingBalance, DocumentReferenceID, CompleteAccountNumber and
        /// IsBlankRecord are read by FetchObject but are not passed to the procedure.
        /// </summary>
        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Location_ID", _locationId);
            cm.Parameters.AddWithValue("@Location_Name", _locationName);
            // An empty Code, document type description or referenced account description is sent
            // as database NULL. LocationName and GlAccountDescription are sent as they are, even
            // when empty.
            if (_code.Length > 0)
            {
                cm.Parameters.AddWithValue("@Code", _code);
            }
            else
            {
                cm.Parameters.AddWithValue("@Code", System.DBNull.Value);
            }
            // DBValue gives DBNull for an empty date and the DateTime otherwise.
            cm.Parameters.AddWithValue("@DocumentDate", _documentDate.DBValue);
            cm.Parameters.AddWithValue("@DocumentTypeID", _documentTypeID);
            if (_documentTypeDescription.Length > 0)
            {
                cm.Parameters.AddWithValue("@Document_Type_Description", _documentTypeDescription);
            }
            else
            {
                cm.Parameters.AddWithValue("@Document_Type_Description", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@DocumentID", _documentID);
            cm.Parameters.AddWithValue("@GLAccountID", _gLAccountID);
            cm.Parameters.AddWithValue("@GL_Account_Description", _glAccountDescription);
            cm.Parameters.AddWithValue("@AmountDebit", _amountDebit);
            // Negated back, so the stored credit keeps the sign the fetch reverses.
            cm.Parameters.AddWithValue("@AmountCredit", -_amountCredit);
            if (_referencedAccountDescription.Length > 0)
            {
                cm.Parameters.AddWithValue("@Referenced_Account_Description", _referencedAccountDescription);
            }
            else
            {
                cm.Parameters.AddWithValue("@Referenced_Account_Description", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@Balance", _balance);
            cm.Parameters.AddWithValue("@TransactionDetailID", _transactionDetailID);

        }

        /// <summary>
        /// Updates in the database all changes made to the <see cref="GeneralLedgerReportLine"/> object.
        /// </summary>
        /// <param name="cn">The connection to use.</param>
        internal void Update(SqlConnection cn)
        {
            // With no pending changes, nothing is written, not even children.
            if (!IsDirty) return;

            // base.IsDirty decides whether this line's own row needs the update command.
            if (base.IsDirty)
            {
                ExecuteUpdate(cn);

                // Clears the dirty flag, so the same change is not written twice.
                MarkOld();

            }

            // UpdateChildren saves nothing; it runs after the line's own row is written.
            UpdateChildren(cn);
        }

        private void ExecuteUpdate(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateGeneralLedgerReportLine";
                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Location_ID", _locationId);
            cm.Parameters.AddWithValue("@Location_Name", _locationName);
            if (_code.Length > 0)
            {
                cm.Parameters.AddWithValue("@Code", _code);
            }
            else
            {
                cm.Parameters.AddWithValue("@Code", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@DocumentDate", _documentDate.DBValue);
            cm.Parameters.AddWithValue("@DocumentTypeID", _documentTypeID);
            if (_documentTypeDescription.Length > 0)
            {
                cm.Parameters.AddWithValue("@Document_Type_Description", _documentTypeDescription);
            }
            else
            {
                cm.Parameters.AddWithValue("@Document_Type_Description", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@DocumentID", _documentID);
            cm.Parameters.AddWithValue("@GLAccountID", _gLAccountID);
            cm.Parameters.AddWithValue("@GL_Account_Description", _glAccountDescription);
            cm.Parameters.AddWithValue("@AmountDebit", _amountDebit);
            // Example: a held credit of 150.00 is sent as -150.00, the value FetchObject
            // originally read.
            cm.Parameters.AddWithValue("@AmountCredit", -_amountCredit);
            if (_referencedAccountDescription.Length > 0)
            {
                cm.Parameters.AddWithValue("@Referenced_Account_Description", _referencedAccountDescription);
            }
            else
            {
                cm.Parameters.AddWithValue("@Referenced_Account_Description", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@Balance", _balance);
            cm.Parameters.AddWithValue("@TransactionDetailID", _transactionDetailID);

        }

        /// <summary>
        /// Updates all changes to the child objects in the database.
        /// </summary>
        /// <param name="cn">The connection to use.</param>
        private void UpdateChildren(SqlConnection cn)
        {


        }

        /// <summary>
        /// Self deletes the <see cref="GeneralLedgerReportLine"/> object from database.
        /// </summary>
        /// <param name="cn">The connection to use.</param>
        internal void DeleteSelf(SqlConnection cn)
        {
            // Returns without deleting when the line reports no pending changes.
            if (!IsDirty) return;

            // if we're new then don't update the database
            if (base.IsNew) return;

            ExecuteDelete(cn);
            // MarkNew flags the line as new and dirty, so saving it again would go through Insert
            // rather than Update.
            MarkNew();
        }

        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeleteGeneralLedgerReportLine";
                // Only the key is sent, so the procedure identifies the row by it alone.
                cm.Parameters.AddWithValue("@TransactionDetailID", _transactionDetailID);
                cm.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
