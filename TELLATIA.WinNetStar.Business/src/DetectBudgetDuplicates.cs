namespace TELLATIA.WinNetStar.Business
{
    using System;
    using Csla;
    using System.Data.SqlClient;
    using System.Data;
    using Csla.Data;

    /// <summary>
    /// DetectBudgetDuplicates (read only list).<br/>
    /// This is a generated <see cref="DetectBudgetDuplicates"/> business object.
    /// </summary>
    /// <remarks>
    /// This class is a root collection.
    /// </remarks>
    [Serializable]
    public class DetectBudgetDuplicates : ReadOnlyListBase<DetectBudgetDuplicates, DetectBudgetDuplicate>
    {
        #region Factory Methods

        /// <summary>
        /// Factory method. Loads an <see cref="DetectBudgetDuplicates"/> collection.
        /// </summary>
        /// <returns>A reference to the fetched <see cref="DetectBudgetDuplicates"/> collection.</returns>
        public static DetectBudgetDuplicates GetDetectDuplicates(String budgetName)
        {
            // The name is passed unchanged to the procedure; what counts as a duplicate is decided
            // there.
            return DataPortal.Fetch<DetectBudgetDuplicates>(new FilterCriteria(budgetName));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DetectBudgetDuplicates"/> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private DetectBudgetDuplicates()
        { 
            /* Require use of factory method */ 
        }

        /// <summary>
        /// Called by the server-side DataPortal.
        /// </summary>
        /// <param name="criteria">Criteria for the fetch operation.</param>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Change events are off and the read-only flag is lifted only while items are added,
            // so bound controls see one finished list.
            this.RaiseListChangedEvents = false;
            IsReadOnly = false;
            using (var cn = new SqlConnection(Business.Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }

            // Restored after the connection closes; if the fetch throws, the list stays writable
            // with events off.
            IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Loads all <see cref="DetectBudgetDuplicates"/> collection items from the given SafeDataReader.
        /// </summary>
        /// <param name="cn">The SqlConnection to use.</param>
        /// <param name="criteria">The FilterCriteria.</param>
        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                // Zero means no timeout, so a slow procedure blocks this call indefinitely.
                cm.CommandTimeout = 0; //ADO default is 30
                cm.CommandText = "DetectBudgetDuplicates";

                cm.Parameters.AddWithValue("@budgetName", criteria.budgetName);

                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // One item per returned row; an empty result gives an empty list.
                        Add(DetectBudgetDuplicate.GetDetectDuplicate(dr));
                    }
                }
            }
        }

        #endregion Factory Methods

        #region Nested Class

        /// <summary>
        /// Define FilterCriteria class for filtering the <see cref="DetectBudgetDuplicates"/> collection items while fetching data.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            /// <summary>
            /// The criteria object is serialized through the DataPortal, so it holds only this
            /// plain string.
            /// </summary>
            public string budgetName;

            /// <summary>
            /// Initializes a new instance of the FilterCriteria class.
            /// </summary>
            public FilterCriteria(string budgetName)
            {
                this.budgetName = budgetName;
            }
        }

        #endregion Nested Class
    }
}
