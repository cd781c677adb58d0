/*
 * Holds one account row of a balance sheet report as a CSLA child business object. A parent list
 * builds each line from a SafeDataReader row. FetchObject copies the columns and derives the
 * dollar and percent change. It then overwrites those two values and fills the comparison periods
 * when the reader carries the extra columns. Read-only label properties turn the GL class number
 * and type into the asset, liability and equity group names used for subtotals and totals. Insert,
 * Update and DeleteSelf run stored procedures on an open connection supplied by the caller, and
 * each returns early when the object is not dirty.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{

	/// <summary>
	/// Serializable so the CSLA data portal and Clone can copy the object. As a child object, it is
	/// loaded and saved through a parent collection.
	/// </summary>
	[Serializable()]
	public class BalanceSheetReportLine : Csla.BusinessBase<BalanceSheetReportLine>
	{

#region Business Properties & Methods

		/// <summary>
		/// Key of the account row. It is exposed read-only through DatabaseId and returned by
		/// GetIdValue, and it is set only by the constructor or by FetchObject.
		/// </summary>
		private int _databaseId = 0;
        private int _glClassNumber = 0;
        private bool _inactive = false;
        private bool _isControl = false;
        private bool _systemGenerated = false;
        private int _parentId = 0;
        /// <summary>
        /// _balancePrior and _balanceCurrent are the two amounts that FetchObject subtracts to get
        /// _dollarChange.
        /// </summary>
        private decimal _balancePrior = 0;
        private decimal _balanceCurrent = 0;
        private int _s1Location = 0;
        private int _sortOrder = 0;
        private int _companyId = 0;
        /// <summary>
        /// _dollarChange starts as current minus prior, and _percentChange as that difference over
        /// prior. FetchObject replaces both with the DollarChange1 and PercentChange1 columns when
        /// the comparison columns are present.
        /// </summary>
        private decimal _dollarChange = 0;
        private decimal _percentChange = 0;
        //--------------------

        //--------------------
        //Adding Comparison Computations
        private decimal _balancePrior1 = 0;
        private decimal _balancePrior2 = 0;
        /// <summary>
        /// The period and second-change fields are filled in column order until the first column
        /// the reader lacks. Fields from that column on keep 0.
        /// </summary>
        private decimal _balancePeriod5 = 0;
        private decimal _balancePeriod6 = 0;
        private decimal _balancePeriod7 = 0;
        private decimal _balancePeriod8 = 0;
        private decimal _balancePeriod9 = 0;
        private decimal _balancePeriod10 = 0;
        private decimal _balancePeriod11 = 0;
        private decimal _balancePeriod12 = 0;
        private decimal _balancePeriod13 = 0;
        private decimal _dollarChange2 = 0;
        private decimal _percentChange2 = 0;

        /// <summary>
        /// Unlike the properties further down, this one and BalancePrior2 skip the CanWriteProperty
        /// check. They still call PropertyHasChanged, so a real change marks the object dirty.
        /// </summary>
        public decimal BalancePrior1
        {
            get { return _balancePrior1; }
            set
            {

                if (_balancePrior1 != value)
                {
                    _balancePrior1 = value;
                    PropertyHasChanged("BalancePrior1");
                }
            }
        }
        public decimal BalancePrior2
        {
            get { return _balancePrior2; }
            set
            {

                if (_balancePrior2 != value)
                {
                    _balancePrior2 = value;
                    PropertyHasChanged("BalancePrior2");
                }
            }
        }
        /// <summary>
        /// BalancePeriod5 through PercentChange2 assign the field directly with no
        /// PropertyHasChanged. Setting them neither marks the object dirty nor raises
        /// PropertyChanged nor reruns validation.
        /// </summary>
        public decimal BalancePeriod5
        {
            get { return _balancePeriod5; }
            set { _balancePeriod5 = value; }
        }
        public decimal BalancePeriod6
        {
            get { return _balancePeriod6; }
            set { _balancePeriod6 = value; }
        }
        public decimal BalancePeriod7
        {
            get { return _balancePeriod7; }
            set { _balancePeriod7 = value; }
        }
        public decimal BalancePeriod8
        {
            get { return _balancePeriod8; }
            set { _balancePeriod8 = value; }
        }
        public decimal BalancePeriod9
        {
            get { return _balancePeriod9; }
            set { _balancePeriod9 = value; }
        }
        public decimal BalancePeriod10
        {
            get { return _balancePeriod10; }
            set { _balancePeriod10 = value; }
        }
        public decimal BalancePeriod11
        {
            get { return _balancePeriod11; }
            set { _balancePeriod11 = value; }
        }
        public decimal BalancePeriod12
        {
            get { return _balancePeriod12; }
            set { _balancePeriod12 = value; }
        }
        public decimal BalancePeriod13
        {
            get { return _balancePeriod13; }
            set { _balancePeriod13 = value; }
        }
        public decimal DollarChange2
        {
            get { return _dollarChange2; }
            set { _dollarChange2 = value; }
        }
        public decimal PercentChange2
        {
            get { return _percentChange2; }
            set { _percentChange2 = value; }
        }
        //--------------------
        [System.ComponentModel.DataObjectField(true, false)]
        public int DatabaseId
        {
            // Read-only. The DataObjectField attribute flags this as the primary key for data
            // binding, and the value changes only through construction or fetch.
            get
            {
                // With the true argument, CanReadProperty throws instead of returning false when
                // the current user may not read the property. Every guarded getter below follows
                // the same pattern.
                CanReadProperty("DatabaseId", true);
                return _databaseId;
            }
        }

        //--------------------
        private string _accountDescription = string.Empty;
        public string AccountDescription
        {
            get
            {
                CanReadProperty("AccountDescription", true);
                return _accountDescription;
            }
            set
            {
                CanWriteProperty("AccountDescription", true);
                // Null is turned into an empty string before comparing, so the field is never
                // null. Setting null on an empty description counts as no change.
                if (value == null) value = string.Empty;
                // PropertyHasChanged runs only when the value really differs, so writing the same
                // text leaves IsDirty untouched.
                if (!_accountDescription.Equals(value))
                {
                    _accountDescription = value;
                    PropertyHasChanged("AccountDescription");
                }
            }
        }
        //--------------------

        public int GlClassNumber
        {
            get
            {
                CanReadProperty("GlClassNumber", true);
                return _glClassNumber;
            }
            set
            {
                CanWriteProperty("GlClassNumber", true);
                if (!_glClassNumber.Equals(value))
                {
                    _glClassNumber = value;
                    PropertyHasChanged("GlClassNumber");
                }
            }
        }
        //--------------------
        private string _locationName = string.Empty;
        public string LocationName
        {
            get
            {
                CanReadProperty("LocationName", true);
                return _locationName;
            }
            set
            {
                CanWriteProperty("LocationName", true);
                // LocationName carries a StringRequired rule, so an empty value here, including
                // null turned into empty, breaks the object's validity.
                if (value == null) value = string.Empty;
                if (!_locationName.Equals(value))
                {
                    _locationName = value;
                    PropertyHasChanged("LocationName");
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
        //--------------------

        public bool IsControl
        {
            get
            {
                CanReadProperty("IsControl", true);
                return _isControl;
            }
            set
            {
                CanWriteProperty("IsControl", true);
                if (!_isControl.Equals(value))
                {
                    _isControl = value;
                    PropertyHasChanged("IsControl");
                }
            }
        }
        //--------------------
        public bool SystemGenerated
        {
            get
            {
                CanReadProperty("SystemGenerated", true);
                return _systemGenerated;
            }
            set
            {
                CanWriteProperty("SystemGenerated", true);
                if (!_systemGenerated.Equals(value))
                {
                    _systemGenerated = value;
                    PropertyHasChanged("SystemGenerated");
                }
            }
        }
        //--------------------

        public int ParentId
        {
            get
            {
                CanReadProperty("ParentId", true);
                return _parentId;
            }
            set
            {
                CanWriteProperty("ParentId", true);
                if (!_parentId.Equals(value))
                {
                    _parentId = value;
                    PropertyHasChanged("ParentId");
                }
            }
        }
        //--------------------

        public decimal BalanceCurrent
        {
            get
            {
                CanReadProperty("BalanceCurrent", true);
                return _balanceCurrent;
            }
            set
            {
                CanWriteProperty("BalanceCurrent", true);
                if (!_balanceCurrent.Equals(value))
                {
                    _balanceCurrent = value;
                    PropertyHasChanged("BalanceCurrent");
                }
            }
        }
        //--------------------

        public decimal BalancePrior
        {
            get
            {
                CanReadProperty("BalancePrior", true);
                return _balancePrior;
            }
            set
            {
                CanWriteProperty("BalancePrior", true);
                if (!_balancePrior.Equals(value))
                {
                    _balancePrior = value;
                    PropertyHasChanged("BalancePrior");
                }
            }
        }
        //--------------------

        public int S1Location
        {
            get
            {
                CanReadProperty("S1Location", true);
                return _s1Location;
            }
            set
            {
                CanWriteProperty("S1Location", true);
                if (!_s1Location.Equals(value))
                {
                    _s1Location = value;
                    PropertyHasChanged("S1Location");
                }
            }
        }
        //--------------------

        public int SortOrder
        {
            get
            {
                CanReadProperty("SortOrder", true);
                return _sortOrder;
            }
            set
            {
                CanWriteProperty("SortOrder", true);
                if (!_sortOrder.Equals(value))
                {
                    _sortOrder = value;
                    PropertyHasChanged("SortOrder");
                }
            }
        }
        //--------------------
        private string _glClassType = string.Empty;
        public string GlClassType
        {
            get
            {
                CanReadProperty("GlClassType", true);
                return _glClassType;
            }
            set
            {
                CanWriteProperty("GlClassType", true);
                if (value == null) value = string.Empty;
                if (!_glClassType.Equals(value))
                {
                    _glClassType = value;
                    PropertyHasChanged("GlClassType");
                }
            }
        }
        //--------------------
        private string _completeAccountNumber = string.Empty;
        public string CompleteAccountNumber
        {
            get
            {
                CanReadProperty("CompleteAccountNumber", true);
                return _completeAccountNumber;
            }
            set
            {
                CanWriteProperty("CompleteAccountNumber", true);
                if (value == null) value = string.Empty;
                if (!_completeAccountNumber.Equals(value))
                {
                    _completeAccountNumber = value;
                    PropertyHasChanged("CompleteAccountNumber");
                }
            }
        }
        //--------------------
        private string _s4Department = string.Empty;
        public string S4Department
        {
            get
            {
                CanReadProperty("S4Department", true);
                return _s4Department;
            }
            set
            {
                CanWriteProperty("S4Department", true);
                if (value == null) value = string.Empty;
                if (!_s4Department.Equals(value))
                {
                    _s4Department = value;
                    PropertyHasChanged("S4Department");
                }
            }
        }
        //--------------------
        private Csla.SmartDate _postedDate = new Csla.SmartDate(false);
        //Do not allow direct editing.  Instead use PostDateString and set format to date-only
        public DateTime PostedDate
        {
            get
            {
                CanReadProperty("PostedDate", true);
                // _postedDate was built with SmartDate(false), so an empty date reads back as
                // DateTime.MaxValue rather than MinValue.
                return _postedDate.Date;
            }
        }

        public string PostedDateString
        {
            get
            {
                CanReadProperty("PostedDateString", true);
                // Text returns the SmartDate's formatted string, which is empty when no date is
                // set.
                return _postedDate.Text;
            }
            set
            {
                CanWriteProperty("PostedDateString", true);
                if (value == null) value = string.Empty;
                if (!_postedDate.Equals(value))
                {
                    // Assigning Text makes SmartDate parse the string, and an empty string leaves
                    // the date empty.
                    _postedDate.Text = value;
                    PropertyHasChanged("PostedDateString");
                }
            }
        }
        //--------------------

        public int CompanyId
        {
            get
            {
                CanReadProperty("CompanyId", true);
                return _companyId;
            }
            set
            {
                CanWriteProperty("CompanyId", true);
                if (!_companyId.Equals(value))
                {
                    _companyId = value;
                    PropertyHasChanged("CompanyId");
                }
            }
        }
        //--------------------
        public decimal DollarChange
        {
            get
            {
                CanReadProperty("DollarChange", true);
                return _dollarChange;
            }
            set
            {
                CanWriteProperty("DollarChange", true);
                if (!_dollarChange.Equals(value))
                {
                    _dollarChange = value;
                    PropertyHasChanged("DollarChange");
                }
            }
        }
        public decimal PercentChange
        {
            get
            {
                CanReadProperty("PercentChange", true);
                return _percentChange;
            }
            set
            {
                CanWriteProperty("PercentChange", true);
                if (!_percentChange.Equals(value))
                {
                    _percentChange = value;
                    PropertyHasChanged("PercentChange");
                }
            }
        }
        public string GLClassDescription
        {
            get
            {
                // Maps class 1, 2 and 3 to the three balance sheet sections. Any other class
                // number yields ERROR rather than throwing.
                switch (_glClassNumber)
                {
                    case 1:
                        return "ASSETS";
                    case 2:
                        return "LIABILITIES";
                    case 3:
                        return "EQUITY";
                    default:
                        return "ERROR";
                }
            }
        }
        public string SubTotalGroup
        {
            get
            {
                // Class 1 lines are current assets unless their type is OTHER ASSET or FIXED
                // ASSET. Class 2 lines are current liabilities unless their type is LONG-TERM
                // LIABILITY. The comparison is exact and case-sensitive, so a lower-case "fixed
                // asset" type still lands in CURRENT ASSETS. Equity and every other class get NO
                // SUBTOTAL.
                if (_glClassNumber == 1 && _glClassType != "OTHER ASSET" && _glClassType != "FIXED ASSET")
                {
                    return "CURRENT ASSETS";
                }
                else if (_glClassNumber == 2 && _glClassType != "LONG-TERM LIABILITY")
                {
                    return "CURRENT LIABILITIES";
                }
                else
                {
                    return "NO SUBTOTAL";
                }
            }

        }
        public string AccountGroup
        {
            get
            {
                // Groups by class number alone. Every class 1 line, including fixed assets, is
                // labelled CURRENT ASSETS here even when SubTotalGroup gives it NO SUBTOTAL.
                if (_glClassNumber == 1)
                {
                    return "CURRENT ASSETS";
                }
                else if (_glClassNumber == 2)
                {
                    return "CURRENT LIABILITIES";
                }
                else if (_glClassNumber == 3)
                {
                    return "EQUITY";
                }
                else
                {
                    return "NO ACCOUNT GROUP";
                }
            }

        }

        public string TotalGroup
        {
            get
            {
                // Classes 2 and 3 map to the same label, so liabilities and equity fall into a
                // single total group set against TOTAL ASSETS.
                if (_glClassNumber == 1)
                {
                    return "TOTAL ASSETS";
                }
                else if (_glClassNumber == 2)
                {
                    return "TOTAL LIABILITIES AND EQUITY";
                }
                else if (_glClassNumber == 3)
                {
                    return "TOTAL LIABILITIES AND EQUITY";
                }
                else 
                {
                    return "NO TOTAL GROUP";
                }
            }
        }
        //--------------------

        protected override object GetIdValue()
        {
            // The base class uses this id as the object's identity when comparing lines.
            return _databaseId;
        }


        private void AddCustomRules()
        {

        }

        private void AddCommonRules()
        {
            // Length limits cover each editable string property except PostedDateString. Too long
            // a value breaks a rule rather than being cut. Example: a 3-character S4Department
            // breaks the 2-character limit and makes IsValid false.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("AccountDescription", 255));
            // LocationName is also required, so a line made by NewBalanceSheetReportLine starts
            // invalid until a location name is set.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "LocationName");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("LocationName", 40));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("GlClassType", 25));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("CompleteAccountNumber", 14));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("S4Department", 2));
        }

        protected override void AddBusinessRules()
        {
            // Common length and required rules are registered before the custom rules.
            AddCommonRules();
            AddCustomRules();
        }


#endregion

        #region Authorization Rules

        /// <summary>
        /// No per-property roles are registered for this type.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }


        #endregion

#region Factory Methods

        /// <summary>
        /// Internal, so only code in this assembly, such as a parent list, creates lines.
        /// </summary>
        internal static BalanceSheetReportLine NewBalanceSheetReportLine(int databaseId)
        {
            return new BalanceSheetReportLine(databaseId);
        }

        /// <summary>
        /// Builds a line from the reader's current row. The caller advances the reader.
        /// </summary>
        internal static BalanceSheetReportLine GetBalanceSheetReportLine(Csla.Data.SafeDataReader dr)
        {
            return new BalanceSheetReportLine(dr);
        }

        private BalanceSheetReportLine(int databaseId)
        {
		    _databaseId = databaseId;
		    // Rules are checked at once, so broken rules such as the empty required LocationName
		    // are known before any edit.
		    ValidationRules.CheckRules();
		    // MarkAsChild makes the object save only through its parent collection.
		    MarkAsChild();
        }

        private BalanceSheetReportLine(Csla.Data.SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        private void Fetch(Csla.Data.SafeDataReader dr)
        {
            FetchObject(dr);
            // MarkOld sets the loaded line as not new and not dirty, so the direct field
            // assignments in FetchObject leave nothing pending to save.
            MarkOld();
            // Validation runs after loading so broken rules reflect the database values.
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        private void FetchObject(Csla.Data.SafeDataReader dr)
        {
            // SafeDataReader returns zero, false or an empty string for database nulls, so no
            // value needs a null check here. A column absent from the result still throws.
            _databaseId = dr.GetInt32("Database_ID");
            _accountDescription = dr.GetString("Account_Description");
            _glClassNumber = dr.GetInt32("GL_Class_Number");
            _locationName = dr.GetString("LocationName");
            _inactive = dr.GetBoolean("Inactive");
            _isControl = dr.GetBoolean("IsControl");
            _systemGenerated = dr.GetBoolean("SystemGenerated");
            _parentId = dr.GetInt32("Parent_ID");
            _balanceCurrent = dr.GetDecimal("BalanceCurrent");
            _balancePrior = dr.GetDecimal("BalancePrior");
            _s1Location = dr.GetInt32("S1_Location");
            _sortOrder = dr.GetInt32("Sort_Order");
            _glClassType = dr.GetString("GL_Class_Type");
            _completeAccountNumber = dr.GetString("Complete_Account_Number");
            _s4Department = dr.GetString("S4_Department");
            // Example: current 150 and prior 100 give a dollar change of 50 and a percent change
            // of 0.5, a fraction rather than 50.
            _dollarChange = _balanceCurrent - _balancePrior;
            try
            {
                // When the prior balance is 0, the decimal division throws DivideByZeroException.
                // The exception is swallowed, leaving _percentChange at 0.
                _percentChange = _dollarChange / _balancePrior;
            }
            catch { }
            //--------------------
            try
            {
                // These columns are optional. If the reader lacks them, the read throws, the catch
                // ignores it and the fields stay 0. If BalancePrior1 exists but BalancePrior2 does
                // not, only the first is set.
                _balancePrior1 = dr.GetDecimal("BalancePrior1");
                _balancePrior2 = dr.GetDecimal("BalancePrior2");
            }
            catch { }

            try
            {
                // All thirteen reads share one try, so they load in order and stop at the first
                // missing column. DollarChange1 and PercentChange1 replace the values computed
                // above only when every column before them exists. A reader without period columns
                // therefore keeps current minus prior.
                _balancePeriod5 = dr.GetDecimal("BalancePeriod5");
                _balancePeriod6 = dr.GetDecimal("BalancePeriod6");
                _balancePeriod7 = dr.GetDecimal("BalancePeriod7");
                _balancePeriod8 = dr.GetDecimal("BalancePeriod8");
                _balancePeriod9 = dr.GetDecimal("BalancePeriod9");
                _balancePeriod10 = dr.GetDecimal("BalancePeriod10");
                _balancePeriod11 = dr.GetDecimal("BalancePeriod11");
                _balancePeriod12 = dr.GetDecimal("BalancePeriod12");
                _balancePeriod13 = dr.GetDecimal("BalancePeriod13");
                _dollarChange = dr.GetDecimal("DollarChange1");
                _percentChange = dr.GetDecimal("PercentChange1");
                _dollarChange2 = dr.GetDecimal("DollarChange2");
                _percentChange2 = dr.GetDecimal("PercentChange2");
            }
            catch { }
        }

        private void FetchChildren(Csla.Data.SafeDataReader dr)
        {

        }

        internal void Insert(SqlConnection cn)
        {
            {
                // Returns without touching the database unless the line has changes.
                if (!IsDirty)
                    return;

                ExecuteInsert(cn);
                // MarkOld after the insert clears IsNew and IsDirty, so a later save of the parent
                // goes through Update rather than inserting again.
                base.MarkOld();

                UpdateChildren(cn);

            }
        }

        private void ExecuteInsert(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                // A timeout of 0 lets the procedure run with no time limit. The same setting is
                // used for update and delete.
                cm.CommandTimeout = 0;
                cm.CommandText = "AddBalanceSheetReportLine";

                AddInsertParameters(cm);

                cm.ExecuteNonQuery();
            }
        }

        private void AddInsertParameters(SqlCommand cm)
        {

        }

        internal void Update(SqlConnection cn)
        {
            {
                if (!IsDirty)
                    return;

                if (base.IsDirty)
                {
                    ExecuteUpdate(cn);
                    // Marked old after a successful update, so the line stays clean until edited
                    // again.
                    MarkOld();
                }
                UpdateChildren(cn);
            }
        }

        private void ExecuteUpdate(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateBalanceSheetReportLine";

                AddUpdateParameters(cm);

                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm)
        {

        }

        private void UpdateChildren(SqlConnection cn)
        {
            //This will only handle the children of the current object
            //It cannot and should not handle the updating of it's parents or grandparents

        }

        internal void DeleteSelf(SqlConnection cn)
        {
            // Returns without deleting when the line has no changes or was never stored, so only
            // an existing, dirty line reaches the delete procedure.
            if (!IsDirty)
                return;

            if (base.IsNew)
                return;

            ExecuteDelete(cn);
            // MarkNew after the delete, so saving the line again inserts it instead of updating a
            // row that no longer exists.
            MarkNew();
        }

        private void ExecuteDelete(SqlConnection cn)
        {

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeleteBalanceSheetReportLine";
                // The row is identified by its Database_ID alone.
                cm.Parameters.AddWithValue("@Database_ID", _databaseId);
                cm.ExecuteNonQuery();

            }
        }
#endregion

    }





}
