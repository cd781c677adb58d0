/*
 * Represents one accounting transaction header and the list of TransactionDetail lines it owns,
 * kept as a CSLA business object that can be bound to forms. It loads through stored procedures
 * that return the header row and then the detail rows from one reader. It saves in one of two
 * ways: as a root through DataPortal inside its own SqlTransaction, or as a child whose Insert,
 * Update and DeleteSelf are called by a parent document with the parent's SqlTransaction. The
 * _details list is shared state: its ListChanged and OnReconciled events must be wired to this
 * object each time the list is created, replaced or deserialized. A timestamp in _checkStamp is
 * taken from each fetch, insert and update and is sent back on the next update.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Text;
using System.Security.Principal;
using Csla;
using Csla.Data;
using Csla.Validation;
using Csla.Security;


namespace TELLATIA.WinNetStar.Business {
  /// <summary>
  /// An object containing public
  /// properties that represent the contents of 
  /// the Transaction table.</summary>
  /// <remarks>
  /// This class can be data bound and
  /// used directly as a WinForms data source.
  /// </remarks>

[Serializable()] 
  public class Transaction : BusinessBase<Transaction>{

    /// <summary>
    /// Members take default int values in declaration order, from eNA = 0 to eNoteReceivable = 12,
    /// so inserting or reordering members shifts the numbers of every member after that point.
    /// </summary>
    public enum ReferenceType
    {
      eNA,
      ePart,
      eWholegood,
      eCustomer,
      eCoreCharge,
      eCoreReturn,
      eEmployee,
      eSupplier,
      eCCPurchase,
      eFixedAsset,
      eSalesTax,
      eGLControl,
      eNoteReceivable
    }

    #region Business Methods

    #region Attributes
    /// <summary>
    /// Set to a new Guid each time an instance is built; none of the data methods in this class
    /// read it from or write it to the database.
    /// </summary>
    private Guid _gSurrogateKey = System.Guid.NewGuid();
    public Guid gSurrogateKey
    {
      get
      {
        return _gSurrogateKey;
      }
      set
      {
        _gSurrogateKey = value;
      }
    }
    #endregion

    #region Events

    /// <summary>
    /// The event's backing field is left out of serialization, so a deserialized copy starts with
    /// no subscribers until callers subscribe again.
    /// </summary>
    [field:NonSerialized()]
    public event ReconciledDelegate OnReconciled;

    public delegate void ReconciledDelegate(object obj, EventArgs e);

    public void defaultHandler(object obj, EventArgs e)
    {
      // do nothing
    }
    internal void ReconciledHandler(object obj, EventArgs e)
    {
      // Raises OnReconciled with this Transaction as sender, so subscribers see the header rather
      // than the detail list that raised it. If nothing has subscribed, nothing is raised.
      ReconciledDelegate handler = this.OnReconciled;
      if (handler != null)
        handler(this, new EventArgs());
    }
    #endregion

    #region  FunctionsSubroutines

    /// <summary>
    /// Throws when the summed debits of all detail lines differ from the summed credits. Insert and
    /// Update call it before they run any SQL, so an unbalanced child transaction aborts the
    /// parent's save inside its SqlTransaction. Example: debits 100 + 0 and credits 60 + 40 both
    /// total 100, so it passes; an empty list gives 0 = 0 and also passes.
    /// </summary>
    internal void CheckBalance()
    {
      decimal debitsum = 0.00m;
      decimal creditsum = 0.00m;
      foreach (TransactionDetail transdt in this._details)
      {
        debitsum += transdt.AmountDebit;
        creditsum += transdt.AmountCredit;
      }

      if (creditsum != debitsum)
      {
        
        // DataPortal_Insert and DataPortal_Update do not call this method, so on the root save
        // path balance is enforced only by the DetailsInBalance rule through IsValid.
        throw new Csla.Validation.ValidationException("GateKeeper:  Out of balance");
        //This transaction is Out of Balance and cannot be saved
      }
    }

    /// <summary>
    /// Exposes the protected MarkOld so outside code can flag the object as already stored; after
    /// that IsNew is false and a later save takes the update path instead of the insert path.
    /// </summary>
    public void MakeOld()
    {
      MarkOld();
    }

    /// <summary>
    /// Reports the detail list's ReadOnly state rather than a state of the header.
    /// </summary>
    public bool ReadOnly
    {
      get { return _details.ReadOnly; }
    }
    #endregion
    #endregion

    #region Properties and Methods


    #region Properties

    [System.ComponentModel.DataObjectField(true, true)]
    public int ID
    {
        get
        {
           // CanReadProperty with true throws when reading is denied; AddAuthorizationRules adds
           // no rules, so this class itself defines no restriction.
           CanReadProperty("ID", true);
            return _id;
        }
    }

    /// <summary>
    /// Builds one text from the header's broken rules, each prefixed "Transaction:" and ended with
    /// a newline, followed by each detail's own BrokenRules text prefixed "TransactionDetail:".
    /// With one broken header rule and a detail that reports nothing, the result is that one line
    /// followed by "TransactionDetail:" with nothing after it.
    /// </summary>
    public string BrokenRules
    {
      get
      {
        StringBuilder sb = new StringBuilder();

        int iii;
        // Counts from 0 through Count - 1; an empty collection runs no passes.
        for (iii = 0; iii <= BrokenRulesCollection.Count - 1;iii ++)
        {
          sb.Append("Transaction:" + BrokenRulesCollection[iii].Description + Environment.NewLine);
        }

        foreach (TransactionDetail transd in this._details)
        {
          sb.Append("TransactionDetail:" + transd.BrokenRules);
        }

        return sb.ToString();
      }
    }
        
    public int DocumentID
    {
      get
      {
        CanReadProperty("DocumentID", true);
        return _documentID;
      }
      set
      {
        CanWriteProperty("DocumentID", true);
        // Only a real change is stored; PropertyHasChanged then marks the object dirty and re-runs
        // the rules for that property, so setting the same value again does neither.
        if (!_documentID.Equals(value))
        {
          _documentID = value;
          PropertyHasChanged("DocumentID");
        }
      }
    }
        
    public int OriginalID
    {
      get
      {
        CanReadProperty("OriginalID", true);
        return _originalID;
      }
      set
      {
        CanWriteProperty("OriginalID", true);
        if (!_originalID.Equals(value))
        {
          _originalID = value;
          PropertyHasChanged("OriginalID");
        }
      }
    }
        
    public bool IsPosted
    {
      get
      {
        CanReadProperty("IsPosted", true);
        return _isPosted;
      }
      set
      {
        CanWriteProperty("IsPosted", true);
        if (!_isPosted.Equals(value))
        {
          _isPosted = value;
          PropertyHasChanged("IsPosted");
        }
      }
    }
        
    public DateTime DocumentDate
    {
      get
      {
        CanReadProperty("DocumentDate", true);
        return _documentDate.Date;
      }
      set
      {
        CanWriteProperty("DocumentDate", true);
        if (! _documentDate.Date.Equals(value))
        {
          // Replaces the whole SmartDate rather than changing its value, so the new one gets the
          // settings of the SmartDate(DateTime) constructor.
          _documentDate = new Csla.SmartDate(value);
          PropertyHasChanged("DocumentDate");
        }
      }
    }
        
    public string DocumentDateString
    {
      get
      {
        CanReadProperty("DocumentDateString", true);
        return _documentDate.Text;
      }
      set
      {
        CanWriteProperty("DocumentDateString", true);
        // Null becomes an empty string, which SmartDate reads as an empty date and which breaks
        // the StringRequired rule on DocumentDateString.
        if (value == null) value = string.Empty;
        // The cast to object picks the Equals(object) overload, so the string itself is passed to
        // the comparison.
        if (! _documentDate.Equals((object)value))
        {
          _documentDate.Text = value;
          PropertyHasChanged("DocumentDateString");
        }
      }
    }
        
    public String CreatedBy
    {
      get
      {
        CanReadProperty("CreatedBy", true);
        return _createdBy;
      }
      set
      {
        CanWriteProperty("CreatedBy", true);
        if (value == null) value = string.Empty;
        // Null was already turned into an empty string above, so the comparison never receives
        // null from the setter.
        if (! _createdBy.Equals(value))
        {
          _createdBy = value;
          PropertyHasChanged("CreatedBy");
        }
      }
    }
        
    /// <summary>
    /// Read-only; the created time can only be changed through CreatedDateTimeString.
    /// </summary>
    public DateTime CreatedDateTime
    {
      get
      {
        CanReadProperty("CreatedDateTime", true);
        return _createdDateTime.Date;
      }
    }
        
    public string CreatedDateTimeString
    {
      get
      {
        CanReadProperty("CreatedDateTimeString", true);
        return _createdDateTime.Text;
      }
      set
      {
        CanWriteProperty("CreatedDateTimeString", true);
        if (value == null) value = string.Empty;
        if (! _createdDateTime.Equals((object)value))
        {
          _createdDateTime.Text = value;
          PropertyHasChanged("CreatedDateTimeString");
        }
      }
    }
        
    public String LastModifiedBy
    {
      get
      {
        CanReadProperty("LastModifiedBy", true);
        return _lastModifiedBy;
      }
      set
      {
        CanWriteProperty("LastModifiedBy", true);
        if (value == null) value = string.Empty;
        if (! _lastModifiedBy.Equals(value))
        {
          _lastModifiedBy = value;
          PropertyHasChanged("LastModifiedBy");
        }
      }
    }
        
    public DateTime LastModifiedDate
    {
      get
      {
        CanReadProperty("LastModifiedDate", true);
        return _lastModifiedDate.Date;
      }
    }
        
    public string LastModifiedDateString
    {
      get
      {
        CanReadProperty("LastModifiedDateString", true);
        return _lastModifiedDate.Text;
      }
      set
      {
        CanWriteProperty("LastModifiedDateString", true);
        if (value == null) value = string.Empty;
        if (! _lastModifiedDate.Equals((object)value))
        {
          _lastModifiedDate.Text = value;
          PropertyHasChanged("LastModifiedDateString");
        }
      }
    }
        
    public DateTime PostedDate
    {
      get
      {
        CanReadProperty("PostedDate", true);
        return _postedDate.Date;
      }
      set
      {
        CanWriteProperty("PostedDate", true);
        if (! _postedDate.Date.Equals(value))
        {
          _postedDate = new Csla.SmartDate(value);
          // A change to the header's posted date is copied into every detail line before the
          // change is reported. PostedDateString does not do this copy.
          foreach (TransactionDetail transd in this._details)
          {
                transd.PostedDate = value;
          }
          PropertyHasChanged("PostedDate");
        }
      }
    }
        
    public string PostedDateString
    {
      get
      {
        CanReadProperty("PostedDateString", true);
        return _postedDate.Text;
      }
      set
      {
        CanWriteProperty("PostedDateString", true);
        if (value == null) value = string.Empty;
        if (! _postedDate.Equals((object)value))
        {
          _postedDate.Text = value;
          PropertyHasChanged("PostedDateString");
        }
      }
    }
        
    public String CurrencyID
    {
      get
      {
        CanReadProperty("CurrencyID", true);
        return _currencyID;
      }
      set
      {
        CanWriteProperty("CurrencyID", true);
        if (value == null) value = string.Empty;
        if (! _currencyID.Equals(value))
        {
          _currencyID = value;
          PropertyHasChanged("CurrencyID");
        }
      }
    }
        
    /// <summary>
    /// A value of 0 is sent to the database as NULL by both parameter builders.
    /// </summary>
    public double CurrencyExchangeRate
    {
      get
      {
        CanReadProperty("CurrencyExchangeRate", true);
        return _currencyExchangeRate;
      }
      set
      {
        CanWriteProperty("CurrencyExchangeRate", true);
        if (!_currencyExchangeRate.Equals(value))
        {
          _currencyExchangeRate = value;
          PropertyHasChanged("CurrencyExchangeRate");
        }
      }
    }
        
    public bool SystemGenerated
    {
      get
      {
        CanReadProperty("SystemGenerated", true);
        return _systemGenerated;
      }
      set
      {
        CanWriteProperty("SystemGenerated", true);
        if (!_systemGenerated.Equals(value))
        {
          _systemGenerated = value;
          PropertyHasChanged("SystemGenerated");
        }
      }
    }
        
    public bool RecurringYN
    {
      get
      {
        CanReadProperty("RecurringYN", true);
        return _recurringYN;
      }
      set
      {
        CanWriteProperty("RecurringYN", true);
        if (!_recurringYN.Equals(value))
        {
          _recurringYN = value;
          PropertyHasChanged("RecurringYN");
        }
      }
    }
        
    public bool Reversal
    {
      get
      {
        CanReadProperty("Reversal", true);
        return _reversal;
      }
      set
      {
        CanWriteProperty("Reversal", true);
        if (!_reversal.Equals(value))
        {
          _reversal = value;
          PropertyHasChanged("Reversal");
        }
      }
    }
        
    public bool IsVoided
    {
      get
      {
        CanReadProperty("IsVoided", true);
        return _isVoided;
      }
      set
      {
        CanWriteProperty("IsVoided", true);
        if (!_isVoided.Equals(value))
        {
          _isVoided = value;
          PropertyHasChanged("IsVoided");
        }
      }
    }
        
    public TransactionDetails Details
    {
      get
      {
        CanReadProperty("Details", true);
        return _details;
      }
    }

    /// <summary>
    /// Combines header rules with the detail list's validity; CSLA's Save refuses to save an object
    /// that is not valid, so one invalid detail blocks the whole save.
    /// </summary>
    public override bool IsValid
    {
      get
      {
        return base.IsValid && _details.IsValid;
      }
    }

    /// <summary>
    /// A change in any detail alone makes the header report dirty. Code that must know whether the
    /// header row itself changed checks base.IsDirty instead.
    /// </summary>
    public override bool IsDirty
    {
      get
      {
        return base.IsDirty || _details.IsDirty;
      }
    }

    /// <summary>
    /// _id stays 0 until ExecuteInsert reads back the new key or FetchObject loads it.
    /// </summary>
    protected override object GetIdValue()
    {
      return _id;
    }
    #endregion
 
    #region Validation & Business Rules


        /// <summary>
        /// Each add, removal or item change in the detail list re-runs the rules filed under
        /// "TransactionDetails", which is where DetailsInBalance is registered, so balance is
        /// checked again on every detail edit.
        /// </summary>
        private void HandleTransactionDetailsChange(object sender, EventArgs e)
        {
          ValidationRules.CheckRules("TransactionDetails");
        }

        /// <summary>
        /// Does the same debit and credit sum as CheckBalance but reports the result as a broken
        /// rule instead of throwing. Example: debits of 150 against credits of 100 set the
        /// description and return false; equal sums return true.
        /// </summary>
        private static bool DetailsInBalance<T>(T target, RuleArgs e) where T : Transaction
        {
          bool success;
          decimal debitsum = 0.00m;
          decimal creditsum = 0.00m;
          foreach (TransactionDetail transd in target.Details)
          {
            debitsum += transd.AmountDebit;
            creditsum += transd.AmountCredit;
          }

          if (creditsum != debitsum)
          {
            e.Description = "This Transaction is Out of Balance and cannot be saved";
            success = false;
          }
          else
          {
            success = true;
          }

          return success;
        }

        private void AddCustomRules()
        {
            // Filed under "TransactionDetails", which is not a property of this class, so it runs
            // from HandleTransactionDetailsChange and from calls to CheckRules with no name.
            ValidationRules.AddRule<Transaction>(DetailsInBalance<Transaction>,
              "TransactionDetails");
        }

        private void AddCommonRules()
        {
            // Requires the date and audit strings. Both user names are limited to 50 characters
            // and CurrencyID to 3; CurrencyID may be empty, and it is then stored as NULL.
            ValidationRules.AddRule(CommonRules.StringRequired, "DocumentDateString");

            ValidationRules.AddRule(CommonRules.StringRequired, "CreatedBy");
            ValidationRules.AddRule(CommonRules.StringMaxLength,
              new CommonRules.MaxLengthRuleArgs("CreatedBy", 50));
        
            ValidationRules.AddRule(CommonRules.StringRequired, "CreatedDateTimeString");

            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(CommonRules.StringMaxLength,
              new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
        
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");

            ValidationRules.AddRule(CommonRules.StringMaxLength,
              new CommonRules.MaxLengthRuleArgs("CurrencyID", 3));
        
        }

    /// <summary>
    /// Add additional rules for checking object values when properties are set
    /// and when the object is saved.
    /// </summary>
    protected override void AddBusinessRules()
    {

      // Common rules are added before the custom balance rule, so they are registered first.
      AddCommonRules();
      AddCustomRules();
    }

    /// <summary>
    /// Add user code to control if users are allowed to read, write, execute business
    /// methods.
    /// </summary>
    protected override void AddAuthorizationRules()
    {
    }

    #endregion

    #region Criteria
    /// <summary>
    /// This is a class that is used to pass data around
    /// by the data access layer.
    /// </summary>
    [Serializable]
    private class Criteria 
    {
      /// <summary>
      /// Holds a TransactionID or a DocumentID, depending on Command.
      /// </summary>
      public int ID;
      /// <summary>
      /// 0 is used for deletes, 1 fetches by TransactionID and 2 fetches by DocumentID, as
      /// ExecuteFetch and the factory methods apply it.
      /// </summary>
      public int Command;

      public Criteria (int id, int command)
      {
        ID = id;
        Command = command;
      }
    }
    #endregion

    #region Attributes

    private int _id;
    private int _documentID;
    private int _originalID;
    private bool _isPosted;
    private double _currencyExchangeRate;
    private bool _systemGenerated;
    private bool _recurringYN;
    private bool _reversal;
    private bool _isVoided;

    /// <summary>
    /// A new transaction is dated today and stamped with the current user and time as both creator
    /// and last modifier.
    /// </summary>
    private Csla.SmartDate _documentDate = new SmartDate(DateTime.Today);
    private String _createdBy = ApplicationContext.User.Identity.Name;
    private Csla.SmartDate _createdDateTime = new SmartDate(DateTime.Now);
    private String _lastModifiedBy = ApplicationContext.User.Identity.Name;
    private Csla.SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);
    /// <summary>
    /// Starts empty, with emptyIsMin false, so an empty posted date counts as the largest date; its
    /// DBValue is DBNull while empty, so an unposted transaction stores NULL.
    /// </summary>
    private Csla.SmartDate _postedDate = new SmartDate(false);
    private String _currencyID = "";
    /// <summary>
    /// Left out of n-level undo, so cancelling an edit keeps the latest stamp from the database;
    /// eight bytes matches the size of a SQL Server timestamp.
    /// </summary>
    [NotUndoable()] private byte[] _checkStamp = new byte[8];

    /// <summary>
    /// Starts as an empty list; FetchChildren replaces it with the loaded one.
    /// </summary>
    private TransactionDetails _details = TransactionDetails.NewTransactionDetails();

    #endregion

    #region Constructors, Factory Methods, Data Access Methods

    /// <summary>
    /// Private constructor restricts direct creation of object.
    /// </summary>
    private Transaction()
    { 
        // Wires the balance rule and the reconciled relay to the starting list; FetchChildren and
        // OnDeserialized must repeat this for each list they attach.
        _details.ListChanged += new ListChangedEventHandler(HandleTransactionDetailsChange);
        _details.OnReconciled += new TransactionDetails.ReconciledDelegate(ReconciledHandler);
    }

    /// <summary>
    /// Creates a new object.
    /// </summary>
    public static Transaction NewTransaction()
    {
        return new Transaction();
    }

    /// <summary>
    /// Returns an existing object.
    /// </summary>
    public static Transaction GetTransaction(int id)
    {
        // Command 1 makes ExecuteFetch call GetTransaction with @TransactionID.
        return DataPortal.Fetch<Transaction>(new Criteria(id, 1));
    }
        
    public static Transaction GetTransactionByDocument(int documentid)
    {
        // Command 2 makes ExecuteFetch call GetTransactionByDocID, so the argument is a document
        // ID, not a transaction ID.
        return DataPortal.Fetch<Transaction>(new Criteria(documentid, 2));
    }

    /// <summary>
    /// Deletes the object from the database.
    /// </summary>
    /// <param name="id">
    /// The ID of the object being deleted.</param>
    public static void DeleteTransaction(int id)
    {
        // Command 0 is passed, but ExecuteDelete reads only the ID.
        DataPortal.Delete(new Criteria(id, 0));
    }
    #endregion

  #region Save Methods
  /// <summary>
  /// Saves the object to the database.
  /// </summary>
  public override Transaction Save()
  {
    // CSLA's Save returns the saved object, which may be a different instance from the one called,
    // so callers should keep the returned object.
    return base.Save();
  }
  #endregion

  #region Serialization Events

  /// <summary>
  /// Reattaches the detail event handlers once the object is deserialized.
  /// </summary>
  /// <param name="context">StreamingContext object containing all the object's serialized data.</param>
  protected override void OnDeserialized(System.Runtime.Serialization.StreamingContext context)
  {
    // The base restores its state first. Deserialization does not run the constructor, so both
    // subscriptions are added again here in the same way.
    base.OnDeserialized(context);
    _details.ListChanged += new ListChangedEventHandler(HandleTransactionDetailsChange);
    _details.OnReconciled += new TransactionDetails.ReconciledDelegate(ReconciledHandler);
  }

  #endregion

    #region Old Code
    #region Child Data Access method

    /// <summary>
    /// Rules run at once so broken required rules show from the start. Marking it as a child makes
    /// CSLA refuse a direct Save; the parent must call Insert or Update.
    /// </summary>
    internal static Transaction NewTransactionChild()
    {
        Transaction trans = new Transaction();

        trans.ValidationRules.CheckRules();
        trans.MarkAsChild();

      return trans;
    }

    /// <summary>
    /// The caller's reader must already be on this transaction's header row. With loadchildren
    /// true, Fetch moves the reader to its next result set for the details, so the caller's reader
    /// is moved forward too.
    /// </summary>
    internal static Transaction GetTransaction(SafeDataReader dr, bool loadchildren)
    {
        Transaction trans = new Transaction();
        // you MUST mark the item as a child
        trans.MarkAsChild();
        trans.Fetch(dr, loadchildren);
        return trans;
      }
    #endregion

    #region  DataAccessMethods

    #region DataPortal methods

    /// <summary>
    /// Loads an existing object from the database, based on given criteria.
    /// </summary>
    /// <param name="criteria">The ID of the object to load.</param>
    private void DataPortal_Fetch(Criteria criteria)
    {
      // Opens its own connection and SqlTransaction for the read. Any exception rolls the
      // transaction back and is rethrown with throw, which keeps the original stack trace.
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
      using (SqlCommand cm = tr.Connection.CreateCommand())
      {
        cm.Transaction = tr;
        cm.CommandType = CommandType.StoredProcedure;
        // Case 1 fetches by TransactionID and case 2 by DocumentID, with the ID taken from the
        // same Criteria field.
        switch (criteria.Command)
        {
          case 1 :
              cm.CommandText = "GetTransaction";
              cm.Parameters.AddWithValue("@TransactionID", criteria.ID);
              break;
          case 2 :
              cm.CommandText = "GetTransactionByDocID";
              cm.Parameters.AddWithValue("@DocumentID", criteria.ID);
              break;
         }
        
        using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
        {
          // The first result set holds the header row, so the reader is moved onto it before its
          // columns are read.
          dr.Read();
          FetchObject(dr);
          // Rules run before FetchChildren, so DetailsInBalance sums the still-empty list from the
          // constructor (0 = 0, passes); this call does not sum the loaded details.
          ValidationRules.CheckRules();
          FetchChildren(dr);
        }
      }
    }

    /// <summary>
    /// Inserts a new object in the database.
    /// </summary>
    protected override void DataPortal_Insert()
    {

      // Writes the header first and then the details, in one SqlTransaction that is committed only
      // after both succeed. Passing null as parent keeps the object's own _documentID.
      using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
      {
        cn.Open();
        SqlTransaction tr = cn.BeginTransaction();
        try
        {
          ExecuteInsert(tr, null);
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
    /// Saves a changed object to the database.
    /// </summary>
    protected override void DataPortal_Update()
    {

      using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
      {
        cn.Open();
        SqlTransaction tr = cn.BeginTransaction();
        try
        {
          // The header row is written only when the header itself changed, but the details are
          // always given the chance to save their own changes.
          if (base.IsDirty)
            ExecuteUpdate(tr, null);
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
    /// Immediately deletes an object from the database, without deferred deletion.
    /// </summary>
    protected override void DataPortal_DeleteSelf()
    {
      // Deletes by this object's own _id through the same path as the static DeleteTransaction.
      DataPortal_Delete(new Criteria(_id, 0));
    }

    /// <summary>
    /// Immediately deletes an object from the database, without deferred deletion.
    /// </summary>
    private void DataPortal_Delete(Criteria criteria)
    {
      using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
      {
        cn.Open();
        SqlTransaction tr = cn.BeginTransaction();
        try
        {
          ExecuteDelete(tr, criteria);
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
    /// Only criteria.ID is used; Command is ignored.
    /// </summary>
    private void ExecuteDelete(SqlTransaction tr, Criteria criteria)
    {
      using (SqlCommand cm = tr.Connection.CreateCommand())
      {
        cm.Transaction = tr;
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "DeleteTransaction";
        cm.Parameters.AddWithValue("@TransactionID", criteria.ID);
        cm.ExecuteNonQuery();
      }
    }
    #endregion

    #region Common methods
    /// <summary>
    /// Builds one detail from the reader's current row and adds it; the Add raises ListChanged,
    /// which re-runs the balance rule.
    /// </summary>
    internal void LoadChild(SafeDataReader dr)
    {
      _details.Add(TransactionDetail.GetTransactionDetail(dr));
    }

    /// <summary>
    /// On this child path no DataPortal is involved, so MarkOld is called here directly.
    /// </summary>
    private void Fetch(SafeDataReader dr, bool loadchildren)
    {
        FetchObject(dr);
        // we are loading an existing object from the database
        // so it is no longer new
        MarkOld();
        // run validation rules after object is fetched
        ValidationRules.CheckRules();
        if (loadchildren)
          FetchChildren(dr);
      
      }

    /// <summary>
    /// SafeDataReader turns database NULLs into 0, false or empty strings, so a NULL
    /// OriginalTransactionID or CurrencyID comes back as 0 or "", the same values the parameter
    /// builders turn back into NULL.
    /// </summary>
    private void FetchObject(SafeDataReader dr)
    {
      _id = dr.GetInt32("TransactionID");
      _documentID = dr.GetInt32("DocumentID");
      _originalID = dr.GetInt32("OriginalTransactionID");
      _isPosted = dr.GetBoolean("IsPosted");
      // Each date keeps the EmptyIsMin setting its field was given by its initializer, so
      // PostedDate still treats an empty date as the maximum after a load.
      _documentDate = dr.GetSmartDate("DocumentDate", _documentDate.EmptyIsMin);
      _createdBy = dr.GetString("CreatedBy");
      _createdDateTime = dr.GetSmartDate("CreatedDateTime", _createdDateTime.EmptyIsMin);
      _lastModifiedBy = dr.GetString("Last_Modified_By");
      _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
      _postedDate = dr.GetSmartDate("PostedDate", _postedDate.EmptyIsMin);
      _currencyID = dr.GetString("CurrencyID");
      _currencyExchangeRate = dr.GetDouble("CurrencyExchangeRate");
      _systemGenerated = dr.GetBoolean("SystemGenerated");
      _recurringYN = dr.GetBoolean("RecurringYN");
      _reversal = dr.GetBoolean("Reversal");
      _isVoided = dr.GetBoolean("IsVoided");

        // Read through the indexer and cast straight to byte[], unlike the typed getters above,
        // which map NULL to a default.
        _checkStamp = (byte[])dr["CheckStamp"];

    }

    private void FetchChildren(SafeDataReader dr)
    {
      // The details follow the header as the second result set of the same reader.
      dr.NextResult();
      // The handler is moved from the old list to the new one. Without this, CheckRules would fire
      // from a list the object no longer holds. OnReconciled is moved the same way, so the new list
      // has ReconciledHandler attached.
      _details.ListChanged -= HandleTransactionDetailsChange;
      // Removal works with a new delegate instance because delegates compare equal when they have
      // the same target and method.
      _details.OnReconciled -= new TransactionDetails.ReconciledDelegate(ReconciledHandler);
      _details = TransactionDetails.GetTransactionDetails(dr);
      _details.ListChanged += new ListChangedEventHandler(HandleTransactionDetailsChange);
      _details.OnReconciled += new TransactionDetails.ReconciledDelegate(ReconciledHandler);
    }

    /// <summary>
    /// Called by a parent document inside the parent's transaction. Nothing is written when neither
    /// the header nor any detail is dirty; otherwise balance is checked first, so an out-of-balance
    /// transaction throws before any SQL runs.
    /// </summary>
    internal void Insert(SqlTransaction tr, IMasterDocument parent)
    {
        if (!IsDirty) return;

        CheckBalance();
        ExecuteInsert(tr, parent);
      
        // Marked old before the details are saved, so the header is no longer new and its own
        // changes are cleared while UpdateChildren runs.
        MarkOld();

        UpdateChildren(tr);
    }

      private void ExecuteInsert(SqlTransaction tr, IMasterDocument parent)
      {

          using (SqlCommand cm = tr.Connection.CreateCommand())
          {
              cm.Transaction = tr;
              cm.CommandType = CommandType.StoredProcedure;
              // A timeout of 0 means ADO.NET waits for the command without a limit.
              cm.CommandTimeout = 0;
              cm.CommandText = "AddTransaction";
              AddInsertParameters(cm, parent);
              cm.ExecuteNonQuery();
              // Output parameters can be read only after the command has run; they supply the new
              // key and the first check stamp.
              _id = (int)(cm.Parameters["@NewTransactionID"].Value);
              _checkStamp = (byte[])(cm.Parameters["@NewCheckStamp"].Value);
          }
      }

  private void AddInsertParameters(SqlCommand cm, IMasterDocument parent)
  {
    
    // A parent's DocumentID replaces the stored one. The root insert path passes null and keeps
    // the field as it stands.
    if (parent != null)
    {
      _documentID = parent.DocumentID;

    }
    cm.Parameters.AddWithValue("@DocumentID", _documentID);

    // 0 means "no original transaction" and is sent as NULL.
    if (_originalID != 0)
    cm.Parameters.AddWithValue("@OriginalTransactionID", _originalID);
    else
    cm.Parameters.AddWithValue("@OriginalTransactionID", DBNull.Value);

    cm.Parameters.AddWithValue("@IsPosted", _isPosted);
    cm.Parameters.AddWithValue("@DocumentDate", _documentDate.DBValue);
    cm.Parameters.AddWithValue("@CreatedBy", _createdBy);
    cm.Parameters.AddWithValue("@CreatedDateTime", _createdDateTime.DBValue);
    cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
    cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
    cm.Parameters.AddWithValue("@PostedDate", _postedDate.DBValue);

    if (_currencyID.Length > 0)
    cm.Parameters.AddWithValue("@CurrencyID", _currencyID);
    else
    cm.Parameters.AddWithValue("@CurrencyID", DBNull.Value);

    if (_currencyExchangeRate != 0)
    cm.Parameters.AddWithValue("@CurrencyExchangeRate", _currencyExchangeRate);
    else
    cm.Parameters.AddWithValue("@CurrencyExchangeRate", DBNull.Value);
    cm.Parameters.AddWithValue("@SystemGenerated", _systemGenerated);
    cm.Parameters.AddWithValue("@RecurringYN", _recurringYN);
    cm.Parameters.AddWithValue("@Reversal", _reversal);
    cm.Parameters.AddWithValue("@IsVoided", _isVoided);

    // Declared as output, so the procedure's value is what counts; AddWithValue with _id only
    // fixes the parameter's int type.
    cm.Parameters.AddWithValue("@NewTransactionID", _id);
    cm.Parameters["@NewTransactionID"].Direction = ParameterDirection.Output;

    cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
    // The byte array alone would make a varbinary parameter, so its type is set to Timestamp to
    // match the procedure's output.
    cm.Parameters["@NewCheckStamp"].SqlDbType = SqlDbType.Timestamp;
    cm.Parameters["@NewCheckStamp"].Direction = ParameterDirection.Output;
    }

    /// <summary>
    /// Child save path. Because IsDirty includes the details, a change only in the details still
    /// runs CheckBalance and UpdateChildren but skips writing the header row.
    /// </summary>
    internal void Update(SqlTransaction tr, IMasterDocument parent)
    {
        // if we're not dirty then don't update the database
        if (!IsDirty)
          return;

        CheckBalance();

        if (base.IsDirty)
        {
          ExecuteUpdate(tr, parent);
          // Clears the header's own dirty state after its row is written and before the details
          // are saved.
          MarkOld();
        }
      
        // update child objects
        UpdateChildren(tr);
    }

    /// <summary>
    /// The last-modified user and time are set before the parameters are built so that they are
    /// sent. They are assigned to the fields directly, which raises no property change and re-runs
    /// no rules.
    /// </summary>
    private void ExecuteUpdate(SqlTransaction tr, IMasterDocument parent)
    {
      // record last changed date/time
      _lastModifiedBy = ApplicationContext.User.Identity.Name;
      _lastModifiedDate = new SmartDate(DateTime.Now);

              using (SqlCommand cm = tr.Connection.CreateCommand())
              {
                  cm.Transaction = tr;
                  cm.CommandType = CommandType.StoredProcedure;
                  cm.CommandTimeout = 0;
                  cm.CommandText = "UpdateTransaction";
                  AddUpdateParameters(cm, parent);
                  cm.ExecuteNonQuery();
                  _checkStamp = (byte[])(cm.Parameters["@NewCheckStamp"].Value);
              }
    }

    /// <summary>
    /// Unlike AddInsertParameters, DocumentID is sent from the field as it stands and is not taken
    /// from parent.
    /// </summary>
    private void AddUpdateParameters(SqlCommand cm, IMasterDocument parent)
    {

    cm.Parameters.AddWithValue("@TransactionID", _id);

    cm.Parameters.AddWithValue("@DocumentID", _documentID);

    if (_originalID != 0)
    cm.Parameters.AddWithValue("@OriginalTransactionID", _originalID);
    else
    cm.Parameters.AddWithValue("@OriginalTransactionID", DBNull.Value);

    cm.Parameters.AddWithValue("@IsPosted", _isPosted);
    cm.Parameters.AddWithValue("@DocumentDate", _documentDate.DBValue);
    cm.Parameters.AddWithValue("@CreatedBy", _createdBy);
    cm.Parameters.AddWithValue("@CreatedDateTime", _createdDateTime.DBValue);
    cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
    cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
    cm.Parameters.AddWithValue("@PostedDate", _postedDate.DBValue);

    if (_currencyID.Length > 0)
    cm.Parameters.AddWithValue("@CurrencyID", _currencyID);
    else
    cm.Parameters.AddWithValue("@CurrencyID", DBNull.Value);

    if (_currencyExchangeRate != 0)
    cm.Parameters.AddWithValue("@CurrencyExchangeRate", _currencyExchangeRate);
    else
    cm.Parameters.AddWithValue("@CurrencyExchangeRate", DBNull.Value);
    cm.Parameters.AddWithValue("@SystemGenerated", _systemGenerated);
    cm.Parameters.AddWithValue("@RecurringYN", _recurringYN);
    cm.Parameters.AddWithValue("@Reversal", _reversal);
    cm.Parameters.AddWithValue("@IsVoided", _isVoided);

    // The stamp from the last fetch, insert or update is sent as input. The refreshed stamp comes
    // back in @NewCheckStamp and replaces the stored one in ExecuteUpdate.
    cm.Parameters.AddWithValue("@CheckStamp", _checkStamp);
    cm.Parameters["@CheckStamp"].SqlDbType = SqlDbType.Timestamp;

    cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
    cm.Parameters["@NewCheckStamp"].SqlDbType = SqlDbType.Timestamp;
    cm.Parameters["@NewCheckStamp"].Direction = ParameterDirection.Output;
    }

    /// <summary>
    /// Passes this header as the details' parent, inside the same SqlTransaction as the header
    /// write.
    /// </summary>
    private void UpdateChildren(SqlTransaction tr)
    {
      /* child objects get updated */
      _details.Update(tr, this);
    }

    /// <summary>
    /// Child delete path inside the parent's transaction. A new object has no row, so nothing is
    /// sent for it; after the delete, MarkNew leaves IsNew true, so a later save would insert it
    /// again.
    /// </summary>
    internal void DeleteSelf(SqlTransaction tr)
    {
        // if we're not dirty then don't update the database
        if (!IsDirty) return;

        // if we're new then don't update the database
        if (IsNew) return;

        ExecuteDelete(tr);

        // mark the object as deleted
        MarkNew();
    }

    /// <summary>
    /// Calls the same procedure as the Criteria overload, but with this object's own _id and with
    /// no command timeout.
    /// </summary>
    private void ExecuteDelete(SqlTransaction tr)
    {

      // Add Command Parameters, and Execute Command

              using (SqlCommand cm = tr.Connection.CreateCommand())
              {
                  cm.Transaction = tr;
                  cm.CommandType = CommandType.StoredProcedure;
                  cm.CommandTimeout = 0;
                  cm.CommandText = "DeleteTransaction";
                  cm.Parameters.AddWithValue("@TransactionID", _id);
                  cm.ExecuteNonQuery();
              }
    }

    #endregion

    #endregion

    #endregion

    #endregion
  }
}
