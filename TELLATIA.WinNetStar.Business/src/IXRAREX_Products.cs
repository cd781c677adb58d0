/*
 * Looks up product records by brand, model description and serial number and returns them as an
 * immutable CSLA list. GetIXRAREX_Products bundles the three strings into a serializable criteria
 * object for the data portal. DataPortal_Fetch opens a connection without a transaction, and
 * ExecuteFetch passes the strings to the procedure, creating one IXRAREX_Product per row. Each
 * product reads its columns in independent groups, so a result that lacks some columns still
 * yields objects, with the missing values left empty.
 */
using System;
using Csla;
using Csla.Data;
using System.ComponentModel;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class IXRAREX_Products : ReadOnlyListBase<IXRAREX_Products, IXRAREX_Product>
    {
        private IXRAREX_Products() { }

        /// <summary>
        /// All three filters are strings and are passed unchanged to the GetIXRAREX_Products procedure.
        /// </summary>
        public static IXRAREX_Products GetIXRAREX_Products(string brandid, string modeldesc, string serialnumber)
        {
            return DataPortal.Fetch<IXRAREX_Products>(new FilterCriteria(brandid, modeldesc, serialnumber));
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // The list stays writable and silent only during the load, letting Add run without a
            // ListChanged event per row.
            this.RaiseListChangedEvents = false;
            IsReadOnly = false;
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (var cm = cn.CreateCommand())
            {
                // Zero means no command timeout, so a slow search blocks until the procedure
                // returns.
                cm.CommandTimeout = 0;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "GetIXRAREX_Products";
                // Parameter names must match the procedure's. The values are sent as typed
                // parameters, not built into the command text.
                cm.Parameters.AddWithValue("@BrandID", criteria.BrandID);
                cm.Parameters.AddWithValue("@ModelDesc", criteria.ModelDesc);
                cm.Parameters.AddWithValue("@SerialNumber", criteria.SerialNumber);
                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    // Rows are added in the order the procedure returns them; no sorting or
                    // deduplication happens here.
                    while (dr.Read())
                        Add(IXRAREX_Product.GetIXRAREX_Product(dr));
                }
            }
        }

        [Serializable()]
        private class FilterCriteria
        {
            /// <summary>
            /// ExecuteFetch reads these fields. The class is serializable so the data portal can
            /// carry it between processes.
            /// </summary>
            public string BrandID;
            public string ModelDesc;
            public string SerialNumber;

            public FilterCriteria(string brandid, string modeldesc, string serialnumber)
            {
                BrandID = brandid;
                ModelDesc = modeldesc;
                SerialNumber = serialnumber;
            }
        }
    }

    [Serializable]
    public class IXRAREX_Product : ReadOnlyBase<IXRAREX_Product>
    {
        /// <summary>
        /// Every text field starts as an empty string, which is what a caller sees for any column
        /// the fetch below could not read.
        /// </summary>
        private int _id = 0;
        private string _productDate = string.Empty;
        private string _brandId = string.Empty;
        private string _typeId = string.Empty;
        private string _productId = string.Empty;
        private string _seriesId = string.Empty;
        private string _modelId = string.Empty;
        private string _modelTSCode = string.Empty;
        private string _tTCode = string.Empty;
        private string _tTCodeDesc = string.Empty;
        private string _tTCodeColCode = string.Empty;
        private string _brandDesc = string.Empty;
        private string _typeDesc = string.Empty;
        private string _productDesc = string.Empty;
        private string _seriesDesc = string.Empty;
        private string _modelDesc = string.Empty;

        [System.ComponentModel.DataObjectField(true, false)]
        public int Id
        {
            get { return _id; }
        }

        public string ProductDate
        {
            get { return _productDate; }
        }

        public string BrandId
        {
            get { return _brandId; }
        }

        public string TypeId
        {
            get { return _typeId; }
        }

        public string ProductId
        {
            get { return _productId; }
        }

        public string SeriesId
        {
            get { return _seriesId; }
        }

        public string ModelId
        {
            get { return _modelId; }
        }

        public string ModelTSCode
        {
            get { return _modelTSCode; }
        }

        public string TTCode
        {
            get { return _tTCode; }
        }

        public string TTCodeDesc
        {
            get { return _tTCodeDesc; }
        }

        public string TTCodeColCode
        {
            get { return _tTCodeColCode; }
        }

        protected override object GetIdValue()
        {
            return _id;
        }

        public string BrandDesc
        {
            get { return _brandDesc; }
        }

        public string TypeDesc
        {
            get { return _typeDesc; }
        }

        public string ProductDesc
        {
            get { return _productDesc; }
        }

        public string SeriesDesc
        {
            get { return _seriesDesc; }
        }

        public string ModelDesc
        {
            get { return _modelDesc; }
        }

        internal static IXRAREX_Product GetIXRAREX_Product(SafeDataReader dr)
        {
            return new IXRAREX_Product(dr);
        }

        private IXRAREX_Product(SafeDataReader dr)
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
            // Each group sits in its own try with an empty catch. Any exception, such as a missing
            // column, skips only the rest of that group, and later groups are still read. Example:
            // a row with BrandId but no BrandDesc column keeps the brand id, leaves BrandDesc
            // empty, and goes on to the series columns.
            try
            {
                _brandId = dr.GetString("BrandId");
                _brandDesc = dr.GetString("BrandDesc");
            }
            catch { }


            try
            {
                _seriesDesc = dr.GetString("SeriesDesc");
                _seriesId = dr.GetString("SeriesId");
            }
            catch { }


            try
            {
                _modelId = dr.GetString("ModelID");
                _modelDesc = dr.GetString("ModelDesc");
            }
            catch { }

            // The code columns are read one per block, so each can be absent on its own without
            // affecting the others.
            try
            {
                _tTCode = dr.GetString("TTCode");
            }
            catch { }

            try
            {
                _tTCodeDesc = dr.GetString("TTCodeDesc");
            }
            catch { }

            try
            {
                _modelTSCode = dr.GetString("ModelTSCode");
            }
            catch { }

            try
            {
                _tTCodeColCode = dr.GetString("TTCodeColCode");
            }
            catch { }

            // Within a pair the id is read first. If the description then fails, the id already
            // assigned is kept.
            try
            {
                _typeId = dr.GetString("TypeId");
                _typeDesc = dr.GetString("TypeDesc");
            }
            catch { }


            try
            {
                // A failure here still returns the object to ExecuteFetch, so the row is added to
                // the list either way.
                _productId = dr.GetString("ProductID");
                _productDesc = dr.GetString("ProductDesc");
            }
            catch { }
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }
    }
}
