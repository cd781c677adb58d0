/*
 * Holds one employee's W-2 statement, copied from a single data reader row, plus a child list of
 * extra box lines. The statement is built through an internal factory that copies every column of
 * the current row into fields, which are then exposed only through getters. One computed property
 * joins the filled box 14 lines into a single text block. Child items are not read along with the
 * statement: LoadChild adds one item per call from the reader's current row, while the item list
 * can also load itself by reading a reader to its end. The child list starts empty, so a statement
 * with no loaded children reports zero items.
 */
using System;
using System.ComponentModel;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// W2Employee (read-only statement object).
    /// </summary>
    /// <remarks>
    /// This class contains one or more child collections.
    /// The items of the collections are <see cref="W2EmployeeItem"/> objects.
    /// </remarks>
    [Serializable()]
    public class W2Employee : BusinessBase<W2Employee>
    {
        #region Fields

        /// <summary>
        /// Identity of the statement; exposed as Id and returned by GetIdValue.
        /// </summary>
        private int _statementID;
        private string _boxaEmployeessn = string.Empty;
        private string _boxbEmployerein = string.Empty;
        private string _boxcEmployername = string.Empty;
        /// <summary>
        /// Filled from the BoxC_Employer column and exposed as BoxBEmployer.
        /// </summary>
        private string _boxbEmployer = string.Empty;
        private string _boxcEmployeraddress1 = string.Empty;
        private string _boxcEmployeraddress2 = string.Empty;
        private string _boxcEmployercity = string.Empty;
        private string _boxcEmployerstate = string.Empty;
        private string _boxcEmployerzip = string.Empty;
        private string _boxcEmployerzipext = string.Empty;
        /// <summary>
        /// Read as an integer from BoxD_EmployeeID, a column name the child items also read.
        /// </summary>
        private int _boxdEmployeeid;
        private string _boxeEmployee = string.Empty;
        private string _boxeEmployeefirstname = string.Empty;
        private string _boxeEmployeemiddlename = string.Empty;
        private string _boxeEmployeelastname = string.Empty;
        private string _boxeEmployeesuffix = string.Empty;
        private string _boxfEmployeeaddress1 = string.Empty;
        private string _boxfEmployeeaddress2 = string.Empty;
        private string _boxfEmployeecity = string.Empty;
        private string _boxfEmployeestate = string.Empty;
        private string _boxfEmployeezip = string.Empty;
        private string _boxfEmployeezipext = string.Empty;
        /// <summary>
        /// Amounts are decimals read straight from the row; a null column comes back as zero
        /// through SafeDataReader.
        /// </summary>
        private decimal _box1Wages;
        private decimal _box2Fedinctaxwithheld;
        private decimal _box3Socialsecuritywages;
        private decimal _box4Sstaxwithheld;
        private decimal _box5Medicarewages;
        private decimal _box6Medicaretaxwithheld;
        private decimal _box7Socialsecuritytips;
        private decimal _box8Allocatedtips;
        private decimal _box10Dependentcarebenefits;
        private decimal _box11Nonqualfiedplans;
        /// <summary>
        /// Box 12 holds four fixed code and amount pairs, a to d, kept as separate fields rather
        /// than a collection.
        /// </summary>
        private string _box12a_code = string.Empty;
        private decimal _box12a_amount;
        private string _box12b_code = string.Empty;
        private decimal _box12b_amount;
        private string _box12c_code = string.Empty;
        private decimal _box12c_amount;
        private string _box12d_code = string.Empty;
        private decimal _box12d_amount;
        /// <summary>
        /// Box 13 check boxes; a null column reads as false.
        /// </summary>
        private bool _box13Statutoryemployee;
        private bool _box13Retirementplan;
        private bool _box133rdpartysickpay;
        /// <summary>
        /// Four fixed box 14 code and amount pairs. Box14AllLines treats a pair as present only
        /// when its code has text.
        /// </summary>
        private string _box14_line1_code = string.Empty;
        private decimal _box14_line1_amount;
        private string _box14_line2_code = string.Empty;
        private decimal _box14_line2_amount;
        private string _box14_line3_code = string.Empty;
        private decimal _box14_line3_amount;
        private string _box14_line4_code = string.Empty;
        private decimal _box14_line4_amount;
        /// <summary>
        /// Two state lines, each with its own state, state ID, wages and tax.
        /// </summary>
        private string _box15_line1_state = string.Empty;
        private string _box15_line1_stateid = string.Empty;
        private decimal _box16_line1_statewages;
        private decimal _box17_line1_statetax;
        private string _box15_line2_state = string.Empty;
        private string _box15_line2_stateid = string.Empty;
        private decimal _box16_line2_statewages;
        private decimal _box17_line2_statetax;
        /// <summary>
        /// Two local lines; the fields are grouped per line as wages, tax, then locality.
        /// </summary>
        private decimal _box18_line1_localwages;
        private decimal _box19_line1_localtax;
        private string _box20_line1_locality = string.Empty;
        private decimal _box18_line2_localwages;
        private decimal _box19_line2_localtax;
        private string _box20_line2_locality = string.Empty;
        /// <summary>
        /// Created empty with the statement, so W2EmployeeItems is not null even before any
        /// LoadChild call.
        /// </summary>
        private W2EmployeeItems _w2employeeitems = W2EmployeeItems.NewW2EmployeeItems();

        #endregion Fields

        #region Business Methods

        /// <summary>
        /// Marks Id as the key and identity column for data binding.
        /// </summary>
        [DataObjectField(true, true)]
        public int Id
        {
            get { return _statementID; }
        }

        public string BoxaEmployeessn
        {
            get { return _boxaEmployeessn; }
        }

        public string BoxbEmployerein
        {
            get { return _boxbEmployerein; }
        }

        /// <summary>
        /// Returns the field read from the BoxC_Employer column.
        /// </summary>
        public string BoxBEmployer
        {
            get { return _boxbEmployer; }
        }

        public string BoxcEmployername
        {
            get { return _boxcEmployername; }
        }

        public string BoxcEmployeraddress1
        {
            get { return _boxcEmployeraddress1; }
        }

        public string BoxcEmployeraddress2
        {
            get { return _boxcEmployeraddress2; }
        }

        public string BoxcEmployercity
        {
            get { return _boxcEmployercity; }
        }

        public string BoxcEmployerstate
        {
            get { return _boxcEmployerstate; }
        }

        public string BoxcEmployerzip
        {
            get { return _boxcEmployerzip; }
        }

        public string BoxcEmployerzipext
        {
            get { return _boxcEmployerzipext; }
        }

        public int BoxdEmployeeid
        {
            get { return _boxdEmployeeid; }
        }

        public string BoxEEmployee
        {
            get { return _boxeEmployee; }
        }

        public string BoxeEmployeefirstname
        {
            get { return _boxeEmployeefirstname; }
        }

        public string BoxeEmployeemiddlename
        {
            get { return _boxeEmployeemiddlename; }
        }

        public string BoxeEmployeelastname
        {
            get { return _boxeEmployeelastname; }
        }

        public string BoxeEmployeesuffix
        {
            get { return _boxeEmployeesuffix; }
        }

        public string BoxfEmployeeaddress1
        {
            get { return _boxfEmployeeaddress1; }
        }

        public string BoxfEmployeeaddress2
        {
            get { return _boxfEmployeeaddress2; }
        }

        public string BoxfEmployeecity
        {
            get { return _boxfEmployeecity; }
        }

        public string BoxfEmployeestate
        {
            get { return _boxfEmployeestate; }
        }

        public string BoxfEmployeezip
        {
            get { return _boxfEmployeezip; }
        }

        public string BoxfEmployeezipext
        {
            get { return _boxfEmployeezipext; }
        }

        public decimal Box1Wages
        {
            get { return _box1Wages; }
        }

        public decimal Box2Fedinctaxwithheld
        {
            get { return _box2Fedinctaxwithheld; }
        }

        public decimal Box3Socialsecuritywages
        {
            get { return _box3Socialsecuritywages; }
        }

        public decimal Box4Sstaxwithheld
        {
            get { return _box4Sstaxwithheld; }
        }

        public decimal Box5Medicarewages
        {
            get { return _box5Medicarewages; }
        }

        public decimal Box6Medicaretaxwithheld
        {
            get { return _box6Medicaretaxwithheld; }
        }

        public decimal Box7Socialsecuritytips
        {
            get { return _box7Socialsecuritytips; }
        }

        public decimal Box8Allocatedtips
        {
            get { return _box8Allocatedtips; }
        }

        public decimal Box10Dependentcarebenefits
        {
            get { return _box10Dependentcarebenefits; }
        }

        public decimal Box11Nonqualfiedplans
        {
            get { return _box11Nonqualfiedplans; }
        }

        public string Box12A_Code
        {
            get { return _box12a_code; }
        }

        public decimal Box12A_Amount
        {
            get { return _box12a_amount; }
        }

        public string Box12B_Code
        {
            get { return _box12b_code; }
        }

        public decimal Box12B_Amount
        {
            get { return _box12b_amount; }
        }

        public string Box12C_Code
        {
            get { return _box12c_code; }
        }

        public decimal Box12C_Amount
        {
            get { return _box12c_amount; }
        }

        public string Box12D_Code
        {
            get { return _box12d_code; }
        }

        public decimal Box12D_Amount
        {
            get { return _box12d_amount; }
        }

        public bool Box13StatutoryEmployee
        {
            get { return _box13Statutoryemployee; }
        }

        public bool Box13RetirementPlan
        {
            get { return _box13Retirementplan; }
        }

        public bool Box133rdPartySickPay
        {
            get { return _box133rdpartysickpay; }
        }

        public string Box14_Line1_Code
        {
            get { return _box14_line1_code; }
        }

        public decimal Box14_Line1_Amount
        {
            get { return _box14_line1_amount; }
        }

        public string Box14_Line2_Code
        {
            get { return _box14_line2_code; }
        }

        public decimal Box14_Line2_Amount
        {
            get { return _box14_line2_amount; }
        }

        public string Box14_Line3_Code
        {
            get { return _box14_line3_code; }
        }

        public decimal Box14_Line3_Amount
        {
            get { return _box14_line3_amount; }
        }

        public string Box14_Line4_Code
        {
            get { return _box14_line4_code; }
        }

        public decimal Box14_Line4_Amount
        {
            get { return _box14_line4_amount; }
        }

        /// <summary>
        /// All box 14 lines that have a code, one "code - amount" per line.
        /// </summary>
        public string Box14AllLines
        {
            get
            {
                // Starts empty, so with no codes set the property returns an empty string.
                string result = string.Empty;
                // A line is included only if its code has text; an amount whose code is empty is
                // dropped even when it is non-zero.
                if (!string.IsNullOrEmpty(_box14_line1_code))
                {
                    // The first line assigns rather than appends because result is still empty at
                    // this point.
                    result = _box14_line1_code + " - " + _box14_line1_amount.ToString() + Environment.NewLine;
                }
                if (!string.IsNullOrEmpty(_box14_line2_code))
                {
                    result = result + _box14_line2_code + " - " + _box14_line2_amount.ToString() + Environment.NewLine;
                }
                if (!string.IsNullOrEmpty(_box14_line3_code))
                {
                    result = result + _box14_line3_code + " - " + _box14_line3_amount.ToString() + Environment.NewLine;
                }
                if (!string.IsNullOrEmpty(_box14_line4_code))
                {
                    result = result + _box14_line4_code + " - " + _box14_line4_amount.ToString();
                }
                return result;
            }
        }

        public string Box15_Line1_State
        {
            get { return _box15_line1_state; }
        }

        public string Box15_Line1_StateID
        {
            get { return _box15_line1_stateid; }
        }

        public decimal Box16_Line1_StateWages
        {
            get { return _box16_line1_statewages; }
        }

        public decimal Box17_Line1_StateTax
        {
            get { return _box17_line1_statetax; }
        }

        public string Box15_Line2_State
        {
            get { return _box15_line2_state; }
        }

        public string Box15_Line2_StateID
        {
            get { return _box15_line2_stateid; }
        }

        public decimal Box16_Line2_StateWages
        {
            get { return _box16_line2_statewages; }
        }

        public decimal Box17_Line2_StateTax
        {
            get { return _box17_line2_statetax; }
        }

        public decimal Box18_Line1_LocalWages
        {
            get { return _box18_line1_localwages; }
        }

        public decimal Box19_Line1_LocalTax
        {
            get { return _box19_line1_localtax; }
        }

        public string Box20_Line1_Locality
        {
            get { return _box20_line1_locality; }
        }

        public decimal Box18_Line2_LocalWages
        {
            get { return _box18_line2_localwages; }
        }

        public decimal Box19_Line2_LocalTax
        {
            get { return _box19_line2_localtax; }
        }

        public string Box20_Line2_Locality
        {
            get { return _box20_line2_locality; }
        }

        /// <summary>
        /// Child items
        /// </summary>
        public W2EmployeeItems W2EmployeeItems
        {
            // Returns the same list instance on every call, so callers see items that LoadChild
            // adds later.
            get { return _w2employeeitems; }
        }

        /// <summary>
        /// CSLA uses this value as the object's identity.
        /// </summary>
        protected override object GetIdValue()
        {
            return _statementID;
        }

        #endregion Business Methods

        #region Factory Methods

        /// <summary>
        /// Internal, so only code in this assembly builds statements. The reader must already sit
        /// on a row, because neither this factory nor the fetch calls Read.
        /// </summary>
        internal static W2Employee GetW2Employee(SafeDataReader dr)
        {
            return new W2Employee(dr);
        }

        private W2Employee(SafeDataReader dr)
        {
            Fetch(dr);
        }

        #endregion Factory Methods

        #region Data Access

        /// <summary>
        /// Copies the current row's columns first, then runs the child step.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            FetchChildren(dr);
        }

        /// <summary>
        /// Every named column must be present in the result set or the read throws. SafeDataReader
        /// maps database nulls to empty strings, zero or false, so no field ends up null.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            _statementID = dr.GetInt32("StatementID");
            _boxaEmployeessn = dr.GetString("BoxA_EmployeeSSN");
            _boxbEmployerein = dr.GetString("BoxB_EmployerEIN");
            // Employer text comes from BoxC_Employer and is stored in the field behind
            // BoxBEmployer; BoxC_EmployerName fills a separate field.
            _boxbEmployer = dr.GetString("BoxC_Employer");
            _boxcEmployername = dr.GetString("BoxC_EmployerName");
            _boxdEmployeeid = dr.GetInt32("BoxD_EmployeeID");
            _boxeEmployee = dr.GetString("BoxE_Employee");
            _boxcEmployeraddress1 = dr.GetString("BoxC_EmployerAddress1");
            _boxcEmployeraddress2 = dr.GetString("BoxC_EmployerAddress2");
            _boxcEmployercity = dr.GetString("BoxC_EmployerCity");
            _boxcEmployerstate = dr.GetString("BoxC_EmployerState");
            _boxcEmployerzip = dr.GetString("BoxC_EmployerZip");
            _boxcEmployerzipext = dr.GetString("BoxC_EmployerZipExt");
            _boxeEmployeefirstname = dr.GetString("BoxE_EmployeeFirstName");
            _boxeEmployeemiddlename = dr.GetString("BoxE_EmployeeMiddleName");
            _boxeEmployeelastname = dr.GetString("BoxE_EmployeeLastName");
            _boxeEmployeesuffix = dr.GetString("BoxE_EmployeeSuffix");
            _boxfEmployeeaddress1 = dr.GetString("BoxF_EmployeeAddress1");
            _boxfEmployeeaddress2 = dr.GetString("BoxF_EmployeeAddress2");
            _boxfEmployeecity = dr.GetString("BoxF_EmployeeCity");
            _boxfEmployeestate = dr.GetString("BoxF_EmployeeState");
            _boxfEmployeezip = dr.GetString("BoxF_EmployeeZip");
            _boxfEmployeezipext = dr.GetString("BoxF_EmployeeZipExt");
            _box1Wages = dr.GetDecimal("Box1_Wages");
            _box2Fedinctaxwithheld = dr.GetDecimal("Box2_FedIncTaxWithheld");
            _box3Socialsecuritywages = dr.GetDecimal("Box3_SocialSecurityWages");
            _box4Sstaxwithheld = dr.GetDecimal("Box4_SSTaxWithheld");
            _box5Medicarewages = dr.GetDecimal("Box5_MedicareWages");
            _box6Medicaretaxwithheld = dr.GetDecimal("Box6_MedicareTaxWithheld");
            _box7Socialsecuritytips = dr.GetDecimal("Box7_SocialSecurityTips");
            _box8Allocatedtips = dr.GetDecimal("Box8_AllocatedTips");
            _box10Dependentcarebenefits = dr.GetDecimal("Box10_DependentCareBenefits");
            _box11Nonqualfiedplans = dr.GetDecimal("Box11_NonqualfiedPlans");
            _box12a_code = dr.GetString("Box12A_Code");
            _box12a_amount = dr.GetDecimal("Box12A_Amount");
            _box12b_code = dr.GetString("Box12B_Code");
            _box12b_amount = dr.GetDecimal("Box12B_Amount");
            _box12c_code = dr.GetString("Box12C_Code");
            _box12c_amount = dr.GetDecimal("Box12C_Amount");
            _box12d_code = dr.GetString("Box12D_Code");
            _box12d_amount = dr.GetDecimal("Box12D_Amount");
            // Each Box 13 flag is read as a boolean, so a null column gives false.
            _box13Statutoryemployee = dr.GetBoolean("Box13_StatutoryEmployee");
            _box13Retirementplan = dr.GetBoolean("Box13_RetirementPlan");
            _box133rdpartysickpay = dr.GetBoolean("Box13_3rdPartySickPay");
            _box14_line1_code = dr.GetString("Box14_Line1_Code");
            _box14_line1_amount = dr.GetDecimal("Box14_Line1_Amount");
            _box14_line2_code = dr.GetString("Box14_Line2_Code");
            _box14_line2_amount = dr.GetDecimal("Box14_Line2_Amount");
            _box14_line3_code = dr.GetString("Box14_Line3_Code");
            _box14_line3_amount = dr.GetDecimal("Box14_Line3_Amount");
            _box14_line4_code = dr.GetString("Box14_Line4_Code");
            _box14_line4_amount = dr.GetDecimal("Box14_Line4_Amount");
            _box15_line1_state = dr.GetString("Box15_Line1_State");
            _box15_line1_stateid = dr.GetString("Box15_Line1_StateID");
            _box16_line1_statewages = dr.GetDecimal("Box16_Line1_StateWages");
            _box17_line1_statetax = dr.GetDecimal("Box17_Line1_StateTax");
            _box15_line2_state = dr.GetString("Box15_Line2_State");
            _box15_line2_stateid = dr.GetString("Box15_Line2_StateID");
            _box16_line2_statewages = dr.GetDecimal("Box16_Line2_StateWages");
            _box17_line2_statetax = dr.GetDecimal("Box17_Line2_StateTax");
            _box18_line1_localwages = dr.GetDecimal("Box18_Line1_LocalWages");
            _box19_line1_localtax = dr.GetDecimal("Box19_Line1_LocalTax");
            _box20_line1_locality = dr.GetString("Box20_Line1_Locality");
            _box18_line2_localwages = dr.GetDecimal("Box18_Line2_LocalWages");
            _box19_line2_localtax = dr.GetDecimal("Box19_Line2_LocalTax");
            _box20_line2_locality = dr.GetString("Box20_Line2_Locality");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        /// <summary>
        /// Adds exactly one item from the reader's current row without advancing it. The caller
        /// must call Read before each LoadChild and decide which rows belong to this statement.
        /// </summary>
        internal void LoadChild(SafeDataReader dr)
        {
            // Appends with list events still enabled, unlike the item list's own Fetch, so each
            // call raises a change notification.
            _w2employeeitems.Add(W2EmployeeItem.GetW2EmployeeItem(dr));
        }

        #endregion Data Access
    }

    /// <summary>
    /// Collection of <see cref="W2EmployeeItem"/> objects.
    /// </summary>
    [Serializable()]
    public class W2EmployeeItems : BusinessListBase<W2EmployeeItems, W2EmployeeItem>
    {
        /// <summary>
        /// Data binding calls this when a bound control adds a row. It creates a blank item,
        /// appends it and hands the item back so the control can edit it.
        /// </summary>
        protected override object AddNewCore()
        {
            W2EmployeeItem item = W2EmployeeItem.NewW2EmployeeItem();
            Add(item);
            return item;
        }

        /// <summary>
        /// Empty list used as the starting child collection of each statement.
        /// </summary>
        internal static W2EmployeeItems NewW2EmployeeItems()
        {
            return new W2EmployeeItems();
        }

        /// <summary>
        /// Reads every remaining row of the reader, so it consumes the reader completely and leaves
        /// nothing for other code to walk.
        /// </summary>
        internal static W2EmployeeItems GetW2EmployeeItems(SafeDataReader dr)
        {
            return new W2EmployeeItems(dr);
        }

        private W2EmployeeItems()
        {
        }

        private W2EmployeeItems(SafeDataReader dr)
        {
            Fetch(dr);
        }

        private void Fetch(SafeDataReader dr)
        {
            // Events are muted during the loop so bound controls get no per-row notifications,
            // then re-enabled once all rows are in.
            RaiseListChangedEvents = false;
            // The loop ends when Read returns false; a reader with no remaining rows gives an
            // empty list.
            while (dr.Read())
            {
                Add(W2EmployeeItem.GetW2EmployeeItem(dr));
            }
            RaiseListChangedEvents = true;
        }
    }

    /// <summary>
    /// A single statement box line.
    /// </summary>
    [Serializable()]
    public class W2EmployeeItem : BusinessBase<W2EmployeeItem>
    {
        /// <summary>
        /// Item key, also returned by GetIdValue.
        /// </summary>
        private int _id;
        /// <summary>
        /// Read from the same BoxD_EmployeeID column name that the statement uses.
        /// </summary>
        private int _boxdEmployeeid;
        private int _boxID;
        /// <summary>
        /// Each item carries two code and amount pairs, read from BoxCode1, BoxCode2, BoxAmount1
        /// and BoxAmount2.
        /// </summary>
        private string _boxCode1 = string.Empty;
        private string _boxCode2 = string.Empty;
        private decimal _boxAmount1;
        private decimal _boxAmount2;

        [DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }

        public int BoxdEmployeeid
        {
            get { return _boxdEmployeeid; }
        }

        public int BoxID
        {
            get { return _boxID; }
        }

        public string BoxCode1
        {
            get { return _boxCode1; }
        }

        public string BoxCode2
        {
            get { return _boxCode2; }
        }

        public decimal BoxAmount1
        {
            get { return _boxAmount1; }
        }

        public decimal BoxAmount2
        {
            get { return _boxAmount2; }
        }

        protected override object GetIdValue()
        {
            return _id;
        }

        /// <summary>
        /// Builds an item with default field values, as AddNewCore needs.
        /// </summary>
        internal static W2EmployeeItem NewW2EmployeeItem()
        {
            return new W2EmployeeItem();
        }

        /// <summary>
        /// Reads from the reader's current row and never advances the reader; the list's Fetch or
        /// LoadChild controls the position.
        /// </summary>
        internal static W2EmployeeItem GetW2EmployeeItem(SafeDataReader dr)
        {
            return new W2EmployeeItem(dr);
        }

        private W2EmployeeItem()
        {
        }

        private W2EmployeeItem(SafeDataReader dr)
        {
            Fetch(dr);
        }

        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            FetchChildren(dr);
        }

        /// <summary>
        /// A missing column throws when it is read; database nulls become empty strings or zero.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            _id = dr.GetInt32("ID");
            _boxdEmployeeid = dr.GetInt32("BoxD_EmployeeID");
            _boxID = dr.GetInt32("BoxID");
            _boxCode1 = dr.GetString("BoxCode1");
            _boxCode2 = dr.GetString("BoxCode2");
            _boxAmount1 = dr.GetDecimal("BoxAmount1");
            _boxAmount2 = dr.GetDecimal("BoxAmount2");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }
    }
}
