/*
 * Represents one adjustment line as a child object that is read from a reader row and written
 * through stored procedures inside the parent adjustment's transaction. The parent calls Insert
 * for new lines, Update for fetched ones and DeleteSelf for removed ones, and each call does
 * nothing when there is nothing to write. The shared AddParameters supplies every column except
 * the line's own id. Of the line's values, only the two dates have public setters.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace TELLATIA.WinNetStar.Business
{
    using Csla;
    using Csla.Validation;
    using Csla.Data;

    /// <summary>
    /// One line of an inventory adjustment: the change in quantity and in value of one product
    /// detail, booked to the adjustment's account.
    /// </summary>
    [Serializable()]
    public partial class InventoryAdjustmentDetail : BusinessBase<InventoryAdjustmentDetail>
    {
        #region " Business Methods "

        // variables
        int _databaseId;
        int _inventoryAdjustmentId;
        int _productDetailId;
        int _gLAccountID;
        decimal _quantityAdjustment;
        decimal _valueAdjustment;
        /// <summary>
        /// Both dates start as today for a new line; loading replaces them.
        /// </summary>
        SmartDate _postedDate = new SmartDate(System.DateTime.Today);
        SmartDate _documentDate = new SmartDate(System.DateTime.Today);

        // properties
        [System.ComponentModel.DataObjectField(true, true)]
        public int DatabaseId
        {
            get
            {
                return _databaseId;
            }
        }

        /// <summary>
        /// A line holds no lock of its own; the adjustment and its document decide.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return false;
            }
        }

        public string BrokenRules
        {
            get
            {
                // Joins the description of each broken rule, each followed by a new line; a valid
                // line gives an empty string.
                StringBuilder message = new StringBuilder();
                foreach (Csla.Validation.BrokenRule b in this.BrokenRulesCollection)
                {
                    message.Append(b.Description + System.Environment.NewLine);
                }
                return message.ToString();
            }
        }

        public decimal ValueAdjustment
        {
            get { return _valueAdjustment; }
        }

        public DateTime PostedDate
        {
            get { return _postedDate.Date; }
            set
            {
                // Assigning the date it already holds changes nothing and does not mark the line
                // dirty.
                if (!_postedDate.Date.Equals(value))
                {
                    _postedDate = new SmartDate(value);
                    PropertyHasChanged("PostedDate");
                }
            }
        }

        public DateTime DocumentDate
        {
            get { return _documentDate.Date; }
            set
            {
                if (!_documentDate.Date.Equals(value))
                {
                    _documentDate = new SmartDate(value);
                    PropertyHasChanged("DocumentDate");
                }
            }
        }

        protected override object GetIdValue()
        {
            return _databaseId;
        }

        #endregion

        #region " Factory Methods "

        internal static InventoryAdjustmentDetail NewInventoryAdjustmentDetail()
        {
            return new InventoryAdjustmentDetail();
        }

        internal static InventoryAdjustmentDetail GetInventoryAdjustmentDetail(SafeDataReader dr)
        {
            return new InventoryAdjustmentDetail(dr);
        }

        /// <summary>
        /// Ids stay zero until the line is loaded or inserted; as a child, it is saved only through
        /// its parent.
        /// </summary>
        private InventoryAdjustmentDetail()
        {
            /* require use of factory method */
            MarkAsChild();
        }

        private InventoryAdjustmentDetail(SafeDataReader dr)
        {
            MarkAsChild();
            _databaseId = dr.GetInt32("Database_ID");
            _inventoryAdjustmentId = dr.GetInt32("InventoryAdjustment_ID");
            _productDetailId = dr.GetInt32("ProductDetail_ID");
            _gLAccountID = dr.GetInt32("GLAccountID");
            _quantityAdjustment = dr.GetDecimal("QuantityAdjustment");
            _valueAdjustment = dr.GetDecimal("ValueAdjustment");
            // A NULL date is read as an empty date, using the EmptyIsMin setting of the default
            // already in the field.
            _postedDate = dr.GetSmartDate("PostedDate", _postedDate.EmptyIsMin);
            _documentDate = dr.GetSmartDate("DocumentDate", _documentDate.EmptyIsMin);
            // A loaded line counts as saved and unchanged, so the parent's save sends it to
            // Update, and Update skips it until something changes.
            MarkOld();
        }

        #endregion

        #region " Data Access "

        private void AddParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@InventoryAdjustment_ID", _inventoryAdjustmentId);
            cm.Parameters.AddWithValue("@ProductDetail_ID", _productDetailId);
            cm.Parameters.AddWithValue("@GLAccountID", _gLAccountID);
            cm.Parameters.AddWithValue("@QuantityAdjustment", _quantityAdjustment);
            cm.Parameters.AddWithValue("@ValueAdjustment", _valueAdjustment);
            // DBValue sends an empty date to the database as NULL.
            cm.Parameters.AddWithValue("@PostedDate", _postedDate.DBValue);
            cm.Parameters.AddWithValue("@DocumentDate", _documentDate.DBValue);
        }

        internal void Insert(SqlTransaction tr, InventoryAdjustment parent)
        {
            // A line with no unsaved changes is not written.
            if (!IsDirty) return;

            // The line always belongs to the adjustment it is saved with.
            _inventoryAdjustmentId = parent.DatabaseId;
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                // Zero removes the command time limit, so a long-running procedure is not cut off.
                cm.CommandTimeout = 0;
                cm.CommandText = "AddInventoryAdjustmentDetail";
                AddParameters(cm);
                // The id goes in as an output parameter; the procedure's new row id is read back
                // after the call, and the line takes it as its own.
                cm.Parameters.AddWithValue("@NewDatabase_ID", _databaseId);
                cm.Parameters["@NewDatabase_ID"].Direction = ParameterDirection.Output;
                cm.ExecuteNonQuery();
                _databaseId = (int)cm.Parameters["@NewDatabase_ID"].Value;
            }
            // From now on the line is saved through Update.
            MarkOld();
        }

        internal void Update(SqlTransaction tr, InventoryAdjustment parent)
        {
            if (!IsDirty) return;

            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateInventoryAdjustmentDetail";
                // The row is found by the line's id; the other columns come from AddParameters.
                cm.Parameters.AddWithValue("@Database_ID", _databaseId);
                AddParameters(cm);
                cm.ExecuteNonQuery();
            }
            MarkOld();
        }

        internal void DeleteSelf(SqlTransaction tr)
        {
            if (IsNew) return;

            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeleteInventoryAdjustmentDetail";
                cm.Parameters.AddWithValue("@Database_ID", _databaseId);
                cm.ExecuteNonQuery();
            }
            // With its row gone the line counts as new again, so if it were saved once more it
            // would be inserted.
            MarkNew();
        }

        #endregion
    }
}
