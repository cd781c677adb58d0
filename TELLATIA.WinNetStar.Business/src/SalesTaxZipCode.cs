/*
 * Loads the tax rates of one ZIP code through the CSLA data portal: GetSalesTaxZipCode wraps the
 * code in a Criteria, DataPortal.Fetch creates the object with the private constructor and runs
 * DataPortal_Fetch, which calls the GetSalesTaxZipCode procedure and copies the first row into the
 * fields. After that every value is read-only.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// The sales tax rates of one ZIP code (read-only): the state rate and the estimated county,
    /// city and special district rates, with the state and the tax region's name.
    /// </summary>
    [Serializable()]
    public class SalesTaxZipCode : ReadOnlyBase<SalesTaxZipCode>
    {
        #region Business Methods

        /// <summary>
        /// Strings start empty and rates zero, and they keep these values when the procedure
        /// returns no row.
        /// </summary>
        private string _zipCode = string.Empty;
        private string _state = string.Empty;
        private string _taxRegionName = string.Empty;
        private decimal _stateRate;
        private decimal _estimatedCountyRate;
        private decimal _estimatedCityRate;
        private decimal _estimatedSpecialRate;

        public string ZipCode
        {
            get
            {
                CanReadProperty("ZipCode", true);
                return _zipCode;
            }
        }

        public string State
        {
            get
            {
                CanReadProperty("State", true);
                return _state;
            }
        }

        public string TaxRegionName
        {
            get
            {
                CanReadProperty("TaxRegionName", true);
                return _taxRegionName;
            }
        }

        public decimal StateRate
        {
            get
            {
                CanReadProperty("StateRate", true);
                return _stateRate;
            }
        }

        public decimal EstimatedCountyRate
        {
            get
            {
                CanReadProperty("EstimatedCountyRate", true);
                return _estimatedCountyRate;
            }
        }

        public decimal EstimatedCityRate
        {
            get
            {
                CanReadProperty("EstimatedCityRate", true);
                return _estimatedCityRate;
            }
        }

        public decimal EstimatedSpecialRate
        {
            get
            {
                CanReadProperty("EstimatedSpecialRate", true);
                return _estimatedSpecialRate;
            }
        }

        /// <summary>
        /// The ZIP code is the identity, so two objects loaded for the same code compare equal; an
        /// object for a code with no row has an empty id.
        /// </summary>
        protected override object GetIdValue()
        {
            return _zipCode;
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// The private constructor forces callers through GetSalesTaxZipCode, while the data portal
        /// can still use it to create the object.
        /// </summary>
        private SalesTaxZipCode()
        { /* require use of factory methods */ }

        /// <summary>
        /// Loads the rates of the given five-digit ZIP code.
        /// </summary>
        public static SalesTaxZipCode GetSalesTaxZipCode(string zipCode)
        {
            return DataPortal.Fetch<SalesTaxZipCode>(new Criteria(zipCode));
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Criteria is serializable so the data portal can carry it to wherever DataPortal_Fetch
        /// runs, locally or on an application server.
        /// </summary>
        [Serializable()]
        private class Criteria
        {
            public string zipCode;

            public Criteria(string zipCode)
            {
                this.zipCode = zipCode;
            }
        }

        private void DataPortal_Fetch(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    // A timeout of zero lets the lookup run with no time limit.
                    cm.CommandTimeout = 0;
                    cm.CommandText = "GetSalesTaxZipCode";
                    cm.Parameters.AddWithValue("@ZipCode", criteria.zipCode);
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        // Only the first row is read; if the ZIP code has no row, no exception is
                        // raised and the object comes back with empty strings and every rate 0.
                        if (dr.Read())
                        {
                            // SafeDataReader gives empty strings and zeros for null columns, so a
                            // row with a missing rate yields 0 for that rate.
                            _zipCode = dr.GetString("ZipCode");
                            _state = dr.GetString("State");
                            _taxRegionName = dr.GetString("TaxRegionName");
                            _stateRate = dr.GetDecimal("StateRate");
                            _estimatedCountyRate = dr.GetDecimal("EstimatedCountyRate");
                            _estimatedCityRate = dr.GetDecimal("EstimatedCityRate");
                            _estimatedSpecialRate = dr.GetDecimal("EstimatedSpecialRate");
                        }
                    }
                }
            }
        }

        #endregion
    }
}
