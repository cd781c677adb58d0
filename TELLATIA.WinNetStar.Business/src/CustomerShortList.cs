/*
 * Loads a read-only list of CustomerShort rows for an enterprise, company and location, optionally
 * narrowed to one customer type. Both factory overloads build a FilterCriteria and go through the
 * CSLA data portal to DataPortal_Fetch. DataPortal_Fetch opens a connection and lets ExecuteFetch
 * pick the stored procedure. The procedure depends on whether the customer type is zero.
 * FindByPartyID then searches the loaded list in memory.
 */
using System;
using Csla;
using Csla.Data;
using System.Data.SqlClient;
namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class CustomerShortList : ReadOnlyListBase<CustomerShortList,
      CustomerShort>
    {
        #region Constructor

        private CustomerShortList()
        {
            /* require use of factory methods */
        }

        /// <summary>
        /// Passes customer type 0, which makes ExecuteFetch use the procedure without a type
        /// filter.
        /// </summary>
        public static CustomerShortList GetCustomerShortList(int enterpriseid, int companyid, int locationid)
        {
            return DataPortal.Fetch<
              CustomerShortList>(new FilterCriteria(enterpriseid, companyid, locationid, 0));
        }

        /// <summary>
        /// A customertype of 0 behaves exactly like the three-argument overload.
        /// </summary>
        public static CustomerShortList GetCustomerShortList(int enterpriseid, int companyid, int locationid, int customertype)
        {
            return DataPortal.Fetch<
              CustomerShortList>(new FilterCriteria(enterpriseid, companyid, locationid, customertype));
        }
        #endregion
        #region Find Methods

        /// <summary>
        /// Linear scan that returns the first item with a matching PartyId, or null if there is
        /// none. With duplicate ids, only the first one is found.
        /// </summary>
        public CustomerShort FindByPartyID(int partyID)
        {
            foreach (var customerShort in this)
            {
                if (customerShort.PartyId == partyID)
                    return customerShort;
            }

            return null;
        }

        #endregion

        #region Criteria

        /// <summary>
        /// Serializable so it can cross the CSLA data portal. A CustomerType of 0 means no type
        /// filter.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public int enterpriseid;
            public int companyid;
            public int locationid;
            public int CustomerType;
            public FilterCriteria(int enterpriseid, int companyid, int locationid, int customertype)
            {
                this.enterpriseid = enterpriseid;
                this.companyid = companyid;
                this.locationid = locationid;
                this.CustomerType = customertype;
            }
        }

        #endregion

        #region Data Access
        /// <summary>
        /// IsReadOnly is cleared so Add is allowed, and list-changed events are paused during
        /// loading. Both are restored after the connection closes.
        /// </summary>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            this.RaiseListChangedEvents = false;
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
                // A timeout of 0 makes SqlClient wait without limit for the procedure.
                cmd.CommandTimeout = 0;
                // Any nonzero type selects the typed procedure and adds @customertype. A value of
                // 0 selects RetrieveShortListForCustomer with only the three location parameters.
                if (criteria.CustomerType != 0)
                {
                    cmd.CommandText = "RetrieveShortListForTypeCustomer";
                    cmd.Parameters.AddWithValue("@enterpriseid", criteria.enterpriseid);
                    cmd.Parameters.AddWithValue("@companyid", criteria.companyid);
                    cmd.Parameters.AddWithValue("@locationid", criteria.locationid);
                    cmd.Parameters.AddWithValue("@customertype", criteria.CustomerType);
                }
                else
                {
                    cmd.CommandText = "RetrieveShortListForCustomer";
                    cmd.Parameters.AddWithValue("@enterpriseid", criteria.enterpriseid);
                    cmd.Parameters.AddWithValue("@companyid", criteria.companyid);
                    cmd.Parameters.AddWithValue("@locationid", criteria.locationid);
                }

                using (var dr = new SafeDataReader(cmd.ExecuteReader()))
                {
                    while (dr.Read())
                        this.Add(CustomerShort.GetCustomerShort(dr));
                }
            }
        }

        #endregion
    }
}
