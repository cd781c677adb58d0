/*
 * Holds the list of order types, loading it through the CSLA data portal with one of two stored
 * procedures and saving all pending changes over a single connection. GetOrderTypes wraps the
 * search type in a private FilterCriteria and passes it to DataPortal.Fetch, which calls
 * DataPortal_Fetch; each row then becomes a child through OrderType.GetOrderType.
 * DataPortal_Update deletes removed children first, then inserts new ones and updates existing
 * ones.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Validation;
using System.ComponentModel;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class OrderTypes : BusinessListBase<OrderTypes, OrderType>
    {
        #region Business Methods

        /// <summary>
        /// Linear, case-sensitive search that returns the first exact match or null; descriptions
        /// are stored trimmed, so pass the trimmed text.
        /// </summary>
        public OrderType GetItem(string description)
        {
            foreach (OrderType child in this)
            {
                if (description == child.Description)
                {
                    return child;
                }
            }
            return null;
        }

        /// <summary>
        /// Called when bound controls add a row; the new child gets a temporary negative id.
        /// </summary>
        protected override object AddNewCore()
        {
            OrderType item = OrderType.NewOrderType();
            Add(item);
            return item;
        }
        #endregion

        #region Factory Methods

        private OrderTypes()
        { /* Require use of factory methods */ }

        public static OrderTypes NewOrderTypes()
        {
            return new OrderTypes();
        }

        public static OrderTypes GetOrderTypes(CustomFilterCriteria.SearchTypesEnum SearchType)
        {
            return DataPortal.Fetch<OrderTypes>(new FilterCriteria(SearchType));
        }
        #endregion

        #region Nested Classes

        [Serializable()]
        private class FilterCriteria
        {
            public CustomFilterCriteria.SearchTypesEnum SearchType;

            public FilterCriteria(CustomFilterCriteria.SearchTypesEnum SearchType
            )
            {
                this.SearchType = SearchType;
            }
        }
        #endregion

        #region Data Access Portal

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // List change events are off while rows are added so bound controls are not notified
            // once per row.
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
                // A timeout of 0 lets the fetch run with no time limit.
                cm.CommandTimeout = 0;

                // Only GetActive and GetAll select a procedure here.
                switch (criteria.SearchType)
                {
                    case CustomFilterCriteria.SearchTypesEnum.GetActive:
                        cm.CommandType = CommandType.StoredProcedure;
                        cm.CommandText = "GetOrderTypes_Active";
                        break;
                    case CustomFilterCriteria.SearchTypesEnum.GetAll:
                        cm.CommandType = CommandType.StoredProcedure;
                        cm.CommandText = "GetOrderTypes";
                        break;
                }

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        this.Add(OrderType.GetOrderType(dr));
                    }
                }
            }
        }

        protected override void DataPortal_Update()
        {
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                foreach (OrderType child in this.DeletedList)
                {
                    child.DeleteSelf(cn);
                }
                // Clearing the deleted list after the deletes keeps a later save from deleting the
                // same rows again.
                DeletedList.Clear();
                foreach (OrderType child in this)
                {
                    // IsNew picks the path: new items are inserted and take their database key,
                    // existing ones are updated; each returns early if unchanged.
                    if (child.IsNew) { child.Insert(cn); } else { child.Update(cn); }
                }
            }
            this.RaiseListChangedEvents = true;
        }
        #endregion
    }
}
