/*
 * Represents one employee time slip as an editable CSLA business object. It holds clock-in and
 * clock-out times, the task, repair order and op code links, and billing and cost figures, and it
 * loads and saves them through stored procedures inside SQL transactions. A root instance goes
 * through the data portal using NewTimeSlip, GetTimeSlip, DeleteTimeSlip and Save, while a child
 * instance is built from a parent's reader and written by Insert, Update or DeleteSelf inside the
 * parent's transaction. Most setters call PropertyHasChanged, so an edit marks the object dirty
 * and re-runs its rules, and the task, repair order and op code rules re-check one another. Static
 * helpers run repair-order commands, and ProcessRepairOrder locks a repair order, regenerates its
 * labor lines, saves it and then marks it processed.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;
using Csla.Core;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// It can be a root, whose data portal methods open their own connection and transaction, or a
    /// child, whose Insert, Update and DeleteSelf work inside the caller's SqlTransaction.
    /// </summary>
    [Serializable()]
    public class TimeSlip
    : BusinessBase<TimeSlip>, ITimeSlip
    {
        #region Static methods

        /// <summary>
        /// Command object run through the data portal. It calls the ExistsOpenTimeslip stored
        /// procedure with an employee ID and a time slip ID and keeps the returned bit in Exists.
        /// It is Serializable so that it can cross the data portal.
        /// </summary>
        [Serializable()]
        private class ExistsCommand : CommandBase
        {
            private int _employeeid;
            private int _timeslipid;
            private bool _exists;
            public bool Exists
            {
                get
                {
                    return _exists;
                }
            }
            public int EmployeeID
            {
                get
                {
                    return _employeeid;
                }
            }
            public int TimeslipID
            {
                get
                {
                    return _timeslipid;
                }
            }

            /// <summary>
            /// Only stores the inputs; nothing touches the database until DataPortal.Execute calls
            /// DataPortal_Execute.
            /// </summary>
            public ExistsCommand(int employeeid, int timeslipid)
            {
                _employeeid = employeeid;
                _timeslipid = timeslipid;
            }
            protected override void DataPortal_Execute()
            {
                // Opens its own connection with no transaction, because the command runs on its
                // own rather than as part of a time slip save.
                using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
                {
                    cn.Open();
                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cm.CommandType = CommandType.StoredProcedure;
                        // A timeout of 0 lets the call wait without limit instead of failing after
                        // the ADO.NET default of 30 seconds.
                        cm.CommandTimeout = 0;
                        cm.CommandText = "ExistsOpenTimeslip";
                        cm.Parameters.AddWithValue("@EmployeeID", _employeeid);
                        cm.Parameters.AddWithValue("@TimeslipID", _timeslipid);
                        // The parameter is added with the current field value only to create it;
                        // the next line switches it to Output so that the procedure writes the
                        // answer into it.
                        cm.Parameters.AddWithValue("@Exists", _exists);
                        cm.Parameters["@Exists"].Direction = ParameterDirection.Output;
                        cm.ExecuteNonQuery();
                        // Output parameter values are available once ExecuteNonQuery has returned,
                        // so the result is read here and exposed through Exists.
                        _exists = (bool)cm.Parameters["@Exists"].Value;
                    }
                }
            }
        }

        /// <summary>
        /// Runs TimeSlipCommand with the UpdateProcessingDate criterion, using the slip ID and the
        /// current time. The command object that comes back is not inspected, so a failure reaches
        /// the caller only as an exception.
        /// </summary>
        public static void SetProcessing(int timeslipid)
        {
            TimeSlipCommand command = DataPortal.Execute<TimeSlipCommand>(new TimeSlipCommand(timeslipid, DateTime.Now, TimeSlipCommand.eCommandCriteria.UpdateProcessingDate));
        }

        /// <summary>
        /// Same pattern as SetProcessing, but it passes the caller's checkstamp DateTime instead of
        /// the current time, with the RemoveProcessingDate criterion.
        /// </summary>
        public static void RemoveProcessing(int timeslipid, DateTime checkstamp)
        {
            TimeSlipCommand command = DataPortal.Execute<TimeSlipCommand>(new TimeSlipCommand(timeslipid, checkstamp, TimeSlipCommand.eCommandCriteria.RemoveProcessingDate));
        }

        /// <summary>
        /// Runs the IsProcessedTimeslip criterion for one slip; the result is discarded and nothing
        /// is returned.
        /// </summary>
        public static void IsProcessed(int timeslipid)
        {
            TimeSlipCommand command = DataPortal.Execute<TimeSlipCommand>(new TimeSlipCommand(timeslipid, DateTime.Now, TimeSlipCommand.eCommandCriteria.IsProcessedTimeslip));
        }

        /// <summary>
        /// Runs the IsProcessedRepairOrder criterion against a repair order document ID rather than
        /// a slip ID. ProcessRepairOrder calls it as its final step.
        /// </summary>
        public static void IsProcessedRepairOrder(int documentid)
        {
            TimeSlipCommand command = DataPortal.Execute<TimeSlipCommand>(new TimeSlipCommand(documentid, DateTime.Now, TimeSlipCommand.eCommandCriteria.IsProcessedRepairOrder));
        }

        /// <summary>
        /// This is the only command helper that returns a value, which it reads from the command
        /// after execution. Save calls it to refuse writing a slip linked to a repair order that is
        /// no longer open.
        /// </summary>
        public static bool RepairOrderOpen(int documentid)
        {
            TimeSlipCommand command = DataPortal.Execute<TimeSlipCommand>(new TimeSlipCommand(documentid, DateTime.Now, TimeSlipCommand.eCommandCriteria.RepairOrderOpen));
            return command.RepairOrderOpen;
        }

        /// <summary>
        /// Private, so callers must use the factory methods. Those methods route creation through
        /// the data portal or mark the object as a child.
        /// </summary>
        private TimeSlip()
        {
        }

        /// <summary>
        /// Returns true only after the repair order has been locked, regenerated, saved, unlocked
        /// and marked processed. It returns false without changing anything when documentid is 0 or
        /// the lock query reports an existing lock. The three ref arguments come back blank with
        /// the current time, unless the lock query fills them in.
        /// </summary>
        public static bool ProcessRepairOrder(int documentid, ref string username, ref string machinename, ref DateTime locktime)
        {
            try
            {
                // The outputs are reset first, so an early return never leaves the caller's
                // earlier values in place.
                username = string.Empty;
                machinename = string.Empty;
                locktime = DateTime.Now;
                // A document ID of 0 means no repair order, so there is nothing to lock or
                // process.
                if (documentid == 0) return false;

                // The ref arguments are passed on so that the lock query can report the current
                // holder. A true result stops processing before any lock is taken.
                if (DocumentLock.QueryLockDocument(documentid, (int)SystemSubject.eServiceManagement, ref username, ref machinename, ref locktime))
                {
                    return false;
                }

                // The lock is taken under the service management subject, with the labels "Time
                // Slip Process" and "Server". The matching unlock call below passes the same four
                // values.
                DocumentLock.LockDocument(documentid, (int)SystemSubject.eServiceManagement, "Time Slip Process", "Server");
                // The finally block releases the lock even if loading, regenerating or saving the
                // document throws. Without it, a failed save would leave the repair order locked.
                try
                {
                    // The document is loaded after the lock is held, so the regenerated labor
                    // lines are built from data that another locker cannot change midway.
                    ServiceMaster doc = ServiceMaster.GetServiceMaster(documentid);
                    doc.RegenerateLaborLines();
                    if (doc != null)
                    {
                        doc.Save();
                    }
                }
                finally
                {
                    // The unlock call must repeat the document ID, subject and labels used by
                    // LockDocument.
                    DocumentLock.UnlockDocument(documentid, (int)SystemSubject.eServiceManagement, "Time Slip Process", "Server");
                }

                // Reached only after the save succeeded and the lock was released; any exception
                // above skips it.
                IsProcessedRepairOrder(documentid);
            }
            catch
            {
                // Rethrows the exception unchanged, so the method returns true only when every
                // step has completed.
                throw;
            }
            return true;
        }
        #endregion

        #region Business Methods

        /// <summary>
        /// The four Original fields are copied from the loaded values at the end of the field reads
        /// in FetchObject, and the matching current setters never touch them. Comparing a current
        /// value with its Original field therefore shows whether it changed since the load. Their
        /// setters do not mark the object dirty.
        /// </summary>
        int _originalRepairOrderDocumentId = 0;
        public int OriginalRepairOrderDocumentId
        {
            get
            {
                return _originalRepairOrderDocumentId;
            }
            set
            {
                _originalRepairOrderDocumentId = value;
            }
        }

        int _originalEmployeeId = 0;
        public int OriginalEmployeeId
        {
            get
            {
                return _originalEmployeeId;
            }
            set
            {
                _originalEmployeeId = value;
            }
        }

        /// <summary>
        /// OriginalComplaintId is filled from the loaded ServiceIssueID, not from ComplaintNumber.
        /// </summary>
        int _originalComplaintId = 0;
        public int OriginalComplaintId
        {
            get
            {
                return _originalComplaintId;
            }
            set
            {
                _originalComplaintId = value;
            }
        }

        int _originalOpcodeId = 0;
        public int OriginalOpcodeId
        {
            get
            {
                return _originalOpcodeId;
            }
            set
            {
                _originalOpcodeId = value;
            }
        }

        private int _id;
        private int _companyID;
        private int _locationID;
        private string _locationName = string.Empty;
        private int _employeeID;
        private string _employeeName = string.Empty;
        /// <summary>
        /// New slips default to task ID 1 until a task is chosen or a row is loaded.
        /// </summary>
        private int _taskID = 1;
        private string _taskName = string.Empty;
        private int _repairOrderDocumentID;
        private int _repairOrderDocumentNumber;
        private int _serviceIssueID;
        private int _opCodeID;
        private DateTime? _dateIn;
        private DateTime? _dateOut;
        private decimal _totalHours;
        private string _notes = string.Empty;
        private bool _rOSettled;
        private int _payrollPaymentID;
        private bool _isVoid;
        /// <summary>
        /// Taken from the current CSLA user when the object is constructed. An insert sends this
        /// value, while ExecuteUpdate replaces it with the user at save time.
        /// </summary>
        private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);
        /// <summary>
        /// Row-version bytes from the database. They stay null until the row is fetched or
        /// inserted, and every update sends them back and receives a new value.
        /// </summary>
        private byte[] _checkStamp;
        private string _jobTitle = string.Empty;
        /// <summary>
        /// Kept as the repair order type unless the loaded row supplies a DocumentType column.
        /// </summary>
        private ServiceMaster.eDocumentType _documentType = ServiceMaster.eDocumentType.eServiceRepairOrder;
        private string _category = string.Empty;
        private bool _selected = false;
        private int _PayrollPaymentDocumentNumber = 0;
        private decimal _estimatedHours = 0;
        private Guid _linkId = Guid.Empty;
        /// <summary>
        /// A coordinate of 0 means no reading. The parameter builders save any 0 as NULL.
        /// </summary>
        private decimal _clockInLatitude = 0;
        private decimal _clockInLongitude = 0;
        private decimal _clockOutLatitude = 0;
        private decimal _clockOutLongitude = 0;
        private string _deviceID = string.Empty;
        private int _wholegood_id = 0;
        private int _complaintNumber = 0;

        /// <summary>
        /// Read-only; it is filled only from the Category column when the slip is fetched.
        /// </summary>
        public string Category
        {
            get
            {
                return _category;
            }
        }

        public int PayrollPaymentDocumentNumber
        {
            get
            {
                return _PayrollPaymentDocumentNumber;
            }
        }

        /// <summary>
        /// The setter does not call PropertyHasChanged, so changing this value neither marks the
        /// slip dirty nor re-runs rules. The value is loaded but is not among the insert or update
        /// parameters.
        /// </summary>
        public decimal EstimatedHours
        {
            get
            {
                return _estimatedHours;
            }
            set
            {
                _estimatedHours = value;
            }
        }

        public decimal ClockInLatitude
        {
            get
            {
                return _clockInLatitude;
            }
            set
            {
                // The value is compared first so that assigning the same coordinate again does not
                // mark the object dirty. The other coordinate setters use the same guard.
                if (!_clockInLatitude.Equals(value))
                {
                    _clockInLatitude = value;
                    PropertyHasChanged("ClockInLatitude");
                }
            }
        }

        public decimal ClockInLongitude
        {
            get
            {
                return _clockInLongitude;
            }
            set
            {
                if (!_clockInLongitude.Equals(value))
                {
                    _clockInLongitude = value;
                    PropertyHasChanged("ClockInLongitude");
                }
            }
        }

        public decimal ClockOutLatitude
        {
            get
            {
                return _clockOutLatitude;
            }
            set
            {
                if (!_clockOutLatitude.Equals(value))
                {
                    _clockOutLatitude = value;
                    PropertyHasChanged("ClockOutLatitude");
                }
            }
        }

        public decimal ClockOutLongitude
        {
            get
            {
                return _clockOutLongitude;
            }
            set
            {
                if (!_clockOutLongitude.Equals(value))
                {
                    _clockOutLongitude = value;
                    PropertyHasChanged("ClockOutLongitude");
                }
            }
        }
        /// <summary>
        /// Loaded in the same block as the coordinates but not sent on insert or update. The plain
        /// setter does not mark the slip dirty.
        /// </summary>
        public int Wholegood_ID
        {
            get { return _wholegood_id; }
            set { _wholegood_id = value; }
        }

        /// <summary>
        /// Sent on insert and update as it stands, with no conversion to NULL, unlike the
        /// coordinates.
        /// </summary>
        public string DeviceID
        {
            get
            {
                return _deviceID;
            }
            set
            {
                if (!_deviceID.Equals(value))
                {
                    _deviceID = value;
                    PropertyHasChanged("DeviceID");
                }
            }
        }

        /// <summary>
        /// Filled from the ComplaintNumber column when present. It is not among the save
        /// parameters, so edits here are not written by this class.
        /// </summary>
        public int ComplaintNumber
        {
            get
            {
                return _complaintNumber;
            }
            set
            {
                if (_complaintNumber != value)
                {
                    _complaintNumber = value;
                    PropertyHasChanged("ComplaintNumber");
                }
            }
        }

        private string _Customer_Type_Description;

        public string Customer_Type_Description
        {
            get
            {
                return _Customer_Type_Description;
            }
            set
            {
                // The static string.Equals accepts null on either side. This field has no
                // initializer and may still be null when the setter first runs.
                if (!string.Equals(_Customer_Type_Description, value))
                {
                    _Customer_Type_Description = value;
                    PropertyHasChanged("Customer_Type_Description");
                }
            }
        }

        private string _billRateType;

        /// <summary>
        /// Only the exact, case-sensitive value "Hourly" makes ExtendedBilling multiply by hours.
        /// Null or any other text is treated as a flat amount.
        /// </summary>
        public string BillRateType
        {
            get
            {
                return _billRateType;
            }
            set
            {
                if (!string.Equals(_billRateType, value))
                {
                    _billRateType = value;
                    PropertyHasChanged("BillRateType");
                }
            }
        }

        private decimal _billRateAmount;

        public decimal BillRateAmount
        {
            get
            {
                return _billRateAmount;
            }
            set
            {
                if (!_billRateAmount.Equals(value))
                {
                    _billRateAmount = value;
                    PropertyHasChanged("BillRateAmount");
                }
            }
        }

        private decimal _estHourlyCost;

        public decimal EstHourlyCost
        {
            get
            {
                return _estHourlyCost;
            }
            set
            {
                if (!_estHourlyCost.Equals(value))
                {
                    _estHourlyCost = value;
                    PropertyHasChanged("EstHourlyCost");
                }
            }
        }

        /// <summary>
        /// For the "Hourly" type the rate is multiplied by total hours and rounded to two places,
        /// for example 60 × 1.3333 = 79.998, which gives 80.00. Any other type returns the rate
        /// itself, so a flat 150 stays 150.00 whatever the hours.
        /// </summary>
        public decimal ExtendedBilling
        {
            get
            {
                if (_billRateType == "Hourly")
                {
                    return (decimal)System.Data.SqlTypes.SqlDecimal.Round(_billRateAmount * _totalHours, 2);
                }
                else
                {
                    return (decimal)System.Data.SqlTypes.SqlDecimal.Round(_billRateAmount, 2);
                }
            }
        }

        /// <summary>
        /// The estimated hourly cost is multiplied by total hours and rounded to two places, for
        /// example 25 × 1.3333 = 33.3325, which gives 33.33.
        /// </summary>
        public decimal ExtendedCost
        {
            get
            {
                return (decimal)System.Data.SqlTypes.SqlDecimal.Round(_estHourlyCost * _totalHours, 2);
            }
        }

        /// <summary>
        /// Uses the two already-rounded figures, so with the examples above the result is 80.00 −
        /// 33.33 = 46.67.
        /// </summary>
        public decimal Profit
        {
            get
            {
                return (decimal)System.Data.SqlTypes.SqlDecimal.Round(ExtendedBilling - ExtendedCost, 2);
            }
        }

        /// <summary>
        /// A flag for selection only. The setter never calls PropertyHasChanged, and the value is
        /// never saved.
        /// </summary>
        public bool Selected
        {
            get
            {
                return _selected;
            }
            set
            {
                if (!_selected.Equals(value))
                {
                    _selected = value;
                }
            }
        }

        [DataObjectField(true, true)]
        public int Id
        {
            get
            {
                return _id;
            }
        }
        /// <summary>
        /// Not read from the reader or sent on save, and its setter does not mark the object dirty.
        /// </summary>
        public int CompanyID
        {
            get { return _companyID; }
            set { _companyID = value; }
        }

        public int LocationID
        {
            get
            {
                return _locationID;
            }
            set
            {
                if (!_locationID.Equals(value))
                {
                    _locationID = value;
                    PropertyHasChanged("LocationID");
                }
            }
        }

        public Guid LinkId
        {
            get
            {
                return _linkId;
            }
            set
            {
                if (!_linkId.Equals(value))
                {
                    _linkId = value;
                    PropertyHasChanged("LinkId");
                }
            }
        }

        /// <summary>
        /// A null value would reach _locationName.Equals(null), which returns false, and null would
        /// then be stored. The other string setters without a null guard behave the same way.
        /// </summary>
        public string LocationName
        {
            get
            {
                return _locationName;
            }
            set
            {
                if (!_locationName.Equals(value))
                {
                    _locationName = value;
                    PropertyHasChanged("LocationName");
                }
            }
        }

        public int EmployeeID
        {
            get
            {
                return _employeeID;
            }
            set
            {
                if (!_employeeID.Equals(value))
                {
                    _employeeID = value;
                    PropertyHasChanged("EmployeeID");
                }
            }
        }

        public string EmployeeName
        {
            get
            {
                return _employeeName;
            }
            set
            {
                if (!_employeeName.Equals(value))
                {
                    _employeeName = value;
                    PropertyHasChanged("EmployeeName");
                }
            }
        }

        public int TaskID
        {
            get
            {
                return _taskID;
            }
            set
            {
                if (!_taskID.Equals(value))
                {
                    _taskID = value;
                    PropertyHasChanged("TaskID");
                }
            }
        }

        /// <summary>
        /// Each value is trimmed before it is stored. The RepairOrderDocumentID and OpCodeID rules
        /// are then re-checked, because ValidateTask guards all three properties and a task change
        /// can make either link required or no longer required.
        /// </summary>
        public string TaskName
        {
            get
            {
                return _taskName;
            }
            set
            {
                if (!_taskName.Equals(value))
                {
                    value = value.Trim();

                    _taskName = value;
                    ValidationRules.CheckRules("RepairOrderDocumentID");
                    ValidationRules.CheckRules("OpCodeID");
                    PropertyHasChanged("TaskName");
                }
            }
        }

        public ServiceMaster.eDocumentType DocumentType
        {
            get
            {
                return _documentType;
            }
        }

        /// <summary>
        /// Returns "Estimate" or "Repair Order" for the two known types and an empty string for any
        /// other type.
        /// </summary>
        public string DocumentTypeString
        {
            get
            {
                switch (_documentType)
                {
                    case ServiceMaster.eDocumentType.eServiceEstimate:
                        return "Estimate";
                    case ServiceMaster.eDocumentType.eServiceRepairOrder:
                        return "Repair Order";
                    default:
                        return "";
                }
            }
        }

        /// <summary>
        /// Changing the repair order re-checks the TaskName and OpCodeID rules, which share
        /// ValidateTask. Without this, a message about a missing repair order shown on those
        /// properties would not clear when one is picked.
        /// </summary>
        public int RepairOrderDocumentID
        {
            get
            {
                return _repairOrderDocumentID;
            }
            set
            {
                if (!_repairOrderDocumentID.Equals(value))
                {
                    _repairOrderDocumentID = value;
                    ValidationRules.CheckRules("TaskName");
                    ValidationRules.CheckRules("OpCodeID");
                    PropertyHasChanged("RepairOrderDocumentID");
                }
            }
        }

        public int RepairOrderDocumentNumber
        {
            get
            {
                return _repairOrderDocumentNumber;
            }
            set
            {
                if (!_repairOrderDocumentNumber.Equals(value))
                {
                    _repairOrderDocumentNumber = value;
                    PropertyHasChanged("RepairOrderDocumentNumber");
                }
            }
        }

        /// <summary>
        /// Sent as NULL when 0. Its loaded value also becomes OriginalComplaintId.
        /// </summary>
        public int ServiceIssueID
        {
            get
            {
                return _serviceIssueID;
            }
            set
            {
                if (!_serviceIssueID.Equals(value))
                {
                    _serviceIssueID = value;
                    PropertyHasChanged("ServiceIssueID");
                }
            }
        }

        string _serviceIssue = string.Empty;
        public string ServiceIssue
        {
            get
            {
                return _serviceIssue;
            }
            set
            {
                if (!_serviceIssue.Equals(value))
                {
                    _serviceIssue = value;
                    PropertyHasChanged("ServiceIssue");
                }
            }
        }

        /// <summary>
        /// Setting an op code clears or raises the shared ValidateTask message on TaskName and
        /// RepairOrderDocumentID as well as on this property.
        /// </summary>
        public int OpCodeID
        {
            get
            {
                return _opCodeID;
            }
            set
            {
                if (!_opCodeID.Equals(value))
                {
                    _opCodeID = value;

                    ValidationRules.CheckRules("TaskName");
                    ValidationRules.CheckRules("RepairOrderDocumentID");
                    PropertyHasChanged("OpCodeID");
                }
            }
        }

        public DateTime? DateIn
        {
            get
            {
                return _dateIn;
            }
            set
            {
                // Nullable Equals treats two nulls as equal and compares values otherwise, so
                // clearing a date that is already blank does not mark the object dirty.
                if (!_dateIn.Equals(value))
                {
                    _dateIn = value;
                    PropertyHasChanged("DateIn");
                }
            }
        }

        /// <summary>
        /// Only the DateOut rule runs when this changes. Clearing DateIn while DateOut is set is
        /// not flagged on DateOut until DateOut changes or a full rule check runs.
        /// </summary>
        public DateTime? DateOut
        {
            get
            {
                return _dateOut;
            }
            set
            {
                if (!_dateOut.Equals(value))
                {
                    _dateOut = value;
                    PropertyHasChanged("DateOut");
                }
            }
        }

        public decimal TotalHours
        {
            get
            {
                return _totalHours;
            }
            set
            {
                if (!_totalHours.Equals(value))
                {
                    _totalHours = value;
                    PropertyHasChanged("TotalHours");
                }
            }
        }

        public string Notes
        {
            get
            {
                return _notes;
            }
            set
            {
                // Null becomes an empty string, so the _notes.Length checks in the parameter
                // builders always have a string. An empty note is then saved as NULL.
                if (value == null) value = string.Empty;
                if (!_notes.Equals(value))
                {
                    _notes = value;
                    PropertyHasChanged("Notes");
                }
            }
        }

        public bool ROSettled
        {
            get
            {
                return _rOSettled;
            }
            set
            {
                if (!_rOSettled.Equals(value))
                {
                    _rOSettled = value;
                    PropertyHasChanged("ROSettled");
                }
            }
        }

        public int PayrollPaymentID
        {
            get
            {
                return _payrollPaymentID;
            }
            set
            {
                if (!_payrollPaymentID.Equals(value))
                {
                    _payrollPaymentID = value;
                    PropertyHasChanged("PayrollPaymentID");
                }
            }
        }

        public bool IsVoid
        {
            get
            {
                return _isVoid;
            }
            set
            {
                if (!_isVoid.Equals(value))
                {
                    _isVoid = value;
                    PropertyHasChanged("IsVoid");
                }
            }
        }

        public string LastModifiedBy
        {
            get
            {
                return _lastModifiedBy;
            }
            set
            {
                // Null becomes an empty string, so the StringRequired rule on LastModifiedBy
                // reports it rather than a null reference failing in the comparison below.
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
                // An empty SmartDate still yields a DateTime here, whose value depends on the
                // SmartDate's EmptyIsMin setting.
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
                    // Setting Text makes SmartDate parse the string, and an empty string gives an
                    // empty date. The StringRequired rule on LastModifiedDateString then reports
                    // it.
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }

        /// <summary>
        /// OpCode, OpCodeDescription and OpCodeShort are read-only lookup texts filled at fetch.
        /// They do not change when OpCodeID is set on the object.
        /// </summary>
        private string _opCode = string.Empty;
        public string OpCode
        {
            get
            {
                return _opCode;
            }
        }

        private string _opCodeDescription = string.Empty;
        public string OpCodeDescription
        {
            get
            {
                return _opCodeDescription;
            }
        }

        private string _opCodeShort = string.Empty;
        public string OpCodeShort
        {
            get
            {
                return _opCodeShort;
            }
        }

        private string _customerName = string.Empty;
        public string CustomerName
        {
            get
            {
                return _customerName;
            }
        }

        public string JobTitle
        {
            get
            {
                return _jobTitle;
            }
        }

        /// <summary>
        /// CSLA uses this value as the object's identity, so two instances holding the same
        /// database ID are treated as the same slip.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        /// <summary>
        /// The ten UDF values are kept as the raw objects read from the reader, with no type
        /// conversion.
        /// </summary>
        private object _udf1;
        public object UDF1
        {
            get
            {
                return _udf1;
            }
        }

        private object _udf2;
        public object UDF2
        {
            get
            {
                return _udf2;
            }
        }

        private object _udf3;
        public object UDF3
        {
            get
            {
                return _udf3;
            }
        }

        private object _udf4;
        public object UDF4
        {
            get
            {
                return _udf4;
            }
        }

        private object _udf5;
        public object UDF5
        {
            get
            {
                return _udf5;
            }
        }

        private object _udf6;
        public object UDF6
        {
            get
            {
                return _udf6;
            }
        }

        private object _udf7;
        public object UDF7
        {
            get
            {
                return _udf7;
            }
        }

        private object _udf8;
        public object UDF8
        {
            get
            {
                return _udf8;
            }
        }

        private object _udf9;
        public object UDF9
        {
            get
            {
                return _udf9;
            }
        }

        private object _udf10;
        public object UDF10
        {
            get
            {
                return _udf10;
            }
        }

        private string _ServiceIssueType = string.Empty;
        public string ServiceIssueType
        {
            get
            {
                return _ServiceIssueType;
            }
        }

        /// <summary>
        /// Runs ExistsCommand through the data portal and returns its flag. It can be called
        /// without loading a TimeSlip.
        /// </summary>
        public static bool Exists(int employeeid, int timeslipid)
        {
            ExistsCommand command = DataPortal.Execute<ExistsCommand>(new ExistsCommand(employeeid, timeslipid));
            return command.Exists;
        }
        #endregion

        #region Validation Rules

        /// <summary>
        /// ValidateTask is registered under three property names so that its message can appear on
        /// whichever of TaskName, RepairOrderDocumentID or OpCodeID the user last touched.
        /// </summary>
        private void AddCustomRules()
        {
            ValidationRules.AddRule<TimeSlip>(ValidateEmployee, "EmployeeID");
            ValidationRules.AddRule<TimeSlip>(ValidateTask, "TaskName");
            ValidationRules.AddRule<TimeSlip>(ValidateTask, "RepairOrderDocumentID");
            ValidationRules.AddRule<TimeSlip>(ValidateTask, "OpCodeID");
            ValidationRules.AddRule<TimeSlip>(ValidateDateOut, "DateOut");
            ValidationRules.AddRule<TimeSlip>(ValidateDateIn, "DateIn");
        }

        /// <summary>
        /// Only the task named exactly "Repair Order/Estimate" needs links. With a repair order ID
        /// of 0 it fails with the repair order message. With a repair order set but an op code of 0
        /// it fails with the op code message. Any other task name passes.
        /// </summary>
        private static bool ValidateTask<T>(T target, RuleArgs e) where T : TimeSlip
        {
            // The non-short-circuit & evaluates both sides, which for these bool operands gives
            // the same result as &&.
            if (target._taskName == "Repair Order/Estimate" & target._repairOrderDocumentID == 0)
            {
                e.Description = "You must select an Open Repair Order for this Repair Order task.";
                return false;
            }
            if (target._taskName == "Repair Order/Estimate" & target._opCodeID == 0)
            {
                e.Description = "You must select an Op Code for this Repair Order task.";
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// An employee ID of 0 means none chosen, and this rule keeps new slips invalid until one
        /// is set.
        /// </summary>
        private static bool ValidateEmployee<T>(T target, RuleArgs e) where T : TimeSlip
        {
            if (target._employeeID == 0)
            {
                e.Description = "You must select an Employee.";
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// The clock-in time is required whenever rules run. A fresh slip from NewTimeSlip is
        /// therefore invalid until DateIn is set.
        /// </summary>
        private static bool ValidateDateIn(TimeSlip target, RuleArgs e)
        {
            if (!target._dateIn.HasValue)
            {
                e.Description = "You cannot have a blank Clock In Date/Time.";
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Fails only when DateOut is set and DateIn is blank. Both dates blank passes here, since
        /// ValidateDateIn reports that case, and there is no check that DateOut comes after DateIn.
        /// </summary>
        private static bool ValidateDateOut(TimeSlip target, RuleArgs e)
        {
            if (!target._dateIn.HasValue && target._dateOut.HasValue)
            {
                e.Description = "You cannot have a Clock Out Date/Time before a Clock In Date/Time is entered.";
                return false;
            }
            else
            {
                return true;
            }
        }

        private void AddCommonRules()
        {
            // Notes may hold at most 5000 characters. LastModifiedBy is required and limited to 50
            // characters, and LastModifiedDateString is required.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Notes", 5000));
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
        }

        /// <summary>
        /// The common length and required rules are registered before the custom rules.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        #endregion

        #region Factory Methods
        /// <summary>
        /// Before the normal CSLA save, a slip linked to a repair order (any nonzero ID) asks the
        /// database whether that order is still open, and it throws without saving if the order is
        /// not open. A slip with no repair order skips the check.
        /// </summary>
        public override TimeSlip Save()
        {
            if (RepairOrderDocumentID != 0)
            {
                if (!RepairOrderOpen(RepairOrderDocumentID))
                {
                    throw new Exception("The repair order has been closed.  Please check the values entered");
                }
            }
            // The base Save returns the saved object, which may be a new instance once it has
            // passed through the data portal, so callers should use the returned object.
            TimeSlip result = base.Save();
            return result;
        }

        /// <summary>
        /// DataPortal_Create runs locally and only checks rules, so the returned object starts with
        /// its default values and the employee and clock-in messages already shown.
        /// </summary>
        public static TimeSlip NewTimeSlip()
        {
            return DataPortal.Create<TimeSlip>();
        }

        public static TimeSlip GetTimeSlip(int id)
        {
            // The Criteria carries the ID through the data portal to DataPortal_Fetch.
            return DataPortal.Fetch<TimeSlip>(new Criteria(id));
        }

        public static void DeleteTimeSlip(int id)
        {
            // Deletes by ID through the data portal without loading the object first.
            DataPortal.Delete(new Criteria(id));
        }


        /// <summary>
        /// Builds a child in memory for a parent collection. Checking rules right away makes
        /// missing fields show as broken before any edit, and MarkAsChild leaves saving to the
        /// parent.
        /// </summary>
        internal static TimeSlip NewTimeSlipChild()
        {
            TimeSlip result = new TimeSlip();
            result.ValidationRules.CheckRules();
            result.MarkAsChild();
            return result;
        }

        /// <summary>
        /// Loads a child from a reader the parent has already positioned on a row. Fetch marks it
        /// old, so a later save updates rather than inserts.
        /// </summary>
        internal static TimeSlip GetTimeSlip(SafeDataReader dr)
        {
            TimeSlip result = new TimeSlip();
            result.MarkAsChild();
            result.Fetch(dr);
            return result;
        }
        #endregion

        #region Data Access - Create

        /// <summary>
        /// RunLocal keeps creation on the client with no server round trip, which works because
        /// nothing here touches the database.
        /// </summary>
        [RunLocal]
        protected override void DataPortal_Create()
        {
            ValidationRules.CheckRules();
        }

        #endregion

        #region Data Access - Fetch

        /// <summary>
        /// The read runs inside a transaction that is committed on success. On failure it is rolled
        /// back and the exception is rethrown to the data portal.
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
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "GetTimeSlipsByID";
                cm.Parameters.AddWithValue("@ID", criteria.Id);
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    // Advances to the first row, from which FetchObject then reads the columns.
                    dr.Read();
                    FetchObject(dr);
                    // Rules are checked after the fields are filled, so broken rules reflect the
                    // loaded data rather than the defaults.
                    ValidationRules.CheckRules();
                    FetchChildren(dr);
                }
            }
        }

        #endregion

        #region Data Access - Insert

        /// <summary>
        /// A root insert passes no parent. The row insert and the child save share one transaction,
        /// so a failure in either rolls both back.
        /// </summary>
        protected override void DataPortal_Insert()
        {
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

        #endregion

        #region Data Access - Update

        protected override void DataPortal_Update()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                SqlTransaction tr = cn.BeginTransaction();
                try
                {
                    // Only a dirty root is written, but the child step still runs inside the same
                    // transaction.
                    if (this.IsDirty)
                    {
                        ExecuteUpdate(tr, null);
                    }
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
            // Deletes the row for this object's current ID through the same path as the static
            // delete.
            DataPortal_Delete(new Criteria(_id));
        }

        /// <summary>
        /// Opens its own connection and wraps ExecuteDelete in a transaction that is committed or
        /// rolled back.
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
        /// Used by both root deletes and DeleteSelf, so the transaction decides which connection
        /// the command runs on.
        /// </summary>
        private void ExecuteDelete(SqlTransaction tr, Criteria criteria)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteTimeSlip";
                cm.Parameters.AddWithValue("@ID", criteria.Id);
                cm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// MarkOld is called here because a child loaded from a parent's reader is not marked old
        /// by a data portal fetch. Without it, a later save would try to insert a row that already
        /// exists.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        /// <summary>
        /// The required columns are read first. SafeDataReader turns database nulls into defaults
        /// such as 0 or an empty string, so a NULL repair order or op code loads as 0, matching how
        /// 0 is saved as NULL.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            // Value properties
            _id = dr.GetInt32("ID");
            _locationID = dr.GetInt32("LocationID");
            _locationName = dr.GetString("LocationName");
            _employeeID = dr.GetInt32("EmployeeID");
            _employeeName = dr.GetString("EmployeeName");
            _taskID = dr.GetInt32("TaskID");
            _taskName = dr.GetString("TaskName");
            _repairOrderDocumentID = dr.GetInt32("RepairOrderDocumentID");
            _repairOrderDocumentNumber = dr.GetInt32("RepairOrderDocumentNumber");
            _serviceIssueID = dr.GetInt32("ServiceIssueID");
            _serviceIssue = dr.GetString("ServiceIssue");
            _opCodeID = dr.GetInt32("OpCodeID");
            // A null from the reader's indexer leaves the date unset. Otherwise the date is read
            // as a DateTime.
            _dateIn = dr["DateIn"] == null ? null : dr.GetDateTime("DateIn");
            _dateOut = dr["DateOut"] == null ? null : dr.GetDateTime("DateOut");
            _totalHours = dr.GetDecimal("TotalHours");
            _notes = dr.GetString("Notes");
            _rOSettled = dr.GetBoolean("ROSettled");
            _isVoid = dr.GetBoolean("IsVoid");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // The current EmptyIsMin setting is reused, so a NULL modified date loads as an empty
            // SmartDate with the same convention as the initial value.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            // The raw row-version bytes are kept so that the next update can send them as
            // @CheckStamp.
            _checkStamp = (byte[])dr["CheckStamp"];
            _category = dr.GetString("Category");
            _linkId = dr.GetGuid("LinkID");
            _opCode = dr.GetString("OpCode");
            _opCodeDescription = dr.GetString("OpCodeDescription");
            _opCodeShort = dr.GetString("OpCodeShort");

            // The original values are captured from the freshly loaded fields, before any edit can
            // change them.
            _originalRepairOrderDocumentId = _repairOrderDocumentID;
            _originalComplaintId = _serviceIssueID;
            _originalEmployeeId = _employeeID;
            _originalOpcodeId = _opCodeID;

            // The remaining columns may be missing from the result set, so each group is read in
            // its own try block. If one read throws, the fields already read keep their new values
            // and the rest keep their previous ones. In this block, a failure at UDF4 leaves UDF1
            // to UDF3 filled and UDF4 to UDF10 unchanged.
            try
            {
                _udf1 = dr["UDF1"];
                _udf2 = dr["UDF2"];
                _udf3 = dr["UDF3"];
                _udf4 = dr["UDF4"];
                _udf5 = dr["UDF5"];
                _udf6 = dr["UDF6"];
                _udf7 = dr["UDF7"];
                _udf8 = dr["UDF8"];
                _udf9 = dr["UDF9"];
                _udf10 = dr["UDF10"];
            }
            catch
            {

            }

            // If the column cannot be read, the payroll payment ID is set to 0 explicitly rather
            // than left unchanged.
            try
            {
                _payrollPaymentID = dr.GetInt32("PayrollPaymentID");
            }
            catch
            {
                _payrollPaymentID = 0;
            }

            try
            {
                _PayrollPaymentDocumentNumber = dr.GetInt32("PayrollPaymentDocumentNumber");
            }
            catch
            {
                _PayrollPaymentDocumentNumber = 0;
            }

            try
            {
                _customerName = dr.GetString("CustomerName");
            }
            catch
            {

            }

            try
            {
                _jobTitle = dr.GetString("JobTitle");
            }
            catch
            {

            }

            // The integer column is cast to the document type enum. If it cannot be read, the
            // default repair order type stays.
            try
            {
                _documentType = (ServiceMaster.eDocumentType)dr.GetInt32("DocumentType");
            }
            catch
            {

            }

            try
            {
                _Customer_Type_Description = dr.GetString("Customer_Type_Description");
            }
            catch
            {

            }

            // The three billing fields are read in order, so a failure at BillRateAmount leaves
            // the new BillRateType with the old amount and cost.
            try
            {
                _billRateType = dr.GetString("BillRateType");
                _billRateAmount = dr.GetDecimal("BillRateAmount");
                _estHourlyCost = dr.GetDecimal("EstHourlyCost");
            }
            catch
            {

            }

            try
            {
                _estimatedHours = dr.GetDecimal("EstimatedHours");
            }
            catch
            {

            }

            // The coordinates, device ID and Wholegood_ID share one try block, so a failure part
            // way through leaves the later fields unchanged.
            try
            {
                _clockInLatitude = dr.GetDecimal("ClockInLatitude");
                _clockInLongitude = dr.GetDecimal("ClockInLongitude");
                _clockOutLatitude = dr.GetDecimal("ClockOutLatitude");
                _clockOutLongitude = dr.GetDecimal("ClockOutLongitude");
                _deviceID = dr.GetString("DeviceID");
                _wholegood_id = dr.GetInt32("Wholegood_ID");
            }
            catch
            {

            }

            try
            {
                _complaintNumber = dr.GetInt32("ComplaintNumber");
            }
            catch
            {

            }

            try
            {
                _ServiceIssueType = dr.GetString("ServiceIssueType");
            }
            catch
            {

            }

        }

        /// <summary>
        /// Called after the object's own fields are read and its rules checked. It takes the same
        /// reader.
        /// </summary>
        private void FetchChildren(SafeDataReader dr)
        {
            // Child properties
        }

        /// <summary>
        /// Inserts a new <see cref="TimeSlip"/> object in the database.
        /// </summary>
        /// <param name="tr">The current <see cref="SqlTransaction"/>.</param>
        internal void Insert(SqlTransaction tr, TimeSlips parent)
        {
            // if we're not dirty then don't update the database
            if (!this.IsDirty) return;
            // The row is inserted first, then the object is marked old so that its next save
            // becomes an update, and the child step runs in the same transaction.
            ExecuteInsert(tr, parent);
            MarkOld();
            UpdateChildren(tr);
        }

        /// <summary>
        /// After the insert, the new identity, the new row version and the total hours computed by
        /// the database are copied back from output parameters. Until this happens, Id is 0 and the
        /// check stamp is null.
        /// </summary>
        private void ExecuteInsert(SqlTransaction tr, TimeSlips parent)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddTimeSlip";
                AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
                _id = (int)cm.Parameters["@NewID"].Value;
                _checkStamp = (byte[])cm.Parameters["@NewCheckStamp"].Value;
                _totalHours = (decimal)cm.Parameters["@TotalHours"].Value;
            }
        }

        /// <summary>
        /// Zero IDs, blank dates, empty notes and zero coordinates are all sent as DBNull. For
        /// example, a slip with no repair order saves NULL in RepairOrderDocumentID, not 0.
        /// </summary>
        void AddInsertParameters(SqlCommand cm, TimeSlips parent)
        {
            cm.Parameters.AddWithValue("@LocationID", _locationID);
            cm.Parameters.AddWithValue("@EmployeeID", _employeeID);
            cm.Parameters.AddWithValue("@TaskID", _taskID);
            if (_repairOrderDocumentID != 0)
            {
                cm.Parameters.AddWithValue("@RepairOrderDocumentID", _repairOrderDocumentID);
            }
            else
            {
                cm.Parameters.AddWithValue("@RepairOrderDocumentID", DBNull.Value);
            }
            if (_repairOrderDocumentNumber != 0)
            {
                cm.Parameters.AddWithValue("@RepairOrderDocumentNumber", _repairOrderDocumentNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@RepairOrderDocumentNumber", DBNull.Value);
            }
            if (_serviceIssueID != 0)
            {
                cm.Parameters.AddWithValue("@ServiceIssueID", _serviceIssueID);
            }
            else
            {
                cm.Parameters.AddWithValue("@ServiceIssueID", DBNull.Value);
            }
            if (_opCodeID != 0)
            {
                cm.Parameters.AddWithValue("@OpCodeID", _opCodeID);
            }
            else
            {
                cm.Parameters.AddWithValue("@OpCodeID", DBNull.Value);
            }
            if (!_dateIn.HasValue)
            {
                cm.Parameters.AddWithValue("@DateIn", DBNull.Value);
            }
            else
            {
                cm.Parameters.AddWithValue("@DateIn", _dateIn.Value);
            }
            if (!_dateOut.HasValue)
            {
                cm.Parameters.AddWithValue("@DateOut", DBNull.Value);
            }
            else
            {
                cm.Parameters.AddWithValue("@DateOut", _dateOut.Value);
            }
            // Null is never expected here because the Notes setter turns null into an empty
            // string.
            if (_notes.Length > 0)
            {
                cm.Parameters.AddWithValue("@Notes", _notes);
            }
            else
            {
                cm.Parameters.AddWithValue("@Notes", DBNull.Value);
            }
            // A real coordinate of exactly 0 is also saved as NULL, and it reads back as 0, so the
            // value survives a round trip.
            if (_clockInLatitude != 0)
            {
                cm.Parameters.AddWithValue("@ClockInLatitude", _clockInLatitude);
            }
            else
            {
                cm.Parameters.AddWithValue("@ClockInLatitude", DBNull.Value);
            }
            if (_clockInLongitude != 0)
            {
                cm.Parameters.AddWithValue("@ClockInLongitude", _clockInLongitude);
            }
            else
            {
                cm.Parameters.AddWithValue("@ClockInLongitude", DBNull.Value);
            }
            if (_clockOutLatitude != 0)
            {
                cm.Parameters.AddWithValue("@ClockOutLatitude", _clockOutLatitude);
            }
            else
            {
                cm.Parameters.AddWithValue("@ClockOutLatitude", DBNull.Value);
            }
            if (_clockOutLongitude != 0)
            {
                cm.Parameters.AddWithValue("@ClockOutLongitude", _clockOutLongitude);
            }
            else
            {
                cm.Parameters.AddWithValue("@ClockOutLongitude", DBNull.Value);
            }
            // Device ID, settled flag, payroll payment ID, void flag and the last-modified pair
            // are sent as they stand, with no conversion to NULL.
            cm.Parameters.AddWithValue("@DeviceID", _deviceID);
            cm.Parameters.AddWithValue("@ROSettled", _rOSettled);
            cm.Parameters.AddWithValue("@PayrollPaymentID", _payrollPaymentID);
            cm.Parameters.AddWithValue("@IsVoid", _isVoid);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            // Declared as Timestamp and Output so that the procedure can return the new row
            // version. The initial value is only what creates the parameter.
            cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
            cm.Parameters["@NewCheckStamp"].SqlDbType = SqlDbType.Timestamp;
            cm.Parameters["@NewCheckStamp"].Direction = ParameterDirection.Output;
            cm.Parameters.AddWithValue("LinkID", _linkId);
            // The current ID only creates the parameter; the procedure fills in the new identity
            // through it.
            cm.Parameters.AddWithValue("@NewID", _id);
            cm.Parameters["@NewID"].Direction = ParameterDirection.Output;
            cm.Parameters.AddWithValue("@TotalHours", _totalHours);
            cm.Parameters["@TotalHours"].Direction = ParameterDirection.Output;
            // Precision 18 and scale 4 fix the shape of the returned value, so a total such as
            // 7.25 hours comes back with its fractional part instead of taking the shape inferred
            // from the initial value.
            cm.Parameters["@TotalHours"].Precision = 18;
            cm.Parameters["@TotalHours"].Scale = 4;
        }

        /// <summary>
        /// Updates in the database all changes made to the <see cref="TimeSlip"/> object.
        /// </summary>
        /// <param name="tr">The current <see cref="SqlTransaction"/>.</param>
        internal void Update(SqlTransaction tr, TimeSlips parent)
        {
            // if we're not dirty then don't update the database
            if (!this.IsDirty) return;
            // A child is written and marked old only when dirty. A clean child returns before the
            // child step runs.
            if (this.IsDirty)
            {
                ExecuteUpdate(tr, parent);
                MarkOld();
            }
            UpdateChildren(tr);
        }

        /// <summary>
        /// The modifying user and time are stamped before the parameters are built, so the row
        /// records who saved it and when. These two field values also change in memory.
        /// </summary>
        private void ExecuteUpdate(SqlTransaction tr, TimeSlips parent)
        {
            _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateTimeSlip";
                AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
                // The new row version replaces the old one, so the next update sends the version
                // this save produced.
                _checkStamp = (byte[])cm.Parameters["@NewCheckStamp"].Value;
                _totalHours = (decimal)cm.Parameters["@TotalHours"].Value;
            }
        }

        void AddUpdateParameters(SqlCommand cm, TimeSlips parent)
        {
            cm.Parameters.AddWithValue("@ID", _id);
            cm.Parameters.AddWithValue("@LocationID", _locationID);
            cm.Parameters.AddWithValue("@EmployeeID", _employeeID);
            cm.Parameters.AddWithValue("@TaskID", _taskID);
            if (_repairOrderDocumentID != 0)
            {
                cm.Parameters.AddWithValue("@RepairOrderDocumentID", _repairOrderDocumentID);
            }
            else
            {
                cm.Parameters.AddWithValue("@RepairOrderDocumentID", DBNull.Value);
            }
            if (_repairOrderDocumentNumber != 0)
            {
                cm.Parameters.AddWithValue("@RepairOrderDocumentNumber", _repairOrderDocumentNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@RepairOrderDocumentNumber", DBNull.Value);
            }
            if (_serviceIssueID != 0)
            {
                cm.Parameters.AddWithValue("@ServiceIssueID", _serviceIssueID);
            }
            else
            {
                cm.Parameters.AddWithValue("@ServiceIssueID", DBNull.Value);
            }
            if (_opCodeID != 0)
            {
                cm.Parameters.AddWithValue("@OpCodeID", _opCodeID);
            }
            else
            {
                cm.Parameters.AddWithValue("@OpCodeID", DBNull.Value);
            }
            if (!_dateIn.HasValue)
            {
                cm.Parameters.AddWithValue("@DateIn", DBNull.Value);
            }
            else
            {
                cm.Parameters.AddWithValue("@DateIn", _dateIn.Value);
            }
            if (!_dateOut.HasValue)
            {
                cm.Parameters.AddWithValue("@DateOut", DBNull.Value);
            }
            else
            {
                cm.Parameters.AddWithValue("@DateOut", _dateOut.Value);
            }
            if (_notes.Length > 0)
            {
                cm.Parameters.AddWithValue("@Notes", _notes);
            }
            else
            {
                cm.Parameters.AddWithValue("@Notes", DBNull.Value);
            }
            if (_clockInLatitude != 0)
            {
                cm.Parameters.AddWithValue("@ClockInLatitude", _clockInLatitude);
            }
            else
            {
                cm.Parameters.AddWithValue("@ClockInLatitude", DBNull.Value);
            }
            if (_clockInLongitude != 0)
            {
                cm.Parameters.AddWithValue("@ClockInLongitude", _clockInLongitude);
            }
            else
            {
                cm.Parameters.AddWithValue("@ClockInLongitude", DBNull.Value);
            }
            if (_clockOutLatitude != 0)
            {
                cm.Parameters.AddWithValue("@ClockOutLatitude", _clockOutLatitude);
            }
            else
            {
                cm.Parameters.AddWithValue("@ClockOutLatitude", DBNull.Value);
            }
            if (_clockOutLongitude != 0)
            {
                cm.Parameters.AddWithValue("@ClockOutLongitude", _clockOutLongitude);
            }
            else
            {
                cm.Parameters.AddWithValue("@ClockOutLongitude", DBNull.Value);
            }
            cm.Parameters.AddWithValue("@DeviceID", _deviceID);
            cm.Parameters.AddWithValue("@ROSettled", _rOSettled);
            cm.Parameters.AddWithValue("@PayrollPaymentID", _payrollPaymentID);
            cm.Parameters.AddWithValue("@IsVoid", _isVoid);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            // The row version from the last fetch or save is sent so that the procedure can
            // compare it with the stored row.
            cm.Parameters.AddWithValue("@CheckStamp", _checkStamp);
            cm.Parameters["@CheckStamp"].SqlDbType = SqlDbType.Timestamp;
            cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
            cm.Parameters["@NewCheckStamp"].SqlDbType = SqlDbType.Timestamp;
            cm.Parameters["@NewCheckStamp"].Direction = ParameterDirection.Output;
            cm.Parameters.AddWithValue("LinkID", _linkId);
            // Also an output with fixed precision and scale, as on insert, so the database's total
            // replaces the local one.
            cm.Parameters.AddWithValue("@TotalHours", _totalHours);
            cm.Parameters["@TotalHours"].Direction = ParameterDirection.Output;
            cm.Parameters["@TotalHours"].Precision = 18;
            cm.Parameters["@TotalHours"].Scale = 4;
        }

        /// <summary>
        /// Updates all child objects in the database.
        /// </summary>
        /// <param name="tr">The current <see cref="SqlTransaction"/>.</param>
        private void UpdateChildren(SqlTransaction tr)
        {
            // Child properties
        }

        /// <summary>
        /// Self deletes the <see cref="TimeSlip"/> object from database.
        /// </summary>
        /// <param name="tr">The current <see cref="SqlTransaction"/>.</param>
        internal void DeleteSelf(SqlTransaction tr)
        {
            // if we're not dirty then don't update the database
            if (!this.IsDirty) return;

            //if were not new then delete ourselves
            if (this.IsNew) return;
            // The row is deleted by its current ID inside the caller's transaction. The object is
            // then marked new, so a later save would insert it again rather than update a missing
            // row.
            ExecuteDelete(tr, new Criteria(_id));
            MarkNew();
        }

        #endregion

        #region Criteria

        /// <summary>
        /// Carries the time slip ID through the data portal for fetch and delete. It is
        /// Serializable so that it can cross the data portal.
        /// </summary>
        [Serializable()]
        private class Criteria
        {
            public int Id;

            public Criteria(int id)
            {
                Id = id;
            }
        }

        #endregion
    }
}
