using System;
using Csla;
using Csla.Data;
using Csla.Validation;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// Item (editable child object).<br/>
	/// This is a generated <see cref="PayrollTaxTable"/> business object.
	/// This class is a child object of <see cref="PayrollTax"/>.
	/// </summary>
	[Serializable]
	public class PayrollTaxTable : BusinessBase<PayrollTaxTable>
	{
	
		#region Business Methods

        /// <summary>
        /// Shared by every instance in the process; each new object takes the next lower value, so
        /// unsaved rows get distinct negative ids that cannot clash with database identities.
        /// </summary>
        private static int _lastId;
        private decimal _over = 0.00M;
        private decimal _butNotOver = 0.00M;
        private decimal _taxAmount = 0.00M;
        private decimal _taxPercentage = 0.00M;
        private decimal _ofExcessOver = 0.00M;

		private int _id;
        private int _payrollTaxID;
        private int _taxYear;
        private int _companyID;


		/// <summary>
        /// Gets or sets the W4Step2 Checked .
		/// </summary>
		public bool W4Step2Checked
		{
			get
            { 
                return _w4Step2Checked;
            }
			set
			{
				if (!_w4Step2Checked.Equals(value))
				{
					_w4Step2Checked = value;
                    PropertyHasChanged("W4Step2Checked");
				}
			}
		}

        private bool _w4Step2Checked;

        /// <summary>
        /// Gets the Id value
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }

		/// <summary>
        /// Gets or sets the Payroll Tax ID .
		/// </summary>
		public int PayrollTaxID
		{
			get
            { 
                return _payrollTaxID;
            }
			set
			{
				if (!_payrollTaxID.Equals(value))
				{
					_payrollTaxID = value;
                    PropertyHasChanged("PayrollTaxID");
				}
			}
		}
        /// <summary>
        /// Gets or sets the Tax Year value.
        /// </summary>
        public int TaxYear
        {
            get
            {
                return _taxYear;
            }
            set
            {
                if (!_taxYear.Equals(value))
                {
                    _taxYear = value;
                    PropertyHasChanged("TaxYear");
                }
            }
        }

        /// <summary>
        /// Gets or sets the CompanyID value.
        /// </summary>
        public int CompanyID
        {
            get
            {
                return _companyID;
            }
            set
            {
                if (!_companyID.Equals(value))
                {
                    _companyID = value;
                    PropertyHasChanged("CompanyID");
                }
            }
        }
        /// <summary>
        /// Gets or sets the Over value.
        /// </summary>
        public decimal Over
        {
            get
            {
                return _over;
            }
            set
            {
                if (!_over.Equals(value))
                {
                    _over = value;
                    PropertyHasChanged("Over");
                }
            }
        }

        /// <summary>
        /// Gets or sets the ButNotOver value.
        /// </summary>
        public decimal ButNotOver
        {
            get
            {
                return _butNotOver;
            }
            set
            {
                if (!_butNotOver.Equals(value))
                {
                    _butNotOver = value;
                    PropertyHasChanged("ButNotOver");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Tax Amount .
        /// </summary>
        public decimal TaxAmount
        {
            get
            {
                return _taxAmount;
            }
            set
            {
                if (!_taxAmount.Equals(value))
                {
                    _taxAmount = value;
                    PropertyHasChanged("TaxAmount");
                }
            }
        }

        /// <summary>
        /// Gets or sets the  Tax Percentage value.
        /// </summary>
        public decimal TaxPercentage
        {
            get
            {
                return _taxPercentage;
            }
            set
            {
                if (!_taxPercentage.Equals(value))
                {
                    _taxPercentage = value;
                    PropertyHasChanged("TaxPercentage");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Of Excess Over .
        /// </summary>

        public decimal OfExcessOver
        {
            get
            {
                return _ofExcessOver;
            }
            set
            {
                if (!_ofExcessOver.Equals(value))
                {
                    _ofExcessOver = value;
                    PropertyHasChanged("OfExcessOver");
                }
            }
        }

        /// <summary>
        /// Returns the Id as value of the PayrollTaxTable
        /// </summary>
        /// <returns></returns>
        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion

        #region Validation Rules

        /// <summary>
        /// Add object-specific rules
        /// </summary>
        private void AddCustomRules()
        {
        }



        /// <summary>
        /// Add common rules for this object's properties.
        /// </summary>
        private void AddCommonRules()
        {

        }
        /// <summary>
        /// Add object business rules
        /// </summary>
        protected override void AddBusinessRules()
        {

            AddCommonRules();
            AddCustomRules();
             // Every amount must be zero or more; a negative value leaves the object invalid until
             // it is corrected.
             ValidationRules.AddRule(CommonRules.MinValue<decimal>, new Csla.Validation.CommonRules.MinValueRuleArgs<decimal>("Over", 0.00M));
             ValidationRules.AddRule(CommonRules.MinValue<decimal>, new Csla.Validation.CommonRules.MinValueRuleArgs<decimal>("ButNotOver", 0.00M));
             ValidationRules.AddRule(CommonRules.MinValue<decimal>, new Csla.Validation.CommonRules.MinValueRuleArgs<decimal>("TaxAmount", 0.00M));
             ValidationRules.AddRule(CommonRules.MinValue<decimal>, new Csla.Validation.CommonRules.MinValueRuleArgs<decimal>("TaxPercentage", 0.00M));
             ValidationRules.AddRule(CommonRules.MinValue<decimal>, new Csla.Validation.CommonRules.MinValueRuleArgs<decimal>("OfExcessOver", 0.00M));


             }
      
      
        /// <summary>
        /// Walks every row of the parent list and fails on the first row whose Over differs from
        /// OfExcessOver. A row with no parent list always passes.
        /// </summary>
        private static bool InconsistentValues<T>(T target, RuleArgs e)
            where T : PayrollTaxTable
        {
            // A direct cast, so a parent of any other type throws here rather than being skipped.
            PayrollTaxTables tables = (PayrollTaxTables)target.Parent;
            if (tables != null)
            {
                foreach (PayrollTaxTable t in tables)
                {

                    if (t._over != t._ofExcessOver)
                    {
                        e.Description = "The [Over] and [Of Excess Over] amounts must be the same.";
                        return false;
                    }
                 }
            }
            return true;
        }


        #endregion

        #region Factory Methods



        /// <summary>
        /// Factory method. Creates a new <see cref="PayrollTaxTable"/> object.
        /// </summary>
        /// <returns>A reference to the created <see cref="PayrollTaxTable"/> object.</returns>
        internal static PayrollTaxTable NewPayrollTaxTable()
        {
            return new PayrollTaxTable();
        }

        /// <summary>
        /// Factory method. Loads a <see cref="PayrollTaxTable"/> object from the given DataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        /// <returns>A reference to the fetched <see cref="PayrollTaxTable"/> object.</returns>
        internal static PayrollTaxTable GetPayrollTaxTable(SafeDataReader dr)
        {
            return new PayrollTaxTable(dr);
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PayrollTaxTable"/> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private PayrollTaxTable()
        {
            /* Use factory methods and do not use direct creation. */
            ValidationRules.CheckRules();
            MarkAsChild();
            // Interlocked keeps the decrement atomic when objects are created on several threads,
            // so two new rows never share the same temporary id.
            _id = System.Threading.Interlocked.Decrement(ref _lastId);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PayrollTaxTable"/> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private PayrollTaxTable(SafeDataReader dr)
        {
            MarkAsChild();

            Fetch(dr);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Loads a <see cref="PayrollTaxTable"/> object from a SafeDataReader.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
            // Marking the object old right after loading means it is neither new nor dirty until a
            // property actually changes.
            MarkOld();
            // check all object rules and property rules
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
                       
            _id  =  dr.GetInt32("ID");
            _payrollTaxID = dr.GetInt32("PayrollTaxID");
            _taxYear = dr.GetInt32("TaxYear");
            _companyID = dr.GetInt32("CompanyID");
            _over = dr.GetDecimal("Over");
            _butNotOver = dr.GetDecimal("ButNotOver");
            _taxAmount = dr.GetDecimal("TaxAmount");
            _taxPercentage = dr.GetDecimal("TaxPercentage");
            _ofExcessOver = dr.GetDecimal("OfExcessOver");
            // The W4Step2Checked column is read inside a catch-all, so a result set without it, or
            // any read error, loads the flag as false instead of failing the fetch.
            try
            {
                _w4Step2Checked = dr.GetBoolean("W4Step2Checked");
            }
            catch
            {
                _w4Step2Checked = false;
            }

        }



        private void FetchChildren(SafeDataReader dr)
        {
        }




        /// <summary>
        /// Inserts a new <see cref="PayrollTaxTable"/> object in the database.
        /// </summary>
        /// <param name="cn">The SqlConnection to use.</param>
        /// <param name="parent">The parent payroll tax.</param>
        internal void Insert(SqlConnection cn, PayrollTax parent)
        {
            // A clean object is skipped entirely, so nothing is written and no new id is assigned.
            if (!IsDirty)
                return;

            ExecuteInsert(cn, parent);
            // MarkOld runs only after the insert succeeds; if the procedure throws, the object
            // stays new and keeps its negative id.
            MarkOld();

            // update child objects
            UpdateChildren(cn);
        }

        private void ExecuteInsert(SqlConnection cn, PayrollTax parent)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "AddPayrollTaxTable";
                
                AddInsertParameters(cm, parent);
  
                cm.ExecuteNonQuery();
  
                // get new identity
                _id = (int)cm.Parameters["@NewID"].Value;
  
            }
        }
        private void AddInsertParameters(SqlCommand cm, PayrollTax parent)
        {
            // The parent's id overwrites whatever PayrollTaxID was set, so the row is always saved
            // under the parent it belongs to.
            _payrollTaxID = parent.Id;


                cm.Parameters.AddWithValue("@PayrollTaxID", _payrollTaxID);
                cm.Parameters.AddWithValue("@TaxYear", _taxYear);
                cm.Parameters.AddWithValue("@CompanyID", _companyID);
                cm.Parameters.AddWithValue("@Over", _over);
                cm.Parameters.AddWithValue("@ButNotOver", _butNotOver);
                cm.Parameters.AddWithValue("@TaxAmount", _taxAmount);
                cm.Parameters.AddWithValue("@TaxPercentage", _taxPercentage);
                cm.Parameters.AddWithValue("@OfExcessOver", _ofExcessOver);
                // The temporary negative id is sent only to give the output parameter a value and
                // type; the real id comes back in it.
                cm.Parameters.AddWithValue("@NewID", _id);
                cm.Parameters.AddWithValue("@W4Step2Checked", _w4Step2Checked);

            // Marked as output after it is added, so the database value replaces the sent one once
            // the command runs.
            cm.Parameters["@NewID"].Direction = System.Data.ParameterDirection.Output;
        }

        /// <summary>
        /// Updates in the database all changes made to the <see cref="PayrollTaxTable"/> object.
        /// </summary>
        /// <param name="cn">The SqlConnection to use.</param>
        /// <param name="parent">The parent payroll tax.</param>
        internal void Update(SqlConnection cn, PayrollTax parent)
        {
            if (!IsDirty)
                return;

            // Only the object's own changes trigger the update procedure; UpdateChildren still
            // runs either way.
            if (base.IsDirty)
            {
                ExecuteUpdate(cn, parent);
                MarkOld();
            }

            // update child objects
            UpdateChildren(cn);

        }

        /// <summary>
        /// Updates the in database.
        /// </summary>
        /// <param name="cn">The cn.</param>
        /// <param name="parent">The parent payroll tax.</param>
        private void ExecuteUpdate(SqlConnection cn, PayrollTax parent)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "UpdatePayrollTaxTable";

                AddUpdateParameters(cm, parent);

                cm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Adds the update parameters.
        /// </summary>
        /// <param name="cm">The cm.</param>
        /// <param name="parent">The parent payroll tax.</param>
        private void AddUpdateParameters(SqlCommand cm, PayrollTax parent)
        {
                // The id identifies the row to change; PayrollTaxID is sent as stored, not re-read
                // from the parent as on insert.
                cm.Parameters.AddWithValue("@ID", _id);
                cm.Parameters.AddWithValue("@PayrollTaxID", _payrollTaxID);
                cm.Parameters.AddWithValue("@TaxYear", _taxYear);
                cm.Parameters.AddWithValue("@CompanyID", _companyID);
                cm.Parameters.AddWithValue("@Over", _over);
                cm.Parameters.AddWithValue("@ButNotOver", _butNotOver);
                cm.Parameters.AddWithValue("@TaxAmount", _taxAmount);
                cm.Parameters.AddWithValue("@TaxPercentage", _taxPercentage);
                cm.Parameters.AddWithValue("@OfExcessOver", _ofExcessOver);
                cm.Parameters.AddWithValue("@W4Step2Checked", _w4Step2Checked);
        }
        /// <summary>
        /// Updates all child objects.
        /// </summary>
        /// <param name="cn">The SqlConnection to use.</param>
        private void UpdateChildren(SqlConnection cn)
        {
        }

        /// <summary>
        /// Self deletes the <see cref="PayrollTaxTable"/> object from database.
        /// </summary>
        /// <param name="cn">The SqlConnection to use.</param>
        internal void DeleteSelf(SqlConnection cn)
        {
            // Returns early for a clean object, so a deleted row that has not been changed since
            // loading is not removed here.
            if (!IsDirty)
                return;

            // A row that was never inserted has nothing in the database to delete.
            if (base.IsNew)
                return;

            ExecuteDelete(cn);
            // After deleting, the object is marked new so a later save would insert it again
            // rather than update a missing row.
            MarkNew();
        }

        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "DeletePayrollTaxTable";
                cm.Parameters.AddWithValue("@ID", _id);

                cm.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
