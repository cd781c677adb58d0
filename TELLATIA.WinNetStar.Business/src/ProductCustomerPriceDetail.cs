/*
 * Represents one price line of a customer price header: the header's id, a product detail id and a
 * price. Loaded lines are read from the parent's reader and marked old. The header saves its lines
 * by calling Insert, Update or DeleteSelf with a connection and itself. Insert copies the header's
 * Id when it runs and stores the line id returned through an output parameter.
 */
namespace TELLATIA.WinNetStar.Business {
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using Csla;
    using Csla.Data;

    /// <summary>
    /// ProductCustomerPriceDetail (editable child object).<br/>
    /// One part line of a customer price header.
    /// </summary>
    /// <remarks>
    /// This class is an item of <see cref="ProductCustomerPriceDetails"/> collection.
    /// </remarks>
    [Serializable]
    public class ProductCustomerPriceDetail : BusinessBase<ProductCustomerPriceDetail>
    {
        #region Business Properties

        /// <summary>
        /// This is the database id, 0 on a new line until Insert stores the returned one.
        /// GetIdValue returns it as the line's identity.
        /// </summary>
        private int _id;
        private int _headerId;
        private int _productDetailId;
        private decimal _price;

        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion Business Properties

        #region Factory Methods

        internal static ProductCustomerPriceDetail NewProductCustomerPriceDetail()
        {
            return new ProductCustomerPriceDetail();
        }

        internal static ProductCustomerPriceDetail GetProductCustomerPriceDetail(SafeDataReader dr)
        {
            return new ProductCustomerPriceDetail(dr);
        }

        #endregion Factory Methods

        #region Constructor

        private ProductCustomerPriceDetail()
        {
            MarkAsChild();
        }

        private ProductCustomerPriceDetail(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion Constructor

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            _id = dr.GetInt32("ID");
            _headerId = dr.GetInt32("ProductCustomerPriceHeader_ID");
            _productDetailId = dr.GetInt32("ProductDetail_ID");
            _price = dr.GetDecimal("Price");
            // Marking the line old makes it neither new nor dirty, so Insert and Update skip it
            // until it changes.
            MarkOld();
        }

        internal void Insert(SqlConnection cn, ProductCustomerPriceHeader parent)
        {
            if (!IsDirty) return;
            // The header id is copied from the parent when the insert runs, so the line gets
            // whatever id the header holds at that moment.
            _headerId = parent.Id;
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddProductCustomerPriceDetail";
                AddParameters(cm);
                // The current _id only fills the output slot. The procedure's value becomes the
                // line's id once the call returns.
                cm.Parameters.AddWithValue("@NewID", _id).Direction = ParameterDirection.Output;
                cm.ExecuteNonQuery();
                _id = (int)cm.Parameters["@NewID"].Value;
            }
            MarkOld();
        }

        internal void Update(SqlConnection cn, ProductCustomerPriceHeader parent)
        {
            if (!IsDirty) return;
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateProductCustomerPriceDetail";
                // The id selects the row to change, and the remaining parameters are the same ones
                // the insert sends.
                cm.Parameters.AddWithValue("@ID", _id);
                AddParameters(cm);
                cm.ExecuteNonQuery();
            }
            MarkOld();
        }

        private void AddParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@ProductCustomerPriceHeader_ID", _headerId);
            cm.Parameters.AddWithValue("@ProductDetail_ID", _productDetailId);
            cm.Parameters.AddWithValue("@Price", _price);
        }

        internal void DeleteSelf(SqlConnection cn)
        {
            // A line that was never inserted has no row to delete.
            if (IsNew) return;
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteProductCustomerPriceDetail";
                cm.Parameters.AddWithValue("@ID", _id);
                cm.ExecuteNonQuery();
            }
            // After the delete the line counts as new again, so saving it later would insert a
            // fresh row.
            MarkNew();
        }

        #endregion Data Access
    }
}
