/*
 * Holds one communications record (store and entry ids, folder, subject, calendar, contact and
 * task fields, and who generated it) as a CSLA editable object that loads from and saves to SQL
 * Server through stored procedures. Public factory methods send a root object through the data
 * portal, which calls the DataPortal_ methods. Each of those opens a connection and a transaction,
 * runs one Execute method, then commits, or rolls back and rethrows. The internal factories and
 * Insert, Update and DeleteSelf let a CommunicationsItems parent hold items as children, run
 * inside a transaction the caller supplies. Property setters call PropertyHasChanged, and the save
 * paths check IsDirty and IsNew to decide whether anything is sent.
 */
using System;
using System.ComponentModel;
using Csla.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Serializable lets the CSLA data portal move the object between client and server.
    /// BusinessBase&lt;CommunicationsItem&gt; provides the new, dirty and child tracking and the
    /// validation rules used below.
    /// </summary>
    [Serializable()]
    public class CommunicationsItem : BusinessBase<CommunicationsItem>
    {
        #region ParameterDeclaration Region
        private int _id = 0 ;
        /// <summary>
        /// String fields start empty, and their setters turn null into empty, so these fields stay
        /// non-null; the parameter builders depend on this when they read Length.
        /// </summary>
        private string _storeID = string.Empty;
        private string _entryID = string.Empty;
        private string _folder = string.Empty;
        private string _subject = string.Empty;
        /// <summary>
        /// SmartDate(false) makes an empty date count as the maximum date rather than the minimum.
        /// CreationTime therefore returns DateTime.MaxValue until a value is set, and FetchObject
        /// passes this flag back in so it is kept.
        /// </summary>
        private SmartDate _creationTime = new SmartDate(false); //string
        private SmartDate _lastModificationTime = new SmartDate(false); //string
        private string _messageClass = string.Empty;
        private SmartDate _calandarStart = new SmartDate(false); //string
        private SmartDate _calandarEnd = new SmartDate(false); //string
        private bool _calandarIsrecurring = false;
        private string _contactFirstname = string.Empty;
        private string _contactLastname = string.Empty;
        private string _contactCompanyname = string.Empty;
        private SmartDate _taskDuedate = new SmartDate(false); //string
        private decimal _taskPercentcomplete = 0;
        private bool _taskIsrecurring = false;
        /// <summary>
        /// Stamped with the local time, and on the next line the current CSLA user name, when the
        /// object is constructed. FetchObject replaces both with the stored values when an item is
        /// loaded.
        /// </summary>
        private SmartDate _generatedOn = new SmartDate(DateTime.Now); //string
        private string _generatedBy = ApplicationContext.User.Identity.Name;

        #endregion

        #region Public Property Declaration Region

        /// <summary>
        /// Marks Id as the primary key and an identity column for data-bound designers. There is no
        /// setter because only the database assigns the value.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public Int32 Id
        {
            get { return _id; }
        }

        public string StoreID
        {
            get { return _storeID; }

            // Null becomes empty before the comparison, and PropertyHasChanged runs only on a real
            // change, so assigning the same text leaves IsDirty as it was. PropertyHasChanged
            // marks the object dirty, rechecks the rules for the named property and raises change
            // notification. The other string setters follow the same pattern.
            set
            {
                if (value == null)
                    value = string.Empty;

                if (!_storeID.Equals(value))
                {
                    _storeID = value;
                    PropertyHasChanged("StoreID");
                }
            }
        }

        public string EntryID
        {
            get { return _entryID; }

            set
            {
                if (value == null)
                    value = string.Empty;

                if (!_entryID.Equals(value))
                {
                    _entryID = value;
                    PropertyHasChanged("EntryID");
                }
            }
        }
        public string Folder
        {
            get { return _folder; }

            set
            {
                if (value == null)
                    value = string.Empty;

                if (!_folder.Equals(value))
                {
                    _folder = value;
                    PropertyHasChanged("Folder");
                }
            }
        }
        public string Subject
        {
            get { return _subject; }

            set
            {
                if (value == null)
                    value = string.Empty;

                if (!_subject.Equals(value))
                {
                    _subject = value;
                    PropertyHasChanged("Subject");
                }
            }
        }
        /// <summary>
        /// Read-only DateTime view of the stored date. An empty date reads as DateTime.MaxValue
        /// because the field was built with SmartDate(false).
        /// </summary>
        public DateTime CreationTime
        {
            get { return _creationTime.Date; }
        }
        public string CreationTimeString
        {
            get { return _creationTime.Text; }

            // SmartDate is a struct held in a field, so setting Text on the field changes the
            // stored date in place. An empty string leaves the date empty, and it is then saved as
            // a database null.
            set
            {
                if (value == null)
                    value = string.Empty;

                if (!_creationTime.Equals(value))
                {
                    _creationTime.Text = value;
                    PropertyHasChanged("CreationTimeString");
                }
            }
        }
        public DateTime LastModificationTime
        {
            get { return _lastModificationTime.Date; }
        }
        public string LastModificationTimeString
        {
            get { return _lastModificationTime.Text; }

            set
            {
                if (value == null)
                    value = string.Empty;

                if (!_lastModificationTime.Equals(value))
                {
                    _lastModificationTime.Text = value;
                    PropertyHasChanged("LastModificationTimeString");
                }
            }
        }
        /// <summary>
        /// MessageClass is limited to 255 characters by AddCommonRules.
        /// </summary>
        public string MessageClass
        {
            get { return _messageClass; }

            set
            {
                if (value == null)
                    value = string.Empty;

                if (!_messageClass.Equals(value))
                {
                    _messageClass = value;
                    PropertyHasChanged("MessageClass");
                }
            }
        }
        /// <summary>
        /// Backed by the Calandar_Start column. It reads as DateTime.MaxValue when that column is
        /// null.
        /// </summary>
        public DateTime CalandarStart
        {
            get { return _calandarStart.Date; }
        }
        public string CalandarStartString
        {
            get { return _calandarStart.Text; }

            set
            {
                if (value == null)
                    value = string.Empty;

                if (!_calandarStart.Equals(value))
                {
                    _calandarStart.Text = value;
                    PropertyHasChanged("CalandarStartString");
                }
            }
        }
        public DateTime CalandarEnd
        {
            get { return _calandarEnd.Date; }
        }
        public string CalandarEndString
        {
            get { return _calandarEnd.Text; }

            set
            {
                if (value == null)
                    value = string.Empty;

                if (!_calandarEnd.Equals(value))
                {
                    _calandarEnd.Text = value;
                    PropertyHasChanged("CalandarEndString");
                }
            }
        }
        /// <summary>
        /// Value-type setters need no null check. Equals stops a repeated assignment of the same
        /// value from marking the object dirty.
        /// </summary>
        public bool CalandarIsrecurring
        {
            get { return _calandarIsrecurring; }

            set
            {
                if (!_calandarIsrecurring.Equals(value))
                {
                    _calandarIsrecurring = value;
                    PropertyHasChanged("CalandarIsrecurring");
                }
            }
        }
        public string ContactFirstname
        {
            get { return _contactFirstname; }

            set
            {
                if (value == null)
                    value = string.Empty;

                if (!_contactFirstname.Equals(value))
                {
                    _contactFirstname = value;
                    PropertyHasChanged("ContactFirstname");
                }
            }
        }
        public string ContactLastname
        {
            get { return _contactLastname; }

            set
            {
                if (value == null)
                    value = string.Empty;

                if (!_contactLastname.Equals(value))
                {
                    _contactLastname = value;
                    PropertyHasChanged("ContactLastname");
                }
            }
        }
        public string ContactCompanyname
        {
            get { return _contactCompanyname; }

            set
            {
                if (value == null)
                    value = string.Empty;

                if (!_contactCompanyname.Equals(value))
                {
                    _contactCompanyname = value;
                    PropertyHasChanged("ContactCompanyname");
                }
            }
        }
        /// <summary>
        /// Backed by the Task_DueDate column. It uses the same empty-as-maximum handling as the
        /// other dates.
        /// </summary>
        public DateTime TaskDuedate
        {
            get { return _taskDuedate.Date; }
        }
        public string TaskDuedateString
        {
            get { return _taskDuedate.Text; }

            set
            {
                if (value == null)
                    value = string.Empty;

                if (!_taskDuedate.Equals(value))
                {
                    _taskDuedate.Text = value;
                    PropertyHasChanged("TaskDuedateString");
                }
            }
        }
        /// <summary>
        /// Any decimal is accepted. The parameter builders send zero as a database null, and
        /// SafeDataReader reads a null back as 0.
        /// </summary>
        public decimal TaskPercentcomplete
        {
            get { return _taskPercentcomplete; }

            set
            {
                if (!_taskPercentcomplete.Equals(value))
                {
                    _taskPercentcomplete = value;
                    PropertyHasChanged("TaskPercentcomplete");
                }
            }
        }
        public bool TaskIsrecurring
        {
            get { return _taskIsrecurring; }

            set
            {
                if (!_taskIsrecurring.Equals(value))
                {
                    _taskIsrecurring = value;
                    PropertyHasChanged("TaskIsrecurring");
                }
            }
        }
        /// <summary>
        /// Defaults to construction time rather than empty, so a new item saves a real timestamp
        /// unless GeneratedOnString is changed first.
        /// </summary>
        public DateTime GeneratedOn
        {
            get { return _generatedOn.Date; }
        }
        public string GeneratedOnString
        {
            get { return _generatedOn.Text; }

            set
            {
                if (value == null)
                    value = string.Empty;

                if (!_generatedOn.Equals(value))
                {
                    _generatedOn.Text = value;
                    PropertyHasChanged("GeneratedOnString");
                }
            }
        }
        /// <summary>
        /// Holds the constructing user's name unless it is changed. It is limited to 100
        /// characters.
        /// </summary>
        public string GeneratedBy
        {
            get { return _generatedBy; }

            set
            {
                if (value == null)
                    value = string.Empty;

                if (!_generatedBy.Equals(value))
                {
                    _generatedBy = value;
                    PropertyHasChanged("GeneratedBy");
                }
            }
        }

        /// <summary>
        /// From and the properties after it use a simpler pattern. The setter stores the value as
        /// given, null included, and calls PropertyHasChanged on every assignment, so even an
        /// unchanged value marks the object dirty.
        /// </summary>
        string _from = string.Empty;
        public string From
        {
            get
            {
                return _from;
            }
            set
            {
                _from = value;
                PropertyHasChanged("From");
            }
        }

        string _to = string.Empty;
        public string To
        {
            get
            {
                return _to;
            }
            set
            {
                _to = value;
                PropertyHasChanged("To");
            }
        }

        string _PrimaryTelephoneNumber = string.Empty;
        public string PrimaryTelephoneNumber
        {
            get
            {
                return _PrimaryTelephoneNumber;
            }
            set
            {
                _PrimaryTelephoneNumber = value;
                PropertyHasChanged("PrimaryTelephoneNumber");
            }
        }

        string _Email1Address = string.Empty;
        public string Email1Address
        {
            get
            {
                return _Email1Address;
            }
            set
            {
                _Email1Address = value;
                PropertyHasChanged("Email1Address");
            }
        }

        string _BusinessTelephoneNumber = string.Empty;
        public string BusinessTelephoneNumber
        {
            get
            {
                return _BusinessTelephoneNumber;
            }
            set
            {
                _BusinessTelephoneNumber = value;
                PropertyHasChanged("BusinessTelephoneNumber");
            }
        }

        string _MobileTelephoneNumber = string.Empty;
        public string MobileTelephoneNumber
        {
            get
            {
                return _MobileTelephoneNumber;
            }
            set
            {
                _MobileTelephoneNumber = value;
                PropertyHasChanged("MobileTelephoneNumber");
            }
        }

        string _HomeTelephoneNumber = string.Empty;
        public string HomeTelephoneNumber
        {
            get
            {
                return _HomeTelephoneNumber;
            }
            set
            {
                _HomeTelephoneNumber = value;
                PropertyHasChanged("HomeTelephoneNumber");
            }
        }

        string _MailingAddress = string.Empty;
        public string MailingAddress
        {
            get
            {
                return _MailingAddress;
            }
            set
            {
                _MailingAddress = value;
                PropertyHasChanged("MailingAddress");
            }
        }

        /// <summary>
        /// Same pattern as From; a null assigned here stays null.
        /// </summary>
        string _Title = string.Empty;
        public string Title
        {
            get
            {
                return _Title;
            }
            set
            {
                _Title = value;
                PropertyHasChanged("Title");
            }
        }

        #endregion

        #region Private/Protected Method Region

        /// <summary>
        /// CSLA uses this value as the object's identity. Every new item reports 0 until it is
        /// inserted and _id is replaced.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        //Add custom rules
        void AddCustomRules()
        {

        } //AddCustomRules

        //Add common rules
        void AddCommonRules()
        {
            // Each rule breaks when the named property's text is longer than the limit. For
            // example, a 256-character Subject leaves the object reporting IsValid false until the
            // text is shortened. The rules refer to properties by name strings, so renaming a
            // property means changing these strings as well.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Subject", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("MessageClass", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ContactFirstname", 100));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ContactLastname", 100));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ContactCompanyname", 100));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("GeneratedBy", 100));

        } //AddCommonRules

        //Add Business Rules
        protected override void AddBusinessRules()
        {

            // Registers the length limits first and then any custom rules.
            AddCommonRules();
            AddCustomRules();

        } //AddBusinessRules

        #endregion

        #region Factory Methods



        /// <summary>
        /// Private, so instances come only from the factory methods. Those methods set up the new,
        /// fetched or child state.
        /// </summary>
        private CommunicationsItem()
        { /* require use of factory methods */ }

        /// <summary>
        /// Create a new CommunicationsItem
        /// </summary>
        public static CommunicationsItem NewCommunicationsItem()
        {
            // DataPortal.Create routes to DataPortal_Create, which only runs the rules. The new
            // root therefore starts new and dirty with the field defaults above.
            return DataPortal.Create<CommunicationsItem>();
        }

        /// <summary>
        /// Get a CommunicationsItem by its ID.
        /// </summary>
        /// <param name="id"></param>
        public static CommunicationsItem GetCommunicationsItem(int id)
        {
            // The id is wrapped in Criteria, and the data portal passes it on to
            // DataPortal_Fetch(Criteria).
            return DataPortal.Fetch<CommunicationsItem>(new Criteria(id));
        }

        /// <summary>
        /// Delete a CommunicationsItem. 
        /// </summary>
        /// <param name="id"></param>
        public static void DeleteCommunicationsItem(int id)
        { /* No Parent  */
            // Deletes by id without loading the object first. The data portal passes the Criteria
            // to DataPortal_Delete.
            DataPortal.Delete(new Criteria(id));
        }

        /// <summary>
        /// Create a new CommunicationsItem as a child.
        /// </summary>
        internal static CommunicationsItem NewCommunicationsItemChild()
        {
            // Bypasses the data portal. Rules are checked at once so any broken rules show before
            // any edit. MarkAsChild means the item is saved through its parent with Insert, Update
            // and DeleteSelf, not by its own Save.
            CommunicationsItem child = new CommunicationsItem();
            child.ValidationRules.CheckRules();
            child.MarkAsChild();

            return child;
        }

        /// <summary>
        /// Get a child CommunicationsItem from a data reader.
        /// </summary>
        internal static CommunicationsItem GetCommunicationsItem(SafeDataReader dr)
        {
            // The caller must already have moved the reader onto a row. Fetch loads that row and
            // marks the item old.
            CommunicationsItem child = new CommunicationsItem();
            child.MarkAsChild();
            child.Fetch(dr);
            return child;
        }
        #endregion

        #region Data Access

        #region Create

        /// <summary>
        /// RunLocal keeps this create on the client, since it touches no database.
        /// </summary>
        [RunLocal]
        protected override void DataPortal_Create()
        {
            ValidationRules.CheckRules();
        }

        #endregion

        #region Fetch

        private void DataPortal_Fetch(Criteria criteria)
        {
            // Database.WinNetStarAppConnection supplies the connection string. On any exception
            // the transaction is rolled back and the original exception is rethrown to the caller.
            // The insert, update and delete roots follow the same shape.
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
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
            // The command is created on the transaction's own connection and enlisted below.
            // SqlClient refuses to run a command without its Transaction set while the connection
            // has a pending local transaction.
            using (var cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "GetCommunicationsItem";
                cm.Parameters.AddWithValue("@ID", criteria.Id);

                // SafeDataReader turns database nulls into empty strings, zero and false, so
                // FetchObject needs no null checks of its own.
                using (SafeDataReader drc = new SafeDataReader(cm.ExecuteReader()))
                {
                    // Only the first row returned by GetCommunicationsItem is used.
                    drc.Read();
                    FetchObject(drc);
                    // Rules run after the fields are loaded, so broken rules reflect the stored
                    // data rather than the defaults.
                    ValidationRules.CheckRules();
                    FetchChildren(drc);
                }
            }
        }

        #endregion

        #region Update

        //Insert Root.
        protected override void DataPortal_Insert()
        {
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                SqlTransaction tr = cn.BeginTransaction();
                try
                {
                    // A root has no parent, so null is passed. ExecuteInsert sets _id from the
                    // output parameter before UpdateChildren runs in the same transaction.
                    ExecuteInsert(tr, null);  //Call the true insert method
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

        //Update Root.
        protected override void DataPortal_Update()
        {
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                SqlTransaction tr = cn.BeginTransaction();
                try
                {
                    // A root whose own fields are unchanged skips the UPDATE, but UpdateChildren
                    // is still called.
                    if (this.IsDirty)
                        ExecuteUpdate(tr, null);  //Only call true update method if item is dirty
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

        //Self Delete Root
        protected override void DataPortal_DeleteSelf()
        {
            // Reuses the criteria-based delete with the current _id. Saving a deleted root and
            // calling DeleteCommunicationsItem(id) both end in the same stored procedure call.
            DataPortal_Delete(new Criteria(_id));
        }

        //Delete Root
        private void DataPortal_Delete(Criteria criteria)
        {
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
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

        //When an object is deleted the true delete method is called
        private void ExecuteDelete(SqlTransaction tr, Criteria criteria)
        {

            //The sql delete command is built...
            using (var cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "DeleteCommunicationsItem";
                cm.Parameters.AddWithValue("@ID", criteria.Id);

                // Removes the row whose ID matches criteria.Id. Its effect is kept only if the
                // surrounding transaction commits.
                cm.ExecuteNonQuery();
            }

        }

        #endregion

        #region Data Access Methods

        //FetchDispatcher.  Uses the Source Reader to get it's parameter data from the target source.
        private void Fetch(SafeDataReader dr)
        {
            // Child load path. MarkOld clears IsNew and IsDirty, so Update returns early until a
            // property changes, and the item is not inserted again.
            FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        //Populates the CommunicationsItem Business Object
        private void FetchObject(SafeDataReader dr)
        {
            // Column names must match what the stored procedure returns; several use underscores,
            // such as Calandar_Start and Task_DueDate, where the properties do not.
            _id = dr.GetInt32("ID");
            _storeID = dr.GetString("StoreID");
            _entryID = dr.GetString("EntryID");
            _folder = dr.GetString("Folder");
            _subject = dr.GetString("Subject");
            // Passing the field's own EmptyIsMin keeps the false flag from the initializer. A null
            // CreationTime column therefore still reads as DateTime.MaxValue.
            _creationTime = dr.GetSmartDate("CreationTime", _creationTime.EmptyIsMin);
            _lastModificationTime = dr.GetSmartDate("LastModificationTime", _lastModificationTime.EmptyIsMin);
            _messageClass = dr.GetString("MessageClass");
            _calandarStart = dr.GetSmartDate("Calandar_Start", _calandarStart.EmptyIsMin);
            _calandarEnd = dr.GetSmartDate("Calandar_End", _calandarEnd.EmptyIsMin);
            _calandarIsrecurring = dr.GetBoolean("Calandar_IsRecurring");
            _contactFirstname = dr.GetString("Contact_FirstName");
            _contactLastname = dr.GetString("Contact_LastName");
            _contactCompanyname = dr.GetString("Contact_CompanyName");
            _taskDuedate = dr.GetSmartDate("Task_DueDate", _taskDuedate.EmptyIsMin);
            _taskPercentcomplete = dr.GetDecimal("Task_PercentComplete");
            _taskIsrecurring = dr.GetBoolean("Task_IsRecurring");
            _generatedOn = dr.GetSmartDate("GeneratedOn", _generatedOn.EmptyIsMin);
            _generatedBy = dr.GetString("GeneratedBy");
        }

        //FetchChildren.  This populates all of the ChildObjects using a Data Reader.

        private void FetchChildren(SafeDataReader dr)
        {
        }

        //Insert an instance of this class.
        internal void Insert(SqlTransaction tr, CommunicationsItems parent)
        {
            // A freshly created item counts as dirty, so this check passes for it. It returns
            // early for an item that has been saved and not edited since.
            if (!IsDirty)
                return;
            ExecuteInsert(tr, parent); //Create the sql insert command
            // MarkOld after the insert means a later save of the same item goes through Update
            // with the new _id rather than inserting again.
            MarkOld();
            UpdateChildren(tr);
        }

        //Called when Insert is called.  (Calls the actual data inserting method)
        private void ExecuteInsert(SqlTransaction tr, CommunicationsItems parent)
        {
            //Using is used because command objects have to be closed once completed.
            using(SqlCommand cm = tr.Connection.CreateCommand())
            {                   
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "AddCommunicationsItem";

                AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
                // Reads back the id the procedure assigned. For example, a new item holding 0
                // takes the written value, such as 57, which later updates and deletes send as
                // @ID.
                _id = (int) cm.Parameters["@NewID"].Value;
            }
        }

        //This prepares the parameters before sending the final insert command to the database.
        private void AddInsertParameters(SqlCommand cm, CommunicationsItems parent)
        {
            // Empty strings are sent as DBNull, so the column stores null. FetchObject reads that
            // null back as an empty string, so the value comes back the same.
            if (_storeID.Length > 0)
                cm.Parameters.AddWithValue("@StoreID", _storeID);
            else
                cm.Parameters.AddWithValue("@StoreID", System.DBNull.Value);
            if (_entryID.Length > 0)
                cm.Parameters.AddWithValue("@EntryID", _entryID);
            else
                cm.Parameters.AddWithValue("@EntryID", System.DBNull.Value);
            if (_folder.Length > 0)
                cm.Parameters.AddWithValue("@Folder", _folder);
            else
                cm.Parameters.AddWithValue("@Folder", System.DBNull.Value);
            if (_subject.Length > 0)
                cm.Parameters.AddWithValue("@Subject", _subject);
            else
                cm.Parameters.AddWithValue("@Subject", System.DBNull.Value);
            // DBValue gives DBNull for an empty SmartDate and the DateTime otherwise.
            cm.Parameters.AddWithValue("@CreationTime", _creationTime.DBValue);
            cm.Parameters.AddWithValue("@LastModificationTime", _lastModificationTime.DBValue);
            if (_messageClass.Length > 0)
                cm.Parameters.AddWithValue("@MessageClass", _messageClass);
            else
                cm.Parameters.AddWithValue("@MessageClass", System.DBNull.Value);
            cm.Parameters.AddWithValue("@Calandar_Start", _calandarStart.DBValue);
            cm.Parameters.AddWithValue("@Calandar_End", _calandarEnd.DBValue);
            // false is sent as DBNull rather than as a bit value. GetBoolean on the SafeDataReader
            // reads null back as false, so inside the object both look the same.
            if (_calandarIsrecurring)
                cm.Parameters.AddWithValue("@Calandar_IsRecurring", _calandarIsrecurring);
            else
                cm.Parameters.AddWithValue("@Calandar_IsRecurring", System.DBNull.Value);
            if (_contactFirstname.Length > 0)
                cm.Parameters.AddWithValue("@Contact_FirstName", _contactFirstname);
            else
                cm.Parameters.AddWithValue("@Contact_FirstName", System.DBNull.Value);
            if (_contactLastname.Length > 0)
                cm.Parameters.AddWithValue("@Contact_LastName", _contactLastname);
            else
                cm.Parameters.AddWithValue("@Contact_LastName", System.DBNull.Value);
            if (_contactCompanyname.Length > 0)
                cm.Parameters.AddWithValue("@Contact_CompanyName", _contactCompanyname);
            else
                cm.Parameters.AddWithValue("@Contact_CompanyName", System.DBNull.Value);
            cm.Parameters.AddWithValue("@Task_DueDate", _taskDuedate.DBValue);
            // Worked values: 0 is sent as DBNull and comes back as 0 from GetDecimal, while 42.5
            // is sent and returned as 42.5.
            if (_taskPercentcomplete != 0)
                cm.Parameters.AddWithValue("@Task_PercentComplete", _taskPercentcomplete);
            else
                cm.Parameters.AddWithValue("@Task_PercentComplete", System.DBNull.Value);
            if (_taskIsrecurring)
                cm.Parameters.AddWithValue("@Task_IsRecurring", _taskIsrecurring);
            else
                cm.Parameters.AddWithValue("@Task_IsRecurring", System.DBNull.Value);
            cm.Parameters.AddWithValue("@GeneratedOn", _generatedOn.DBValue);
            if (_generatedBy.Length > 0)
                cm.Parameters.AddWithValue("@GeneratedBy", _generatedBy);
            else
                cm.Parameters.AddWithValue("@GeneratedBy", System.DBNull.Value);

            // AddWithValue with _id gives the parameter an int type before it is switched to
            // Output. The procedure must assign @NewID for the int cast in ExecuteInsert to
            // succeed.
            cm.Parameters.AddWithValue("@NewID", _id);
            cm.Parameters["@NewID"].Direction = System.Data.ParameterDirection.Output;
        }

        //Updates an instance of this class.
        internal void Update(SqlTransaction tr, CommunicationsItems parent)
        {
            // Unchanged items return before touching the database. After a successful update,
            // MarkOld clears the dirty flag, so saving again without edits does nothing.
            if (!IsDirty)
                return;
            if (this.IsDirty)
            {
                ExecuteUpdate(tr, parent);  //Create the update sql command
                MarkOld();
            }
            UpdateChildren(tr);
        }

        //Called when Update is called.
        private void ExecuteUpdate(SqlTransaction tr, CommunicationsItems parent)
        {
            //Using is used because command objects have to be closed once completed.
            using (var cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "UpdateCommunicationsItem";

                // Fills the parameters in AddUpdateParameters. The row is matched by @ID, so _id
                // must already hold the key from a fetch or an insert.
                AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
            }
        }

        //This prepares the parameters before sending the final update command to the database.
        private void AddUpdateParameters(SqlCommand cm, CommunicationsItems parent)
        {
            // @ID selects the row. The other parameters repeat the insert mapping, with empty
            // strings, zero and false sent as DBNull.
            cm.Parameters.AddWithValue("@ID", _id);
            if (_storeID.Length > 0)
                cm.Parameters.AddWithValue("@StoreID", _storeID);
            else
                cm.Parameters.AddWithValue("@StoreID", System.DBNull.Value);
            if (_entryID.Length > 0)
                cm.Parameters.AddWithValue("@EntryID", _entryID);
            else
                cm.Parameters.AddWithValue("@EntryID", System.DBNull.Value);
            if (_folder.Length > 0)
                cm.Parameters.AddWithValue("@Folder", _folder);
            else
                cm.Parameters.AddWithValue("@Folder", System.DBNull.Value);
            if (_subject.Length > 0)
                cm.Parameters.AddWithValue("@Subject", _subject);
            else
                cm.Parameters.AddWithValue("@Subject", System.DBNull.Value);
            cm.Parameters.AddWithValue("@CreationTime", _creationTime.DBValue);
            cm.Parameters.AddWithValue("@LastModificationTime", _lastModificationTime.DBValue);
            if (_messageClass.Length > 0)
                cm.Parameters.AddWithValue("@MessageClass", _messageClass);
            else
                cm.Parameters.AddWithValue("@MessageClass", System.DBNull.Value);
            cm.Parameters.AddWithValue("@Calandar_Start", _calandarStart.DBValue);
            cm.Parameters.AddWithValue("@Calandar_End", _calandarEnd.DBValue);
            if (_calandarIsrecurring)
                cm.Parameters.AddWithValue("@Calandar_IsRecurring", _calandarIsrecurring);
            else
                cm.Parameters.AddWithValue("@Calandar_IsRecurring", System.DBNull.Value);
            if (_contactFirstname.Length > 0)
                cm.Parameters.AddWithValue("@Contact_FirstName", _contactFirstname);
            else
                cm.Parameters.AddWithValue("@Contact_FirstName", System.DBNull.Value);
            if (_contactLastname.Length > 0)
                cm.Parameters.AddWithValue("@Contact_LastName", _contactLastname);
            else
                cm.Parameters.AddWithValue("@Contact_LastName", System.DBNull.Value);
            if (_contactCompanyname.Length > 0)
                cm.Parameters.AddWithValue("@Contact_CompanyName", _contactCompanyname);
            else
                cm.Parameters.AddWithValue("@Contact_CompanyName", System.DBNull.Value);
            cm.Parameters.AddWithValue("@Task_DueDate", _taskDuedate.DBValue);
            if (_taskPercentcomplete != 0)
                cm.Parameters.AddWithValue("@Task_PercentComplete", _taskPercentcomplete);
            else
                cm.Parameters.AddWithValue("@Task_PercentComplete", System.DBNull.Value);
            if (_taskIsrecurring)
                cm.Parameters.AddWithValue("@Task_IsRecurring", _taskIsrecurring);
            else
                cm.Parameters.AddWithValue("@Task_IsRecurring", System.DBNull.Value);
            cm.Parameters.AddWithValue("@GeneratedOn", _generatedOn.DBValue);
            if (_generatedBy.Length > 0)
                cm.Parameters.AddWithValue("@GeneratedBy", _generatedBy);
            else
                cm.Parameters.AddWithValue("@GeneratedBy", System.DBNull.Value);
        }

        //This updates the children of this class
        private void UpdateChildren(SqlTransaction tr)
        {
        }

        //This deletes the record which is associated with the class.
        internal void DeleteSelf(SqlTransaction tr)
        {
            if (!IsDirty) //After a Save this object will no longer be dirty 
                return; //and will not need to be deleted.
            if (this.IsNew) //New Changesets have nothing in the database to delete.
                return;
            // Runs in the caller's transaction, so a failure later in the same save can roll this
            // delete back.
            ExecuteDelete(tr, new Criteria(_id)); //Only when the object is old will there be a need to delete it.

            MarkNew();  //Object is not going to be fetched again so it gets set to a new object.
            return;
        }

        #endregion

        #region Inner Classes

        /// <summary>
        /// Used for Get, and Delete only.  No point making Sets and Inserts use this.
        /// </summary>
        [Serializable]
        private class Criteria
        {

            /// <summary>
            /// Read by the fetch and delete methods. The class is serializable so that criteria can
            /// travel through the data portal.
            /// </summary>
            public int Id;


            public Criteria(int id)
            {
                Id = id;
            }
        }

        #endregion

        #endregion
    }
}
