using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// The sales tax groups of a company with their tax items and overrides, as the tax engine
    /// uses them (read-only list). Loaded in one call of GetcolSTGByCompany: groups, then items,
    /// then overrides as three result sets.
    /// </summary>
    [Serializable()]
    public class colSTG : ReadOnlyListBase<colSTG, STG>
    {
        #region Business Methods

        /// <summary>
        /// The group with the given id, or null.
        /// </summary>
        public STG FindById(int id)
        {
            foreach (STG item in this)
                if (item.Id == id)
                    return item;
            return null;
        }

        #endregion

        #region Factory Methods

        private colSTG()
        { /* require use of factory methods */ }

        /// <summary>
        /// Loads the company's groups with the rates in effect on the given date.
        /// </summary>
        public static colSTG GetcolSTGByCompany(int companyID, DateTime effectiveDate)
        {
            return DataPortal.Fetch<colSTG>(new Criteria(companyID, effectiveDate));
        }

        #endregion

        #region Data Access

        [Serializable()]
        private class Criteria
        {
            public int CompanyID;
            public DateTime EffectiveDate;

            public Criteria(int companyID, DateTime effectiveDate)
            {
                CompanyID = companyID;
                EffectiveDate = effectiveDate;
            }
        }

        private void DataPortal_Fetch(Criteria criteria)
        {
            RaiseListChangedEvents = false;
            IsReadOnly = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandTimeout = 0;
                    cm.CommandText = "GetcolSTGByCompany";
                    cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                    cm.Parameters.AddWithValue("@EffectiveDate", criteria.EffectiveDate);
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        while (dr.Read())
                            Add(STG.GetSTG(dr));

                        // Items name their group; overrides name their group and tax item.
                        dr.NextResult();
                        while (dr.Read())
                        {
                            STG group = FindById(dr.GetInt32("Sales_Tax_Group_ID"));
                            if (group != null)
                                group.STGItems.Add(STGITEM.GetSTGITEM(dr));
                        }

                        dr.NextResult();
                        while (dr.Read())
                        {
                            STG group = FindById(dr.GetInt32("Sales_Tax_Group_ID"));
                            if (group == null)
                                continue;
                            int itemID = dr.GetInt32("SalesTaxItemID");
                            foreach (STGITEM item in group.STGItems)
                            {
                                if (item.SalesTaxItemID == itemID)
                                {
                                    item.Overrides.Add(SalesTaxOverride.GetSalesTaxOverride(dr));
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        #endregion
    }
}
