/*
 * Loads and saves an editable list of SalesTaxGroupType children, filled either by sales tax group
 * id or by party id. Both factory methods build a FilterCriteria whose CommandNumber makes
 * ExecuteFetch choose the stored procedure and its one parameter. DataPortal_Update saves through
 * a single shared connection, deleting removed items first and then inserting or updating the
 * rest. List-changed events are held off while a fetch or save runs.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class SalesTaxGroupTypes : BusinessListBase<SalesTaxGroupTypes, SalesTaxGroupType>
    {
        #region Constructors

        /// <summary>
        /// Creates the blank child for data binding and adds it to the list before returning it.
        /// </summary>
        protected override object AddNewCore()
        {
            SalesTaxGroupType item = SalesTaxGroupType.NewSalesTaxGroupType();
            Add(item);
            return item;
        }
        #endregion

        #region singleton methods

        private SalesTaxGroupTypes() 
        { /* require use of factory methods */ 
        }

        public static SalesTaxGroupTypes NewSalesTaxGroupTypes()
        {
            return new SalesTaxGroupTypes();
        }

        public static SalesTaxGroupTypes GetSalesTaxGroupTypes(int partyId)
        {
            return DataPortal.Fetch<SalesTaxGroupTypes>(new FilterCriteria(0, partyId, 1));
        }

        /// <summary>
        /// Sets CommandNumber to 0 with the party id at 0, so only the group id reaches the query.
        /// </summary>
        public static SalesTaxGroupTypes GetSalesTaxGroupTypesbyGroupID(int salesTaxGroupId)
        {
            return DataPortal.Fetch<SalesTaxGroupTypes>(new FilterCriteria(salesTaxGroupId, 0, 0));
        }
        #endregion

        #region Data Access

        /// <summary>
        /// Carries both ids and the command choice across the DataPortal; only the id that matches
        /// CommandNumber is used.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public int SalesTaxGroupId;
          public int PartyId;
          public int CommandNumber;

            public FilterCriteria(int salesTaxGroupId, int partyId, int commandNum)
            {
                SalesTaxGroupId = salesTaxGroupId;
                PartyId = partyId; 
                CommandNumber = commandNum;
            }
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                // CommandNumber 0 selects the by-group procedure and passes only SalesTaxGroupId;
                // 1 selects the by-party procedure and passes only PartyId.
                switch (criteria.CommandNumber) {

                  case 0:
                    cm.CommandText = "GetSalesTaxGroupTypes";
                    cm.Parameters.AddWithValue("@Sales_Tax_Group_ID", criteria.SalesTaxGroupId);
                    break;
                  case 1:
                    cm.CommandText = "GetSalesTaxGroupTypesbyParty";
                    cm.Parameters.AddWithValue("@Party_Id", criteria.PartyId);
                    break;

                }


                // Each row read becomes one child through SalesTaxGroupType.GetSalesTaxGroupType
                // while the reader is positioned on it.
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        Add(SalesTaxGroupType.GetSalesTaxGroupType(dr));
                    }
                }
            }
        }

        /// <summary>
        /// Removed children are deleted first and DeletedList is then cleared; the remaining items
        /// are inserted or updated over the same open connection.
        /// </summary>
        protected override void DataPortal_Update()
        {
          this.RaiseListChangedEvents = false;
          using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
          {
            cn.Open();

            // loop through list of deleted objects and delete each one
            foreach (SalesTaxGroupType deleted in DeletedList)
              deleted.DeleteSelf(cn);
            // now that they are deleted, remove them from memory too
            DeletedList.Clear();

            // loop through each non-deleted, non-new object
            foreach (SalesTaxGroupType obj in this)
            {
              if (obj.IsNew)
                obj.Insert(cn);
              else
                obj.Update(cn);
            }
          }
          this.RaiseListChangedEvents = true;
        }

        #endregion Data Access
    }
}
