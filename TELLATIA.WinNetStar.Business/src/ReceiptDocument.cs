/*
 * Wraps one receipt entry as a single editable unit made of four children: a document header, a
 * receipt, its payment applications and a ledger transaction. Validity, dirtiness and broken-rule
 * text are combined from the container and all four children. Save copies the receipt date onto
 * the other children and prunes unselected payment applications before the data portal runs.
 * Loading and saving each use one SQL transaction. On save, the document is written first and its
 * new ID is passed down to the receipt and the transaction, and the receipt ID to each payment
 * application.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using System.Security;

namespace TELLATIA.WinNetStar.Business
{
	[Serializable]
	public class ReceiptDocument : BusinessBase<ReceiptDocument>, IMasterDocument
	{
		private Transaction _transaction = Transaction.NewTransaction();
		private Receipt _receipt = Receipt.NewReceipt();
		private Document _document = Document.NewDocument();
		private PaymentApplications _paymentApps = PaymentApplications.NewPaymentApplications();

		[System.ComponentModel.DataObjectField(true, false)]
		public int Id
		{
			get
			{
				CanReadProperty("Id", true);
				return _document.ID;
			}
		}

		#region ReadOnly Properties

		/// <summary>
		/// True if any one of the four children reports itself read-only.
		/// </summary>
		public bool ReadOnly =>
			_document.ReadOnly ||
			_transaction.ReadOnly ||
			_paymentApps.ReadOnly ||
			_receipt.ReadOnly;

		public int LocationID
		{
			get { return _document.LocationId; }
			set { _document.LocationId = value; }
		}

		private bool _isTemplate;
		public bool IsTemplate
		{
			get { return _isTemplate; }
			set { _isTemplate = value; }
		}

		public int DocumentID => _document.ID;

		public bool OutOfBalance => false;

		/// <summary>
		/// Sums credits minus debits over the transaction details, so a negative result means
		/// debits exceed credits; for example, details of debit 100 and credit 40 give -60.
		/// </summary>
		public decimal TransBalance
		{
			get
			{
				var transBalance = new decimal();

				foreach (TransactionDetail transactionDetail in _transaction.Details)
				{
					transBalance -= transactionDetail.AmountDebit;
					transBalance += transactionDetail.AmountCredit;
				}

				return transBalance;
			}
		}

		/// <summary>
		/// Static, so one value is shared by every instance in the process rather than kept per
		/// receipt.
		/// </summary>
		private static int SessionRefID;

		public void ResetSessionRefID()
		{
			SessionRefID = 0;
		}
		#endregion

		/// <summary>
		/// Joins this object's own rule descriptions, one per line, then appends each child's
		/// broken-rule text as that child returns it.
		/// </summary>
		public string BrokenRules
		{
			get
			{
				var sb = new System.Text.StringBuilder();
				foreach (var rule in BrokenRulesCollection)
					sb.Append(rule.Description + Environment.NewLine);

				sb.Append(_document.BrokenRules);
				sb.Append(_receipt.BrokenRules);
				sb.Append(_paymentApps.BrokenRules);
				sb.Append(_transaction.BrokenRules);

				return sb.ToString();
			}
		}

		#region Child Properties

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

		public Receipt Receipt
		{
			get
			{
				CanReadProperty("Receipt", true);
				return _receipt;
			}
		}

		public PaymentApplications PaymentApplications
		{
			get
			{
				CanReadProperty("PaymentApplications", true);
				return _paymentApps;
			}
		}
		#endregion

		#region Business Methods

		public override bool IsValid
		{
			get
			{
				return base.IsValid &&
					   _transaction.IsValid &&
					   _receipt.IsValid &&
					   _document.IsValid &&
					   _paymentApps.IsValid;
			}
		}

		public override bool IsDirty
		{
			get
			{
				return base.IsDirty ||
					   _transaction.IsDirty ||
					   _receipt.IsDirty ||
					   _document.IsDirty ||
					   _paymentApps.IsDirty;
			}
		}

		/// <summary>
		/// The document ID doubles as this object's identity, so two unsaved receipts with the same
		/// ID compare the same until the document is inserted.
		/// </summary>
		protected override object GetIdValue()
		{
			return _document.ID;
		}

		#region Custom Rules

		private void AddCustomRules()
		{
		}
		#endregion

		#region Common Rules

		private void AddCommonRules()
		{
		}

		#endregion

		protected override void AddBusinessRules()
		{
			AddCommonRules();
			AddCustomRules();
		}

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

		#region Constructor/Factory Methods

		private ReceiptDocument() { }

		/// <summary>
		/// Creation runs no data access, so the children are the empty objects set by the field
		/// initializers; the shared session reference is then reset to zero.
		/// </summary>
		public static ReceiptDocument NewReceiptDocument()
		{
			if (!CanAddObject())
				throw new SecurityException("User not authorized to add a MasterDocument");
			ReceiptDocument transTemplate = DataPortal.Create<ReceiptDocument>(new Criteria(0, 0, 0, 0));
			transTemplate.ResetSessionRefID();
			return transTemplate;
		}

		/// <summary>
		/// Command number 0 makes FetchDocument load a single document by this ID.
		/// </summary>
		public static ReceiptDocument GetReceiptDocument(int id)
		{
			if (!CanGetObject())
				throw new SecurityException("User not authorized to view a JEDocument");
			return DataPortal.Fetch<ReceiptDocument>(new Criteria(id, 0, 0, 0));
		}

		/// <summary>
		/// Receipt date settings are copied to the document, and its posted date to the receipt and
		/// transaction, only for non-templates; the balance is always set from the receipt amount.
		/// </summary>
		public override ReceiptDocument Save()
		{
			if (!IsTemplate)
			{
				_document.Date = _receipt.DocumentDate;
				_document.PostedDate = _document.Date;
				_receipt.PostedDate = _document.PostedDate;
				_transaction.PostedDate = _document.PostedDate;
			}
			_document.Balance = _receipt.Amount;

			// A selected top-level application (no parent) with nothing applied and no children is
			// deselected, along with every application whose parent points at its transaction
			// detail, so the next loop removes them.
			foreach (PaymentApplication pa in _paymentApps)
			{
				if (pa.IsSelected && pa.ParentTransactionDetailID == 0 && pa.AmountApplied == 0.0M && !this._paymentApps.HasChildren(pa))
				{
					pa.IsSelected = false;
					foreach (PaymentApplication child in _paymentApps)
					{
						if (child.ParentTransactionDetailID == pa.TransactionDetailID)
						{
							child.IsSelected = false;
						}
					}
				}
			}

			// Walks backward so removing an item does not shift the next one to be checked;
			// selected items with a check document are linked to the header document.
			for (int i = _paymentApps.Count - 1; i >= 0; i--)
			{
				var pa = _paymentApps[i];
				if (pa.IsSelected)
				{
					if (pa.DocumentCheckID != 0)
						_document.AssociateDocument(pa.DocumentCheckID, pa.DocumentCheckStamp);
				}
				else
				{
					_paymentApps.Remove(pa);
				}
			}

			// Permission checks happen after the pruning above, so a refused save still leaves the
			// applications pruned and the dates copied.
			if (IsDeleted && !CanDeleteObject())
				throw new SecurityException("User not authorized to remove a ReceiptDocument");
			else if(IsNew && !CanAddObject())
				throw new SecurityException("User not authorized to add a ReceiptDocument");
			else if(!CanEditObject())
				throw new SecurityException("User not authorized to update a ReceiptDocument");

			return base.Save();
		}

		/// <summary>
		/// Discards any current applications and builds one top-level entry (parent 0, no credit
		/// transaction) per debit with a nonzero debit amount; zero-debit rows are skipped.
		/// </summary>
		public void CreateNewPaymentApplications(UnappliedDebits debits)
		{
			_paymentApps = PaymentApplications.NewPaymentApplications();

			foreach (var debit in debits)
			{
				if (debit.AmountDebit != 0.0M)
				{
					var pa = _paymentApps.AddNew();
					pa.TransactionAmount = debit.AmountDebit;
					pa.TransactionDate = debit.DocumentDate;
					pa.ParentTransactionDetailID = 0;
					pa.DocumentType = debit.DocumentType;
					pa.TransactionDetailID = debit.ID;
					pa.CreditTransactionID = 0;
					pa.DocumentReferenceID = debit.DocumentID;
					pa.InvoiceNumber = debit.InvoiceNumber;
					pa.AmountDue = debit.AmountDue;
					pa.DocumentCheckStamp = debit.DocumentCheckStamp;
					pa.DocumentCheckID = debit.DocumentCheckID;
					pa.PaymentTermOverrideID = debit.PaymentTermsOverride;
					pa.HomeLocation = debit.HomeLocation;
					pa.PayorID = debit.PayorID;
					pa.DueDate = debit.DueDate;
					pa.PayorName = debit.PayorName;
					pa.HeaderMemo = debit.HeaderMemo;
				}
			}
		}
		#endregion

		#region Data Access

		#region Fetch

		/// <summary>
		/// Runs without a server round trip; the new object keeps the empty children set by its
		/// field initializers.
		/// </summary>
		[RunLocal]
		private void DataPortal_Create(Criteria criteria)
		{
		}

		/// <summary>
		/// All four reads share one SQL transaction; any failure rolls back and rethrows, leaving
		/// the caller without an object.
		/// </summary>
		private void DataPortal_Fetch(Criteria criteria)
		{

			using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();

				using (var tr = cn.BeginTransaction())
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
		/// The document must be read first because its ID replaces criteria.Id for the child
		/// queries; templates load no transaction.
		/// </summary>
		private void ExecuteFetch(SqlTransaction tr, Criteria criteria)
		{
			FetchDocument(tr, criteria);
			if (_document == null)
				return;
			criteria.Id = _document.ID;
			FetchReceipt(tr, criteria);
			FetchPaymentApplications(tr, criteria);
			if(!_isTemplate)
				FetchTransaction(tr, criteria);
		}

		private void FetchDocument(SqlTransaction tr, Criteria criteria)
		{
			using (var cmd = tr.Connection.CreateCommand())
			{
				cmd.Transaction = tr;
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.CommandTimeout = 0;
				// Command 0 reads one document by ID; command 1 reads by company and document
				// type. Any other value sets no command text. Only the first row is used either
				// way.
				switch (criteria.CommandNumber)
				{
					case 0:
						cmd.CommandText = "GetDocument";
						cmd.Parameters.AddWithValue("@DocumentID", criteria.Id);
						break;
					case 1:
						cmd.CommandText = "GetBeginningBalanceDocuments";
						cmd.Parameters.AddWithValue("@CompanyID", criteria.CompanyId);
						cmd.Parameters.AddWithValue("@DocType", criteria.DocType);
						break;
				}

				using (var dr = new SafeDataReader(cmd.ExecuteReader()))
				{
					// If no row comes back, the existing document is kept unchanged.
					if (dr.Read())
						_document = Document.GetDocument(dr);
				}
			}

		}

		private void FetchTransaction(SqlTransaction tr, Criteria criteria)
		{
			using (var cmd = tr.Connection.CreateCommand())
			{
				cmd.Transaction = tr;
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.CommandTimeout = 0;
				cmd.CommandText = "GetTransactionByDocID";
				cmd.Parameters.AddWithValue("@DocumentID", criteria.Id);

				using (var dr = new SafeDataReader(cmd.ExecuteReader()))
				{
					// Only the first row is read; with no rows the existing transaction stays in
					// place.
					if (dr.Read())
						_transaction = Transaction.GetTransaction(dr, true);
				}
			}
		}

		private void FetchReceipt(SqlTransaction tr, Criteria criteria)
		{
			using (var cmd = tr.Connection.CreateCommand())
			{
				cmd.Transaction = tr;
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.CommandTimeout = 0;
				cmd.CommandText = "GetReceiptsByDocumentID";
				cmd.Parameters.AddWithValue("@DocumentID", criteria.Id);

				using (var dr = new SafeDataReader(cmd.ExecuteReader()))
				{
					if(dr.Read())
						_receipt = Receipt.GetReceipt(dr);
				}
			}
		}

		private void FetchPaymentApplications(SqlTransaction tr, Criteria criteria)
		{
			using (var cmd = tr.Connection.CreateCommand())
			{
				cmd.Transaction = tr;
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.CommandTimeout = 0;
				cmd.CommandText = "GetPaymentApplications";
				cmd.Parameters.AddWithValue("@DocumentID", criteria.Id);

				using (var dr = new SafeDataReader(cmd.ExecuteReader()))
				{
					// Appends every returned row to the existing list rather than replacing it.
					while (dr.Read())
						_paymentApps.Add(PaymentApplication.GetPaymentApplication(dr));
				}
			}
		}
		#endregion

		#region Update

		/// <summary>
		/// Insert and update run the same child-saving steps inside one SQL transaction, rolled
		/// back on any error.
		/// </summary>
		protected override void DataPortal_Insert()
		{
			using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();

				using (var tr = cn.BeginTransaction())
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
		/// Order matters: the document is saved first so its ID can be given to the receipt and
		/// transaction, and the receipt is saved before the payment applications so they get its ID
		/// as PaymentID.
		/// </summary>
		private void UpdateChildren(SqlTransaction tr)
		{
			if (_document.IsNew)
				_document.Insert(tr, this);
			else
				_document.Update(tr, this);

			_receipt.DocumentID = _document.ID;

			if (_receipt.IsNew)
				_receipt.Insert(tr, this);
			else
				_receipt.Update(tr, this);

			foreach (var paymentApp in _paymentApps)
				paymentApp.PaymentID = _receipt.ID;

			_paymentApps.Update(tr, this);

			_transaction.DocumentID = _document.ID;

			if (_transaction.IsNew)
				_transaction.Insert(tr, this);
			else
				_transaction.Update(tr, this);
		}
		#endregion

		#region Delete

		private void DataPortal_Delete(Criteria criteria)
		{
		}
		#endregion

		#endregion

		#region Nested Classes
		/// <summary>
		/// Carries the lookup values to the data portal; CommandNumber chooses which query
		/// FetchDocument runs.
		/// </summary>
		[Serializable]
		private class Criteria
		{
			public int Id;
			public int DocType;
			public int CompanyId;
			public int CommandNumber;

			public Criteria(int id, int doctype, int companyid, int commandnumber)
			{
				Id = id;
				DocType = doctype;
				CompanyId = companyid;
				CommandNumber = commandnumber;
			}
		}
		#endregion
	}
}
