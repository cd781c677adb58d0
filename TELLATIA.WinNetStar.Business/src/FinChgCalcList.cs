/*
 * Fetches an invoice's finance charge periods in one stored procedure call. GetFinChgCalcList
 * packs the company, customer and document IDs into Criteria, and the data portal passes them to
 * DataPortal_Fetch. Each reader row becomes a FinChgCalcListItem, added in the order the procedure
 * returns the rows. The list is opened for adding only during the fetch and closed again, so its
 * contents come from the database alone.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// The periods of one invoice's finance charge calculation (read-only list), in PaymentDate
    /// order: each payment starts a period with a new remaining amount.
    /// </summary>
    [Serializable()]
    public class FinChgCalcList : ReadOnlyListBase<FinChgCalcList, FinChgCalcListItem>
    {
        #region Factory Methods

        private FinChgCalcList()
        { /* require use of factory methods */ }

        /// <summary>
        /// Loads the periods of the given customer invoice.
        /// </summary>
        public static FinChgCalcList GetFinChgCalcList(int companyID, int customerID, int documentID)
        {
            return DataPortal.Fetch<FinChgCalcList>(new Criteria(companyID, customerID, documentID));
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Serializable so the data portal can carry the three IDs to the server side.
        /// </summary>
        [Serializable()]
        private class Criteria
        {
            public int companyID;
            public int customerID;
            public int documentID;

            public Criteria(int companyID, int customerID, int documentID)
            {
                this.companyID = companyID;
                this.customerID = customerID;
                this.documentID = documentID;
            }
        }

        private void DataPortal_Fetch(Criteria criteria)
        {
            // Events are held back and the read-only lock is lifted for the load; both are
            // restored only after the connection has been disposed.
            RaiseListChangedEvents = false;
            IsReadOnly = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    // Zero removes the command time limit, so a long calculation waits for the
                    // server rather than timing out.
                    cm.CommandTimeout = 0;
                    cm.CommandText = "GetFinChgCalcList";
                    cm.Parameters.AddWithValue("@CompanyID", criteria.companyID);
                    cm.Parameters.AddWithValue("@CustomerID", criteria.customerID);
                    cm.Parameters.AddWithValue("@DocumentID", criteria.documentID);
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        // An invoice with no rows gives an empty list.
                        while (dr.Read())
                            Add(FinChgCalcListItem.GetFinChgCalcListItem(dr));
                    }
                }
            }
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        #endregion
    }
}
