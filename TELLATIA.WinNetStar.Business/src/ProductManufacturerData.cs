/*
 * Represents one manufacturer data value of a product, loaded from a reader row or created new,
 * and written back only through a transaction that its parent list passes in. A new object gets a
 * negative temporary id from a counter shared by all instances. Insert sends that id as an output
 * parameter and replaces it with the id the database returns. Insert, Update and DeleteSelf each
 * run one stored procedure on the given transaction and then reset the new and dirty state, so on
 * the next save the parent list can tell which of the three each object still needs.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// One manufacturer data value of a product (editable child of ProductManufacturerDatas).
    /// </summary>
    [Serializable()]
    public class ProductManufacturerData : BusinessBase<ProductManufacturerData>
    {
        #region Business Properties and Methods

        /// <summary>
        /// Shared by every instance and only ever decremented, so the temporary ids of new objects
        /// run -1, -2, and so on, and no two new objects get the same one.
        /// </summary>
        private static int _lastId;
        private int _productmanufacturerdataId;
        /// <summary>
        /// Set from the parent on insert or from the row on fetch; no public property exposes it.
        /// </summary>
        private int _productId = 0;
        private int _manufacturerproductdatatypeId = 0;
        private string _description = string.Empty;
        private string _dataValue = string.Empty;

        [System.ComponentModel.DataObjectField(true, true)]
        public int ProductmanufacturerdataId
        {
            get
            {
                CanReadProperty("ProductmanufacturerdataId", true);
                return _productmanufacturerdataId;
            }
        }

        public int ManufacturerproductdatatypeId
        {
            get
            {
                CanReadProperty("ManufacturerproductdatatypeId", true);
                return _manufacturerproductdatatypeId;
            }
            set
            {
                CanWriteProperty("ManufacturerproductdatatypeId", true);
                if (!_manufacturerproductdatatypeId.Equals(value))
                {
                    _manufacturerproductdatatypeId = value;
                    PropertyHasChanged("ManufacturerproductdatatypeId");
                }
            }
        }

        /// <summary>
        /// The description of the data type; shown only, not saved.
        /// </summary>
        public string Description
        {
            get
            {
                CanReadProperty("Description", true);
                return _description;
            }
            set
            {
                CanWriteProperty("Description", true);
                if (value == null) value = string.Empty;
                // Unlike the other setters, this one does not call PropertyHasChanged, so changing
                // the description leaves the object clean and triggers no save.
                _description = value;
            }
        }

        public string DataValue
        {
            get
            {
                CanReadProperty("DataValue", true);
                return _dataValue;
            }
            set
            {
                CanWriteProperty("DataValue", true);
                if (value == null) value = string.Empty;
                if (!_dataValue.Equals(value))
                {
                    _dataValue = value;
                    PropertyHasChanged("DataValue");
                }
            }
        }

        protected override object GetIdValue()
        {
            return _productmanufacturerdataId;
        }

        #endregion

        #region Factory Methods

        internal static ProductManufacturerData NewProductManufacturerData()
        {
            return new ProductManufacturerData();
        }

        internal static ProductManufacturerData GetProductManufacturerData(SafeDataReader dr)
        {
            return new ProductManufacturerData(dr);
        }

        private ProductManufacturerData()
        {
            // Interlocked keeps the shared counter correct when objects are built on several
            // threads at once.
            _productmanufacturerdataId = System.Threading.Interlocked.Decrement(ref _lastId);
            MarkAsChild();
        }

        private ProductManufacturerData(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            _productmanufacturerdataId = dr.GetInt32("ProductManufacturerData_ID");
            _productId = dr.GetInt32("Product_ID");
            _manufacturerproductdatatypeId = dr.GetInt32("ManufacturerProductDataType_ID");
            _description = dr.GetString("Description");
            _dataValue = dr.GetString("DataValue");
            // MarkOld clears the new and dirty flags, so a loaded value is written back only after
            // one of its properties changes.
            MarkOld();
        }

        internal void Insert(SqlTransaction tr, Product parent)
        {
            // A new object that was never edited stays clean and so is never inserted.
            if (!this.IsDirty) return;
            // The product id is taken from the parent at save time, since a new object has no
            // other source for it.
            _productId = parent.ProductId;
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                // A timeout of 0 lets the command run with no time limit.
                cm.CommandTimeout = 0;
                cm.CommandText = "AddProductManufacturerData";
                cm.Parameters.AddWithValue("@Product_ID", _productId);
                cm.Parameters.AddWithValue("@ManufacturerProductDataType_ID", _manufacturerproductdatatypeId);
                cm.Parameters.AddWithValue("@DataValue", _dataValue);
                // The temporary negative id is the starting value of the output parameter. After
                // the call it is replaced by the database's id, so the identity changes from, say,
                // -3 to the stored id.
                cm.Parameters.AddWithValue("@NewProductManufacturerData_ID", _productmanufacturerdataId).Direction = ParameterDirection.Output;
                cm.ExecuteNonQuery();
                _productmanufacturerdataId = (int)cm.Parameters["@NewProductManufacturerData_ID"].Value;
            }
            MarkOld();
        }

        internal void Update(SqlTransaction tr, Product parent)
        {
            if (!this.IsDirty) return;
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateProductManufacturerData";
                cm.Parameters.AddWithValue("@ProductManufacturerData_ID", _productmanufacturerdataId);
                // Update sends the product id held since the fetch, not the parent's current one.
                cm.Parameters.AddWithValue("@Product_ID", _productId);
                cm.Parameters.AddWithValue("@ManufacturerProductDataType_ID", _manufacturerproductdatatypeId);
                cm.Parameters.AddWithValue("@DataValue", _dataValue);
                cm.ExecuteNonQuery();
            }
            MarkOld();
        }

        internal void DeleteSelf(SqlTransaction tr)
        {
            if (this.IsNew) return;
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeleteProductManufacturerData";
                cm.Parameters.AddWithValue("@ProductManufacturerData_ID", _productmanufacturerdataId);
                cm.ExecuteNonQuery();
            }
            // MarkNew records that the object no longer has a row, so a later save would insert it
            // rather than update a deleted row.
            MarkNew();
        }

        #endregion
    }
}
