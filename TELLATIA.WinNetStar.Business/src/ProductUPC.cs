/*
 * Holds one extra UPC code for a product as an editable CSLA child object, and writes it to the
 * database through stored procedures inside a transaction the caller supplies. The owning list
 * creates instances in one of two ways: empty, through NewProductUPC, or from the current reader
 * row, through GetProductUPC. At save time the list calls DeleteSelf for removed items and Insert
 * or Update for the rest. A new object carries a negative temporary id until Insert replaces it
 * with the id that AddProductUPC returns, and its rules require a UPC of at most 35 characters.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// One additional UPC code of a product (editable child of ProductUPCs).
    /// </summary>
    [Serializable()]
    public class ProductUPC : BusinessBase<ProductUPC>
    {
        #region Business Properties and Methods

        /// <summary>
        /// Shared by every ProductUPC in the process; each new object decrements it, so temporary
        /// ids run -1, -2, -3 and so on, giving each unsaved object its own identity.
        /// </summary>
        private static int _lastId;
        private int _productupcId;
        /// <summary>
        /// Filled either by Fetch or from the parent at insert time; no property exposes it.
        /// </summary>
        private int _productId = 0;
        private string _upc = string.Empty;

        [System.ComponentModel.DataObjectField(true, true)]
        public int ProductupcId
        {
            get
            {
                // Passing true makes CSLA throw rather than return false when the current user may
                // not read the property.
                CanReadProperty("ProductupcId", true);
                return _productupcId;
            }
        }

        public string Upc
        {
            get
            {
                CanReadProperty("Upc", true);
                return _upc;
            }
            set
            {
                CanWriteProperty("Upc", true);
                // Null is stored as an empty string, so both the Equals call below and the
                // StringRequired rule always see a string.
                if (value == null) value = string.Empty;
                // Only a real change calls PropertyHasChanged, which marks the object dirty and
                // re-runs the Upc rules; assigning the same text leaves IsDirty as it was.
                if (!_upc.Equals(value))
                {
                    _upc = value;
                    PropertyHasChanged("Upc");
                }
            }
        }

        /// <summary>
        /// CSLA compares objects by this value, so two unsaved objects differ only through their
        /// negative temporary ids.
        /// </summary>
        protected override object GetIdValue()
        {
            return _productupcId;
        }

        #endregion

        #region Validation Rules

        protected override void AddBusinessRules()
        {
            // An empty Upc breaks StringRequired; with the next rule, a 36-character code is also
            // broken and IsValid turns false.
            ValidationRules.AddRule(CommonRules.StringRequired, "Upc");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Upc", 35));
        }

        #endregion

        #region Factory Methods

        internal static ProductUPC NewProductUPC()
        {
            return new ProductUPC();
        }

        internal static ProductUPC GetProductUPC(SafeDataReader dr)
        {
            return new ProductUPC(dr);
        }

        private ProductUPC()
        {
            // The atomic decrement keeps two objects built at the same moment on different threads
            // from getting the same temporary id.
            _productupcId = System.Threading.Interlocked.Decrement(ref _lastId);
            // Running the rules at once leaves a fresh object invalid, because its Upc is still
            // empty, until a code is set.
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        private ProductUPC(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            _productupcId = dr.GetInt32("ProductUPC_ID");
            _productId = dr.GetInt32("Product_ID");
            _upc = dr.GetString("UPC");
            // MarkOld comes before the rule check, so loaded values count as saved state (not new,
            // not dirty), while a stored code that breaks a rule still shows as invalid.
            MarkOld();
            ValidationRules.CheckRules();
        }

        internal void Insert(SqlTransaction tr, Product parent)
        {
            // An object that is not dirty makes no database call.
            if (!this.IsDirty) return;
            // The product id is read from the parent at save time rather than at creation, so the
            // row links to whatever id the parent holds once the parent itself has been saved.
            _productId = parent.ProductId;
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                // Zero turns the command timeout off, so the call waits for as long as the
                // procedure runs.
                cm.CommandTimeout = 0;
                cm.CommandText = "AddProductUPC";
                cm.Parameters.AddWithValue("@Product_ID", _productId);
                cm.Parameters.AddWithValue("@UPC", _upc);
                cm.Parameters.AddWithValue("@NewProductUPC_ID", _productupcId).Direction = ParameterDirection.Output;
                cm.ExecuteNonQuery();
                // The id the procedure returns replaces the negative temporary id.
                _productupcId = (int)cm.Parameters["@NewProductUPC_ID"].Value;
            }
            // Once inserted, the object counts as old and clean, so a later save goes through
            // UpdateProductUPC.
            MarkOld();
        }

        internal void Update(SqlTransaction tr, Product parent)
        {
            // Writes the product id loaded by Fetch or set by an earlier Insert; the parent
            // argument is not read.
            if (!this.IsDirty) return;
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateProductUPC";
                cm.Parameters.AddWithValue("@ProductUPC_ID", _productupcId);
                cm.Parameters.AddWithValue("@Product_ID", _productId);
                cm.Parameters.AddWithValue("@UPC", _upc);
                cm.ExecuteNonQuery();
            }
            MarkOld();
        }

        internal void DeleteSelf(SqlTransaction tr)
        {
            // An object that was never inserted has no row to delete.
            if (this.IsNew) return;
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeleteProductUPC";
                cm.Parameters.AddWithValue("@ProductUPC_ID", _productupcId);
                cm.ExecuteNonQuery();
            }
            // With its row gone, the object is marked new again, so saving it later would go
            // through Insert.
            MarkNew();
        }

        #endregion
    }
}
