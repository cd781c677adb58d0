/*
 * Combines a document header, a deposit and its accounting transaction into one editable object
 * that is loaded, validated and saved as a unit. PostTransaction rebuilds the transaction lines
 * from the deposit. It keeps a line marked -1 for the document balance on the deposit account and
 * an optional line marked -2 for cash back. It adds one line per deposit detail, paired to that
 * detail by a surrogate key. Save stamps the document type and posted dates and registers applied
 * documents before the framework routes to insert or update. UpdateChildren then writes document,
 * deposit and transaction in that order inside one SQL transaction, copying saved deposit line IDs
 * onto the paired transaction lines.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using System.Text;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Serializable so the CSLA data portal can move the whole graph, owned objects included,
    /// between client and server.
    /// </summary>
    [Serializable()]
    public class DepositDocument : BusinessBase<DepositDocument>, IMasterDocument
    {
        #region Business Properties

        /// <summary>
        /// Each owned object starts as a new, empty instance; fetch replaces it only when its
        /// stored procedure returns a row.
        /// </summary>
        private Transaction _transaction = Transaction.NewTransaction();
        private Deposit _deposit = Deposit.NewDeposit();
        private Document _document = Document.NewDocument();
        /// <summary>
        /// When true, fetch skips the transaction, PostTransaction does nothing and UpdateChildren
        /// leaves the transaction unwritten.
        /// </summary>
        private bool _isTemplate = false;
        /// <summary>
        /// Static, so one counter is shared by every DepositDocument in the process, and resetting
        /// it from any instance resets it for all.
        /// </summary>
        private static int SessionRefID = 0;

        #endregion

        #region Public Properties

        /// <summary>
        /// The location lives on the document header; this property only forwards to it.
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

        #endregion

        #region Set and Get Ids

        public int DocumentID { get { return _document.ID; } }

        /// <summary>
        /// True for any nonzero TransBalance, whether credits exceed debits or the reverse.
        /// </summary>
        public bool OutOfBalance
        {
            get
            {
                if (TransBalance != 0)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Credits minus debits over the transaction lines as they currently stand; e.g. a 100
        /// debit against credits of 60 and 40 gives 0, and with the 40 credit missing it gives -40.
        /// </summary>
        public decimal TransBalance
        {
            get
            {
                decimal balance;

                balance = 0;

                foreach (TransactionDetail child in _transaction.Details)
                {
                    balance -= child.AmountDebit;
                    balance += child.AmountCredit;
                }

                return balance;
            }
        }

        #endregion

        #region Post Transaction

        /// <summary>
        /// Post a transaction from master document level
        /// </summary>
        public void PostTransaction()
        {
            // Templates get no postings, so the whole rebuild is skipped for them.
            if (!IsTemplate)
            {
                _transaction.IsPosted = true;
                // The posted date comes from the document date and is copied to the transaction's
                // posted and document dates, so all of them agree.
                _document.PostedDate = _document.Date;
                _transaction.PostedDate = _document.PostedDate;
                _transaction.DocumentDate = _document.PostedDate;

                // Looks for the existing balance line by its -1 marker so reposting updates that
                // line instead of adding a second one.
                TransactionDetail debitDetail = null;

                foreach (TransactionDetail detail in _transaction.Details)
                {
                    if (detail.DocumentLineID == -1)
                    {
                        debitDetail = detail;
                        break;
                    }
                }

                //create the debit detail if it's not found
                if (debitDetail == null)
                    debitDetail = _transaction.Details.AddNew();

                // The balance line goes to the deposit account: a zero or positive balance is a
                // debit, a negative one a credit of its absolute value, e.g. a balance of -25
                // gives credit 25 and debit 0.
                debitDetail.GLAccountID = _deposit.AcctID;
                debitDetail.GlAccountDescription = _deposit.AcctDesc;
                if (_document.Balance >= 0)
                {
                    //debit
                    debitDetail.AmountDebit = _document.Balance;
                    debitDetail.AmountCredit = 0;

                }
                else
                {
                    //credit
                    debitDetail.AmountCredit = _document.Balance * -1;
                    debitDetail.AmountDebit = 0;
                }

                //flag it in the detail so we can quickly find it to update or delete
                debitDetail.DocumentLineID = -1;
                // Surrogate keys 1 and 2 are reserved for the balance and cash-back lines, which
                // is why deposit lines are numbered from 3 below.
                debitDetail.SurrogateKey = 1;

                // i keeps the index where the loop broke, so RemoveAt below drops exactly the
                // cash-back line.
                TransactionDetail cashBackDetail = null;
                int i = 0;
                for (i = 0; i < _transaction.Details.Count; i++)
                {
                    if (_transaction.Details[i].DocumentLineID == -2)
                    {
                        cashBackDetail = _transaction.Details[i];
                        break;
                    }
                }

                //delete the cash back if no cash back
                if (cashBackDetail != null && _deposit.CashBack == 0)
                {
                    _transaction.Details.RemoveAt(i);
                    cashBackDetail = null;
                }
                else if (cashBackDetail == null && _deposit.CashBack > 0)
                {
                    //create the cash back detail if it's not found
                    cashBackDetail = _transaction.Details.AddNew();                    
                }

                // A cash-back line is created only for positive cash back and removed when cash
                // back is 0; a negative amount updates an existing line but never adds one.
                if (cashBackDetail != null)
                {
                    cashBackDetail.GLAccountID = _deposit.CashAcctID;
                    cashBackDetail.GlAccountDescription = _deposit.CashAcctDesc;

                    // Same sign rule as the balance line, on the cash account: e.g. cash back 50
                    // becomes a debit of 50, and -50 becomes a credit of 50.
                    if (_deposit.CashBack >= 0)
                    {
                        //debit
                        cashBackDetail.AmountDebit = _deposit.CashBack;
                        cashBackDetail.AmountCredit = 0;

                    }
                    else
                    {
                        //credit
                        cashBackDetail.AmountCredit = _deposit.CashBack * -1;
                        cashBackDetail.AmountDebit = 0;
                    }

                    cashBackDetail.DocumentLineID = -2;
                    cashBackDetail.SurrogateKey = 2;
                }

                // Deposit lines are numbered in list order from 3 on every posting, e.g. three
                // lines get keys 3, 4 and 5.
                int surrogateKey = 3;

                //create the credits by the details           
                foreach (DepositDetail depositDetail in _deposit.Details)
                {

                    TransactionDetail creditDetail = null;

                    // A saved deposit line is matched by its ID, which UpdateChildren copied into
                    // the transaction line's DocumentLineID. An unsaved line is matched by the
                    // surrogate key from the previous posting. If neither finds a line, a new one
                    // is added.
                    if (depositDetail.ID > 0)
                    {
                        creditDetail = _transaction.Details.FindDetailByDocumentLineID(depositDetail.ID);
                    }
                    else if (depositDetail.SurrogateKey > 0)
                    {
                        creditDetail = _transaction.Details.FindDetailBySurrogateKey(depositDetail.SurrogateKey);
                    }

                    if (creditDetail == null)
                        creditDetail = _transaction.Details.AddNew();

                    creditDetail.GLAccountID = depositDetail.GLAcctID;
                    creditDetail.GlAccountDescription = depositDetail.GLAcctDesc;
                    // Deposit lines post opposite to the balance line: a positive amount is a
                    // credit, a negative one a debit of its absolute value, so a balanced deposit
                    // nets to zero in TransBalance.
                    if (depositDetail.Amount >= 0)
                    {
                        //credit                        
                        creditDetail.AmountCredit = depositDetail.Amount;
                        creditDetail.AmountDebit = 0;
                    }
                    else
                    {
                        //debit                        
                        creditDetail.AmountDebit = depositDetail.Amount * -1;
                        creditDetail.AmountCredit = 0;
                    }

                    //set surrogate keys
                    depositDetail.SurrogateKey = surrogateKey;
                    // Both sides carry the same key so UpdateChildren can pair them once the
                    // deposit has been written.
                    creditDetail.SurrogateKey = depositDetail.SurrogateKey;
                    surrogateKey += 1;

                    //update the references
                    creditDetail.ReferencedAccountId = depositDetail.ReferenceID;
                    creditDetail.ReferencedAccountDescription = depositDetail.ReferenceDesc;
                    creditDetail.ReferenceType = depositDetail.ReferenceType;

                }
            }
        }

        #endregion

        #region Session Ref 

        /// <summary>
        /// Reset the session reference ID
        /// </summary>
        /// <remarks>
        /// <para>
        /// The session ref ID is used to create a unique id for ref labels.
        /// </para>
        /// </remarks>
        public void ResetSessionRefID()
        {
            // Clears the static counter for every instance, not only this one.
            SessionRefID = 0;
        }

        #endregion

        #region Revertable support

        /// <summary>
        /// Marks Id as the primary key and not an identity column for data-bound components.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public int Id
        {
            get
            {
                // Passing true makes CanReadProperty throw instead of returning false when reading
                // is not allowed.
                CanReadProperty("Id", true);
                return _document.ID;
            }
        }

        public bool ReadOnly
        {
            get
            {
                // Only the document and transaction are consulted; the deposit's state doesn't
                // affect this.
                return _document.ReadOnly || _transaction.ReadOnly;
            }
        }
        #endregion

        #region Broken Rules Reporting

        public string BrokenRules
        {
            get
            {
                // Own rule descriptions come first, one per line, followed by each owned object's
                // BrokenRules text appended exactly as returned.
                StringBuilder str = new StringBuilder();

                foreach (var item in this.BrokenRulesCollection)
                    str.Append(item.Description + System.Environment.NewLine);

                str.Append(_document.BrokenRules);
                str.Append(_deposit.BrokenRules);
                str.Append(_transaction.BrokenRules);

                return str.ToString();
            }
        }

        #endregion

        #region SubObjects Exposure

        /// <summary>
        /// Exposes the owned objects themselves, so callers edit them in place rather than copies.
        /// </summary>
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

        public Deposit Deposit
        {
            get
            {
                CanReadProperty("Deposit", true);
                return _deposit;
            }
        }

        #endregion

        #region IsValid and IsDirty 

        /// <summary>
        /// A broken rule in any owned object makes the whole document invalid.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                return base.IsValid && _transaction.IsValid && _document.IsValid && _deposit.IsValid;
            }
        }

        /// <summary>
        /// A pending change in any owned object makes the whole document dirty.
        /// </summary>
        public override bool IsDirty
        {
            get
            {
                return base.IsDirty || _transaction.IsDirty || _document.IsDirty || _deposit.IsDirty;
            }
        }
        #endregion

        #region Object ID

        /// <summary>
        /// The object's identity is its document ID.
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

        // validation rules common to insert and update
        private void AddCommonRules()
        {
            // owned objects don't require validation rules
        }

        /// <summary>
        /// Both rule sets are empty; validity comes from the overridden IsValid over the owned
        /// objects.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        #endregion

        #region Authorization Rules

        protected override void AddAuthorizationRules()
        {
        }

        /// <summary>
        /// Each permission check returns true unconditionally.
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

        #endregion

        #region Factory Methods

        /// <summary>
        /// Private so instances come only from the factory methods and the data portal.
        /// </summary>
        private DepositDocument()
        { }

        /// <summary>
        /// Factory method. Creates a deposit MasterDocument product.
        /// </summary>
        public static DepositDocument NewDepositDocument()
        {
            if (!CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a MasterDocument");
            // DataPortal_Create leaves the field-initialized new children in place, so the result
            // is an empty document, deposit and transaction.
            DepositDocument obj = DataPortal.Create<DepositDocument>(new Criteria());
            // Resets the static counter shared by all instances.
            obj.ResetSessionRefID();
            return obj;
        }

        /// <summary>
        /// Factory method. Loads a <see cref="DepositDocument"/> object, based on given parameters.
        /// </summary>
        /// <param name="id">The DepositDocument Id</param>
        /// <returns>A reference to the fetched <see cref="DepositDocument"/> object.</returns>
        public static DepositDocument GetDepositDocument(int id)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a DepositDocument");

            // The fetch loads the document, then the deposit and, unless it is a template, the
            // transaction by this ID.
            return DataPortal.Fetch<DepositDocument>(new Criteria(id));
        }

        #endregion        

        #region Save Override

        /// <summary>
        /// New documents (ID 0 or below) get type ID 6. Every transaction line is stamped with the
        /// transaction's posted date. Each deposit line with a nonzero FromDocumentID registers its
        /// source document and CheckStamp on the document header, so links are kept per document,
        /// not per transaction line. The base Save then dispatches to DataPortal_Insert or
        /// DataPortal_Update.
        /// </summary>
        public override DepositDocument Save()
        {
            //get the document type for deposit
            if (_document.ID <= 0)
                _document.TypeID = 6;

            //need to ensure the posted dates match throughout the transaction and deposit objects
            foreach (TransactionDetail detail in _transaction.Details)
                detail.PostedDate = _transaction.PostedDate;            

            //Associate Document
            //I decided not to put the associate document method into the transaction option
            //and create a new option in the document class particularly for the deposit document.
            //The reason is there is no data specified for which line item is applied to the applied
            //document/check. This allows the User to create individual object such as Vendor Credits
            //or A/P Checks and apply it to a deposit. 
            //I guess you can argue that the Credits or Checks dont have a TransactionID as of yet, so
            //it can't associate each line item of the Transaction the the applied TransactionID.
            foreach (DepositDetail detail in _deposit.Details)
                if (detail.FromDocumentID != 0)
                    _document.AssociateDocument(detail.FromDocumentID, detail.CheckStamp);

            // These checks run after the type, dates and associations were set, so a throw here
            // leaves those changes on the objects in memory.
            if (IsDeleted && !CanDeleteObject())
                throw new System.Security.SecurityException("User not authorized to remove a DepositDocument");
            if (IsNew && !CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a DepositDocument");
            if (!CanEditObject())
                throw new System.Security.SecurityException("User not authorized to update a DepositDocument");

            //call the base class
            return base.Save();
        }

        #endregion

        #region Data Access

        // called to create a new object
        [RunLocal]
        private void DataPortal_Create(Criteria criteria)
        {
        }

        // called to load an existing object
        private void DataPortal_Fetch(Criteria criteria)
        {
            // All three reads share one SQL transaction, committed on success and rolled back
            // before rethrowing on any error.
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlTransaction tr = cn.BeginTransaction())
                {
                    try
                    {
                        ExecuteFetch(tr, criteria);
                        tr.Commit();
                    }
                    catch
                    {
                        tr.Rollback();
                        throw;
                    }
                }
            }
        }

        // loads all of the data 
        private void ExecuteFetch(SqlTransaction tr, Criteria criteria)
        {
            // If no document row is found, _document keeps its field default and the reads below
            // use that default's ID.
            FetchDocument(tr, criteria);

            if (_document == null)
                return;

            // Child lookups use the loaded document's ID rather than the requested one.
            criteria.Id = _document.ID;

            FetchDeposit(tr, criteria);

            // The transaction is loaded only when the document isn't flagged as a template.
            if (!_isTemplate)
                FetchTransaction(tr, criteria);

        }

        private void FetchDocument(SqlTransaction tr, Criteria criteria)
        {
            const string cmdTxt = "GetDocument";
            using (SqlCommand cmd = tr.Connection.CreateCommand())
            {
                cmd.Transaction = tr;
                cmd.CommandType = CommandType.StoredProcedure;
                // A timeout of 0 lets the command run without a time limit.
                cmd.CommandTimeout = 0;
                cmd.CommandText = cmdTxt;
                cmd.Parameters.AddWithValue("@DocumentID", criteria.Id);

                using (SafeDataReader dr = new SafeDataReader(cmd.ExecuteReader()))
                {
                    // Only the first row is read; with no row the field keeps its current value.
                    // The deposit and transaction reads below follow the same rule.
                    if (dr.Read())
                        _document = Document.GetDocument(dr);
                }
            }
        }

        private void FetchTransaction(SqlTransaction tr, Criteria criteria)
        {
            const string cmdTxt = "GetTransactionByDocID";
            using (SqlCommand cmd = tr.Connection.CreateCommand())
            {
                cmd.Transaction = tr;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandTimeout = 0;
                cmd.CommandText = cmdTxt;
                cmd.Parameters.AddWithValue("@DocumentID", criteria.Id);

                using (SafeDataReader dr = new SafeDataReader(cmd.ExecuteReader()))
                {
                    if (dr.Read())
                        _transaction = Transaction.GetTransaction(dr, true);
                }
            }
        }        

        private void FetchDeposit(SqlTransaction tr, Criteria criteria)
        {
            const string cmdTxt = "GetDepositByDocID";
            using (SqlCommand cmd = tr.Connection.CreateCommand())
            {
                cmd.Transaction = tr;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandTimeout = 0;
                cmd.CommandText = cmdTxt;
                cmd.Parameters.AddWithValue("@DocumentID", criteria.Id);

                using (SafeDataReader dr = new SafeDataReader(cmd.ExecuteReader()))
                {
                    if (dr.Read())
                        _deposit = Deposit.GetDeposit(dr, true);
                }
            }
        }


        // called when updating a new object
        protected override void DataPortal_Insert()
        {
            // Insert and update both run UpdateChildren, which chooses insert or update for each
            // owned object by its own IsNew flag, all inside one SQL transaction.
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlTransaction tr = cn.BeginTransaction())
                {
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
        }

        // called when updating an existing object
        protected override void DataPortal_Update()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlTransaction tr = cn.BeginTransaction())
                {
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
        }

        // update children
        private void UpdateChildren(SqlTransaction tr)
        {
            // is this a new document?
            if (_document.IsNew)
                _document.Insert(tr, this);
            else
                _document.Update(tr, this);

            // The document is written first so its ID, new or existing, can key the deposit and
            // the transaction.
            _deposit.DocumentID = _document.ID;

            // is this a new deposit?
            if (_deposit.IsNew)
                _deposit.Insert(tr, this);
            else
                _deposit.Update(tr, this);

            //If it isn't a template, update and insert the transaction
            //objects accordingly
            if (!_isTemplate)
            {
                _transaction.DocumentID = _document.ID;

                //associate the transaction detail lines with the deposit lines
                foreach (DepositDetail depositDetail in _deposit.Details)
                {
                    // Copies each deposit line's ID into the transaction line sharing its
                    // surrogate key, which the next PostTransaction uses to find that line. The
                    // balance and cash-back lines keep their -1 and -2 markers because keys 1 and
                    // 2 are never given to deposit lines by PostTransaction.
                    foreach (TransactionDetail detail in _transaction.Details)
                    {
                        if (depositDetail.SurrogateKey == detail.SurrogateKey)
                        {
                            detail.DocumentLineID = depositDetail.ID;
                            break;
                        }
                    }
                }

                // is this a brand new document?
                if (_transaction.IsNew)
                    _transaction.Insert(tr, this);                
                else                
                    _transaction.Update(tr, this);                
            }
        }

        // called to delete an existing object
        private void DataPortal_Delete(Criteria criteria)
        {
        }        

        /// <summary>
        /// Carries the document ID for fetch; the parameterless form is the one used when creating
        /// a new document.
        /// </summary>
        [Serializable]
        private class Criteria
        {
            public int Id;

            public Criteria(int id)
            {
                Id = id;
            }

            public Criteria()
            {
            }
        }

        #endregion

    }
}
