/*
 * Loads every product line as an immutable CSLA list. GetIXRAREX_ProductIDs sends an empty
 * criteria object through the data portal to DataPortal_Fetch. That method opens a connection and
 * transaction and lets ExecuteFetch turn each row of the procedure's result into an
 * IXRAREX_ProductID. Each item copies ProductID and ProductDesc once and exposes them read-only,
 * keyed on ProductID.
 */
using System;
using Csla;
using Csla.Data;
using System.ComponentModel;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Read-only list of all product lines from the GetIXRAREX_ProductIDs procedure. It takes no
    /// filter.
    /// </summary>
    [Serializable]
    public class IXRAREX_ProductIDs : ReadOnlyListBase<IXRAREX_ProductIDs, IXRAREX_ProductID>
    {
        private IXRAREX_ProductIDs() { }

        public static IXRAREX_ProductIDs GetIXRAREX_ProductIDs()
        {
            return DataPortal.Fetch<IXRAREX_ProductIDs>(new FilterCriteria());
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Add works only while the list is not read-only, and list-change events are muted so
            // bound views are not refreshed per row. Both return to normal only after a successful
            // load.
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
                        // ExecuteFetch has closed its reader by now, which the commit needs. Any
                        // exception rolls back and propagates.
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
                cm.CommandText = "GetIXRAREX_ProductIDs";
                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    // No rows yields an empty list, and SafeDataReader turns null codes or
                    // descriptions into empty strings.
                    while (dr.Read())
                        Add(IXRAREX_ProductID.GetIXRAREX_ProductID(dr));
                }
            }
        }

        [Serializable()]
        private class FilterCriteria
        {
            /// <summary>
            /// It carries no values; its type gives the data portal a criteria type that selects
            /// this DataPortal_Fetch.
            /// </summary>
            public FilterCriteria() { }
        }
    }

    [Serializable]
    public class IXRAREX_ProductID : ReadOnlyBase<IXRAREX_ProductID>
    {
        private string _productID = string.Empty;
        private string _productDesc = string.Empty;

        [System.ComponentModel.DataObjectField(true, false)]
        public string ProductID
        {
            get { return _productID; }
        }

        public string ProductDesc
        {
            get { return _productDesc; }
        }

        protected override object GetIdValue()
        {
            // ProductID is the identity CSLA sees for each item, so rows with equal IDs report the
            // same identity.
            return _productID;
        }

        internal static IXRAREX_ProductID GetIXRAREX_ProductID(SafeDataReader dr)
        {
            return new IXRAREX_ProductID(dr);
        }

        private IXRAREX_ProductID(SafeDataReader dr)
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
            _productID = dr.GetString("ProductID");
            _productDesc = dr.GetString("ProductDesc");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }
    }
}
