namespace TELLATIA.WinNetStar.Business
{
    using System;
    using Csla;
    using System.Data.SqlClient;
    using System.Data;
    using Csla.Data;

    /// <summary>
    /// DetectValidCOAS (read only list).<br/>
    /// This is a generated <see cref="DetectValidCOAS"/> business object.
    /// </summary>
    /// <remarks>
    /// This class is a root collection.
    /// </remarks>
    [Serializable]
    public class DetectValidCOAS : ReadOnlyListBase<DetectValidCOAS, DetectValidCOA>
    {
        #region Factory Methods

        /// <summary>
        /// Factory method. Loads an <see cref="DetectValidCOAS"/> collection.
        /// </summary>
        /// <returns>A reference to the fetched <see cref="DetectValidCOAS"/> collection.</returns>
        public static DetectValidCOAS GetDetectValidCOAS(String completeAccountNumber)
        {
            // The account number is passed unchanged; validity is decided by the procedure.
            return DataPortal.Fetch<DetectValidCOAS>(new FilterCriteria(completeAccountNumber));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DetectValidCOAS"/> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private DetectValidCOAS()
        { 
            /* Require use of factory method */ 
        }

        /// <summary>
        /// Called by the server-side DataPortal.
        /// </summary>
        /// <param name="criteria">Criteria for the fetch operation.</param>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Events off and the read-only flag lifted only while loading, so binding sees the
            // finished list once.
            this.RaiseListChangedEvents = false;
            IsReadOnly = false;
            using (var cn = new SqlConnection(Business.Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }

            // Reached only when the fetch succeeds; an exception leaves the list writable with
            // events off.
            IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Loads all <see cref="DetectValidCOAS"/> collection items from the given SafeDataReader.
        /// </summary>
        /// <param name="cn">The SqlConnection to use.</param>
        /// <param name="criteria">The FilterCriteria.</param>
        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                // Zero disables the command timeout entirely.
                cm.CommandTimeout = 0; //ADO default is 30
                cm.CommandText = "DetectValidCOAS";

                cm.Parameters.AddWithValue("@completeAccountNumber", criteria.completeAccountNumber);

                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Callers read the count from the returned rows; no row means an empty
                        // list, not a zero count.
                        Add(DetectValidCOA.GetDetectValidCOA(dr));
                    }
                }
            }
        }

        #endregion Factory Methods

        #region Nested Class

        /// <summary>
        /// Define FilterCriteria class for filtering the <see cref="DetectValidCOAS"/> collection items while fetching data.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            /// <summary>
            /// Serialized with the fetch request, so it carries only the account number string.
            /// </summary>
            public string completeAccountNumber;

            /// <summary>
            /// Initializes a new instance of the FilterCriteria class.
            /// </summary>
            public FilterCriteria(string completeAccountNumber)
            {
                this.completeAccountNumber = completeAccountNumber;
            }
        }

        #endregion Nested Class
    }
}
