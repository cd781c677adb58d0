/*
 * Loads every state-to-supplier pairing once through a stored procedure and then offers them as a
 * read-only list with a lookup by state. The list is opened for writing only while the fetch adds
 * its items and is locked again afterwards.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// The sales tax agencies by state used for third-party (ZIP code) tax (read-only list).
    /// </summary>
    [Serializable()]
    public class ThirdPartySalesTaxStateItems : ReadOnlyListBase<ThirdPartySalesTaxStateItems, ThirdPartySalesTaxStateItem>
    {
        #region Business Methods

        /// <summary>
        /// The agency of the given state abbreviation, or null.
        /// </summary>
        public ThirdPartySalesTaxStateItem FindByState(string state)
        {
            // The search is a linear, case-sensitive comparison that returns the first match. For
            // example, "tx" does not match an item stored as "TX", and the method then returns
            // null.
            foreach (ThirdPartySalesTaxStateItem item in this)
                if (item.State == state)
                    return item;
            return null;
        }

        #endregion

        #region Factory Methods

        private ThirdPartySalesTaxStateItems()
        { /* require use of factory methods */ }

        /// <summary>
        /// Loads the agencies of all states.
        /// </summary>
        public static ThirdPartySalesTaxStateItems GetThirdPartySalesTaxStateItems()
        {
            return DataPortal.Fetch<ThirdPartySalesTaxStateItems>(new Criteria());
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Has no fields; it only tells the data portal which fetch method to run.
        /// </summary>
        [Serializable()]
        private class Criteria
        {

            public Criteria()
            {
            }
        }

        private void DataPortal_Fetch(Criteria criteria)
        {
            RaiseListChangedEvents = false;
            // A read-only list rejects Add, so it is opened during the load and locked again at
            // the end.
            IsReadOnly = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    // A timeout of 0 lets the procedure run without any limit.
                    cm.CommandTimeout = 0;
                    cm.CommandText = "GetThirdPartySalesTaxStateItems";
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        while (dr.Read())
                            Add(ThirdPartySalesTaxStateItem.GetThirdPartySalesTaxStateItem(dr));
                    }
                }
            }
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        #endregion
    }
}
