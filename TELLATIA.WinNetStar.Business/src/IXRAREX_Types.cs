/*
 * Loads every equipment type as an immutable CSLA list. GetIXRAREX_Types passes an empty criteria
 * object to the data portal, whose DataPortal_Fetch opens a connection and transaction.
 * ExecuteFetch runs the procedure and creates one IXRAREX_Type per row through the type's internal
 * factory. Each type copies TypeID and TypeDesc from its row and exposes them read-only.
 */
using System;
using Csla;
using Csla.Data;
using System.ComponentModel;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Read-only list of all equipment types from the GetIXRAREX_Types procedure. It takes no filter.
    /// </summary>
    [Serializable]
    public class IXRAREX_Types : ReadOnlyListBase<IXRAREX_Types, IXRAREX_Type>
    {
        private IXRAREX_Types() { }

        public static IXRAREX_Types GetIXRAREX_Types()
        {
            return DataPortal.Fetch<IXRAREX_Types>(new FilterCriteria());
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Adding rows requires a writable list, and muting change events avoids a notification
            // per row. Both settings are restored only after a successful fetch.
            this.RaiseListChangedEvents = false;
            IsReadOnly = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlTransaction tr = cn.BeginTransaction())
                {
                    try
                    {
                        ExecuteFetch(tr, criteria);
                        // Commit follows the disposal of the reader inside ExecuteFetch, since the
                        // transaction cannot commit with a reader open. Failures roll back and
                        // rethrow.
                        tr.Commit();
                    }
                    catch
                    {
                        tr.Rollback();
                        throw;
                    }
                }
            }
            IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlTransaction tr, FilterCriteria criteria)
        {
            using (var cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "GetIXRAREX_Types";
                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    // An empty result yields an empty list, and SafeDataReader turns null columns
                    // into empty strings.
                    while (dr.Read())
                        Add(IXRAREX_Type.GetIXRAREX_Type(dr));
                }
            }
        }

        [Serializable()]
        private class FilterCriteria
        {
            public FilterCriteria() { }
        }
    }

    [Serializable]
    public class IXRAREX_Type : ReadOnlyBase<IXRAREX_Type>
    {
        private string _typeID = string.Empty;
        private string _typeDesc = string.Empty;

        /// <summary>
        /// Marks TypeID as the data-binding key; GetIdValue returns it too.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public string TypeID
        {
            get { return _typeID; }
        }

        public string TypeDesc
        {
            get { return _typeDesc; }
        }

        protected override object GetIdValue()
        {
            return _typeID;
        }

        /// <summary>
        /// Internal, so only code in this assembly, such as ExecuteFetch, builds items from a
        /// reader positioned on a row.
        /// </summary>
        internal static IXRAREX_Type GetIXRAREX_Type(SafeDataReader dr)
        {
            return new IXRAREX_Type(dr);
        }

        private IXRAREX_Type(SafeDataReader dr)
        {
            Fetch(dr);
        }

        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            _typeID = dr.GetString("TypeID");
            _typeDesc = dr.GetString("TypeDesc");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }
    }
}
