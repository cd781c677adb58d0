/*
 * Holds one editable configuration row of the DIAConfigs collection: dealer numbers, daily and
 * monthly dates, five batch counters, a transaction sequence, an inactive flag and audit fields.
 * An item is either created blank through NewDIAConfig or filled from a SafeDataReader row through
 * GetDIAConfig, the constructor, Fetch and FetchObject. The parent collection saves it by passing
 * an open SqlConnection to Insert, Update or DeleteSelf. Each of those runs one stored procedure
 * and then moves the CSLA state with MarkOld or MarkNew, so the collection's IsNew test picks the
 * right path next time. Two static helpers only forward calls to other command types and return
 * their server message.
 */
using System;
using System.Text;
using System.Security.Principal;
using System.Linq;
using System.Data;
using Csla;
using Csla.Validation;
using Csla.Data;
using System.Data.SqlClient;
using RestSharp;
using Newtonsoft.Json;
using RestSharp.Authenticators;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using System.ComponentModel;

namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  /// DIAConfigItem (editable child object).<br />
  /// This is a generated base class of <see cref="DIAConfigItem"/> business object.
  /// </summary>
  /// <remarks>
  /// This class is an item of <see cref="DIAConfigs"/> collection.
  /// </remarks>
  [Serializable]
  public class DIAConfigItem : BusinessBase<DIAConfigItem>
  {
      #region Business Properties and Methods

      //declare members
      private int _databaseId;
      private int _locationId;
      private string _nAVDealerNumber = string.Empty;
      /// <summary>
      /// Built with emptyIsMin false, so an empty date counts as the latest possible date.
      /// FetchObject passes this EmptyIsMin setting back to the reader, so loaded dates keep the
      /// same rule.
      /// </summary>
      private SmartDate _daily = new SmartDate(false);
      private SmartDate _monthly = new SmartDate(false);
      private string _lastModifiedBy = string.Empty;
      private SmartDate _lastModifiedDate = new SmartDate(false);
      /// <summary>
      /// Zero in any batch counter means "no value": AddInsertParameters and AddUpdateParameters
      /// send 0 as DBNull, and SafeDataReader reads a NULL column back as 0.
      /// </summary>
      private int _difbatchNumber;
      private int _phfbatchNumber;
      private int _stnbatchNumber;
      private int _retbatchNumber;
      private int _riabatchNumber;
      private int _trnsCtrlSeqNumber;
      /// <summary>
      /// Only true is stored as a value; false goes to the database as DBNull and is read back as
      /// false.
      /// </summary>
      private bool _inactive;
      /// <summary>
      /// Unlike the other text fields, this one is sent to the procedures as it stands, so an empty
      /// string is stored as an empty string, not NULL.
      /// </summary>
      private string _SecondaryDealerIDNumber = string.Empty;


    /// <summary>
    /// Marks this as the key and identity for data-binding designers. The value is set only by
    /// FetchObject or by the output parameter in ExecuteInsert.
    /// </summary>
    [System.ComponentModel.DataObjectField(true, true)]
    public int DatabaseId
    {
      get
      {
        // The true argument makes CanReadProperty throw instead of returning false when reading is
        // not allowed. AddAuthorizationRules adds no rules, so no per-property restriction is set
        // here.
        CanReadProperty("DatabaseId", true);
        return _databaseId;
      }
    }
    public int LocationId
    {
      get
      {
        CanReadProperty("LocationId", true);
        return _locationId;
      }
      set
      {
        CanWriteProperty("LocationId", true);
        // The equality check keeps an unchanged value from marking the object dirty.
        // PropertyHasChanged marks it dirty, reruns the rules for this property and raises change
        // notification.
        if (!_locationId.Equals(value))
        {
          _locationId = value;
          PropertyHasChanged("LocationId");
        }
      }
    }
    public string NAVDealerNumber
    {
      get
      {
        CanReadProperty("NAVDealerNumber", true);
        return _nAVDealerNumber;
      }
      set
      {
        CanWriteProperty("NAVDealerNumber", true);
        // A null value is turned into an empty string so the field is never null, because the
        // Equals call and the Length checks when building parameters depend on that.
        if (value == null) value = string.Empty;
        if (!_nAVDealerNumber.Equals(value))
        {
          _nAVDealerNumber = value;
          PropertyHasChanged("NAVDealerNumber");
        }
      }
    }
    public DateTime Daily
    {
      get
      {
        CanReadProperty("Daily", true);
        // With emptyIsMin false, an empty date returns DateTime.MaxValue here rather than
        // MinValue.
        return _daily.Date;
      }
    }
    public string DailyString
    {
      get
      {
        CanReadProperty("DailyString", true);
        return _daily.Text;
      }
      set
      {
        CanWriteProperty("DailyString", true);
        if (value == null) value = string.Empty;
        if (!_daily.Equals(value))
        {
          // Setting Text parses the string into the date. Daily has no setter, so callers change
          // the date only through this string property.
          _daily.Text = value;
          PropertyHasChanged("DailyString");
        }
      }
    }
    public DateTime Monthly
    {
      get
      {
        CanReadProperty("Monthly", true);
        return _monthly.Date;
      }
    }
    public string MonthlyString
    {
      get
      {
        CanReadProperty("MonthlyString", true);
        return _monthly.Text;
      }
      set
      {
        CanWriteProperty("MonthlyString", true);
        if (value == null) value = string.Empty;
        if (!_monthly.Equals(value))
        {
          _monthly.Text = value;
          PropertyHasChanged("MonthlyString");
        }
      }
    }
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
    public DateTime LastModifiedDate
    {
      get
      {
        CanReadProperty("LastModifiedDate", true);
        // For saved items this holds the moment ExecuteUpdate last ran, because that method
        // overwrites it before writing.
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
          // Any value set here is replaced by the current time when the item is updated; only an
          // insert stores what was set.
          _lastModifiedDate.Text = value;
          PropertyHasChanged("LastModifiedDateString");
        }
      }
    }
    public int DifbatchNumber
    {
      get
      {
        CanReadProperty("DifbatchNumber", true);
        return _difbatchNumber;
      }
      set
      {
        CanWriteProperty("DifbatchNumber", true);
        if (!_difbatchNumber.Equals(value))
        {
          _difbatchNumber = value;
          PropertyHasChanged("DifbatchNumber");
        }
      }
    }
    public int PhfbatchNumber
    {
      get
      {
        CanReadProperty("PhfbatchNumber", true);
        return _phfbatchNumber;
      }
      set
      {
        CanWriteProperty("PhfbatchNumber", true);
        if (!_phfbatchNumber.Equals(value))
        {
          _phfbatchNumber = value;
          PropertyHasChanged("PhfbatchNumber");
        }
      }
    }
    public int StnbatchNumber
    {
      get
      {
        CanReadProperty("StnbatchNumber", true);
        return _stnbatchNumber;
      }
      set
      {
        CanWriteProperty("StnbatchNumber", true);
        if (!_stnbatchNumber.Equals(value))
        {
          _stnbatchNumber = value;
          PropertyHasChanged("StnbatchNumber");
        }
      }
    }
    public int RetbatchNumber
    {
      get
      {
        CanReadProperty("RetbatchNumber", true);
        return _retbatchNumber;
      }
      set
      {
        CanWriteProperty("RetbatchNumber", true);
        if (!_retbatchNumber.Equals(value))
        {
          _retbatchNumber = value;
          PropertyHasChanged("RetbatchNumber");
        }
      }
    }
    public int RiabatchNumber
    {
      get
      {
        CanReadProperty("RiabatchNumber", true);
        return _riabatchNumber;
      }
      set
      {
        CanWriteProperty("RiabatchNumber", true);
        if (!_riabatchNumber.Equals(value))
        {
          _riabatchNumber = value;
          PropertyHasChanged("RiabatchNumber");
        }
      }
    }
    public int TrnsCtrlSeqNumber
    {
      get
      {
        CanReadProperty("TrnsCtrlSeqNumber", true);
        return _trnsCtrlSeqNumber;
      }
      set
      {
        CanWriteProperty("TrnsCtrlSeqNumber", true);
        if (!_trnsCtrlSeqNumber.Equals(value))
        {
          _trnsCtrlSeqNumber = value;
          PropertyHasChanged("TrnsCtrlSeqNumber");
        }
      }
    }
    public bool Inactive
    {
      get
      {
        CanReadProperty("Inactive", true);
        return _inactive;
      }
      set
      {
        CanWriteProperty("Inactive", true);
        if (!_inactive.Equals(value))
        {
          _inactive = value;
          PropertyHasChanged("Inactive");
        }
      }
    }

    public string SecondaryDealerIDNumber
    {
        get
        {
            // Has no CanReadProperty or CanWriteProperty call, unlike every other property, so no
            // property-level authorization check runs for it.
            return _SecondaryDealerIDNumber;
        }
        set
        {
            if (value == null) value = string.Empty;
            if (!_SecondaryDealerIDNumber.Equals(value))
            {
                _SecondaryDealerIDNumber = value;
                PropertyHasChanged("SecondaryDealerIDNumber");
            }
        }
    }

    /// <summary>
    /// Returns the primary identity value for this object.
    /// </summary>
    /// <returns></returns>
    protected override object GetIdValue()
      {
          // A new item keeps 0 here until ExecuteInsert reads the generated id, so all unsaved
          // items report the same id value.
          return _databaseId;
      }


      #endregion
    
      #region Validation Rules
    
      /// <summary>
      /// Add custom validation rules.
      /// </summary>
      private void AddCustomRules()
      {
          
      }
    
      /// <summary>
      /// Adds the validation rules.
      /// </summary>
      private void AddCommonRules()
      {
        // A value longer than 50 characters breaks a rule. Its description then appears in the
        // collection's BrokenRules text; an empty value passes.
        ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("NAVDealerNumber", 50));
        ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
      }
    
    
      /// <summary>
      /// Add custom validation rules.
      /// </summary>
      protected override void AddBusinessRules()
      {
        // Common rules are added before the custom rules; AddCustomRules currently adds none.
        AddCommonRules();
        AddCustomRules();
      }
    
      #endregion
    
      #region Authorization Rules
    
      /// <summary>
      /// Add user authorization rules.
      /// </summary>
      protected override void AddAuthorizationRules()
      {

      }
      #endregion
    
      #region Factory Methods
    
      /// <summary>
      /// Factory method. Creates a new <see cref="DIAConfigItem"/> object.
      /// </summary>
      /// <returns>A reference to the created <see cref="DIAConfigItem"/> object.</returns>
      internal static DIAConfigItem NewDIAConfig()
      {
          // The private constructor runs the rules and marks the item as a child, so the
          // collection's AddNewCore gets an item that is ready to add.
          return new DIAConfigItem();
      }


        /// <summary>
        /// Factory method. Loads a <see cref="DIAConfigItem"/> object.
        /// </summary>
        /// <param name="dr">A <see cref="SafeDataReader"/> object.</param>
        /// <returns>A reference to the fetched <see cref="DIAConfigItem"/> object.</returns>
        internal static DIAConfigItem GetDIAConfig(SafeDataReader dr)
        {
          // The row the reader is positioned on is copied into the new item; the caller advances
          // the reader.
          return new DIAConfigItem(dr);
        }
    
    #endregion

    #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DIAConfigItem"/> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private DIAConfigItem() 
        { 
          // Runs the rules once on the blank fields, so broken-rule state is correct before any
          // edit. With empty strings, the 50-character limits pass.
          ValidationRules.CheckRules();
          // As a child, the item is saved only through its parent collection's DataPortal_Update,
          // which supplies the connection.
          MarkAsChild();
        }
    
     
    
        /// <summary>
        /// Initializes a new instance of the <see cref="DIAConfigItem"/> class.
        /// </summary>
        /// <param name="dr">The SafeDataReader to used by Child Fetch method.</param>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private DIAConfigItem(SafeDataReader dr)
        {
            MarkAsChild();
            // The item is marked as a child before loading, matching the blank constructor, so
            // fetched and new items are saved the same way.
            Fetch(dr);
        }

        #endregion

    
      #region Data Access
    
        /// <summary>
        /// Loads a <see cref="DIAConfigItem"/> object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void Fetch(SafeDataReader dr)
        {

            // Assigns the fields directly, bypassing the setters, so loading raises no
            // PropertyHasChanged and needs no write permission.
            FetchObject(dr);
            // Clears the new and dirty flags, so a loaded item that is never edited is skipped by
            // Update and treated as existing by the collection.
            MarkOld();
            // The rules run only after the fields are filled, so broken rules reflect the stored
            // values; for example, a stored 60-character NAVDealerNumber shows as broken right
            // away.
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

      /// <summary>
      /// Uses no instance state. It forwards all arguments to ExecDIAStoredProcs.RunStoredProc and
      /// returns only that command's MsgFromSrvr text.
      /// </summary>
      public static string RunStoredProc(string spName, int locationID, int records, DateTime fcd, string user, int pickListID)
      {
        ExecDIAStoredProcs eds = ExecDIAStoredProcs.RunStoredProc(spName, locationID, records, fcd, user, pickListID);
        return eds.MsgFromSrvr;
      }

        /// <summary>
        /// Forwards to ExecDIASuggestedReturn.RunStoredProc, with the batch number passed as a
        /// string, and returns that command's MsgFromSrvr text.
        /// </summary>
        public static string RunTransmitSuggestedReturn(int locationid, string productiontest, string suggestedreturncontent, string suggestedreturnfile, string batchnumber)
      {
        ExecDIASuggestedReturn eds = ExecDIASuggestedReturn.RunStoredProc(locationid, productiontest, suggestedreturncontent, suggestedreturnfile,batchnumber);
        return eds.MsgFromSrvr;
      }

        /// <summary>
        /// Loads a <see cref="DIAConfigItem"/> object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchObject(SafeDataReader dr)
        {
          // Column names must match what the GetDIAConfigs procedure returns. SafeDataReader turns
          // NULL into 0, an empty string or false, which mirrors the NULL mapping used when
          // saving.
          _databaseId = dr.GetInt32("Database_ID");
          _locationId = dr.GetInt32("Location_ID");
          _nAVDealerNumber = dr.GetString("NAVDealerNumber");
          // A NULL date column gives an empty SmartDate that keeps this field's EmptyIsMin
          // setting.
          _daily = dr.GetSmartDate("Daily", _daily.EmptyIsMin);
          _monthly = dr.GetSmartDate("Monthly", _monthly.EmptyIsMin);
          _lastModifiedBy = dr.GetString("Last_Modified_By");
          _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
          _difbatchNumber = dr.GetInt32("DIFBatch_Number");
          _phfbatchNumber = dr.GetInt32("PHFBatch_Number");
          _stnbatchNumber = dr.GetInt32("STNBatch_Number");
          _retbatchNumber = dr.GetInt32("RETBatch_Number");
          _riabatchNumber = dr.GetInt32("RIABatch_Number");
          _trnsCtrlSeqNumber = dr.GetInt32("TrnsCtrlSeqNumber");
          _inactive = dr.GetBoolean("Inactive");
          _SecondaryDealerIDNumber = dr.GetString("SecondaryDealerIDNumber");
        }

       
        /// <summary>
        /// Loads a <see cref="DIAConfigItem"/> object's child objects from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchChildren(SafeDataReader dr)
        {
        }
    
    
      /// <summary>
      /// Inserts a new <see cref="DIAConfigItem"/> object in the database.
      /// </summary>
      /// <param name="cn">The SqlConnection to use.</param>
      internal void Insert(SqlConnection cn)
      {
          // In CSLA a newly created object counts as dirty, so an item from NewDIAConfig is
          // inserted even if it was never edited.
          if (!IsDirty) return;
          ExecuteInsert(cn);
    
          // After the insert the item is no longer new, so the next save of the collection routes
          // it to Update instead of inserting a duplicate.
          MarkOld();
          UpdateChildren(cn);
      }
    
      private void ExecuteInsert(SqlConnection cn)
      {
        using (var cm = cn.CreateCommand())
        {
          cm.CommandType = CommandType.StoredProcedure;
          cm.CommandText = "AddDIAConfig";
          AddInsertParameters(cm);
          cm.ExecuteNonQuery();
          // The cast needs AddDIAConfig to set @NewDatabase_ID to an int; the new key replaces the
          // 0 held by unsaved items.
          _databaseId = (int) cm.Parameters["@NewDatabase_ID"].Value;
        }
      }
    
      private void AddInsertParameters(SqlCommand cm)
      {
      	cm.Parameters.AddWithValue("@Location_ID", _locationId);
      	// An empty string is sent as NULL. On reload SafeDataReader returns an empty string, so ""
      	// round-trips unchanged.
      	if (_nAVDealerNumber.Length > 0)
      	  cm.Parameters.AddWithValue("@NAVDealerNumber", _nAVDealerNumber);
      	else
      	  cm.Parameters.AddWithValue("@NAVDealerNumber", DBNull.Value);
      	// DBValue gives DBNull for an empty SmartDate and the date otherwise.
      	cm.Parameters.AddWithValue("@Daily", _daily.DBValue);
      	cm.Parameters.AddWithValue("@Monthly", _monthly.DBValue);
      	if (_lastModifiedBy.Length > 0)
      	  cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
      	else
      	  cm.Parameters.AddWithValue("@Last_Modified_By", DBNull.Value);
      	cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
      	// A counter of 0 is sent as NULL. For example, DifbatchNumber 0 becomes NULL, while 17 is
      	// sent as 17.
      	if (_difbatchNumber != 0)
      	  cm.Parameters.AddWithValue("@DIFBatch_Number", _difbatchNumber);
      	else
      	  cm.Parameters.AddWithValue("@DIFBatch_Number", DBNull.Value);
      	if (_phfbatchNumber != 0)
      	  cm.Parameters.AddWithValue("@PHFBatch_Number", _phfbatchNumber);
      	else
      	  cm.Parameters.AddWithValue("@PHFBatch_Number", DBNull.Value);
      	if (_stnbatchNumber != 0)
      	  cm.Parameters.AddWithValue("@STNBatch_Number", _stnbatchNumber);
      	else
      	  cm.Parameters.AddWithValue("@STNBatch_Number", DBNull.Value);
      	if (_retbatchNumber != 0)
      	  cm.Parameters.AddWithValue("@RETBatch_Number", _retbatchNumber);
      	else
      	  cm.Parameters.AddWithValue("@RETBatch_Number", DBNull.Value);
      	if (_riabatchNumber != 0)
      	  cm.Parameters.AddWithValue("@RIABatch_Number", _riabatchNumber);
      	else
      	  cm.Parameters.AddWithValue("@RIABatch_Number", DBNull.Value);
      	if (_trnsCtrlSeqNumber != 0)
      	  cm.Parameters.AddWithValue("@TrnsCtrlSeqNumber", _trnsCtrlSeqNumber);
      	else
      	  cm.Parameters.AddWithValue("@TrnsCtrlSeqNumber", DBNull.Value);
      	// True is sent as true and false as NULL, so the procedure stores NULL for active items.
      	if (_inactive)
      	  cm.Parameters.AddWithValue("@Inactive", _inactive);
      	else
      	  cm.Parameters.AddWithValue("@Inactive", DBNull.Value);
        // Declared as output so ExecuteInsert can read the generated id after the call. The input
        // value is the current _databaseId, which is 0 for a new item.
        cm.Parameters.AddWithValue("@NewDatabase_ID", _databaseId).Direction = ParameterDirection.Output;
        // Passed with no empty-to-NULL mapping, unlike NAVDealerNumber.
        cm.Parameters.AddWithValue("@SecondaryDealerIDNumber", _SecondaryDealerIDNumber);
      }
    
      /// <summary>
      /// Updates in the database all changes made to the <see cref="DIAConfigItem"/> object.
      /// </summary>
      /// <param name="cn">The SqlConnection to use.</param>
      internal void Update(SqlConnection cn)
      {
          // Skipping clean items keeps a collection save from rewriting rows, and the audit stamp
          // in ExecuteUpdate, when nothing changed.
          if (!IsDirty) return;
    
          
          if (IsDirty)
          {
              ExecuteUpdate(cn);
              // Clearing the dirty flag after the write means a second save of the collection
              // sends nothing for this item.
              MarkOld();
          }
          UpdateChildren(cn);
      }
    
      /// <summary>
      /// Updates the <see cref="DIAConfigItem"/> object in database.
      /// </summary>
      /// <param name="cn">The SqlConnection to use.</param>
      private void ExecuteUpdate(SqlConnection cn)
      {
        using (var cm = cn.CreateCommand())
        {
          // The audit fields are set from the current principal's name and local time just before
          // the parameters are built, so the database gets these values instead of any set through
          // the properties. They are assigned directly, so no change notification is raised.
          _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
          _lastModifiedDate = new Csla.SmartDate(DateTime.Now);
          cm.CommandType = CommandType.StoredProcedure;
          cm.CommandText = "UpdateDIAConfig";
          AddUpdateParameters(cm);
          cm.ExecuteNonQuery();
        }
      }
    
      private void AddUpdateParameters(SqlCommand cm)
      {
      	// The row to change is identified by the key loaded in FetchObject, so the item must have
      	// been fetched or inserted first.
      	cm.Parameters.AddWithValue("@Database_ID", _databaseId);
        cm.Parameters.AddWithValue("@Location_ID", _locationId);
      	if (_nAVDealerNumber.Length > 0)
      	  cm.Parameters.AddWithValue("@NAVDealerNumber", _nAVDealerNumber);
      	else
      	  cm.Parameters.AddWithValue("@NAVDealerNumber", DBNull.Value);
      	cm.Parameters.AddWithValue("@Daily", _daily.DBValue);
      	cm.Parameters.AddWithValue("@Monthly", _monthly.DBValue);
      	if (_lastModifiedBy.Length > 0)
      	  cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
      	else
      	  cm.Parameters.AddWithValue("@Last_Modified_By", DBNull.Value);
      	cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
      	if (_difbatchNumber != 0)
      	  cm.Parameters.AddWithValue("@DIFBatch_Number", _difbatchNumber);
      	else
      	  cm.Parameters.AddWithValue("@DIFBatch_Number", DBNull.Value);
      	if (_phfbatchNumber != 0)
      	  cm.Parameters.AddWithValue("@PHFBatch_Number", _phfbatchNumber);
      	else
      	  cm.Parameters.AddWithValue("@PHFBatch_Number", DBNull.Value);
      	if (_stnbatchNumber != 0)
      	  cm.Parameters.AddWithValue("@STNBatch_Number", _stnbatchNumber);
      	else
      	  cm.Parameters.AddWithValue("@STNBatch_Number", DBNull.Value);
      	if (_retbatchNumber != 0)
      	  cm.Parameters.AddWithValue("@RETBatch_Number", _retbatchNumber);
      	else
      	  cm.Parameters.AddWithValue("@RETBatch_Number", DBNull.Value);
      	if (_riabatchNumber != 0)
      	  cm.Parameters.AddWithValue("@RIABatch_Number", _riabatchNumber);
      	else
      	  cm.Parameters.AddWithValue("@RIABatch_Number", DBNull.Value);
      	if (_trnsCtrlSeqNumber != 0)
      	  cm.Parameters.AddWithValue("@TrnsCtrlSeqNumber", _trnsCtrlSeqNumber);
      	else
      	  cm.Parameters.AddWithValue("@TrnsCtrlSeqNumber", DBNull.Value);
      	if (_inactive)
      	  cm.Parameters.AddWithValue("@Inactive", _inactive);
      	else
      	  cm.Parameters.AddWithValue("@Inactive", DBNull.Value);
        cm.Parameters.AddWithValue("@SecondaryDealerIDNumber", _SecondaryDealerIDNumber);
      }
      /// <summary>
      /// Updates all child objects in the database.
      /// </summary>
      /// <param name="cn">The SqlConnection to use.</param>
      private void UpdateChildren(SqlConnection cn)
      {
      }
    
      /// <summary>
      /// Self deletes the <see cref="DIAConfigItem"/> object from database.
      /// </summary>
      /// <param name="cn">The SqlConnection to use.</param>
      internal void DeleteSelf(SqlConnection cn)
      {
          // if we're not dirty then don't update the database
          if (!IsDirty) return;
    
          // if we're new then don't update the database
          if (IsNew) return;
    
          // Only an item that is dirty and already stored reaches the delete; a new item was never
          // written, so there is no row to remove.
          ExecuteDelete(cn);

          // The item is marked new because its row is gone. If it were saved again, the collection
          // would route it to Insert.
          MarkNew();
      }
    
      /// <summary>
      /// Deletes the <see cref="DIAConfigItem"/> object from database.
      /// </summary>
      /// <param name="cn">The SqlConnection to use.</param>
      private void ExecuteDelete(SqlConnection cn)
      {
        using (var cm = cn.CreateCommand())
        {
          cm.CommandType = CommandType.StoredProcedure;
          cm.CommandText = "DeleteDIAConfig";          
          // Only the key is passed; the delete procedure needs no other field.
          cm.Parameters.AddWithValue("@Database_ID", _databaseId);
          cm.ExecuteNonQuery();
        }
      }

      #endregion
    }
}
