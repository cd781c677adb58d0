using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// One part as sold at a location: from the location's inventory when it is stocked there,
    /// else from the catalog of the price book and vendor. Source tells which, and is empty when
    /// the part is in neither.
    /// </summary>
    [Serializable()]
    public class ProductItem : BusinessBase<ProductItem>
    {
        #region Business Methods

        private int _locationId = 0;
        private string _partNumber = string.Empty;
        private string _oemVendorCode = string.Empty;
        private string _oemDivision = string.Empty;
        private string _source = string.Empty;
        private string _description = string.Empty;
        private decimal _afs = 0;
        private decimal _brpOverrideQty = 0;
        private decimal _listStoreTotal = 0;
        private decimal _costStoreTotal = 0;
        private decimal _tradeStoreTotal = 0;
        private decimal _special1StoreTotal = 0;
        private decimal _special2StoreTotal = 0;
        private decimal _special3StoreTotal = 0;
        private string _primaryBin = string.Empty;

        public string PartNumber
        {
            get
            {
                CanReadProperty("PartNumber", true);
                return _partNumber;
            }
        }

        public string OemVendorCode
        {
            get
            {
                CanReadProperty("OemVendorCode", true);
                return _oemVendorCode;
            }
        }

        public string OemDivision
        {
            get
            {
                CanReadProperty("OemDivision", true);
                return _oemDivision;
            }
        }

        public string Source
        {
            get
            {
                CanReadProperty("Source", true);
                return _source;
            }
        }

        public string Description
        {
            get
            {
                CanReadProperty("Description", true);
                return _description;
            }
        }

        public decimal AFS
        {
            get
            {
                CanReadProperty("AFS", true);
                return _afs;
            }
        }

        public decimal BrpOverrideQty
        {
            get
            {
                CanReadProperty("BrpOverrideQty", true);
                return _brpOverrideQty;
            }
        }

        public decimal ListStoreTotal
        {
            get
            {
                CanReadProperty("ListStoreTotal", true);
                return _listStoreTotal;
            }
        }

        public decimal CostStoreTotal
        {
            get
            {
                CanReadProperty("CostStoreTotal", true);
                return _costStoreTotal;
            }
        }

        public decimal TradeStoreTotal
        {
            get
            {
                CanReadProperty("TradeStoreTotal", true);
                return _tradeStoreTotal;
            }
        }

        public decimal Special1StoreTotal
        {
            get
            {
                CanReadProperty("Special1StoreTotal", true);
                return _special1StoreTotal;
            }
        }

        public decimal Special2StoreTotal
        {
            get
            {
                CanReadProperty("Special2StoreTotal", true);
                return _special2StoreTotal;
            }
        }

        public decimal Special3StoreTotal
        {
            get
            {
                CanReadProperty("Special3StoreTotal", true);
                return _special3StoreTotal;
            }
        }

        public string PrimaryBin
        {
            get
            {
                CanReadProperty("PrimaryBin", true);
                return _primaryBin;
            }
        }

        protected override object GetIdValue()
        {
            return _locationId.ToString() + ":" + _partNumber;
        }

        #endregion

        #region Factory Methods

        private ProductItem()
        { /* require use of factory methods */ }

        /// <summary>
        /// Looks the part up at the location, for the price book and OEM vendor number.
        /// </summary>
        public static ProductItem GetProductItem(int locationid, string itemnumber, string pricebook, string oemvendor)
        {
            return DataPortal.Fetch<ProductItem>(new Criteria(locationid, itemnumber, pricebook, oemvendor));
        }

        #endregion

        #region Data Access

        [Serializable()]
        private class Criteria
        {
            public int LocationId;
            public string ItemNumber;
            public string PriceBook;
            public string OEMVendor;

            public Criteria(int locationid, string itemnumber, string pricebook, string oemvendor)
            {
                LocationId = locationid;
                ItemNumber = itemnumber;
                PriceBook = pricebook;
                OEMVendor = oemvendor;
            }
        }

        private void DataPortal_Fetch(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "GetProductItem";
                    cm.Parameters.AddWithValue("@LocationID", criteria.LocationId);
                    cm.Parameters.AddWithValue("@ItemNumber", criteria.ItemNumber);
                    cm.Parameters.AddWithValue("@PriceBook", criteria.PriceBook);
                    cm.Parameters.AddWithValue("@OEMVendorNumber", criteria.OEMVendor);
                    _locationId = criteria.LocationId;
                    _partNumber = criteria.ItemNumber;
                    _oemVendorCode = criteria.OEMVendor;
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        // No row leaves Source empty: the part is neither stocked nor in the catalog.
                        if (dr.Read())
                            FetchObject(dr);
                    }
                }
            }
        }

        private void FetchObject(SafeDataReader dr)
        {
            _source = dr.GetString("Source");
            _description = dr.GetString("Description");
            _afs = dr.GetDecimal("AFS");
            _brpOverrideQty = dr.GetDecimal("BrpOverrideQty");
            _listStoreTotal = dr.GetDecimal("ListStoreTotal");
            _costStoreTotal = dr.GetDecimal("CostStoreTotal");
            _tradeStoreTotal = dr.GetDecimal("TradeStoreTotal");
            _special1StoreTotal = dr.GetDecimal("Special1StoreTotal");
            _special2StoreTotal = dr.GetDecimal("Special2StoreTotal");
            _special3StoreTotal = dr.GetDecimal("Special3StoreTotal");
            _primaryBin = dr.GetString("PrimaryBin");
        }

        #endregion
    }
}
