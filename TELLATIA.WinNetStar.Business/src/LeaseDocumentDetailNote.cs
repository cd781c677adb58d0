/*
 * Holds one note attached to a lease document detail line, with a parent type of contract or
 * invoice, as a CSLA child object. A note is either created with defaults (current user, current
 * time) or loaded from a SafeDataReader row. Its property setters check write permission and mark
 * the object dirty only when the value actually changes. The owner saves it by calling Insert,
 * Update or DeleteSelf inside a shared SqlTransaction. Each of these runs a stored procedure, and
 * insert and update read the row id and check stamp back from output parameters.
 */
namespace TELLATIA.WinNetStar.Business
{
#region Using Directives

using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Data.SqlClient;
using System.Windows;
using System.Windows.Forms;
using Csla;
using TELLATIA.WinNetStar.Business;
using Csla.Security;
using Csla.Data;
using Csla.Validation;
using Csla.Core;
using Csla.Serialization;

#endregion

  /// <summary> 
  /// Lease document detail note
  /// </summary>
  [Serializable()]
  public class LeaseDocumentDetailNote : BusinessBase<LeaseDocumentDetailNote> 
  { 
 
#region enums

    /// <summary>
    /// Note Parent Type
    /// </summary>
    public enum eParentType  
    { 
      /// <summary>
      /// Contract
      /// </summary>
      eContract,
      /// <summary>
      ///Invoice
      /// </summary>
      eInvoice,
    }
#endregion

 
 
#region Business Methods

/// <summary>
/// Stays 0 until a fetch or an insert fills it. It is the value GetIdValue returns and the key that
/// update and delete send, and MakeNew resets it to 0.
/// </summary>
int _databaseId; 
/// <summary>
/// Marks the property as primary key and identity for data-binding designers.
/// </summary>
[DataObjectField(true, true)]
public int DatabaseId
{
  get
  {
    // The true argument makes a denied read throw instead of returning false.
    CanReadProperty("DatabaseId", true);
    return _databaseId;
  }
} 
 
/// <summary>
/// Insert overwrites this with parent.NotebookParentId, so a value set through the property only
/// reaches the database on Update.
/// </summary>
int _LeaseDocumentDetailId;
public int LeaseDocumentDetailId
{
  get
  {
	CanReadProperty("LeaseDocumentDetailId", true);
    return _LeaseDocumentDetailId;
  }
  set
  { 
	CanWriteProperty("LeaseDocumentDetailId", true);
    // The equality check keeps an assignment of the same value from marking the note dirty.
    if (!_LeaseDocumentDetailId.Equals(value))
    {
      _LeaseDocumentDetailId = value;
      PropertyHasChanged("LeaseDocumentDetailId");
    }
  }
} 

public LeaseDocumentDetailNote.eParentType ParentType
{
  get
  {
	CanReadProperty("ParentType", true);
    return _parentType;
  }
  set
  { 
	CanWriteProperty("ParentType", true);
    if (!_parentType.Equals(value))
    {
      _parentType = value;
      PropertyHasChanged("ParentType");
    }
  }
} 
 
/// <summary>
/// Defaults to the moment the object was constructed; FetchObject replaces it with the stored
/// value.
/// </summary>
SmartDate _dateEntered = new SmartDate(DateTime.Now);
public DateTime DateEntered
{
  get
  {
	CanReadProperty("DateEntered", true);
    return _dateEntered.Date;
  }
  set
  { 
	CanWriteProperty("DateEntered", true);
    if (!_dateEntered.Equals(value))
    {
      _dateEntered.Date = value;
      PropertyHasChanged("DateEntered");
    }
  }
}

  public string DateEnteredString
  {
    get
    {
	    CanReadProperty("DateEnteredString", true);
      // Gives the text form of the same SmartDate as DateEntered, so setting either property
      // changes both.
      return _dateEntered.Text;
    }
    set 
    { 
	    CanWriteProperty("DateEnteredString", true);
      // Null becomes empty so that Equals and the Text assignment always receive a string; an
      // empty text gives an empty date, which DBValue sends as DBNull.
      if (value == null) value = string.Empty;
      if (!_dateEntered.Equals(value))
      {
        _dateEntered.Text = value;
        PropertyHasChanged("DateEnteredString");
      }
    }
  }
  /// <summary>
  /// Defaults to the current CSLA user's name when the object is constructed; a fetch replaces it.
  /// </summary>
  string _enteredBy = Csla.ApplicationContext.User.Identity.Name;
  public string EnteredBy
  {
    get
    {
      CanReadProperty("EnteredBy", true);
      return _enteredBy;
    }
    set
    {
  

      CanWriteProperty("EnteredBy", true);
      if (value == null) value = string.Empty;
      // SafeDataReader.GetString returns an empty string for a database null, so _enteredBy is
      // non-null here after a fetch as well.
      if (!_enteredBy.Equals(value))
      {
        _enteredBy = value;
        PropertyHasChanged("EnteredBy");
      }
    }
  }
 
bool _printOnContract = false; 
public bool PrintOnContract
{
  get
  {
	CanReadProperty("PrintOnContract", true);
    return _printOnContract;
  }
  set
  { 
	CanWriteProperty("PrintOnContract", true);
    if (!_printOnContract.Equals(value))
    {
      _printOnContract = value;
      PropertyHasChanged("PrintOnContract");
    }
  }
} 
 
bool _printOnInvoice = false; 
public bool PrintOnInvoice
{
  get
  {
	CanReadProperty("PrintOnInvoice", true);
    return _printOnInvoice;
  }
  set
  { 
	CanWriteProperty("PrintOnInvoice", true);
    if (!_printOnInvoice.Equals(value))
    {
      _printOnInvoice = value;
      PropertyHasChanged("PrintOnInvoice");
    }
  }
} 
 
/// <summary>
/// Starts empty; an empty note is saved as DBNull.
/// </summary>
string _note = string.Empty; 
public string Note
{
  get
  {
	CanReadProperty("Note", true);
    return _note;
  }
  set
  { 
	CanWriteProperty("Note", true);
    if (value == null) value = string.Empty;
    if (!_note.Equals(value))
    {
      _note = value;
      PropertyHasChanged("Note");
    }
  }
}
  /// <summary>
  /// ExecuteUpdate overwrites this with the current user before every update, while Insert sends
  /// whatever value is held.
  /// </summary>
  string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
  public string LastModifiedBy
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
      if (!_lastModifiedBy.Equals(value))
      {
        _lastModifiedBy = value;
        PropertyHasChanged("LastModifiedBy");
      }
    }
  }
 
/// <summary>
/// Defaults to today at midnight, whereas ExecuteUpdate sets the full current time.
/// </summary>
SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);
/// <summary>
/// Read-only as a DateTime; it can only be changed through LastModifiedDateString.
/// </summary>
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
      if (!_lastModifiedDate.Equals(value))
      {
        _lastModifiedDate.Text = value;
        PropertyHasChanged("LastModifiedDateString");
      }
    }
  }
byte[] _checkStamp; 
 
/// <summary>
/// Defaults to eContract, the enum member with value 0.
/// </summary>
LeaseDocumentDetailNote.eParentType _parentType; 
 
#endregion 
 
 
#region Business Rules

    /// <summary>
    /// Get the object's ID value.
    /// </summary>
    protected override object GetIdValue() { return _databaseId; }

    /// <summary>
    /// Add business rules.
    /// </summary>
    private void AddCustomRules()
    {
    }

    /// <summary>
    /// Add common business rules.
    /// </summary>
    private void AddCommonRules()
    {
      // Adds a broken rule, making the note invalid, when EnteredBy is longer than 50 characters;
      // no other property has a rule.
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("EnteredBy", 50));
    }

  /// <summary> 
  /// Add the business rules.
  /// </summary>    
  protected override void AddBusinessRules()
  {
    AddCommonRules();
    AddCustomRules();
  }
#endregion 
 
 
#region Authorization Rules

    /// <summary>
    /// Add authorization rules.
    /// </summary>
    protected override void AddAuthorizationRules()
    {
    }
#endregion 
 
 
#region Factory Methods

    /// <summary>
    /// Create new instance.
    /// </summary>
    internal static LeaseDocumentDetailNote NewLeaseDocumentDetailNote()
    {
      // The private constructor runs the rules on the default values and marks the object as a
      // child.
      return new LeaseDocumentDetailNote();
    }

    /// <summary>
    /// Load an existing instance from a data reader.
    /// </summary>
    /// <param name="dr">The data reader positioned on the note row.</param>
    /// <returns>The loaded note.</returns>
    internal static LeaseDocumentDetailNote GetLeaseDocumentDetailNote(SafeDataReader dr)
    {
      return new LeaseDocumentDetailNote(dr);
    }

    /// <summary>
    /// Marks the note unsaved, so it is inserted again under the line it belongs to then.
    /// </summary>
    internal void MakeNew()
    {
      // Setting IsNew makes the owner's save call Insert, and clearing the id detaches the note
      // from its old row until the insert supplies a new one.
      MarkNew();
      _databaseId = 0;
    }

    /// <summary>
    /// Create a new child object.
    /// </summary>
    private LeaseDocumentDetailNote()
    {
      ValidationRules.CheckRules();
      // As a child, the note is saved through its owner rather than on its own.
      MarkAsChild();
    }

    /// <summary>
    /// Create an object from an existing SafeDataReader
    /// </summary>
    private LeaseDocumentDetailNote(SafeDataReader dr)
    {
      MarkAsChild();
      Fetch(dr);
    }

    private void Fetch(SafeDataReader dr)
    {
      // The fields are loaded first, then MarkOld clears the new and dirty flags, so the rules
      // check the stored values on a clean object.
      FetchObject(dr);
      MarkOld();
      ValidationRules.CheckRules();
      FetchChildren(dr);
    }

    private void FetchObject(SafeDataReader dr)
    {
      _databaseId = dr.GetInt32("Database_ID");
      _LeaseDocumentDetailId = dr.GetInt32("LeaseDocumentDetail_ID");
      // Passing the current field's EmptyIsMin keeps the same empty-date handling as the default
      // value.
      _dateEntered = dr.GetSmartDate("DateEntered", _dateEntered.EmptyIsMin);
      _enteredBy = dr.GetString("EnteredBy");
      _printOnContract = dr.GetBoolean("PrintOnContract");
      _printOnInvoice = dr.GetBoolean("PrintOnInvoice");
      _note = dr.GetString("Note");
      _lastModifiedBy = dr.GetString("Last_Modified_By");
      _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
      _checkStamp = (byte[])dr["CheckStamp"];
      // The stored value converts straight to the enum: 0 gives eContract and 1 gives eInvoice.
      _parentType = (eParentType)dr["ParentType"];
    }

    private void FetchChildren(SafeDataReader dr)
    {
    }
#endregion 
 
 
#region Insert/Update/Delete

    /// <summary>
    /// Insert into database.
    /// </summary>
    internal void Insert(SqlTransaction tr, ILeaseNotebookContainer parent)
    {
      // A note is skipped when unchanged; a note created through the factory counts as dirty, so
      // it does get inserted.
      if (!IsDirty)
        return;

      ExecuteInsert(tr, parent);
      // Clears the new and dirty flags, so a later save of this note goes through Update instead
      // of inserting it again.
      MarkOld();
      UpdateChildren(tr);
    }

    private void ExecuteInsert(SqlTransaction tr, ILeaseNotebookContainer parent)
    {
      using (SqlCommand cm = tr.Connection.CreateCommand())
      {
        cm.Transaction = tr;
        cm.CommandType = System.Data.CommandType.StoredProcedure;
        cm.CommandText = "AddLeaseDocumentDetailNote";
        AddInsertParameters(cm, parent);
        cm.ExecuteNonQuery();
        // Output values are only available after ExecuteNonQuery, and reading them here keeps the
        // in-memory note in step with its new row.
        _databaseId = (int)cm.Parameters["@NewDatabase_ID"].Value;
        _checkStamp = (byte[])cm.Parameters["@NewCheckStamp"].Value;
      }
    }

    private void AddInsertParameters(SqlCommand cm, ILeaseNotebookContainer parent)
    {
      // The parent's id and type are copied into the fields before sending, so the object matches
      // what is stored.
      _LeaseDocumentDetailId = parent.NotebookParentId;
      _parentType = parent.NotebookParentType;
      cm.Parameters.AddWithValue("@LeaseDocumentDetail_ID", _LeaseDocumentDetailId);
      cm.Parameters.AddWithValue("@DateEntered", _dateEntered.DBValue);
      // An empty string is stored as DBNull, not as an empty value, and the same applies to @Note
      // below.
      if (_enteredBy.Length > 0)
        cm.Parameters.AddWithValue("@EnteredBy", _enteredBy);
      else
        cm.Parameters.AddWithValue("@EnteredBy", DBNull.Value);
      cm.Parameters.AddWithValue("@PrintOnContract", _printOnContract);
      cm.Parameters.AddWithValue("@PrintOnInvoice", _printOnInvoice);
      if (_note.Length > 0)
        cm.Parameters.AddWithValue("@Note", _note);
      else
        cm.Parameters.AddWithValue("@Note", DBNull.Value);
      cm.Parameters.AddWithValue("ParentType", _parentType);
      cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
      cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
      // Declared as output; its value after execution becomes _databaseId.
      cm.Parameters.AddWithValue("@NewDatabase_ID", _databaseId);
      cm.Parameters["@NewDatabase_ID"].Direction = System.Data.ParameterDirection.Output;
      // @NewCheckStamp is returned by the procedure and read back into _checkStamp after the insert,
      // so the stamp held in memory after the save is the stored one.
      cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
      // The type is set explicitly because the value held (null on a new note) gives AddWithValue
      // nothing to infer a type from.
      cm.Parameters["@NewCheckStamp"].SqlDbType = System.Data.SqlDbType.Timestamp;
      cm.Parameters["@NewCheckStamp"].Direction = System.Data.ParameterDirection.Output;
    }

    /// <summary>
    /// Update in database.
    /// </summary>
    internal void Update(SqlTransaction tr, ILeaseNotebookContainer parent)
    {
      // A clean note makes no database call at all.
      if (!IsDirty)
        return;

      if (base.IsDirty)
      {
        ExecuteUpdate(tr, parent);
        MarkOld();
      }
      UpdateChildren(tr);
    }

    private void ExecuteUpdate(SqlTransaction tr, ILeaseNotebookContainer parent)
    {
      // The current user and time are stamped before the parameters are built, so the stored and
      // in-memory values agree after the save.
      _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
      _lastModifiedDate = new SmartDate(DateTime.Now);

      using (SqlCommand cm = tr.Connection.CreateCommand())
      {
        cm.Transaction = tr;
        cm.CommandType = System.Data.CommandType.StoredProcedure;
        cm.CommandText = "UpdateLeaseDocumentDetailNote";
        AddUpdateParameters(cm, parent);
        cm.ExecuteNonQuery();
        // Only the check stamp comes back; the id stays the one sent in @Database_ID.
        _checkStamp = (byte[])cm.Parameters["@NewCheckStamp"].Value;
      }
    }

    private void AddUpdateParameters(SqlCommand cm, ILeaseNotebookContainer parent)
    {
      cm.Parameters.AddWithValue("@Database_ID", _databaseId);
      cm.Parameters.AddWithValue("@LeaseDocumentDetail_ID", _LeaseDocumentDetailId);
      cm.Parameters.AddWithValue("@DateEntered", _dateEntered.DBValue);
      if (_enteredBy.Length > 0)
        cm.Parameters.AddWithValue("@EnteredBy", _enteredBy);
      else
        cm.Parameters.AddWithValue("@EnteredBy", DBNull.Value);
      cm.Parameters.AddWithValue("@PrintOnContract", _printOnContract);
      cm.Parameters.AddWithValue("@PrintOnInvoice", _printOnInvoice);
      if (_note.Length > 0)
        cm.Parameters.AddWithValue("@Note", _note);
      else
        cm.Parameters.AddWithValue("@Note", DBNull.Value);
      cm.Parameters.AddWithValue("ParentType", _parentType);
      cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
      cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
      // Sends the stamp held since the last fetch or save; the fresh one comes back through
      // @NewCheckStamp.
      cm.Parameters.AddWithValue("@CheckStamp", _checkStamp);
      cm.Parameters["@CheckStamp"].SqlDbType = System.Data.SqlDbType.Timestamp;
      cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
      cm.Parameters["@NewCheckStamp"].SqlDbType = System.Data.SqlDbType.Timestamp;
      cm.Parameters["@NewCheckStamp"].Direction = System.Data.ParameterDirection.Output;
    }

    private void UpdateChildren(SqlTransaction tr)
    {
    }

    /// <summary>
    /// Self delete the LeaseDocumentDetailNote object from database.
    /// </summary>    
    internal void DeleteSelf(SqlTransaction tr)
    {
      // Clean notes and notes with no row yet (IsNew) return without running the delete procedure.
      if (!IsDirty)
        return;

      if (this.IsNew) return;

      // Deletes by _databaseId alone, then MarkNew flags the note as unsaved, so saving it again
      // would insert it.
      ExecuteDelete(tr);

      // flag self as new
      MarkNew();
    }

    private void ExecuteDelete(SqlTransaction tr)
    {
      using (SqlCommand cm = tr.Connection.CreateCommand())
      {
        cm.Transaction = tr;
        cm.CommandType = System.Data.CommandType.StoredProcedure;
        cm.CommandText = "DeleteLeaseDocumentDetailNote";
        cm.Parameters.AddWithValue("@Database_ID", _databaseId);
        cm.ExecuteNonQuery();
      }
    }
#endregion 
 
  }
}
