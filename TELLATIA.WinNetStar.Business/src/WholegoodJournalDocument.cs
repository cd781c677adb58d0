/*
 * Groups three child objects into a single editable CSLA root: a Document header, a
 * WholegoodJournal with detail lines, and a GL Transaction with its own detail lines. Loading runs
 * three stored procedures inside one SQL transaction, document first, then the journal and the
 * transaction keyed by the document ID. Saving writes document, journal and transaction in that
 * order, also inside one SQL transaction, so each later child can take the ID the document
 * receives. PostTransaction rebuilds the transaction lines from the journal: one main line, marked
 * with DocumentLineID -1, for the journal total, and one line for each journal detail. IsValid,
 * IsDirty, ReadOnly and BrokenRules combine the state of the children with the root's own.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Csla;
using Csla.Data;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel;


namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class WholegoodJournalDocument : BusinessBase<WholegoodJournalDocument>, IMasterDocument
    {

        #region " BL Properties and Methods "
        /// <summary>
        /// Removes the journal line and then the first transaction line whose DocumentLineID equals
        /// that line's ID. The return right after Remove stops the foreach from stepping on once
        /// the collection has changed, and leaves any further matching transaction lines in place.
        /// </summary>
        public void RemoveDetail(WholegoodJournalDetail detail)
        {
            _wgJournal.Details.Remove(detail);
            foreach (TransactionDetail T in _transaction.Details)
            {
                if (detail.WholegoodjournaldetailId == T.DocumentLineID)
                {
                    _transaction.Details.Remove(T);
                    return;
                }
            }
        }

        /// <summary>
        /// Passes straight through to the Document header; this root keeps no location of its own.
        /// </summary>
        public int LocationID
        {
            get
            {
                return _document.LocationId;
            }
            set
            {
                _document.LocationId = value;
            }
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

        public bool OutOfBalance
        {
            get
            {
                // True whenever TransBalance is not exactly zero; for example, a balance of -10
                // makes the document out of balance.
                if (this.TransBalance != 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
        }
        /// <summary>
        /// Sums credits minus debits over every transaction line. For example, a debit of 100 with
        /// credits of 60 and 40 gives 0, while a debit of 100 with a credit of 90 gives -10.
        /// </summary>
        public decimal TransBalance
        {
            get
            {
                decimal balance = 0m;
                foreach (TransactionDetail Line in _transaction.Details)
                {
                    balance -= Line.AmountDebit;
                    balance += Line.AmountCredit;
                }
                return balance;

            }
        }
        public void PostTransaction(int AcctID, string AcctDesc, GLAccounts _gl)
        {
            // Unsaved transaction lines are gathered first and removed in a second loop, because
            // removing them inside the first foreach would change the collection being enumerated.
            // Saved lines stay and are updated below by DocumentLineID.
            ArrayList TransDetRemove = new ArrayList();
            foreach (TransactionDetail TD in _transaction.Details)
            {
                if (TD.IsNew)
                {
                    TransDetRemove.Add(TD);
                }
            }
            foreach (TransactionDetail TD in TransDetRemove)
            {
                _transaction.Details.Remove(TD);
            }

            // The posting date is taken from the document date, and the transaction's posted and
            // document dates are copied from it.
            _document.PostedDate = _document.Date;
            _transaction.IsPosted = true;
            _transaction.PostedDate = _document.PostedDate;
            _transaction.DocumentDate = _document.PostedDate;
            // The document balance becomes the journal amount, which then drives the main line's
            // debit or credit.
            _document.Balance = _wgJournal.Amount;
            TransactionDetail Main = null;
            // The main line is recognized by DocumentLineID -1. If none exists, it is created
            // using the account passed in and referencing the wholegood; for example, WholegoodId
            // 42 with StockNumber A7 is described as "(42) A7".
            foreach (TransactionDetail TL in _transaction.Details)
            {
                if (TL.DocumentLineID == -1)
                {
                    Main = TL;
                    break;
                }
            }
            if (Main == null)
            {

                Main = _transaction.Details.AddNew();
                Main.GLAccountID = AcctID;
                Main.GlAccountDescription = AcctDesc;
                Main.ReferencedAccountId = _wgJournal.WholegoodId;
                Main.ReferencedAccountDescription = "(" + _wgJournal.WholegoodId.ToString() + ") " + _wgJournal.StockNumber;
                Main.ReferenceType = Transaction.ReferenceType.eWholegood;

            }
            // A zero or positive balance becomes a debit and a negative one a credit of its
            // absolute value; for example, -250 gives debit 0 and credit 250.
            if (_document.Balance >= 0)
            {
                Main.AmountDebit = _document.Balance;
                Main.AmountCredit = 0m;
            }
            else
            {
                Main.AmountDebit = 0m;
                Main.AmountCredit = (_document.Balance * -1m);
            }
            // Setting -1 again keeps the line marked as the main line, so later calls find and
            // reuse it instead of adding a second one.
            Main.DocumentLineID = -1;
            Main.gSurrogateKey = Guid.Empty;
            Main.PostedDate = _document.PostedDate;

            // Each journal line maps to the transaction line whose DocumentLineID equals the
            // detail ID, and a new line is added when none matches. The surrogate key is copied so
            // that UpdateChildren can set DocumentLineID once the journal insert has assigned
            // detail IDs. Amounts split by sign as on the main line: 75 becomes debit 75, and -75
            // becomes credit 75.
            foreach (WholegoodJournalDetail Line in _wgJournal.Details)
            {
                TransactionDetail refTransDet = _transaction.Details.FindDetailByDocumentLineID(Line.WholegoodjournaldetailId);
                if (refTransDet == null)
                {
                    refTransDet = _transaction.Details.AddNew();
                }
                refTransDet.gSurrogateKey = Line.gSurrogateKey;
                refTransDet.PostedDate = _document.PostedDate;
                refTransDet.GLAccountID = Line.GlaccountId;
                refTransDet.GlAccountDescription = Line.GLAccount;
                refTransDet.ReferencedAccountId = Line.ReferenceId;
                refTransDet.ReferencedAccountDescription = Line.ReferenceDesc;
                refTransDet.ReferenceType = Line.ReferenceType;
                refTransDet.Quantity = Line.Quantity;
                refTransDet.DueDate = Line.DueDate;


                if (Line.Amount >= 0)
                {
                    refTransDet.AmountDebit = Line.Amount;
                    refTransDet.AmountCredit = 0m;
                }
                else
                {
                    refTransDet.AmountDebit = 0m;
                    refTransDet.AmountCredit = (Line.Amount * -1m);
                }

            }
        }
        public bool ReadOnly
        {
            get
            {
                // True when any one of the three children reports itself as read-only.
                return (_document.ReadOnly || _transaction.ReadOnly || _wgJournal.ReadOnly);
            }
        }
        public bool Voidable
        {
            get
            {
                // A document that has never been saved can't be voided, even if both flags allow
                // it.
                return (_document.Voidable && !_document.IsNew && _wgJournal.Voidable);
            }
        }
        public string BrokenRules
        {
            get
            {
                // Each of the root's own broken rules is followed by a newline; the children's
                // BrokenRules text is then appended exactly as each child returns it.
                System.Text.StringBuilder BR = new System.Text.StringBuilder();
                foreach (Csla.Validation.BrokenRule B in this.BrokenRulesCollection)
                {
                    BR.Append(B.Description + System.Environment.NewLine);
                }
                BR.Append(_document.BrokenRules);
                BR.Append(_wgJournal.BrokenRules);
                BR.Append(_transaction.BrokenRules);
                return BR.ToString();
            }
        }

        #endregion

        #region " Private fields "

        /// <summary>
        /// Each child starts as a new empty object, so a document built by
        /// NewWholegoodJournalDocument is complete without a database call. The fetch methods
        /// replace a child only when their query returns a row.
        /// </summary>
        private Transaction _transaction = Transaction.NewTransaction();
        private Document _document = Document.NewDocument();
        private WholegoodJournal _wgJournal = WholegoodJournal.NewWholegoodJournal();
        private bool _isTemplate = false;
         
        #endregion


        #region " BL Properties "
        /// <summary>
        /// These getters return the live child objects, so edits made through them show up in this
        /// root's IsDirty and IsValid.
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
    
        public WholegoodJournal WholegoodJournal
        {
            get
            {
                CanReadProperty("WholegoodJournal", true);
                return _wgJournal;
            }
        }

        #endregion

        #region " Misc methods & properities "

        public override bool IsValid
        {
            get
            {
                // The base class only knows the root's own rules, so each child's validity is
                // checked as well.
                return base.IsValid && _document.IsValid && _wgJournal.IsValid && _transaction.IsValid;
            }
        }

        public override bool IsDirty
        {
            get
            {
                // Save and the data portal rely on this, so a change made only in a child still
                // counts as a change to be saved.
                return base.IsDirty || _document.IsDirty || _wgJournal.IsDirty || _transaction.IsDirty;
            }
        }

        protected override object GetIdValue()
        {
            // The object's identity is the Document's ID; a new document carries whatever ID a new
            // Document starts with.
            return _document.ID;
        }

        /// <summary>
        /// Adds the custom validation rules.
        /// </summary>
        private void AddCustomRules()
        {

        }

        /// <summary>
        ///  Adds the common validation rules.
        /// </summary>
        private void AddCommonRules()
        {

        }

        /// <summary>
        /// Adds the business rules.
        /// </summary>
        protected override void AddBusinessRules()
        {
            //  Add common rules...
            AddCommonRules();

            //  Then add custom rules...
            AddCustomRules();
        }

        protected override void AddAuthorizationRules()
        {
        }
        /// <summary>
        /// Determines whether this instance [can get object].
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance [can get object]; otherwise, <c>false</c>.
        /// </returns>
        public static bool CanGetObject()
        {
            // Each of these permission checks returns true, so the SecurityException branches in
            // the factories and in Save are never taken.
            return true;
        }

        /// <summary>
        /// Determines whether this instance [can add object].
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance [can add object]; otherwise, <c>false</c>.
        /// </returns>
        public static bool CanAddObject()
        {
            return true;
        }

        /// <summary>
        /// Determines whether this instance [can edit object].
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance [can edit object]; otherwise, <c>false</c>.
        /// </returns>
        public static bool CanEditObject()
        {
            return true;
        }

        /// <summary>
        /// Determines whether this instance [can delete object].
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance [can delete object]; otherwise, <c>false</c>.
        /// </returns>
        public static bool CanDeleteObject()
        {
            return true;
        }

        #endregion

        #region " Factory Methods "

        private WholegoodJournalDocument()
        {
            // Runs for both create and fetch; on fetch the Document is replaced by the loaded one,
            // so its type then comes from the database row.
            _document.TypeID = (int)Document.DocumentTypeInfo.eWholegoods;
        }


        /// <summary>
        /// Factory method. Creates a new <see cref="WholegoodJournalDocument" />.
        /// </summary>
        /// <returns>A new <see cref="WholegoodJournalDocument" />.</returns>
        public static WholegoodJournalDocument NewWholegoodJournalDocument()
        {
            if (!CanAddObject())
            {
                throw new System.Security.SecurityException("User not authorized to add a MasterDocument");
            }
            // DataPortal_Create is empty and marked RunLocal, so creating a new document makes no
            // database call and keeps the empty children from the field initializers.
            return DataPortal.Create<WholegoodJournalDocument>(new Criteria(0));
        }

        /// <summary>
        /// Factory method. Loads a <see cref="WholegoodJournalDocument" />, based on given parameters.
        /// </summary>
        /// <param name="documentid">The ID of the <see cref="Document" /> to fetch.</param>
        /// <returns>A reference to the fetched <see cref="WholegoodJournalDocument" />.</returns>
        public static WholegoodJournalDocument GetWholegoodJournalDocument(int documentid)
        {
            if (!CanGetObject())
            {
                throw new System.Security.SecurityException("User not authorized to view a MasterDocument");
            }
            // The ID is wrapped in a Criteria object; ExecuteFetch later overwrites that ID with
            // the ID of the document it actually loaded.
            return DataPortal.Fetch<WholegoodJournalDocument>(new Criteria(documentid));
        }

        public override WholegoodJournalDocument Save()
        {
            if (IsDirty)
            {
                // The Document is told it changed before the base save, whenever any part of the
                // root or its children is dirty.
                _document.DocumentHasChanged();
            }
            // The checks run in the order delete, add, edit; a new object that passes CanAddObject
            // still reaches the CanEditObject check before base.Save runs.
            if (this.IsDeleted && !CanDeleteObject())
            {
                throw new System.Security.SecurityException(
                    "CAN'T TOUCH THIS!");
            }
            else if (this.IsNew && !CanAddObject())
            {
                throw new System.Security.SecurityException(
                    "CAN'T TOUCH THIS!");
            }
            else if (!CanEditObject())
            {
                throw new System.Security.SecurityException(
                    "CAN'T TOUCH THIS!");
            }
            else
            {
                return base.Save();
            }

        }


        #endregion

        #region " Data Access "


        [Serializable()]
        private class Criteria
        {
            /// <summary>
            /// A public field so ExecuteFetch can replace the requested ID with the loaded
            /// document's ID before the journal and transaction queries.
            /// </summary>
            public int Id;
            public Criteria(int id)
            {
                Id = id;
            }
        }

        /// <summary>
        /// RunLocal makes the data portal run this in the caller's process without reaching a
        /// server.
        /// </summary>
        [RunLocal()]
        private void DataPortal_Create(Criteria criteria)
        {
 
        }
        private void DataPortal_Fetch(Criteria criteria)
        {
            // All three reads share one connection and one SQL transaction; any exception rolls it
            // back and is rethrown, and the using block closes the connection.
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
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
            if (_document == null)
            {
                return;
            }
            // The journal and transaction queries use the ID of the document actually loaded.
            criteria.Id = _document.ID;
            FetchWGJournal(tr, criteria);
            // The transaction is loaded only when _isTemplate is false at the time of the fetch.
            if (!_isTemplate)
            {
                FetchTransaction(tr, criteria);
            }
        }
        private void FetchDocument(SqlTransaction tr, Criteria criteria)
        {
            using (SqlCommand cmd = tr.Connection.CreateCommand())
            {
                cmd.Transaction = tr;
                cmd.CommandType = CommandType.StoredProcedure;
                // A CommandTimeout of 0 lets the command run with no time limit.
                cmd.CommandTimeout = 0;
                cmd.CommandText = "GetDocument";
                cmd.Parameters.AddWithValue("@DocumentID", criteria.Id);
                using (SafeDataReader dr = new SafeDataReader(cmd.ExecuteReader()))
                {
                    // Only the first row is read; if the procedure returns no row, _document keeps
                    // the new Document from the field initializer.
                    if (dr.Read())
                    {
                        _document = Document.GetDocument(dr);
                    }
                }
            }
        }
        private void FetchTransaction(SqlTransaction tr, Criteria criteria)
        {
            using (SqlCommand cmd = tr.Connection.CreateCommand())
            {
                cmd.Transaction = tr;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandTimeout = 0;
                cmd.CommandText = "GetTransactionByDocID";
                cmd.Parameters.AddWithValue("@DocumentID", criteria.Id);
                using (SafeDataReader dr = new SafeDataReader(cmd.ExecuteReader()))
                {
                    // Only the first row is used; with no row, the empty Transaction from the
                    // initializer stays in place.
                    if (dr.Read())
                    {
                        _transaction = Transaction.GetTransaction(dr, true);
                    }
                }
            }
        }

        private void FetchWGJournal(SqlTransaction tr, Criteria criteria)
        {

            using (SqlCommand cmd = tr.Connection.CreateCommand())
            {
                cmd.Transaction = tr;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandTimeout = 0;
                cmd.CommandText = "GetWholegoodJournalByDoc";
                cmd.Parameters.AddWithValue("@DocumentID", criteria.Id);
                using (SafeDataReader dr = new SafeDataReader(cmd.ExecuteReader()))
                {
                    // Only the first row is used; with no row, the new WholegoodJournal from the
                    // initializer is kept.
                    if (dr.Read())
                    {
                        _wgJournal =
                            WholegoodJournal.GetWholegoodJournal(dr);
                    }
                }
            }
        }
        protected override void DataPortal_Insert()
        {
            // Insert and update share UpdateChildren, which decides for each child separately
            // whether to insert it or update it.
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
            // The document is written first so it has an ID before the journal and transaction
            // records are saved with it.
            if (this._document.IsNew)
            {
                _document.Insert(tr, this);
            }
            else
            {
                _document.Update(tr, this);
            }
            // The journal receives the document ID before its own insert or update, which also
            // gives its detail lines their IDs.
            _wgJournal.DocumentId = _document.ID;
            if (_wgJournal.IsNew)
            {
                _wgJournal.Insert(tr, this);

            }
            else
            {
                _wgJournal.Update(tr, this);

            }
           // Once the journal is saved, each transaction line whose surrogate key matches a
           // journal line gets that line's ID as its DocumentLineID. For example, a journal line
           // stored as ID 57 links its paired transaction line to 57, which is how PostTransaction
           // and RemoveDetail find it later. Only the first match for each journal line is
           // updated.
           _transaction.DocumentID = _document.ID;
           foreach (WholegoodJournalDetail Line in _wgJournal.Details)
           {
               foreach (TransactionDetail Trans in _transaction.Details)
               {
                   if (Line.gSurrogateKey == Trans.gSurrogateKey)
                   {
                       Trans.DocumentLineID = Line.WholegoodjournaldetailId;
                       break;
                   }
               }
           }
            // The transaction is written last so that the document ID and all line links are
            // already set.
            if (_transaction.IsNew)
            {
                _transaction.Insert(tr, this);
            }
            else
            {
                _transaction.Update(tr, this);
            }
        }


        private void DataPortal_Delete(Criteria criteria)
        {
        }

        #endregion
    }
}
