/*
 * Keeps one service operation code record in memory as a CSLA business object: its codes, standard
 * hours, rate code, model and engine fields, and one owned ServiceOpCodeRate child. A root
 * instance is loaded through DataPortal.Fetch with a Criteria of database id and current location.
 * The stored procedure GetServiceOpCode is read as two result sets: the header first, then the
 * rate. A child instance is instead built by the ServiceOpCodes list from a reader it already
 * holds. Saves run AddServiceOpCode, UpdateServiceOpCode or DeleteServiceOpCode inside one
 * SqlTransaction, and the rate child is saved after the header in that same transaction. Setters
 * turn null strings into empty ones and raise PropertyHasChanged only on a real change, and
 * validation rules enforce lengths, required values, non-negative hours and that a default code is
 * never inactive.
 */
using System;
using System.Text;
using Csla;
using Csla.Data;
using Csla.Validation;
using System.Data.SqlClient;
using System.Data;
using Csla.Security;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Serializable lets the CSLA data portal copy the whole object graph, including the rate
    /// child, between client and server.
    /// </summary>
    [Serializable()]
    public class ServiceOpCode : Csla.BusinessBase<ServiceOpCode>
    {
        #region Attributes
        private bool _isDefaultTimeslip = false;
        private bool _isDefaultService = false;
        private string _createdbylocationDesc = string.Empty;
        private string _code = string.Empty;
        private string _shortName = string.Empty;
        private string _description = string.Empty;
        private string _origin = string.Empty;
        private int _databaseId = 0;
        private int _partyId = 0;
        private int _createdbylocationId = 0;
        private bool _isDefault = false;
        private bool _inactive = false;
        private decimal _customerStdHours = 0;
        private decimal _warrantyStdHours = 0;
        private decimal _internalStdHours = 0;
        private int _serviceratecodeId = 0;
        private string _serviceratecodeCode = string.Empty;
        private string _modelByte = string.Empty;
        private string _groupCode = string.Empty;
        private string _engineByte = string.Empty;
        private string _addOnCode = string.Empty;
        private string _sequenceNumber = string.Empty;
        private string _relatedmdlEngAddon = string.Empty;
        private string _validModelCodes = string.Empty;
        /// <summary>
        /// SmartDate(false) means an empty date is treated as the maximum date rather than the
        /// minimum, and FetchObject keeps that same convention when it reloads the value.
        /// </summary>
        private SmartDate _availableDate = new SmartDate(false);
        /// <summary>
        /// Taken from the current user's identity name when the object is constructed, so a new
        /// record already satisfies the StringRequired rule on LastModifiedBy; ExecuteUpdate
        /// restamps it before each update.
        /// </summary>
        private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
        /// <summary>
        /// Starts as today, so LastModifiedDateString is not empty on a new object and the
        /// StringRequired rule on it passes without any input.
        /// </summary>
        private SmartDate _lastModifiedDate = new SmartDate(System.DateTime.Today);
        /// <summary>
        /// Every instance starts with a new rate child. FetchChildren replaces it when the second
        /// result set has a row; otherwise the new one is kept and only its PartyId is set.
        /// </summary>
        private ServiceOpCodeRate _SvcOpCodeRate = ServiceOpCodeRate.NewServiceOpCodeRate();
        /// <summary>
        /// Location supplied through Criteria; it is reused by delete criteria and as the rate
        /// child's PartyId when no rate row exists.
        /// </summary>
        int _currentlocationid = 0;
        /// <summary>
        /// Only the property below reads or writes this flag; FetchObject does not load it and
        /// neither parameter builder sends it.
        /// </summary>
        bool _isContainedInRO = false;
        private bool _ignoreOnShopChargeCalculation = false;

        #endregion

        #region Code Scraps
        /// <summary>
        /// PropertyHasChanged marks the object dirty, reruns the rules attached to this property
        /// name and raises PropertyChanged, so it is only called when the value really differs.
        /// </summary>
        public bool IgnoreOnShopChargeCalculation
        {
            get
            {
                return _ignoreOnShopChargeCalculation;
            }
            set
            {
                if (!_ignoreOnShopChargeCalculation.Equals(value))
                {
                    _ignoreOnShopChargeCalculation = value; 
                    PropertyHasChanged("IgnoreOnShopChargeCalculation");
                }
            }
        }
        #endregion


        #region Filter Methods
        #endregion

        #region ServiceOpCode Properties & Methods

        /// <summary>
        /// DataObjectField(true, true) flags DatabaseId as primary key and identity for data-bound
        /// designers; there is no setter because only fetch and insert assign it.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int DatabaseId
        {
            get { return _databaseId; }
        }


        /// <summary>
        /// Party id is sent as-is on insert and update, so 0 is written as 0 rather than as NULL.
        /// </summary>
        public int PartyId
        {
            get
            {
                return _partyId;
            }
            set
            {
                if (!_partyId.Equals(value))
                {
                    _partyId = value; 
                    PropertyHasChanged("PartyId");
                }
            }
        }

        public int CreatedbylocationId
        {
            get
            {
                return _createdbylocationId;
            }
            set
            {
                if (!_createdbylocationId.Equals(value))
                {
                    _createdbylocationId = value; 
                    PropertyHasChanged("CreatedbylocationId");
                }
            }
        }

        public string CreatedbylocationDesc
        {
            get
            {
                return _createdbylocationDesc;
            }
            set
            {
                // Null becomes empty so Equals cannot throw and the Length checks in the parameter
                // builders work; unlike Code this value is not trimmed.
                if (value == null) value = string.Empty;
                if (!_createdbylocationDesc.Equals(value))
                {
                    _createdbylocationDesc = value; 
                    PropertyHasChanged("CreatedbylocationDesc");
                }
            }
        }

        public string Code
        {
            get
            {
                return _code;
            }
            set
            {
                if (value == null) value = string.Empty;
                // Trimming before the comparison means assigning " A1 " when the code is already
                // "A1" changes nothing and does not mark the object dirty.
                value = value.Trim();
                if (!_code.Equals(value))
                {
                    _code = value; 
                    PropertyHasChanged("Code");
                }
            }
        }

        public string ShortName
        {
            get
            {
                return _shortName;
            }
            set
            {
                if (value == null) value = string.Empty;
                // ShortName is required and limited to 50 characters, and the length is checked on
                // the trimmed text.
                value = value.Trim();
                if (!_shortName.Equals(value))
                {
                    _shortName = value; 
                    PropertyHasChanged("ShortName");
                }
            }
        }

        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                // An empty description is later written to the database as NULL and read back by
                // SafeDataReader as an empty string, so the round trip is stable.
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_description.Equals(value))
                {
                    _description = value;
                    PropertyHasChanged("Description");
                }
            }
        }

        public string Origin
        {
            get
            {
                return _origin;
            }
            set
            {
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_origin.Equals(value))
                {
                    _origin = value;
                    PropertyHasChanged("Origin");
                }
            }
        }

        /// <summary>
        /// Changing IsDefault reruns only the rules attached to "IsDefault", that is
        /// DefaultInactive; the InactiveDefault rule keeps its last result until Inactive itself
        /// changes.
        /// </summary>
        public bool IsDefault
        {
            get
            {
                return _isDefault;
            }
            set
            {
                if (!_isDefault.Equals(value))
                {
                    _isDefault = value;

                    PropertyHasChanged("IsDefault");
                }
            }
        }

        public bool IsDefaultTimeslip
        {
            get
            {
                return _isDefaultTimeslip;
            }
            set
            {
                if (!_isDefaultTimeslip.Equals(value))
                {
                    // Loaded and saved with the other flags; no rule in this class looks at it.
                    _isDefaultTimeslip = value;
                    PropertyHasChanged("IsDefaultTimeslip");
                }
            }
        }

        public bool IsDefaultService
        {
            get
            {
                return _isDefaultService;
            }
            set
            {
                if (!_isDefaultService.Equals(value))
                {
                    _isDefaultService = value;
                    PropertyHasChanged("IsDefaultService");
                }
            }
        }

        /// <summary>
        /// Changing Inactive reruns InactiveDefault. For example, with IsDefault already true,
        /// setting Inactive to true breaks that rule with "Cannot inactivate a default Service Op
        /// Code".
        /// </summary>
        public bool Inactive
        {
            get
            {
                return _inactive;
            }
            set
            {
                if (!_inactive.Equals(value))
                {
                    _inactive = value;

                    PropertyHasChanged("Inactive");
                }
            }
        }

        /// <summary>
        /// MinValue 0 rejects negative hours but allows 0, and 0 is stored as NULL. For example,
        /// 1.5 is saved as 1.5, while 0 is saved as NULL and reads back as 0.
        /// </summary>
        public decimal CustomerStdHours
        {
            get
            {
                return _customerStdHours;
            }
            set
            {
                if (!_customerStdHours.Equals(value))
                {
                    _customerStdHours = value;
                    PropertyHasChanged("CustomerStdHours");
                }
            }
        }

        public decimal WarrantyStdHours
        {
            get
            {
                return _warrantyStdHours;
            }
            set
            {
                if (!_warrantyStdHours.Equals(value))
                {
                    _warrantyStdHours = value;
                    PropertyHasChanged("WarrantyStdHours");
                }
            }
        }

        public decimal InternalStdHours
        {
            get
            {
                return _internalStdHours;
            }
            set
            {
                if (!_internalStdHours.Equals(value))
                {
                    _internalStdHours = value;
                    PropertyHasChanged("InternalStdHours");
                }
            }
        }

        /// <summary>
        /// Zero means no rate code, and the parameter builders send it as NULL.
        /// </summary>
        public int ServiceratecodeId
        {
            get
            {
                return _serviceratecodeId;
            }
            set
            {
                if (!_serviceratecodeId.Equals(value))
                {
                    _serviceratecodeId = value;
                    PropertyHasChanged("ServiceratecodeId");
                }
            }
        }

        public string ServiceratecodeCode
        {
            get
            {
                return _serviceratecodeCode;
            }
            set
            {
                // Null becomes empty and the value is not trimmed; an empty code is stored as
                // NULL.
                if (value == null) value = string.Empty;
                if (!_serviceratecodeCode.Equals(value))
                {
                    _serviceratecodeCode = value;
                    PropertyHasChanged("ServiceratecodeCode");
                }
            }
        }

        public string ModelByte
        {
            get
            {
                return _modelByte;
            }
            set
            {
                // Trimmed like the other model and engine fields, each limited to 50 characters by
                // AddCommonRules.
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_modelByte.Equals(value))
                {
                    _modelByte = value;
                    PropertyHasChanged("ModelByte");
                }
            }
        }

        public string GroupCode
        {
            get
            {
                return _groupCode;
            }
            set
            {
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_groupCode.Equals(value))
                {
                    _groupCode = value; 
                    PropertyHasChanged("GroupCode");
                }
            }
        }

        public string EngineByte
        {
            get
            {
                return _engineByte;
            }
            set
            {
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_engineByte.Equals(value))
                {
                    _engineByte = value; 
                    PropertyHasChanged("EngineByte");
                }
            }
        }

        public string AddOnCode
        {
            get
            {
                return _addOnCode;
            }
            set
            {
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_addOnCode.Equals(value))
                {
                    _addOnCode = value; 
                    PropertyHasChanged("AddOnCode");
                }
            }
        }

        public string SequenceNumber
        {
            get
            {
                return _sequenceNumber;
            }
            set
            {
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_sequenceNumber.Equals(value))
                {
                    _sequenceNumber = value; 
                    PropertyHasChanged("SequenceNumber");
                }
            }
        }

        public string RelatedmdlEngAddon
        {
            get
            {
                return _relatedmdlEngAddon;
            }
            set
            {
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_relatedmdlEngAddon.Equals(value))
                {
                    _relatedmdlEngAddon = value; 
                    PropertyHasChanged("RelatedmdlEngAddon");
                }
            }
        }

        public string ValidModelCodes
        {
            get
            {
                return _validModelCodes;
            }
            set
            {
                if (value == null) value = string.Empty;
                // ValidModelCodes allows up to 255 characters, unlike the 50-character limit on
                // the neighbouring code fields.
                value = value.Trim();
                if (!_validModelCodes.Equals(value))
                {
                    _validModelCodes = value;
                    PropertyHasChanged("ValidModelCodes");
                }
            }
        }

        /// <summary>
        /// Returns SmartDate.Date, so an empty available date, which is treated as the maximum,
        /// comes back as DateTime.MaxValue.
        /// </summary>
        public DateTime AvailableDate
        {
            get
            {
                return _availableDate.Date;
            }
        }

        /// <summary>
        /// The text form is what binds to the UI; assigning text sets the SmartDate's Text and
        /// raises a change for AvailableDateString.
        /// </summary>
        public string AvailableDateString
        {
            get
            {
                return _availableDate.Text;
            }
            set
            {
                if (value == null) value = string.Empty;
                if (!_availableDate.Equals(value))
                {
                    _availableDate.Text = value;
                    PropertyHasChanged("AvailableDateString");
                }
            }
        }


        /// <summary>
        /// Required and limited to 50 characters; ExecuteUpdate overwrites whatever is set here
        /// with the current identity before an update is sent.
        /// </summary>
        public string LastModifiedBy
        {
            get
            {
                return _lastModifiedBy;
            }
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

        /// <summary>
        /// Read-only DateTime view of the stamp; ExecuteUpdate sets it to today's date with no time
        /// part.
        /// </summary>
        public DateTime LastModifiedDate
        {
            get
            {
                return _lastModifiedDate.Date;
            }
        }

        public string LastModifiedDateString
        {
            get
            {
                return _lastModifiedDate.Text;
            }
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


        /// <summary>
        /// There is no equality check here, so every assignment, even of the same number, raises
        /// PropertyHasChanged and marks the object dirty.
        /// </summary>
        public int CurrentLocationID
        {
            get
            {
                return _currentlocationid;
            }
            set
            {
                _currentlocationid = value;
                PropertyHasChanged("CurrentLocationID");
            }

        }

        /// <summary>
        /// Returns true if SO is associated to RO.
        /// </summary>
        public bool IsContainedInRO
        {
            get
            {
                return _isContainedInRO;
            }
            set
            {
                if (!_isContainedInRO.Equals(value))
                {
                    _isContainedInRO = value;
                    PropertyHasChanged("IsContainedInRO");
                }
            }
        }

        /// <summary>
        /// Reads through to the rate child and has no setter, since the child's key is set only by
        /// its own data access.
        /// </summary>
        public int SvcOpCodeRate_Database_ID
        {
            get
            {
                return _SvcOpCodeRate.DatabaseId;
            }
        }

        /// <summary>
        /// Writes into the rate child and raises the change on this object, so the header also
        /// becomes dirty and is saved with the child.
        /// </summary>
        public int SvcOpCodeRate_ServiceOpCode_ID
        {
            get
            {
                return _SvcOpCodeRate.ServiceopcodeId;
            }
            set
            {
                _SvcOpCodeRate.ServiceopcodeId = value;
                PropertyHasChanged("SvcOpCodeRate_ServiceOpCode_ID");
            }
        }


        public int SvcOpCodeRate_Party_ID
        {
            get
            {
                return _SvcOpCodeRate.PartyId;
            }
            set
            {
                _SvcOpCodeRate.PartyId = value;
                PropertyHasChanged("SvcOpCodeRate_Party_ID");
            }
        }


        /// <summary>
        /// The rate child's rate code is separate from ServiceratecodeId on the header; setting one
        /// does not change the other.
        /// </summary>
        public int SvcOpCodeRate_ServiceRateCode_ID
        {
            get
            {
                return _SvcOpCodeRate.ServiceratecodeId;
            }
            set
            {
                _SvcOpCodeRate.ServiceratecodeId = value;
                PropertyHasChanged("SvcOpCodeRate_ServiceRateCode_ID");
            }
        }


        /// <summary>
        /// CSLA uses this value as the object's identity, so all unsaved instances share id 0 until
        /// an insert assigns the real key.
        /// </summary>
        protected override object GetIdValue()
        {
            return _databaseId;
        }

        #endregion

        #region Shared Methods

        /// <summary>
        /// Filter predicate: active items always pass, and an inactive item passes only when its
        /// DatabaseId equals filtervalue. For example, inactive id 7 with filtervalue 7 gives true,
        /// and with 8 gives false; filtervalue must be a boxed int or the cast throws.
        /// </summary>
        public static bool FilterInactive(object item, object filtervalue)
        {
            ServiceOpCode SvcOpCde = (ServiceOpCode)item;

            if (SvcOpCde.Inactive == false)
                return true;
            if (SvcOpCde.DatabaseId == (int)filtervalue)
                return true;

            return false;
        }

        public static bool FilterInactiveList(object item, object filterlist)
        {
            ServiceOpCode SvcOpCde = (ServiceOpCode)item;

            // Active items return before the list is touched, so the list is only read for
            // inactive items.
            if (SvcOpCde.Inactive == false)
                return true;

            // Each ArrayList element is unboxed to int; a single match is enough to keep the
            // inactive item.
            foreach (int DatabaseId in ((System.Collections.ArrayList)filterlist))
            {
                if (SvcOpCde.DatabaseId == DatabaseId)
                    return true;
            }


            return false;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Private so that instances are only made by the factories and the data portal, which set
        /// the child and new or old state.
        /// </summary>
        private ServiceOpCode()
        { }

        /// <summary>
        /// Builds a lightweight instance holding only id and code. It is not marked as child or
        /// old, it has no rules checked, and it still gets a new rate child from the field
        /// initializer.
        /// </summary>
        internal static ServiceOpCode GetServiceOpCode_ForLookupOnly(int opcodeid, string opcode)
        {
            return new ServiceOpCode(opcodeid, opcode);
        }

        private ServiceOpCode(int opcodeid, string opcode)
        {
            _databaseId = opcodeid;
            _code = opcode;
        }

        #endregion


        #region Factory Methods

        /// <summary>
        /// DataPortal.Create invokes DataPortal_Create, which is RunLocal, so no server trip is
        /// made for a new root.
        /// </summary>
        public static ServiceOpCode NewServiceOpCode()
        {
            return DataPortal.Create<ServiceOpCode>();
        }

        public static ServiceOpCode GetServiceOpCode(
            int databaseId, int currentlocationid)
        {
            return DataPortal.Fetch<ServiceOpCode>(new Criteria(databaseId, currentlocationid));
        }

        /// <summary>
        /// Deletes by id without loading the object first; DataPortal_Delete opens its own
        /// connection and transaction.
        /// </summary>
        public static void DeleteServiceOpCode(
            int databaseId, int currentlocationid)
        {
            DataPortal.Delete(new Criteria(databaseId, currentlocationid));
        }

        /// <summary>
        /// Rules are checked first so that required-field errors show immediately; MarkAsChild
        /// means the instance is saved through Insert or Update from its parent list, not on its
        /// own.
        /// </summary>
        internal static ServiceOpCode NewServiceOpCodeChild()
        {
            ServiceOpCode child = new ServiceOpCode();
            child.ValidationRules.CheckRules();
            child.MarkAsChild();
            return child;
        }

        /// <summary>
        /// The reader must already be on a row. With bGetChildren true, FetchChildren calls
        /// NextResult on this same reader, so the caller's reading position moves to the next
        /// result set.
        /// </summary>
        internal static ServiceOpCode GetServiceOpCode(SafeDataReader dr, bool bGetChildren)
        {
            ServiceOpCode svcopcde = new ServiceOpCode();
            svcopcde.MarkAsChild();
            svcopcde.Fetch(dr, bGetChildren);
            return svcopcde;
        }



        #endregion

        #region Data Access

        /// <summary>
        /// RunLocal keeps creation on the client; the only work is a rule check, so Code and
        /// ShortName start out broken as required.
        /// </summary>
        [RunLocal]
        protected override void DataPortal_Create()
        {
            ValidationRules.CheckRules();
        }

        /// <summary>
        /// Carries the id and location through the data portal, and is Serializable so it can cross
        /// to the server.
        /// </summary>
        [System.Serializable()]
        private class Criteria
        {
            public int DatabaseId;
            public int CurrentLocationID;

            public Criteria(int databaseId, int currentlocationid)
            {
                DatabaseId = databaseId;
                CurrentLocationID = currentlocationid;
            }
        }

        /// <summary>
        /// Even a read runs in a transaction; any exception rolls it back and is rethrown to the
        /// caller of GetServiceOpCode.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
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
            // get header first
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                // GetServiceOpCode returns the header row in the first result set and the rate
                // row, if any, in the second.
                cm.CommandText = "GetServiceOpCode";

                cm.Parameters.AddWithValue("@Database_ID", criteria.DatabaseId);
                cm.Parameters.AddWithValue("@CurrentLocation_ID", criteria.CurrentLocationID);
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    dr.Read();
                    FetchObject(dr);
                    ValidationRules.CheckRules(); // added in to cause business rules to re-evaluate in UI
                    // Must be set before FetchChildren, which uses it as the rate child's PartyId
                    // when the second result set is empty.
                    _currentlocationid = criteria.CurrentLocationID;
                    FetchChildren(dr);
                }
            }
        }
		

        /// <summary>
        /// Root insert: the header is written first and then the rate child, in one transaction, so
        /// a failure in either rolls both back.
        /// </summary>
        protected override void DataPortal_Insert()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                SqlTransaction tr = cn.BeginTransaction();
                try
                {
                    // Null parent because a root object has no owning list.
                    ExecuteInsert(tr,null);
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
                    // The header is written only when dirty, but UpdateChildren always runs, so
                    // the rate child is saved even when the header is unchanged.
                    if (IsDirty)
                        ExecuteUpdate(tr,null);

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

        protected override void DataPortal_DeleteSelf()
        {
            // Rebuilds criteria from the stored key and location, so the object must have been
            // fetched or inserted for _databaseId to be set.
            DataPortal_Delete(new Criteria(_databaseId, _currentlocationid));
        }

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

        private void ExecuteDelete(SqlTransaction tr, Criteria criteria)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteServiceOpCode";

                cm.Parameters.AddWithValue("@Database_ID", criteria.DatabaseId);
                cm.ExecuteNonQuery();
            }
        }


        private void Fetch(SafeDataReader dr, bool bGetChildren)
        {
            FetchObject(dr);
            // MarkOld sets the child as existing and clean, so its next save goes through Update
            // rather than Insert.
            MarkOld();
            // Rules run after all fields are loaded so that broken rules reflect the stored data.
            ValidationRules.CheckRules(); //added in to cause business rules to re-evaluate in UI
            if (bGetChildren) FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            // Column names must match the GetServiceOpCode output. SafeDataReader turns NULL into
            // "", 0 or false, which undoes the NULLs written by the parameter builders.
            _databaseId = dr.GetInt32("Database_ID");
            _partyId = dr.GetInt32("Party_ID");
            _createdbylocationId = dr.GetInt32("CreatedByLocation_ID");
            _createdbylocationDesc = dr.GetString("CreatedByLocation_Desc");
            _code = dr.GetString("Code");
            _shortName = dr.GetString("ShortName");
            _description = dr.GetString("Description");
            _origin = dr.GetString("Origin");
            _isDefault = dr.GetBoolean("IsDefault");
            _isDefaultTimeslip = dr.GetBoolean("IsDefaultTimeslip");
            _isDefaultService = dr.GetBoolean("IsDefaultService");
            _inactive = dr.GetBoolean("Inactive");
            _customerStdHours = dr.GetDecimal("CustomerStdHours");
            _warrantyStdHours = dr.GetDecimal("WarrantyStdHours");
            _internalStdHours = dr.GetDecimal("InternalStdHours");
            _serviceratecodeId = dr.GetInt32("ServiceRateCode_ID");
            _serviceratecodeCode = dr.GetString("ServiceRateCode_Code");
            _modelByte = dr.GetString("ModelByte");
            _groupCode = dr.GetString("GroupCode");
            _engineByte = dr.GetString("EngineByte");
            _addOnCode = dr.GetString("AddOnCode");
            _sequenceNumber = dr.GetString("SequenceNumber");
            _relatedmdlEngAddon = dr.GetString("RelatedMDL_ENG_AddOn");
            _validModelCodes = dr.GetString("ValidModelCodes");
            // Passing the field's own EmptyIsMin keeps a NULL date empty under the same max-date
            // convention that the field was created with.
            _availableDate = dr.GetSmartDate("AvailableDate", _availableDate.EmptyIsMin);
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            _ignoreOnShopChargeCalculation = dr.GetBoolean("IgnoreOnShopChargeCalculation");
        }

        private void FetchChildren(SafeDataReader dr)
        {
            // Moves the reader from the header result set to the rate result set; no header row is
            // read after this.
            dr.NextResult();
            // If no rate row comes back, the new rate child is kept with PartyId set to the
            // location, so UpdateChildren will insert it on the next save because it is still new.
            if (dr.Read()) _SvcOpCodeRate = ServiceOpCodeRate.GetServiceOpCodeRate(dr);
            else _SvcOpCodeRate.PartyId = _currentlocationid;
        }

        //called as part of an update to a parent.
         internal void Insert(SqlTransaction tr, ServiceOpCodes parent)
        {
            if (!IsDirty) return;//added in to prevent updating if nothing changed
            // ExecuteInsert fills _databaseId before MarkOld, and the rate child is saved
            // afterwards in the caller's transaction.
            ExecuteInsert(tr, parent);
            MarkOld();
            UpdateChildren(tr);

        }

        private void ExecuteInsert(SqlTransaction tr, ServiceOpCodes parent)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddServiceOpCode";
                AddInsertParameters(cm,parent );
                cm.ExecuteNonQuery();
                // The output value is cast straight to int, so the procedure must assign
                // @NewDatabase_ID or the cast throws and the transaction is rolled back by the
                // caller.
                _databaseId = (int)cm.Parameters["@NewDatabase_ID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm, ServiceOpCodes parent)
        {
            // Party and location ids are always sent as values; from here on, empty strings and
            // zero numbers are mapped to DBNull.
            cm.Parameters.AddWithValue("@Party_ID", _partyId);
            cm.Parameters.AddWithValue("@CreatedByLocation_ID", _createdbylocationId);
            if (_createdbylocationDesc.Length > 0)
                cm.Parameters.AddWithValue("@CreatedByLocation_Desc", _createdbylocationDesc);
            else
                cm.Parameters.AddWithValue("@CreatedByLocation_Desc", DBNull.Value);

            cm.Parameters.AddWithValue("@Code", _code);
            cm.Parameters.AddWithValue("@ShortName", _shortName);
            if (_description.Length > 0)
                cm.Parameters.AddWithValue("@Description", _description);
            else
                cm.Parameters.AddWithValue("@Description", DBNull.Value);
            if (_origin.Length > 0)
                cm.Parameters.AddWithValue("@Origin", _origin);
            else
                cm.Parameters.AddWithValue("@Origin", DBNull.Value);
            cm.Parameters.AddWithValue("@IsDefault", _isDefault);
            cm.Parameters.AddWithValue("@IsDefaultTimeslip", _isDefaultTimeslip);
            cm.Parameters.AddWithValue("@IsDefaultService", _isDefaultService);
            cm.Parameters.AddWithValue("@Inactive", _inactive);
            // Zero hours become NULL. For example, CustomerStdHours 0 sends NULL, and 2.25 sends
            // 2.25.
            if (_customerStdHours != 0)
                cm.Parameters.AddWithValue("@CustomerStdHours", _customerStdHours);
            else
                cm.Parameters.AddWithValue("@CustomerStdHours", DBNull.Value);
            if (_warrantyStdHours != 0)
                cm.Parameters.AddWithValue("@WarrantyStdHours", _warrantyStdHours);
            else
                cm.Parameters.AddWithValue("@WarrantyStdHours", DBNull.Value);
            if (_internalStdHours != 0)
                cm.Parameters.AddWithValue("@InternalStdHours", _internalStdHours);
            else
                cm.Parameters.AddWithValue("@InternalStdHours", DBNull.Value);
            if (_serviceratecodeId != 0)
                cm.Parameters.AddWithValue("@ServiceRateCode_ID", _serviceratecodeId);
            else
                cm.Parameters.AddWithValue("@ServiceRateCode_ID", DBNull.Value);
            if (_serviceratecodeCode.Length > 0)
                cm.Parameters.AddWithValue("@ServiceRateCode_Code", _serviceratecodeCode);
            else
                cm.Parameters.AddWithValue("@ServiceRateCode_Code", DBNull.Value);
            if (_modelByte.Length > 0)
                cm.Parameters.AddWithValue("@ModelByte", _modelByte);
            else
                cm.Parameters.AddWithValue("@ModelByte", DBNull.Value);
            if (_groupCode.Length > 0)
                cm.Parameters.AddWithValue("@GroupCode", _groupCode);
            else
                cm.Parameters.AddWithValue("@GroupCode", DBNull.Value);
            if (_engineByte.Length > 0)
                cm.Parameters.AddWithValue("@EngineByte", _engineByte);
            else
                cm.Parameters.AddWithValue("@EngineByte", DBNull.Value);
            if (_addOnCode.Length > 0)
                cm.Parameters.AddWithValue("@AddOnCode", _addOnCode);
            else
                cm.Parameters.AddWithValue("@AddOnCode", DBNull.Value);
            if (_sequenceNumber.Length > 0)
                cm.Parameters.AddWithValue("@SequenceNumber", _sequenceNumber);
            else
                cm.Parameters.AddWithValue("@SequenceNumber", DBNull.Value);
            if (_relatedmdlEngAddon.Length > 0)
                cm.Parameters.AddWithValue("@RelatedMDL_ENG_AddOn", _relatedmdlEngAddon);
            else
                cm.Parameters.AddWithValue("@RelatedMDL_ENG_AddOn", DBNull.Value);
            if (_validModelCodes.Length > 0)
                cm.Parameters.AddWithValue("@ValidModelCodes", _validModelCodes);
            else
                cm.Parameters.AddWithValue("@ValidModelCodes", DBNull.Value);
            // SmartDate.DBValue yields DBNull for an empty date, so an unset available date is
            // stored as NULL.
            cm.Parameters.AddWithValue("@AvailableDate", _availableDate.DBValue);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@IgnoreOnShopChargeCalculation",  _ignoreOnShopChargeCalculation);
            // Seeded with the current id, which is 0 for a new record, and then switched to Output
            // so the procedure's new key replaces it.
            cm.Parameters.AddWithValue("@NewDatabase_ID", _databaseId);
            cm.Parameters["@NewDatabase_ID"].Direction = ParameterDirection.Output;
		}

        internal void Update(SqlTransaction tr, ServiceOpCodes parent)
        {
            // When the header is clean this returns before UpdateChildren, so unlike
            // DataPortal_Update the rate child is not saved on this path.
            if (!IsDirty) return;//added in to prevent updating if nothing changed

            if (IsDirty)
            {
                ExecuteUpdate(tr,parent);
                MarkOld();
            }
            UpdateChildren(tr);
        }

        private void ExecuteUpdate(SqlTransaction tr, ServiceOpCodes parent)
        {
            // The user and date are stamped on the object before the parameters are built, so the
            // stored row and the in-memory values match after the save.
            _lastModifiedBy = ApplicationContext.User.Identity.Name;
            // Today carries no time part, so several saves on one day store the same date.
            _lastModifiedDate = new SmartDate(System.DateTime.Today);
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateServiceOpCode";
                AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm,  ServiceOpCodes parent)
        {
            // The key selects the row to update; there is no output parameter because the id does
            // not change.
            cm.Parameters.AddWithValue("@Database_ID", _databaseId);
            cm.Parameters.AddWithValue("@Party_ID", _partyId);
            cm.Parameters.AddWithValue("@CreatedByLocation_ID", _createdbylocationId);
            if (_createdbylocationDesc.Length > 0)
                cm.Parameters.AddWithValue("@CreatedByLocation_Desc", _createdbylocationDesc);
            else
                cm.Parameters.AddWithValue("@CreatedByLocation_Desc", DBNull.Value);

            cm.Parameters.AddWithValue("@Code", _code);
            cm.Parameters.AddWithValue("@ShortName", _shortName);
            if (_description.Length > 0)
                cm.Parameters.AddWithValue("@Description", _description);
            else
                cm.Parameters.AddWithValue("@Description", DBNull.Value);
            if (_origin.Length > 0)
                cm.Parameters.AddWithValue("@Origin", _origin);
            else
                cm.Parameters.AddWithValue("@Origin", DBNull.Value);
            cm.Parameters.AddWithValue("@IsDefault", _isDefault);
            cm.Parameters.AddWithValue("@IsDefaultTimeslip", _isDefaultTimeslip);
            cm.Parameters.AddWithValue("@IsDefaultService", _isDefaultService);
            cm.Parameters.AddWithValue("@Inactive", _inactive);
            if (_customerStdHours != 0)
                cm.Parameters.AddWithValue("@CustomerStdHours", _customerStdHours);
            else
                cm.Parameters.AddWithValue("@CustomerStdHours", DBNull.Value);
            if (_warrantyStdHours != 0)
                cm.Parameters.AddWithValue("@WarrantyStdHours", _warrantyStdHours);
            else
                cm.Parameters.AddWithValue("@WarrantyStdHours", DBNull.Value);
            if (_internalStdHours != 0)
                cm.Parameters.AddWithValue("@InternalStdHours", _internalStdHours);
            else
                cm.Parameters.AddWithValue("@InternalStdHours", DBNull.Value);
            if (_serviceratecodeId != 0)
                cm.Parameters.AddWithValue("@ServiceRateCode_ID", _serviceratecodeId);
            else
                cm.Parameters.AddWithValue("@ServiceRateCode_ID", DBNull.Value);
            if (_serviceratecodeCode.Length > 0)
                cm.Parameters.AddWithValue("@ServiceRateCode_Code", _serviceratecodeCode);
            else
                cm.Parameters.AddWithValue("@ServiceRateCode_Code", DBNull.Value);
            if (_modelByte.Length > 0)
                cm.Parameters.AddWithValue("@ModelByte", _modelByte);
            else
                cm.Parameters.AddWithValue("@ModelByte", DBNull.Value);
            if (_groupCode.Length > 0)
                cm.Parameters.AddWithValue("@GroupCode", _groupCode);
            else
                cm.Parameters.AddWithValue("@GroupCode", DBNull.Value);
            if (_engineByte.Length > 0)
                cm.Parameters.AddWithValue("@EngineByte", _engineByte);
            else
                cm.Parameters.AddWithValue("@EngineByte", DBNull.Value);
            if (_addOnCode.Length > 0)
                cm.Parameters.AddWithValue("@AddOnCode", _addOnCode);
            else
                cm.Parameters.AddWithValue("@AddOnCode", DBNull.Value);
            if (_sequenceNumber.Length > 0)
                cm.Parameters.AddWithValue("@SequenceNumber", _sequenceNumber);
            else
                cm.Parameters.AddWithValue("@SequenceNumber", DBNull.Value);
            if (_relatedmdlEngAddon.Length > 0)
                cm.Parameters.AddWithValue("@RelatedMDL_ENG_AddOn", _relatedmdlEngAddon);
            else
                cm.Parameters.AddWithValue("@RelatedMDL_ENG_AddOn", DBNull.Value);
            if (_validModelCodes.Length > 0)
                cm.Parameters.AddWithValue("@ValidModelCodes", _validModelCodes);
            else
                cm.Parameters.AddWithValue("@ValidModelCodes", DBNull.Value);
            cm.Parameters.AddWithValue("@AvailableDate", _availableDate.DBValue);
            // Stored procedure parameters are matched by name, so their order here differing from
            // the insert list has no effect.
            cm.Parameters.AddWithValue("@IgnoreOnShopChargeCalculation", _ignoreOnShopChargeCalculation);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);

        }



        private void UpdateChildren(SqlTransaction tr)
        {
            // The child's own IsNew flag decides between insert and update, and this object is
            // passed in as its parent.
            if (_SvcOpCodeRate.IsNew)
                this._SvcOpCodeRate.Insert(tr, this);
            else
                this._SvcOpCodeRate.Update(tr,this);
          }

        /// <summary>
        /// If the object is mark as new, it should not do anything.
        /// </summary>
        /// <param name="tr">the active transaction object.</param>
        internal void DeleteSelf(SqlTransaction tr)
        {
            if (!IsDirty) return;//added in to prevent updating if nothing changed
            // A new object has no row yet, so there is nothing to delete.
            if (IsNew) return;

            // Runs inside the caller's transaction with the stored key; MarkNew afterwards means
            // that saving this instance again would insert a new row.
            ExecuteDelete(tr, new Criteria(_databaseId, _currentlocationid));
            MarkNew();
        }
        #endregion

        #region Document Constants

        /// <summary>
        /// Explicit numbers keep each member's value fixed even if the members are reordered or new
        /// ones are added.
        /// </summary>
        public enum eDocumentType
        {
            eAll = 0,
            eTimeslip = 1,
            eService = 2,
            eServiceMaintLoad = 3,
            eButtonTextEdit = 4,
        }
        #endregion


        #region Additional Business Rules (Common Rules)


        private void AddCustomRules()
        {
            // DefaultInactive and InactiveDefault test the same condition but hang on different
            // properties, so whichever flag is changed last reports the conflict with its own
            // message.
            ValidationRules.AddRule<ServiceOpCode>(DefaultInactive, "IsDefault");
            ValidationRules.AddRule<ServiceOpCode>(InactiveDefault, "Inactive");

            // MinValue with 0 allows zero hours, and 0 is stored as NULL by the parameter
            // builders.
            ValidationRules.AddRule(CommonRules.MinValue<decimal>,
               new CommonRules.MinValueRuleArgs<decimal>("CustomerStdHours", "Customer Std Hours", 0));

            ValidationRules.AddRule(CommonRules.MinValue<decimal>,
                new CommonRules.MinValueRuleArgs<decimal>("InternalStdHours", "Internal Std Hours", 0));

            ValidationRules.AddRule(CommonRules.MinValue<decimal>,
                new CommonRules.MinValueRuleArgs<decimal>("WarrantyStdHours", "Warranty Std Hours", 0));

        }

        private void AddCommonRules()
        {
            // Length limits apply to the trimmed or null-normalized values held in the fields.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CreatedbylocationDesc",255));
            // Code and ShortName are required, so a new object is invalid until both are filled.
            ValidationRules.AddRule(CommonRules.StringRequired, "Code");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Code",255));
            ValidationRules.AddRule(CommonRules.StringRequired, "ShortName");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ShortName",50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Description", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Origin", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ServiceratecodeCode", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ModelByte", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("GroupCode", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("EngineByte", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("AddOnCode", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("SequenceNumber", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("RelatedmdlEngAddon", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ValidModelCodes", 255));
            // LastModifiedBy comes from the identity name, so an empty identity name leaves this
            // rule broken.
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");

        }



        protected override void AddBusinessRules()
        {
            // Common rules are registered before the custom ones, and that is the order in which
            // they are added for each property.
            AddCommonRules();
            AddCustomRules();
        }

        #endregion

        #region Additional Business Rules (Common Rules)
        private static bool DefaultInactive<T>(T target, RuleArgs e) where T : ServiceOpCode
        {
            // The description is set before the test so the message is in place whenever the rule
            // returns false.
            e.Description = "Cannot have an inactive default";

            // Reads the fields directly. For example, a default code that is also inactive fails
            // this rule, while every other combination of the two flags passes.
            if (target._isDefault && target._inactive)
                return false;
            return true;
            
        }

        private static bool InactiveDefault<T>(T target, RuleArgs e) where T : ServiceOpCode
        {
            // Same condition as DefaultInactive, but attached to Inactive with a message about
            // inactivating rather than defaulting.
            e.Description = "Cannot inactivate a default Service Op Code";

            if (target._inactive && target._isDefault)
                return false;
            return true;
        }

		#endregion

    }
}
