/*
 * Loads and saves the pricing scenarios of one location as one list. GetPricingScenarios passes a
 * location criteria through the data portal. The fetch runs the GetPricingScenarios procedure and
 * builds one child scenario per row. A save opens one connection and one transaction, then runs
 * deletes, inserts and updates against it, passing each child the transaction and this list.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Editable root list of the <see cref="PricingScenario"/> rows of one location. Saving the
    /// list saves every scenario in one transaction.
    /// </summary>
    [Serializable()]
    public class PricingScenarios : BusinessListBase<PricingScenarios, PricingScenario>
    {
        #region Business Methods

        /// <summary>
        /// Data binding calls this when a user adds a row. The new scenario is added to the list
        /// before it is returned, so the bound control and the list hold the same item.
        /// </summary>
        protected override object AddNewCore()
        {
            PricingScenario item = PricingScenario.NewPricingScenario();
            Add(item);
            return item;
        }

        #endregion

        #region Factory Methods

        public static PricingScenarios GetPricingScenarios(int locationid)
        {
            return DataPortal.Fetch<PricingScenarios>(new FilterCriteria(locationid));
        }

        private PricingScenarios()
        { /* require use of factory methods */ }

        #endregion

        #region Data Access

        [Serializable()]
        private class FilterCriteria
        {
            public int LocationID;

            public FilterCriteria(int locationid)
            {
                LocationID = locationid;
            }
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // This is off while rows are added, so bound controls do not get one change event per
            // row. It is turned back on after the connection closes.
            RaiseListChangedEvents = false;
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (var cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "GetPricingScenarios";
                    cm.Parameters.AddWithValue("@LocationID", criteria.LocationID);
                    using (var dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        while (dr.Read())
                            Add(PricingScenario.GetPricingScenario(dr));
                    }
                }
            }
            RaiseListChangedEvents = true;
        }

        protected override void DataPortal_Update()
        {
            RaiseListChangedEvents = false;
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlTransaction tr = cn.BeginTransaction())
                {
                    try
                    {
                        // Removed scenarios are deleted before any insert or update, all on the
                        // same transaction. The deleted list is cleared only after every delete
                        // call has returned.
                        foreach (PricingScenario item in DeletedList)
                            item.DeleteSelf(tr);
                        DeletedList.Clear();

                        foreach (PricingScenario item in this)
                        {
                            // New items are inserted and loaded ones are updated. Each item also
                            // receives the list.
                            if (item.IsNew)
                                item.Insert(tr, this);
                            else
                                item.Update(tr, this);
                        }
                        tr.Commit();
                    }
                    catch
                    {
                        // A failure at any step undoes all deletes, inserts and updates done so
                        // far, and the original exception is rethrown to the caller.
                        tr.Rollback();
                        throw;
                    }
                }
            }
            RaiseListChangedEvents = true;
        }

        #endregion
    }
}
