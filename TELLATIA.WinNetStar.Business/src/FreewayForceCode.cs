/*
 * Loads a read-only list of code and description pairs from a SQL Server stored procedure through
 * the CSLA data portal, and can flatten such a list into a DataTable. GetFreewayForceCodes checks
 * CanGetObject and then calls DataPortal.Fetch, which runs DataPortal_Fetch. That method opens a
 * connection and lets ExecuteFetch build one FreewayForceCode per reader row through the item's
 * internal factory. The list is writable, with change events off, only while it loads, and its
 * items expose nothing but getters.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Collections.ObjectModel;
using Csla;
using Csla.Data;
using Csla.Serialization;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class FreewayForceCodes : ReadOnlyListBase<FreewayForceCodes, FreewayForceCode>
    {
        #region Business Method
        /// <summary>
        /// Reflection makes one column for each public property of FreewayForceCode, typed like
        /// that property, then adds one row per item by calling each getter, so the read checks run
        /// for every cell. An empty list gives a table with columns but no rows, and a null list
        /// throws as soon as it is enumerated.
        /// </summary>
        public static DataTable codesToDataTable(Collection<FreewayForceCode> listCodes)
        {
            DataTable forceCodesTbl = new DataTable();
            foreach (System.Reflection.PropertyInfo propertyInfo in typeof(FreewayForceCode).GetProperties())
            {
                forceCodesTbl.Columns.Add(new DataColumn(propertyInfo.Name, propertyInfo.PropertyType));
            }

            foreach (FreewayForceCode iForceCode in listCodes)
            {
                DataRow dataRow = forceCodesTbl.NewRow();
                foreach (System.Reflection.PropertyInfo propertyInfo in typeof(FreewayForceCode).GetProperties())
                {
                    dataRow[propertyInfo.Name] = propertyInfo.GetValue(iForceCode, null);
                }
                forceCodesTbl.Rows.Add(dataRow);
            }
            return forceCodesTbl;
        }
        #endregion
        #region Authorization Rules

        public static bool CanGetObject()
        {
            return true;
        }
        #endregion

        #region Factory Methods

        private FreewayForceCodes()
        { /* require use of factory method */ }


        public static FreewayForceCodes GetFreewayForceCodes()
        {
            // CanGetObject returns true unconditionally, so every caller passes this check.
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a FreewayForceCodes");
            // The empty FilterCriteria carries no filter values; the data portal uses its type to
            // pick the DataPortal_Fetch overload that takes it.
            return DataPortal.Fetch<FreewayForceCodes>(new FilterCriteria());
        }
        #endregion
        #region Data Access
        [Serializable()]
        private class FilterCriteria
        {
            public FilterCriteria()
            { /* Nothing to do */ }
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // The list refuses Add while it is read-only, so the lock is lifted for the load;
            // events stay off so bound consumers see one finished list rather than one change per
            // row.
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
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "GetFreewayForceCodes";
                // A timeout of 0 puts no ADO.NET time limit on the procedure.
                cm.CommandTimeout = 0;
                // SafeDataReader returns defaults such as 0 or an empty string for database nulls,
                // so a null Code or Description does not throw.
                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        this.Add(FreewayForceCode.GetFreewayForceCode(dr));
                    }
                }
            }
        }
        #endregion
    }

    [Serializable]
    public class FreewayForceCode : ReadOnlyBase<FreewayForceCode>
    {
        #region Business Methods

        private int _code = 0;
        /// <summary>
        /// Marks Code as the key field, but not an identity, for data-binding designers.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public int Code
        {
            // Passing true makes CanReadProperty throw when the read is denied;
            // AddAuthorizationRules registers no rules here.
            get { CanReadProperty("Code", true); return _code; }
        }

        private String _description = String.Empty;
        public String Description
        {
            get { CanReadProperty("Description", true); return _description; }
        }

        /// <summary>
        /// The CSLA base class uses this value as the object's identity, so items with the same
        /// Code compare as equal.
        /// </summary>
        protected override object GetIdValue()
        {
            return _code;
        }

        #endregion
        #region Authorization Rules

        protected override void AddAuthorizationRules()
        {

        }

        #endregion
        #region Factory Methods

        internal static FreewayForceCode GetFreewayForceCode(SafeDataReader dr)
        {
            return new FreewayForceCode(dr);
        }

        private FreewayForceCode(SafeDataReader dr)
        {
            Fetch(dr);
        }

        /// <summary>
        /// Reads the reader's current row, so the caller must already have advanced it with Read.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);

            // use this method to fetch any child objects

            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            _code = dr.GetInt32("Code");
            _description = dr.GetString("Description");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }


        #endregion
    }
}
