/*
 * Edits a payroll payment as one unit made of three child objects: a Document header, a
 * PayrollPayment with its detail lines, and a ledger Transaction. Fetching loads the document
 * first and then loads the payment and the transaction by that document's ID. PostTransaction
 * mirrors each payroll line into a ledger line and links the two through a shared surrogate key.
 * Save runs UpdateChildren inside one SQL transaction. It writes the document first so its ID
 * reaches the other parts, then the payment and its lines, then copies each line's database ID
 * onto its ledger line, and writes the transaction last.
 */
using System;
using Csla;
using Csla.Data;
using System.Data.SqlClient;
using System.Data;
using System.Security.Permissions;
using System.ComponentModel;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// PayrollPaymentDocument (editable root object).
    /// </summary>
    [Serializable]
    public class PayrollPaymentDocument : BusinessBase<PayrollPaymentDocument>, IMasterDocument
    {
        #region Properties
        /// <summary>
        /// Each part starts as a new, empty object, so a created document has all three parts; a
        /// fetch replaces whichever parts it finds rows for.
        /// </summary>
        private Transaction _transaction = Transaction.NewTransaction();
        private PayrollPayment _payrollPayment = PayrollPayment.NewPayrollPayment();
        private Document _document = Document.NewDocument();
        private bool _isTemplate = false;
        #endregion

        #region Public Properties
        /// <summary>
        /// Stored on the document header, not on the root object.
        /// </summary>
        public int LocationID
        {
            get { return _document.LocationId; }
            set { _document.LocationId = value; }
        }
        public bool IsTemplate
        {
            get { return _isTemplate; }
            set { _isTemplate = value; }
        }
        public int DocumentID
        {
            get
            {
                return _document.ID;
            }
        }
        /// <summary>
        /// True when either side does not net to zero. For example, payroll lines with a debit of
        /// 50.00 and a credit of 30.00 give a PayrollPaymentBalance of -20, so the document is out
        /// of balance.
        /// </summary>
        public bool OutOfBalance
        {
            get
            {
                if (PayrollPaymentBalance != 0 || TransBalance != 0)
                    return true;
                return false;
            }
        }
        /// <summary>
        /// Returns credits minus debits. Each amount is rounded to two decimals before it is added,
        /// so digits below a cent cannot make the balance nonzero. For example, a line with a debit
        /// of 10.001 and a credit of 10.00 counts as 10.00 against 10.00 and gives a balance of 0.
        /// </summary>
        public decimal PayrollPaymentBalance
        {
            get
            {
                decimal balance = 0;

                foreach (PayrollPaymentDetail ppd in _payrollPayment.PayrollPaymentDetails)
                {
                    //BUG:Round Down-Round Up Fix
                    balance -= (decimal)System.Data.SqlTypes.SqlDecimal.Round(ppd.Debit, 2);
                    balance += (decimal)System.Data.SqlTypes.SqlDecimal.Round(ppd.Credit, 2);
                }

                return balance;
            }
        }
        /// <summary>
        /// Sum of raw debits, without the rounding that PayrollPaymentBalance applies.
        /// </summary>
        public decimal PayrollPaymentDebit
        {
            get
            {
                decimal debit = 0;

                foreach (PayrollPaymentDetail ppd in _payrollPayment.PayrollPaymentDetails)
                {
                    debit += ppd.Debit;
                }

                return debit;
            }
        }
        /// <summary>
        /// Credits minus debits of the ledger lines, with no rounding.
        /// </summary>
        public decimal TransBalance
        {
            get
            {
                decimal balance = 0;

                foreach (TransactionDetail ttd in _transaction.Details)
                {
                    balance -= ttd.AmountDebit;
                    balance += ttd.AmountCredit;
                }

                return balance;
            }
        }

        public void PostTransaction(int CompanyID)
        {
            // Posting uses the document's own date, and the ledger's DocumentDate takes that same
            // value through PostedDate.
            _document.PostedDate = _document.Date;
            _payrollPayment.PostedDate = _document.PostedDate;
            _payrollPayment.DocumentDate = _document.Date;

            _transaction.IsPosted = true;
            _transaction.PostedDate = _document.PostedDate;
            _transaction.DocumentDate = _document.PostedDate;

            // Surrogate keys are renumbered from 1 in detail order each time this runs. Each
            // payroll line and the ledger line chosen for it end up sharing the key.
            int nextSurrogateKey = 1;

            // An existing ledger line is matched first by the saved line's database ID, then by
            // surrogate key. Only when neither matches is a new ledger line
            // added, so posting again updates lines and does not duplicate them.
            foreach (PayrollPaymentDetail ppd in _payrollPayment.PayrollPaymentDetails)
            {
                TransactionDetail ttd = null;

                if (ppd.DatabaseID > 0)
                    ttd = _transaction.Details.FindDetailByDocumentLineID(ppd.DatabaseID);

                if (ttd == null && ppd.SurrogateKey > 0)
                    ttd = _transaction.Details.FindDetailBySurrogateKey(ppd.SurrogateKey);

                if (ttd == null)
                    ttd = _transaction.Details.AddNew();
                // Ledger lines that match no payroll line are not removed here;
                // RemoveTransactionDetail removes them one at a time.
                ttd.GLAccountID = ppd.GLAccountID;

                // The key is reassigned after matching, so a line found by its old key takes its
                // new position number. For example, the third payroll line gets key 3 on both
                // sides.
                ppd.SurrogateKey = nextSurrogateKey;
                ttd.SurrogateKey = ppd.SurrogateKey;
                nextSurrogateKey++;

                ttd.GlAccountDescription = ppd.GLAccountDesc;
                ttd.AmountDebit = ppd.Debit;
                ttd.AmountCredit = ppd.Credit;
                ttd.PostedDate = _payrollPayment.PostedDate;
                // Payroll ledger lines carry no quantity and always reference an employee.
                ttd.Quantity = 0;
                ttd.ReferencedAccountId = ppd.ReferenceID;
                ttd.ReferencedAccountDescription = ppd.ReferenceDesc;
                ttd.ReferenceType = Transaction.ReferenceType.eEmployee;
            }
        }
        public void RemoveTransactionDetail(PayrollPaymentDetail ppd)
        {
            // Removes only the first ledger line whose DocumentLineID equals the payroll line's
            // database ID, then stops. The loop exits right after Remove, before the enumerator
            // advances. An unsaved line is matched by its surrogate key instead.
            foreach (TransactionDetail ttd in _transaction.Details)
            {
                // A saved payroll line matches on its database ID only. An unsaved line matches on
                // its surrogate key, and only when that key is above zero. For example, DatabaseID
                // 12 matches the ledger line whose DocumentLineID is 12, and a line with
                // DatabaseID 0 and key 3 matches the ledger line whose key is 3. A line with both
                // values at zero matches nothing.
                if (ppd.DatabaseID > 0 ? ppd.DatabaseID == ttd.DocumentLineID
                    : ppd.SurrogateKey > 0 && ppd.SurrogateKey == ttd.SurrogateKey)
                {
                    _transaction.Details.Remove(ttd);
                    break;
                }
            }
        }

        #region SessionRefID
        /// <summary>
        /// Static, so every instance in the process shares one value; NewPayrollPaymentDocument
        /// resets it to 0.
        /// </summary>
        private static int SessionRefID = 0;
        public void ResetSessionRefID()
        {
            SessionRefID = 0;
        }
        #endregion

        #endregion

        #region Common Properties

        /// <summary>
        /// True when any of the three parts is read-only.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return _document.ReadOnly || _transaction.ReadOnly || _payrollPayment.ReadOnly;
            }
        }

        #region Public Properties

        /// <summary>
        /// CanReadProperty with true throws if the user may not read the property. The root's ID is
        /// the document header's ID.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public int Id
        {
            get
            {
                CanReadProperty("Id", true);
                return _document.ID;
                
            }
        }
        /// <summary>
        /// Lists the root's own rule descriptions one per line, then appends the document, payment
        /// and transaction BrokenRules texts as they are.
        /// </summary>
        public string BrokenRules
        {
            get
            {
                System.Text.StringBuilder descriptions = new System.Text.StringBuilder();

                foreach (Csla.Validation.BrokenRule rule in BrokenRulesCollection)
                {
                    descriptions.Append(rule.Description + System.Environment.NewLine);
                }
                descriptions.Append(_document.BrokenRules);
                descriptions.Append(_payrollPayment.BrokenRules);
                descriptions.Append(_transaction.BrokenRules);
                return descriptions.ToString();
            }
        }

        public Document Document
        {
            get
            {
               
                CanReadProperty("Document", true);
                return _document;
            }
        }

        public Transaction Transaction
        {
            get
            {
               
                CanReadProperty("Transaction", true);
                return _transaction;
            }
        }

        public PayrollPayment PayrollPayment
        {
            get
            {
                CanReadProperty("PayrollPayment", true);
                return _payrollPayment;
            }
        }

        #endregion

        #region Overridden BusinessBase methods

        /// <summary>
        /// Valid only when the root and all three parts are valid; the root itself adds no rules.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                return base.IsValid
                && _transaction.IsValid && _payrollPayment.IsValid && _document.IsValid;
            }
        }

        /// <summary>
        /// Any dirty part makes the whole document dirty, so Save writes even when only a ledger
        /// line changed.
        /// </summary>
        public override bool IsDirty
        {
            get
            {
            
                return base.IsDirty || _transaction.IsDirty || _payrollPayment.IsDirty || _document.IsDirty;
            }
        }
        /// <summary>
        /// Leaves out the transaction and the root's own state, so changes made only by posting do
        /// not count here.
        /// </summary>
        public bool IsTemplateDirty
        {
            get
            {
                return _payrollPayment.IsDirty || _document.IsDirty;
            }
        }

        #endregion

        #region Common Methods

        /// <summary>
        /// The root takes the document header's ID as its identity.
        /// </summary>
        protected override object GetIdValue()
        {
            return _document.ID;
        }

        #endregion

        #region Validation Rules

        private void AddCustomRules()
        {
        }
         

        private void AddCommonRules()
        {
        }

        /// <summary>
        /// Both rule methods are empty, so validity comes only from the child objects.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();

            AddCustomRules();
        }

        #region Authorization Rules

        /// <summary>
        /// Every Can method returns true, so the security checks in GetPayrollPaymentDocument and
        /// Save always pass.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }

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

        #endregion

        #endregion
        #endregion

        #region Factory Methods

        private PayrollPaymentDocument()
        { /* require use of factory methods */ }

        /// <summary>
        /// DataPortal_Create is empty and runs locally, so the new object's parts are the empty
        /// ones from the field initializers. The shared SessionRefID is then reset to 0.
        /// </summary>
        public static PayrollPaymentDocument NewPayrollPaymentDocument()
        {
            PayrollPaymentDocument ppd = DataPortal.Create<PayrollPaymentDocument>(new Criteria(0));
            ppd.ResetSessionRefID();
            return ppd;
        }

        /// <summary>
        /// The ID is a document ID. ExecuteFetch later replaces it with the ID of the document
        /// actually loaded.
        /// </summary>
        public static PayrollPaymentDocument GetPayrollPaymentDocument(int documentid)
        {
            if (!PayrollPaymentDocument.CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a PayrollPaymentDocument");

            return DataPortal.Fetch<PayrollPaymentDocument>(new Criteria(documentid));
        }


        /// <summary>
        /// The steps run in order. IsTemplate is copied onto the document, the document is marked
        /// changed if any part is dirty, and the posted date is set to the document date. The
        /// authorization checks follow, and then base.Save runs DataPortal_Insert or
        /// DataPortal_Update. As with CSLA saves in general, callers should use the object that is
        /// returned.
        /// </summary>
        public override PayrollPaymentDocument Save()
        {
            _document.isTemplate = IsTemplate;
            if (this.IsDirty)
            {
                _document.DocumentHasChanged();
            }
            _document.PostedDate = _document.Date;

            if (base.IsDeleted && !PayrollPaymentDocument.CanDeleteObject())
                throw new System.Security.SecurityException("User not authorized to remove a PayrollPaymentDocument");

            if (base.IsNew && !PayrollPaymentDocument.CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a PayrollPaymentDocument");

            if (!PayrollPaymentDocument.CanEditObject())
                throw new System.Security.SecurityException("User not authorized to update a PayrollPaymentDocument");

            return base.Save();

        }

        #endregion

        #region Data Access

        /// <summary>
        /// Adds nothing; the field initializers already create the three empty parts.
        /// </summary>
        [RunLocal()]
        private void DataPortal_Create(Criteria criteria)
        {
        }
 

        /// <summary>
        /// The using block closes the connection whether or not the fetch throws; the catch only
        /// rethrows.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                try
                {
                    ExecuteFetch(cn, criteria);
                }
                catch
                {
                    throw;
                }
               
            }
        }


        /// <summary>
        /// The document must load first because the other two queries are keyed by its ID. If
        /// GetDocument returned no row, the document keeps its initial empty object, and that
        /// object's ID is used for the other two queries.
        /// </summary>
        private void ExecuteFetch(SqlConnection cn, Criteria criteria)
        {
            FetchDocument(cn, criteria);
            if (_document == null)
                return;

            criteria.DocumentID = _document.ID;
            
            FetchPayrollPayment(cn, criteria);
            FetchTransaction(cn, criteria);
        }

        /// <summary>
        /// Uses only the first row. With no row, the initial new Document stays in place.
        /// </summary>
        private void FetchDocument(SqlConnection cn, Criteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "GetDocument";
                cm.Parameters.AddWithValue("@DocumentID", criteria.DocumentID);
                

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    if (dr.Read())
                    {
                        _document = Document.GetDocument(dr);
                    }  
                 }
            }
        }

        /// <summary>
        /// Uses only the first row; with no row, the initial new Transaction stays in place.
        /// </summary>
        private void FetchTransaction(SqlConnection cn, Criteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "GetTransactionByDocID";
                cm.Parameters.AddWithValue("@DocumentID", criteria.DocumentID);
                
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    if (dr.Read())
                    {
                        _transaction = Transaction.GetTransaction(dr, true);
                    }
                }
            }
        }

        /// <summary>
        /// The header comes from the first result set and the detail lines from the next.
        /// LoadChildren runs even when there is no header row, so any lines are then added to the
        /// initial new PayrollPayment.
        /// </summary>
        private void FetchPayrollPayment(SqlConnection cn, Criteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "GetPayrollPaymentbyDoc";
                cm.Parameters.AddWithValue("@DocumentID", criteria.DocumentID);
                
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    if (dr.Read())
                    {
                        _payrollPayment = PayrollPayment.GetPayrollPayment(dr);
                    }
                    LoadChildren(dr);
                }
            }
        }

        /// <summary>
        /// NextResult moves past the header result set. Each row after that becomes one detail
        /// line, appended to the existing details.
        /// </summary>
        private void LoadChildren(SafeDataReader dr)
        {
            dr.NextResult();
            while (dr.Read())
            {
                _payrollPayment.PayrollPaymentDetails.Add(PayrollPaymentDetail.GetPayrollPaymentDetail(dr));
            }
        }

        #region DataPortal_Insert

        /// <summary>
        /// Insert a new payroll payment document in the database.
        /// </summary>
        protected override void DataPortal_Insert()
        {
            // All three parts are written on one connection inside one SQL transaction. Any
            // exception rolls everything back and is rethrown.
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                SqlTransaction tr = cn.BeginTransaction();
                try
                { 
                    UpdateChildren(tr);
                    tr.Commit();
                }
                catch
                {
                    tr.Rollback();
                    throw;
                }
            }
        }



        #endregion

        #region DataPortal_Update

        /// <summary>
        /// Same as an insert; UpdateChildren decides for each part whether to insert or update,
        /// using that part's IsNew.
        /// </summary>
        protected override void DataPortal_Update()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                SqlTransaction tr = cn.BeginTransaction();
                try
                { 
                    UpdateChildren(tr);
                    tr.Commit();
                }
                catch
                {
                    tr.Rollback();
                    throw;
                }
            }
        }
        #endregion

        /// <summary>
        /// The order matters. The document is written first so its ID exists, and the payment is
        /// given that ID before it is written. The detail lines are saved with the payment as their
        /// parent, and the transaction is saved last, after the ledger lines have received their
        /// lines' database IDs.
        /// </summary>
        private void UpdateChildren(SqlTransaction tr)
        {
            if (_document.IsNew)
            {
                _document.Insert(tr, this);
            }
            else
            {
                _document.Update(tr, this);
            }

            _payrollPayment.DocumentID = _document.ID;
            if (_payrollPayment.IsNew)
            {
                // The document itself is passed as the parent when the document and the
                // transaction are saved, while the payment is given null.
                _payrollPayment.Insert(tr,null);
            }
            else
            {
                _payrollPayment.Update(tr,null);
            }

            _transaction.DocumentID = _document.ID;
            _payrollPayment.PayrollPaymentDetails.Update(tr, _payrollPayment);
            // Copies each payroll line's database ID to the ledger line with the same surrogate
            // key. This runs after PayrollPaymentDetails.Update, so lines inserted in this save
            // pass on the ID just assigned.
            foreach (PayrollPaymentDetail ppd in _payrollPayment.PayrollPaymentDetails)
            {
                foreach (TransactionDetail ttd in _transaction.Details)
                {
                    // For example, a payroll line with key 2 that was inserted in this save and
                    // given database ID 57 sets DocumentLineID to 57 on the ledger line with key
                    // 2. If no ledger line shares the key, nothing is copied.
                    if(ppd.SurrogateKey == ttd.SurrogateKey)
                    {
                        ttd.DocumentLineID = ppd.DatabaseID;
                        break;
                    }
                }
            }

            if (_transaction.IsNew)
                _transaction.Insert(tr, this);
            else
                _transaction.Update(tr, this);
        }

        #region DataPortal_Delete

        private void DataPortal_Delete(Criteria criteria)
        {
        }

     

        #endregion
        #endregion

        #region Private Class Criteria

        /// <summary>
        /// Serializable so it can cross the data portal; it carries only a document ID.
        /// </summary>
        [Serializable]
        private class Criteria
        {
            public int DocumentID;
            public Criteria(int documentid)
            {
                this.DocumentID = documentid;
            }
        }
        #endregion
    }
}
