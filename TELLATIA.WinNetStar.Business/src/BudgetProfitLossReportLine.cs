/*
 * Holds one row of a budget profit-and-loss report as a CSLA editable child object and writes it
 * through stored procedures on a connection its parent supplies. A line is created in one of two
 * ways. NewProfitLossReportLine creates it empty with only its database id set.
 * GetProfitLossReportLine loads it from a SafeDataReader row, fills the fields directly, marks it
 * old and runs the validation rules. The dollar and percent change are computed once while
 * loading, from the current and prior balances. GLClassDescription, SubtotalGroup1 and
 * SubtotalGroupOrder are derived from the GL class number on every read. A parent calls Insert,
 * Update or DeleteSelf with an open SqlConnection; each call first checks IsDirty and then resets
 * the new/old flags.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Line of the budget Profit and Loss Report.
    /// </summary>
    [Serializable]
    public class BudgetProfitLossReportLine : BusinessBase<BudgetProfitLossReportLine>
    {
        #region "Business Properties and Methods"

        /// <summary>
        /// Key of the line, with no setter. It is set only by the id constructor or from the
        /// Database_ID column, and GetIdValue returns it as the object's identity.
        /// </summary>
        private int _databaseId = 0;
        /// <summary>
        /// Gets the Database_ID.
        /// </summary>
        [System.ComponentModel.DataObjectField(true,false)]
        public int DatabaseId
        {
            get
            {
                // Passing true makes CanReadProperty throw a SecurityException when read access is
                // denied, instead of returning false. The setters use CanWriteProperty the same
                // way.
                CanReadProperty("DatabaseId", true);
                return this._databaseId;
            }
        }
        
        private string _accountDescription = string.Empty;
        /// <summary>
        /// Gets and sets the Account_Description.
        /// </summary>
        /// <value>A <see cref="System.String"/> value.</value>
        public string AccountDescription
        {
            get
            {
                CanReadProperty("AccountDescription", true);
                return this._accountDescription;
            }
            set
            {
                CanWriteProperty("AccountDescription", true);
                // Null is stored as an empty string, so the field is never null and the Equals
                // call below cannot throw. The other string setters coerce null the same way.
                if (value == null) value = string.Empty;
                // PropertyHasChanged runs only on a real change, so assigning the current value
                // leaves IsDirty and the broken-rule list untouched.
                if (!this._accountDescription.Equals(value))
                {
                    this._accountDescription = value;
                    // PropertyHasChanged marks the object dirty, re-checks the rules for this
                    // property and raises PropertyChanged for bound controls.
                    PropertyHasChanged("AccountDescription");
                }
            }
        }
        
        /// <summary>
        /// Drives GLClassDescription, SubtotalGroup1 and SubtotalGroupOrder; only the values 4 to 8
        /// map to named classes.
        /// </summary>
        private int _glClassNumber = 0;
        /// <summary>
        /// Gets and sets the GL_Class_Number.
        /// </summary>
        /// <value>A <see cref="System.Int32"/> value.</value>
        public int GlClassNumber
        {
            get
            {
                CanReadProperty("GlClassNumber", true);
                return this._glClassNumber;
            }
            set
            {
                CanWriteProperty("GlClassNumber", true);
                if (!this._glClassNumber.Equals(value))
                {
                    this._glClassNumber = value;
                    PropertyHasChanged("GlClassNumber");
                }
            }
        }
        
        /// <summary>
        /// AddCommonRules makes this required and limits it to 40 characters, so an empty name
        /// keeps the whole object invalid.
        /// </summary>
        private string _locationName = string.Empty;
        /// <summary>
        /// Gets and sets the LocationName.
        /// </summary>
        /// <value>A <see cref="System.String"/> value.</value>
        public string LocationName
        {
            get
            {
                CanReadProperty("LocationName", true);
                return this._locationName;
            }
            set
            {
                CanWriteProperty("LocationName", true);
                if (value == null) value = string.Empty;
                if (!this._locationName.Equals(value))
                {
                    this._locationName = value;
                    PropertyHasChanged("LocationName");
                }
            }
        }
        
        /// <summary>
        /// Read-only and filled only when the reader has a Department_Name column; otherwise it
        /// stays empty. Like FromBudgetDate and ToBudgetDate, its getter does not call
        /// CanReadProperty.
        /// </summary>
        private string _departmentName = string.Empty;
        /// <summary>
        /// Gets the DepartmentName.
        /// </summary>
        /// <value>A <see cref="System.String"/> value.</value>
        public string DepartmentName
        {
            get { return this._departmentName; }
        }
        
        private bool _inactive = false;
        /// <summary>
        /// Gets and sets the Inactive.
        /// </summary>
        /// <value>A <see cref="System.Boolean"/> value.</value>
        public bool Inactive
        {
            get
            {
                CanReadProperty("Inactive", true);
                return this._inactive;
            }
            set
            {
                CanWriteProperty("Inactive", true);
                if (!this._inactive.Equals(value))
                {
                    this._inactive = value;
                    PropertyHasChanged("Inactive");
                }
            }
        }
        
        private bool _isControl = false;
        /// <summary>
        /// Gets and sets the IsControl.
        /// </summary>
        /// <value>A <see cref="System.Boolean"/> value.</value>
        public bool IsControl
        {
            get
            {
                CanReadProperty("IsControl", true);
                return this._isControl;
            }
            set
            {
                CanWriteProperty("IsControl", true);
                if (!this._isControl.Equals(value))
                {
                    this._isControl = value;
                    PropertyHasChanged("IsControl");
                }
            }
        }
        
        private bool _systemGenerated = false;
        /// <summary>
        /// Gets and sets the SystemGenerated.
        /// </summary>
        /// <value>A <see cref="System.Boolean"/> value.</value>
        public bool SystemGenerated
        {
            get
            {
                CanReadProperty("SystemGenerated", true);
                return this._systemGenerated;
            }
            set
            {
                CanWriteProperty("SystemGenerated", true);
                if (!this._systemGenerated.Equals(value))
                {
                    this._systemGenerated = value;
                    PropertyHasChanged("SystemGenerated");
                }
            }
        }
        
        private int _parentId = 0;
        /// <summary>
        /// Gets and sets the ParentID.
        /// </summary>
        /// <value>A <see cref="System.Int32"/> value.</value>
        public int ParentId
        {
            get
            {
                CanReadProperty("ParentId", true);
                return this._parentId;
            }
            set
            {
                CanWriteProperty("ParentId", true);
                if (!this._parentId.Equals(value))
                {
                    this._parentId = value;
                    PropertyHasChanged("ParentId");
                }
            }
        }
        
        /// <summary>
        /// Setting BalanceCurrent or BalancePrior after loading does not recompute DollarChange or
        /// PercentChange, which are computed only in FetchObject.
        /// </summary>
        private decimal _balanceCurrent = 0;
        /// <summary>
        /// Gets and sets the BalanceCurrent.
        /// </summary>
        /// <value>A <see cref="System.Decimal"/> value.</value>
        public decimal BalanceCurrent
        {
            get
            {
                CanReadProperty("BalanceCurrent", true);
                return this._balanceCurrent;
            }
            set
            {
                CanWriteProperty("BalanceCurrent", true);
                if (!this._balanceCurrent.Equals(value))
                {
                    this._balanceCurrent = value;
                    PropertyHasChanged("BalanceCurrent");
                }
            }
        }

        private decimal _balancePrior = 0;
        /// <summary>
        /// Gets and sets the BalancePrior.
        /// </summary>
        /// <value>A <see cref="System.Decimal"/> value.</value>
        public decimal BalancePrior
        {
            get
            {
                CanReadProperty("BalancePrior", true);
                return this._balancePrior;
            }
            set
            {
                CanWriteProperty("BalancePrior", true);
                if (!this._balancePrior.Equals(value))
                {
                    this._balancePrior = value;
                    PropertyHasChanged("BalancePrior");
                }
            }
        }
        
        /// <summary>
        /// Like _toBudgetDate, this text is read only when the reader has the column and is left
        /// empty otherwise.
        /// </summary>
        private string _fromBudgetDate = string.Empty;
        /// <summary>
        /// Gets the FromBudgetDate.
        /// </summary>
        /// <value>A <see cref="System.String"/> value.</value>
        public string FromBudgetDate
        {
            get { return this._fromBudgetDate; }
        }
        
        private string _toBudgetDate = string.Empty;
        /// <summary>
        /// Gets the ToBudgetDate.
        /// </summary>
        /// <value>A <see cref="System.String"/> value.</value>
        public string ToBudgetDate
        {
            get { return this._toBudgetDate; }
        }
        
        private int _s1Location = 0;
        /// <summary>
        /// Gets and sets the S1Location.
        /// </summary>
        /// <value>A <see cref="System.Int32"/> value.</value>
        public int S1Location
        {
            get
            {
                CanReadProperty("S1Location", true);
                return this._s1Location;
            }
            set
            {
                CanWriteProperty("S1Location", true);
                if (!this._s1Location.Equals(value))
                {
                    this._s1Location = value;
                    PropertyHasChanged("S1Location");
                }
            }
        }
        
        private int _sortOrder = 0;
        /// <summary>
        /// Gets and sets the SortOrder.
        /// </summary>
        /// <value>A <see cref="System.Int32"/> value.</value>
        public int SortOrder
        {
            get
            {
                CanReadProperty("SortOrder", true);
                return this._sortOrder;
            }
            set
            {
                CanWriteProperty("SortOrder", true);
                if (!this._sortOrder.Equals(value))
                {
                    this._sortOrder = value;
                    PropertyHasChanged("SortOrder");
                }
            }
        }
        
        private string _glClassType = string.Empty;
        /// <summary>
        /// Gets and sets the GlClassType.
        /// </summary>
        /// <value>A <see cref="System.String"/> value.</value>
        public string GlClassType
        {
            get
            {
                CanReadProperty("GlClassType", true);
                return this._glClassType;
            }
            set
            {
                CanWriteProperty("GlClassType", true);
                if (value == null) value = string.Empty;
                if (!this._glClassType.Equals(value))
                {
                    this._glClassType = value;
                    PropertyHasChanged("GlClassType");
                }
            }
        }

        private string _completeAccountNumber = string.Empty;
        /// <summary>
        /// Gets and sets the CompleteAccountNumber.
        /// </summary>
        /// <value>A <see cref="System.String"/> value.</value>
        public string CompleteAccountNumber
        {
            get
            {
                CanReadProperty("CompleteAccountNumber", true);
                return this._completeAccountNumber;
            }
            set
            {
                CanWriteProperty("CompleteAccountNumber", true);
                if (value == null) value = string.Empty;
                if (!this._completeAccountNumber.Equals(value))
                {
                    this._completeAccountNumber = value;
                    PropertyHasChanged("CompleteAccountNumber");
                }
            }
        }
        
        /// <summary>
        /// Limited to 2 characters by AddCommonRules; CompleteAccountNumber is limited to 14 and
        /// GlClassType to 25.
        /// </summary>
        private string _s4Department = string.Empty;
        /// <summary>
        /// Gets and sets the S4Department.
        /// </summary>
        /// <value>A <see cref="System.String"/> value.</value>
        public string S4Department
        {
            get
            {
                CanReadProperty("S4Department", true);
                return this._s4Department;
            }
            set
            {
                CanWriteProperty("S4Department", true);
                if (value == null) value = string.Empty;
                if (!this._s4Department.Equals(value))
                {
                    this._s4Department = value;
                    PropertyHasChanged("S4Department");
                }
            }
        }
        
        /// <summary>
        /// With SmartDate(false), an empty date reports DateTime.MaxValue, so PostedDate returns
        /// that value while empty. FetchObject never reads this field, so only PostedDateString
        /// fills it.
        /// </summary>
        private SmartDate _postedDate = new SmartDate(false);
        /// <summary>
        /// Gets the PostedDate.
        /// </summary>
        /// <value>A <see cref="System.DateTime"/> value.</value>
        public DateTime PostedDate
        {
            get
            {
                CanReadProperty("PostedDate", true);
                return this._postedDate.Date;
            }
        }
        
        /// <summary>
        /// Gets and sets the PostedDateString.
        /// </summary>
        /// <value>A <see cref="System.String"/> value.</value>
        public string PostedDateString
        {
            get
            {
                CanReadProperty("PostedDateString", true);
                return this._postedDate.Text;
            }
            set
            {
                CanWriteProperty("PostedDateString", true);
                if (value == null) value = string.Empty;
                if (!this._postedDate.Equals(value))
                {
                    // SmartDate parses the text into its date; an empty string makes the date
                    // empty again.
                    this._postedDate.Text = value;
                    PropertyHasChanged("PostedDateString");
                }
            }
        }

        private int _companyId = 0;
        /// <summary>
        /// Gets and sets the CompanyID.
        /// </summary>
        /// <value>A <see cref="System.Int32"/> value.</value>
        public int CompanyId
        {
            get
            {
                CanReadProperty("CompanyId", true);
                return this._companyId;
            }
            set
            {
                CanWriteProperty("CompanyId", true);
                if (!this._companyId.Equals(value))
                {
                    this._companyId = value;
                    PropertyHasChanged("CompanyId");
                }
            }
        }

        /// <summary>
        /// FetchObject derives this as BalanceCurrent minus BalancePrior. The setter stores any
        /// value without comparing it to the balances.
        /// </summary>
        private decimal _dollarChange = 0;
        /// <summary>
        /// Gets and sets the DollarChange.
        /// </summary>
        /// <value>A <see cref="System.Decimal"/> value.</value>
        public decimal DollarChange
        {
            get
            {
                CanReadProperty("DollarChange", true);
                return this._dollarChange;
            }
            set
            {
                CanWriteProperty("DollarChange", true);
                if (!this._dollarChange.Equals(value))
                {
                    this._dollarChange = value;
                    PropertyHasChanged("DollarChange");
                }
            }
        }

        /// <summary>
        /// Stored as a fraction of the prior balance, not multiplied by 100. For example, prior 200
        /// and current 250 give 50 / 200 = 0.25.
        /// </summary>
        private decimal _percentChange = 0;
        /// <summary>
        /// Gets and sets the PercentChange.
        /// </summary>
        /// <value>A <see cref="System.Decimal"/> value.</value>
        public decimal PercentChange
        {
            get
            {
                CanReadProperty("PercentChange", true);
                return this._percentChange;
            }
            set
            {
                CanWriteProperty("PercentChange", true);
                if (!this._percentChange.Equals(value))
                {
                    this._percentChange = value;
                    PropertyHasChanged("PercentChange");
                }
            }
        }

        public string GLClassDescription
        {
            get
            {
                // Maps the class number to a label. Any number outside 4 to 8, including the
                // default 0 of a new line, gives "ERROR".
                switch (_glClassNumber)
                {
                    case 4: return "Revenue";
                    case 5: return "Cost of Goods Sold";
                    case 6: return "Expenses";
                    case 7: return "Other Income";
                    case 8: return "Other Expense";
                    default: return "ERROR";
                }
            }
        }

        public string SubtotalGroup1
        {
            get
            {
                // Groups the classes under the subtotal they roll into: 4 and 5 share one label, 6
                // has its own, and 7 and 8 share another. The leading space in two of the labels
                // is part of the returned value.
                switch (_glClassNumber)
                {
                    case 4:
                    case 5: return " GROSS PROFIT";
                    case 6: return " ORDINARY INCOME(LOSS)";
                    case 7:
                    case 8: return "NET INCOME(LOSS)";
                    default: return string.Empty;
                }
            }
        }
        public int SubtotalGroupOrder
        {
            get
            {
                // Gives the numeric order of the groups in SubtotalGroup1: class 5 gives 0, class
                // 6 gives 1 and class 8 gives 2. Unknown classes give -1, so they come before
                // every group in an ascending sort.
                switch (_glClassNumber)
                {
                    case 4:
                    case 5: return 0;
                    case 6: return 1;
                    case 7:
                    case 8: return 2;
                    default: return -1;
                }
            }
        }
        /// <summary>
        /// CSLA uses this value as the object's identity, so two lines with the same DatabaseId are
        /// treated as equal. That includes two new lines both created with id 0.
        /// </summary>
        protected override object GetIdValue()
        {
            return _databaseId;
        }

        #endregion

        #region "Validation Rules"
        private void AddCustomRules()
        {
			
        }
        private void AddCommonRules()
        {
            // Each MaxLength rule breaks once the string is longer than its count. StringRequired
            // breaks on an empty LocationName, and because the setters turn null into empty, a
            // null name breaks it too.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("AccountDescription", 255));
			ValidationRules.AddRule(CommonRules.StringRequired, "LocationName");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LocationName", 40));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("GlClassType", 25));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CompleteAccountNumber", 14));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("S4Department", 2));
        }
        /// <summary>
        /// CSLA calls this to register the rules that CheckRules and PropertyHasChanged evaluate.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }
        #endregion

        #region "Authorization Rules"
        /// <summary>
        /// No roles are registered here, so the CanReadProperty and CanWriteProperty checks in the
        /// properties do not restrict anyone.
        /// </summary>
        protected override void AddAuthorizationRules() { }
        #endregion
		
		#region "Factory Methods"
        
        /// <summary>
        /// Used by ProfitLoss Editor ONLY
        /// </summary>
        internal static BudgetProfitLossReportLine NewProfitLossReportLine(int databaseId)
		{
	        // Builds an unsaved line that carries only the given id. The line is new and dirty,
	        // and it stays invalid until LocationName is set.
	        return new BudgetProfitLossReportLine(databaseId);
		}

		/// <summary>
		/// Used by ProfitLoss BusinessListBase and ParentID Cache
		/// </summary>
        internal static BudgetProfitLossReportLine GetProfitLossReportLine(SafeDataReader dr)
        {
            // Builds a line from the reader's current row. The caller must already have called
            // Read, and it keeps ownership of the reader.
            return new BudgetProfitLossReportLine(dr);
        }
		
        private BudgetProfitLossReportLine(int databaseId)
        {
			_databaseId = databaseId;
            // Runs every rule now, so the broken-rule list reflects the empty fields, such as the
            // required LocationName, before any property is set.
            ValidationRules.CheckRules();
            // Marks the line as a child, so it is saved through the parent's calls to Insert,
            // Update and DeleteSelf rather than by calling Save on it.
            MarkAsChild();
        }

        private BudgetProfitLossReportLine(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

		private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
			// Clears IsNew and IsDirty, so a freshly loaded line counts as existing and unchanged.
			// Update then skips it until a setter changes a value.
			MarkOld();
            // business rules
			ValidationRules.CheckRules();
            // check all object rules and property rules
            // get child objects
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            // Fields are assigned directly rather than through the setters, so loading raises no
            // PropertyChanged events. Every column from Database_ID to S4_Department must be in
            // the result, because a missing one throws out of the fetch.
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
            // For example, a current balance of 150 and a prior balance of 100 give a dollar
            // change of 50.
            _dollarChange = _balanceCurrent - _balancePrior;
            try
            {
                // Continuing the example, 50 / 100 gives 0.5. If the prior balance is zero,
                // decimal division throws DivideByZeroException; the catch swallows it and
                // PercentChange stays 0.
                _percentChange = _dollarChange / _balancePrior;
            }
            catch
            {
                //just ignore
            }
            // These three columns are optional. If the reader lacks one, or reading it throws, the
            // exception is swallowed and the field stays empty.
            try { _departmentName = dr.GetString("Department_Name"); }
            catch { }
            try { _fromBudgetDate = dr.GetString("FromBudgetDate"); }
            catch { }
            try { _toBudgetDate = dr.GetString("ToBudgetDate"); }
            catch { }
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }
		
		/// <summary>
		/// The caller supplies and owns the open connection. An unchanged line is skipped, and a
		/// written line is marked old, so a later Update does nothing until a value changes again.
		/// </summary>
		internal void Insert(SqlConnection cn)
        {
			if (!IsDirty) return; 
            ExecuteInsert(cn);
            MarkOld();
            UpdateChildren(cn);
        }

        private void ExecuteInsert(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
				// A CommandTimeout of 0 removes the time limit, so the call waits until the
				// procedure finishes; the update and delete commands do the same.
				cm.CommandTimeout = 0;
				cm.CommandText = "AddProfitLossReportLine";
                AddInsertParameters(cm);
                cm.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Method is provided so new columns can be added without worrying about parameter order.
        /// </summary>
        private void AddInsertParameters(SqlCommand cm)
        {
        }

		/// <summary>
		/// Writes the line only when it has changed since it was loaded or last saved. It then
		/// marks the line old, so a repeated Update does nothing.
		/// </summary>
		internal void Update(SqlConnection cn)
        {
            if (!IsDirty) return;
            if (IsDirty)
            {
                // Update only me and my child objects
                ExecuteUpdate(cn);
                MarkOld();
            }
            // update my children
            UpdateChildren(cn);
        }

        private void ExecuteUpdate(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
				cm.CommandTimeout = 0;
				cm.CommandText = "UpdateProfitLossReportLine";
                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Method is provided so new columns can be added without worrying about parameter order.
        /// </summary>
        private void AddUpdateParameters(SqlCommand cm)
        {
        }

        private void UpdateChildren(SqlConnection cn)
        {
        }
		
		/// <summary>
		/// Deletes the stored row, by DatabaseId, for a changed line that already exists in the
		/// database. A line that was never inserted has no row, so it is skipped.
		/// </summary>
		internal void DeleteSelf(SqlConnection cn)
		{
			if (!IsDirty) return;
            if (IsNew) return; // only delete old items
            ExecuteDelete(cn);
			// After deletion the line is marked new, so IsNew and IsDirty are both true and it
			// reads as an unsaved line again.
			MarkNew();
		}

        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
				cm.CommandTimeout = 0;
				cm.CommandText = "DeleteProfitLossReportLine";
                // Only the key is passed, since it alone identifies the row to delete.
                cm.Parameters.AddWithValue("@Database_ID", this._databaseId);
                cm.ExecuteNonQuery();
            }
       }
		#endregion
    }
}
