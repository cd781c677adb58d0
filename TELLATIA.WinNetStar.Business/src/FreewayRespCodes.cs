/*
 * Loads all response codes with one stored procedure call and exposes them as a read-only list. A
 * helper also flattens such a collection into a DataTable. GetFreewayRespCodes goes through the
 * CSLA data portal, which calls DataPortal_Fetch; that method opens a connection, and ExecuteFetch
 * turns each reader row into a FreewayRespCode. The list is writable only while it is being filled
 * and becomes read-only again afterward.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Security;
using Csla;
using Csla.Core;
using Csla.Data;
using Csla.Security;
using Csla.Validation;
using System.Collections.ObjectModel;
using System.Reflection;
using Newtonsoft.Json;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class FreewayRespCodes :
      ReadOnlyListBase<FreewayRespCodes, FreewayRespCode>
    {

        /// <summary>
        /// Builds one column per public property of FreewayRespCode, typed like the property, then
        /// one row per item, with values read by reflection. An empty collection gives a table that
        /// has columns but no rows. GetProperties also returns inherited public properties, so any
        /// that the base class exposes become columns as well.
        /// </summary>
        public static DataTable responseCodesToDataTable(Collection<FreewayRespCode> listTags)
        {
            DataTable dataTable = new DataTable();
            foreach (PropertyInfo info in typeof(FreewayRespCode).GetProperties())
            {
                dataTable.Columns.Add(new DataColumn(info.Name, info.PropertyType));
            }
            foreach (FreewayRespCode respCode in listTags)
            {
                DataRow dataRow = dataTable.NewRow();
                foreach (PropertyInfo info in typeof(FreewayRespCode).GetProperties())
                {
                    dataRow[info.Name] = info.GetValue(respCode, null);
                }
                dataTable.Rows.Add(dataRow);
            }
            return dataTable;

        }
        /// <summary>
        /// This always returns true, so the factory below never throws its security exception.
        /// </summary>
        public static bool CanGetObject()
        {

            return true;
        }

        /// <summary>
        /// Carries no values; its type alone lets the data portal route the fetch to
        /// DataPortal_Fetch(FilterCriteria). It is serializable because the data portal may send
        /// criteria across a process boundary.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public FilterCriteria()
            {
            }
        }

        private FreewayRespCodes()
        {

        }

        public static FreewayRespCodes GetFreewayRespCodes()
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a FreewayRespCodes");
            return DataPortal.Fetch<FreewayRespCodes>(new
          FilterCriteria());
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Change events are turned off during loading so bound controls don't refresh once per
            // added item. IsReadOnly is lifted because a read-only list refuses Add; both settings
            // are restored once the connection is closed.
            this.RaiseListChangedEvents = false;
            this.IsReadOnly = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                this.ExecuteFetch(cn, criteria);
            }
            this.IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "GetFreewayResponseCodes";
                // A timeout of zero makes the command wait with no time limit.
                cm.CommandTimeout = 0;
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        this.Add(FreewayRespCode.GetFreewayRespCode(dr));
                    }
                }
            }
        }

    }
}
