/*
 * Loads one read-only snapshot of a customer's credit and aging figures for a given party,
 * location and company. GetCustomerAgingMetrics packs the three ids into a Criteria and fetches
 * through the CSLA data portal. DataPortal_Fetch opens a connection inside a transaction scope,
 * ExecuteFetch calls the GetCustomerAgingMetrics stored procedure, and FetchObject copies the
 * first returned row into the private fields. The public properties expose those fields through
 * getters only, so nothing changes after the fetch. When the procedure returns no row, the payment
 * terms stay an empty string and every figure stays zero.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class CustomerAgingMetrics : ReadOnlyBase<CustomerAgingMetrics>
    {

        /// <summary>
        /// Starts as an empty string and is replaced only when a row is read.
        /// </summary>
        private string _CurrentPaymentTerms = string.Empty;
        public string CurrentPaymentTerms
        {
            get
            {
                return _CurrentPaymentTerms;
            }
        }

        /// <summary>
        /// Each decimal figure below is zero until FetchObject reads a row.
        /// </summary>
        private decimal _CreditLimit = default(decimal);
        public decimal CreditLimit
        {
            get
            {
                return _CreditLimit;
            }
        }

        private decimal _CurrentBalance = default(decimal);
        public decimal CurrentBalance
        {
            get
            {
                return _CurrentBalance;
            }
        }

        private decimal _AvailableCredit = default(decimal);
        public decimal AvailableCredit
        {
            get
            {
                return _AvailableCredit;
            }
        }

        private decimal _AvgBalanceInception = default(decimal);
        public decimal AvgBalanceInception
        {
            get
            {
                return _AvgBalanceInception;
            }
        }

        private decimal _AvgBalance12Months = default(decimal);
        public decimal AvgBalance12Months
        {
            get
            {
                return _AvgBalance12Months;
            }
        }

        private decimal _AvgBalance6Months = default(decimal);
        public decimal AvgBalance6Months
        {
            get
            {
                return _AvgBalance6Months;
            }
        }

        private decimal _HighestBalanceInception = default(decimal);
        public decimal HighestBalanceInception
        {
            get
            {
                return _HighestBalanceInception;
            }
        }

        private decimal _HighestBalance12Months = default(decimal);
        public decimal HighestBalance12Months
        {
            get
            {
                return _HighestBalance12Months;
            }
        }

        private decimal _HighestBalance6Months = default(decimal);
        public decimal HighestBalance6Months
        {
            get
            {
                return _HighestBalance6Months;
            }
        }

        private decimal _AvgDaysToPayInception = default(decimal);
        public decimal AvgDaysToPayInception
        {
            get
            {
                return _AvgDaysToPayInception;
            }
        }

        private decimal _AvgDaysToPay12Months = default(decimal);
        public decimal AvgDaysToPay12Months
        {
            get
            {
                return _AvgDaysToPay12Months;
            }
        }
        private decimal _AvgDaysToPay6Months = default(decimal);
        public decimal AvgDaysToPay6Months
        {
            get
            {
                return _AvgDaysToPay6Months;
            }
        }

        /// <summary>
        /// Serializable so the three ids can travel through the data portal.
        /// </summary>
        [Serializable()]
        private class Criteria
        {
            public int PartyID;
            public int LocationID;
            public int CompanyID;
            public Criteria(int partyid, int locationid, int companyid)
            {
                PartyID = partyid;
                LocationID = locationid;
                CompanyID = companyid;
            }
        }

        /// <summary>
        /// The private constructor leaves GetCustomerAgingMetrics and the data portal as the only
        /// way to obtain an instance.
        /// </summary>
        private CustomerAgingMetrics() { }

        public static CustomerAgingMetrics GetCustomerAgingMetrics(int partyID,int locationID,int companyID)
        {
            return DataPortal.Fetch<CustomerAgingMetrics>(new Criteria(partyID,locationID,companyID));
        }

        /// <summary>
        /// The attribute makes the data portal run this fetch inside a System.Transactions scope.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        private void DataPortal_Fetch(Criteria criteria)
        {
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
        }

        private void ExecuteFetch(SqlConnection cn, Criteria criteria)
        {
            using (var cmd = cn.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "GetCustomerAgingMetrics";
                // A CommandTimeout of 0 lets the procedure run without a time limit.
                cmd.CommandTimeout = 0;
                cmd.Parameters.AddWithValue("@PartyID", criteria.PartyID);
                cmd.Parameters.AddWithValue("@LocationID",criteria.LocationID);
                cmd.Parameters.AddWithValue("@CompanyID",criteria.CompanyID);

                // SafeDataReader returns empty strings and zeros for null columns instead of
                // throwing, so a null figure in the row loads as zero.
                using (var dr = new SafeDataReader(cmd.ExecuteReader()))
                    FetchObject(dr);
            }
        }

        private void FetchObject(SafeDataReader dr)
        {

            // If no row comes back, every field keeps its default value.
            if (!dr.Read())
                return;

            // Only the first row is read; any further rows are ignored.
            _CurrentPaymentTerms = dr.GetString("CurrentPaymentTerms");
            _CreditLimit = dr.GetDecimal("CreditLimit");
            _CurrentBalance = dr.GetDecimal("CurrentBalance");
            _AvailableCredit = dr.GetDecimal("AvailableCredit");
            _AvgBalanceInception = dr.GetDecimal("AvgBalanceInception");
            _AvgBalance12Months = dr.GetDecimal("AvgBalance12Months");
            _AvgBalance6Months = dr.GetDecimal("AvgBalance6Months");
            _HighestBalanceInception = dr.GetDecimal("HighestBalanceInception");
            _HighestBalance12Months = dr.GetDecimal("HighestBalance12Months");
            _HighestBalance6Months = dr.GetDecimal("HighestBalance6Months");

            // Any exception while reading these three days-to-pay columns is caught and dropped,
            // so the fetch still succeeds; a column read before the exception keeps its value and
            // the ones after it stay zero.
            try
            {
                _AvgDaysToPayInception = dr.GetDecimal("AvgDaysToPayInception");
                _AvgDaysToPay12Months = dr.GetDecimal("AvgDaysToPay12Months");
                _AvgDaysToPay6Months = dr.GetDecimal("AvgDaysToPay6Months");
            }catch
            {}

        }

        

    }

}
