/*
 * Represents one note on a product, with an auto-display flag, an entry date and who last changed
 * it. A note is built new or from one reader row and is validated at once, so a new empty note
 * starts out invalid. Its parent list saves it with Insert, Update or DeleteSelf inside the
 * product's transaction. Only Update restamps the audit fields; Insert sends the ones set when the
 * object was built.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;
using System.Threading;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// A note attached to a product, carrying an auto-display flag and audit fields; saved through
    /// its ProductNotebook.
    /// </summary>
    [Serializable()]
    public class ProductNote : BusinessBase<ProductNote>
    {
        #region Properties

        /// <summary>
        /// Shared counter for the negative temporary ids of unsaved notes: the first new note gets
        /// -1, the next -2.
        /// </summary>
        private static int _lastId;

        private int _id;
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get
            {
                CanReadProperty("Id", true);
                return _id;
            }
        }

        /// <summary>
        /// Set from the parent product on each insert and update.
        /// </summary>
        private int _productId;
        private string _note = string.Empty;
        public string Note
        {
            get
            {
                CanReadProperty("Note", true);
                return _note;
            }
            set
            {
                CanWriteProperty("Note", true);
                if (value == null) value = string.Empty;
                // Trimming runs before the comparison and the rules. So "  " becomes empty and
                // fails the required rule, and " a " counts as the same value as "a".
                value = value.Trim();
                if (_note != value)
                {
                    _note = value;
                    PropertyHasChanged("Note");
                }
            }
        }

        private bool _autoDisplay;
        public bool AutoDisplay
        {
            get
            {
                CanReadProperty("AutoDisplay", true);
                return _autoDisplay;
            }
            set
            {
                CanWriteProperty("AutoDisplay", true);
                if (!_autoDisplay.Equals(value))
                {
                    _autoDisplay = value;
                    PropertyHasChanged("AutoDisplay");
                }
            }
        }

        /// <summary>
        /// These defaults take the time and the current user's name when the object is built; a
        /// fetch overwrites them with the stored values.
        /// </summary>
        private SmartDate _dateEntered = new SmartDate(DateTime.Now);
        private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);

        #endregion

        #region Key Properties
        protected override object GetIdValue()
        {
            return _id;
        }
        #endregion

        #region Validation Rules

        protected override void AddBusinessRules()
        {
            // The note must be non-empty and at most 8000 characters, and both checks apply to the
            // trimmed text.
            ValidationRules.AddRule(CommonRules.StringRequired, "Note");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Note", 8000));
        }
        #endregion

        #region Factory Methods

        internal static ProductNote NewProductNote()
        {
            return new ProductNote();
        }

        internal static ProductNote GetProductNote(SafeDataReader dr)
        {
            return new ProductNote(dr);
        }

        /// <summary>
        /// Rules are checked right away, so a new note, whose text is empty, is invalid until text
        /// is entered.
        /// </summary>
        private ProductNote()
        {
            /* require use of factory methods */
            ValidationRules.CheckRules();
            MarkAsChild();
            _id = Interlocked.Decrement(ref _lastId);
        }

        private ProductNote(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }
        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            _id = dr.GetInt32("ProductNote_ID");
            _productId = dr.GetInt32("Product_ID");
            _note = dr.GetString("Note");
            // The empty-date setting of the default field is passed on, so the loaded date treats
            // empty dates the same way.
            _dateEntered = dr.GetSmartDate("Date_Entered", _dateEntered.EmptyIsMin);
            _autoDisplay = dr.GetBoolean("AutoDisplay");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            MarkOld();
            // Rules are checked after loading, so a stored note that breaks them shows up as
            // invalid.
            ValidationRules.CheckRules();
        }

        internal void Insert(SqlTransaction tr, Product parent)
        {
            if (!IsDirty) return;
            _productId = parent.ProductId;
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "AddProductNote";
                AddParameters(cm);
                // The temporary id seeds the output parameter and is replaced by the id the
                // database returns.
                cm.Parameters.AddWithValue("@NewProductNote_ID", _id).Direction = ParameterDirection.Output;
                cm.ExecuteNonQuery();
                _id = (int)cm.Parameters["@NewProductNote_ID"].Value;
            }
            MarkOld();
        }

        internal void Update(SqlTransaction tr, Product parent)
        {
            if (!IsDirty) return;
            _productId = parent.ProductId;
            // The audit fields are restamped with the current time and user just before the update
            // is sent.
            _lastModifiedDate = new SmartDate(DateTime.Now);
            _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateProductNote";
                cm.Parameters.AddWithValue("@ProductNote_ID", _id);
                AddParameters(cm);
                cm.ExecuteNonQuery();
            }
            MarkOld();
        }

        /// <summary>
        /// Shared by insert and update, so both stored procedures get the same six values; the
        /// update adds only the note id in front of them.
        /// </summary>
        private void AddParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Product_ID", _productId);
            cm.Parameters.AddWithValue("@Note", _note);
            cm.Parameters.AddWithValue("@Date_Entered", _dateEntered.DBValue);
            cm.Parameters.AddWithValue("@AutoDisplay", _autoDisplay);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
        }

        internal void DeleteSelf(SqlTransaction tr)
        {
            // A note removed before it was ever saved has no row to delete.
            if (IsNew) return;
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeleteProductNote";
                cm.Parameters.AddWithValue("@ProductNote_ID", _id);
                cm.ExecuteNonQuery();
            }
            // MarkNew records that the row is gone, so a later save would insert the note again
            // rather than update it.
            MarkNew();
        }
        #endregion
    }
}
