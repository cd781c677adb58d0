/*
 * Holds one statement line in memory and saves it as a child object, using a connection its caller
 * has already opened. NewCustomerStatementLine builds a blank line, and GetCustomerStatementLine
 * loads one from a reader row. Insert, Update and DeleteSelf each run one stored procedure and
 * then reset the CSLA new/dirty state. Insert reads the database-generated id back into ID, which
 * is also the value CSLA uses for equality. Dates are held as SmartDate so an empty date is
 * written as NULL.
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
    /// One line of a customer statement (item of CustomerStatement): a document of the customer
    /// with its date, type, due date and amount. Saved with AddCustomerStatementLine,
    /// UpdateCustomerStatementLine and DeleteCustomerStatementLine.
    /// </summary>
    [Serializable()]
    public class CustomerStatementLine : BusinessBase<CustomerStatementLine>
    {
        #region Business Methods

        private int _id;
        private int _customerID;
        /// <summary>
        /// SmartDate(false) makes an empty date count as the latest date instead of the earliest,
        /// so the property returns DateTime.MaxValue until a date is set or loaded.
        /// </summary>
        private SmartDate _documentDate = new SmartDate(false);
        private string _documentType = string.Empty;
        private int _documentID;
        private int _documentReferenceID;
        private SmartDate _dueDate = new SmartDate(false);
        private decimal _amount;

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
        /// Flags the property as key and identity for designers. It has no setter because only
        /// Fetch and Insert's output parameter assign it.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int ID
        {
            get
            {
                // Passing true makes CSLA throw instead of returning a flag when reading is not
                // allowed.
                CanReadProperty("ID", true);
                return _id;
            }
        }

        public int CustomerID
        {
            get
            {
                CanReadProperty("CustomerID", true);
                return _customerID;
            }
            set
            {
                CanWriteProperty("CustomerID", true);
                if (!_customerID.Equals(value))
                {
                    _customerID = value;
                    PropertyHasChanged("CustomerID");
                }
            }
        }

        public DateTime DocumentDate
        {
            get
            {
                CanReadProperty("DocumentDate", true);
                return _documentDate.Date;
            }
            set
            {
                CanWriteProperty("DocumentDate", true);
                // Comparing the DateTime keeps an unchanged value from dirtying the line. The
                // replacement is built with SmartDate(DateTime), so its empty-date setting comes
                // from that constructor, not from the field's initial false.
                if (!_documentDate.Date.Equals(value))
                {
                    _documentDate = new SmartDate(value);
                    PropertyHasChanged("DocumentDate");
                }
            }
        }

        public string DocumentType
        {
            get
            {
                CanReadProperty("DocumentType", true);
                return _documentType;
            }
            set
            {
                CanWriteProperty("DocumentType", true);
                // Null becomes an empty string, so the Equals call cannot throw and a null is
                // never sent as @DocumentType.
                if (value == null) value = string.Empty;
                if (!_documentType.Equals(value))
                {
                    _documentType = value;
                    PropertyHasChanged("DocumentType");
                }
            }
        }

        public int DocumentID
        {
            get
            {
                CanReadProperty("DocumentID", true);
                return _documentID;
            }
            set
            {
                CanWriteProperty("DocumentID", true);
                if (!_documentID.Equals(value))
                {
                    _documentID = value;
                    PropertyHasChanged("DocumentID");
                }
            }
        }

        public int DocumentReferenceID
        {
            get
            {
                CanReadProperty("DocumentReferenceID", true);
                return _documentReferenceID;
            }
            set
            {
                CanWriteProperty("DocumentReferenceID", true);
                if (!_documentReferenceID.Equals(value))
                {
                    _documentReferenceID = value;
                    PropertyHasChanged("DocumentReferenceID");
                }
            }
        }

        public DateTime DueDate
        {
            get
            {
                CanReadProperty("DueDate", true);
                return _dueDate.Date;
            }
            set
            {
                CanWriteProperty("DueDate", true);
                if (!_dueDate.Date.Equals(value))
                {
                    _dueDate = new SmartDate(value);
                    PropertyHasChanged("DueDate");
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

        /// <summary>
        /// Every unsaved line returns 0 here until Insert stores the generated id.
        /// </summary>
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

        internal static CustomerStatementLine NewCustomerStatementLine()
        {
            return new CustomerStatementLine();
        }

        internal static CustomerStatementLine GetCustomerStatementLine(SafeDataReader dr)
        {
            return new CustomerStatementLine(dr);
        }

        /// <summary>
        /// A brand-new object is both new and dirty, so Insert writes it even if no property was
        /// ever set.
        /// </summary>
        private CustomerStatementLine()
        {
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        private CustomerStatementLine(SafeDataReader dr)
        {
            // Marking it as a child first makes CSLA refuse a direct Save, so saving goes through
            // the owner's connection.
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            _id = dr.GetInt32("ID");
            _customerID = dr.GetInt32("CustomerID");
            // A NULL column becomes an empty SmartDate under the field's initial setting, so it
            // reads back as DateTime.MaxValue.
            _documentDate = dr.GetSmartDate("DocumentDate", _documentDate.EmptyIsMin);
            _documentType = dr.GetString("DocumentType");
            _documentID = dr.GetInt32("DocumentID");
            _documentReferenceID = dr.GetInt32("DocumentReferenceID");
            _dueDate = dr.GetSmartDate("DueDate", _dueDate.EmptyIsMin);
            _amount = dr.GetDecimal("Amount");
            // Clears the new and dirty flags so that loading alone leaves nothing to save.
            MarkOld();
            ValidationRules.CheckRules();
        }

        internal void Insert(SqlConnection cn)
        {
            // Lines that have not changed skip the round trip to the database.
            if (!IsDirty) return;

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "AddCustomerStatementLine";
                AddParameters(cm);
                // The 0 only fixes the parameter type as int. The procedure writes the new id, and
                // the cast below requires it to be a non-null integer.
                cm.Parameters.AddWithValue("@NewID", _id);
                cm.Parameters["@NewID"].Direction = ParameterDirection.Output;
                cm.ExecuteNonQuery();
                _id = (int)cm.Parameters["@NewID"].Value;
            }
            // Without MarkOld the line would stay new, and the next save would insert it again.
            MarkOld();
        }

        internal void Update(SqlConnection cn)
        {
            if (!IsDirty) return;

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateCustomerStatementLine";
                // @ID picks the row to change. Parameter order does not matter because stored
                // procedure parameters bind by name.
                cm.Parameters.AddWithValue("@ID", _id);
                AddParameters(cm);
                cm.ExecuteNonQuery();
            }
            MarkOld();
        }

        private void AddParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@CustomerID", _customerID);
            // DBValue sends DBNull for an empty date, so an unset document or due date is stored
            // as NULL.
            cm.Parameters.AddWithValue("@DocumentDate", _documentDate.DBValue);
            cm.Parameters.AddWithValue("@DocumentType", _documentType);
            cm.Parameters.AddWithValue("@DocumentID", _documentID);
            cm.Parameters.AddWithValue("@DocumentReferenceID", _documentReferenceID);
            cm.Parameters.AddWithValue("@DueDate", _dueDate.DBValue);
            cm.Parameters.AddWithValue("@Amount", _amount);
        }

        internal void DeleteSelf(SqlConnection cn)
        {
            // A line that was never inserted has no row to delete.
            if (IsNew) return;

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeleteCustomerStatementLine";
                cm.Parameters.AddWithValue("@ID", _id);
                cm.ExecuteNonQuery();
            }
            // Marks the line as unsaved again, so if it is added back and saved, it is inserted.
            MarkNew();
        }

        #endregion
    }
}
