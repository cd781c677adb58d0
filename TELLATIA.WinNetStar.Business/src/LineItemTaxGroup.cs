using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Which combinations of item sales tax status and customer sales tax status are taxed
    /// (read-only): one row per pair, loaded with GetLineItemTaxGroup.
    /// </summary>
    [Serializable()]
    public class LineItemTaxGroup : ReadOnlyBase<LineItemTaxGroup>
    {
        #region Business Methods

        private Dictionary<string, bool> _taxable = new Dictionary<string, bool>();

        /// <summary>
        /// True when a line with the given item status sold to a customer with the given status is
        /// taxed. A pair with no row is not taxed.
        /// </summary>
        public bool IsTaxable(int itemSalesTaxStatus, int customerSalesTaxStatus)
        {
            bool taxable;
            if (_taxable.TryGetValue(Key(itemSalesTaxStatus, customerSalesTaxStatus), out taxable))
                return taxable;
            return false;
        }

        private static string Key(int itemSalesTaxStatus, int customerSalesTaxStatus)
        {
            return itemSalesTaxStatus.ToString() + ":" + customerSalesTaxStatus.ToString();
        }

        protected override object GetIdValue()
        {
            return "LineItemTaxGroup";
        }

        #endregion

        #region Factory Methods

        private LineItemTaxGroup()
        { /* require use of factory methods */ }

        public static LineItemTaxGroup GetLineItemTaxGroup()
        {
            return DataPortal.Fetch<LineItemTaxGroup>(new Criteria());
        }

        #endregion

        #region Data Access

        [Serializable()]
        private class Criteria
        {
        }

        private void DataPortal_Fetch(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandTimeout = 0;
                    cm.CommandText = "GetLineItemTaxGroup";
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        while (dr.Read())
                        {
                            _taxable[Key(dr.GetInt32("ItemSalesTaxStatus_ID"), dr.GetInt32("CustomerSalesTaxStatus_ID"))] = dr.GetBoolean("IsTaxable");
                        }
                    }
                }
            }
        }

        #endregion
    }
}
