/*
 * Combines a Document and a Reconciliation into one editable CSLA root that is loaded and saved as
 * a unit. Each static factory builds a Criteria whose Mode picks the lookup. DataPortal_Fetch runs
 * ExecuteFetch inside one transaction, reading the document and the reconciliation in an order set
 * by that mode and using the first one's ID to find the other. PopulateDetails merges unreconciled
 * transactions into the reconciliation's details and marks which ones stay selected; Save then
 * drops unselected details and flags the rest final once a finished date is set. Inserts and
 * updates write the document first, copy its ID into the reconciliation, then write the
 * reconciliation, all in one transaction.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using System.Linq;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class ReconDocument : BusinessBase<ReconDocument>, IMasterDocument
    {
        #region Calulated Properties

        /// <summary>
        /// Passes straight through to the wrapped document; no location value is kept on this root.
        /// </summary>
        public int LocationID
        {
            get { return _document.LocationId; }
            set { _document.LocationId = value; }
        }

        /// <summary>
        /// Held only in memory on this object; none of the data access methods below read or write
        /// it.
        /// </summary>
        private bool _isTemplate;
        public bool IsTemplate
        {
            get { return _isTemplate; }
            set { _isTemplate = value; }
        }

        public int DocumentID
        {
            get { return _document.ID; }
        }

        public bool OutOfBalance
        {
            get { return false; }
        }

        public decimal TransBalance
        {
            get
            {
                decimal Result = 0m;

                return Result;
            }
        }

        #endregion

        #region Public Methods

        public void PostTransaction()
        {
            // only do for regular, not template

            if (!IsTemplate)
            {}
        }

        /// <summary>
        /// Same value as DocumentID, but read through CanReadProperty with throwOnFalse true, so a
        /// denied read throws instead of returning a value.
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
        /// Gets a value indicating whether the business object is a read-only object.
        /// </summary>
        public bool ReadOnly
        {
            get { return _document.ReadOnly; }
        }

        /// <summary>
        /// Gets a simple string listing broken rules for
        /// all child objects.
        /// </summary>
        public string BrokenRules
        {
            // Lists this root's own broken rules one per line, then appends the document's and the
            // reconciliation's BrokenRules text exactly as those objects return it, with no
            // separator added between them.
            get
            {
                System.Text.StringBuilder Result = new System.Text.StringBuilder();

                foreach (var rule in BrokenRulesCollection)
                    Result.Append(rule.Description + System.Environment.NewLine);

                Result.Append(_document.BrokenRules);
                Result.Append(_recon.BrokenRules);

                return Result.ToString();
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

        public Reconciliation Recon
        {
            get
            {
                CanReadProperty("Recon", true);
                return _recon;
            }
        }

        /// <summary>
        /// The root is valid only when it and both held objects are valid; CSLA's Save checks
        /// IsValid, so an invalid Document or Recon blocks saving the whole unit.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                return base.IsValid
                    && _document.IsValid
                    && _recon.IsValid;
            }
        }

        /// <summary>
        /// Dirty if any of the three is, so an edit made only inside Document or Recon still counts
        /// as a change for Save.
        /// </summary>
        public override bool IsDirty
        {
            get
            {
                return base.IsDirty
                    || _document.IsDirty
                    || _recon.IsDirty;
            }
        }

        #endregion

        #region Overrides and Custom Object Synchronization

        // this allows child classes to override GetIdValue behavior
        protected override object GetIdValue()
        {
            // CSLA uses this value as the object's identity for equality, so two ReconDocuments
            // over the same document ID compare equal.
            return _document.ID;
        }
        #endregion

        #region Rules and Authorization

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

        protected override void AddAuthorizationRules()
        {}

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

        #region Fields

        /// <summary>
        /// Both children start as fresh new objects, so a root built through DataPortal_Create is a
        /// new document with an empty reconciliation. The fetch methods replace a child only when
        /// their query returns a row.
        /// </summary>
        private Reconciliation _recon = Reconciliation.NewReconciliation();
        private Document _document = Document.NewDocument();

        #endregion Fields

        #region Contructor

        private ReconDocument()
        {
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// DataPortal.Create with the parameterless Criteria reaches DataPortal_Create, which
        /// leaves the field-initialized children in place.
        /// </summary>
        public static ReconDocument NewReconDocument()
        {
            if (!CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a MasterDocument");
            return DataPortal.Create<ReconDocument>(new Criteria());
        }

        public static ReconDocument GetReconDocument(int DocumentID)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a ReconDocument");
            return DataPortal.Fetch<ReconDocument>(new Criteria((int)Criteria.FetchType.ByDocumentID, DocumentID));
        }

        /// <summary>
        /// Retrieves the Reconciliation object for the account, if one exists.
        /// </summary>
        /// <param name="AccountID">The ID of the account to search for.</param>
        /// <returns></returns>
        public static ReconDocument GetNewOrInProgressReconByAccount(int AccountID)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a ReconDocument");

            // Looks up by account instead of by document: the reconciliation is read first, and
            // its DocumentID then locates the document.
            return DataPortal.Fetch<ReconDocument>(new Criteria((int)Criteria.FetchType.ByAccountIDNewOrInProgress, AccountID));
        }

        /// <summary>
        /// Retrieves the Reconciliation object for the account.
        /// </summary>
        /// <param name="AccountID">The ID of the account to search for.</param>
        /// <returns></returns>
        public static ReconDocument GetLastFinishedReconByAccount(int AccountID)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a ReconDocument");

            // Follows the same path as GetNewOrInProgressReconByAccount; only the stored procedure
            // that FetchRecon picks differs.
            return DataPortal.Fetch<ReconDocument>(new Criteria((int)Criteria.FetchType.ByAccountIDLastFinished, AccountID));
        }
        #endregion

        /// <summary>
        /// Matches each unreconciled transaction to an existing detail by TransactionDetailID, then
        /// overwrites every display field from the incoming row. A matched detail is selected again
        /// unless both timestamps are present and differ; in that case it is flagged as modified
        /// and left unselected, so Save removes it. Rows with no match are appended through AddNew
        /// and keep whatever selection state AddNew gives them.
        /// </summary>
        public void PopulateDetails(UnreconciledDetails unrec)
        {
            foreach (var ud in unrec)
            {
                var Detail = Recon.GetDetailByTransID(ud.TransactionDetailID);

                if (Detail == null)
                {
                    Detail = Recon.Details.AddNew();

                }
                else
                {
                    // we already have the item from the recon doc in progress
                    Detail.IsSelected = true;

                    // check timestamps
                    if ((ud.OldTimeStamp != null) & (Detail.TransactionDetailTimeStamp != null))
                    {
                        // The comparison runs only when both timestamps exist; if either is null
                        // the matched detail stays selected. SequenceEqual compares length and
                        // every element, so any difference counts as a change.
                        var Unchanged = false;
                       Unchanged = ud.OldTimeStamp.SequenceEqual(Detail.TransactionDetailTimeStamp);

                        // if the time stamps don't match, the trans was modified
                        if (!Unchanged)
                        {
                            Detail.TransactionWasModified = true;
                            Detail.IsSelected = false;
                        }
                    }
                }

                // Runs for new and matched details alike. The stored timestamp is replaced with
                // the incoming OldTimeStamp, so the next merge compares against this row's value.
                Detail.TransactionDetailID = ud.TransactionDetailID;
                Detail.Date = ud.DocumentDate;
                Detail.DocumentRefID = ud.DocumentReferenceID;
                Detail.DocumentType = ud.DocumentTypeDescription;
                Detail.PaymentType = ud.PaymentSubtype;
                Detail.CheckNumber = ud.PaymentReference;
                Detail.PayToDesc = ud.OrganizationName;
                Detail.Memo = ud.Memo;
                Detail.DetailMemo = ud.DetailMemo;
                Detail.Amount = ud.Amount;
                Detail.FromDocumentID = ud.DocumentID;
                Detail.Reference = ud.Reference;
                Detail.TransactionDetailTimeStamp = ud.OldTimeStamp;
                Detail.WarrantyCustomerName = ud.WarrantyCustomerName;
            }
        }

        /// <summary>
        /// Pruning and finalizing happen before the authorization checks and base.Save, so only
        /// selected details reach the database.
        /// </summary>
        public override ReconDocument Save()
        {
            // remove any unselected recon details
            for (var x = _recon.Details.Count - 1; x >= 0; x--)
            {
                // Walking from the last index down means RemoveAt only shifts items already
                // checked. With 3 details, indices 2, 1 and 0 are visited; removing index 1 moves
                // the old index 2, which was already seen, into slot 1.
                if (!_recon.Details[x].IsSelected)
                    _recon.Details.RemoveAt(x);
            }

            // if the recon is being finished, need to flag it and all details as final
            if (_recon.FinishedDate != DateTime.MinValue)
            {
                // Any FinishedDate other than DateTime.MinValue counts as finishing the
                // reconciliation, and every detail left after pruning is marked IsFinal.
                foreach (var item in _recon.Details)
                {
                    item.IsFinal = true;
                }
            }

            if (IsDeleted && !CanDeleteObject())
                throw new System.Security.SecurityException("User not authorized to remove a ReconDocument");
            if (IsNew && !CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a ReconDocument");
            if (!CanEditObject())
                throw new System.Security.SecurityException("User not authorized to update a ReconDocument");

            // base.Save sends the object through the data portal to DataPortal_Insert or
            // DataPortal_Update and returns the resulting object.
            return base.Save();
        }

        #region Data Access

        /// <summary>
        /// RunLocal keeps creation on the client side of the data portal; the field initializers
        /// have already built both children.
        /// </summary>
        [RunLocal]
        private void DataPortal_Create(Criteria criteria)
        {
        }

        /// <summary>
        /// Both reads share one connection and one transaction; any exception rolls the transaction
        /// back and is rethrown to the caller.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
            var ConnStr = Database.WinNetStarAppConnection;

            using (var cn = new SqlConnection(ConnStr))
            {
                cn.Open();
                var tr = cn.BeginTransaction();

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

        /// <summary>
        /// Mode holds a FetchType cast to int, and Id holds a document ID or an account ID
        /// depending on Mode. ExecuteFetch overwrites Id between its two reads.
        /// </summary>
        [Serializable]
        private class Criteria
        {
            public int Mode;
            public int Id;

            public Criteria(int m, int id)
            {
                this.Mode = m;
                this.Id = id;
            }

            #region FetchType enum

            public enum FetchType
            {
                ByDocumentID,
                ByAccountIDNewOrInProgress,
                ByAccountIDLastFinished
            }

            /// <summary>
            /// Leaves Mode and Id at 0; it is used only by NewReconDocument, and DataPortal_Create
            /// does nothing with it.
            /// </summary>
            public Criteria()
            {
            }

            #endregion FetchType enum
        }

        /// <summary>
        /// The order of the two reads matters because the first one supplies the ID for the second.
        /// A mode not listed here reads nothing and leaves both children as new objects.
        /// </summary>
        private void ExecuteFetch(SqlTransaction tr, Criteria criteria)
        {
            switch (criteria.Mode)
            {
                case (int)Criteria.FetchType.ByDocumentID:
                    FetchDocument(tr, criteria);

                    if (_document == null) return;
                    // Mode is still ByDocumentID, so FetchRecon calls GetReconciliationByDocID
                    // with the fetched document's ID.
                    criteria.Id = _document.ID;
                    FetchRecon(tr, criteria);
                    break;

                case (int)Criteria.FetchType.ByAccountIDNewOrInProgress:
                case (int)Criteria.FetchType.ByAccountIDLastFinished:
                    FetchRecon(tr, criteria);
                    // Mode stays on an account lookup, but FetchDocument ignores Mode and sends Id
                    // as @DocumentID.
                    criteria.Id = _recon.DocumentID;
                    FetchDocument(tr, criteria);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// CommandTimeout 0 lets GetDocument run with no time limit. Only the first row is read,
        /// and when no row comes back _document keeps its current value.
        /// </summary>
        private void FetchDocument(SqlTransaction tr, Criteria criteria)
        {
            using (var cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "GetDocument";

                cm.Parameters.AddWithValue("@DocumentID", criteria.Id);
                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    if (dr.Read())
                    {
                        _document = Document.GetDocument(dr);
                    }
                }
            }
        }

        /// <summary>
        /// Mode picks both the stored procedure and the parameter name, and Id supplies the
        /// parameter's value.
        /// </summary>
        private void FetchRecon(SqlTransaction tr, Criteria criteria)
        {
            using (var cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;

                switch (criteria.Mode)
                {
                    case (int)Criteria.FetchType.ByDocumentID:
                        cm.CommandText = "GetReconciliationByDocID";
                        cm.Parameters.AddWithValue("@DocumentID", criteria.Id);
                        break;

                    case (int)Criteria.FetchType.ByAccountIDNewOrInProgress:
                        cm.CommandText = "GetReconciliationByAccountID";
                        cm.Parameters.AddWithValue("@AccountID", criteria.Id);
                        break;

                    case (int)Criteria.FetchType.ByAccountIDLastFinished:
                        cm.CommandText = "GetReconciliationLastFinishedByAccountID";
                        cm.Parameters.AddWithValue("@AccountID", criteria.Id);
                        break;
                }

                // Only the first row becomes _recon; when no row comes back, the existing object
                // stays.
                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    if (dr.Read())
                    {
                        _recon = Reconciliation.GetReconciliation(dr);
                    }
                }
            }
        }

        /// <summary>
        /// UpdateChildren lets each child choose insert or update from its own IsNew. A failure in
        /// either child rolls back the writes of both.
        /// </summary>
        protected override void DataPortal_Insert()
        {
            var ConnStr = Database.WinNetStarAppConnection;

            using (var cn = new SqlConnection(ConnStr))
            {
                cn.Open();
                var tr = cn.BeginTransaction();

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

        /// <summary>
        /// Same work as DataPortal_Insert; the root's new or existing state does not change what
        /// gets written.
        /// </summary>
        protected override void DataPortal_Update()
        {
            var ConnStr = Database.WinNetStarAppConnection;

            using (var cn = new SqlConnection(ConnStr))
            {
                cn.Open();
                var tr = cn.BeginTransaction();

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

        /// <summary>
        /// The document is written first and its ID is copied to _recon.DocumentID before the
        /// reconciliation is written. A new reconciliation is therefore stored against the ID the
        /// document holds after its own insert or update. Both calls get this root as parent and
        /// share the transaction.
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

            _recon.DocumentID = _document.ID;
            if (_recon.IsNew)
            {
                _recon.Insert(tr, this);
            }
            else
            {
                _recon.Update(tr, this);
            }
        }

        private void DataPortal_Delete(Criteria criteria)
        {}

        #endregion Data Access
    }
}
