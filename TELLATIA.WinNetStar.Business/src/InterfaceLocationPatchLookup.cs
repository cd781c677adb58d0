/*
 * Loads a read-only list of InterfaceLocationPatchItem rows for one company ID and interface name
 * through the CSLA data portal. The portal hands the FilterCriteria to DataPortal_Fetch, which
 * opens a connection, runs the GetInterfaceLocationPatchLookup procedure and adds one item for
 * each row returned.
 */
using System;
using System.Data.SqlClient;

using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
	[Serializable()]
	public class InterfaceLocationPatchLookup : ReadOnlyListBase<InterfaceLocationPatchLookup, InterfaceLocationPatchItem>
	{
		#region Authorization Rules

		public static bool CanGetObject()
		{
			return true;
		}
        #endregion

        #region Factory Methods

        private InterfaceLocationPatchLookup()
        {}

        public static InterfaceLocationPatchLookup GetInterfaceLocationPatchLookup(int companyid, string interfacename)
        {
            // CanGetObject returns true, so this check does not throw.
            if (!InterfaceLocationPatchLookup.CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a InterfaceLocationPatchLookup");

            return DataPortal.Fetch<InterfaceLocationPatchLookup>(new FilterCriteria(companyid, interfacename));
        }

        #endregion

		#region Criteria

		/// <summary>
		/// Marked serializable so the data portal can carry the criteria to wherever
		/// DataPortal_Fetch runs.
		/// </summary>
		[Serializable()]
		private class FilterCriteria
		{
            public int CompanyID;
            public string InterfaceName = string.Empty;
            public FilterCriteria(int companyid, string interfacename)
			{
                CompanyID = companyid;
                InterfaceName = interfacename;
			}
		}

		#endregion

		#region Data Access


		private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // The list is unlocked and its change events silenced while rows are added, then
            // locked again afterwards so callers cannot add or remove items.
            RaiseListChangedEvents = false;
            IsReadOnly = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "GetInterfaceLocationPatchLookup";
                // A timeout of 0 lets the command wait with no time limit.
                cm.CommandTimeout = 0;
                cm.Parameters.AddWithValue("CompanyID", criteria.CompanyID);
                cm.Parameters.AddWithValue("InterfaceName", criteria.InterfaceName);
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    // Each row becomes one item, in reader order; if the procedure returns no
                    // rows, the list stays empty.
                    while (dr.Read())
                    {
                        Add(InterfaceLocationPatchItem.GetInterfaceLocationPatchItem(dr));
                    }
                }
            }
        }
		#endregion
	}
}
