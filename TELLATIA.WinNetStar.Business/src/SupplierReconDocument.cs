/*
 * Combines a Document record and a SupplierStatementReconciliation into one CSLA root object that
 * is loaded, validated and saved as a unit. Factory methods send a Criteria through the data
 * portal. The fetch runs inside one SQL transaction. It either loads the document first and then
 * its reconciliation by document ID, or loads the supplier's reconciliation first and then its
 * document. PopulateDetails merges unpaid bills and unapplied credits into the reconciliation's
 * detail lines, and Save drops unselected lines before persisting. On insert or update the
 * document is written before the reconciliation so the reconciliation can carry the document's ID,
 * both in one transaction.
 */
using System;
using System.ComponentModel;
using System.Security;
using System.Security.Principal;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Text;
using Csla;
using Csla.Validation;
using Csla.Data;
using System.Linq;

namespace TELLATIA.WinNetStar.Business
	{
	[Serializable()]
	public class SupplierReconDocument : BusinessBase<SupplierReconDocument>, IMasterDocument
		{

		#region Business Methods

        /// <summary>
        /// Held only in memory; none of the data access methods here read or write it.
        /// </summary>
        private bool _isTemplate = false;

        /// <summary>
        /// Stored on the wrapped document rather than on this object.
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
			get { return _document.ID; }
			}

		/// <summary>
		/// Always false for this document type.
		/// </summary>
		public bool OutOfBalance
			{
			get { return false; }
			}

		[DataObjectField(true, false)]
		public int Id
			{
			get
				{
				// The second argument asks for an exception instead of a false result when the
				// current user may not read the property.
				CanReadProperty("Id", true);
				return _document.ID;
				}
			}

		public bool ReadOnly
			{
			get { return _document.ReadOnly; }
			}

		/// <summary>
		/// Builds one text block from this object's own rule descriptions, one per line. The
		/// document's and the reconciliation's broken-rule text is then appended as it comes.
		/// </summary>
		public string BrokenRules
			{
			get
				{
				StringBuilder tmp = new StringBuilder();
				foreach (BrokenRule br in this.BrokenRulesCollection)
					{
					tmp.Append(br.Description + Environment.NewLine);
					}
				tmp.Append(_document.BrokenRules);
				tmp.Append(_supplierRecon.BrokenRules);
				return tmp.ToString();
				}
			}

		/// <summary>
		/// Starts as a new, empty reconciliation; a fetch replaces it only when the stored
		/// procedure returns a row.
		/// </summary>
		private SupplierStatementReconciliation _supplierRecon = SupplierStatementReconciliation.NewSupplierStatementReconciliation();
		public SupplierStatementReconciliation SupplierRecon
			{
			get { return _supplierRecon; }
			}

		/// <summary>
		/// Starts as a new, empty document; FetchDocument replaces it only when GetDocument returns
		/// a row.
		/// </summary>
		private Document _document = Document.NewDocument();
		public Document Document
			{
			get
				{
				CanReadProperty("Document", true);
				return _document;
				}
			}

		/// <summary>
		/// Valid only when this object and both children are valid, so a rule broken in either
		/// child makes the whole document invalid.
		/// </summary>
		public override bool IsValid
			{
			get
				{
                return (base.IsValid &&
                    _document.IsValid &&
                    _supplierRecon.IsValid);
				}
			}

		/// <summary>
		/// A change inside either child counts as a change of the whole document.
		/// </summary>
		public override bool IsDirty
			{
			get
				{
                return (base.IsDirty ||
                    _document.IsDirty ||
                    _supplierRecon.IsDirty);
				}
			}

		/// <summary>
		/// Identity comes from the wrapped document's ID.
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
		/// Both rule sets are empty, so validity here depends entirely on the two children.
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
		/// Each Can method returns true, so the guards in the factories and in Save never throw as
		/// written.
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

        private SupplierReconDocument()
			{
			/* use factory methods instead */
			}

		public static SupplierReconDocument NewSupplierReconDocument()
			{
			if (!CanAddObject())
				throw new System.Security.SecurityException("User not authorized to add a MasterDocument");
			// Create goes to DataPortal_Create, which does nothing, so the new object keeps the
			// document and reconciliation from the field initializers.
			return Csla.DataPortal.Create<SupplierReconDocument>(new Criteria());
			}

		public static SupplierReconDocument GetSupplierReconDocument(int DocumentID)
			{
			if (!CanGetObject())
				throw new System.Security.SecurityException("User not authorized to view a ReconDocument");
			// Mode 0: Id holds the document ID, and the company is not used.
			return DataPortal.Fetch<SupplierReconDocument>(new Criteria(0, DocumentID, 0));
			}

        public static SupplierReconDocument GetNewOrInProgressRecon(int SupplierID, int companyID)
            {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a SupplierReconDocument");
            // Mode 1: Id carries the supplier ID, and the company narrows the lookup.
            return DataPortal.Fetch<SupplierReconDocument>(new Criteria(1, SupplierID, companyID));
            }

        /// <summary>
        /// Merges open payables into the reconciliation's lines, keyed by transaction detail ID. An
        /// existing line is reselected and refreshed, and a missing one is added. A credit matches
        /// on its own ID. Afterwards, lines that are still unselected are dropped if their source
        /// document has been voided.
        /// </summary>
        public void PopulateDetails(UnpaidBills bills, UnappliedCredits credits)
            {
            foreach (UnpaidBill ap in bills)
                {
                SupplierStatementReconciliationDetail detail
                    = this.SupplierRecon.GetDetailByTransID(ap.TransactionDetailId);
                // No line exists yet for this bill, so one is added with nothing paid.
                if (detail == null)
                    {
                    detail = this.SupplierRecon.Details.AddNew();
                    detail.AmountPaid = 0;
                    }
                else
                    {
                        
                    // Reselects a line carried over from the saved reconciliation.
                    detail.IsSelected = true;
                    // The comparison runs only when both timestamps are present. If the bill's
                    // timestamp differs from the one stored on the line, the transaction changed
                    // after the line was saved, so the line is flagged and deselected.
                    if (  (ap.OldTimeStamp != null) & (detail.TransactionDetailTimeStamp != null) )
                        {
                        Boolean evaluation = false;
                        evaluation = ap.OldTimeStamp.SequenceEqual(detail.TransactionDetailTimeStamp);
                        if (!evaluation)
                            {
                            detail.TransactionWasModified = true;
                            
                            detail.IsSelected = false;
                            }
                        }
                    }

                // Display fields are copied from the bill on every pass, whether the line is new
                // or reused.
                detail.IROpenAmount = ap.IROpenAmount;
                detail.DocumentDateString = ap.DocumentDate.ToShortDateString();
                detail.DocumentRefID = ap.DocumentReferenceID;
                detail.DocumentType = ap.DocumentTypeDescription;
                detail.DueDateString = ap.DueDateString;
                detail.FromDocumentID = ap.DocumentID;
                detail.LocationName = ap.LocationName;
                detail.OriginalAmount = ap.Balance;
                // An unset SupplierInvoiceDate is January 1 of year 1, and its short date text
                // takes one of these forms depending on the current culture. In that case the
                // document date is shown instead.
                if (  (ap.SupplierInvoiceDate.ToShortDateString() == "1/1/0001") |
                        (ap.SupplierInvoiceDate.ToShortDateString() == "0001-01-01") | 
                        (ap.SupplierInvoiceDate.ToShortDateString() == "01/01/0001") |
                        (ap.SupplierInvoiceDate.ToShortDateString() == "0001/01/01"))
                    detail.SupplierInvoiceDateString = ap.DocumentDate.ToShortDateString();
                else
                    detail.SupplierInvoiceDateString = ap.SupplierInvoiceDate.ToShortDateString();
                detail.SupplierReference = ap.SupplierReference;
                detail.TransactionDetailID = ap.TransactionDetailId;
                detail.HeaderMemo = ap.HeaderMemo;
                detail.DetailMemo = ap.DetailMemo;
                // The current timestamp is stored so the next population compares against it.
                detail.TransactionDetailTimeStamp = ap.OldTimeStamp;
                }

            // Credits go through the same merge but without the timestamp check. A new credit
            // line's AmountPaid is left as created.
            foreach (UnappliedCredit credit in credits)
                {
                SupplierStatementReconciliationDetail detail
                    = this.SupplierRecon.GetDetailByTransID(credit.ID);
                if (detail == null)
                    detail = this.SupplierRecon.Details.AddNew();
                else
                    detail.IsSelected = true;

                detail.IROpenAmount = credit.AmountRemaining;
                detail.DocumentDateString = credit.DocumentDate.ToShortDateString();
                detail.DocumentRefID = credit.DocumentID;
                detail.DocumentType = credit.DocumentType;
                detail.FromDocumentID = credit.DocumentCheckID;
                detail.LocationName = credit.HomeLocation;
                detail.OriginalAmount = credit.AmountCredit;
                if (  (credit.SupplierInvoiceDate.ToShortDateString() == "1/1/0001") |
                        (credit.SupplierInvoiceDate.ToShortDateString() == "0001-01-01") | 
                        (credit.SupplierInvoiceDate.ToShortDateString() == "01/01/0001") |
                        (credit.SupplierInvoiceDate.ToShortDateString() == "0001/01/01"))
                    detail.SupplierInvoiceDateString = credit.DocumentDate.ToShortDateString();
                else
                    detail.SupplierInvoiceDateString = credit.SupplierInvoiceDate.ToShortDateString();
                detail.SupplierReference = credit.SupplierReference;
                detail.TransactionDetailID = credit.ID;
                detail.HeaderMemo = credit.HeaderMemo;
                detail.DetailMemo = credit.DetailMemo;
                }

            // Walks backwards so that RemoveAt does not shift lines not yet visited. Each
            // unselected line is looked up by its source document, and the lookup is expected to
            // return at least one document; only voided sources are removed.
            for (int i = this._supplierRecon.Details.Count - 1; i >= 0; i--)
				{
				if (!(this._supplierRecon.Details[i].IsSelected) )
					{
					SupplierStatementReconciliationDetail detail = this._supplierRecon.Details[i];
                    Documents conv = Documents.GetDocumentsbyDoc(detail.FromDocumentID);
                    Document rowNow = conv[0];
					
                    if(rowNow.IsVoided)
                        this._supplierRecon.Details.RemoveAt(i);
					}
				}
            }

        /// <summary>
        /// Unselected lines are removed before saving, so they are never persisted. The loop runs
        /// from the end for the same index reason as in PopulateDetails.
        /// </summary>
        public override SupplierReconDocument Save()
			{

            for (int i = this._supplierRecon.Details.Count - 1; i >= 0; i--)
				{
				if (!(this._supplierRecon.Details[i].IsSelected) )
					{
						this._supplierRecon.Details.RemoveAt(i);
					}
				}

			if (base.IsDeleted && !CanDeleteObject())
				throw new System.Security.SecurityException("User not authorized to remove a SupplierReconDocument");
			if (base.IsNew && !CanAddObject())
				throw new System.Security.SecurityException("User not authorized to add a SupplierReconDocument");
			if (!CanEditObject())
				throw new System.Security.SecurityException("User not authorized to update a SupplierReconDocument");

            // CSLA routes this to DataPortal_Insert or DataPortal_Update according to IsNew. It
            // returns the saved object, which callers should use in place of this one.
            return base.Save();
			}

		#endregion

		#region  DataAccess

		#region ExecuteFetch

		/// <summary>
		/// Runs on the client and reads nothing, leaving the initialized children in place.
		/// </summary>
		[RunLocal]
		private void DataPortal_Create(Criteria criteria)
			{
			}

		private void DataPortal_Fetch(Criteria criteria)
			{
			// Both reads share one transaction. It is committed on success and rolled back before
			// the exception is rethrown.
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

		/// <summary>
		/// The two modes differ in which record is found first. criteria.Id is rewritten between
		/// the two reads so that the second query gets the key it needs.
		/// </summary>
		private void ExecuteFetch(SqlTransaction tr, Criteria criteria)
			{
			switch (criteria.Mode)
				{
				case 0:
					// document mode: get the document first, then its reconciliation
					FetchDocument(tr, criteria);
					// If GetDocument returned no row, _document keeps its earlier value, and the
					// reconciliation is looked up by that document's ID.
					if (_document == null) return;
                    criteria.Id = _document.ID;
					FetchSupplierRecon(tr, criteria);
					break;
				case 1:
					// supplier mode: get the reconciliation first, then its document
					FetchSupplierRecon(tr, criteria);
					// If no reconciliation row was found, this is the DocumentID of the new, empty
					// reconciliation.
					criteria.Id = _supplierRecon.DocumentID;
					FetchDocument(tr, criteria);
					break;
				}
			}

		#endregion
		#region private members

		private void FetchDocument(SqlTransaction tr, Criteria criteria)
			{
			using (SqlCommand command = tr.Connection.CreateCommand())
				{
				command.Transaction = tr;
				command.CommandType = CommandType.StoredProcedure;
				// Zero means the command has no time limit.
				command.CommandTimeout = 0;
				command.CommandText = "GetDocument";
				command.Parameters.AddWithValue("@DocumentID", criteria.Id);
				using (SafeDataReader dr = new SafeDataReader(command.ExecuteReader()))
					{
					// Only the first row is used.
					if (dr.Read())
						{
						_document = Document.GetDocument(dr);
						}
					}
				}
			}

		private void FetchSupplierRecon(SqlTransaction tr, Criteria criteria)
			{
			using (SqlCommand command = tr.Connection.CreateCommand())
				{
				command.Transaction = tr;
				command.CommandType = CommandType.StoredProcedure;
				command.CommandTimeout = 0;

				// The mode picks the stored procedure and its parameters; in mode 0, Id has
				// already been set to the document's ID.
				switch (criteria.Mode)
					{
					case 0:
					command.CommandText = "GetSupplierReconciliationByDocID";
					command.Parameters.AddWithValue("@DocumentID", criteria.Id);
						break;
					case 1:
						command.CommandText = "GetSupplierReconciliationBySupplierID";
						command.Parameters.AddWithValue("@SupplierID", criteria.Id);
                        command.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
						break;
					}

				using (SafeDataReader dr = new SafeDataReader(command.ExecuteReader()))
					{
					if (dr.Read())
						{
						_supplierRecon = SupplierStatementReconciliation.GetSupplierStatementReconciliation(dr, true);
						}
					}
				}
			}
		#endregion
		#endregion
		#region DocumentUpdate

		/// <summary>
		/// Insert and update have the same body. Whether each child is inserted or updated is
		/// decided in UpdateChildren by that child's own IsNew.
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
					catch
						{
						tr.Rollback();
						throw;
						}
					}
				}
			}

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

		/// <summary>
		/// The document is written first so its ID can be copied onto the reconciliation before the
		/// reconciliation is written. Both calls share the transaction, so a failure in either one
		/// rolls back both.
		/// </summary>
		private void UpdateChildren(SqlTransaction tr)
			{
			if (_document.IsNew)
				_document.Insert(tr, this);
			else
				_document.Update(tr, this);

			_supplierRecon.DocumentID = _document.ID;
			if (_supplierRecon.IsNew)
				_supplierRecon.Insert(tr, this);
			else
				_supplierRecon.Update(tr, this);
			}

		#endregion
		#region ExecuteDelete

		/// <summary>
		/// Deleting does nothing here.
		/// </summary>
		private void DataPortal_Delete(Criteria criteria)
			{
			}

		#endregion
		#region Criteria

		/// <summary>
		/// Mode 0 looks up by document ID, and mode 1 by supplier ID (held in Id) plus CompanyID.
		/// The parameterless form is used on the create path, where nothing is read.
		/// </summary>
		[Serializable()]
        private class Criteria
			{
			public int Mode;
			public int Id;
            public int CompanyID;

            public Criteria(int mode, int id, int companyID)
				{
				Mode = mode; Id = id; CompanyID = companyID;
				}

            public Criteria()
				{
				}
			}
		#endregion
		}
	}
