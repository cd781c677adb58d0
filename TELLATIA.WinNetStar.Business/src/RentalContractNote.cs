/*
 * Holds one note attached to a rental document as a CSLA child object. A parent obtains it either
 * new from NewRentalContractNote or loaded from the current row of a SafeDataReader, and later
 * passes an open SqlTransaction to Insert, Update or DeleteSelf. Property setters go through CSLA
 * authorization and change tracking, so an edit marks the object dirty and reruns the rules
 * registered in AddCommonRules. Each save method first returns early on an unchanged object, then
 * builds stored-procedure parameters in which a false flag or an empty note is sent as DBNull. A
 * successful insert or update marks the note old, and a delete marks it new again.
 */
using System;
using System.ComponentModel;
using Csla;
using Csla.Core;
using Csla.Data;
using Csla.Validation;
using System.Data;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Serializable so the note can be copied across the CSLA data portal along with its parent.
    /// </summary>
    [Serializable()]
    public class RentalContractNote : BusinessBase<RentalContractNote>
    {
        #region Business Properties and Methods

        #region Properties

        /// <summary>
        /// Key from the database: 0 until ExecuteInsert reads the output parameter, or the
        /// RentalContractNote_ID column after a fetch; the property has no setter.
        /// </summary>
        private int _RentalContractNoteId;
        /// <summary>
        /// DataObjectField(true, true) tells data-binding designers this is the primary key and an
        /// identity column.
        /// </summary>
        [DataObjectField(true, true)]
        public int RentalContractNoteId 
        { 
            get 
            {
                CanReadProperty("RentalContractNoteId", true);
                return _RentalContractNoteId; 
            }
        }

        private int _RentalDocumentId;
        public int RentalDocumentId
        { 
            get 
            {
                CanReadProperty("RentalDocumentId", true);
                return _RentalDocumentId; 
            }
            set 
            {
                CanWriteProperty("RentalDocumentId", true);
                // The value is assigned and PropertyHasChanged is called only when it differs, so
                // writing the same id leaves IsDirty unchanged.
                if (!_RentalDocumentId.Equals(value))
                {
                    _RentalDocumentId = value;
                    PropertyHasChanged("RentalDocumentId");
                }
            }
        }

        private string _note = string.Empty;
        /// <summary>
        /// Defaults to the moment of construction, time of day included; a fetch replaces it with
        /// the stored value.
        /// </summary>
        private SmartDate _dateEntered = new SmartDate(DateTime.Now);
        public DateTime DateEntered
        { 
            get
            {
                CanReadProperty("DateEntered", true);
                return _dateEntered.Date;
            }
        }
        /// <summary>
        /// Editable text form of DateEntered; null becomes empty text, and empty text breaks the
        /// StringRequired rule on this property.
        /// </summary>
        public string DateEnteredString
        {
            get
            {
                CanReadProperty("DateEnteredString", true);
                return _dateEntered.Text;
            }
            set
            {
                CanWriteProperty("DateEntered", true);
                if (value == null)
                    value = string.Empty;
                if (!_dateEntered.Equals(value))
                {
                    // Assigning Text makes SmartDate parse the string into its date.
                    _dateEntered.Text = value;
                    PropertyHasChanged("DateEnteredString");
                }
            }
        }
    
        private bool _autoDisplay;
        /// <summary>
        /// Unlike the other properties, AutoDisplay calls neither CanReadProperty nor
        /// CanWriteProperty.
        /// </summary>
        public bool AutoDisplay
        { 
            get 
            {
                return _autoDisplay; 
            }
            set 
            { 
                if (!_autoDisplay.Equals(value))
                { 
                    _autoDisplay = value; 
                    PropertyHasChanged("AutoDisplay"); 
                } 
            } 
        }
 
        private bool _printOnInvoice;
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
                // Null becomes empty so _note is never null, which _note.Equals here and the
                // _note.Length tests in the parameter builders depend on.
                if (value == null)
                    value = string.Empty;
                if (!_note.Equals(value))
                {
                    _note = value;
                    PropertyHasChanged("Note");
                }
            }
        }

        /// <summary>
        /// Taken from the current CSLA user's identity name at construction; ExecuteUpdate
        /// overwrites it with the name of the user saving.
        /// </summary>
        private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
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
                if (value == null)
                    value = string.Empty;
                if (!_lastModifiedBy.Equals(value))
                {
                    _lastModifiedBy = value;
                    PropertyHasChanged("LastModifiedBy");
                }
            }
        }

        /// <summary>
        /// Starts at today's date with no time part, unlike _dateEntered, which keeps the time of
        /// day.
        /// </summary>
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);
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
                if (value == null)
                    value = string.Empty;
                if (!_lastModifiedDate.Equals(value))
                {
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }

        #endregion

        #region Validation Rules

        /// <summary>
        /// CSLA uses this value as the object's identity, so every unsaved note reports 0.
        /// </summary>
        protected override object GetIdValue()
        {
            return _RentalContractNoteId;
        }
        
        private void AddCustomRules()
        {
            ;
        }

        private void AddCommonRules()
        {
			// DateEnteredString, LastModifiedBy and LastModifiedDateString must be non-empty;
			// LastModifiedBy may hold at most 50 characters; Note may be empty but no longer than
			// 8000.
			ValidationRules.AddRule(CommonRules.StringRequired, "DateEnteredString");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Note", 8000));
			ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
			ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
        }

        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        #endregion
        #region Authorization Rules

        /// <summary>
        /// No authorization rules are registered, so the CanReadProperty and CanWriteProperty calls
        /// have no roles to enforce.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
            ;
        }

        #endregion
        #endregion

        #region Factory Methods

        internal static RentalContractNote NewRentalContractNote()
        {
            return new RentalContractNote();
        }

        /// <summary>
        /// Builds a note from the row the reader is on now; nothing here calls Read, so the caller
        /// must already have advanced the reader.
        /// </summary>
        internal static RentalContractNote GetRentalContractNote(Csla.Data.SafeDataReader dr)
        {
            return new RentalContractNote(dr);
        }

        /// <summary>
        /// Rules are checked at once so a new note reports its broken rules before any edit;
        /// MarkAsChild makes it a child, which CSLA saves only through its parent.
        /// </summary>
        private RentalContractNote()
        {
            /* require use of factory method */
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        /// <summary>
        /// MarkAsChild comes before Fetch, so the note is already a child when Fetch marks it old.
        /// </summary>
        private RentalContractNote(Csla.Data.SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access - Fetch

        /// <summary>
        /// Values load first, MarkOld then clears the new and dirty flags so the loaded state
        /// counts as saved, and only then are the rules run against the loaded values.
        /// </summary>
        private void Fetch(Csla.Data.SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
            MarkOld();
            // Check Business Rules
            ValidationRules.CheckRules();
            // load child objects
            FetchChildren(dr);
        }

        /// <summary>
        /// Reads by column name; SafeDataReader turns DB nulls into defaults, so a null Note
        /// arrives as an empty string and a null flag as false.
        /// </summary>
        private void FetchObject(Csla.Data.SafeDataReader dr)
        {
            _RentalContractNoteId = dr.GetInt32("RentalContractNote_ID");
            _RentalDocumentId = dr.GetInt32("RentalDocument_ID");
            _note = dr.GetString("Note");
            // The field's current EmptyIsMin setting is reused for the loaded date.
            _dateEntered = dr.GetSmartDate("Date_Entered", _dateEntered.EmptyIsMin);
            _autoDisplay = dr.GetBoolean("AutoDisplay");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            _printOnInvoice = dr.GetBoolean("PrintOnInvoice");
        }

        private void FetchChildren(Csla.Data.SafeDataReader dr)
        {
            ;
        }

        #endregion


        #region Data Access - Insert

        /// <summary>
        /// An unchanged note writes nothing; otherwise the row is added and MarkOld sets IsNew and
        /// IsDirty to false.
        /// </summary>
        internal void Insert(SqlTransaction tr, RentalDocument parent)
        {
            // if we're not dirty then don't update the database
            if (!this.IsDirty) return;

            ExecuteInsert(tr, parent);
            MarkOld();
            // update child objects
            UpdateChildren(tr);
        }

        private void ExecuteInsert(SqlTransaction tr, RentalDocument parent)
        {
            // The command runs on the transaction's connection and is enlisted in it, so the
            // insert commits or rolls back with the rest of the parent's save.
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddRentalContractNote";
                AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
                // The procedure's output parameter supplies the new key; the unboxing cast to int
                // throws if it comes back as DBNull.
                _RentalContractNoteId = (int)cm.Parameters["@NewRentalContactNote_ID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm, RentalDocument parent)
        {
            // The parent's id replaces whatever RentalDocumentId held, so a new note is linked to
            // the document being saved.
            _RentalDocumentId = parent.RentaldocumentId;

            cm.Parameters.AddWithValue("@RentalDocument_ID", _RentalDocumentId);
            
            cm.Parameters.AddWithValue("@DateEntered", _dateEntered.DBValue);

            // A true flag is sent as true, but false goes as DBNull rather than 0; an empty note
            // likewise goes as DBNull.
            if (_printOnInvoice)
                cm.Parameters.AddWithValue("@PrintOnInvoice", _printOnInvoice);
            else
                cm.Parameters.AddWithValue("@PrintOnInvoice", DBNull.Value);

            if (_autoDisplay)
                cm.Parameters.AddWithValue("@AutoDisplay", _autoDisplay);
            else
                cm.Parameters.AddWithValue("@AutoDisplay", DBNull.Value);

            if (_note.Length > 0)
                cm.Parameters.AddWithValue("@Note", _note);
            else
                cm.Parameters.AddWithValue("@Note", DBNull.Value);

            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            
            // Added with the current key (0 for a new note) but marked Output, so after
            // ExecuteNonQuery it holds the value the procedure set.
            cm.Parameters.AddWithValue("@NewRentalContactNote_ID", _RentalContractNoteId).Direction = ParameterDirection.Output;
        }

        #endregion

        #region Data Access - Update

        internal void Update(SqlTransaction tr, RentalDocument parent)
        {
            // if we're not dirty then don't update the database
            if (!this.IsDirty) return;
            // Runs the UPDATE and marks the note old only when its own fields changed;
            // UpdateChildren has no work to do.
            if (base.IsDirty)
            {
                ExecuteUpdate(tr, parent);
                MarkOld();
            }
            // update child objects
            UpdateChildren(tr);
        }

        private void ExecuteUpdate(SqlTransaction tr, RentalDocument parent)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                // The audit fields are restamped before the parameters are built, with the saving
                // user's name and the current date and time (not just today's date), so the row
                // records who saved it; these assignments bypass PropertyHasChanged.
                _lastModifiedBy = ApplicationContext.User.Identity.Name;
                _lastModifiedDate = new SmartDate(DateTime.Now);

                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateRentalContractNote";
                AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm, RentalDocument parent)
        {
            cm.Parameters.AddWithValue("@RentalContractNote_ID", _RentalContractNoteId);
            // RentalDocumentId is sent as the note holds it, not taken from the parent as the
            // insert path does.
            cm.Parameters.AddWithValue("@RentalDocument_ID", _RentalDocumentId);
            cm.Parameters.AddWithValue("@DateEntered", _dateEntered.DBValue);

            if (_printOnInvoice)
                cm.Parameters.AddWithValue("@PrintOnInvoice", _printOnInvoice);
            else
                cm.Parameters.AddWithValue("@PrintOnInvoice", DBNull.Value);

            if (_autoDisplay)
                cm.Parameters.AddWithValue("@AutoDisplay", _autoDisplay);
            else
                cm.Parameters.AddWithValue("@AutoDisplay", DBNull.Value);

            if (_note.Length > 0)
                cm.Parameters.AddWithValue("@Note", _note);
            else
                cm.Parameters.AddWithValue("@Note", DBNull.Value);

            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
        }

        private void UpdateChildren(SqlTransaction tr)
        {
            ;
        }

        #endregion

        #region Data Access - Delete

        /// <summary>
        /// An unchanged note returns at once, and a note that was never inserted has no row to
        /// delete; after the DELETE, MarkNew makes the object count as unsaved again.
        /// </summary>
        internal void DeleteSelf(SqlTransaction tr)
        {
            // if we're not dirty then don't update the database
            if (!this.IsDirty) return;
            // if we're new then don't update the database
            if (this.IsNew) return;
            ExecuteDelete(tr);
            MarkNew();
        }

        private void ExecuteDelete(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteRentalContractNote";
                // The row is identified by its key alone.
                cm.Parameters.AddWithValue("@RentalContractNote_ID", _RentalContractNoteId);
                cm.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
