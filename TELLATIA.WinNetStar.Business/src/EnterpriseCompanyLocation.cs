/*
 * Represents one enterprise company location as a read-only CSLA object. It is built either from a
 * reader row through Fetch or by hand for lookup lists. GetEnterpriseCompanyLocation_ForLookupOnly
 * sets only the ids and copies one display text into both name fields, leaving Code empty. The
 * parameterless overload uses it to make the All entry. LocationId is the value GetIdValue returns
 * for CSLA's identity.
 */
using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// One row of EnterpriseCompanyLocationList (read only object); LocationId is its identity.
    /// </summary>
    [Serializable()]
    public class EnterpriseCompanyLocation : ReadOnlyBase<EnterpriseCompanyLocation>
    {
        #region Business Properties and Methods

        /// <summary>
        /// This is 0 for the All entry built by the parameterless factory.
        /// </summary>
        private int _locationId = 0;
        [System.ComponentModel.DataObjectField(true, false)]
        public int LocationId
        {
            get { return _locationId; }
        }

        private int _companyId = 0;
        public int CompanyId
        {
            get { return _companyId; }
        }

        private string _code = string.Empty;
        public string Code
        {
            get { return _code; }
        }

        private string _locationName = string.Empty;
        public string LocationName
        {
            get { return _locationName; }
        }

        private string _locationLongName = string.Empty;
        public string LocationLongName
        {
            get { return _locationLongName; }
        }

        protected override object GetIdValue()
        {
            return _locationId;
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// The "All" entry of a lookup list: location and company 0.
        /// </summary>
        internal static EnterpriseCompanyLocation GetEnterpriseCompanyLocation()
        {
            // For example, it yields location 0, company 0, with "All" in both LocationName and
            // LocationLongName.
            return GetEnterpriseCompanyLocation_ForLookupOnly(0, 0, "All");
        }

        internal static EnterpriseCompanyLocation GetEnterpriseCompanyLocation_ForLookupOnly(int locationid, int companyid, string location)
        {
            // The private constructor runs no Fetch, so any field not set below keeps its default.
            // Code stays an empty string.
            EnterpriseCompanyLocation item = new EnterpriseCompanyLocation();
            item._locationId = locationid;
            item._companyId = companyid;
            item._locationName = location;
            // Both names get the same text, so a list bound to either name column shows it.
            item._locationLongName = location;
            return item;
        }

        internal static EnterpriseCompanyLocation GetEnterpriseCompanyLocation(SafeDataReader dr)
        {
            return new EnterpriseCompanyLocation(dr);
        }

        private EnterpriseCompanyLocation()
        { /* require use of factory methods */ }

        private EnterpriseCompanyLocation(SafeDataReader dr)
        {
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            // SafeDataReader turns a null column into 0 or an empty string, so a row with nulls
            // still fills every field without throwing.
            _locationId = dr.GetInt32("Location_ID");
            _companyId = dr.GetInt32("Company_ID");
            _code = dr.GetString("Code");
            _locationName = dr.GetString("Location_Name");
            _locationLongName = dr.GetString("Location_Long_Name");
        }

        #endregion
    }
}
