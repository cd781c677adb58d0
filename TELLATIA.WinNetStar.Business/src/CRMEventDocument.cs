/*
 * Loads and saves a document record and its CRM event as one editable CSLA root object. A fetch
 * reads the document and then the event with the same ID inside one SQL transaction. Save runs the
 * permission checks and then reaches DataPortal_Insert or DataPortal_Update, and both of these
 * call UpdateChildren. UpdateChildren writes the document, copies its ID into the event, writes
 * the event, and then writes the document again with the event's Id as its ReferenceID. Validity
 * and dirtiness combine the root's own state with the state of both parts.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Validation;
using System.Data;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class CRMEventDocument : BusinessBase<CRMEventDocument>, IMasterDocument
    {
        #region Business Properties and Methods

        /// <summary>
        /// Starts as a new Document, so the properties work before any fetch. FetchDocument
        /// replaces it only when a row is read.
        /// </summary>
        private Document _document = Document.NewDocument();
        /// <summary>
        /// Starts as a new CRMEvent. FetchCRMEvent replaces it only when a row is read.
        /// </summary>
        private CRMEvent _CRMEvent = CRMEvent.NewCRMEvent();
        /// <summary>
        /// Held only in memory: no fetch or save method here reads or writes it.
        /// </summary>
        private bool _isTemplate = false;        
        
        /// <summary>
        /// Forwards straight to the document, and this class records no change of its own for it.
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
        
        /// <summary>
        /// Marks Id as the primary key for data binding, but not as an identity column. Reading it
        /// checks read permission and throws if that is denied.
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
        /// Returns the same value as Id, but without the read-permission check.
        /// </summary>
        public int DocumentID
        {
            get 
            { return _document.ID;
            }
        }
        
        public bool ReadOnly
        {
            get { return _document.ReadOnly; }
        }
        

        /// <summary>
        /// Always reports false.
        /// </summary>
        public bool OutOfBalance
        {
            get
            {
                return false;
            }
        }
        
        /// <summary>
        /// Each of the root's own rule descriptions is followed by a newline. The document's and
        /// the event's BrokenRules strings are then appended as they are, with no separator added
        /// here.
        /// </summary>
        public string BrokenRules
        {
            get
            {
                System.Text.StringBuilder b = new System.Text.StringBuilder();
                foreach (Csla.Validation.BrokenRule r in BrokenRulesCollection)
                {
                    b.Append(r.Description + Environment.NewLine);
                }
                b.Append(_document.BrokenRules);
                b.Append(_CRMEvent.BrokenRules);
                return b.ToString();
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

        public CRMEvent CRMEvent
        {
            get 
            { 
                return _CRMEvent; 
            }
        }

        /// <summary>
        /// All three must be valid, so a broken rule in either part makes the whole object invalid.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                return base.IsValid &&
                    _document.IsValid &&
                    _CRMEvent.IsValid;
            }
        }

        /// <summary>
        /// An edit to either part marks the root dirty, even when the root's own fields are
        /// unchanged.
        /// </summary>
        public override bool IsDirty
        {
            get
            {
                return base.IsDirty ||
                    _document.IsDirty ||
                    _CRMEvent.IsDirty;
            }
        }

        /// <summary>
        /// CSLA identity follows the document's ID, so two instances count as equal when their
        /// documents share an ID.
        /// </summary>
        protected override object GetIdValue()
        {
            return _document.ID;
        }

        private void AddCustomRules()
        {
        }

        private void AddCommonRules()
        {
        }

        /// <summary>
        /// Both rule hooks are empty, so the root adds no rules of its own and its validity depends
        /// entirely on the two parts.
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
        /// Every permission check returns true, so none of the checks in Save can throw as written.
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

        private CRMEventDocument() { }

        /// <summary>
        /// DataPortal_Create runs locally and does nothing, so the new object keeps the fresh
        /// document and event from the field initializers.
        /// </summary>
        public static CRMEventDocument NewCRMEventDocument()
        {
            return DataPortal.Create<CRMEventDocument>(new Criteria());
        }

        public static CRMEventDocument GetCRMEventDocument(int DocumentID)
        {
            return DataPortal.Fetch<CRMEventDocument>(new Criteria(DocumentID));
        }

        /// <summary>
        /// The branches are else-if tests on compound conditions. A delete or add that is allowed
        /// therefore still falls through to the edit check, so every save also needs edit
        /// permission.
        /// </summary>
        public override CRMEventDocument Save()
        {
            if (IsDeleted && !CanDeleteObject())
                throw new System.Security.SecurityException("User not authorized to remove a CRMEventDocument");
            else if
                (IsNew && !CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a CRMEventDocument");
            else if
                (!CanEditObject())
                throw new System.Security.SecurityException("User not authorized to update a CRMEventDocument");

            return base.Save();
        }
        #endregion

        #region Data Access

        /// <summary>
        /// The parameterless constructor leaves Id at 0 and is used only for create.
        /// </summary>
        [Serializable()]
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

        [RunLocal()]
        private void DataPortal_Create(Criteria criteria)
        {
        }

        /// <summary>
        /// Both reads run in one transaction on one connection. If either read fails, the
        /// transaction is rolled back and the exception is rethrown to the caller.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
            SqlTransaction tr;

            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                tr = cn.BeginTransaction();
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
            // When no document row is found, _document keeps its initial new instance, so this
            // check does not skip the event read in that case.
            if (_document == null) return;
            FetchCRMEvent(tr, criteria);
        }

        private void FetchDocument(SqlTransaction tr, Criteria criteria)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                // A CommandTimeout of 0 lets the stored procedure run with no time limit.
                cm.CommandTimeout = 0;
                cm.CommandText = "GetDocument";
                cm.Parameters.AddWithValue("@DocumentID", criteria.Id);
                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    // Only the first row is used. If no row is returned, the field keeps its
                    // current value.
                    if (dr.Read())
                    {
                        _document = Document.GetDocument(dr);
                    }
                }
            }
        }

        private void FetchCRMEvent(SqlTransaction tr, Criteria criteria)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "GetCRMEventDocumentByID";
                cm.Parameters.AddWithValue("@DocumentID", criteria.Id);
                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    if (dr.Read())
                    {
                        _CRMEvent = CRMEvent.GetCRMEvent(dr);
                    }
                }
            }
        }

        /// <summary>
        /// Insert and update share one path. UpdateChildren chooses between insert and update for
        /// each part from that part's own IsNew.
        /// </summary>
        protected override void DataPortal_Insert()
        {
            SqlTransaction tr;

            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                tr = cn.BeginTransaction();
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
            SqlTransaction tr;

            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                tr = cn.BeginTransaction();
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
        /// The order matters because the event needs the document's ID, and the document needs the
        /// event's Id. All three writes share the caller's transaction, so a failure at any step
        /// rolls all of them back.
        /// </summary>
        private void UpdateChildren(SqlTransaction tr)
        {
            if (_document.IsNew)
            {
                _document.Insert(tr,this);
            }
            else
            {
                _document.Update(tr, this);
            }
            // This is copied after the document write, so an ID set by that write reaches the
            // event before the event is written.
            _CRMEvent.DocumentID = _document.ID;
            if (_CRMEvent.IsNew)
            {
                _CRMEvent.Insert(tr, this);
            }
            else
            {
                _CRMEvent.Update(tr, this);
            }
            // This ReferenceID is set after the document was written in this transaction, so the
            // document is written again to store it.
            _document.ReferenceID = _CRMEvent.Id;
            _document.Update(tr, this);
        }

        private void DataPortal_Delete(Criteria criteria)
        {
        }

        #endregion
    }
}
