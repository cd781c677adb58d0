using System;
using Csla;
using Csla.Core;
using Csla.Data;
using Csla.Validation;
using System.Security.Principal;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Text;
using Microsoft.VisualBasic;
namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// This is a generated base class of <see cref="ServiceComplaintCode"/> business object.
    /// This class is an item of <see cref="ServiceComplaintCodeList"/> collection.
    /// </summary>
    /// <remarks>
    /// This class contains three child collections:<list>
    /// <item>
    /// <see cref="MyOpCodes"/> of type <see cref="ServiceComplaintOpCodes"/>
    /// </item>
    /// <item>
    /// <see cref="MyPartNumbers"/> of type <see cref="ServiceComplaintPartNumbers"/>
    /// </item>
    /// <item>
    /// <see cref="MyMiscCharges"/> of type <see cref="ServiceComplaintMiscCharges"/>
    /// </item>
    /// </list>
    /// </remarks>
    [Serializable()]
    public class ServiceComplaintCode : BusinessBase<ServiceComplaintCode>
    {
        #region Static Fields
 
        /// <summary>
        /// Shared by every instance. Each new object takes the next lower value, so unsaved objects
        /// get temporary ids -1, -2, -3 and so on that can never equal a positive database id.
        /// </summary>
        static int _lastId;
        #endregion
        #region Business Properties

        /// <summary>
        /// Negative while the object is new, then replaced by the id the insert procedure returns.
        /// GetIdValue returns it, so it is the object's identity for equality.
        /// </summary>
        private int _databaseId;

        private int _createdbylocationId;
        /// <summary>
        /// Gets the Database Id.
        /// </summary>
        /// <value>The Database Id.</value>
        [System.ComponentModel.DataObjectField(true, true)]
        public int DatabaseId
        {
            get { return _databaseId; }
        }

        /// <summary>
        /// Gets or sets the Createdbylocation Id.
        /// </summary>
        /// <value>The Createdbylocation Id.</value>
        public int CreatedbylocationId
        {
            get { return _createdbylocationId; }
            set
            {
                if (!_createdbylocationId.Equals(value))
                {
                    _createdbylocationId = value;
                    PropertyHasChanged("CreatedbylocationId");
                }
            }
        }
        private string _createdbylocationDesc = string.Empty;
        /// <summary>
        /// Gets or sets the Createdbylocation Desc.
        /// </summary>
        /// <value>The Createdbylocation Desc.</value>
        public string CreatedbylocationDesc
        {
            get { return _createdbylocationDesc; }
            set
            {
              
                if (value == null) value = string.Empty;
                // Unlike Code, this value is not trimmed, so surrounding spaces are kept and are
                // checked by the 255-character rule.
                if (!_createdbylocationDesc.Equals(value))
                {
                    _createdbylocationDesc = value;
                    PropertyHasChanged("CreatedbylocationDesc");
                }
            }
        }

       


        private string _code = string.Empty;
        /// <summary>
        /// Gets or sets the Code.
        /// </summary>
        /// <value>The Code.</value>
        public string Code
        {
            get { return _code; }
            set
            {
              
                if (value == null) value = string.Empty;
                // Trimmed before comparing, so "  A1 " and "A1" count as equal and produce no
                // change notice. The same holds for the other trimmed string properties.
                value = value.Trim();
                if (!_code.Equals(value))
                {
                    _code = value;
                    PropertyHasChanged("Code");
                }
            }
        }

        private string _shortName = string.Empty;
        /// <summary>
        /// Gets or sets the Short Name.
        /// </summary>
        /// <value>The Short Name.</value>
        public string ShortName
        {
            get { return _shortName; }
            set
            {
              
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_shortName.Equals(value))
                {
                    _shortName = value;
                    PropertyHasChanged("ShortName");
                }
            }
        }

        private string _description = string.Empty;
        /// <summary>
        /// Gets or sets the Description.
        /// </summary>
        /// <value>The Description.</value>
        public string Description
        {
            get { return _description; }
            set
            {
              
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_description.Equals(value))
                {
                    _description = value;
                    PropertyHasChanged("Description");
                }
            }
        }

        private string _fix = string.Empty;
        /// <summary>
        /// Gets or sets the Fix.
        /// </summary>
        /// <value>The Fix.</value>
        public string Fix
        {
            get { return _fix; }
            set
            {
              
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_fix.Equals(value))
                {
                    _fix = value;
                    PropertyHasChanged("Fix");
                }
            }
        }



        private bool _inactive;
        /// <summary>
        /// Gets or sets the Inactive.
        /// </summary>
        /// <value><c>true</c> if Inactive; otherwise, <c>false</c>.</value>
        public bool Inactive
        {
            get { return _inactive; }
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
        /// Set to the current user when the object is built. ExecuteUpdate overwrites it with the
        /// user of the moment, so a value set through the property is only written by an insert.
        /// </summary>
        private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
        /// <summary>
        /// Gets or sets the Last Modified By.
        /// </summary>
        /// <value>The Last Modified By.</value>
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

        /// <summary>
        /// Starts as today's date. ExecuteUpdate resets it to today, so a value set through
        /// LastModifiedDateString lasts only until the next update.
        /// </summary>
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);
        /// <summary>
        /// Gets the Last Modified Date.
        /// </summary>
        /// <value>The Last Modified Date.</value>
        public DateTime LastModifiedDate
        {
            get { return _lastModifiedDate.Date; }
        }
 
        /// <summary>
        /// Gets or sets the Last Modified Date string used for databinding.
        /// </summary>
        /// <value>The Last Modified Date.</value>
        public string LastModifiedDateString
        {
            get { return _lastModifiedDate.Text; }
            set
            {
                if (value == null) value = string.Empty;
                // This compares the SmartDate with a string, so the check may not match on equal
                // text and the property can be marked changed anyway.
                if (!_lastModifiedDate.Equals(value))
                {
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }

        /// <summary>
        /// Filter predicate for bound lists. Keeps active codes, plus the one inactive code whose
        /// DatabaseId equals filtervalue, so a record that still points at a retired code can show
        /// it. filtervalue must be a boxed int or the cast throws.
        /// </summary>
        public static bool FilterInactive(object item, object filtervalue)
        {
            return !((ServiceComplaintCode)item).Inactive || 
                ((ServiceComplaintCode)item).DatabaseId == (int)filtervalue;
        }



        private string _IssueCode1 = string.Empty;
        /// <summary>
        /// Gets or sets the Issue Code1.
        /// </summary>
        /// <value>The Issue Code1.</value>
        public string IssueCode1
        {
            get { return _IssueCode1; }
            set
            {

                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_IssueCode1.Equals(value))
                {
                    _IssueCode1 = value;
                    PropertyHasChanged("IssueCode1");
                }
            }
        }

        private string _IssueDescription1 = string.Empty;
        /// <summary>
        /// Gets or sets the Issue Description1.
        /// </summary>
        /// <value>The Issue Description1.</value>
        public string IssueDescription1
        {
            get { return _IssueDescription1; }
            set
            {

                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_IssueDescription1.Equals(value))
                {
                    _IssueDescription1 = value;
                    PropertyHasChanged("IssueDescription1");
                }
            }
        }

        private string _IssueCode2 = string.Empty;
        /// <summary>
        /// Gets or sets the Issue Code2.
        /// </summary>
        /// <value>The Issue Code2.</value>
        public string IssueCode2
        {
            get { return _IssueCode2; }
            set
            {

                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_IssueCode2.Equals(value))
                {
                    _IssueCode2 = value;
                    PropertyHasChanged("IssueCode2");
                }
            }
        }

        private string _IssueDescription2 = string.Empty;
        /// <summary>
        /// Gets or sets the Issue Description2.
        /// </summary>
        /// <value>The Issue Description2.</value>
        public string IssueDescription2
        {
            get { return _IssueDescription2; }
            set
            {

                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_IssueDescription2.Equals(value))
                {
                    _IssueDescription2 = value;
                    PropertyHasChanged("IssueDescription2");
                }
            }
        }

        private string _IssueCode3 = string.Empty;
        /// <summary>
        /// Gets or sets the Issue Code3.
        /// </summary>
        /// <value>The Issue Code3.</value>
        public string IssueCode3
        {
            get { return _IssueCode3; }
            set
            {

                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_IssueCode3.Equals(value))
                {
                    _IssueCode3 = value;
                    PropertyHasChanged("IssueCode3");
                }
            }
        }

        private string _IssueDescription3 = string.Empty;
        /// <summary>
        /// Gets or sets the Issue Description3.
        /// </summary>
        /// <value>The Issue Description3.</value>
        public string IssueDescription3
        {
            get { return _IssueDescription3; }
            set
            {

                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_IssueDescription3.Equals(value))
                {
                    _IssueDescription3 = value;
                    PropertyHasChanged("IssueDescription3");
                }
            }
        }

        private string _IssueCode4 = string.Empty;
        /// <summary>
        /// Gets or sets the Issue Code4.
        /// </summary>
        /// <value>The Issue Code4.</value>
        public string IssueCode4
        {
            get { return _IssueCode4; }
            set
            {

                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_IssueCode4.Equals(value))
                {
                    _IssueCode4 = value;
                    PropertyHasChanged("IssueCode4");
                }
            }
        }

        private string _IssueDescription4 = string.Empty;
        /// <summary>
        /// Gets or sets the Issue Description4.
        /// </summary>
        /// <value>The Issue Description4.</value>
        public string IssueDescription4
        {
            get { return _IssueDescription4; }
            set
            {

                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_IssueDescription4.Equals(value))
                {
                    _IssueDescription4 = value;
                    PropertyHasChanged("IssueDescription4");
                }
            }
        }
/*SC# Fields*/

        private int _MakeID;
        /// <summary>
        /// Gets or sets the Make Id.
        /// </summary>
        /// <value>The Make Id.</value>
        public int MakeID
        {
            get { return _MakeID; }
            set
            {
                if (!_MakeID.Equals(value))
                {
                    _MakeID = value;
                    PropertyHasChanged("MakeID");
                }
            }
        }

        private int _ModelID;
        /// <summary>
        /// Gets or sets the Model Id.
        /// </summary>
        /// <value>The Model Id.</value>
        public int ModelID
        {
            get { return _ModelID; }
            set
            {
                if (!_ModelID.Equals(value))
                {
                    _ModelID = value;
                    PropertyHasChanged("ModelID");
                }
            }
        }

        private string _Year = string.Empty;
        /// <summary>
        /// Gets or sets the Year.
        /// </summary>
        /// <value>The Year.</value>
        public string Year
        {
            get { return _Year; }
            set
            {

                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_Year.Equals(value))
                {
                    _Year = value;
                    PropertyHasChanged("Year");
                }
            }
        }

        private bool _IsPreventiveMaint;
        /// <summary>
        /// Gets or sets the Is Preventive Maint.
        /// </summary>
        /// <value><c>true</c> if Is Preventive Maint; otherwise, <c>false</c>.</value>
        public bool IsPreventiveMaint
        {
            get { return _IsPreventiveMaint; }
            set
            {
                if (!_IsPreventiveMaint.Equals(value))
                {
                    _IsPreventiveMaint = value;
                    PropertyHasChanged("IsPreventiveMaint");
                }
            }
        }

        private string _Frequency = string.Empty;
        /// <summary>
        /// Gets or sets the Frequency.
        /// </summary>
        /// <value>The Frequency.</value>
        public string Frequency
        {
            get { return _Frequency; }
            set
            {

                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_Frequency.Equals(value))
                {
                    _Frequency = value;
                    PropertyHasChanged("Frequency");
                }
            }
        }

        private string _MeasureBy = string.Empty;
        /// <summary>
        /// Gets or sets the Measure By.
        /// </summary>
        /// <value>The Measure By.</value>
        public string MeasureBy
        {
            get { return _MeasureBy; }
            set
            {

                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_MeasureBy.Equals(value))
                {
                    _MeasureBy = value;
                    PropertyHasChanged("MeasureBy");
                }
            }
        }

        private int _MilesHours;
        /// <summary>
        /// Gets or sets the Miles Hours.
        /// </summary>
        /// <value>The Miles Hours.</value>
        public int MilesHours
        {
            get { return _MilesHours; }
            set
            {
                if (!_MilesHours.Equals(value))
                {
                    _MilesHours = value;
                    PropertyHasChanged("MilesHours");
                }
            }
        }

        private int _Months;
        /// <summary>
        /// Gets or sets the Months.
        /// </summary>
        /// <value>The Months.</value>
        public int Months
        {
            get { return _Months; }
            set
            {
                if (!_Months.Equals(value))
                {
                    _Months = value;
                    PropertyHasChanged("Months");
                }
            }
        }

        private string _Make = string.Empty;
        /// <summary>
        /// Gets  Make desc.
        /// </summary>
        /// <value>The Make description.</value>
        public string Make
        {
            get { return _Make; }
        }

        private string _Model = string.Empty;
        /// <summary>
        /// Gets  Model desc.
        /// </summary>
        /// <value>The Model description.</value>
        public string Model
        {
            get { return _Model; }
        }

        /// <summary>
        /// Read only from the fetch query. It is not recomputed when op codes are added or removed,
        /// so it can be stale until the next fetch.
        /// </summary>
        private bool _HasOpCodes;
        /// <summary>
        /// Gets a value indicating whether this code has op codes.
        /// </summary>
        /// <value><c>true</c> if Has OpCode; otherwise, <c>false</c>.</value>
        public bool HasOpCodes
        {
            get { return _HasOpCodes; }
        }
        private bool _HasInventoryItems;
        /// <summary>
        /// Gets a value indicating whether this code has inventory items.
        /// </summary>
        /// <value><c>true</c> if has part numbers; otherwise, <c>false</c>.</value>
        public bool HasInventoryItems
        {
            get { return _HasInventoryItems; }
        }


        private ServiceComplaintOpCodes _myOpCodes = ServiceComplaintOpCodes.NewServiceComplaintOpCodes();
        /// <summary>
        /// Gets the Service Complaint Code's Child Item.
        /// </summary>
        /// <value>The My Op Codes.</value>
        public ServiceComplaintOpCodes MyOpCodes
        {
            get { return _myOpCodes; }
        }

        private ServiceComplaintPartNumbers _myPartNumbers = ServiceComplaintPartNumbers.NewServiceComplaintPartNumbers();
        /// <summary>
        /// Gets the Service Complaint Code's Child Item.
        /// </summary>
        /// <value>The My Part Numbers.</value>
        public ServiceComplaintPartNumbers MyPartNumbers
        {
            get { return _myPartNumbers; }
        }

        private ServiceComplaintMiscCharges _myMiscCharges = ServiceComplaintMiscCharges.NewServiceComplaintMiscCharges();
        /// <summary>
        /// Gets the Service Complaint Code's Child Item.
        /// </summary>
        /// <value>The My Misc Charges.</value>
        public ServiceComplaintMiscCharges MyMiscCharges
        {
            get { return _myMiscCharges; }
        }


        /// <summary>
        /// Gets a value indicating whether this <see cref="ServiceComplaintCode"/> is valid.
        /// </summary>
        /// <value><c>true</c> if valid; otherwise, <c>false</c>.</value>
        public override bool IsValid
        {
            get
            {
                // Children count too. An invalid op code, part number or misc charge makes the
                // whole code invalid even when its own fields pass.
                return base.IsValid && _myOpCodes.IsValid && _myPartNumbers.IsValid && 
                    _myMiscCharges.IsValid;
            }
        }
        /// <summary>
        /// Gets a value indicating whether this <see cref="ServiceComplaintCode"/> is dirty.
        /// </summary>
        /// <value><c>true</c> if dirty; otherwise, <c>false</c>.</value>
        public override bool IsDirty
        {
            get
            {
                // Includes the children, so Update and Insert still run when only a child changed.
                // Update then tests base.IsDirty to skip the parent's own command.
                return base.IsDirty || _myOpCodes.IsDirty || _myPartNumbers.IsDirty || 
                    _myMiscCharges.IsDirty;
            }
        }
 
        /// <summary>
        /// Returns the value of the DatabaseId property
        /// </summary>
        /// <returns></returns>
        protected override object GetIdValue()
        {
            return _databaseId;
        }
        #endregion
        #region Validation Rules

        private void AddCustomRules() {  }
        private void AddCommonRules()
        {
            // Lengths here and below must stay within the column sizes the stored procedures
            // accept. Required strings fail when empty, and a null set through a property is
            // stored as empty.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CreatedbylocationDesc", 255));

            ValidationRules.AddRule(CommonRules.StringRequired, "Code");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Code", 255));

            ValidationRules.AddRule(CommonRules.StringRequired, "ShortName");

            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ShortName", 50));

            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Description", 8000));

            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Fix", 8000));


            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));

            // Fails when the date text is empty, so clearing LastModifiedDateString makes the
            // object invalid.
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
        }

        /// <summary>
        /// Allows the set up of custom rules to be run on this object.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }
        #endregion

        #region Factory Methods

        /// <summary>
        /// Factory method. Creates a new <see cref="ServiceComplaintCode"/> object.
        /// </summary>
        /// <returns>A reference to the created <see cref="ServiceComplaintCode"/> object.</returns>
        internal static ServiceComplaintCode NewServiceComplaintCode()
        {
            return new ServiceComplaintCode();
        }

        /// <summary>
        /// Factory method. Loads a <see cref="ServiceComplaintCode"/> object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader.</param>
        /// <returns>A reference to the fetched <see cref="ServiceComplaintCode"/> object.</returns>
        internal static ServiceComplaintCode GetServiceComplaintCode(SafeDataReader dr)
        {
            
            return new ServiceComplaintCode(dr);
        }
        #endregion
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceComplaintCode"/> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private ServiceComplaintCode()
        {
            /* Prevent direct creation */

            // show the framework that this is a child object
           
            ValidationRules.CheckRules();
            MarkAsChild();
            // Decrement is atomic, so objects built at the same time on several threads still get
            // distinct negative ids.
            _databaseId = System.Threading.Interlocked.Decrement(ref _lastId);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceComplaintCode"/> class.
        /// </summary>
        /// <remarks>Loads the object from the given SafeDataReader.</remarks>
        /// <param name="dr">The SafeDataReader.</param>
        private ServiceComplaintCode(SafeDataReader dr)
        {
            // show the framework that this is a child object
            
            MarkAsChild();
            Fetch(dr);
        }
 
        /// <summary>
        /// Loads an op code child item from the given DataReader.
        /// </summary>
        /// <param name="dr">The DataReader.</param>
        internal void LoadChild(SafeDataReader dr)
        {
            // The parent's fetch calls this once per op-code row, after placing the reader on that
            // row. This method does not advance the reader.
            _myOpCodes.AddOnFetch(dr);
        }
        /// <summary>
        ///  Loads a part number child item from the given DataReader.
        /// </summary>
        /// <param name="dr"></param>
        internal void LoadOtherChild(SafeDataReader dr)
        {
            _myPartNumbers.AddOnFetch(dr);
        }
        internal void LoadMiscChild(SafeDataReader dr)
        {
            _myMiscCharges.AddOnFetch(dr);
        }
         
        /// <summary>
        ///  Loads a <see cref="ServiceComplaintCode"/> object from the given DataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader.</param>
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);

            // mark old
            MarkOld();
             
            // check all object rules and property rules
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }
 
        /// <summary>
        ///  Loads a <see cref="ServiceComplaintCode"/> object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchObject(SafeDataReader dr)
        {
           
            _databaseId = dr.GetInt32("Database_ID");
            _createdbylocationId = dr.GetInt32("CreatedByLocation_ID");
            // Fields are assigned directly, without the setters, so loading raises no change
            // notices and leaves the object clean.
            _createdbylocationDesc = dr.GetString("CreatedByLocation_Desc");

            _code = dr.GetString("Code");
            _shortName = dr.GetString("ShortName");
            _description = dr.GetString("Description");
            _fix = dr.GetString("Fix");
            _inactive = dr.GetBoolean("Inactive");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);

            // The issue columns are optional in the result set. If one is missing, the empty catch
            // leaves it and every later column in this block at its default. A failure part way
            // through keeps the columns already read.
            try 
            {
                _IssueCode1 = dr.GetString("IssueCode1");
                _IssueDescription1 = dr.GetString("IssueDescription1");
                _IssueCode2 = dr.GetString("IssueCode2");
                _IssueDescription2 = dr.GetString("IssueDescription2");
                _IssueCode3 = dr.GetString("IssueCode3");
                _IssueDescription3 = dr.GetString("IssueDescription3");
                _IssueCode4 = dr.GetString("IssueCode4");
                _IssueDescription4 = dr.GetString("IssueDescription4");
 
            }
            catch { }
            // Same for the vehicle and maintenance columns. A missing MakeID, for example, also
            // leaves Model, HasOpCodes and the rest at their defaults.
            try 
            {
                _MakeID = dr.GetInt32("MakeID");
                _ModelID = dr.GetInt32("ModelID");
                _Year = dr.GetString("Year");
                _IsPreventiveMaint = dr.GetBoolean("IsPreventiveMaint");
                _Frequency = dr.GetString("Frequency");
                _MeasureBy = dr.GetString("MeasureBy");
                _MilesHours = dr.GetInt32("MilesHours");
                _Months = dr.GetInt32("Months");
                _Make = dr.GetString("Make");
                _Model = dr.GetString("Model");
                _HasOpCodes = dr.GetBoolean("HasOpCodes");
                _HasInventoryItems = dr.GetBoolean("HasInventoryItems");

            }
            catch { }
        }


        /// <summary>
        /// Loads child objects from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchChildren(SafeDataReader dr)
        {
        }

        #endregion
        #region DataPortal Methods

        /// <summary>
        /// Inserts a new <see cref="ServiceComplaintCode"/> object in the database.
        /// </summary>
        internal void Insert(SqlConnection cn)
        {
 
            // An unchanged new object is never inserted, and neither are its children.
            if (!IsDirty) return;
            ExecuteInsert(cn);
            // Marks the object old before the children are saved, so a child insert sees a saved
            // parent with a real DatabaseId.
            MarkOld();
            UpdateChildren(cn);
        }

        /// <summary>
        /// Inserts a new <see cref="ServiceComplaintCode"/> object in the database.
        /// </summary>
        private void ExecuteInsert(SqlConnection cn)
        {

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddServiceComplaintCode";
                AddInsertParameters(cm);
                cm.ExecuteNonQuery();
                // Replaces the temporary negative id with the database key. Children read it from
                // the parent in UpdateChildren, so this must happen first.
                _databaseId = (int)cm.Parameters["@NewDatabase_ID"].Value;

            }
        }
        /// <summary>
        /// Add SqlParameters for insert operation
        /// </summary>
        /// <param name="cm">SqlCommand object</param>
        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@CreatedByLocation_ID", _createdbylocationId);
            // An empty description text is sent as SQL NULL, not as an empty string. Description
            // and Fix follow the same rule.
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

            if (_fix.Length > 0)
                cm.Parameters.AddWithValue("@Fix", _fix);
            else
                cm.Parameters.AddWithValue("@Fix", DBNull.Value);

            cm.Parameters.AddWithValue("@Inactive", _inactive);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);

            // The issue and vehicle strings are sent as empty strings rather than NULL, unlike
            // Description and Fix.
            cm.Parameters.AddWithValue("@IssueCode1", _IssueCode1);
            cm.Parameters.AddWithValue("@IssueDescription1", _IssueDescription1);
            cm.Parameters.AddWithValue("@IssueCode2", _IssueCode2);
            cm.Parameters.AddWithValue("@IssueDescription2", _IssueDescription2);
            cm.Parameters.AddWithValue("@IssueCode3", _IssueCode3);
            cm.Parameters.AddWithValue("@IssueDescription3", _IssueDescription3);
            cm.Parameters.AddWithValue("@IssueCode4", _IssueCode4);
            cm.Parameters.AddWithValue("@IssueDescription4", _IssueDescription4);

            cm.Parameters.AddWithValue("@MakeID", _MakeID);
            cm.Parameters.AddWithValue("@ModelID", _ModelID);
            cm.Parameters.AddWithValue("@Year", _Year);
            cm.Parameters.AddWithValue("@IsPreventiveMaint", _IsPreventiveMaint);
            cm.Parameters.AddWithValue("@Frequency", _Frequency);
            cm.Parameters.AddWithValue("@MeasureBy", _MeasureBy);
            cm.Parameters.AddWithValue("@MilesHours", _MilesHours);
            cm.Parameters.AddWithValue("@Months", _Months);

            // The current temporary id only sets the parameter's type. The procedure writes the
            // new key back into it.
            cm.Parameters.AddWithValue("@NewDatabase_ID", _databaseId).Direction = ParameterDirection.Output;
        }

        /// <summary>
        /// Updates in the database all changes made to the <see cref="ServiceComplaintCode"/> object.
        /// </summary>
        internal void Update(SqlConnection cn)
        {
            if (!IsDirty) return;
            // The parent row is written only when its own fields changed. A change that affects
            // only children skips the update, and the modified-by and date stamps stay as they
            // were.
            if (base.IsDirty)
            {
                ExecuteUpdate(cn);
                MarkOld();
            }
            UpdateChildren(cn);
        }
        /// <summary>
        /// Updates in the database all changes made to the <see cref="ServiceComplaintCode"/> object.
        /// </summary>
        private void ExecuteUpdate(SqlConnection cn)
        {
            // Stamped just before the command runs, so the stored row records who saved it and
            // when, whatever was set through the properties.
            _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Today);
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateServiceComplaintCode";
                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
              
            }
        }
        /// <summary>
        /// Add SqlParameters for update operation
        /// </summary>
        /// <param name="cm">SqlCommand object</param>
        private void AddUpdateParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Database_ID", _databaseId);
            cm.Parameters.AddWithValue("@CreatedByLocation_ID",  _createdbylocationId);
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

            if (_fix.Length > 0)
                cm.Parameters.AddWithValue("@Fix", _fix);
            else
                cm.Parameters.AddWithValue("@Fix", DBNull.Value);

            cm.Parameters.AddWithValue("@Inactive", _inactive);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);

            cm.Parameters.AddWithValue("@IssueCode1", _IssueCode1);
            cm.Parameters.AddWithValue("@IssueDescription1", _IssueDescription1);
            cm.Parameters.AddWithValue("@IssueCode2", _IssueCode2);
            cm.Parameters.AddWithValue("@IssueDescription2", _IssueDescription2);
            cm.Parameters.AddWithValue("@IssueCode3", _IssueCode3);
            cm.Parameters.AddWithValue("@IssueDescription3", _IssueDescription3);
            cm.Parameters.AddWithValue("@IssueCode4", _IssueCode4);
            cm.Parameters.AddWithValue("@IssueDescription4", _IssueDescription4);


            cm.Parameters.AddWithValue("@MakeID", _MakeID);
            cm.Parameters.AddWithValue("@ModelID", _ModelID);
            cm.Parameters.AddWithValue("@Year", _Year);
            cm.Parameters.AddWithValue("@IsPreventiveMaint", _IsPreventiveMaint);
            cm.Parameters.AddWithValue("@Frequency", _Frequency);
            cm.Parameters.AddWithValue("@MeasureBy", _MeasureBy);
            cm.Parameters.AddWithValue("@MilesHours", _MilesHours);
            cm.Parameters.AddWithValue("@Months", _Months);

        }

        /// <summary>
        /// Updates all child objects in the database.
        /// </summary>
        private void UpdateChildren(SqlConnection cn)
        {
            // Order matters to any dependencies between the child tables. Every child list
            // receives this object so its rows can use the parent's DatabaseId.
            _myOpCodes.Update(cn, this);
            _myPartNumbers.Update(cn, this);
            _myMiscCharges.Update(cn, this);
        }

        /// <summary>
        /// Self deletes the <see cref="ServiceComplaintCode"/> object from database.
        /// </summary>
        internal void DeleteSelf(SqlConnection cn)
        {
            // if we're not dirty then don't update the database
            if (!IsDirty) return;
            // if we're new then don't update the database
            if (this.IsNew) return;
            ExecuteDelete(cn);
            // After the row is gone the object counts as new again, so saving it later would
            // insert it.
            MarkNew();
        }
        /// <summary>
        /// Self deletes the <see cref="ServiceComplaintCode"/> object from database.
        /// </summary>
        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;                  
                cm.CommandText = "DeleteServiceComplaintCode";
                cm.Parameters.AddWithValue("@Database_ID", _databaseId);
                cm.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
