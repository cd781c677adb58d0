/*
 * Holds the sales rate entries that belong to one sales tax type. GetSales_RateTypes puts that
 * type's id into a FilterCriteria and fetches through the data portal. DataPortal_Fetch opens a
 * connection, and ExecuteFetch runs GetSales_RatesBySales_Tax_Type_ID with the id, turning each
 * returned row into a child Sales_RateType. DataPortal_Update writes changes back over one
 * connection: deleted items first, then inserts for new items and updates for the rest.
 */
using System;
using Csla;
using Csla.Data;
using System.Data;
using System.Data.SqlClient;
namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class Sales_RateTypes : BusinessListBase<Sales_RateTypes, Sales_RateType>
    {
        #region "Business Methods"

        /// <summary>
        /// A new rate is created through its own factory and added so the list saves it with the
        /// others.
        /// </summary>
        protected override object AddNewCore()
        {
            Sales_RateType item = Sales_RateType.NewSales_RateType();
            Add(item);
            return item;
        }


        #endregion
        #region Factory Methods

        private Sales_RateTypes()
        { /* require use of factory methods */}

        public static Sales_RateTypes NewSales_RateTypes()
        {
            return new Sales_RateTypes();
        }
        /// <summary>
        /// The id is passed through unchecked; a tax type with no rates yields an empty list.
        /// </summary>
        public static Sales_RateTypes GetSales_RateTypes(int salesTaxTypeId)
        {
            return DataPortal.Fetch<Sales_RateTypes>(new FilterCriteria(salesTaxTypeId));
        }

        #endregion

        #region Data Access
        /// <summary>
        /// Serializable so the id can travel through the data portal to DataPortal_Fetch.
        /// </summary>
        [Serializable ()]
        private class FilterCriteria
        {
            public int SalesTaxTypeId;
            public FilterCriteria(int salesTaxTypeId)
            {
                SalesTaxTypeId = salesTaxTypeId;
            }
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Events are suppressed during loading so bound controls do not redraw for every row.
            RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            RaiseListChangedEvents = true;
        }
        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "GetSales_RatesBySales_Tax_Type_ID";
                cm.CommandTimeout = 0;
                // Only rates with this tax type id are returned.
                cm.Parameters.AddWithValue("@Sales_Tax_Type_ID", criteria.SalesTaxTypeId);
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        //Add it to the list
                        Add(Sales_RateType.GetSales_RateType(dr));
                    }
                }
            }
        }
        protected override void DataPortal_Update()
        {
            RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // Deleted items are written first, and DeletedList is emptied afterwards so a
                // second save does not send the same deletes again.
                foreach (Sales_RateType item in DeletedList)
                    item.DeleteSelf(cn);
                // Clear out deleted items
                DeletedList.Clear();
                // process updates
                foreach (Sales_RateType item in this)
                {
                    // Items that are still new get an Insert; every other item goes through Update
                    // on the same connection.
                    if (item.IsNew)
                        item.Insert(cn);
                    else
                        item.Update(cn);
                }

            }
            RaiseListChangedEvents = true;
        }
        #endregion
    }
}
