/*
 * Links a product detail to a user lookup code as an editable CSLA child object, and saves that
 * link through stored procedures inside a transaction the caller supplies. The owning list builds
 * instances empty through NewProductUserCode or from a reader row through GetProductUserCode. At
 * save time it calls DeleteSelf for removed items and Insert or Update for the others. Only the
 * lookup-code id and the product detail id are written; Code and Description are loaded with the
 * row but never sent back. An unsaved object holds a negative temporary id until Insert swaps in
 * the id the database returns.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// A user lookup code given to a product at one location (editable child of ProductUserCodes).
    /// </summary>
    [Serializable()]
    public class ProductUserCode : BusinessBase<ProductUserCode>
    {
        #region Business Properties and Methods

        /// <summary>
        /// A counter shared by all instances in the process and decremented once per new object,
        /// giving temporary ids -1, -2 and so on.
        /// </summary>
        private static int _lastId;
        private int _productusercodeId;
        /// <summary>
        /// Set either by Fetch or from the parent at insert time; no property exposes it.
        /// </summary>
        private int _productdetailId = 0;
        private int _userlookupcodeId = 0;
        private string _code = string.Empty;
        private string _description = string.Empty;

        [System.ComponentModel.DataObjectField(true, true)]
        public int ProductusercodeId
        {
            get
            {
                // With true, CSLA throws rather than returning false when the current user may not
                // read the value.
                CanReadProperty("ProductusercodeId", true);
                return _productusercodeId;
            }
        }

        public int UserlookupcodeId
        {
            get
            {
                CanReadProperty("UserlookupcodeId", true);
                return _userlookupcodeId;
            }
            set
            {
                CanWriteProperty("UserlookupcodeId", true);
                // Setting an equal id does nothing; a different id marks the object dirty through
                // PropertyHasChanged, which is what makes the next save write it.
                if (!_userlookupcodeId.Equals(value))
                {
                    _userlookupcodeId = value;
                    PropertyHasChanged("UserlookupcodeId");
                }
            }
        }

        /// <summary>
        /// Code and Description are display values of the user lookup code; they are not saved.
        /// </summary>
        public string Code
        {
            get
            {
                CanReadProperty("Code", true);
                return _code;
            }
            set
            {
                CanWriteProperty("Code", true);
                // Null becomes an empty string; this setter does not call PropertyHasChanged, so
                // changing Code alone leaves IsDirty unchanged and Insert or Update still skip the
                // object.
                if (value == null) value = string.Empty;
                _code = value;
            }
        }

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
                _description = value;
            }
        }

        /// <summary>
        /// CSLA compares objects by this id, so unsaved objects differ only through their negative
        /// temporary ids.
        /// </summary>
        protected override object GetIdValue()
        {
            return _productusercodeId;
        }

        #endregion

        #region Factory Methods

        internal static ProductUserCode NewProductUserCode()
        {
            return new ProductUserCode();
        }

        internal static ProductUserCode GetProductUserCode(SafeDataReader dr)
        {
            return new ProductUserCode(dr);
        }

        private ProductUserCode()
        {
            // The atomic decrement keeps two objects created at the same moment from sharing a
            // temporary id.
            _productusercodeId = System.Threading.Interlocked.Decrement(ref _lastId);
            MarkAsChild();
        }

        private ProductUserCode(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            _productusercodeId = dr.GetInt32("ProductUserCode_ID");
            _productdetailId = dr.GetInt32("ProductDetail_ID");
            _userlookupcodeId = dr.GetInt32("UserLookupCode_ID");
            // Code and Description are filled here only; neither Insert nor Update passes them to
            // a procedure.
            _code = dr.GetString("Code");
            _description = dr.GetString("Description");
            // MarkOld leaves the object not new and not dirty, so the loaded values count as saved
            // state.
            MarkOld();
        }

        internal void Insert(SqlTransaction tr, ProductDetail parent)
        {
            // A clean object makes no database call.
            if (!this.IsDirty) return;
            // The id is read from the parent at save time, so the link uses the id the product
            // detail holds once the detail itself has been saved.
            _productdetailId = parent.ProductdetailId;
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                // Zero turns the command timeout off.
                cm.CommandTimeout = 0;
                cm.CommandText = "AddProductUserCode";
                cm.Parameters.AddWithValue("@ProductDetail_ID", _productdetailId);
                cm.Parameters.AddWithValue("@UserLookupCode_ID", _userlookupcodeId);
                cm.Parameters.AddWithValue("@NewProductUserCode_ID", _productusercodeId).Direction = ParameterDirection.Output;
                cm.ExecuteNonQuery();
                // The id the procedure returns replaces the negative temporary id, and MarkOld
                // below sends later saves to Update.
                _productusercodeId = (int)cm.Parameters["@NewProductUserCode_ID"].Value;
            }
            MarkOld();
        }

        internal void Update(SqlTransaction tr, ProductDetail parent)
        {
            // Writes the detail id loaded by Fetch or set by an earlier Insert; the parent
            // argument is not read here.
            if (!this.IsDirty) return;
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateProductUserCode";
                cm.Parameters.AddWithValue("@ProductUserCode_ID", _productusercodeId);
                cm.Parameters.AddWithValue("@ProductDetail_ID", _productdetailId);
                cm.Parameters.AddWithValue("@UserLookupCode_ID", _userlookupcodeId);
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
                cm.CommandText = "DeleteProductUserCode";
                cm.Parameters.AddWithValue("@ProductUserCode_ID", _productusercodeId);
                cm.ExecuteNonQuery();
            }
            // With its row gone, the object is marked new, so saving it again would insert it.
            MarkNew();
        }

        #endregion
    }
}
