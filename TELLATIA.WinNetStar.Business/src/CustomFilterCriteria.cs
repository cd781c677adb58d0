using System;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// The search types the lookup lists take in their Get factory methods; each list's
    /// ExecuteFetch picks its stored procedure or query by these values.
    /// </summary>
    [Serializable()]
    public class CustomFilterCriteria
    {
        public enum SearchTypesEnum
        {
            GetAll,
            GetActive
        }

        public enum LocationSearchTypes
        {
            GetAll,
            GetForLocation,
            GetForCompany
        }

        public enum RolePermissionsSearchTypes
        {
            GetAll,
            GetForRoleAuthorized,
            GetForRoleFunctionalArea
        }

        private CustomFilterCriteria()
        { /* holds only the search type enums */ }
    }
}
