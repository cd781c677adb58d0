using System;
using System.Data;
using System.Data.SqlClient;
using System.Security.Principal;
using System.Collections;

using Csla;
using Csla.Data;
using Csla.Validation;
using System.Text;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    ///     Describes a document that can be master in a parent child relationship.  Sybase ASE 12.5 (and below) do not
    ///     support circular foreign key references in the same table such as etching a pricing document to a price file
    ///     row and verse visa.   The solution is to use a four part identifier.  The TransactionType, LocationID, DocumentID and ReferenceID.
    ///     The combination should allow us to travel from one MasterDocument to (multiple) detail rows and back without difficultly.
    ///     It also allows us to receive and ship on the same PO and identify which shipment a receipt corresponds to as well and 
    ///     is more efficient and faster to load just transactions and details versus the entire suite of documents, locations and 
    ///     clients that would traditionally be loaded e.g. the transaction with documentdetails.
    /// </summary>
    [Serializable()]
    public class DepreciationJournalDocument : BusinessBase<DepreciationJournalDocument>, IMasterDocument
    {
        #region Non serialized references

        private Transaction _transaction = Transaction.NewTransaction();
        private Document _document = Document.NewDocument();
        private DepreciationJournal _deprJournal = DepreciationJournal.NewDepreciationJournal();

        #endregion

        #region Business Methods

        /// <summary>
        ///     The Location ID of the document.   A convenience wrapper to avoid having to type parent.Document.BranchID.
        /// </summary>
        public int LocationID
        {
            get { return _document.LocationId; }
            set { _document.LocationId = value; }
        }

        private bool _isTemplate = false;

        /// <summary>
        ///     Is the document being used as a template or the real deal!
        /// </summary>
        public bool IsTemplate
        {
            get { return _isTemplate; }
            set { _isTemplate = value; }
        }
  
        /// <summary>
        ///     The ID for the document.  The UI binding will communicate what document will be mutable and it will typically
        ///     be the greatest identifier from a child collection.   For example if the child has a sales order and a pricing 
        ///     standard the pricing standard will generally be the max document value.
        /// </summary>
        public int DocumentID
        {
            get { return _document.ID; }
        }

        /// <summary>
        ///     Will the document post so there is no imbalance, regardless of settings?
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
        ///     Calculates the amount the transaction needs to be in order to be in balance before posting.
        /// </summary>
        public decimal TransBalance
        {
            get
            {
                // Credits minus debits over all lines. A result of zero means balanced, and an
                // empty detail list is also zero.
                decimal runningBalance = decimal.Zero;
                foreach (TransactionDetail loTransactionDetail in _transaction.Details)
                {
                    runningBalance -= loTransactionDetail.AmountDebit;
                    runningBalance += loTransactionDetail.AmountCredit;
                }
                return runningBalance;
            }
        }

        /// <summary>
        /// Creates the necessary credit and debit lines.
        /// </summary>
        /// 
        public void PostTransaction()
        {
            // PostTransaction rebuilds the generated lines from scratch, so any unsaved detail
            // line is dropped first. Lines already saved are kept and are found again by surrogate
            // key in NewTransactionDetail.
            ArrayList removeList = new ArrayList();
            foreach (TransactionDetail td in _transaction.Details)
            {
                if (td.IsNew)
                {
                    removeList.Add(td);
                }
            }

            // Removal happens in a second pass because removing from Details while enumerating it
            // would invalidate the enumerator.
            foreach (TransactionDetail td in removeList)
            {
                _transaction.Details.Remove(td);
            }
            // remove the currently existing detail lines.

            _document.PostedDate = _document.Date;
            _transaction.IsPosted = true;
            _transaction.PostedDate = _document.PostedDate;
            _transaction.DocumentDate = _document.PostedDate;

            // Keys start at 1 because NewTransactionDetail only looks up an existing line when the
            // journal detail's key is above zero. Each asset with an amount takes two consecutive
            // keys. For example, three assets give the pairs 1/2, 3/4 and 5/6.
            int surrogatekey = 1;   // used so we can go from debit to DocumentLine (and then to credit the other way) BEFORE we save
            foreach (DepreciationJournalDetail loDeprJrnDetail in _deprJournal.Details)
            {
                // An asset whose current amount is exactly zero gets no lines, and its keys are
                // not consumed. The following asset then takes the next free pair.
                if (loDeprJrnDetail.CurrentDeprExpAmount != decimal.Zero)
                {
                    // The journal detail ends up holding the second (ASSET) key. UpdateChildren
                    // links both transaction lines back to a journal detail by matching this key
                    // and the one before it.
                    loDeprJrnDetail.SurrogateKey = surrogatekey;
                    NewTransactionDetail(loDeprJrnDetail, "EXPENSE", surrogatekey);
                    surrogatekey = surrogatekey + 1;

                    loDeprJrnDetail.SurrogateKey = surrogatekey;
                    NewTransactionDetail(loDeprJrnDetail, "ASSET", surrogatekey);
                    surrogatekey = surrogatekey + 1;
                }
            }

            // Saved lines whose keys were not reused in this pass belong to no asset any more.
            removeList.Clear();
            foreach (TransactionDetail td in _transaction.Details)
            {
                if (td.SurrogateKey >= surrogatekey)
                {
                    removeList.Add(td);
                }
            }
            foreach (TransactionDetail td in removeList)
            {
                _transaction.Details.Remove(td);
            }
        }

        /// <summary>
        /// Builds or reuses one ledger line for one asset. "EXPENSE" uses the depreciation expense
        /// account, and any other value uses the accumulated depreciation account. Amounts are
        /// stored as absolute values, so a negative amount swaps the debit and credit sides.
        /// </summary>
        private TransactionDetail NewTransactionDetail(DepreciationJournalDetail item, string sGLType, int surrogatekey)
        {
            int lnGLAccount;
            string lsGLAccount;
            int fixedassetid = item.FixedassetId;
            // The reference description is the asset id in parentheses followed by its
            // description. For example, asset 42 "Truck" gives "(42)Truck".
            string fixedassetdesc = "(" + item.FixedassetId.ToString() + ")" + item.FixedAssetDesc;
            decimal lnDepreciationAmount = item.CurrentDeprExpAmount;
            if (sGLType == "EXPENSE")
            {
                lnGLAccount = item.DeprexpacctId;
                lsGLAccount = item.DeprExpAcctDesc;
            }
            else
            {
                lnGLAccount = item.AccumdepracctId;
                lsGLAccount = item.AccumDeprAcctDesc;
            }

            TransactionDetail loTransactionDetail = null;
            // A journal detail with no key yet, or a key that matches no line, gets a fresh line
            // from AddNew.
            if (item.SurrogateKey > 0)
            {
                loTransactionDetail = _transaction.Details.FindDetailBySurrogateKey(item.SurrogateKey);
            }

            if (loTransactionDetail == null)
            {
                loTransactionDetail = _transaction.Details.AddNew();
            }

            loTransactionDetail.GLAccountID = lnGLAccount;
            loTransactionDetail.GlAccountDescription = lsGLAccount;
            // Both sides and the quantity are cleared before one side is set. A reused line that
            // flipped sign therefore never keeps a stale amount on the other side.
            loTransactionDetail.AmountCredit = decimal.Zero;
            loTransactionDetail.AmountDebit = decimal.Zero;
            loTransactionDetail.Quantity = decimal.Zero;
            switch (sGLType)
            {
                case "EXPENSE":
                    {
                        // A positive amount debits expense and credits accumulated depreciation. A
                        // negative amount reverses both, so each pair nets to zero in
                        // TransBalance. For example, 150.00 gives expense Dr 150 and asset Cr 150,
                        // and -20 gives expense Cr 20 and asset Dr 20.
                        if (lnDepreciationAmount > decimal.Zero)
                            loTransactionDetail.AmountDebit = Math.Abs(lnDepreciationAmount);
                        else
                            loTransactionDetail.AmountCredit = Math.Abs(lnDepreciationAmount);
                        break;
                    }
                case "ASSET":
                    {
                        if (lnDepreciationAmount < decimal.Zero)
                            loTransactionDetail.AmountDebit = Math.Abs(lnDepreciationAmount);
                        else
                            loTransactionDetail.AmountCredit = Math.Abs(lnDepreciationAmount);
                        break;
                    }
            }

            loTransactionDetail.PostedDate = _document.Date;
            loTransactionDetail.SurrogateKey = surrogatekey;
            loTransactionDetail.ReferencedAccountDescription = fixedassetdesc;
            loTransactionDetail.ReferencedAccountId = fixedassetid;
            loTransactionDetail.ReferenceType = Business.Transaction.ReferenceType.eFixedAsset;

            return loTransactionDetail;
        }

        #endregion

        #region Business Methods
        /// <summary>
        /// Determines whether the associated document is read only or the
        /// document's ability to be modified.
        /// </summary>
        /// <value></value>
        /// <returns>True if the contents of the document cannot be modified.</returns>
        public bool ReadOnly
        {
            get {
                // The document counts as read only if any one of its three parts is read only.
                return (_document.ReadOnly || _transaction.ReadOnly || _deprJournal.ReadOnly);
            }
        }

        /// <summary>
        /// Indicates if the document can be voided.
        /// </summary>
        /// <value></value>
        /// <returns>True if the document can be voided.</returns>
        public bool Voidable
        {
            get {
                // A new, unsaved document is never voidable, whatever the Document reports.
                return (_document.Voidable && !_document.IsNew);
            }
        }

        #endregion

        #region Business Rules

        /// <summary>
        /// Returns a string containing the broken rules associated with the document.
        /// </summary>
        /// <value>String</value>
        /// <returns>String contianing the broken rules associated with the document.</returns>
        public string BrokenRules
        {
            get
            {
                // note that Document's broken rule collection is part of the 
                // merged collection for the root, so it is returned 
                // through the base class' BrokenRules property
                System.Text.StringBuilder result = new System.Text.StringBuilder();
                foreach (Csla.Validation.BrokenRule r in this.BrokenRulesCollection)
                    result.Append(r.Description + Environment.NewLine);

                // Appended after this object's own rules, in the order document, journal,
                // transaction.
                result.Append(_document.BrokenRules);
                result.Append(_deprJournal.BrokenRules);
                result.Append(_transaction.BrokenRules);

                return result.ToString();
            }
        }
        #endregion

        #region Properties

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

        public DepreciationJournal DepreciationJournal
        {
            get
            {
                CanReadProperty("DepreciationJournal", true);
                return _deprJournal;
            }
        }

        public override bool IsValid
        {
            get
            {
                // Validity and dirtiness cover all three parts, because CSLA would otherwise see
                // only this root object's own state.
                return (base.IsValid && _document.IsValid && _deprJournal.IsValid &&  _transaction.IsValid);
            }
        }

        public override bool IsDirty
        {
            get
            {
                return (base.IsDirty || _document.IsDirty || _deprJournal.IsDirty || _deprJournal.Details.IsDirty || _transaction.IsDirty);
            }
        }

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

        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        #region Authorization Rules

        protected override void AddAuthorizationRules()
        {
        }

        #endregion

        #endregion

        #region Factory Methods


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

        private DepreciationJournalDocument()
        {
            // Every instance is typed as a depreciation journal entry before Create or Fetch runs.
            _document.TypeID = (int)Document.DocumentTypeInfo.eDepreciationJournalEntry;
        }

        public static DepreciationJournalDocument NewDepreciationJournalDocument()
        {
            if (!DepreciationJournalDocument.CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a MasterDocument");

            return Csla.DataPortal.Create<DepreciationJournalDocument>(new Criteria(0));
        }

        public static DepreciationJournalDocument GetDepreciationJournalDocument(int documentid)
        {
            if (!DepreciationJournalDocument.CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a MasterDocument");
            
            return Csla.DataPortal.Fetch<DepreciationJournalDocument>(new Criteria(documentid));
        }

        //Request is to fetch the document and ALLOW it to be saved.
        //The calling OM needs to determine what fields CAN be editable.
        public override DepreciationJournalDocument Save()
        {
            //Mark the base document as dirty if the child document(s) are dirty.
            if (this.IsDirty)
            {
                // Flags the Document as changed so the save path runs even when only the journal
                // or transaction changed.
                _document.DocumentHasChanged();
            }
            // A non-template document references itself. On a new document this copies the ID held
            // before insert.
            if (!this.IsTemplate) { _document.ReferenceID = _document.ID; }
            if (this.IsDeleted && !DepreciationJournalDocument.CanDeleteObject())
                throw new System.Security.SecurityException("CAN'T TOUCH THIS!");
            if (this.IsNew && !DepreciationJournalDocument.CanAddObject())
                throw new System.Security.SecurityException("CAN'T TOUCH THIS!");
            if (!DepreciationJournalDocument.CanEditObject())
                throw new System.Security.SecurityException("CAN'T TOUCH THIS!");

            return base.Save();
        }

        [Serializable()]
        private class Criteria
        {
            public int Id;
            public Criteria(int id)
            {
                Id = id;
            }
        }

        [RunLocal()]
        private void DataPortal_Create(Criteria criteria)
        {          
        }

        private void DataPortal_Fetch(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // All three fetches share one database transaction so they read a consistent set
                // of rows.
                SqlTransaction tr = cn.BeginTransaction();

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

        private void ExecuteFetch(SqlTransaction tr, Criteria criteria)
        {
            FetchDocument(tr, criteria);
            // If GetDocument returns no row, the default empty Document stays in place and the
            // journal and transaction are still fetched using its ID.
            if (_document == null) return;

            //Yes we can do this because the Reference id should be unique by TransactionTypeId, makes fetching
            //easier in the long run if we don't have to fetch everything more than once.
            criteria.Id = _document.ID;
            FetchDeprJournal(tr, criteria);
            // Templates have no ledger transaction, so it is not loaded for them.
            if (!_isTemplate)
            {
                FetchTransaction(tr, criteria);
            }
        }

        private void FetchDocument(SqlTransaction tr, Criteria criteria)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                // A timeout of 0 lets these commands wait indefinitely.
                cm.CommandTimeout = 0;

                //uses the document key as the reference id for now.
                cm.CommandText = "GetDocument";
                cm.Parameters.AddWithValue("@DocumentID", criteria.Id);
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    if (dr.Read())
                    {
                        _document = Document.GetDocument(dr);
                    }
                }
            }
        }

        private void FetchTransaction(SqlTransaction tr, Criteria criteria)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;

                //uses the document key as the reference id for now.
                cm.CommandText = "GetTransactionByDocID";

                cm.Parameters.AddWithValue("@DocumentID", criteria.Id);
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    if (dr.Read())
                    {
                        _transaction = Transaction.GetTransaction(dr,true);
                    }
                }
            }
        }
      
        private void FetchDeprJournal(SqlTransaction tr, Criteria criteria)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;

                //uses the document key as the reference id for now.
                cm.CommandText = "GetDepreciationJournalsByDocument_ID";
                cm.Parameters.AddWithValue("@Document_ID", criteria.Id);
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    if (dr.Read())
                    {
                        _deprJournal = DepreciationJournal.GetDepreciationJournal(dr);
                    }
                }
            }
        }

        #region Data Access Methods

        protected override void DataPortal_Insert()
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

        private void UpdateChildren(SqlTransaction tr)
        {

            // Order matters. The document is saved first so its ID exists for the journal and the
            // transaction. The journal is saved before the links are set because detail IDs are
            // assigned on insert.
            if ((_document).IsNew)
            {
                _document.Insert(tr, this);
            }
            else
            {
                _document.Update(tr, this);
            }

            //set the deprjournal's document id to the correct document
            _deprJournal.DocumentId = _document.ID;

            if ((_deprJournal).IsNew)
            {
                _deprJournal.Insert(tr, this);
            }
            else
            {
                _deprJournal.Update(tr, this);
            }

            //allows the two to point to one another.
            _transaction.DocumentID = _document.ID;

            // Copies each journal detail's database ID onto the transaction line with the same
            // surrogate key. Only the first match is linked, along with the expense line one key
            // below it, and lines with no match keep their existing DocumentLineID.
            foreach (DepreciationJournalDetail loDeprJrnDet in _deprJournal.Details)
            {
                foreach (TransactionDetail loTransactionDetail in _transaction.Details)
                {
                    if (loDeprJrnDet.SurrogateKey == loTransactionDetail.SurrogateKey)
                    {
                        loTransactionDetail.DocumentLineID = loDeprJrnDet.DepreciationjournaldetailId;
                        break;
                    }
                }
                if (loDeprJrnDet.SurrogateKey > 1)
                {
                    TransactionDetail loExpenseDetail = _transaction.Details.FindDetailBySurrogateKey(loDeprJrnDet.SurrogateKey - 1);
                    if (loExpenseDetail != null)
                    {
                        loExpenseDetail.DocumentLineID = loDeprJrnDet.DepreciationjournaldetailId;
                    }
                }
            }

            if (_transaction.IsNew)
            {
                _transaction.Insert(tr, this);
            }
            else
            {
                _transaction.Update(tr, this);
            }

            // Runs last, inside the same database transaction, so any failure also rolls back the
            // journal and ledger rows.
            _document.UpdateFixedAssetBalances(tr);
        }

        private void DataPortal_Delete(Criteria criteria)
        {
        }
        #endregion

        #endregion
    }
}
