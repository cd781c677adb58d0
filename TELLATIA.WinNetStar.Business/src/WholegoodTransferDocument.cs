/*
 * Groups a general-ledger Transaction, a Document header and a WholegoodTransfer record into one
 * CSLA business object that is loaded, validated and saved as a unit. The public factories go
 * through the CSLA DataPortal, which runs the private fetch or the overridden insert and update,
 * each inside one SQL transaction. The document is saved first, and its ID is then stamped onto
 * the transfer and the transaction before they are saved. PostTransaction builds paired ledger
 * lines from the transfer's account IDs and amounts, and TransBalance checks that debits and
 * credits net to zero. A nested command reads a stored amount for a GL account and wholegood.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Csla;
using System.Security;
using System.Data.SqlClient;
using System.Collections;
using Csla.Data;
using System.Data;


namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class WholegoodTransferDocument : BusinessBase<WholegoodTransferDocument>, IMasterDocument
    {
        #region Properties
        /// <summary>
        /// The three parts start as new, empty objects, so a freshly created document already has
        /// all of them; a fetch replaces each one only when its stored procedure returns a row.
        /// </summary>
        private Transaction _transaction = Transaction.NewTransaction();
        private Document _document = Document.NewDocument();
        private WholegoodTransfer _transfer = WholegoodTransfer.NewWholegoodTransfer();

        /// <summary>
        /// Stored on the document part, so it is saved with the document row rather than on this
        /// object.
        /// </summary>
        public int LocationID
        {
            get { return _document.LocationId; }
            set { _document.LocationId = value; }
        }

        /// <summary>
        /// Always reports false, and the setter discards the value, so this kind of document can
        /// never be marked as a template.
        /// </summary>
        public bool IsTemplate
        {
            get { return false; }
            set { }
        }

        public int DocumentID
        {
            get { return _document.ID; }
        }

        /// <summary>
        /// True whenever debits and credits across all transaction details do not net to zero.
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
        /// Sums credits minus debits over every detail line; for example a line with debit 100 and
        /// another with credit 100 give -100 + 100 = 0, so the transaction is balanced.
        /// </summary>
        public decimal TransBalance
        {
            get
            {
                decimal _TransBalance = 0;
                foreach (TransactionDetail _TransDet in _transaction.Details)
                {
                    _TransBalance -= _TransDet.AmountDebit;
                    _TransBalance += _TransDet.AmountCredit;
                }

                return _TransBalance;
            }
        }
        #endregion

        #region Posting / Transaction
        /// <summary>
        /// Rebuilds the ledger lines for the transfer: unsaved lines are dropped, posting dates are
        /// set, and then for each of the inventory, liability, revenue and COGS pairs a source line
        /// and a transfer line are added when missing. Lines already loaded from the database are
        /// found by their negative DocumentLineID markers and are left unchanged.
        /// </summary>
        public void PostTransaction(GLAccounts _gl)
        {
            // Collects the lines not yet saved so that calling this again before saving does not
            // pile up duplicate lines.
            ArrayList _Temp = new ArrayList();
            foreach (TransactionDetail _TransDet in _transaction.Details)
            {
                if(_TransDet.IsNew)
                    _Temp.Add(_TransDet);
            }
            // Removal happens in a second loop because the Details collection cannot be changed
            // while the first loop is enumerating it.
            foreach (TransactionDetail _Deteil in _Temp)
            {
                _transaction.Details.Remove(_Deteil);
            }

            // The document date becomes the posted date, and that value is copied to the
            // transaction and to every line added below, so all of them carry the same date.
            _document.PostedDate = _document.Date;
            _transaction.IsPosted = true;
            _transaction.PostedDate = _document.PostedDate;
            _transaction.DocumentDate = _document.PostedDate;
            // The document balance follows the inventory amount only; the liability, revenue and
            // COGS amounts do not affect it.
            _document.Balance = _transfer.InventoryAmount;
            TransactionDetail inventoryDetail = null;
            TransactionDetail transferInventoryDetail = null;
            TransactionDetail liabilityDetail = null;
            TransactionDetail transferLiabilityDetail = null;
            TransactionDetail revenueDetail = null;
            TransactionDetail transferRevenueDetail = null;
            TransactionDetail cogsDetail = null;
            TransactionDetail transferCogsDetail = null;
            // Maps saved lines to their roles by DocumentLineID: -1 and -2 are the inventory pair,
            // -3 and -4 liability, -5 and -6 revenue, -7 and -8 COGS. If two lines share a marker,
            // the later one in the collection is the one kept.
            foreach (TransactionDetail item in _transaction.Details)
            {
                switch (item.DocumentLineID)
                {
                    case -1:
                        inventoryDetail = item;
                        break;
                    case -2:
                        transferInventoryDetail = item;
                        break;
                    case -3:
                        liabilityDetail = item;
                        break;
                    case -4:
                        transferLiabilityDetail = item;
                        break;
                    case -5:
                        revenueDetail = item;
                        break;
                    case -6:
                        transferRevenueDetail = item;
                        break;
                    case -7:
                        cogsDetail = item;
                        break;
                    case -8:
                        transferCogsDetail = item;
                        break;
                }
            }
            // A pair is posted only when the source and transfer accounts differ and the amount is
            // nonzero; with the same account on both sides the two lines would cancel out.
            if (_transfer.InventoryAccountId != _transfer.TransferInventoryAccountId && _transfer.InventoryAmount != 0)
            {
                // A line is created only when none was loaded for this marker, so an existing
                // saved line keeps its amounts even if the transfer amount has since changed.
                if (inventoryDetail == null)
                {
                    inventoryDetail = _transaction.Details.AddNew();
                    inventoryDetail.GLAccountID = _transfer.InventoryAccountId;
                    inventoryDetail.GlAccountDescription = _transfer.InventoryAccountDescription;
                    inventoryDetail.ReferencedAccountId = _transfer.WholegoodId;
                    inventoryDetail.ReferencedAccountDescription = "(" + _transfer.WholegoodId.ToString() + ") " + _transfer.StockNumber;
                    inventoryDetail.ReferenceType = Transaction.ReferenceType.eWholegood;
                    inventoryDetail.DocumentLineID = -1;
                    // An empty Guid is assigned explicitly so that no surrogate key is set on the
                    // new line.
                    inventoryDetail.gSurrogateKey = Guid.Empty;
                    inventoryDetail.PostedDate = _document.PostedDate;
                    // reverse is true, so a positive amount lands on the credit side: for an
                    // InventoryAmount of 250 on a new zeroed line, the result is credit 250.
                    AdjustTransactionDetail(inventoryDetail, _transfer.InventoryAmount, true);
                }
                if (transferInventoryDetail == null)
                {
                    transferInventoryDetail = _transaction.Details.AddNew();
                    transferInventoryDetail.GLAccountID = _transfer.TransferInventoryAccountId;
                    transferInventoryDetail.GlAccountDescription = _transfer.TransferInventoryAccountDescription;
                    transferInventoryDetail.ReferencedAccountId = _transfer.WholegoodId;
                    transferInventoryDetail.ReferencedAccountDescription = "(" + _transfer.WholegoodId.ToString() + ") " + _transfer.StockNumber;
                    transferInventoryDetail.ReferenceType = Transaction.ReferenceType.eWholegood;
                    transferInventoryDetail.DocumentLineID = -2;
                    transferInventoryDetail.gSurrogateKey = Guid.Empty;
                    transferInventoryDetail.PostedDate = _document.PostedDate;
                    // Not reversed, so the same 250 becomes debit 250 on the transfer account;
                    // together with the credit above, TransBalance stays at 0.
                    AdjustTransactionDetail(transferInventoryDetail, _transfer.InventoryAmount, false);
                }
            }
            // Same pattern for liability: the source line is reversed and the transfer line is
            // not, so the pair always nets to zero for this amount.
            if (_transfer.LiabilityAccountId != _transfer.TransferLiabilityAccountId && _transfer.LiabilityAmount != 0)
            {
                if (liabilityDetail == null)
                {
                    liabilityDetail = _transaction.Details.AddNew();
                    liabilityDetail.GLAccountID = _transfer.LiabilityAccountId;
                    liabilityDetail.GlAccountDescription = _transfer.LiabilityAccountDescription;
                    liabilityDetail.ReferencedAccountId = _transfer.WholegoodId;
                    liabilityDetail.ReferencedAccountDescription = "(" + _transfer.WholegoodId.ToString() + ") " + _transfer.StockNumber;
                    liabilityDetail.ReferenceType = Transaction.ReferenceType.eWholegood;
                    liabilityDetail.DocumentLineID = -3;
                    liabilityDetail.gSurrogateKey = Guid.Empty;
                    liabilityDetail.PostedDate = _document.PostedDate;
                    AdjustTransactionDetail(liabilityDetail, _transfer.LiabilityAmount, true);
                }
                if (transferLiabilityDetail == null)
                {
                    transferLiabilityDetail = _transaction.Details.AddNew();
                    transferLiabilityDetail.GLAccountID = _transfer.TransferLiabilityAccountId;
                    transferLiabilityDetail.GlAccountDescription = _transfer.TransferLiabilityAccountDescription;
                    transferLiabilityDetail.ReferencedAccountId = _transfer.WholegoodId;
                    transferLiabilityDetail.ReferencedAccountDescription = "(" + _transfer.WholegoodId.ToString() + ") " + _transfer.StockNumber;
                    transferLiabilityDetail.ReferenceType = Transaction.ReferenceType.eWholegood;
                    transferLiabilityDetail.DocumentLineID = -4;
                    transferLiabilityDetail.gSurrogateKey = Guid.Empty;
                    transferLiabilityDetail.PostedDate = _document.PostedDate;
                    AdjustTransactionDetail(transferLiabilityDetail, _transfer.LiabilityAmount, false);
                }
            }
            // Same pattern for revenue, using markers -5 and -6.
            if (_transfer.RevenueAccountId != _transfer.TransferRevenueAccountId && _transfer.RevenueAmount != 0)
            {
                if (revenueDetail == null)
                {
                    revenueDetail = _transaction.Details.AddNew();
                    revenueDetail.GLAccountID = _transfer.RevenueAccountId;
                    revenueDetail.GlAccountDescription = _transfer.RevenueAccountDescription;
                    revenueDetail.ReferencedAccountId = _transfer.WholegoodId;
                    revenueDetail.ReferencedAccountDescription = "(" + _transfer.WholegoodId.ToString() + ") " + _transfer.StockNumber;
                    revenueDetail.ReferenceType = Transaction.ReferenceType.eWholegood;
                    revenueDetail.DocumentLineID = -5;
                    revenueDetail.gSurrogateKey = Guid.Empty;
                    revenueDetail.PostedDate = _document.PostedDate;
                    AdjustTransactionDetail(revenueDetail, _transfer.RevenueAmount, true);
                }
                if (transferRevenueDetail == null)
                {
                    transferRevenueDetail = _transaction.Details.AddNew();
                    transferRevenueDetail.GLAccountID = _transfer.TransferRevenueAccountId;
                    transferRevenueDetail.GlAccountDescription = _transfer.TransferRevenueAccountDescription;
                    transferRevenueDetail.ReferencedAccountId = _transfer.WholegoodId;
                    transferRevenueDetail.ReferencedAccountDescription = "(" + _transfer.WholegoodId.ToString() + ") " + _transfer.StockNumber;
                    transferRevenueDetail.ReferenceType = Transaction.ReferenceType.eWholegood;
                    transferRevenueDetail.DocumentLineID = -6;
                    transferRevenueDetail.gSurrogateKey = Guid.Empty;
                    transferRevenueDetail.PostedDate = _document.PostedDate;
                    AdjustTransactionDetail(transferRevenueDetail, _transfer.RevenueAmount, false);
                }
            }
            // Same pattern for cost of goods sold, using markers -7 and -8.
            if (_transfer.COGSAccountId != _transfer.TransferCOGSAccountId && _transfer.COGSAmount != 0)
            {
                if (cogsDetail == null)
                {
                    cogsDetail = _transaction.Details.AddNew();
                    cogsDetail.GLAccountID = _transfer.COGSAccountId;
                    cogsDetail.GlAccountDescription = _transfer.COGSAccountDescription;
                    cogsDetail.ReferencedAccountId = _transfer.WholegoodId;
                    cogsDetail.ReferencedAccountDescription = "(" + _transfer.WholegoodId.ToString() + ") " + _transfer.StockNumber;
                    cogsDetail.ReferenceType = Transaction.ReferenceType.eWholegood;
                    cogsDetail.DocumentLineID = -7;
                    cogsDetail.gSurrogateKey = Guid.Empty;
                    cogsDetail.PostedDate = _document.PostedDate;
                    AdjustTransactionDetail(cogsDetail, _transfer.COGSAmount, true);
                }
                if (transferCogsDetail == null)
                {
                    transferCogsDetail = _transaction.Details.AddNew();
                    transferCogsDetail.GLAccountID = _transfer.TransferCOGSAccountId;
                    transferCogsDetail.GlAccountDescription = _transfer.TransferCOGSAccountDescription;
                    transferCogsDetail.ReferencedAccountId = _transfer.WholegoodId;
                    transferCogsDetail.ReferencedAccountDescription = "(" + _transfer.WholegoodId.ToString() + ") " + _transfer.StockNumber;
                    transferCogsDetail.ReferenceType = Transaction.ReferenceType.eWholegood;
                    transferCogsDetail.DocumentLineID = -8;
                    transferCogsDetail.gSurrogateKey = Guid.Empty;
                    transferCogsDetail.PostedDate = _document.PostedDate;
                    AdjustTransactionDetail(transferCogsDetail, _transfer.COGSAmount, false);
                }
            }
        }
        /// <summary>
        /// Applies a signed amount to a line that holds its value on only one side. A positive
        /// amount increases the debit or nets against an existing credit, and a negative amount
        /// does the reverse, so at most one of AmountDebit or AmountCredit ends up nonzero.
        /// </summary>
        private void AdjustTransactionDetail(TransactionDetail item, decimal amount, bool reverse)
        {
            // Flipping the sign here lets callers pass the same positive transfer amount to both
            // sides of a pair.
            if (reverse)
                amount *= -1;

            // A zero amount falls through to the credit branch and leaves both sides unchanged.
            if (amount > 0)
            {
                if (item.AmountDebit > 0)
                {
                    item.AmountDebit = item.AmountDebit + amount;
                }
                else if (item.AmountCredit > 0)
                {
                    // Netting against the opposite side: with credit 80 and amount 50, the result
                    // is credit 30; with credit 30 and amount 50, the line flips to debit 20 and
                    // credit 0.
                    if (item.AmountCredit > amount)
                        item.AmountCredit -= amount;
                    else
                    {
                        // When the credit equals the amount, for example 50 and 50, both sides end
                        // at 0.
                        item.AmountDebit = amount - item.AmountCredit;
                        item.AmountCredit = 0;
                    }
                }
                else
                {
                    item.AmountDebit += amount;
                }
            }
            else
            {
                // From here on the amount is a credit magnitude, so it is made positive before it
                // is compared or added.
                amount = Math.Abs(amount);
                if (item.AmountCredit > 0)
                {
                    item.AmountCredit = item.AmountCredit + amount;
                }
                else if (item.AmountDebit > 0)
                {
                    // Mirrors the debit case: debit 80 with a credit of 50 leaves debit 30, and
                    // debit 30 flips to credit 20.
                    if (item.AmountDebit > amount)
                        item.AmountDebit -= amount;
                    else
                    {
                        item.AmountCredit = amount - item.AmountDebit;
                        item.AmountDebit = 0;
                    }
                }
                else
                {
                    item.AmountCredit += amount;
                }
            }
        }

        #endregion
        #region Read only
        /// <summary>
        /// The whole document is read-only if any one of its three parts reports read-only.
        /// </summary>
        public bool ReadOnly
        {
            get { return _document.ReadOnly || _transaction.ReadOnly || _transfer.ReadOnly; }
        }

        public bool Voidable
        {
            get
            {
                return false;
            }
        }

        #endregion
        #region Broken Rules
        /// <summary>
        /// Lists this object's own broken rules one per line, then appends the parts' BrokenRules
        /// text as they return it, with no added separators.
        /// </summary>
        public string BrokenRules
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (Csla.Validation.BrokenRule item in this.BrokenRulesCollection)
                {
                    sb.Append(item.Description + Environment.NewLine);
                }
                sb.Append(_document.BrokenRules);
                sb.Append(_transfer.BrokenRules);
                sb.Append(_transaction.BrokenRules);
                return sb.ToString();
            }
        }
        #endregion
        #region Parts
        /// <summary>
        /// Returns the same instance held in the field, not a copy. With true as its second
        /// argument, CSLA's CanReadProperty throws instead of returning false when read access is
        /// denied.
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

        public WholegoodTransfer WholegoodTransfer
        {
            get
            {
                CanReadProperty("WholegoodTransfer", true);
                return _transfer;
            }
        }

        #endregion
        #region Custom Properties

        /// <summary>
        /// Includes the parts, so a single invalid child makes the whole document invalid and
        /// blocks CSLA's Save.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                return base.IsValid && _document.IsValid && _transfer.IsValid && _transaction.IsValid;
            }
        }

        /// <summary>
        /// Including the parts lets Save treat a change in any child as a change to the document,
        /// even when this object's own fields are untouched.
        /// </summary>
        public override bool IsDirty
        {
            get
            {
                return base.IsDirty || _document.IsDirty || _transfer.IsDirty || _transaction.IsDirty;
            }
        }

        #endregion
        #region Factory Methods


        /// <summary>
        /// CSLA uses this value for object identity, so two instances with the same document ID
        /// count as the same object, and a new document's identity is whatever ID its unsaved
        /// Document reports.
        /// </summary>
        protected override object GetIdValue()
        {
            return _document.ID;
        }

        /// <summary>
        /// Runs after the field initializers, so the TypeID is set on the new Document that the
        /// field created; a fetch replaces that Document with the stored one.
        /// </summary>
        private WholegoodTransferDocument()
        {
            // Prevent direct creation
            _document.TypeID = 27;
        }

        /// <summary>
        /// Creation goes through the DataPortal with ID 0; DataPortal_Create does nothing, so the
        /// result keeps the empty parts built by the field initializers.
        /// </summary>
        public static WholegoodTransferDocument NewWholegoodTransferDocument()
        {
            if (!CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a MasterDocument");
            return Csla.DataPortal.Create<WholegoodTransferDocument>(new Criteria(0));
        }

        /// <summary>
        /// Loads the document, transfer and transaction for the given document ID in one database
        /// transaction; see DataPortal_Fetch.
        /// </summary>
        public static WholegoodTransferDocument GetWholegoodTransferDocument(int documentid)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a MasterDocument");
            return Csla.DataPortal.Fetch<WholegoodTransferDocument>(new Criteria(documentid));
        }
        #endregion
        #region Save overrides
        /// <summary>
        /// Marks the document as changed before the permission checks and base.Save, which routes
        /// to DataPortal_Insert for new objects and DataPortal_Update otherwise.
        /// </summary>
        public override WholegoodTransferDocument Save()
        {
            if (IsDirty)
            {
                // Done only when something is dirty, so saving an unchanged object does not mark
                // the document as changed.
                _document.DocumentHasChanged();
            }
            if (this.IsDeleted && !CanDeleteObject())
                throw new System.Security.SecurityException("CAN'T TOUCH THIS!");
            if (this.IsNew && !CanAddObject())
                throw new System.Security.SecurityException("CAN'T TOUCH THIS!");
            if (!CanEditObject())
                throw new System.Security.SecurityException("CAN'T TOUCH THIS!");
            return base.Save();
        }

        #endregion
        #region Criteria
        /// <summary>
        /// Carries the document ID through the DataPortal; Id is a public mutable field because
        /// ExecuteFetch overwrites it with the loaded document's ID.
        /// </summary>
        [Serializable()]
        private class Criteria
        {
            public int Id;

            public Criteria(int id)
            {
                Id = id;
            }
        }
        #endregion
        #region Data Access Methods

        #region Create
        /// <summary>
        /// RunLocal keeps creation on the client, so no server round trip happens for a new object.
        /// </summary>
        [RunLocal()]
        private void DataPortal_Create(Criteria criteria)
        {
        }

        #endregion
        #region Fetch

        /// <summary>
        /// Opens one connection and transaction for all three reads; any failure rolls back and
        /// rethrows, so the caller sees the original exception.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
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
                    catch (Exception)
                    {
                        tr.Rollback();
                        throw;
                    }
                }
            }
        }
        /// <summary>
        /// Reads the document first; the transfer and transaction are then looked up by the
        /// document's own ID, which is copied into criteria.
        /// </summary>
        private void ExecuteFetch(SqlTransaction tr, Criteria criteria)
        {
            FetchDocument(tr, criteria);
            if (_document == null)
                return;
            criteria.Id = _document.ID;
            FetchTransfer(tr, criteria);
            FetchTransaction(tr, criteria);
        }
        /// <summary>
        /// Calls the GetDocument procedure; when it returns no row, _document stays as it was, so a
        /// missing ID leaves the empty document from construction in place.
        /// </summary>
        private void FetchDocument(SqlTransaction tr, Criteria criteria)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                // A CommandTimeout of 0 lets ADO.NET wait without limit for the procedure to
                // finish.
                cm.CommandTimeout = 0;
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
        /// <summary>
        /// Only the first row is used; Transaction.GetTransaction is passed true alongside the
        /// reader, and the details it loads are what PostTransaction later matches by marker.
        /// </summary>
        private void FetchTransaction(SqlTransaction tr, Criteria criteria)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "GetTransactionByDocID";

                cm.Parameters.AddWithValue("@DocumentID", criteria.Id);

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
        /// Loads the transfer row whose account IDs and amounts drive PostTransaction; with no row,
        /// the empty transfer from construction remains.
        /// </summary>
        private void FetchTransfer(SqlTransaction tr, Criteria criteria)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "GetWholegoodTransferByDoc";

                cm.Parameters.AddWithValue("@DocumentID", criteria.Id);

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    if (dr.Read())
                    {
                        _transfer = WholegoodTransfer.GetWholegoodTransfer(dr);
                    }
                }
            }
        }

        #endregion
        #region Insert
        /// <summary>
        /// Insert and update share UpdateChildren, because each part decides for itself whether to
        /// insert or update based on its own IsNew flag.
        /// </summary>
        protected override void DataPortal_Insert()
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
                    catch (Exception)
                    {
                        tr.Rollback();
                        throw;
                    }
                }
            }
        }

        #endregion
        #region Update
        /// <summary>
        /// Same transactional wrapper as insert: all three parts are saved or none are.
        /// </summary>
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
                    catch (Exception)
                    {
                        tr.Rollback();
                        throw;
                    }
                }
            }
        }
        /// <summary>
        /// The order matters: the document must be saved first so that the ID it holds afterwards
        /// can be stamped onto the transfer and the transaction before they are written.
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
            // Copied on every save, not only on insert, so the transfer always points at the
            // current document ID.
            _transfer.DocumentId = _document.ID;
            if (_transfer.IsNew)
            {
                _transfer.Insert(tr, this);
            }
            else
            {
                _transfer.Update(tr, this);
            }
            // Links the ledger transaction to the same document ID as the transfer.
            _transaction.DocumentID = _document.ID;
            if (_transaction.IsNew)
            {
                _transaction.Insert(tr, this);
            }
            else
            {
                _transaction.Update(tr, this);
            }
        }

        #endregion
        #region Delete
        private void DataPortal_Delete(Criteria criteria)
        {
        }
        #endregion
        #endregion
        #region Authorization Rules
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
        #region Business Rules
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

        #endregion

        #region WholegoodTransactionAmount

        /// <summary>
        /// Runs a command through the DataPortal and returns the decimal produced by the
        /// GetTransactionReferenceAmountByAccountID procedure for this account and wholegood.
        /// </summary>
        public static decimal WholegoodTransactionAmount(int glaccountid, int wholegoodid)
        {
            WholegoodTransactionAmountCommand obj = DataPortal.Execute<WholegoodTransactionAmountCommand>(new WholegoodTransactionAmountCommand(glaccountid, wholegoodid));
            return obj.Result;
        }

        #region Command
        /// <summary>
        /// Holds the inputs going in and the result coming back across the DataPortal, which is why
        /// the class is serializable and reads its value from an output parameter.
        /// </summary>
        [Serializable()]
        private class WholegoodTransactionAmountCommand : CommandBase
        {
            private int _glaccountid;
            private int _wholegoodid;
            private decimal _result;
            public decimal Result
            {
                get { return _result; }
            }

            public WholegoodTransactionAmountCommand(int glaccountid, int wholegoodid)
            {
                _glaccountid = glaccountid;
                _wholegoodid = wholegoodid;
            }

            /// <summary>
            /// Uses its own connection without an explicit transaction, so the read is independent
            /// of any document save in progress.
            /// </summary>
            protected override void DataPortal_Execute()
            {
                using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
                {
                    cn.Open();
                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cm.CommandType = CommandType.StoredProcedure;
                        cm.CommandTimeout = 0;
                        cm.CommandText = "GetTransactionReferenceAmountByAccountID";

                        cm.Parameters.AddWithValue("@GLAccountID", _glaccountid);
                        cm.Parameters.AddWithValue("@WholegoodID", _wholegoodid);
                        // The initial _result of 0 only gives the parameter its type; the
                        // direction, precision 18 and scale 2 set after it make the procedure
                        // return a decimal with two places.
                        cm.Parameters.AddWithValue("@Result", _result);
                        cm.Parameters["@Result"].Direction = ParameterDirection.Output;
                        cm.Parameters["@Result"].Precision = 18;
                        cm.Parameters["@Result"].Scale = 2;
                        cm.ExecuteNonQuery();
                        // The output value is read only after ExecuteNonQuery has completed,
                        // because that is when ADO.NET fills in output parameters.
                        _result = (decimal)cm.Parameters["@Result"].Value;
                    }
                }
            }
        }
        #endregion


        #endregion
    }
}
