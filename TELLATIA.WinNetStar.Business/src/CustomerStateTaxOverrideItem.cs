using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// A customer's sales tax override by ship-to state at a location: a multi-state profile whose
    /// values are 0 (taxable), 1 (not taxable) or 2 (exempt). Read with
    /// GetCustomerStateTaxOverrideItem; a customer without one has none (null).
    /// </summary>
    [Serializable()]
    public class CustomerStateTaxOverrideItem : MultiStateTaxProfileItem
    {
        #region Factory Methods

        private CustomerStateTaxOverrideItem(SafeDataReader dr)
            : base(dr)
        {
        }

        /// <summary>
        /// The override of the given customer at the given location, or null when there is none.
        /// </summary>
        public static CustomerStateTaxOverrideItem GetCustomerStateTaxOverrideItem(int customerID, int locationID)
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandTimeout = 0;
                    cm.CommandText = "GetCustomerStateTaxOverrideItem";
                    cm.Parameters.AddWithValue("@CustomerID", customerID);
                    cm.Parameters.AddWithValue("@LocationID", locationID);
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        if (dr.Read())
                            return new CustomerStateTaxOverrideItem(dr);
                    }
                }
            }
            return null;
        }

        #endregion
    }
}
