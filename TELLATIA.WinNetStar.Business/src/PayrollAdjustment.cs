/*
 * Loads one pay adjustment of one company as a read-only CSLA object. GetPayrollAdjustment passes
 * the adjustment id and company id through the DataPortal to DataPortal_Fetch. That method calls
 * the GetPayrollAdjustment procedure once and reads two result sets from it: the adjustment's own
 * row, then the tax rows, which are handed to PayrollAdjustmentTaxes. The object has no setters,
 * so its values come only from that fetch.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// A pay adjustment of one company, with the payroll taxes it is taken before (pre-tax).
    /// </summary>
    [Serializable()]
    public class PayrollAdjustment : ReadOnlyBase<PayrollAdjustment>
    {
        #region Business Properties

        /// <summary>
        /// Stays 0 when the procedure returns no adjustment row. GetIdValue returns it as the
        /// object's identity.
        /// </summary>
        private int _id;
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }

        private bool _secondaryWithholding;
        /// <summary>
        /// True when the adjustment is subject to secondary withholding instead of being pre-tax.
        /// </summary>
        public bool SecondaryWithholding
        {
            get { return _secondaryWithholding; }
        }

        /// <summary>
        /// Built from the second result set whether or not the first set held a row.
        /// </summary>
        private PayrollAdjustmentTaxes _payrollAdjustmentTaxes;
        public PayrollAdjustmentTaxes PayrollAdjustmentTaxes
        {
            get { return _payrollAdjustmentTaxes; }
        }

        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion

        #region Factory Methods

        private PayrollAdjustment()
        { /* require use of factory methods */ }

        public static PayrollAdjustment GetPayrollAdjustment(int id, int companyid)
        {
            return DataPortal.Fetch<PayrollAdjustment>(new Criteria(id, companyid));
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Carries both keys, because the procedure is filtered by adjustment id and company id
        /// together. It is Serializable so it can cross the data portal.
        /// </summary>
        [Serializable()]
        private class Criteria
        {
            public int Id;
            public int CompanyID;

            public Criteria(int id, int companyid)
            {
                Id = id;
                CompanyID = companyid;
            }
        }

        private void DataPortal_Fetch(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    // No CommandTimeout is set, so the SqlCommand default of 30 seconds applies.
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "GetPayrollAdjustment";
                    cm.Parameters.AddWithValue("@ID", criteria.Id);
                    cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        // The adjustment row comes first, then the taxes it applies to.
                        if (dr.Read())
                        {
                            _id = dr.GetInt32("ID");
                            _secondaryWithholding = dr.GetBoolean("SecondaryWithholding");
                        }
                        // NextResult moves to the tax rows whether or not the first set had a row.
                        // Without it, the tax list would read the adjustment set instead.
                        dr.NextResult();
                        // The reader is disposed when this using block ends, so the tax list must
                        // read its rows during this call.
                        _payrollAdjustmentTaxes = PayrollAdjustmentTaxes.GetPayrollAdjustmentTaxes(dr);
                    }
                }
            }
        }

        #endregion
    }
}
