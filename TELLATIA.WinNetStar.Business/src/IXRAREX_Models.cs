/*
 * Loads the full model lookup as an immutable CSLA list. GetIXRAREX_Models passes an empty
 * criteria object to the data portal, which invokes DataPortal_Fetch. That method opens a
 * connection and transaction and lets ExecuteFetch run the procedure, creating one IXRAREX_Model
 * per row through the model's internal factory. Each model copies ModelID and ModelDesc from its
 * row once and offers them read-only.
 */
using System;
using Csla;
using Csla.Data;
using System.ComponentModel;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Read-only list of all models from the GetIXRAREX_Models procedure. It takes no filter.
    /// </summary>
    [Serializable]
    public class IXRAREX_Models : ReadOnlyListBase<IXRAREX_Models, IXRAREX_Model>
    {
        private IXRAREX_Models() { }

        public static IXRAREX_Models GetIXRAREX_Models()
        {
            return DataPortal.Fetch<IXRAREX_Models>(new FilterCriteria());
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // A read-only list refuses Add, and each Add would raise a ListChanged event. Both are
            // switched off for the load and restored only after it succeeds.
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
                        // ExecuteFetch has already closed the reader, which lets the transaction
                        // commit. On any error the transaction is rolled back and the exception
                        // goes on to the caller.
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
                cm.CommandText = "GetIXRAREX_Models";
                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    // A procedure returning no rows gives an empty list, not null, and
                    // SafeDataReader maps database nulls to empty strings.
                    while (dr.Read())
                        Add(IXRAREX_Model.GetIXRAREX_Model(dr));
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
    public class IXRAREX_Model : ReadOnlyBase<IXRAREX_Model>
    {
        private string _modelID = string.Empty;
        private string _modelDesc = string.Empty;

        /// <summary>
        /// Marks ModelID as the key for designer data binding; GetIdValue also returns it as the
        /// object's identity.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public string ModelID
        {
            get { return _modelID; }
        }

        public string ModelDesc
        {
            get { return _modelDesc; }
        }

        protected override object GetIdValue()
        {
            return _modelID;
        }

        internal static IXRAREX_Model GetIXRAREX_Model(SafeDataReader dr)
        {
            return new IXRAREX_Model(dr);
        }

        private IXRAREX_Model(SafeDataReader dr)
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
            _modelID = dr.GetString("ModelID");
            _modelDesc = dr.GetString("ModelDesc");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }
    }
}
