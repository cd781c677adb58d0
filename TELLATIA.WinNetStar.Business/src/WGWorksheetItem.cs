/*
 * Holds one editable worksheet line, a description and an amount, as a child object tied to a
 * point-of-sale document detail. Property reads and writes first pass CSLA's authorization checks,
 * and setters mark the object changed only when the value differs. The parent container saves the
 * line inside its own SQL transaction through Insert, Update or DeleteSelf. Each of these is a
 * stored procedure that receives the parent's id where needed. After each call the new-or-old
 * state is set for the next save.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// WGWorksheetItem (editable child of <see cref="WGWorksheetItems"/>): one item of a wholegood
    /// POS line's worksheet - a description and an amount.
    /// </summary>
    [Serializable()]
    public class WGWorksheetItem : BusinessBase<WGWorksheetItem>
    {
        #region Business Properties and Methods

        private int _id;
        [DataObjectField(true, true)]
        public int Id
        {
            get
            {
                // The true argument makes a denied read throw rather than return false.
                CanReadProperty("Id", true);
                return _id;
            }
        }

        private string _description = string.Empty;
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
                // Null becomes an empty string, but the text is not trimmed, so " a" and "a"
                // differ.
                if (value == null) value = string.Empty;
                if (!_description.Equals(value))
                {
                    _description = value;
                    PropertyHasChanged("Description");
                }
            }
        }

        private decimal _amount;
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

        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion

        #region Validation Rules

        protected override void AddBusinessRules()
        {
            // Only Description is checked, at most 255 characters; an empty description is valid.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Description", 255));
        }

        #endregion

        #region Factory Methods

        internal static WGWorksheetItem NewWGWorksheetItem()
        {
            return new WGWorksheetItem();
        }

        internal static WGWorksheetItem GetWGWorksheetItem(SafeDataReader dr)
        {
            return new WGWorksheetItem(dr);
        }

        private WGWorksheetItem()
        {
            MarkAsChild();
        }

        private WGWorksheetItem(SafeDataReader dr)
        {
            MarkAsChild();
            _id = dr.GetInt32("WGWorksheetItem_ID");
            _description = dr.GetString("Description");
            _amount = dr.GetDecimal("Amount");
            // Rows loaded from the database are old, so saving them calls Update.
            MarkOld();
        }

        #endregion

        #region Data Access

        internal void Insert(SqlTransaction tr, IWGWorksheetContainer parent)
        {
            // A line with no changes is skipped, so saving a parent does not rewrite untouched
            // lines.
            if (!IsDirty) return;

            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                // Commands on a connection with an open transaction must be enlisted in it, so
                // every call commits or rolls back with the parent's save.
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddWGWorksheetItem";
                // The line is tied to the detail id that the container reports at the moment of
                // saving.
                cm.Parameters.AddWithValue("@POSDocumentDetail_ID", parent.WGWorksheetParentId);
                cm.Parameters.AddWithValue("@Description", _description);
                cm.Parameters.AddWithValue("@Amount", _amount);
                cm.Parameters.AddWithValue("@NewWGWorksheetItem_ID", _id);
                cm.Parameters["@NewWGWorksheetItem_ID"].Direction = ParameterDirection.Output;
                cm.ExecuteNonQuery();
                // The output parameter returns the key the procedure created, replacing 0.
                _id = (int)cm.Parameters["@NewWGWorksheetItem_ID"].Value;
            }
            MarkOld();
        }

        internal void Update(SqlTransaction tr, IWGWorksheetContainer parent)
        {
            if (!IsDirty) return;

            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateWGWorksheetItem";
                cm.Parameters.AddWithValue("@WGWorksheetItem_ID", _id);
                cm.Parameters.AddWithValue("@POSDocumentDetail_ID", parent.WGWorksheetParentId);
                cm.Parameters.AddWithValue("@Description", _description);
                cm.Parameters.AddWithValue("@Amount", _amount);
                cm.ExecuteNonQuery();
            }
            MarkOld();
        }

        internal void DeleteSelf(SqlTransaction tr)
        {
            if (!IsDirty) return;
            // A line never inserted has nothing to delete in the database.
            if (IsNew) return;

            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteWGWorksheetItem";
                cm.Parameters.AddWithValue("@WGWorksheetItem_ID", _id);
                cm.ExecuteNonQuery();
            }
            // The line is marked new after the delete, so saving it again would insert a fresh
            // row.
            MarkNew();
        }

        #endregion
    }
}
