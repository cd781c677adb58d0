/*
 * Holds one employer-side cost line for a payroll employee: an amount, an optional cap, group and
 * class codes, and a general-ledger debit and credit account, each with an optional reference. It
 * is a CSLA child object. A parent PayrollEmployee creates or loads it through the internal
 * factory methods, and later saves it by calling Insert, Update or DeleteSelf with an open
 * SqlConnection. Edits go through property setters that mark the object dirty and re-run its
 * validation rules. Loading copies a SafeDataReader row into the fields, marks the object old and
 * checks the rules. Saving sends the fields to stored procedures, with zero or empty values
 * written as database nulls.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;
using Csla.Core;
using System.ComponentModel;

namespace TELLATIA.WinNetStar.Business {
    /// <summary>
    /// Used to designate employer costs for a given payroll employee.
    ///T: PayrollEmployeeEmployerCost
    /// </summary>
    [Serializable()]
    public class PayrollEmployeeEmployerCost : BusinessBase<PayrollEmployeeEmployerCost> {
        #region Private Instance Members
        /// <summary>
        /// Shared by every instance in the process and only ever decremented, so the temporary ids
        /// it hands out stay below zero.
        /// </summary>
        private static int _lastId = 0;

        private int _id;
        private int _isTemplate;
        private int _payrollEmployeeID;
        private int _payAdjustmentID;
        private decimal _costAmount;
        private int _groupCodeID;
        private int _classCodeID;
        private int _gLAccountDebitID;
        private int _referenceDebitID;
        private string _referenceDebitDesc = string.Empty;
        private int _gLAccountCreditID;
        private int _referenceCreditID;
        private string _referenceCreditDesc = string.Empty;
        private string _costType = string.Empty;
        private string _maxAmountType = string.Empty;
        private decimal _maxAmount;
        private bool _secondaryWithholding;
        private bool _inactive;
        private string _costDescription = string.Empty;
        private decimal _amountPerPayPeriod;
        private string _referencedToDebit = string.Empty;
        private string _referencedToCredit = string.Empty;
        private string _debitAccountDisplayName = string.Empty;
        private string _creditAccountDisplayName = string.Empty;
        /// <summary>
        /// Starts true and is neither loaded nor saved; its setter does not mark the object dirty.
        /// </summary>
        private bool _selected = true;

        #endregion
        #region Business Properties and Methods
        //begin properties
        [DataObjectField(true, true)]
        public int Id {
            // Read-only to callers; it is set only by the constructor, FetchObject and
            // ExecuteInsert. The attribute flags it as key and identity for data binding.
            get { return _id; }
        }
        /// <summary>
        /// Determines if we are looking at a template...
        ///</summary>
        public int IsTemplate {
            get { return _isTemplate; }
            set {
                // Comparing first means assigning the current value leaves the object clean and
                // raises no notification; most setters below follow this pattern.
                if (!_isTemplate.Equals(value)) {
                    _isTemplate = value;
                    // PropertyHasChanged marks the object dirty, re-runs the rules attached to the
                    // named property and raises the change notification.
                    PropertyHasChanged("IsTemplate");
                }
            }
        }
        /// <summary>
        /// Used to track the employee who will have the payroll employee employer cost designation.
        ///</summary>
        public int PayrollEmployeeID {
            get { return _payrollEmployeeID; }
            set {
                if (!_payrollEmployeeID.Equals(value)) {
                    // Only takes effect through updates; Insert overwrites the field with the
                    // parent's Id before sending it.
                    _payrollEmployeeID = value;
                    PropertyHasChanged("PayrollEmployeeID");
                }
            }
        }
        /// <summary>
        /// Used to track the associated pay adjustment for a given Cost Type.
        ///</summary>
        public int PayAdjustmentID {
            get { return _payAdjustmentID; }
            set {
                if (!_payAdjustmentID.Equals(value)) {
                    _payAdjustmentID = value;
                    PropertyHasChanged("PayAdjustmentID");
                }
            }
        }
        /// <summary>
        /// Used to track the cost amount/percentage for a given Cost Type.
        ///</summary>
        public decimal CostAmount {
            get { return _costAmount; }
            set {
                if (!_costAmount.Equals(value)) {
                    _costAmount = value;
                    PropertyHasChanged("CostAmount");
                    // Also raising MaxAmount keeps the amount pair re-validated together; the
                    // cross-field check is registered on CostAmount, and MaxAmount's setter raises
                    // CostAmount in turn.
                    PropertyHasChanged("MaxAmount");
                }
            }
        }
        /// <summary>
        /// Used to track the group code.
        ///</summary>
        public int GroupCodeID {
            get { return _groupCodeID; }
            set {
                if (!_groupCodeID.Equals(value)) {
                    _groupCodeID = value;
                    PropertyHasChanged("GroupCodeID");
                }
            }
        }
        /// <summary>
        /// Used to track the class code.
        ///</summary>
        public int ClassCodeID {
            get { return _classCodeID; }
            set {
                if (!_classCodeID.Equals(value)) {
                    _classCodeID = value;
                    PropertyHasChanged("ClassCodeID");
                }
            }
        }
        /// <summary>
        /// Used to track the debit account number for a given Cost Type.
        ///</summary>
        public int GLAccountDebitID {
            get { return _gLAccountDebitID; }
            set {
                if (!_gLAccountDebitID.Equals(value)) {
                    _gLAccountDebitID = value;
                    PropertyHasChanged("GLAccountDebitID");
                }
            }
        }
        /// <summary>
        /// Display text loaded with the row; assigning it does not mark the object dirty, and it is
        /// never sent to the database.
        /// </summary>
        public string DebitAccountDisplayName {
            get { return _debitAccountDisplayName; }
            set { _debitAccountDisplayName = value; }
        }
        /// <summary>
        /// Used to link the selected debit ID with the Cost Type selection.
        ///</summary>
        public int ReferenceDebitID {
            get { return _referenceDebitID; }
            set {
                if (!_referenceDebitID.Equals(value)) {
                    _referenceDebitID = value;
                    PropertyHasChanged("ReferenceDebitID");
                    // Raising GLAccountDebitID re-runs ReferenceRequiredDebit, which is attached
                    // to that property, so picking or clearing a reference updates the debit
                    // account's error state at once.
                    PropertyHasChanged("GLAccountDebitID");
                }
            }
        }
        /// <summary>
        /// Used to track the debit account description.
        ///</summary>
        public string ReferenceDebitDesc {
            get { return _referenceDebitDesc; }
            set {
                // Null becomes empty so that the Equals call here and the Length checks in the
                // parameter builders never operate on null.
                if (value == null) { value = string.Empty; }
                if (!_referenceDebitDesc.Equals(value)) {
                    _referenceDebitDesc = value;
                    PropertyHasChanged("ReferenceDebitDesc");
                    // A new description also re-checks the rules on the debit account.
                    PropertyHasChanged("GLAccountDebitID");
                }
            }
        }
        /// <summary>
        /// Used to track the credit account number for a given Cost Type.
        ///</summary>
        public int GLAccountCreditID {
            get { return _gLAccountCreditID; }
            set {
                if (!_gLAccountCreditID.Equals(value)) {
                    _gLAccountCreditID = value;
                    PropertyHasChanged("GLAccountCreditID");
                }
            }
        }
        public string CreditAccountDisplayName {
            get { return _creditAccountDisplayName; }
            set { _creditAccountDisplayName = value; }
        }
        /// <summary>
        /// Used to link the selected credit ID with the Cost Type selection.
        ///</summary>
        public int ReferenceCreditID {
            get { return _referenceCreditID; }
            set {
                if (!_referenceCreditID.Equals(value)) {
                    _referenceCreditID = value;
                    PropertyHasChanged("ReferenceCreditID");
                    // Re-runs ReferenceRequiredCredit, which is attached to GLAccountCreditID.
                    PropertyHasChanged("GLAccountCreditID");
                }
            }
        }
        /// <summary>
        /// Used to track the credit account description.
        ///</summary>
        public string ReferenceCreditDesc {
            get { return _referenceCreditDesc; }
            set {
                if (value == null) { value = string.Empty; }
                if (!_referenceCreditDesc.Equals(value)) {
                    _referenceCreditDesc = value;
                    PropertyHasChanged("ReferenceCreditDesc");
                    // A new description also re-checks the rules on the credit account.
                    PropertyHasChanged("GLAccountCreditID");
                }
            }
        }
        /// <summary>
        /// Used to track the cost type.
        ///</summary>
        public string CostType {
            get { return _costType; }
            set {
                if (value == null) { value = string.Empty; }
                if (!_costType.Equals(value)) {
                    _costType = value;
                    PropertyHasChanged("CostType");
                }
            }
        }
        /// <summary>
        /// Used to track the max amount type for a given Cost Type.
        ///</summary>
        public string MaxAmountType {
            get { return _maxAmountType; }
            set {
                if (value == null) { value = string.Empty; }
                if (!_maxAmountType.Equals(value)) {
                    _maxAmountType = value;
                    PropertyHasChanged("MaxAmountType");
                }
            }
        }
        /// <summary>
        /// Used to track the max amount for a given Cost Type.
        ///</summary>
        public decimal MaxAmount {
            get { return _maxAmount; }
            set {
                if (!_maxAmount.Equals(value)) {
                    _maxAmount = value;
                    PropertyHasChanged("MaxAmount");
                    // Raising CostAmount re-runs ValidateMaxAmountAdjustmentAmount, which is
                    // registered only on CostAmount, so a new cap is checked against the current
                    // amount.
                    PropertyHasChanged("CostAmount");
                }
            }
        }
        /// <summary>
        /// Used to track if the deduction has secondary withholding (ie. creditor is paying instead of employee)
        ///</summary>
        public bool SecondaryWithholding {
            get { return _secondaryWithholding; }
            set {
                if (!_secondaryWithholding.Equals(value)) {
                    _secondaryWithholding = value;
                    PropertyHasChanged("SecondaryWithholding");
                }
            }
        }
        /// <summary>
        /// Used to track the inactive status of the employer cost.
        ///</summary>
        public bool Inactive {
            get { return _inactive; }
            set {
                if (!_inactive.Equals(value)) {
                    _inactive = value;
                    PropertyHasChanged("Inactive");
                }
            }
        }
        /// <summary>
        /// Filled from the Description column on load; assigning it does not mark the object dirty,
        /// and it is not saved.
        /// </summary>
        public string CostDescription {
            get { return _costDescription; }
            set { _costDescription = value; }
        }
        /// <summary>
        /// Assigned without a comparison, so any assignment, even of the current value, marks the
        /// object dirty. The field is not read in FetchObject and is not passed to either stored
        /// procedure.
        /// </summary>
        public decimal AmountPerPayPeriod {
            get { return _amountPerPayPeriod; }
            set {
                _amountPerPayPeriod = value;
                PropertyHasChanged("AmountPerPayPeriod");
            }
        }
        /// <summary>
        /// A non-empty value means the chosen debit account needs a reference, and
        /// ReferenceRequiredDebit reads it. Null is accepted here, unlike in the description
        /// setters; the rule treats null like empty.
        /// </summary>
        public string ReferencedToDebit {
            get { return _referencedToDebit; }
            set {
                _referencedToDebit = value;
                PropertyHasChanged("ReferencedToDebit");
            }
        }
        /// <summary>
        /// Read by ReferenceRequiredCredit in the same way as the debit counterpart.
        /// </summary>
        public string ReferencedToCredit {
            get { return _referencedToCredit; }
            set {
                _referencedToCredit = value;
                PropertyHasChanged("ReferencedToCredit");
            }
        }
        public bool Selected {
            get { return _selected; }
            set { _selected = value; }
        }
        //end properties

        protected override object GetIdValue() {
            // Supplies this object's identity to the framework; for an unsaved object it is the
            // negative temporary id.
            return _id;
        }
        private void AddCustomRules() {

            // Priority 1 places this rule after the default-priority rules on GLAccountDebitID,
            // such as the minimum-value check added in AddCommonRules.
            ValidationRules.AddRule<PayrollEmployeeEmployerCost>(
              ReferenceRequiredDebit, "GLAccountDebitID", 1);

            ValidationRules.AddRule<PayrollEmployeeEmployerCost>(
              ReferenceRequiredCredit, "GLAccountCreditID", 1);

            // Registered at the default priority, beside the minimum-value rule on CostAmount.
            ValidationRules.AddRule<PayrollEmployeeEmployerCost>(
              ValidateMaxAmountAdjustmentAmount, "CostAmount");
        }
        private void AddCommonRules() {

            // Length caps are 255 for the two reference descriptions and 50 for CostType and
            // MaxAmountType.
            ValidationRules.AddRule(
                  CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ReferenceDebitDesc", 255));

            ValidationRules.AddRule(
                  CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ReferenceCreditDesc", 255));

            ValidationRules.AddRule(
                  CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CostType", 50));

            ValidationRules.AddRule(
                  CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("MaxAmountType", 50));
            // A minimum of 1 means an account left at 0 counts as not chosen and fails.
            ValidationRules.AddRule(CommonRules.MinValue<int>,
              new CommonRules.MinValueRuleArgs<int>("GLAccountDebitID", "General Ledger Debit Account", 1));

            ValidationRules.AddRule(CommonRules.MinValue<int>,
              new CommonRules.MinValueRuleArgs<int>("GLAccountCreditID", "General Ledger Credit Account", 1));

            // Zero is allowed here. A negative amount fails even when the cross-field rule lets it
            // through.
            ValidationRules.AddRule(CommonRules.MinValue<decimal>,
              new CommonRules.MinValueRuleArgs<decimal>("CostAmount", "Cost Amount", 0));
        }
        protected override void AddBusinessRules() {
            AddCommonRules();
            AddCustomRules();
        }

        private static bool ReferenceRequiredDebit<T>(T target, RuleArgs e) where T : PayrollEmployeeEmployerCost {
            //check to see requires reference
            if (!string.IsNullOrEmpty(target.ReferencedToDebit) && target.ReferenceDebitID == 0) {
                e.Description = "The General Ledger Debit account used requires a reference.";
                return false;
            }
            return true;
        }
        private static bool ReferenceRequiredCredit<T>(T target, RuleArgs e) where T : PayrollEmployeeEmployerCost {
            //check to see requires reference
            if (!string.IsNullOrEmpty(target.ReferencedToCredit) && target.ReferenceCreditID == 0) {
                e.Description = "The General Ledger Credit account used requires a reference.";
                return false;
            }
            return true;
        }

        private static bool ValidateMaxAmountAdjustmentAmount<T>(T target, RuleArgs e) where T : PayrollEmployeeEmployerCost {
            // The description is set before any test so it is already in place whenever the rule
            // returns false.
            e.Description = "The Max Amount and the Cost Amount must both be positive values.";
            // Example: CostAmount 5 with MaxAmount 0 returns true here without further checks.
            if (target.CostAmount == 0 || target.MaxAmount == 0) { return true; } //don't have to compare anything if one item isn't provided
            // Example: CostAmount 5 with MaxAmount -10 fails. CostAmount -5 with MaxAmount 0 has
            // already passed the line above and is caught only by the minimum-value rule on
            // CostAmount.
            if (target.MaxAmount < 0 || target.CostAmount < 0) { return false; } //Max Amount and Cost Amount must be positive

            return true;
        }



        #endregion
        #region Factory Methods
        /// <summary>
        /// Used by the parent for a fresh cost line; the private constructor assigns it a temporary
        /// id and checks its rules.
        /// </summary>
        internal static PayrollEmployeeEmployerCost NewPayrollEmployeeEmployerCost() {
            return new PayrollEmployeeEmployerCost();
        }

        /// <summary>
        /// Builds an object from the reader's current row without advancing the reader.
        /// </summary>
        internal static PayrollEmployeeEmployerCost GetPayrollEmployeeEmployerCost(SafeDataReader dr) {
            return new PayrollEmployeeEmployerCost(dr);
        }
        private PayrollEmployeeEmployerCost() {
            // Rules run before any edit, so a new object reports broken rules at once, for
            // instance both general-ledger accounts still at 0.
            ValidationRules.CheckRules();
            // As a child, the object is saved through its parent rather than on its own.
            MarkAsChild();
            // Interlocked keeps ids distinct when objects are created on several threads; the
            // first object gets -1, the next -2.
            _id = System.Threading.Interlocked.Decrement(ref _lastId);
        }
        private PayrollEmployeeEmployerCost(SafeDataReader dr) {
            // Marked as a child before Fetch so the loaded object has child status from the start.
            MarkAsChild();
            Fetch(dr);
        }
        private void Fetch(SafeDataReader dr) {
            FetchObject(dr);
            // MarkOld after the fields are copied clears the new and dirty state, so a freshly
            // loaded row is not written again until it is edited. Rules are then checked on the
            // loaded values.
            MarkOld();
            ValidationRules.CheckRules();
            // FetchChildren and UpdateChildren have empty bodies, so there are no nested objects
            // to load or save.
            FetchChildren(dr);
        }
        private void FetchObject(SafeDataReader dr) {
            // SafeDataReader returns 0, an empty string or false for database nulls. This is why
            // zero and empty stand for "absent" throughout, and why the save code writes DBNull
            // for them.
            _id = dr.GetInt32("ID");
            _isTemplate = dr.GetInt32("IsTemplate");
            _payrollEmployeeID = dr.GetInt32("PayrollEmployeeID");
            _payAdjustmentID = dr.GetInt32("PayAdjustmentID");
            _costAmount = dr.GetDecimal("CostAmount");
            _groupCodeID = dr.GetInt32("GroupCodeID");
            _classCodeID = dr.GetInt32("ClassCodeID");
            _gLAccountDebitID = dr.GetInt32("GLAccountDebitID");
            _referenceDebitID = dr.GetInt32("ReferenceDebitID");
            _referenceDebitDesc = dr.GetString("ReferenceDebitDesc");
            _gLAccountCreditID = dr.GetInt32("GLAccountCreditID");
            _referenceCreditID = dr.GetInt32("ReferenceCreditID");
            _referenceCreditDesc = dr.GetString("ReferenceCreditDesc");
            _costType = dr.GetString("CostType");
            _maxAmountType = dr.GetString("MaxAmountType");
            _maxAmount = dr.GetDecimal("MaxAmount");
            _secondaryWithholding = dr.GetBoolean("SecondaryWithholding");
            _costDescription = dr.GetString("Description");
            _referencedToDebit = dr.GetString("ReferencedToDebit");
            _referencedToCredit = dr.GetString("ReferencedToCredit");
            _inactive = dr.GetBoolean("Inactive");
            _debitAccountDisplayName = dr.GetString("DebitAccountDisplayName");
            _creditAccountDisplayName = dr.GetString("CreditAccountDisplayName");
        }
        private void FetchChildren(SafeDataReader dr) {
        }
        internal void Insert(SqlConnection cn, PayrollEmployee parent) {
            // A clean object, new or not, is not written at all.
            if (!IsDirty)
                return;
            // ExecuteInsert stores the real id before MarkOld, so the object becomes old with its
            // database id.
            ExecuteInsert(cn, parent);
            MarkOld();
            UpdateChildren(cn);
        }
        private void ExecuteInsert(SqlConnection cn, PayrollEmployee parent) {
            // The command is disposed after use; the connection stays open and remains the
            // caller's.
            using (SqlCommand cm = cn.CreateCommand()) {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "AddPayrollEmployeeEmployerCost";

                AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
                // The cast expects the procedure to set @NewID; a DBNull value there would throw
                // InvalidCastException.
                _id = (int)cm.Parameters["@NewID"].Value;
            }
        }
        private void AddInsertParameters(SqlCommand cm, PayrollEmployee parent) {
            // parent stuff
            _payrollEmployeeID = parent.Id;

            cm.Parameters.AddWithValue("@IsTemplate", _isTemplate);
            cm.Parameters.AddWithValue("@PayrollEmployeeID", _payrollEmployeeID);
            cm.Parameters.AddWithValue("@PayAdjustmentID", _payAdjustmentID);
            cm.Parameters.AddWithValue("@CostAmount", _costAmount);
            // Zero maps to DBNull, the reverse of the SafeDataReader mapping on load; the same
            // pattern follows for the other optional ids and strings.
            if (_groupCodeID != 0) {
                cm.Parameters.AddWithValue("@GroupCodeID", _groupCodeID);
            } else {
                cm.Parameters.AddWithValue("@GroupCodeID", System.DBNull.Value);
            }
            if (_classCodeID != 0) {
                cm.Parameters.AddWithValue("@ClassCodeID", _classCodeID);
            } else {
                cm.Parameters.AddWithValue("@ClassCodeID", System.DBNull.Value);
            }
            // The account ids are sent as they are; the minimum-value rules expect each to be at
            // least 1.
            cm.Parameters.AddWithValue("@GLAccountDebitID", _gLAccountDebitID);
            if (_referenceDebitID != 0) {
                cm.Parameters.AddWithValue("@ReferenceDebitID", _referenceDebitID);
            } else {
                cm.Parameters.AddWithValue("@ReferenceDebitID", System.DBNull.Value);
            }
            if (_referenceDebitDesc.Length > 0) {
                cm.Parameters.AddWithValue("@ReferenceDebitDesc", _referenceDebitDesc);
            } else {
                cm.Parameters.AddWithValue("@ReferenceDebitDesc", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@GLAccountCreditID", _gLAccountCreditID);
            if (_referenceCreditID != 0) {
                cm.Parameters.AddWithValue("@ReferenceCreditID", _referenceCreditID);
            } else {
                cm.Parameters.AddWithValue("@ReferenceCreditID", System.DBNull.Value);
            }
            if (_referenceCreditDesc.Length > 0) {
                cm.Parameters.AddWithValue("@ReferenceCreditDesc", _referenceCreditDesc);
            } else {
                cm.Parameters.AddWithValue("@ReferenceCreditDesc", System.DBNull.Value);
            }
            if (_costType.Length > 0) {
                cm.Parameters.AddWithValue("@CostType", _costType);
            } else {
                cm.Parameters.AddWithValue("@CostType", System.DBNull.Value);
            }
            if (_maxAmountType.Length > 0) {
                cm.Parameters.AddWithValue("@MaxAmountType", _maxAmountType);
            } else {
                cm.Parameters.AddWithValue("@MaxAmountType", System.DBNull.Value);
            }
            // A MaxAmount of 0 is stored as null, so 0 and null read back as the same value.
            if (_maxAmount != 0) {
                cm.Parameters.AddWithValue("@MaxAmount", _maxAmount);
            } else {
                cm.Parameters.AddWithValue("@MaxAmount", System.DBNull.Value);
            }
            // False goes out as DBNull rather than 0; SafeDataReader reads it back as false, so
            // the value survives the round trip. Inactive, by contrast, is always sent as a plain
            // boolean.
            if (_secondaryWithholding) {
                cm.Parameters.AddWithValue("@SecondaryWithholding", _secondaryWithholding);
            } else {
                cm.Parameters.AddWithValue("@SecondaryWithholding", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@Inactive", _inactive);
            // The parameter is output-only, so the temporary id passed in is ignored;
            // ExecuteInsert reads the value the procedure sets.
            cm.Parameters.AddWithValue("@NewID", _id);
            cm.Parameters["@NewID"].Direction = System.Data.ParameterDirection.Output;
        }

        internal void Update(SqlConnection cn, PayrollEmployee parent) {
            // Returns early for a clean object; otherwise the row is rewritten and the object
            // marked old.
            if (!IsDirty)
                return;
            if (base.IsDirty) {
                ExecuteUpdate(cn, parent);
                MarkOld();
            }
            UpdateChildren(cn);
        }
        private void ExecuteUpdate(SqlConnection cn, PayrollEmployee parent) {
            using (SqlCommand cm = cn.CreateCommand()) {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "UpdatePayrollEmployeeEmployerCost";
                AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Unlike the insert, PayrollEmployeeID comes from the field rather than from the parent,
        /// and the parent argument is not read here.
        /// </summary>
        private void AddUpdateParameters(SqlCommand cm, PayrollEmployee parent) {
            cm.Parameters.AddWithValue("@ID", _id);
            cm.Parameters.AddWithValue("@IsTemplate", _isTemplate);
            cm.Parameters.AddWithValue("@PayrollEmployeeID", _payrollEmployeeID);
            cm.Parameters.AddWithValue("@PayAdjustmentID", _payAdjustmentID);
            cm.Parameters.AddWithValue("@CostAmount", _costAmount);
            if (_groupCodeID != 0) {
                cm.Parameters.AddWithValue("@GroupCodeID", _groupCodeID);
            } else {
                cm.Parameters.AddWithValue("@GroupCodeID", System.DBNull.Value);
            }
            if (_classCodeID != 0) {
                cm.Parameters.AddWithValue("@ClassCodeID", _classCodeID);
            } else {
                cm.Parameters.AddWithValue("@ClassCodeID", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@GLAccountDebitID", _gLAccountDebitID);
            if (_referenceDebitID != 0) {
                cm.Parameters.AddWithValue("@ReferenceDebitID", _referenceDebitID);
            } else {
                cm.Parameters.AddWithValue("@ReferenceDebitID", System.DBNull.Value);
            }
            if (_referenceDebitDesc.Length > 0) {
                cm.Parameters.AddWithValue("@ReferenceDebitDesc", _referenceDebitDesc);
            } else {
                cm.Parameters.AddWithValue("@ReferenceDebitDesc", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@GLAccountCreditID", _gLAccountCreditID);
            if (_referenceCreditID != 0) {
                cm.Parameters.AddWithValue("@ReferenceCreditID", _referenceCreditID);
            } else {
                cm.Parameters.AddWithValue("@ReferenceCreditID", System.DBNull.Value);
            }
            if (_referenceCreditDesc.Length > 0) {
                cm.Parameters.AddWithValue("@ReferenceCreditDesc", _referenceCreditDesc);
            } else {
                cm.Parameters.AddWithValue("@ReferenceCreditDesc", System.DBNull.Value);
            }
            if (_costType.Length > 0) {
                cm.Parameters.AddWithValue("@CostType", _costType);
            } else {
                cm.Parameters.AddWithValue("@CostType", System.DBNull.Value);
            }
            if (_maxAmountType.Length > 0) {
                cm.Parameters.AddWithValue("@MaxAmountType", _maxAmountType);
            } else {
                cm.Parameters.AddWithValue("@MaxAmountType", System.DBNull.Value);
            }
            if (_maxAmount != 0) {
                cm.Parameters.AddWithValue("@MaxAmount", _maxAmount);
            } else {
                cm.Parameters.AddWithValue("@MaxAmount", System.DBNull.Value);
            }
            if (_secondaryWithholding) {
                cm.Parameters.AddWithValue("@SecondaryWithholding", _secondaryWithholding);
            } else {
                cm.Parameters.AddWithValue("@SecondaryWithholding", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@Inactive", _inactive);
        }
        private void UpdateChildren(SqlConnection cn) {
        }
        internal void DeleteSelf(SqlConnection cn) {
            // The framework marks a deleted object dirty, so this early exit skips only objects
            // with no pending change.
            if (!IsDirty)
                return;
            // A new object was never stored, so there is no row to delete.
            if (base.IsNew)
                return;
            ExecuteDelete(cn);
            // tell the object it has been deleted so the system
            // knows to call the Insert stored procedure next time
            MarkNew();
        }
        private void ExecuteDelete(SqlConnection cn) {
            using (SqlCommand cm = cn.CreateCommand()) {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "DeletePayrollEmployeeEmployerCost";
                cm.Parameters.AddWithValue("@ID", _id);
                cm.ExecuteNonQuery();
            }
        }
        #endregion

    }
}
