/*
 * Models a note attached to a rental document line, with entry and last-modified audit values,
 * print flags and a rowversion stamp, as a child object saved through stored procedures in the
 * parent's transaction. A note is either created empty with the current user and time, or loaded
 * from the current reader row and marked old. Insert takes the line id and parent type from the
 * IRentalNotebookContainer passed in and reads back the new key and stamp. Update refreshes the
 * last-modified values, sends the stored stamp and reads back a new one. MakeNew turns a saved
 * note into an unsaved one so the next save inserts it again.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;


namespace TELLATIA.WinNetStar.Business
{
  [Serializable()]
  public class RentalDocumentDetailNote : BusinessBase<RentalDocumentDetailNote>
  {
    #region Business Methods

    /// <summary>
    /// Stays 0 for every new note, since no temporary id is assigned; it is set from Database_ID on
    /// fetch or from the insert output, and MakeNew resets it to 0.
    /// </summary>
    private int _databaseId;

    [System.ComponentModel.DataObjectField(true, true)]
    public int DatabaseId
    {
      [System.Diagnostics.DebuggerHidden]
      get
      {
        CanReadProperty("DatabaseId", true);
        return _databaseId;
      }
    }

    /// <summary>
    /// Overwritten from the container's NotebookParentId during insert, so a value set here before
    /// the first save is not what gets stored.
    /// </summary>
    private int _rentaldocumentdetailId;

    public int RentaldocumentdetailId
    {
      [System.Diagnostics.DebuggerHidden]
      get
      {
        CanReadProperty("RentaldocumentdetailId", true);
        return _rentaldocumentdetailId;
      }
      [System.Diagnostics.DebuggerHidden]
      set
      {
        CanWriteProperty("RentaldocumentdetailId", true);
        if (!_rentaldocumentdetailId.Equals(value)) {
          _rentaldocumentdetailId = value;
          PropertyHasChanged("RentaldocumentdetailId");
        }
      }
    }

    /// <summary>
    /// Set at construction to the current date and time; a fetched note replaces it with the stored
    /// value.
    /// </summary>
    private SmartDate _dateEntered = new SmartDate(System.DateTime.Now);

    /// <summary>
    /// FetchObject unboxes the ParentType column straight into this enum, so eContract = 0 and
    /// eInvoice = 1 must match the stored integers.
    /// </summary>
    public enum eParentType
    {
      eContract,
      eInvoice
    }

    private eParentType _parentType;

    private byte[] _checkStamp;

    public eParentType ParentType
    {
      [System.Diagnostics.DebuggerHidden]
      get
      {
        CanReadProperty("ParentType", true);
        return _parentType;
      }
      [System.Diagnostics.DebuggerHidden]
      set
      {
        CanWriteProperty("ParentType", true);
        if (!_parentType.Equals(value)) {
          _parentType = value;
          PropertyHasChanged("ParentType");
        }
      }
    }
    /// <summary>
    /// Reads and writes the Date part of the SmartDate; the setter compares first, so assigning the
    /// same moment leaves the note clean.
    /// </summary>
    public System.DateTime DateEntered
    {
      [System.Diagnostics.DebuggerHidden]
      get
      {
        this.CanReadProperty("DateEntered", true);
        return _dateEntered.Date;
      }
      [System.Diagnostics.DebuggerHidden]
      set
      {
        this.CanWriteProperty("DateEntered", true);
        if (!(_dateEntered.Equals(value))) {
          _dateEntered.Date = value;
          this.PropertyHasChanged("DateEntered");
        }

      }
    }

    /// <summary>
    /// Text form of the same SmartDate; null becomes empty text, which SmartDate treats as an empty
    /// date, and any other text is parsed by SmartDate when assigned.
    /// </summary>
    public string DateEnteredString
    {
      [System.Diagnostics.DebuggerHidden]
      get
      {
        this.CanReadProperty("DateEnteredString", true);
        return _dateEntered.Text;
      }
      [System.Diagnostics.DebuggerHidden]
      set
      {
        this.CanWriteProperty("DateEnteredString", true);
        if (value == null)
          value = string.Empty;

        if (!(this._dateEntered.Equals(value))) {
          this._dateEntered.Text = value;
          this.PropertyHasChanged("DateEnteredString");
        }
      }
    }

    /// <summary>
    /// Taken from the current principal whenever the object is constructed, including on the fetch
    /// path before FetchObject overwrites it.
    /// </summary>
    private string _enteredBy = Csla.ApplicationContext.User.Identity.Name;

    public string EnteredBy
    {
      [System.Diagnostics.DebuggerHidden]
      get
      {
        this.CanReadProperty("EnteredBy", true);
        return _enteredBy;
      }
      [System.Diagnostics.DebuggerHidden]
      set
      {
        this.CanWriteProperty("EnteredBy", true);
        // Null is turned into empty text so the Length checks in the parameter builders never see
        // null; empty text is then stored as a database NULL.
        if (value == null)
          value = string.Empty;

        if (!(this._enteredBy.Equals(value))) {
          this._enteredBy = value;
          this.PropertyHasChanged("EnteredBy");
        }
      }
    }

      private bool _printOnContract;

      public bool PrintOnContract
    {
      [System.Diagnostics.DebuggerHidden]
      get
      {
        CanReadProperty("PrintOnContract", true);
        return _printOnContract;
      }
      [System.Diagnostics.DebuggerHidden]
      set
      {
        CanWriteProperty("PrintOnContract", true);
        if (!_printOnContract.Equals(value)) {
          _printOnContract = value;
          PropertyHasChanged("PrintOnContract");
        }
      }
    }

    private bool _printOnInvoice;

    public bool PrintOnInvoice
    {
      [System.Diagnostics.DebuggerHidden]
      get
      {
        CanReadProperty("PrintOnInvoice", true);
        return _printOnInvoice;
      }
      [System.Diagnostics.DebuggerHidden]
      set
      {
        CanWriteProperty("PrintOnInvoice", true);
        if (!_printOnInvoice.Equals(value)) {
          _printOnInvoice = value;
          PropertyHasChanged("PrintOnInvoice");
        }
      }
    }

    private string _note = string.Empty;

    public string Note
    {
      [System.Diagnostics.DebuggerHidden]
      get
      {
        this.CanReadProperty("Note", true);
        return _note;
      }
      [System.Diagnostics.DebuggerHidden]
      set
      {
        this.CanWriteProperty("Note", true);
        if (value == null)
          value = string.Empty;

        if (!(this._note.Equals(value))) {
          this._note = value;
          this.PropertyHasChanged("Note");
        }
      }
    }

    /// <summary>
    /// Defaults to the current user; ExecuteUpdate sets it again before every update, so a value
    /// assigned here only survives on insert.
    /// </summary>
    private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;

    public string LastModifiedBy
    {
      [System.Diagnostics.DebuggerHidden]
      get
      {
        this.CanReadProperty("LastModifiedBy", true);
        return _lastModifiedBy;
      }
      [System.Diagnostics.DebuggerHidden]
      set
      {
        this.CanWriteProperty("LastModifiedBy", true);
        if (value == null)
          value = string.Empty;

        if (!(this._lastModifiedBy.Equals(value))) {
          this._lastModifiedBy = value;
          this.PropertyHasChanged("LastModifiedBy");
        }
      }
    }

    /// <summary>
    /// Today gives midnight of the current date, unlike DateEntered; ExecuteUpdate replaces it with
    /// the full current time.
    /// </summary>
    private SmartDate _lastModifiedDate = new SmartDate(System.DateTime.Today);

    /// <summary>
    /// Read-only as a date; it changes only through LastModifiedDateString or when the note is
    /// saved.
    /// </summary>
    public System.DateTime LastModifiedDate
    {
      [System.Diagnostics.DebuggerHidden]
      get
      {
        this.CanReadProperty("LastModifiedDate", true);
        return _lastModifiedDate.Date;
      }
    }

    public string LastModifiedDateString
    {
      [System.Diagnostics.DebuggerHidden]
      get
      {
        this.CanReadProperty("LastModifiedDateString", true);
        return _lastModifiedDate.Text;
      }
      [System.Diagnostics.DebuggerHidden]
      set
      {
        this.CanWriteProperty("LastModifiedDateString", true);
        if (value == null)
          value = string.Empty;

        if (!(this._lastModifiedDate.Equals(value))) {
          this._lastModifiedDate.Text = value;
          this.PropertyHasChanged("LastModifiedDateString");
        }
      }
    }

    protected override object GetIdValue()
    {
      return _databaseId;
    }

    #endregion

    #region Validation Rules

    private void AddCustomRules()
    {
    }

    private void AddCommonRules()
    {
      // An EnteredBy longer than 50 characters breaks this rule and makes the note invalid; no
      // other property has a rule.
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("EnteredBy", 50));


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
    #endregion

    #region Factory Methods

    internal static RentalDocumentDetailNote NewRentalDocumentDetailNote()
    {
      return new RentalDocumentDetailNote();
    }

    internal static RentalDocumentDetailNote GetRentalDocumentDetailNote(SafeDataReader dr)
    {
      return new RentalDocumentDetailNote(dr);
    }

    /// <summary>
    /// Marks the note unsaved, so it is inserted again under the line it belongs to then.
    /// </summary>
    internal void MakeNew()
    {
      MarkNew();
      // Clearing the key after MarkNew means the note carries no row's key until the next insert
      // assigns a fresh one.
      _databaseId = 0;
    }
    #endregion

    #region Constructor

    private RentalDocumentDetailNote()
    {
      // Rules are checked at once so IsValid reflects the default values before any edit.
      ValidationRules.CheckRules();
      MarkAsChild();
    }

    private RentalDocumentDetailNote(SafeDataReader dr)
    {
      MarkAsChild();
      Fetch(dr);
    }
    #endregion

    #region Data Access - Fetch

    private void Fetch(SafeDataReader dr)
    {
      FetchObject(dr);
      MarkOld();

      ValidationRules.CheckRules();
      // load child objects
      FetchChildren(dr);
    }

    private void FetchObject(SafeDataReader dr)
    {
      _databaseId = dr.GetInt32("Database_ID");
      _rentaldocumentdetailId = dr.GetInt32("RentalDocumentDetail_ID");
      // A null column gives an empty SmartDate; the field's current EmptyIsMin setting is passed
      // so it keeps how it treats empty dates.
      this._dateEntered = dr.GetSmartDate("DateEntered", this._dateEntered.EmptyIsMin);
      this._enteredBy = dr.GetString("EnteredBy");
      _printOnContract = dr.GetBoolean("PrintOnContract");
      _printOnInvoice = dr.GetBoolean("PrintOnInvoice");
      this._note = dr.GetString("Note");
      this._lastModifiedBy = dr.GetString("Last_Modified_By");
      this._lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", this._lastModifiedDate.EmptyIsMin);
      // A null CheckStamp makes this cast throw, so every row must carry a stamp; the ParentType
      // unboxing below likewise needs the column to come back as a 32-bit integer, because
      // unboxing a byte or short into this enum throws.
      _checkStamp = (byte[])dr["CheckStamp"];
        _parentType = (eParentType) dr["ParentType"];
    }

    private void FetchChildren(SafeDataReader dr)
    {
    }
    #endregion

    #region Data Access - Insert

    /// <summary>
    /// As in the other child classes, a new note is dirty from creation and so is inserted; MarkOld
    /// afterwards sends later saves through Update.
    /// </summary>
    internal void Insert(SqlTransaction tr, IRentalNotebookContainer parent)
    {
      if (!IsDirty)
        return;
      // if we're not dirty then don't update the database
        
      ExecuteInsert(tr, parent);
      MarkOld();

      UpdateChildren(tr);
    }

    private void ExecuteInsert(SqlTransaction tr, IRentalNotebookContainer parent)
    {
      using (SqlCommand cm = tr.Connection.CreateCommand()) {
        cm.Transaction = tr;
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "AddRentalDocumentDetailNote";

        AddInsertParameters(cm, parent);

        cm.ExecuteNonQuery();
        // Both outputs are read after ExecuteNonQuery: the new key replaces 0 and the stamp is
        // kept for the next update.
        _databaseId = ((int)cm.Parameters["@NewDatabase_ID"].Value);
        _checkStamp = (byte[])cm.Parameters["@NewCheckStamp"].Value;

      }

    }

    private void AddInsertParameters(SqlCommand cm, IRentalNotebookContainer parent)
    {
        // The parent database id
        this._rentaldocumentdetailId = parent.NotebookParentId;
        this._parentType = parent.NotebookParentType;

      cm.Parameters.AddWithValue("@RentalDocumentDetail_ID",_rentaldocumentdetailId);
      // DBValue gives DBNull for an empty SmartDate, so an empty entry date is stored as NULL.
      cm.Parameters.AddWithValue("@DateEntered",_dateEntered.DBValue);
      // Empty text is sent as NULL rather than as an empty string; the same holds for Note below.
      if(this._enteredBy.Length>0){
      cm.Parameters.AddWithValue("@EnteredBy",_enteredBy);
        }else{
        cm.Parameters.AddWithValue("@EnteredBy", DBNull.Value);
        }
        cm.Parameters.AddWithValue("@PrintOnContract", _printOnContract);
      cm.Parameters.AddWithValue("@PrintOnInvoice", _printOnInvoice);
      if(this._note.Length>0){
      cm.Parameters.AddWithValue("@Note",_note);
        }else{
        cm.Parameters.AddWithValue("@Note", DBNull.Value);
        }
      cm.Parameters.AddWithValue("ParentType", _parentType);
      cm.Parameters.AddWithValue("@Last_Modified_By",_lastModifiedBy);
      cm.Parameters.AddWithValue("@Last_Modified_Date",_lastModifiedDate.DBValue);
      // The value is only a placeholder; as an Output parameter it returns the generated key.
      cm.Parameters.AddWithValue("@NewDatabase_ID",_databaseId);
      cm.Parameters["@NewDatabase_ID"].Direction = ParameterDirection.Output;
        // Typed as Timestamp and marked Output so the new row's rowversion can be read back; its
        // starting value, null on a new note, is not sent as input.
        cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
        cm.Parameters["@NewCheckStamp"].SqlDbType = SqlDbType.Timestamp;
        cm.Parameters["@NewCheckStamp"].Direction = ParameterDirection.Output;

    }
    #endregion

    #region Data Access - Update

    /// <summary>
    /// Only the stored _rentaldocumentdetailId is sent on update and the parent passed in is not
    /// read, so this path never moves a saved note to another line.
    /// </summary>
    internal void Update(SqlTransaction tr, IRentalNotebookContainer parent)
    {
      if (!IsDirty)
        return;
      // if we're not dirty then don't update the database
        
      if (base.IsDirty) {
        ExecuteUpdate(tr, parent);
        MarkOld();
      }
      UpdateChildren(tr);
    }

    private void ExecuteUpdate(SqlTransaction tr, IRentalNotebookContainer parent)
    {
      // The audit values are refreshed before the parameters are built, so the procedure gets the
      // current user and time; they stay changed even if the procedure then throws.
      _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
      _lastModifiedDate = new SmartDate(System.DateTime.Now);
      using (SqlCommand cm = tr.Connection.CreateCommand()) {
        cm.Transaction = tr;
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "UpdateRentalDocumentDetailNote";

        AddUpdateParameters(cm, parent);

        cm.ExecuteNonQuery();
        // The new rowversion replaces the one just sent, so the next update sends the value the
        // row now holds.
        _checkStamp = (byte[])cm.Parameters["@NewCheckStamp"].Value;

      }

    }

    private void AddUpdateParameters(SqlCommand cm, IRentalNotebookContainer parent)
    {
      cm.Parameters.AddWithValue("@Database_ID",_databaseId);
      cm.Parameters.AddWithValue("@RentalDocumentDetail_ID",_rentaldocumentdetailId);
      cm.Parameters.AddWithValue("@DateEntered",_dateEntered.DBValue);
      if(this._enteredBy.Length>0){
      cm.Parameters.AddWithValue("@EnteredBy",_enteredBy);
        }else{
        cm.Parameters.AddWithValue("@EnteredBy", DBNull.Value);
}
      cm.Parameters.AddWithValue("@PrintOnContract", _printOnContract);
        cm.Parameters.AddWithValue("@PrintOnInvoice", _printOnInvoice);
        if (_note.Length>0){
      cm.Parameters.AddWithValue("@Note",_note);
        }else{
        cm.Parameters.AddWithValue("@Note", DBNull.Value);
        }
        cm.Parameters.AddWithValue("ParentType", _parentType);
      cm.Parameters.AddWithValue("@Last_Modified_By",_lastModifiedBy);
      cm.Parameters.AddWithValue("@Last_Modified_Date",_lastModifiedDate.DBValue);
        // @CheckStamp sends the stamp from the last fetch or save, and @NewCheckStamp, an output
        // of the same type, brings back the stamp after the update.
        cm.Parameters.AddWithValue("@CheckStamp", _checkStamp);
        cm.Parameters["@CheckStamp"].SqlDbType = SqlDbType.Timestamp;
        cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
        cm.Parameters["@NewCheckStamp"].SqlDbType = SqlDbType.Timestamp;
        cm.Parameters["@NewCheckStamp"].Direction = ParameterDirection.Output;
    }

    private void UpdateChildren(SqlTransaction tr)
    {
    }
    #endregion

    #region Data Access

    internal void DeleteSelf(SqlTransaction tr)
    {
      // A note that was never saved has nothing to delete; after the procedure runs, MarkNew makes
      // the object count as unsaved again.
      if (!IsDirty)
        return;
        // if we're not dirty then don't update the database
            
      if (this.IsNew)
        return;

      // if we're new then we don't need to update the database
      ExecuteDelete(tr);
      MarkNew();
    }

    private void ExecuteDelete(SqlTransaction tr)
    {
      // no child classes to update

      using (SqlCommand cm = tr.Connection.CreateCommand()) {
        cm.Transaction = tr;
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "DeleteRentalDocumentDetailNote";

          cm.Parameters.AddWithValue("@Database_ID", _databaseId);
        cm.ExecuteNonQuery();

      }

    }
      #endregion
  }
}
