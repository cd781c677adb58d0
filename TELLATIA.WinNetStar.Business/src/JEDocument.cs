/*
 * Combines a Document header, a JournalEntry with its lines, a ledger Transaction and the
 * document's sales-tax-payable details into one editable CSLA object that loads and saves them
 * together in one SQL transaction. PostTransaction rebuilds the Transaction lines and tax details
 * from the journal lines and gives both sides matching surrogate keys. After the journal is saved,
 * UpdateChildren uses those keys to link each ledger line and tax detail to its saved journal
 * line. Templates skip posting and save only the document and journal entry. Validity, dirtiness
 * and read-only state combine all parts, so a change to any child makes the whole document
 * savable.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Csla;
using Csla.Data;
using Csla.Security;
using Csla.Validation;
using System.Data.SqlClient;
using System.Data;

namespace TELLATIA.WinNetStar.Business
{
  [Serializable]
  public class JEDocument : BusinessBase<JEDocument>, IMasterDocument
  {
    /// <summary>
    /// Templates are saved without posting dates, ledger transaction, tax details or inventory
    /// updates; see Save and UpdateChildren.
    /// </summary>
    private bool _isTemplate = false;
    #region Data Properties


    public int LocationID
    {
      get
      {
        return _document.LocationId;
      }
      set
      {
        // The location is kept on both the document header and the journal entry.
        _document.LocationId = value;
        _journalEntry.LocationId = value;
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

        return _document.ID;
      }
    }

    public bool OutOfBalance
    {
      get
      {
        // Example: journal debits 100 and credits 100 give JEBalance 0, but ledger lines holding
        // credits 80 against debits 100 give TransBalance -20, so the document is out of balance.
        if (JEBalance != 0 || TransBalance != 0)
          return true;
        else
          return false;
      }
    }

    public decimal JEBalance
    {
      get
      {
        // Sums credits minus debits over all journal lines; zero means they balance, and a
        // negative result means debits exceed credits.
        decimal balance = 0;

        foreach (JournalEntryDetail dtl in _journalEntry.Details)
        {
          balance -= dtl.AmountDebit;
          balance += dtl.AmountCredit;
        }

        return balance;
      }
    }

    public decimal JEDebit
    {
      get
      {
        decimal debit = 0;
        foreach (JournalEntryDetail dtl in _journalEntry.Details)
        {
          debit += dtl.AmountDebit;
        }
        return debit;
      }
    }

    public decimal TransBalance
    {
      get
      {
        decimal balance = 0;

        foreach (TransactionDetail dtl in _transaction.Details)
        {
          balance -= dtl.AmountDebit;
          balance += dtl.AmountCredit;
        }

        return balance;
      }
    }




    /// <summary>
    /// Does nothing for templates. Otherwise call it before saving: it sets posting dates and makes
    /// the Transaction lines mirror the journal lines, reusing a ledger line that matches by saved
    /// JEDetailID or surrogate key and adding any that are missing.
    /// </summary>
    public void PostTransaction(int CompanyID, int SalesTaxPayableAcctID)
    {
      if (!IsTemplate)
      {
        SalesTaxTypes taxItems = null;
        int count;

        _document.PostedDate = _document.Date;

        _journalEntry.PostedDate = _document.PostedDate;
        _journalEntry.DocumentDate = _document.Date;

        _transaction.IsPosted = true;
        _transaction.PostedDate = _document.PostedDate;
        _transaction.DocumentDate = _document.PostedDate;

        // All tax details are cleared, back to front so removals do not shift indexes still to be
        // visited, and are rebuilt from the journal lines below.
        for (int index = _taxDetails.Count - 1; index >= 0; index--)
          _taxDetails.RemoveAt(index);

        count = 1;
        foreach (JournalEntryDetail jedtl in _journalEntry.Details)
        {
          jedtl.DocumentDate = _journalEntry.DocumentDate;
          jedtl.PostedDate = _journalEntry.PostedDate;

          TransactionDetail trnDtl = null;

          // The lookup uses the surrogate key from before renumbering, so a line matched here is
          // the one that was linked to it last time.
          if (jedtl.JEDetailID > 0)
            trnDtl = _transaction.Details.FindDetailByDocumentLineID(jedtl.JEDetailID);
          else if (jedtl.SurrogateKey > 0)
            trnDtl = _transaction.Details.FindDetailBySurrogateKey(jedtl.SurrogateKey);

          if (trnDtl == null)
            trnDtl = _transaction.Details.AddNew();

          trnDtl.GLAccountID = jedtl.GLAccountID;
          // Journal and ledger lines are renumbered 1, 2, 3 and so on in journal order;
          // UpdateChildren pairs them by this shared key after saving.
          jedtl.SurrogateKey = count;
          trnDtl.SurrogateKey = jedtl.SurrogateKey;
          count++;
          trnDtl.GlAccountDescription = jedtl.GlAccountDescription;
          trnDtl.AmountDebit = jedtl.AmountDebit;
          trnDtl.AmountCredit = jedtl.AmountCredit;
          trnDtl.PostedDate = jedtl.PostedDate;
          trnDtl.Quantity = jedtl.Quantity;
          trnDtl.ReferencedAccountId = jedtl.ReferencedAccountID;
          trnDtl.ReferencedAccountDescription = jedtl.ReferencedAccountDescription;
          trnDtl.ReferenceType = jedtl.ReferenceType;


          // Only lines posted to the sales-tax-payable account produce a tax detail, and only when
          // ReferencedAccountID names a known sales tax type; the tax type list is fetched at most
          // once per call.
          if (jedtl.GLAccountID == SalesTaxPayableAcctID)
          {
            //add tax detail
            if (taxItems == null)
              taxItems = SalesTaxTypes.GetSalesTaxTypes();

            SalesTaxType taxItem = taxItems.FindSalesTaxItemByID(jedtl.ReferencedAccountID);

            if (taxItem != null)
            {
              DocumentSalesTaxPayableDetail taxdtl = this._taxDetails.AddNew();

              taxdtl.SurrogateIntegerKey = jedtl.SurrogateKey;
              taxdtl.DocumentType = "Journal Entry";
              taxdtl.LocationId = this.LocationID;
              taxdtl.SalestaxitemId = taxItem.Id;
              taxdtl.SalestaxitemDescription = taxItem.SalesTaxName;
              // Signed as credit minus debit: a line crediting 50 gives 50, and one debiting 50
              // gives -50.
              taxdtl.LineAmount = taxdtl.SalesTaxAmount = jedtl.AmountCredit - jedtl.AmountDebit;
              taxdtl.SalestaxagencyId = taxItem.SupplierId;
              taxdtl.DueDateString = jedtl.DocumentDateString;
            }
          }
        }
      }
    }

    /// <summary>
    /// Removes only the first ledger line linked to this journal line; a journal line that was
    /// never saved is matched by its surrogate key.
    /// </summary>
    public void RemoveTransactionDetail(JournalEntryDetail jedetail)
    {
      foreach (TransactionDetail d in _transaction.Details)
      {
        if (jedetail.JEDetailID > 0 ? jedetail.JEDetailID == d.DocumentLineID : (jedetail.SurrogateKey > 0 && jedetail.SurrogateKey == d.SurrogateKey))
        {
          _transaction.Details.Remove(d);
          // Stopping after the first removal also keeps the foreach from going on over a list it
          // has just changed.
          break;
        }
      }
    }

    /// <summary>
    /// Static, so it is shared by every JEDocument in the process; creating a new document resets
    /// it for all of them.
    /// </summary>
    private static int SessionRefID = 0;
    public void ResetSessionRefID()
    {
      SessionRefID = 0;
    }

public bool ReadOnly
    {
      get
      {
        // True when any of the three parts is read-only.
        return _document.ReadOnly || _transaction.ReadOnly || _journalEntry.ReadOnly;
      }
    }

    #endregion

    #region ObjectModelProperties

    [System.ComponentModel.DataObjectField(true, false)]
    public int Id
    {
      get
      {
        CanReadProperty("Id", true);
        return _document.ID;
      }
    }

    public string BrokenRules
    {
      get
      {
        // Lists this object's own broken rules one per line, then appends each part's BrokenRules
        // text.
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        foreach (BrokenRule b in this.BrokenRulesCollection)
        {
          sb.Append(b.Description + Environment.NewLine);
        }
        sb.Append(_document.BrokenRules);
        sb.Append(_journalEntry.BrokenRules);
        sb.Append(_transaction.BrokenRules);

        return sb.ToString();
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

    public JournalEntry JournalEntry
    {
      get
      {
        CanReadProperty("JournalEntry", true);
        return _journalEntry;
      }
    }



    public override bool IsValid
    {
      get
      {
        // Includes every part, so a broken rule in any child makes the whole document invalid.
        return base.IsValid && _transaction.IsValid && _journalEntry.IsValid && _document.IsValid;
      }
    }

    public override bool IsDirty
    {
      get
      {
        return base.IsDirty || _transaction.IsDirty || _journalEntry.IsDirty || _document.IsDirty;
      }
    }

    public bool IsTemplateDirty
    {
      get
      {
        // Leaves out the Transaction, which is not saved for templates.
        return _journalEntry.IsDirty || _document.IsDirty;
      }
    }

    #endregion

    #region Common Overrides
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


    #region Factory Methods
    /// <summary>
    /// Every new JEDocument starts with empty parts; a fetch replaces the ones it finds rows for.
    /// </summary>
    private Transaction _transaction = Transaction.NewTransaction();
    private JournalEntry _journalEntry = JournalEntry.NewJournalEntry();
    private Document _document = Document.NewDocument();
    private DocumentSalesTaxPayableDetails _taxDetails = DocumentSalesTaxPayableDetails.NewDocumentSalesTaxPayableDetails();

    private JEDocument() { /* require use of factory methods */ }

    public static JEDocument NewJEDocument()
    {
      if (!JEDocument.CanAddObject())
        throw new System.Security.SecurityException("User not authorized to add a MasterDocument");

      // DataPortal_Create does nothing with the criteria, so all parts come from the field
      // initializers.
      JEDocument aJEDocument = DataPortal.Create<JEDocument>(new Criteria(0, 0, 0, 0));

      aJEDocument.ResetSessionRefID();

      return aJEDocument;
    }

    public static JEDocument NewJEDocument(JEDocument baseJE)
    {
      if (!JEDocument.CanAddObject())
        throw new System.Security.SecurityException("User not authorized to add a MasterDocument");

      JEDocument aJEDocument = DataPortal.Create<JEDocument>(new Criteria(0, 0, 0, 0));

      // Copies header, memo, amount and line values but not IDs, dates, surrogate keys or
      // IsTemplate, so the copy saves as a new non-template document with new lines.
      aJEDocument.Document.TypeID = baseJE.Document.TypeID;
      aJEDocument.Document.LocationId = baseJE.Document.LocationId;
      aJEDocument.Document.Balance = baseJE.Document.Balance;

      aJEDocument.JournalEntry.Memo = baseJE.JournalEntry.Memo;
      aJEDocument.JournalEntry.Amount = baseJE.JournalEntry.Amount;
      aJEDocument.JournalEntry.LocationId = baseJE.JournalEntry.LocationId;
      foreach (JournalEntryDetail b in baseJE.JournalEntry.Details)
      {
        JournalEntryDetail a = aJEDocument.JournalEntry.Details.AddNew();
        a.GLAccountID = b.GLAccountID;
        a.GlAccountDescription = b.GlAccountDescription;
        a.Memo = b.Memo;
        a.AmountCredit = b.AmountCredit;
        a.AmountDebit = b.AmountDebit;
        a.ReferencedAccountID = b.ReferencedAccountID;
        a.ReferencedAccountDescription = b.ReferencedAccountDescription;
        a.Quantity = b.Quantity;
      }
      return aJEDocument;
    }



    public static JEDocument GetJEDocument(int id)
    {
      if (!JEDocument.CanGetObject())
        throw new System.Security.SecurityException("User not authorized to view a JEDocument");

      JEDocument aJEDocument = DataPortal.Fetch<JEDocument>(new Criteria(id, 0, 0, 0));

      return aJEDocument;
    }

    public static JEDocument GetBeginBalanceDocument(int companyid)
    {
      if (!JEDocument.CanGetObject())
        throw new System.Security.SecurityException("User not authorized to view a JEDocument");

      // Command 1 looks the document up by company and a document type of 15 instead of by ID.
      JEDocument aJEDocument = DataPortal.Fetch<JEDocument>(new Criteria(0, 15, companyid, 1));

      return aJEDocument;
    }

    public override JEDocument Save()
    {

      // The template flag and change marker must be set on the header before base.Save runs the
      // insert or update.
      _document.isTemplate = this.IsTemplate;

      if (IsDirty)
        _document.DocumentHasChanged();

      // Non-template documents post on the document date.
      if (!_isTemplate)
        _document.PostedDate = _document.Date;

      if (this.IsDeleted && !JEDocument.CanDeleteObject())
        throw new System.Security.SecurityException("User not authorized to remove a JEDocument");
      else if (this.IsNew && !JEDocument.CanAddObject())
        throw new System.Security.SecurityException("User not authorized to add a JEDocument");
      else if (!JEDocument.CanEditObject())
        throw new System.Security.SecurityException("User not authorized to update a JEDocument");

      return base.Save();
    }
    #endregion


    #region Internal Factory Methods

    /// <summary>
    /// RunLocal keeps creation on the client; nothing is loaded here.
    /// </summary>
    [RunLocal()]
    private void DataPortal_Create(Criteria criteria)
    {
    }



    // called to load data
    private void DataPortal_Fetch(Criteria criteria)
    {
      using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
      {
        cn.Open();

        // All reads share one transaction, which is committed after the last fetch and rolled back
        // on error.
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

    // populate properties with row data
    private void ExecuteFetch(SqlTransaction tr, Criteria criteria)
    {
      FetchDocument(tr, criteria);

      if (_document == null)
        return;

      // The begin-balance lookup finds the document by company, so its ID is copied into the
      // criteria for the child fetches, which query by document ID.
      criteria.Id = _document.ID;

      FetchJournalEntry(tr, criteria);

      if (!_isTemplate)
      {
        FetchTransaction(tr, criteria);
        FetchTaxDetails(tr, criteria);
      }
    }

    /// <summary>
    /// Reads only the first row; if the procedure returns none, _document is left as it was.
    /// </summary>
    private void FetchDocument(SqlTransaction tr, Criteria criteria)
    {
      using (SqlCommand cmd = tr.Connection.CreateCommand())
      {
        cmd.Transaction = tr;
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.CommandTimeout = 0;

        // CommandNumber 0 selects by document ID and 1 by company and document type; any other
        // value leaves CommandText unset.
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

        using (SafeDataReader dr = new SafeDataReader(cmd.ExecuteReader()))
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
      using (SqlCommand cmd = tr.Connection.CreateCommand())
      {
        cmd.Transaction = tr;
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.CommandTimeout = 0;
        cmd.CommandText = "GetTransactionByDocID";

        cmd.Parameters.AddWithValue("@DocumentID", criteria.Id);
        using (SafeDataReader dr = new SafeDataReader(cmd.ExecuteReader()))
        {
          if (dr.Read())
          {
            _transaction = Transaction.GetTransaction(dr, true);
          }
        }
      }
    }

    private void FetchJournalEntry(SqlTransaction tr, Criteria criteria)
    {
      using (SqlCommand cmd = tr.Connection.CreateCommand())
      {
        cmd.Transaction = tr;
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.CommandTimeout = 0;
        cmd.CommandText = "GetJournalEntryByDoc";

        cmd.Parameters.AddWithValue("@DocumentID", criteria.Id);
        using (SafeDataReader dr = new SafeDataReader(cmd.ExecuteReader()))
        {
          if (dr.Read())
          {
            _journalEntry = JournalEntry.GetJournalEntry(dr, true);
          }
        }
      }
    }

    

    private void FetchTaxDetails(SqlTransaction tr, Criteria criteria)
    {

      using (SqlCommand cmd = tr.Connection.CreateCommand())
      {
        cmd.Transaction = tr;
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.CommandTimeout = 0;
        cmd.CommandText = "GetSalesTaxPayableDetailsByDoc";
        cmd.Parameters.AddWithValue("@DocumentID", criteria.Id);
        using (SafeDataReader dr = new SafeDataReader(cmd.ExecuteReader()))
        {
          // Unlike the other fetches, the tax detail collection is built from the whole reader,
          // not just its first row.
          _taxDetails = DocumentSalesTaxPayableDetails.GetDocumentSalesTaxPayableDetails(dr);
        }
      }
    }

    /// <summary>
    /// Insert and Update both run UpdateChildren inside one transaction; UpdateChildren chooses
    /// insert or update for each part from that part's IsNew.
    /// </summary>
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
      // The header is saved first so its ID exists for the journal entry and the transaction.
      if (this._document.IsNew)
        this._document.Insert(tr, this);
      else
        this._document.Update(tr, this);

      _journalEntry.DocumentID = _document.ID;

      // The journal is saved before linking, so the JEDetailID values its lines hold after saving
      // are the ones copied to the matching ledger lines and tax details below.
      if (this._journalEntry.IsNew)
        this._journalEntry.Insert(tr, this);
      else
        this._journalEntry.Update(tr, this);

      if (!_isTemplate)
      {
        _transaction.DocumentID = _document.ID;
        foreach (JournalEntryDetail jedtl in this._journalEntry.Details)
        {
          foreach (TransactionDetail trnDtl in _transaction.Details)
          {
            // Pairs lines by the surrogate keys assigned in PostTransaction; the first match wins.
            if (jedtl.SurrogateKey == trnDtl.SurrogateKey)
            {
              trnDtl.DocumentLineID = jedtl.JEDetailID;
              break;
            }
          }
          foreach (DocumentSalesTaxPayableDetail tdtl in _taxDetails)
            if (jedtl.SurrogateKey == tdtl.SurrogateIntegerKey)
            {
              tdtl.SourceDocumentId = _document.ID;
              tdtl.LineitemId = jedtl.JEDetailID;
              break;
            }
        }

        if (_transaction.IsNew)
          _transaction.Insert(tr, this);
        else
          _transaction.Update(tr, this);

        // Tax details, inventory and average cost are updated last, and only for non-templates,
        // after the transaction is saved.
        _taxDetails.Update(tr, this);
        _document.UpdateInventory(tr);
        _document.UpdateAverageCost(tr);
      }
    }

    private void DataPortal_Delete(Criteria criteria)
    {
    }
    #endregion

    /// <summary>
    /// Id and CommandNumber drive FetchDocument; DocType and CompanyId are used only by command 1.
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



  }
}
