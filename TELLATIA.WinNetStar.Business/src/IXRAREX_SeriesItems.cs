/*
 * Loads the full series lookup as an immutable CSLA list. GetIXRAREX_SeriesItems gives the data
 * portal an empty criteria object, and DataPortal_Fetch opens a connection and transaction for
 * ExecuteFetch. ExecuteFetch runs the procedure and builds one IXRAREX_SeriesItem per row. Each
 * item takes SeriesID and SeriesDesc from its row once and exposes them only through getters.
 */
using System;
using Csla;
using Csla.Data;
using System.ComponentModel;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Read-only list of all series from the GetIXRAREX_SeriesItems procedure. It takes no filter.
    /// </summary>
    [Serializable]
    public class IXRAREX_SeriesItems : ReadOnlyListBase<IXRAREX_SeriesItems, IXRAREX_SeriesItem>
    {
        private IXRAREX_SeriesItems() { }

        public static IXRAREX_SeriesItems GetIXRAREX_SeriesItems()
        {
            return DataPortal.Fetch<IXRAREX_SeriesItems>(new FilterCriteria());
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // The list is writable and event-free only for the load, because Add fails on a
            // read-only list and one ListChanged per row would reach any bound control. Neither
            // setting is reset if the fetch throws.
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
                        // The reader from ExecuteFetch is already disposed, which the commit
                        // requires. Any error rolls the transaction back and rethrows.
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
                cm.CommandText = "GetIXRAREX_SeriesItems";
                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    // Rows keep the procedure's order. An empty result gives an empty list, and
                    // null columns arrive as empty strings through SafeDataReader.
                    while (dr.Read())
                        Add(IXRAREX_SeriesItem.GetIXRAREX_SeriesItem(dr));
                }
            }
        }

        [Serializable()]
        private class FilterCriteria
        {
            /// <summary>
            /// It holds no values; its type is what the data portal matches to DataPortal_Fetch.
            /// </summary>
            public FilterCriteria() { }
        }
    }

    [Serializable]
    public class IXRAREX_SeriesItem : ReadOnlyBase<IXRAREX_SeriesItem>
    {
        private string _seriesID = string.Empty;
        private string _seriesDesc = string.Empty;

        [System.ComponentModel.DataObjectField(true, false)]
        public string SeriesID
        {
            get { return _seriesID; }
        }

        public string SeriesDesc
        {
            get { return _seriesDesc; }
        }

        protected override object GetIdValue()
        {
            // SeriesID serves as the object's identity for CSLA, so equal IDs give equal
            // identities.
            return _seriesID;
        }

        internal static IXRAREX_SeriesItem GetIXRAREX_SeriesItem(SafeDataReader dr)
        {
            return new IXRAREX_SeriesItem(dr);
        }

        private IXRAREX_SeriesItem(SafeDataReader dr)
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
            _seriesID = dr.GetString("SeriesID");
            _seriesDesc = dr.GetString("SeriesDesc");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }
    }
}
