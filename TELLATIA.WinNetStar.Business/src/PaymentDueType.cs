/*
 * Holds one payment due type, made of an Id and a Description, as a CSLA editable item of a list.
 * The caller passes an open SqlConnection to Insert, Update or DeleteSelf. No transaction is
 * attached to these commands, so each statement takes effect on its own. Insert learns the new Id
 * from the @NewID output parameter, Update sends @ID with @Description, and DeleteSelf removes the
 * row by @ID and marks the item new again.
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
    /// One payment due type (how a due date is worked out), item of the editable root list
    /// PaymentDueTypes; saved with AddPaymentDueType, UpdatePaymentDueType and DeletePaymentDueType.
    /// </summary>
    [Serializable()]
    public class PaymentDueType : BusinessBase<PaymentDueType>
    {
        #region Business Methods

        private int _id;
        private string _description = string.Empty;

        /// <summary>
        /// Lists each broken rule's description on its own line. The result is an empty string when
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
        /// DataObjectField(true, true) marks the Id as primary key and identity for data binding.
        /// It has no setter because only Fetch and Insert assign it.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get
            {
                CanReadProperty("Id", true);
                return _id;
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
                // Null is turned into an empty string, so the Equals check is always safe and the
                // procedure never receives NULL.
                if (value == null) value = string.Empty;
                // Setting the same text again changes nothing, so the item stays clean and is
                // skipped on save.
                if (!_description.Equals(value))
                {
                    _description = value;
                    PropertyHasChanged("Description");
                }
            }
        }

        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion

        #region Validation Rules

        protected override void AddBusinessRules()
        {
        }

        #endregion

        #region Factory Methods

        internal static PaymentDueType NewPaymentDueType()
        {
            return new PaymentDueType();
        }

        internal static PaymentDueType GetPaymentDueType(SafeDataReader dr)
        {
            return new PaymentDueType(dr);
        }

        /// <summary>
        /// New items are marked as children because the containing list saves them; they are not
        /// saved individually.
        /// </summary>
        private PaymentDueType()
        {
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        private PaymentDueType(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Takes the ID and Description columns from the reader's current row. MarkOld means an
        /// unchanged loaded item is never written back.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            _id = dr.GetInt32("ID");
            _description = dr.GetString("Description");
            MarkOld();
            ValidationRules.CheckRules();
        }

        internal void Insert(SqlConnection cn)
        {
            // An item with no changes returns without running the procedure.
            if (!IsDirty) return;

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "AddPaymentDueType";
                AddParameters(cm);
                // The parameter starts with the current Id, normally 0, and is switched to Output.
                // After ExecuteNonQuery it carries the Id the procedure created.
                cm.Parameters.AddWithValue("@NewID", _id);
                cm.Parameters["@NewID"].Direction = ParameterDirection.Output;
                cm.ExecuteNonQuery();
                _id = (int)cm.Parameters["@NewID"].Value;
            }
            // Clears the new and dirty state so the next save updates this row instead of
            // inserting another.
            MarkOld();
        }

        internal void Update(SqlConnection cn)
        {
            if (!IsDirty) return;

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdatePaymentDueType";
                cm.Parameters.AddWithValue("@ID", _id);
                AddParameters(cm);
                cm.ExecuteNonQuery();
            }
            MarkOld();
        }

        private void AddParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Description", _description);
        }

        internal void DeleteSelf(SqlConnection cn)
        {
            // An item that was never inserted has no row, so nothing is sent to the database.
            if (IsNew) return;

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeletePaymentDueType";
                cm.Parameters.AddWithValue("@ID", _id);
                cm.ExecuteNonQuery();
            }
            // Marked new after deletion, so re-adding the item would insert a fresh row.
            MarkNew();
        }

        #endregion
    }
}
