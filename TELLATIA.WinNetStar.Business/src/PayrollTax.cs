using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// A payroll tax (federal, state or local withholding, or an employer tax) with its bracket
    /// table for one tax year and company.
    /// </summary>
    [Serializable]
    public class PayrollTax : BusinessBase<PayrollTax>
    {
        #region Business Methods

        private int _id;
        private string _description = string.Empty;
        private string _filingStatus = string.Empty;
        private decimal _exemptionAmount;
        private decimal _dependentCredit;
        private decimal _allowanceCutOff;
        private decimal _reducedAllowanceAmt;
        private bool _multipleRateType;
        private bool _roundToNearestDollar;
        private int _taxingJurisdictionID;
        private PayrollTaxTables _payrollTaxTables = PayrollTaxTables.NewPayrollTaxTables();

        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }

        public string Description
        {
            get { return _description; }
        }

        public string FilingStatus
        {
            get { return _filingStatus; }
        }

        /// <summary>
        /// Annual allowance for each exemption claimed.
        /// </summary>
        public decimal ExemptionAmount
        {
            get { return _exemptionAmount; }
        }

        /// <summary>
        /// Annual credit for each dependent claimed.
        /// </summary>
        public decimal DependentCredit
        {
            get { return _dependentCredit; }
        }

        /// <summary>
        /// Annual wages up to which the full dependent credit applies; above it the reduced amount
        /// applies.
        /// </summary>
        public decimal AllowanceCutOff
        {
            get { return _allowanceCutOff; }
        }

        public decimal ReducedAllowanceAmt
        {
            get { return _reducedAllowanceAmt; }
        }

        /// <summary>
        /// True for a bracket tax worked on annual wages; false for a flat-rate tax whose single
        /// table row holds the rate and, in TaxAmount, the yearly ceiling.
        /// </summary>
        public bool MultipleRateType
        {
            get { return _multipleRateType; }
        }

        public bool RoundToNearestDollar
        {
            get { return _roundToNearestDollar; }
        }

        /// <summary>
        /// Keys the supplemental items (deductions, allowances) of the tax's jurisdiction.
        /// </summary>
        public int TaxingJurisdictionID
        {
            get { return _taxingJurisdictionID; }
        }

        public PayrollTaxTables payrollTaxTables
        {
            get { return _payrollTaxTables; }
        }

        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion

        #region Factory Methods

        private PayrollTax()
        { /* require use of factory methods */ }

        /// <summary>
        /// Loads the tax with the bracket rows of the tax year and company. w4step2checked picks
        /// the rows for employees who checked step 2 of the W-4 (multiple jobs or spouse works).
        /// </summary>
        public static PayrollTax GetPayrollTax(int id, int taxyear, int companyid, bool w4step2checked)
        {
            return DataPortal.Fetch<PayrollTax>(new Criteria(id, taxyear, companyid, w4step2checked));
        }

        [Serializable()]
        private class Criteria
        {
            public int Id;
            public int TaxYear;
            public int CompanyID;
            public bool W4Step2Checked;

            public Criteria(int id, int taxyear, int companyid, bool w4step2checked)
            {
                Id = id;
                TaxYear = taxyear;
                CompanyID = companyid;
                W4Step2Checked = w4step2checked;
            }
        }

        #endregion

        #region Data Access

        private void DataPortal_Fetch(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "GetPayrollTax";
                    cm.Parameters.AddWithValue("@ID", criteria.Id);
                    cm.Parameters.AddWithValue("@TaxYear", criteria.TaxYear);
                    cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                    cm.Parameters.AddWithValue("@W4Step2Checked", criteria.W4Step2Checked);
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        // The tax row comes first, then its bracket rows as a second result set.
                        if (dr.Read())
                        {
                            FetchObject(dr);
                        }
                        dr.NextResult();
                        _payrollTaxTables = PayrollTaxTables.GetPayrollTaxTables(dr);
                    }
                }
            }
        }

        private void FetchObject(SafeDataReader dr)
        {
            _id = dr.GetInt32("ID");
            _description = dr.GetString("Description");
            _filingStatus = dr.GetString("FilingStatus");
            _exemptionAmount = dr.GetDecimal("ExemptionAmount");
            _dependentCredit = dr.GetDecimal("DependentCredit");
            _allowanceCutOff = dr.GetDecimal("AllowanceCutOff");
            _reducedAllowanceAmt = dr.GetDecimal("ReducedAllowanceAmt");
            _multipleRateType = dr.GetBoolean("MultipleRateType");
            _roundToNearestDollar = dr.GetBoolean("RoundToNearestDollar");
            _taxingJurisdictionID = dr.GetInt32("TaxingJurisdictionID");
        }

        #endregion
    }
}
