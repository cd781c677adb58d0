/*
 * Wraps one payment check as a single editable CSLA business object made of four child objects: a
 * Document header, a PaymentCheck with its detail lines and remittances, a general-ledger
 * Transaction, and a list of PaymentApplications. Callers fill in the check and call
 * PostTransaction to mirror its amount and detail lines into ledger lines. They then call Save,
 * which copies the check's date, amount and type onto the header and ledger before handing off to
 * the data portal. Fetching and writing each run inside one SQL transaction, and the document
 * header is written first so its ID can be stamped onto the check, the applications and the ledger
 * transaction. When IsTemplate is set, posting and the ledger write are skipped, and the fetch
 * path checks the same flag before loading the ledger transaction.
 */
using System;
using System.Text;

using System.Data.SqlClient;
using System.Data;
using Csla;
using Csla.Validation;
using Csla.Data;
using System.ComponentModel;

namespace TELLATIA.WinNetStar.Business
{
  [Serializable()]
  public class PaymentCheckDocument : BusinessBase<PaymentCheckDocument>, IMasterDocument
  {
    #region Properties

    /// <summary>
    /// Each child starts as a new, empty object, so the properties and PostTransaction work on a
    /// document that was never fetched; the fetch methods replace a child only when its query
    /// returns a row.
    /// </summary>
    private Transaction _transaction = Transaction.NewTransaction();
    private PaymentCheck _paymentCheck = PaymentCheck.NewPaymentCheck();
    private Document _document = Document.NewDocument();
    /// <summary>
    /// Set by callers through IsTemplate; Save copies it onto the header, and UpdateChildren and
    /// ExecuteFetch test it to leave the ledger transaction alone.
    /// </summary>
    private bool _isTemplate = false;
    /// <summary>
    /// UpdateChildren writes these only when the list is non-empty, after setting each PaymentID to
    /// the check's ID; Save links each application's check document to this header.
    /// </summary>
    private PaymentApplications _payApps = PaymentApplications.NewPaymentApplications();

    // We do not want code changed depending on the unique company ID. have to use a location now to populate the files and make sure the documentids dont overlap.
    public int LocationID
    {
        get
        {
            // Reads and writes go straight to the document header, so the value is stored with the
            // header rather than in this object.
            return _document.LocationId;
        }
        set
        {
            _document.LocationId = value;
        }
    }
    
    public bool IsTemplate
    {
      get
      {
        return _isTemplate;
      }
      set
      {
        _isTemplate = value;
      }
    }


    public int DocumentID
    {
      get
      {
        // Returns the header's ID, the same key used by Id, GetIdValue, Exists and
        // GetPaymentCheckDocument.
        return _document.ID;
      }
    }

    /// <summary>
    /// Is the transaction out of balance (amount debit and amount credit do not match)
    /// </summary>
    public bool OutOfBalance
    {
      get
      {
        return false;
      }
    }

    public decimal TransBalance
    {
      get
      {
        // Credits add and debits subtract, so a 100 credit with debits of 60 and 40 gives 0, and
        // debits above credits give a negative result; it is recomputed on each read.
        decimal balance = 0;
        foreach (TransactionDetail td in this._transaction.Details)
        {
          balance -= td.AmountDebit;
          balance += td.AmountCredit;
        }

        return balance;

      }
    }

    /// <summary>
    /// Rebuilds the ledger lines from the check: one credit line for the paying financial account,
    /// then one line per payment detail, then optionally the pay-to links. Existing lines are found
    /// and reused, so posting again after editing the check updates the same lines instead of
    /// adding duplicates. glaccountdesc and refacctdesc label only the credit line. Save later
    /// overwrites the posted dates set here.
    /// </summary>
    public void PostTransaction(string glaccountdesc, string refacctdesc, bool fromBillPaymentModule)
    {
      // Templates leave the transaction untouched, matching UpdateChildren, which does not write a
      // template's transaction.
      if (!this.IsTemplate)
      {
        _transaction.IsPosted = true;
        // The posted date comes from the header's Date as it stands at this call; Save later
        // resets Date and every posted date from the check's DocumentDate.
        _document.PostedDate = _document.Date;
        _transaction.PostedDate = _document.PostedDate;
        _transaction.DocumentDate = _document.PostedDate;

        // Create a new Transaction Detail for the FinancialAccount that paid the PaymentCheckDocument. 
        TransactionDetail tranDetail = null;

        // The payment-side credit line is recognised by a positive credit together with
        // DocumentLineID -1, the marker set below, so a repeat post finds and updates it.
        foreach (TransactionDetail td in _transaction.Details)
        {
          if(td.AmountCredit>0 && td.DocumentLineID==-1)
          {
            tranDetail = td;
            break;
          }
        }

        if(tranDetail ==null)
          tranDetail = this._transaction.Details.AddNew();
        tranDetail.GLAccountID = _paymentCheck.FinancialAccount;
        tranDetail.GlAccountDescription = glaccountdesc;
        // The credit equals the full check amount, while the detail lines below supply the
        // matching debits.
        tranDetail.AmountCredit = _paymentCheck.Amount;
        tranDetail.ReferencedAccountDescription = refacctdesc;
        // -1 means this line belongs to no payment detail, and it is half of the test used by the
        // search above.
        tranDetail.DocumentLineID = -1;
        // Surrogate key 1 is kept for the credit line and payment details are numbered from 2, so
        // the surrogate-key matching in UpdateChildren never ties a payment detail to this line.
        tranDetail.SurrogateKey = 1;

        // Keys are reassigned on every post in detail order: three payment details get 2, 3 and 4,
        // and the key is written to both the payment detail and its ledger line.
        int skey = 2;
        foreach (PaymentDetail paymentDetail in _paymentCheck.Details)
        {
             TransactionDetail tran = null;

            // Saved details are matched through their database ID, which UpdateChildren stored on
            // the ledger line as DocumentLineID; unsaved ones fall back to the surrogate key from
            // an earlier post, and a detail that matches neither gets a new ledger line.
            if (paymentDetail.DatabaseID > 0)
            {
              tran = _transaction.Details.FindDetailByDocumentLineID(paymentDetail.DatabaseID); 
            }
            else if (paymentDetail.SurrogateKey > 0)
            {
              tran = _transaction.Details.FindDetailBySurrogateKey(paymentDetail.SurrogateKey);               
            }

            if (tran == null)
              tran = this._transaction.Details.AddNew();
            tran.GLAccountID = paymentDetail.GLAccountID;
            paymentDetail.SurrogateKey = skey;
            tran.SurrogateKey = paymentDetail.SurrogateKey;
            skey++;
            tran.GlAccountDescription = paymentDetail.GLAccountDesc;

              // The sign picks the side: an amount of 25 becomes a 25 debit and -25 becomes a 25
              // credit, and the other side is zeroed so a reused line keeps no stale value.
              if (paymentDetail.Amount >= 0)
              {
                tran.AmountDebit = paymentDetail.Amount;
                tran.AmountCredit = 0;
              }
              else
              {
                tran.AmountCredit = paymentDetail.Amount * -1;
                tran.AmountDebit = 0;
              }

              tran.ReferencedAccountId = paymentDetail.ReferenceID;
              tran.ReferencedAccountDescription = paymentDetail.ReferenceDesc;
              tran.ReferenceType = paymentDetail.ReferenceType;
        }

        // Every ledger line with a nonzero referenced account gets that account as PayToID,
        // including lines not touched above; lines whose reference is 0 keep their PayToID.
        if(fromBillPaymentModule)
        {
          foreach (TransactionDetail td in this._transaction.Details)
          {
            if(td.ReferencedAccountId!=0)
            {
              td.PayToID = td.ReferencedAccountId;
            }
          }
      
        }

      }


    }


    public void RemoveTransactionDetail(JournalEntryDetail jedetail)
    {
     

    }
  /// <summary>
  /// Static, so one value is shared by every instance in the process; both NewPaymentCheckDocument
  /// overloads set it back to 0.
  /// </summary>
  private static int SessionRefID = 0;
    public void ResetSessionRefID()
    {
      SessionRefID = 0;
    }


    #endregion

    #region Base Properties

    [System.ComponentModel.DataObjectField(true, false)]
    public int Id
    {
      get
      {
        CanReadProperty("Id", true);
        return _document.ID;
      }
    }

    public bool ReadOnly
    {
      get
      {
        // True when any one of the header, check or transaction reports read-only; the payment
        // applications are not consulted.
        return (_document.ReadOnly || this._transaction.ReadOnly || this._paymentCheck.ReadOnly);
      }
    }

    public string BrokenRules
    {
      get
      {
        // This object's own rule descriptions come first, one per line, followed by the text from
        // the header, check, transaction and applications in that order, appended exactly as each
        // child returns it.
        StringBuilder sb = new StringBuilder();
        foreach (BrokenRule br in this.BrokenRulesCollection)
        {
          sb.Append(br.Description + Environment.NewLine);
        }

        sb.Append(this._document.BrokenRules);
        sb.Append(this._paymentCheck.BrokenRules);
        sb.Append(this._transaction.BrokenRules);
        sb.Append(this._payApps.BrokenRules);

        return sb.ToString();

      }

    }

    /// <summary>
    /// Runs ExistsCommand through the data portal and returns its Exists flag; subtype and
    /// reference are overwritten with whatever the command read, whether or not the check exists.
    /// </summary>
    public static bool Exists(int documentid, ref string subtype, ref string reference)
    {
      ExistsCommand existsCommand = DataPortal.Execute<ExistsCommand>(new ExistsCommand(documentid));
      subtype = existsCommand.SubType;
      reference = existsCommand.Reference;
      return existsCommand.Exists;

    }

    public Document Document
    {
      get
      {
        CanReadProperty("Document", true);
        return this._document;
      }
    }


    public Transaction Transaction
    {
      get
      {
        CanReadProperty("Transaction", true);
        return this._transaction;
      }
    }


    public PaymentCheck PaymentCheck
    {
      get
      {
        CanReadProperty("PaymentCheck", true);
        return this._paymentCheck;
      }
    }


    public PaymentApplications PaymentApps
    {
      get
      {
        CanReadProperty("PaymentApps", true);
        return this._payApps;
      }
    }


    public override bool IsValid
    {
      get
      {

        // A single invalid child makes the whole document invalid, and CSLA's Save refuses to save
        // an invalid object.
        return base.IsValid &&
          this._transaction.IsValid &&
          this._paymentCheck.IsValid &&
          this._document.IsValid &&
          this._payApps.IsValid;
      }
    }

    public override bool IsDirty
    {
      get
      {
        // A change in any child counts as a change to the whole document, so editing only a detail
        // line still marks it dirty.
        return (base.IsDirty ||
          this._transaction.IsDirty ||
          this._paymentCheck.IsDirty ||
          this._document.IsDirty ||
          this._payApps.IsDirty);
      }
    }

    /// <summary>
    /// Only gets the Payment Check Fields of data.
    /// </summary>
    public bool IsTemplateDirty
    {
      get
      {
        // Ignores the transaction, which is not written for a template, and the payment
        // applications.
        return (this._paymentCheck.IsDirty ||
          this._document.IsDirty);
      }
    }


    protected override object GetIdValue()
    {
      // The header ID also serves as this object's CSLA identity.
      return this._document.ID;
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
      // Both rule hooks are empty, so base.IsValid has no rules of its own and validity comes from
      // the children.
      this.AddCommonRules();
      this.AddCustomRules();
    }

    protected override void AddAuthorizationRules()
    {
    }
    #endregion

    #region Factory Methods

    public static bool CanGetObject()
    {
        // Each of these permission checks returns true, so the factories and Save pass their
        // permission tests.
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

    /// <summary>
    /// Sent through the data portal, where DataPortal_Execute fills its result fields; callers read
    /// Exists, SubType and Reference from the returned instance.
    /// </summary>
    [Serializable()]
    private class ExistsCommand : CommandBase
    {
      int _document_ID = 0;

      public bool Exists
      {
        get { return this._exists; }
      }

      public int Document_ID
      {
        get { return this._document_ID; }
      }

      public string SubType
      {
        get { return this._subtype; }
      }
      public string Reference
      {
        get { return this._reference; }
      }

      bool _exists = false;
      string _subtype = string.Empty;
      string _reference = string.Empty;

      public ExistsCommand(int documentid)
      {
        this._document_ID = documentid;
      }

      protected override void DataPortal_Execute()
      {
        using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
        {
          cn.Open();
          using (SqlCommand cm = cn.CreateCommand())
          {
            cm.CommandType = CommandType.StoredProcedure;
            // A timeout of 0 lets the procedure run with no time limit.
            cm.CommandTimeout = 0;
            cm.CommandText = "ExistsPaymentCheck";
            cm.Parameters.AddWithValue("@Document_ID", _document_ID);
            // The output parameters are seeded with the field defaults only so AddWithValue can
            // infer their types; ExecuteNonQuery replaces their values.
            cm.Parameters.AddWithValue("@Exists", _exists);
            cm.Parameters["@Exists"].Direction = ParameterDirection.Output;

            cm.Parameters.AddWithValue("@SubType", _subtype);
            cm.Parameters["@SubType"].Direction = ParameterDirection.Output;
            // The empty-string seed would give a size of 0, which ADO.NET rejects for a string
            // output parameter; -1 allows output of any length.
            cm.Parameters["@SubType"].Size = -1;

            cm.Parameters.AddWithValue("@Reference", _reference);
            cm.Parameters["@Reference"].Direction = ParameterDirection.Output;
            cm.Parameters["@Reference"].Size = -1;

            cm.ExecuteNonQuery();
            _exists = ((bool)cm.Parameters["@Exists"].Value);
            _subtype = ((string)cm.Parameters["@SubType"].Value);
            _reference = ((string)cm.Parameters["@Reference"].Value);

          }
        }
      }

    }


    private PaymentCheckDocument() { }

    public static PaymentCheckDocument NewPaymentCheckDocument()
    {
      if (!CanAddObject())
        throw new System.Security.SecurityException("User not authorized to add a MasterDocument");
      // DataPortal_Create ignores the criteria and does nothing, so the new object keeps the empty
      // children from the field initialisers.
      PaymentCheckDocument paymentcheckdocument = DataPortal.Create<PaymentCheckDocument>(new Criteria(0, 0, 0, 0));
      paymentcheckdocument.ResetSessionRefID();
      return paymentcheckdocument;
    }
    /// <summary>
    /// Builds a new, unsaved document pre-filled from an existing one: the header's type, location
    /// and balance, the check's payee, address, amount and account fields, and new copies of each
    /// payment detail and remittance. IDs, dates, the template flag, payment applications and
    /// ledger lines are not copied, so the copy has no ledger lines until PostTransaction runs.
    /// </summary>
    public static PaymentCheckDocument NewPaymentCheckDocument(PaymentCheckDocument basePC)
    {
        if (!CanAddObject())
            throw new System.Security.SecurityException("User not authorized to add a MasterDocument");
        PaymentCheckDocument paymentcheckdocument = DataPortal.Create<PaymentCheckDocument>(new Criteria(0, 0, 0, 0));
        paymentcheckdocument.ResetSessionRefID();
        paymentcheckdocument.Document.TypeID = basePC.Document.TypeID;
        paymentcheckdocument.Document.LocationId = basePC.Document.LocationId;
        paymentcheckdocument.Document.Balance = basePC.Document.Balance;
        paymentcheckdocument.PaymentCheck.Address1 = basePC.PaymentCheck.Address1;
        paymentcheckdocument.PaymentCheck.Address2 = basePC.PaymentCheck.Address2;
        paymentcheckdocument.PaymentCheck.Amount = basePC.PaymentCheck.Amount;
        paymentcheckdocument.PaymentCheck.City = basePC.PaymentCheck.City;
        paymentcheckdocument.PaymentCheck.Country = basePC.PaymentCheck.Country;
        paymentcheckdocument.PaymentCheck.CreditcardTypeId = basePC.PaymentCheck.CreditcardTypeId;
        paymentcheckdocument.PaymentCheck.FinancialAccount = basePC.PaymentCheck.FinancialAccount;
        paymentcheckdocument.PaymentCheck.FromPartyID = basePC.PaymentCheck.FromPartyID;
        paymentcheckdocument.PaymentCheck.Memo = basePC.PaymentCheck.Memo;
        paymentcheckdocument.PaymentCheck.MethodTypeId = basePC.PaymentCheck.MethodTypeId;
        paymentcheckdocument.PaymentCheck.PostalCode = basePC.PaymentCheck.PostalCode;
        paymentcheckdocument.PaymentCheck.Reference = basePC.PaymentCheck.Reference;
        paymentcheckdocument.PaymentCheck.State = basePC.PaymentCheck.State;
        paymentcheckdocument.PaymentCheck.Subtype = basePC.PaymentCheck.Subtype;
        paymentcheckdocument.PaymentCheck.ToPartyID = basePC.PaymentCheck.ToPartyID;
        paymentcheckdocument.PaymentCheck.TypeId = basePC.PaymentCheck.TypeId;
        foreach (PaymentDetail pd in basePC.PaymentCheck.Details)
        {
            // Only the listed fields are copied into each newly added line; keys and IDs from the
            // source line are not.
            PaymentDetail newpd = paymentcheckdocument.PaymentCheck.Details.AddNew();
            newpd.Amount = pd.Amount;
            newpd.Description = pd.Description;
            newpd.GLAccountDesc = pd.GLAccountDesc;
            newpd.GLAccountID = pd.GLAccountID;
            newpd.Quantity = pd.Quantity;
            newpd.ReferenceDesc = pd.ReferenceDesc;
            newpd.ReferenceID = pd.ReferenceID;
        }
        foreach (Remittance r in basePC.PaymentCheck.Remits)
        {
            Remittance newr = paymentcheckdocument.PaymentCheck.Remits.AddNew();
            newr.Credit = r.Credit;
            newr.Date = r.Date;
            newr.Discount = r.Discount;
            newr.GrossAmount = r.GrossAmount;
            newr.ReferenceDesc = r.ReferenceDesc;
            newr.ExchangeRateGainLoss = r.ExchangeRateGainLoss;
        }
        return paymentcheckdocument;
    }

    public static PaymentCheckDocument GetPaymentCheckDocument(int id)
    {
      if (!CanGetObject())
        throw new System.Security.SecurityException("User not authorized to view a PaymentCheckDocument");
      // CommandNumber 0 makes FetchDocument load the header by this ID.
      return DataPortal.Fetch<PaymentCheckDocument>(new Criteria(id, 0, 0, 0));
    }

    /// <summary>
    /// Before saving, brings the shared values into line: the template flag goes onto the header, a
    /// new document is typed as a payment check, the check amount becomes the header balance, and
    /// the check's DocumentDate becomes the date and posted date of the header, check, transaction
    /// and every ledger line. It then links each applied check document to the header and calls the
    /// CSLA save, which sends the object to DataPortal_Insert or DataPortal_Update.
    /// </summary>
    public override PaymentCheckDocument Save()
    {
      _document.isTemplate = this.IsTemplate;

      // Only unsaved headers (ID 0 or below) are typed here; a stored header keeps the type it was
      // loaded with.
      if (_document.ID <= 0)
        _document.TypeID = (int)Document.DocumentTypeInfo.ePaymentCheck;

      this._document.Balance = this._paymentCheck.Amount;
      // The assignment runs right to left: PostedDate gets the check's DocumentDate first, then
      // Date gets the same value.
      this._document.Date = this._document.PostedDate = this._paymentCheck.DocumentDate;

      // Runs after the type is set above, so a new check picks up the payment-check type.
      this._paymentCheck.TypeId = this._document.TypeID;
      
      this._paymentCheck.PostedDate = this._document.PostedDate;

      this._transaction.PostedDate = this._document.PostedDate;

      foreach (TransactionDetail td in this._transaction.Details)
      {
        td.PostedDate = this._transaction.PostedDate;
      }

      

      // Push the new payment check to the pay app
      for(int counter = (this._payApps.Count -1); counter>=0;counter--)
      {
        // Walks the applications from last to first and skips any with DocumentCheckID 0, which
        // have no check document to link.
        PaymentApplication pa = this._payApps[counter];
        if (pa.DocumentCheckID != 0)
        {
          _document.AssociateDocument(pa.DocumentCheckID, pa.DocumentCheckStamp);
        }
      }


      if (base.IsDeleted && !CanDeleteObject())
        throw new System.Security.SecurityException("User not authorized to remove a PaymentCheckDocument");
      if (base.IsNew && !CanAddObject())
        throw new System.Security.SecurityException("User not authorized to add a PaymentCheckDocument");
      else if (!CanEditObject())
        throw new System.Security.SecurityException("User not authorized to update a PaymentCheckDocument");
        // Callers should keep the returned instance, because the CSLA data portal can hand back a
        // different object from the one saved.
        return base.Save();
    }

    #endregion

    #region Data Access Methods

    /// <summary>
    /// Carries the fetch selectors through the data portal: CommandNumber picks the header query in
    /// FetchDocument, and ExecuteFetch overwrites Id with the loaded header's ID.
    /// </summary>
    [Serializable()]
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

    /// <summary>
    /// RunLocal keeps creation on the client; nothing needs loading because the field initialisers
    /// already built the empty children.
    /// </summary>
    [RunLocal()]
    private void DataPortal_Create(Criteria criteria)
    {
    }

    private void DataPortal_Fetch(Criteria criteria)
    {
      using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
      {
        cn.Open();
        // All reads share one SQL transaction; any exception rolls it back and is rethrown
        // unchanged.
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
        return;

      // For CommandNumber 1 the header is found by company and type, so Id is replaced with the
      // found header's ID before the check and transaction are looked up. If no row matched,
      // _document is still the empty header from the field initialiser.
      criteria.Id = _document.ID;
      
      FetchPaymentCheck(tr, criteria);
      if(!_isTemplate) // only get the transaction back -- not the templates.
      {
        FetchTransaction(tr, criteria);
      }
    }

    private void FetchDocument(SqlTransaction tr, Criteria criteria)
    {

      using (SqlCommand cm = tr.Connection.CreateCommand())
      {
        cm.Transaction = tr;
        // 0 loads one header by ID, 1 loads by company and document type, and any other value sets
        // no procedure.
        switch (criteria.CommandNumber)
        {
          case 0:
            cm.CommandText = "GetDocument";
            cm.Parameters.AddWithValue("@DocumentID", criteria.Id);
            break;
          case 1:
            cm.CommandText = "GetBeginningBalanceDocuments";
            cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyId);
            cm.Parameters.AddWithValue("@DocType", criteria.DocType);
            break;
        }
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandTimeout = 0;

        using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
        {
          // Only the first row is read; with no rows, the current _document is kept.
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
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandTimeout = 0;

        cm.CommandText = "GetTransactionByDocID";
        cm.Parameters.AddWithValue("@DocumentID", criteria.Id);
        using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
        {
          if (dr.Read())
          {
            // With no row, the empty transaction from the field initialiser stays in place.
            _transaction = Transaction.GetTransaction(dr, true);
          }
        }
      }
    }

    private void FetchPaymentCheck(SqlTransaction tr, Criteria criteria)
    {

      using (SqlCommand cm = tr.Connection.CreateCommand())
      {
        cm.Transaction = tr;
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandTimeout = 0;

        cm.CommandText = "GetPaymentCheckByDoc";
        cm.Parameters.AddWithValue("@DocumentID", criteria.Id);
        using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
        {
          if (dr.Read())
          {
            // With no row, the empty check from the field initialiser stays in place.
            _paymentCheck = PaymentCheck.GetPaymentCheck(dr);
          }
        }
      }
    }


    protected override void DataPortal_Insert()
    {
      using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
      {
        cn.Open();
        SqlTransaction tr = cn.BeginTransaction();
        try
        {
          // Insert and update do the same work, because UpdateChildren checks each child's IsNew;
          // the single SQL transaction makes the whole write all-or-nothing.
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
      // Need to insert the document first since the Transaction grabs the identity from it
      if (_document.IsNew)
        _document.Insert(tr, this);
      else
        _document.Update(tr, this);

      // Set only after the header write above, so a newly inserted header's ID is available here.
      _paymentCheck.DocumentID = this._document.ID;

      if (_paymentCheck.IsNew)
        _paymentCheck.Insert(tr, this);
      else
        _paymentCheck.Update(tr, this);

      if (this._payApps.Count > 0)
      {
        foreach (PaymentApplication pa in this._payApps)
        {
          // Stamped after the check is written, so a newly inserted check supplies its ID; an
          // empty list is not sent to the database.
          pa.PaymentID = this._paymentCheck.ID;
        }
        this._payApps.Update(tr, this);
      }

      if (!this._isTemplate)
      {
        this._transaction.DocumentID = this._document.ID;

        // Ties each ledger line to its payment detail through the surrogate keys PostTransaction
        // assigned, storing the detail's DatabaseID as DocumentLineID so a later post can find the
        // line again. The check was written above, and the credit line, key 1, matches no detail.
        foreach (PaymentDetail paymentDetail in _paymentCheck.Details)
        {
          foreach (TransactionDetail td in _transaction.Details)
          {
            if (paymentDetail.SurrogateKey == td.SurrogateKey)
            {
              td.DocumentLineID = paymentDetail.DatabaseID;
              break;
            }
          }
        }

        if (_transaction.IsNew)
          _transaction.Insert(tr, this);
        else
          _transaction.Update(tr, this);
      }

    }    

    private void DataPortal_Delete(Criteria criteria)
    {
      // do nothing
    }

    #endregion
  }
}
