using System;
using Csla;
using Csla.Data;
using Csla.Validation;
using System.Data;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// An editable child time slip. It keeps the IDs as loaded and a row-version checkstamp so
    /// updates can detect concurrent changes.
    /// </summary>
    [Serializable()]
    public class ServiceTimeSlip : BusinessBase<ServiceTimeSlip>, ITimeSlip
    {
        #region Business Methods

        /// <summary>
        /// This is a client-side key made when the object is built and is never written to the
        /// database. It lets two unsaved slips that both have Id 0 be told apart.
        /// </summary>
        Guid _gSurrogateKey = System.Guid.NewGuid();
        public Guid gSurrogateKey
        {
            get { return _gSurrogateKey; }
            set { _gSurrogateKey = value; }
        }

        /// <summary>
        /// Makes the slip count as new again, so the next save inserts it as a new row and does not
        /// update the old one.
        /// </summary>
        public void MakeNew()
        {
            MarkNew();
        }

        /// <summary>
        /// The Original* values are set only in FetchObject, from the values as loaded. They stay
        /// the same when the current values are edited, so a caller can compare the two to see what
        /// moved.
        /// </summary>
        private int _originalRepairOrderDocumentId;
        /// <summary>
        /// Keeps track of what the repair order document was like when the time slip was created from the database.
        /// </summary>
        public int OriginalRepairOrderDocumentId
        {
            get { return _originalRepairOrderDocumentId; }
            set { _originalRepairOrderDocumentId = value; }
        }

        private int _originalEmployeeId;
        /// <summary>
        /// Keeps track of what the employee was like when the time slip was created from the database.
        /// </summary>
        public int OriginalEmployeeId
        {
            get { return _originalEmployeeId; }
            set { _originalEmployeeId = value; }
        }

        private int _originalComplaintId;
        /// <summary>
        /// Keeps track of what the complaint was like when the time slip was created from the database.
        /// </summary>
        public int OriginalComplaintId
        {
            get { return _originalComplaintId; }
            set { _originalComplaintId = value; }
        }

        private int _originalOpcodeId;
        /// <summary>
        /// Keeps track of what the opcode was like when the time slip was created from the database.
        /// </summary>
        public int OriginalOpcodeId
        {
            get { return _originalOpcodeId; }
            set { _originalOpcodeId = value; }
        }

        /// <summary>
        /// This is a plain flag. It isn't saved and doesn't mark the object dirty.
        /// </summary>
        private bool _isBeingMoved;
        public bool IsBeingMoved
        {
            get { return _isBeingMoved; }
            set { _isBeingMoved = value; }
        }

        // Properties that are not shown inside the ServiceTimeSlip because they aren't needed
        // after the time slip is loaded in from the database.
        string _locationName = string.Empty;
        /// <summary>
        /// These lookup names are read from the database and are never saved. ServiceIssue, OpCode
        /// and OpCodeDescription have setters, but the setters don't mark the object dirty.
        /// </summary>
        string _employeeName = string.Empty;
        string _taskName = string.Empty;
        string _serviceIssue = string.Empty;
        string _opCode = string.Empty;
        string _opCodeDescription = string.Empty;
        string _opCodeShort = string.Empty;

        /// <summary>
        /// Gets the name for the Location.
        /// </summary>
        public string LocationName
        {
            get { return _locationName; }
        }

        /// <summary>
        /// Gets the name for the Employee.
        /// </summary>
        public string EmployeeName
        {
            get { return _employeeName; }
        }

        /// <summary>
        /// Gets the name for the Technician Task.
        /// </summary>
        public string TaskName
        {
            get { return _taskName; }
        }

        /// <summary>
        /// Gets the name for the Complaint Cause.
        /// </summary>
        public string ServiceIssue
        {
            get { return _serviceIssue; }
            set { _serviceIssue = value; }
        }

        /// <summary>
        /// Gets the Repair OpCode.
        /// </summary>
        public string OpCode
        {
            get { return _opCode; }
            set { _opCode = value; }
        }

        /// <summary>
        /// Gets and sets the Repair OpCode Description. 
        /// </summary>
        public string OpCodeDescription
        {
            get { return _opCodeDescription; }
            set { _opCodeDescription = value; }
        }

        /// <summary>
        /// Gets the Repair OpCode Short.
        /// </summary>
        public string OpCodeShort
        {
            get { return _opCodeShort; }
        }

        private bool _selected;
        /// <summary>
        /// Gets and sets whether the time slip is selected.
        /// </summary>
        public bool Selected
        {
            get { return _selected; }
            set
            {
                // Changing the selection doesn't call PropertyHasChanged, so selecting a slip
                // never makes it dirty or triggers a save.
                if (!_selected.Equals(value))
                {
                    _selected = value;
                }
            }
        }
        #endregion

        #region Properties and Methods

        /// <summary>
        /// Gets the Time Slip ID.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get
            {
                CanReadProperty("Id", true);
                return _id;
            }
        }

        // Lots of members to track variables set by the database from
        // the rest of the ServiceTimeSlip group.
        private int _id = 0;
        private int _locationID = 0;
        private int _employeeID = 0;
        /// <summary>
        /// New slips start as a Repair Order task, so ValidateTask fails at once until a repair
        /// order and an op code are set.
        /// </summary>
        private int _taskID = (int)TELLATIALookups.ServiceTechnicianTasks.RepairOrder;
        private int _repairOrderDocumentID = 0;
        private int _repairOrderDocumentNumber = 0;
        private int _serviceIssueID = 0;
        private int _opCodeID = 0;
        /// <summary>
        /// SmartDate(true) treats an empty value as the minimum date, so a blank clock time sorts
        /// before every real date.
        /// </summary>
        private SmartDate _dateIn = new SmartDate(true);
        private SmartDate _dateOut = new SmartDate(true);
        private decimal _totalHours = 0;
        private string _notes = string.Empty;
        private bool _rOSettled = false;
        private int _payrollPaymentID = 0;
        private bool _isVoid = false;
        private string _lastModifiedBy = string.Empty;
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);
        private byte[] _checkStamp;
        private Guid _linkID = System.Guid.Empty;
        //These members are not loaded in from the database but are computed based on member values as listed above.
        private int _complaintNumber = 0;

        // Lots of Friend properties for the various changeable fields.
        /// <summary>
        /// Gets and sets the Location ID for the Time Slip.
        /// </summary>
        public int LocationID
        {
            get
            {
                CanReadProperty("LocationID", true);
                return _locationID;
            }
            set
            {
                CanWriteProperty("LocationID", true);
                if (!_locationID.Equals(value))
                {
                    _locationID = value;
                    PropertyHasChanged("LocationID");
                }
            }
        }

        /// <summary>
        /// Gets and sets the Employee ID for the Time Slip.
        /// </summary>
        public int EmployeeID
        {
            get
            {
                CanReadProperty("EmployeeID", true);
                return _employeeID;
            }
            set
            {
                CanWriteProperty("EmployeeID", true);
                if (!_employeeID.Equals(value))
                {
                    _employeeID = value;
                    PropertyHasChanged("EmployeeID");
                }
            }
        }

        private bool _needsProcessing;
        /// <summary>
        /// Gets whether the time slip needs to be adjusted because of a non-RO transaction happening on
        /// another app.
        /// </summary>
        public bool NeedsProcessing
        {
            get { return _needsProcessing; }
        }

        /// <summary>
        /// Before a fetch sets it, this holds the time the object was built.
        /// </summary>
        private DateTime _needsProcessingCheckstamp = DateTime.Now;
        /// <summary>
        /// Gets the date/time that indicates when the NeedsProcessing flag was set.
        /// </summary>
        public DateTime NeedsProcessingCheckstamp
        {
            get { return _needsProcessingCheckstamp; }
        }

        /// <summary>
        /// Gets and sets the Technician Task ID for the Time Slip.
        /// </summary>
        public int TaskID
        {
            get
            {
                CanReadProperty("TaskID", true);
                return _taskID;
            }
            set
            {
                CanWriteProperty("TaskID", true);
                if (!_taskID.Equals(value))
                {
                    _taskID = value;
                    // The task rule depends on the task, the repair order and the op code
                    // together. Each of these setters rechecks the other two, so their broken-rule
                    // messages stay current.
                    ValidationRules.CheckRules("RepairOrderDocumentID");
                    ValidationRules.CheckRules("OpCodeID");
                    PropertyHasChanged("TaskID");
                }
            }
        }

        /// <summary>
        /// Gets and sets the RepairOrderDocument ID for the Time Slip.
        /// </summary>
        public int RepairOrderDocumentID
        {
            get
            {
                CanReadProperty("RepairOrderDocumentID", true);
                return _repairOrderDocumentID;
            }
            set
            {
                CanWriteProperty("RepairOrderDocumentID", true);
                if (!_repairOrderDocumentID.Equals(value))
                {
                    _repairOrderDocumentID = value;
                    ValidationRules.CheckRules("TaskID");
                    ValidationRules.CheckRules("OpCodeID");
                    PropertyHasChanged("RepairOrderDocumentID");
                }
            }
        }

        /// <summary>
        /// Gets and sets the RepairOrderDocument Number for the Time Slip.
        /// </summary>
        public int RepairOrderDocumentNumber
        {
            get
            {
                CanReadProperty("RepairOrderDocumentNumber", true);
                return _repairOrderDocumentNumber;
            }
            set
            {
                CanWriteProperty("RepairOrderDocumentNumber", true);
                if (!_repairOrderDocumentNumber.Equals(value))
                {
                    _repairOrderDocumentNumber = value;
                    PropertyHasChanged("RepairOrderDocumentNumber");
                }
            }
        }

        /// <summary>
        /// Gets and sets the Service Issue ID for the Time Slip.
        /// </summary>
        public int ServiceIssueID
        {
            get
            {
                CanReadProperty("ServiceIssueID", true);
                return _serviceIssueID;
            }
            set
            {
                CanWriteProperty("ServiceIssueID", true);
                if (!_serviceIssueID.Equals(value))
                {
                    _serviceIssueID = value;
                    PropertyHasChanged("ServiceIssueID");
                }
            }
        }

        /// <summary>
        /// Gets and sets the OpCode ID for the Time Slip.
        /// </summary>
        public int OpCodeID
        {
            get
            {
                CanReadProperty("OpCodeID", true);
                return _opCodeID;
            }
            set
            {
                CanWriteProperty("OpCodeID", true);
                if (!_opCodeID.Equals(value))
                {
                    _opCodeID = value;
                    ValidationRules.CheckRules("TaskID");
                    ValidationRules.CheckRules("RepairOrderDocumentID");
                    PropertyHasChanged("OpCodeID");
                }
            }
        }

        /// <summary>
        /// Gets and sets the Complaint Number for the Time Slip.
        /// </summary>
        public int ComplaintNumber
        {
            get
            {
                CanReadProperty("ComplaintNumber", true);
                return _complaintNumber;
            }
            set
            {
                CanWriteProperty("ComplaintNumber", true);
                if (!_complaintNumber.Equals(value))
                {
                    _complaintNumber = value;
                    PropertyHasChanged("ComplaintNumber");
                }
            }
        }

        /// <summary>
        /// Gets the date in date. This is a temporary solution because spreadsheet does not appear
        /// to support time values properly.
        /// </summary>
        public string DateInDateString
        {
            get
            {
                // This uses the current culture's short date pattern. A blank DateIn returns the
                // minimum date, not an empty string.
                return this.DateIn.ToString("d");
            }
        }

        /// <summary>
        /// Gets the date in time. This is a temporary solution because spreadsheet does not appear
        /// to support time values properly.
        /// </summary>
        public string DateInTimeString
        {
            get
            {
                return this.DateIn.ToString("t");
            }
        }

        /// <summary>
        /// Gets the date out date. This is a temporary solution because spreadsheet does not appear
        /// to support time values properly.
        /// </summary>
        public string DateOutDateString
        {
            get
            {
                return this.DateOut.ToString("d");
            }
        }

        /// <summary>
        /// Gets the date out time. This is a temporary solution because spreadsheet does not appear
        /// to support time values properly.
        /// </summary>
        public string DateOutTimeString
        {
            get
            {
                return this.DateOut.ToString("t");
            }
        }

        /// <summary>
        /// Gets the Date In for the Time Slip.
        /// </summary>
        public DateTime DateIn
        {
            get
            {
                CanReadProperty("DateIn", true);
                // There is no setter. Clock-in can only change through DateInString.
                return _dateIn.Date;
            }
        }

        /// <summary>
        /// Gets and sets the Date In for the Time Slip as a string.
        /// </summary>
        public string DateInString
        {
            get
            {
                CanReadProperty("DateInString", true);
                return _dateIn.Text;
            }
            set
            {
                CanWriteProperty("DateInString", true);
                // SmartDate's Equals compares with the string's text form. Null becomes empty,
                // which clears the date.
                if (value == null) value = string.Empty;
                if (!_dateIn.Equals(value))
                {
                    // Assigning Text parses the string. Text that can't be parsed as a date throws
                    // here.
                    _dateIn.Text = value;
                    ValidationRules.CheckRules("DateOutString");
                    PropertyHasChanged("DateInString");
                }
            }
        }

        /// <summary>
        /// Gets the Date Out for the Time Slip.
        /// </summary>
        public DateTime DateOut
        {
            get
            {
                CanReadProperty("DateOut", true);
                return _dateOut.Date;
            }
        }

        /// <summary>
        /// Gets and sets the Date Out for the Time Slip as a string.
        /// </summary>
        public string DateOutString
        {
            get
            {
                CanReadProperty("DateOutString", true);
                return _dateOut.Text;
            }
            set
            {
                CanWriteProperty("DateOutString", true);
                if (value == null) value = string.Empty;
                if (!_dateOut.Equals(value))
                {
                    _dateOut.Text = value;
                    ValidationRules.CheckRules("DateInString");
                    PropertyHasChanged("DateOutString");
                }
            }
        }       

        /// <summary>
        /// Gets and sets the Total Hours for the Time Slip as a decimal.
        /// </summary>
        public decimal TotalHours
        {
            get
            {
                CanReadProperty("TotalHours", true);
                return _totalHours;
            }
            set
            {
                CanWriteProperty("TotalHours", true);
                if (!_totalHours.Equals(value))
                {
                    _totalHours = value;

                    PropertyHasChanged("TotalHours");
                }
            }
        }

        /// <summary>
        /// Gets and sets the Notes for the Time Slip.
        /// </summary>
        public string Notes
        {
            get
            {
                CanReadProperty("Notes", true);
                return _notes;
            }
            set
            {
                CanWriteProperty("Notes", true);
                if (value == null) value = string.Empty;
                if (!_notes.Equals(value))
                {
                    _notes = value;
                    PropertyHasChanged("Notes");
                }
            }
        }

        /// <summary>
        /// Gets and sets whether the Repair Order the Time Slip was created under is settled.
        /// </summary>
        public bool ROSettled
        {
            get
            {
                CanReadProperty("ROSettled", true);
                return _rOSettled;
            }
            set
            {
                CanWriteProperty("ROSettled", true);
                if (!_rOSettled.Equals(value))
                {
                    _rOSettled = value;

                    PropertyHasChanged("ROSettled");
                }
            }
        }

        /// <summary>
        /// Gets and sets the PayrollPaymentID of the <code>PayrollPayment</code> object that was
        /// created as a result of the <code>LocationPayroll</code> object that this object is
        /// a part of.
        /// </summary>
        public int PayrollPaymentID
        {
            get { return _payrollPaymentID; }
            // This setter has no authorization check, unlike the other properties, but it still
            // marks the object dirty.
            set
            {
                if (!_payrollPaymentID.Equals(value))
                {
                    _payrollPaymentID = value;
                    PropertyHasChanged("PayrollPaymentID");
                }
            }
        }

        /// <summary>
        /// Gets and sets whether the Time Slip is a void.
        /// </summary>
        public bool IsVoid
        {
            get
            {
                CanReadProperty("IsVoid", true);
                return _isVoid;
            }
            set
            {
                CanWriteProperty("IsVoid", true);
                if (!_isVoid.Equals(value))
                {
                    _isVoid = value;

                    PropertyHasChanged("IsVoid");
                }
            }
        }

        /// <summary>
        /// Gets and sets the username of the user who last modified the Time Slip.
        /// </summary>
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
        /// Gets the date that the Time Slip was last modified.
        /// </summary>
        public DateTime LastModifiedDate
        {
            get
            {
                CanReadProperty("LastModifiedDate", true);
                return _lastModifiedDate.Date;
            }
        }

        /// <summary>
        /// Gets and sets the date (as a string) that the Time Slip was last modified. Now that
        /// this is a string, you may put in any date value you want, and the get method will
        /// return that date in smart date format.
        /// </summary>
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
                // A string is needed because the StringRequired rule on LastModifiedDateString
                // runs against this text.
                if (!_lastModifiedDate.Equals(value))
                {
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }

        /// <summary>
        /// Gets and sets the GUID that is serves as a link to other rows in other tables (e.g. TransactionExtended, TimeExtended, etc.).
        /// </summary>
        public Guid LinkID
        {
            get
            {
                CanReadProperty("LinkID", true);
                return _linkID;
            }
            set
            {
                CanWriteProperty("LinkID", true);
                if (!_linkID.Equals(value))
                {
                    _linkID = value;
                    PropertyHasChanged("LinkID");
                }
            }
        }

        /// <summary>
        /// Returns the ID value of the Time Slip.
        /// </summary>
        protected override object GetIdValue()
        {
            // New slips all return 0 until they are inserted, so they compare equal to each other
            // by ID.
            return _id;
        }

        #endregion

        #region Validation Rules

        /// <summary>
        /// Add custom validation rules.
        /// </summary>
        private void AddCustomRules()
        {
            // Make sure that an RO and OpCode are assigned if the Technician Task chosen is Repair Order.
            ValidationRules.AddRule<ServiceTimeSlip>(ValidateTask<ServiceTimeSlip>, "TaskID");
            // The same rule is bound to all three properties, so each shows the message when the
            // combination is invalid.
            ValidationRules.AddRule<ServiceTimeSlip>(ValidateTask<ServiceTimeSlip>, "RepairOrderDocumentID");
            ValidationRules.AddRule<ServiceTimeSlip>(ValidateTask<ServiceTimeSlip>, "OpCodeID");
            // Make sure the clock-out is not earlier than the clock-in.
            ValidationRules.AddRule<ServiceTimeSlip>(ValidateDateOut, "DateInString");
            ValidationRules.AddRule<ServiceTimeSlip>(ValidateDateOut, "DateOutString");
        }

        /// <summary>
        /// Checks whether an RO and an OpCode is assigned for the Repair Order Technician Task.
        /// </summary>
        private static bool ValidateTask<T>(T target, RuleArgs e) where T : ServiceTimeSlip
        {
            // The repair order is checked before the op code, so a slip missing both shows only
            // the repair order message.
            if (target._taskID == Convert.ToInt32(TELLATIALookups.ServiceTechnicianTasks.RepairOrder) & target._repairOrderDocumentID == 0)
            {
                e.Description = "You must select an Open Repair Order for this Repair Order task.";
                return false;
            }
            else
            {
                if (target._taskID == Convert.ToInt32(TELLATIALookups.ServiceTechnicianTasks.RepairOrder) & target._opCodeID == 0)
                {
                    e.Description = "You must select an Op Code for this Repair Order task.";
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Checks whether an employee is assigned against the time slip.
        /// </summary>
        private static bool ValidateEmployee<T>(T target, RuleArgs e) where T : ServiceTimeSlip
        {
            // Nothing adds this rule in AddBusinessRules, so it never runs.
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
        /// Checks whether a date out is earlier than a date in.
        /// </summary>
        private static bool ValidateDateOut(ServiceTimeSlip target, RuleArgs e)
        {
            // Casting null to SmartDate gives an empty SmartDate. An empty clock-in with a
            // clock-out set is rejected.
            if (target._dateIn == (SmartDate)(DateTime?)null)
            {
                if (target._dateOut != (SmartDate)(DateTime?)null)
                {
                    e.Description = "You cannot have a Clock Out Date/Time before a Clock In Date/Time is entered.";
                    return false;
                }
            }

            // Empty dates count as the minimum date. A blank clock-out is below any clock-in, and
            // the inner check lets it pass.
            if (target._dateOut < target._dateIn)
            {
                if (target._dateOut != (SmartDate)(DateTime?)null)
                {
                    e.Description = "You cannot have a Clock Out Date/Time earlier than the Clock In Date/Time or a Clock Out Date/Time that is blank.";
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Add all common rules that apply to this object.
        /// </summary>
        private void AddCommonRules()
        {
            // Make sure notes are not too long.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Notes", 5000));
            // Make sure last modified by is supplied.
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
            // Make sure last modified is not too long.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
            // Make sure last modified date in string format is supplied.
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
        }

        /// <summary>
        /// Override this method to allow for adding business rules.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // The common rules are added first, so their broken-rule messages come before the task
            // messages.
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
            //No rules right now.
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Factory method. Loads a new <see cref="ServiceTimeSlip" /> object.
        /// </summary>
        internal static ServiceTimeSlip NewServiceTimeSlip()
        {
            ServiceTimeSlip ts = new ServiceTimeSlip();
            return ts;
        }
        /// <summary>
        /// Factory method. Loads an <see cref="ServiceTimeSlip" /> object from the given data reader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        internal static ServiceTimeSlip GetServiceTimeSlip(SafeDataReader dr)
        {
            ServiceTimeSlip ts = new ServiceTimeSlip(dr);
            return ts;
        }

        private ServiceTimeSlip()
        {
            // Rules are checked at once, so a new slip starts out invalid for its Repair Order
            // task, for LastModifiedBy, and for any other required field left empty.
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        private ServiceTimeSlip(SafeDataReader dr)
        {
            // When loading from the database, the slip is marked as a child before Fetch runs, and
            // Fetch then marks it old and checks its rules.
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Loads a <see cref="ServiceTimeSlip" /> object from the data reader.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);

            // MarkOld clears IsNew and IsDirty, so the loaded values aren't saved back unless they
            // are edited.
            MarkOld();
            ValidationRules.CheckRules();

            FetchChildren(dr);
        }

        /// <summary>
        /// Fetches all properties from the data reader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchObject(SafeDataReader dr)
        {
            _id = dr.GetInt32("ID");
            _locationID = dr.GetInt32("LocationID");
            _employeeID = dr.GetInt32("EmployeeID");
            _taskID = dr.GetInt32("TaskID");
            _repairOrderDocumentID = dr.GetInt32("RepairOrderDocumentID");
            _repairOrderDocumentNumber = dr.GetInt32("RepairOrderDocumentNumber");
            _serviceIssueID = dr.GetInt32("ServiceIssueID");
            _opCodeID = dr.GetInt32("OpCodeID");
            _dateIn = dr.GetSmartDate("DateIn", _dateIn.EmptyIsMin);
            _dateOut = dr.GetSmartDate("DateOut", _dateOut.EmptyIsMin);
            _totalHours = dr.GetDecimal("TotalHours");
            _notes = dr.GetString("Notes");
            _rOSettled = dr.GetBoolean("ROSettled");
            _payrollPaymentID = dr.GetInt32("PayrollPaymentID");
            _isVoid = dr.GetBoolean("IsVoid");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            // A DBNull checkstamp makes this cast throw, so the procedure has to return a row
            // version.
            _checkStamp = (byte[])dr["CheckStamp"];
            _linkID = dr.GetGuid("LinkID");
            _needsProcessing = dr.GetBoolean("NeedsProcessing");
            _needsProcessingCheckstamp = dr.GetDateTime("NeedsProcessingCheckstamp");

       
            // Only some queries return ComplaintNumber. When the column is absent the exception is
            // swallowed and the value stays 0.
            try {
              _complaintNumber = dr.GetInt32("ComplaintNumber");
            } catch { }
            // Grab lookup values.
            _locationName = dr.GetString("LocationName");
            _employeeName = dr.GetString("EmployeeName");
            _taskName = dr.GetString("TaskName");
            _serviceIssue = dr.GetString("ServiceIssue");
            _opCode = dr.GetString("OpCode");
            _opCodeDescription = dr.GetString("OpCodeDescription");
            _opCodeShort = dr.GetString("OpCodeShort");

            // These copies are only set here, so they always hold the values as loaded and not any
            // later edits.
            _originalRepairOrderDocumentId = _repairOrderDocumentID;
            _originalComplaintId = _serviceIssueID;
            _originalEmployeeId = _employeeID;
            _originalOpcodeId = _opCodeID;
        }

        /// <summary>
        /// Fetches all child objects.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchChildren(SafeDataReader dr)
        {
            // Nothing to do here, since this object doesn't have any child objects.
        }
        #endregion

        #region Insert

        /// <summary>
        /// Insert a new <see cref="ServiceTimeSlip" /> object in the database.
        /// </summary>
        ///<param name="tr">The SqlTransaction to use.</param>
        internal void Insert(SqlTransaction tr, IMasterDocument parent)
        {
            // A new slip that was never edited isn't inserted.
            if (!IsDirty)
                return;

            // MarkOld is called only after the procedure succeeds. If it throws, the slip stays
            // new and dirty, so it can be saved again after a rollback.
            ExecuteInsert(tr, parent);

            // set ServiceTimeSlip object as old
            MarkOld();

            // update child objects
            UpdateChildren(tr);
        }

        /// <summary>
        /// Inserts this <see cref="ServiceTimeSlip" /> object in a called procedure.
        /// </summary>
        /// <param name="tr">The SqlTransaction to use.</param>
        private void ExecuteInsert(SqlTransaction tr, IMasterDocument parent)
        {
            // The command runs on the transaction's own connection and is enlisted in it, so it
            // commits or rolls back with the rest of the parent's save.
            using (var cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddTimeSlip";

                AddInsertParameters(cm, parent);

                // Reading the output values only after execution is needed. Before it, the
                // parameters still hold the input values.
                cm.ExecuteNonQuery();
                
                // Update ID with value from database.
                _id = (int)cm.Parameters["@NewID"].Value;
                // Update CheckStamp with value from database.
                _checkStamp = (byte[])cm.Parameters["@NewCheckStamp"].Value;
            }
        }

        /// <summary>
        /// Adds all parameters to the parameter collection on the supplied SqlCommand object for an insert command.
        /// </summary>
        private void AddInsertParameters(SqlCommand cm, IMasterDocument parent)
        {
            // Not entering an ID value as this user has not selected one and the database will figure this out.
            cm.Parameters.AddWithValue("@LocationID", _locationID);
            cm.Parameters.AddWithValue("@EmployeeID", _employeeID);
            cm.Parameters.AddWithValue("@TaskID", _taskID);
            // The repair order always comes from the parent document, which overwrites any value
            // set on the slip. A parent DocumentID of 0 is stored as NULL.
            _repairOrderDocumentID = parent.DocumentID;
            if (_repairOrderDocumentID != 0)
            {
                cm.Parameters.AddWithValue("@RepairOrderDocumentID", _repairOrderDocumentID);
            }
            else
            {
                cm.Parameters.AddWithValue("@RepairOrderDocumentID", DBNull.Value);
            }
            // Zero IDs, zero hours, empty notes and a false ROSettled are all sent as NULL, so the
            // database stores NULL and not the zero value.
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
            cm.Parameters.AddWithValue("@DateIn", _dateIn.DBValue);
            cm.Parameters.AddWithValue("@DateOut", _dateOut.DBValue);
            if (_totalHours != 0)
            {
                cm.Parameters.AddWithValue("@TotalHours", _totalHours);
            }
            else
            {
                cm.Parameters.AddWithValue("@TotalHours", DBNull.Value);
            }
            if (_notes.Length > 0)
            {
                cm.Parameters.AddWithValue("@Notes", _notes);
            }
            else
            {
                cm.Parameters.AddWithValue("@Notes", DBNull.Value);
            }
            if (_rOSettled != false)
            {
                cm.Parameters.AddWithValue("@ROSettled", _rOSettled);
            }
            else
            {
                cm.Parameters.AddWithValue("@ROSettled", DBNull.Value);
            }
            cm.Parameters.AddWithValue("@PayrollPaymentID", _payrollPaymentID);
            cm.Parameters.AddWithValue("@IsVoid", _isVoid);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            // The value passed is whatever the slip held before the insert, and on a new slip that
            // is null.
            cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
            cm.Parameters["@NewCheckStamp"].SqlDbType = System.Data.SqlDbType.Timestamp;
            cm.Parameters["@NewCheckStamp"].Direction = ParameterDirection.Output;
            if (_linkID != System.Guid.Empty)
            {
                cm.Parameters.AddWithValue("@LinkID", _linkID);
            }
            else
            {
                cm.Parameters.AddWithValue("@LinkID", DBNull.Value);
            }
            // This is an output parameter.
            cm.Parameters.AddWithValue("@NewID", _id);
            cm.Parameters["@NewID"].Direction = ParameterDirection.Output;
        }

        #endregion

        #region Update

        public void UpdateServiceDocument()
        {

        }

        /// <summary>
        /// Update an existing <see cref="ServiceTimeSlip" /> object in the database
        /// </summary>
        ///<param name="tr">The SqlTransaction to use.</param>
        internal void Update(SqlTransaction tr, IMasterDocument parent)
        {
            // The IsDirty check after this return is always true here, so ExecuteUpdate and
            // MarkOld always run.
            if (!IsDirty)
                return;

            // if we're not dirty then don't update the database
            if (IsDirty)
            {
                // update existing object
                ExecuteUpdate(tr, parent);

                // reset the MarkedOld property
                MarkOld();
            }

            // update child objects
            UpdateChildren(tr);
        }

        /// <summary>
        /// Updates this <see cref="ServiceTimeSlip" /> object in a called procedure.
        /// </summary>
        /// <param name="tr">The SqlTransaction to use.</param>
        private void ExecuteUpdate(SqlTransaction tr, IMasterDocument parent)
        {
            using (var cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateServiceTimeSlip";

                AddUpdateParameters(cm, parent);

                cm.ExecuteNonQuery();

                // Refresh CheckStamp with value from the database.
                _checkStamp = (byte[])cm.Parameters["@NewCheckStamp"].Value;
            }
        }

        /// <summary>
        /// Adds all parameters to the parameter collection on the supplied SqlCommand object for an update command.
        /// </summary>
        /// <param name="cm">The SqlCommand to add the parameters to.</param>
        private void AddUpdateParameters(SqlCommand cm, IMasterDocument parent)
        {
            // The update procedure isn't sent LocationID, EmployeeID, the clock times, TotalHours,
            // PayrollPaymentID or IsVoid, so edits to those fields aren't saved by an update.
            cm.Parameters.AddWithValue("@ID", _id);
            cm.Parameters.AddWithValue("@TaskID", _taskID);
            // Unlike insert, update keeps the slip's own repair order ID and doesn't take it from
            // the parent.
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
            if (_notes.Length > 0)
            {
                cm.Parameters.AddWithValue("@Notes", _notes);
            }
            else
            {
                cm.Parameters.AddWithValue("@Notes", DBNull.Value);
            }
            if (_rOSettled != false)
            {
                cm.Parameters.AddWithValue("@ROSettled", _rOSettled);
            }
            else
            {
                cm.Parameters.AddWithValue("@ROSettled", DBNull.Value);
            }
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            // The checkstamp as loaded is sent so the procedure can compare it with the row's
            // current version.
            cm.Parameters.AddWithValue("@CheckStamp", _checkStamp);
            if (_linkID != System.Guid.Empty)
            {
                cm.Parameters.AddWithValue("@LinkID", _linkID);
            }
            else
            {
                cm.Parameters.AddWithValue("@LinkID", DBNull.Value);
            }
            // This is an output parameter.
            cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
            // Timestamp is SQL Server's 8-byte row version. The type is set explicitly because the
            // value this output is seeded with can be null.
            cm.Parameters["@NewCheckStamp"].SqlDbType = System.Data.SqlDbType.Timestamp;
            cm.Parameters["@NewCheckStamp"].Direction = ParameterDirection.Output;
        }

        /// <summary>
        /// Updates all child objects.
        /// </summary>
        /// <param name="tr">The SqlTransaction to use.</param>
        private void UpdateChildren(SqlTransaction tr)
        {
            // Nothing to do since this object has no child object.
        }

        #endregion

        #region DeleteSelf

        /// <summary>
        /// Self deletes the <see cref="ServiceTimeSlip" /> object from database.
        /// </summary>
        ///<param name="tr">The SqlTransaction to use.</param>
        internal void DeleteSelf(SqlTransaction tr)
        {
            // if we're not dirty then don't update the database
            if (!IsDirty)
                return;
            // if we are new then we don't need to do anything 
            // because we're not in the database anyways
            if (IsNew)
                return;
            // do the actual delete operation
            ExecuteDelete(tr);

            // After the delete the slip is marked new, so saving it again would insert a new row.
            MarkNew();
        }

        /// <summary>
        /// Deletes this <see cref="ServiceTimeSlip" /> object in a called procedure.
        /// </summary>
        /// <param name="tr">The SqlTransaction to use.</param>
        private void ExecuteDelete(SqlTransaction tr)
        {
            using (var cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteTimeSlip";
                // Only the ID is sent and no checkstamp, so the delete doesn't check for
                // concurrent edits.
                cm.Parameters.AddWithValue("@ID", _id);

                cm.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
