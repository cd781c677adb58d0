/*
 * Loads a customer's balance history at one location as a read-only list, one
 * CustomerBalanceMetricLine per row of the GetCustomerBalances stored procedure.
 * GetCustomerBalanceMetricLines sends the customer and location ids through the CSLA data portal
 * to DataPortal_Fetch, which opens a connection. ExecuteFetch then builds each line from the
 * current reader row. Each line copies its year, month, balance and date in FetchObject and
 * exposes them through getters only.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class CustomerBalanceMetricLines : ReadOnlyListBase<CustomerBalanceMetricLines, CustomerBalanceMetricLine>
    {
        /// <summary>
        /// Serializable so the ids can be passed through the data portal.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public int CustomerID;
            public int LocationID;

            public FilterCriteria(int customerID,int locationID)
            {
                CustomerID = customerID;
                LocationID = locationID;
            }
        }

        private CustomerBalanceMetricLines() { }

        public static CustomerBalanceMetricLines GetCustomerBalanceMetricLines( int customerID,int locationID )
        {
            return DataPortal.Fetch<CustomerBalanceMetricLines>(new FilterCriteria(customerID,locationID));
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            this.RaiseListChangedEvents = false;
            // A read-only list rejects Add while IsReadOnly is true, so it is lowered for the load
            // and raised again once the connection closes.
            IsReadOnly = false;

            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }

            IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (var cmd = cn.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "GetCustomerBalances";
                // A CommandTimeout of 0 lets the procedure run without a time limit.
                cmd.CommandTimeout = 0;
                cmd.Parameters.AddWithValue("@CustomerID",criteria.CustomerID);
                cmd.Parameters.AddWithValue("@LocationID",criteria.LocationID);

                using (var dr = new SafeDataReader(cmd.ExecuteReader()))
                {
                    // Rows are added in the order the procedure returns them; no rows gives an
                    // empty list.
                    while (dr.Read())
                        Add(CustomerBalanceMetricLine.GetCustomerBalanceMetricLine(dr));
                }
            }

        }
    }


    [Serializable()]
    public class CustomerBalanceMetricLine : ReadOnlyBase<CustomerBalanceMetricLine>
    {

        private int _postYear = default(int);
        public int PostYear
        {
            get { return _postYear; }
        }

        private int _postMonth = default(int);
        public int PostMonth
        {
            get { return _postMonth; }
        }

        private decimal _balance = default(decimal);
        public decimal Balance
        {
            get { return _balance; }
        }

        /// <summary>
        /// Built with emptyIsMin false, so an empty date stands for DateTime.MaxValue rather than
        /// MinValue.
        /// </summary>
        private Csla.SmartDate _postDate = new Csla.SmartDate(false);
        public DateTime PostDate
        {
            // For an empty date this returns DateTime.MaxValue, following the emptyIsMin setting
            // above.
            get { return _postDate.Date; }
        }

        public string PostDateString
        {
            // Text gives the formatted date, or an empty string when the date is empty.
            get { return _postDate.Text; }
        }


        /// <summary>
        /// The reader must already be positioned on a row; the list calls this once for each row it
        /// reads.
        /// </summary>
        internal static CustomerBalanceMetricLine GetCustomerBalanceMetricLine(SafeDataReader dr)
        {
            return new CustomerBalanceMetricLine(dr);
        }

        private CustomerBalanceMetricLine(SafeDataReader dr)
        {
            Fetch(dr);
        }

        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            FetchChildren(dr);

        }



        private void FetchObject(SafeDataReader dr)
        {

            _postYear = dr.GetInt32("PostYear");
            _postMonth = dr.GetInt32("PostMonth");
            _balance = dr.GetDecimal("Balance");
            // Passing the current EmptyIsMin keeps the same empty-date rule when the column is
            // null.
            _postDate = dr.GetSmartDate("PostDate",_postDate.EmptyIsMin);

        }

        private void FetchChildren(SafeDataReader dr)
        {
        }


    }

}
