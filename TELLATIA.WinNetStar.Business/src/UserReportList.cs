/*
 * Loads a read-only list of report summaries filtered by module. GetUserReportList wraps a
 * ModuleTypes value in a FilterCriteria, which turns it into a module name string. The data portal
 * then calls DataPortal_Fetch. That method runs GetUserReportsByModule and wraps each returned row
 * in a UserReportItem.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;


namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// A list of UserReportItem
    /// </summary>
    [Serializable()]
    public class UserReportList : ReadOnlyListBase<UserReportList, UserReportItem>
    {
        #region Data Access

        private UserReportList() { }

        /// <summary>
        /// These values are turned into module name strings by FilterCriteria; they are never sent
        /// to the database as numbers.
        /// </summary>
        public enum ModuleTypes
        {
            eNA,
            eWholegood,
            eCustomer,
            eEmployee,
            eSupplier,
            eAll,
            eCRM,
            eCRMOpportunity,
            eLineItemDetail,
            eRepairOrder,
            ePart
        }

        public static UserReportList GetUserReportList(ModuleTypes eModule)
        {
            return DataPortal.Fetch<UserReportList>(new FilterCriteria(eModule));
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // While loading, change events are off and the list is writable. That lets Add work on
            // this read-only list without raising a ListChanged event per row, and both settings
            // are restored after the connection closes.
            this.RaiseListChangedEvents = false;
            IsReadOnly = false;

            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "GetUserReportsByModule";
                // Zero means the command has no timeout.
                cm.CommandTimeout = 0;
                cm.Parameters.AddWithValue("@Module", criteria.Module);

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    // Each row becomes one item, added in the order the procedure returns them.
                    while (dr.Read())
                        this.Add(UserReportItem.GetUserReportItem(dr));
                }
            }
        }

        [Serializable()]
        private class FilterCriteria
        {
            public string Module;

            public FilterCriteria(ModuleTypes emodule)
            {
                // Most names drop the leading e; for example, eRepairOrder becomes RepairOrder.
                // eAll maps to the empty string. eNA hits the default branch, which assigns
                // nothing and leaves Module unset.
                switch (emodule)
                {
                    case ModuleTypes.eWholegood:
                        Module = "Wholegood";
                        break;
                    case ModuleTypes.eCustomer:
                        Module = "Customer";
                        break;
                    case ModuleTypes.eEmployee:
                        Module = "Employee";
                        break;
                    case ModuleTypes.eSupplier:
                        Module = "Supplier";
                        break;
                    case ModuleTypes.eCRM:
                        Module = "CRM";
                        break;
                    case ModuleTypes.eCRMOpportunity:
                        Module = "CRMOpportunity";
                        break;
                    case ModuleTypes.eLineItemDetail:
                        Module = "LineItemDetail";
                        break;
                    case ModuleTypes.eRepairOrder:
                        Module = "RepairOrder";
                        break;
                    case ModuleTypes.ePart:
                        Module = "Part";
                        break;
                    case ModuleTypes.eAll:
                        Module = string.Empty;
                        break;
                    default:
                        break;
                }
            }
        }
        #endregion
    }
}
