using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// CachedObjects (read only list).<br/>
    /// This is a generated <see cref="CachedObjects"/> business object.
    /// </summary>
    /// <remarks>
    /// The items of the collection are <see cref="CachedObject"/> objects.
    /// </remarks>
    [Serializable]
    public class CachedObjects : ReadOnlyListBase<CachedObjects, CachedObject>
    {
        public CachedObject FindByLookupType(string sLookupType)
        {
            foreach (CachedObject cObj in this)
            {
                if (cObj.LookupType == sLookupType)
                {
                    return cObj;
                }
            }
            return null;
        }

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CachedObjects" /> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private CachedObjects()
        { /* Require use of factory methods */ }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Factory method. Loads a <see cref="CachedObjects"/> object, based on given parameters.
        /// </summary>
        /// <param name="companyID">The CompanyID parameter of the CachedObjects to fetch.</param>
        /// <param name="locationID">The LocationID parameter of the CachedObjects to fetch.</param>
        /// <returns>A reference to the fetched <see cref="CachedObjects"/> object.</returns>
        public static CachedObjects GetCachedObjects(int companyID, int locationID)
        {
            return DataPortal.Fetch<CachedObjects>(new FilterCriteria(companyID, locationID));
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Load factory data.
        /// </summary>
        /// <remarks>
        /// This method is called by the <see cref="GetCachedObjects(int, int)"/> factory method.
        /// </remarks>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            RaiseListChangedEvents = false;
            IsReadOnly = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                this.ExecuteFetch(cn, criteria);
            }
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandTimeout = 0;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "GetCachedObjects";
                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                cm.Parameters.AddWithValue("@LocationID", criteria.LocationID);

                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        this.Add(CachedObject.GetCachedObject(dr));
                    }

                }
            }
        }

        #endregion

        #region Nested Class

        [Serializable]
        private class FilterCriteria
        {
            public int CompanyID;
            public int LocationID;
            public FilterCriteria(int companyID, int locationID)
            {
                CompanyID = companyID;
                LocationID = locationID;
            }
        }

        #endregion
    }

}
