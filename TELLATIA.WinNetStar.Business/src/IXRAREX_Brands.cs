/*
 * Loads the whole brand lookup as an immutable CSLA list. GetIXRAREX_Brands hands an empty
 * criteria object to the data portal, which calls DataPortal_Fetch. That method opens a connection
 * and a transaction, and ExecuteFetch runs the procedure and turns each result row into an
 * IXRAREX_Brand through that class's internal factory. Each brand copies BrandID and BrandDesc
 * from its row during construction and exposes them only through getters.
 */
using System;
using Csla;
using Csla.Data;
using System.ComponentModel;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Read-only list of all brands from the GetIXRAREX_Brands procedure. It takes no filter.
    /// </summary>
    [Serializable]
    public class IXRAREX_Brands : ReadOnlyListBase<IXRAREX_Brands, IXRAREX_Brand>
    {
        private IXRAREX_Brands() { }

        public static IXRAREX_Brands GetIXRAREX_Brands()
        {
            return DataPortal.Fetch<IXRAREX_Brands>(new FilterCriteria());
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Loading needs the list writable, since a read-only list rejects Add, and muted, so
            // bound controls get no event per added row. Both switches are set back only when the
            // fetch completes without throwing.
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
                        // Commit comes after ExecuteFetch has disposed its reader, because a
                        // transaction cannot commit while a reader is still open on its
                        // connection. Any error rolls back and is rethrown to the caller of the
                        // factory.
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
                cm.CommandText = "GetIXRAREX_Brands";
                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    // Zero rows give an empty list rather than null, and SafeDataReader turns
                    // database nulls into empty strings.
                    while (dr.Read())
                        Add(IXRAREX_Brand.GetIXRAREX_Brand(dr));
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
    public class IXRAREX_Brand : ReadOnlyBase<IXRAREX_Brand>
    {
        private string _brandID = string.Empty;
        private string _brandDesc = string.Empty;

        [System.ComponentModel.DataObjectField(true, false)]
        public string BrandID
        {
            get { return _brandID; }
        }

        public string BrandDesc
        {
            get { return _brandDesc; }
        }

        /// <summary>
        /// BrandID is the identity CSLA sees for this object, so two rows with the same BrandID
        /// report the same identity.
        /// </summary>
        protected override object GetIdValue()
        {
            return _brandID;
        }

        internal static IXRAREX_Brand GetIXRAREX_Brand(SafeDataReader dr)
        {
            return new IXRAREX_Brand(dr);
        }

        private IXRAREX_Brand(SafeDataReader dr)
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
            _brandID = dr.GetString("BrandID");
            _brandDesc = dr.GetString("BrandDesc");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }
    }
}
