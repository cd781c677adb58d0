/*
 * Holds one expense line of a payment as a CSLA editable child. Each setter checks write
 * permission and calls PropertyHasChanged only when the value really differs, which marks the
 * object dirty. NewPaymentDetail gives a blank new line, and GetPaymentDetail fills one from the
 * reader's current row and marks it old. The owning list calls DeleteSelf, Insert or Update with
 * the payment's SqlTransaction. Before building parameters it copies the payment's ID into
 * _parentID, so that ID is read at save time and not at load time.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// One expense line of a PaymentCheck (editable child): the account charged, the amount and the
    /// account it refers to. Saved with AddPaymentDetail, UpdatePaymentDetail and
    /// DeletePaymentDetail inside the master document's transaction.
    /// </summary>
    [Serializable()]
    public class PaymentDetail : BusinessBase<PaymentDetail>
    {
        #region Business Methods

        private int _databaseID;
        /// <summary>
        /// Has no public property. It is set from the database row in Fetch and overwritten with
        /// parent.ID on every Insert and Update.
        /// </summary>
        private int _parentID;
        private int _gLAccountID;
        private string _gLAccountDesc = string.Empty;
        private decimal _amount;
        private decimal _quantity;
        private string _description = string.Empty;
        private int _referenceID;
        private string _referenceDesc = string.Empty;
        private Transaction.ReferenceType _referenceType;
        /// <summary>
        /// Comes only from the ReadOnly column in Fetch. No setter exists, so the object never
        /// changes it itself.
        /// </summary>
        private bool _readOnly;

        /// <summary>
        /// True when the row is flagged read only in the database and can no longer be changed.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return _readOnly;
            }
        }

        /// <summary>
        /// Puts each broken rule's description on its own line. The result is an empty string when
        /// no rule is broken.
        /// </summary>
        public string BrokenRules
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (BrokenRule b in this.BrokenRulesCollection)
                {
                    sb.Append(b.Description + Environment.NewLine);
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// DataObjectField(true, true) flags the property as primary key and identity for
        /// data-binding tools. It has no setter because the value comes only from Fetch or Insert.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int DatabaseID
        {
            get
            {
                // Passing true makes CanReadProperty throw when the current user may not read the
                // property, instead of returning false. The same pattern guards every getter and
                // setter here.
                CanReadProperty("DatabaseID", true);
                return _databaseID;
            }
        }

        public int GLAccountID
        {
            get
            {
                CanReadProperty("GLAccountID", true);
                return _gLAccountID;
            }
            set
            {
                CanWriteProperty("GLAccountID", true);
                // Assigning the value the field already holds does nothing, so the line does not
                // become dirty and is not written on the next save.
                if (!_gLAccountID.Equals(value))
                {
                    _gLAccountID = value;
                    PropertyHasChanged("GLAccountID");
                }
            }
        }

        public string GLAccountDesc
        {
            get
            {
                CanReadProperty("GLAccountDesc", true);
                return _gLAccountDesc;
            }
            set
            {
                CanWriteProperty("GLAccountDesc", true);
                // Null is turned into an empty string, so the field is never null. The Equals call
                // therefore cannot fail, and the database receives an empty string rather than
                // NULL.
                if (value == null) value = string.Empty;
                if (!_gLAccountDesc.Equals(value))
                {
                    _gLAccountDesc = value;
                    PropertyHasChanged("GLAccountDesc");
                }
            }
        }

        public decimal Amount
        {
            get
            {
                CanReadProperty("Amount", true);
                return _amount;
            }
            set
            {
                CanWriteProperty("Amount", true);
                if (!_amount.Equals(value))
                {
                    _amount = value;
                    PropertyHasChanged("Amount");
                }
            }
        }

        public decimal Quantity
        {
            get
            {
                CanReadProperty("Quantity", true);
                return _quantity;
            }
            set
            {
                CanWriteProperty("Quantity", true);
                if (!_quantity.Equals(value))
                {
                    _quantity = value;
                    PropertyHasChanged("Quantity");
                }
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
                if (!_description.Equals(value))
                {
                    _description = value;
                    PropertyHasChanged("Description");
                }
            }
        }

        public int ReferenceID
        {
            get
            {
                CanReadProperty("ReferenceID", true);
                return _referenceID;
            }
            set
            {
                CanWriteProperty("ReferenceID", true);
                if (!_referenceID.Equals(value))
                {
                    _referenceID = value;
                    PropertyHasChanged("ReferenceID");
                }
            }
        }

        public string ReferenceDesc
        {
            get
            {
                CanReadProperty("ReferenceDesc", true);
                return _referenceDesc;
            }
            set
            {
                CanWriteProperty("ReferenceDesc", true);
                if (value == null) value = string.Empty;
                if (!_referenceDesc.Equals(value))
                {
                    _referenceDesc = value;
                    PropertyHasChanged("ReferenceDesc");
                }
            }
        }

        /// <summary>
        /// Kept as the enum in memory. It is read with a cast from an int column in Fetch and sent
        /// back as an int in AddParameters.
        /// </summary>
        public Transaction.ReferenceType ReferenceType
        {
            get
            {
                CanReadProperty("ReferenceType", true);
                return _referenceType;
            }
            set
            {
                CanWriteProperty("ReferenceType", true);
                if (!_referenceType.Equals(value))
                {
                    _referenceType = value;
                    PropertyHasChanged("ReferenceType");
                }
            }
        }

        /// <summary>
        /// Neither Fetch nor AddParameters touches this field, so a reloaded line has 0 here until
        /// the caller sets it again. The setter does not call PropertyHasChanged, so changing it
        /// does not make the line dirty.
        /// </summary>
        private int _surrogateKey;
        /// <summary>
        /// Links the line to its transaction line before it has a database id. Not stored.
        /// </summary>
        public int SurrogateKey
        {
            get
            {
                return _surrogateKey;
            }
            set
            {
                _surrogateKey = value;
            }
        }

        /// <summary>
        /// Returns the database key as the object's identity. All unsaved lines return 0 here.
        /// </summary>
        protected override object GetIdValue()
        {
            return _databaseID;
        }

        #endregion

        #region Validation Rules

        /// <summary>
        /// No rules are registered, so the CheckRules calls in the constructor and in Fetch find
        /// nothing, and BrokenRules stays empty.
        /// </summary>
        protected override void AddBusinessRules()
        {
        }

        #endregion

        #region Factory Methods

        internal static PaymentDetail NewPaymentDetail()
        {
            return new PaymentDetail();
        }

        internal static PaymentDetail GetPaymentDetail(SafeDataReader dr)
        {
            return new PaymentDetail(dr);
        }

        /// <summary>
        /// A new line keeps the field defaults: 0 for numbers and the enum, and empty strings for
        /// text.
        /// </summary>
        private PaymentDetail()
        {
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        private PaymentDetail(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Reads the row the caller has already moved to with Read. MarkOld afterwards clears the
        /// new and dirty state, so a loaded line that is left unchanged is not written back.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            _databaseID = dr.GetInt32("Database_ID");
            _parentID = dr.GetInt32("PaymentID");
            _gLAccountID = dr.GetInt32("GLAccountID");
            _gLAccountDesc = dr.GetString("GLAccountDesc");
            _amount = dr.GetDecimal("Amount");
            _quantity = dr.GetDecimal("Quantity");
            _description = dr.GetString("Description");
            _referenceID = dr.GetInt32("ReferenceID");
            _referenceDesc = dr.GetString("ReferenceDesc");
            _referenceType = (Transaction.ReferenceType)dr.GetInt32("ReferenceType");
            _readOnly = dr.GetBoolean("ReadOnly");
            MarkOld();
            ValidationRules.CheckRules();
        }

        internal void Insert(SqlTransaction tr, PaymentCheck parent)
        {
            // Returns without touching the database when nothing has changed since the last load
            // or save.
            if (!IsDirty) return;

            // The command is created on the transaction's connection and must also have
            // cm.Transaction set. SqlClient refuses to run a command on a connection with an open
            // local transaction unless the command carries that transaction.
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                // A CommandTimeout of 0 removes the ADO.NET time limit, so a slow procedure is
                // waited for indefinitely.
                cm.CommandTimeout = 0;
                cm.CommandText = "AddPaymentDetail";
                _parentID = parent.ID;
                AddParameters(cm);
                // The current key, normally 0, is sent only to create the parameter. Its direction
                // is then set to Output, so after ExecuteNonQuery the parameter holds the key the
                // procedure assigned.
                cm.Parameters.AddWithValue("@NewDatabase_ID", _databaseID);
                cm.Parameters["@NewDatabase_ID"].Direction = ParameterDirection.Output;
                cm.ExecuteNonQuery();
                _databaseID = (int)cm.Parameters["@NewDatabase_ID"].Value;
            }
            // Clears the new and dirty state, so the next save of this line goes to Update instead
            // of inserting a second row.
            MarkOld();
        }

        internal void Update(SqlTransaction tr, PaymentCheck parent)
        {
            if (!IsDirty) return;

            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdatePaymentDetail";
                _parentID = parent.ID;
                // @Database_ID selects the row to change. The remaining parameters are the same
                // set that Insert sends.
                cm.Parameters.AddWithValue("@Database_ID", _databaseID);
                AddParameters(cm);
                cm.ExecuteNonQuery();
            }
            MarkOld();
        }

        /// <summary>
        /// Builds the parameter list shared by AddPaymentDetail and UpdatePaymentDetail. The names
        /// must match the procedures' parameters, and ReferenceType is sent as its int value.
        /// </summary>
        private void AddParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@PaymentID", _parentID);
            cm.Parameters.AddWithValue("@GLAccountID", _gLAccountID);
            cm.Parameters.AddWithValue("@GLAccountDesc", _gLAccountDesc);
            cm.Parameters.AddWithValue("@Amount", _amount);
            cm.Parameters.AddWithValue("@Quantity", _quantity);
            cm.Parameters.AddWithValue("@Description", _description);
            cm.Parameters.AddWithValue("@ReferenceID", _referenceID);
            cm.Parameters.AddWithValue("@ReferenceDesc", _referenceDesc);
            cm.Parameters.AddWithValue("@ReferenceType", (int)_referenceType);
        }

        internal void DeleteSelf(SqlTransaction tr)
        {
            // A line that was never inserted has no row, so nothing is deleted and the line stays
            // new.
            if (IsNew) return;

            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeletePaymentDetail";
                cm.Parameters.AddWithValue("@Database_ID", _databaseID);
                cm.ExecuteNonQuery();
            }
            // After the row is gone the line is marked new again. If it is added back to the list,
            // the next save inserts it instead of updating a row that no longer exists.
            MarkNew();
        }

        #endregion
    }
}
