/*
 * Holds one collection note linked to a party, a document and an invoice number, loaded from a
 * SafeDataReader row and written back through three stored procedures. It is a CSLA child object,
 * so it is never saved on its own: Insert, Update and DeleteSelf take a CollectionNoteItems parent
 * and an open SqlConnection. After each write it sets its CSLA state so the next save chooses the
 * right procedure: MarkOld after an insert or update, MarkNew after a delete. Setters raise
 * PropertyHasChanged only when the value really changes, which marks the object dirty and reruns
 * the rules from AddCommonRules for that property.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Validation;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  /// CollectionNoteItem
  /// </summary>
  [Serializable()]
  public class CollectionNoteItem : BusinessBase<CollectionNoteItem>
  {
    #region Business Fields
    private int _id;
    private int _partyID;
    private string _documentType = string.Empty;
    private int _documentID;
    private int _documentReferenceID;
    private int _invoiceNumber;
    private string _note = string.Empty;
    /// <summary>
    /// New objects default to the time they were created; FetchObject replaces this with the stored
    /// value.
    /// </summary>
    private SmartDate _dateEntered = new SmartDate(DateTime.Now);
    private bool _disputed;
    /// <summary>
    /// Starts as the current CSLA user's name. Insert sends this field, but update ignores it and
    /// sends the current user's name.
    /// </summary>
    private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
    private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);
    #endregion

    #region PropertyMaps
    #region Id Property

    /// <summary>
    /// Marks Id as primary key and identity for designers that bind through DataObjectField
    /// metadata.
    /// </summary>
    [System.ComponentModel.DataObjectField(true, true)]
    public int Id
    {
      get { return _id; }
    }
    #endregion

    #region PartyID Property

    public int PartyID
    {
      get { return _partyID; }
      set
      {
        // Comparing first means setting the same value again leaves IsDirty unchanged and raises
        // no notification.
        if (!_partyID.Equals(value))
        {
          _partyID = value;
          PropertyHasChanged("PartyID");
        }
      }
    }
    #endregion

    #region DocumentType Property

    public string DocumentType
    {
      get { return _documentType; }
      set
      {
        // Null becomes empty so Equals never runs on null, and StringRequired then reports the
        // value as missing.
        if (value == null) value = string.Empty;
        if (!_documentType.Equals(value))
        {
          _documentType = value;
          PropertyHasChanged("DocumentType");
        }
      }
    }
    #endregion

    #region DocumentID Property

    public int DocumentID
    {
      get { return _documentID; }
      set
      {
        if (!_documentID.Equals(value))
        {
          _documentID = value;
          PropertyHasChanged("DocumentID");
        }
      }
    }
    #endregion

    #region DocumentReferenceID Property

    public int DocumentReferenceID
    {
      get { return _documentReferenceID; }
      set
      {
        if (!_documentReferenceID.Equals(value))
        {
          _documentReferenceID = value;
          PropertyHasChanged("DocumentReferenceID");
        }
      }
    }
    #endregion

    #region InvoiceNumber Property

    public int InvoiceNumber
    {
      get { return _invoiceNumber; }
      set
      {
        if (!_invoiceNumber.Equals(value))
        {
          _invoiceNumber = value;
          PropertyHasChanged("InvoiceNumber");
        }
      }
    }
    #endregion

    #region Note Property

    public string Note
    {
      get { return _note; }
      set
      {
        if (value == null) value = string.Empty;
        if (!_note.Equals(value))
        {
          _note = value;
          PropertyHasChanged("Note");
        }
      }
    }
    #endregion

    #region DateEntered Property

    public DateTime DateEntered
    {
      // Read-only view of the stored date; changes go through DateEnteredString, which sets the
      // SmartDate text.
      get { return _dateEntered.Date; }
    }


    /// <summary>
    /// String value of the DateEntered property.
    /// </summary>
    public string DateEnteredString
    {
      get { return _dateEntered.Text; }
      set
      {
        if (value == null) value = string.Empty;
        if (!_dateEntered.Equals(value))
        {
          // Setting Text makes the SmartDate parse the string; an empty string leaves it empty,
          // which the StringRequired rule flags.
          _dateEntered.Text = value;
          PropertyHasChanged("DateEnteredString");
        }
      }
    }
    #endregion

    #region Disputed Property

    public bool Disputed
    {
      get { return _disputed; }
      set
      {
        if (!_disputed.Equals(value))
        {
          _disputed = value;
          PropertyHasChanged("Disputed");
        }
      }
    }
    #endregion

    #region LastModifiedBy Property

    public string LastModifiedBy
    {
      get { return _lastModifiedBy; }
      set
      {
        if (value == null) value = string.Empty;
        if (!_lastModifiedBy.Equals(value))
        {
          _lastModifiedBy = value;
          PropertyHasChanged("LastModifiedBy");
        }
      }
    }
    #endregion

    #region LastModifiedDate Property

    public DateTime LastModifiedDate
    {
      // Like DateEntered, this is read-only; writes go through LastModifiedDateString.
      get { return _lastModifiedDate.Date; }
    }


    /// <summary>
    /// String value of the LastModifiedDate property.
    /// </summary>
    public string LastModifiedDateString
    {
      get { return _lastModifiedDate.Text; }
      set
      {
        if (value == null) value = string.Empty;
        if (!_lastModifiedDate.Equals(value))
        {
          _lastModifiedDate.Text = value;
          PropertyHasChanged("LastModifiedDateString");
        }
      }
    }
    #endregion

    #endregion

    /// <summary>
    /// CSLA uses this value as the object's identity, so two unsaved items both report zero.
    /// </summary>
    protected override object GetIdValue()
    {
      return _id;
    }

    #region Validation Rules
    private void AddCustomRules()
    {
    }

    private void AddCommonRules()
    {
      // Example: a 51-character DocumentType breaks the 50-character limit, so IsValid turns false
      // until it is shortened.
      ValidationRules.AddRule(new RuleHandler(CommonRules.StringRequired), "DocumentType");
      ValidationRules.AddRule(new RuleHandler(CommonRules.StringMaxLength), new CommonRules.MaxLengthRuleArgs("DocumentType", 50));
      ValidationRules.AddRule(new RuleHandler(CommonRules.StringRequired), "Note");
      // Note may hold up to 8000 characters and must not be empty.
      ValidationRules.AddRule(new RuleHandler(CommonRules.StringMaxLength), new CommonRules.MaxLengthRuleArgs("Note", 8000));
      // The date rules check the text forms, so an empty SmartDate text breaks them.
      ValidationRules.AddRule(new RuleHandler(CommonRules.StringRequired), "DateEnteredString");
      ValidationRules.AddRule(new RuleHandler(CommonRules.StringRequired), "LastModifiedBy");
      ValidationRules.AddRule(new RuleHandler(CommonRules.StringMaxLength), new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
      ValidationRules.AddRule(new RuleHandler(CommonRules.StringRequired), "LastModifiedDateString");
    }

    protected override void AddBusinessRules()
    {
      // Common rules are registered before custom ones, so both sets run on every CheckRules call.
      AddCommonRules();
      AddCustomRules();
    }
    #endregion

    #region Factory Methods
    /// <summary>
    /// Internal, so only code in this assembly can create items.
    /// </summary>
    internal static CollectionNoteItem NewCollectionNoteItem()
    {
      return new CollectionNoteItem();
    }

    internal static CollectionNoteItem GetCollectionNoteItem(SafeDataReader dr)
    {
      return new CollectionNoteItem(dr);
    }

    /// <summary>
    /// Private constructor - use factory method to
    /// instantiate the object.
    /// </summary>
    private CollectionNoteItem()
    {
      // force the business rules to be checked/validated
      ValidationRules.CheckRules();

      // Marks the object as a child so CSLA saves it through its parent, not by itself; the
      // CheckRules call above means a blank item reports DocumentType and Note as broken at once.
      MarkAsChild();
    }

    /// <summary>
    /// Private constructor - use factory methods to
    /// instantiate the object.
    /// </summary>
    /// <param name="dr">SafeDataReder object that contains the initialization data.</param>
    private CollectionNoteItem(SafeDataReader dr)
    {
      // The child flag is set before loading so the fetched object is in child mode from the
      // start.
      this.MarkAsChild();
      Fetch(dr);
    }
    #endregion

    #region Fetch Data
    private void Fetch(SafeDataReader dr)
    {
      // Order matters: fields load first, MarkOld then clears IsNew and IsDirty, and CheckRules
      // validates the loaded values, not the defaults.
      FetchObject(dr);
      MarkOld();
      ValidationRules.CheckRules();

      FetchChildren(dr);
    }

    private void FetchObject(SafeDataReader dr)
    {
      // Column names must match the result set; SafeDataReader returns defaults such as 0 or empty
      // for database nulls.
      _id = dr.GetInt32("ID");
      _partyID = dr.GetInt32("PartyID");
      _documentType = dr.GetString("DocumentType");
      _documentID = dr.GetInt32("DocumentID");
      _documentReferenceID = dr.GetInt32("DocumentReferenceID");
      _invoiceNumber = dr.GetInt32("InvoiceNumber");
      _note = dr.GetString("Note");
      // Passing the current EmptyIsMin keeps the same empty-date handling as the default field.
      _dateEntered = dr.GetSmartDate("DateEntered", _dateEntered.EmptyIsMin);
      _disputed = dr.GetBoolean("Disputed");
      _lastModifiedBy = dr.GetString("LastModifiedBy");
      _lastModifiedDate = dr.GetSmartDate("LastModifiedDate", _lastModifiedDate.EmptyIsMin);
    }

    private void FetchChildren(SafeDataReader dr)
    {
    }
    #endregion

    #region Insert, Update, and Delete Methods
    /// <summary>
    /// Insert method.
    /// </summary>
    internal void Insert(SqlConnection cn, CollectionNoteItems parent)
    {
      // if we're not dirty then don't update the database
      if (!this.IsDirty) return;

      // if we're new then execute an insert
      ExecuteInsert(cn, parent);
      // Clearing IsNew and IsDirty here means the next save goes to Update instead of inserting
      // again.
      MarkOld();

      // update (delete) child objects
      UpdateChildren(cn);
    }

    /// <summary>
    /// Insert method.
    /// </summary>
    private void ExecuteInsert(SqlConnection cn, CollectionNoteItems parent)
    {
      // The command uses the caller's connection, and it enlists in no transaction of its own.
      using (SqlCommand cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "AddCollectionNote";
        AddInsertParameters(cm, parent);
        cm.ExecuteNonQuery();
        // The procedure must set @NewID to an int, because it is cast directly after
        // ExecuteNonQuery.
        _id = (int)(cm.Parameters["@NewID"].Value);
      }
    }

    private void AddInsertParameters(SqlCommand cm, CollectionNoteItems parent)
    {
      cm.Parameters.AddWithValue("@PartyID", _partyID);
      cm.Parameters.AddWithValue("@DocumentType", _documentType);
      cm.Parameters.AddWithValue("@DocumentID", _documentID);
      cm.Parameters.AddWithValue("@DocumentReferenceID", _documentReferenceID);
      cm.Parameters.AddWithValue("@InvoiceNumber", _invoiceNumber);
      cm.Parameters.AddWithValue("@Note", _note);
      // DBValue sends DBNull for an empty SmartDate instead of a minimum or maximum date.
      cm.Parameters.AddWithValue("@DateEntered", _dateEntered.DBValue);
      cm.Parameters.AddWithValue("@Disputed", _disputed);
      cm.Parameters.AddWithValue("@LastModifiedBy", _lastModifiedBy);
      cm.Parameters.AddWithValue("@LastModifiedDate", _lastModifiedDate.DBValue);
      // The current _id only fills the slot; with Output direction, the procedure's value replaces
      // it.
      cm.Parameters.AddWithValue("@NewID", _id)
        .Direction = ParameterDirection.Output;
    }

    /// <summary>
    /// Update method.
    /// </summary>
    internal void Update(SqlConnection cn, CollectionNoteItems parent)
    {
      // if we're not dirty then don't update the database
      if (!this.IsDirty) return;

      // if we're dirty then execute an update
      if (this.IsDirty)
      {
        ExecuteUpdate(cn, parent);
        // After a successful update the object is clean again, so saving it twice does nothing the
        // second time.
        MarkOld();
      }

      // update child objects
      UpdateChildren(cn);
    }

    /// <summary>
    /// Update method.
    /// </summary>
    private void ExecuteUpdate(SqlConnection cn, CollectionNoteItems parent)
    {
      using (SqlCommand cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "UpdateCollectionNote";
        AddUpdateParameters(cm, parent);
        cm.ExecuteNonQuery();
        
      }
    }

    private void AddUpdateParameters(SqlCommand cm, CollectionNoteItems parent)
    {
      
      // The row is found by @ID, so an item that has never been inserted (Id zero) matches no
      // existing key.
      cm.Parameters.AddWithValue("@ID", _id);
      cm.Parameters.AddWithValue("@PartyID", _partyID);
      cm.Parameters.AddWithValue("@DocumentType", _documentType);
      cm.Parameters.AddWithValue("@DocumentID", _documentID);
      cm.Parameters.AddWithValue("@DocumentReferenceID", _documentReferenceID);
      cm.Parameters.AddWithValue("@InvoiceNumber", _invoiceNumber);
      cm.Parameters.AddWithValue("@Note", _note);
      cm.Parameters.AddWithValue("@DateEntered", _dateEntered.DBValue);
      cm.Parameters.AddWithValue("@Disputed", _disputed);
      // The stored audit values come from the current user and clock, while _lastModifiedBy and
      // _lastModifiedDate keep their old values in memory until refetched.
      cm.Parameters.AddWithValue("@LastModifiedBy", Csla.ApplicationContext.User.Identity.Name);
      cm.Parameters.AddWithValue("@LastModifiedDate", DateTime.Now);
    }

    private void UpdateChildren(SqlConnection cn)
    {
    }

    /// <summary>
    /// Delete self from the database.
    /// </summary>
    internal void DeleteSelf(SqlConnection cn)
    {
      // if we're not dirty then don't update the database
      if (!this.IsDirty) return;

      // if it's a new object then don't do anything
      if (this.IsNew) return;

      // The guards above skip clean items and items never stored, so only a dirty, stored item
      // runs the delete.
      ExecuteDelete(cn);
      // MarkNew records that the row is gone, so saving this object again would go through Insert.
      MarkNew();        
    }

    private void ExecuteDelete(SqlConnection cn)
    {
      using (SqlCommand cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "DeleteCollectionNote";
        // The row is deleted by key alone; the other fields are not sent.
        cm.Parameters.AddWithValue("@ID",_id);
        cm.ExecuteNonQuery();
      }
    }
    #endregion
  }
}
