/*
 * Represents an editable line of a financial statement, placed by sheet and cell and grouped by
 * section, group and item name. It also carries an account id, an integer amount, a decimal amount
 * and a report date. Items come only from the two internal factories: one makes a blank new item,
 * and the other reads the current reader row and marks the item old. Setters turn null into an
 * empty string and ignore unchanged values; any other change marks the object dirty through
 * PropertyHasChanged and rechecks the length rules. Insert, Update and DeleteSelf take an open
 * connection from the parent list and call stored procedures. An insert takes back the new id, and
 * updates and deletes act on that id.
 */
using System;
using System.Data.SqlClient;
using System.Text;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// An editable statement line item that records its sheet and cell position. It is always a
    /// child of IXRAREX_FSD_Items and saves only through that list.
    /// </summary>
    [Serializable()]
    public class IXRAREX_FSD_Item : BusinessBase<IXRAREX_FSD_Item>
    {
        #region Properties

        private int _id = 0;
        private string _sheet = string.Empty;
        private string _section = string.Empty;
        private string _groupName = string.Empty;
        private string _itemName = string.Empty;
        private string _accountID = string.Empty;
        private string _cell = string.Empty;
        private int _amount = 0;
        private decimal _monetaryAmount = 0;
        private SmartDate _reportDate = new SmartDate();

        /// <summary>
        /// Gets the ID value
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            // Id has no setter. Only a fetch or the @NewID output of an insert sets it.
            get { return _id; }
        }

        /// <summary>
        /// Gets and sets the Sheet value
        /// </summary>
        public string Sheet
        {
            get { return _sheet; }
            set
            {
                // Null is stored as an empty string, so the field is never null and the Equals
                // call below cannot throw. Every string property here follows the same pattern.
                if (value == null)
                {
                    value = string.Empty;
                }
                // An unchanged value leaves the object as it was. A real change marks it dirty,
                // which makes Insert or Update act on it, and reruns the length rule for Sheet.
                if (!_sheet.Equals(value))
                {
                    _sheet = value;
                    PropertyHasChanged("Sheet");
                }
            }
        }

        /// <summary>
        /// Gets and sets the Section value
        /// </summary>
        public string Section
        {
            get { return _section; }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                if (!_section.Equals(value))
                {
                    _section = value;
                    PropertyHasChanged("Section");
                }
            }
        }

        /// <summary>
        /// Gets and sets the Group Name value
        /// </summary>
        public string GroupName
        {
            get { return _groupName; }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                if (!_groupName.Equals(value))
                {
                    _groupName = value;
                    PropertyHasChanged("GroupName");
                }
            }
        }

        /// <summary>
        /// Gets and sets the Item Name value
        /// </summary>
        public string ItemName
        {
            get { return _itemName; }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                if (!_itemName.Equals(value))
                {
                    _itemName = value;
                    PropertyHasChanged("ItemName");
                }
            }
        }

        /// <summary>
        /// Gets and sets the Account ID value
        /// </summary>
        public string AccountID
        {
            get { return _accountID; }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                if (!_accountID.Equals(value))
                {
                    _accountID = value;
                    PropertyHasChanged("AccountID");
                }
            }
        }

        /// <summary>
        /// Gets and sets the Cell value
        /// </summary>
        public string Cell
        {
            get { return _cell; }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                if (!_cell.Equals(value))
                {
                    _cell = value;
                    PropertyHasChanged("Cell");
                }
            }
        }


        /// <summary>
        /// Gets and sets the Amount value
        /// </summary>
        public int Amount
        {
            get { return _amount; }
            set
            {
                // Zero is a legal value here, but AddInsertParameters and AddUpdateParameters save
                // it as a database null.
                if (!_amount.Equals(value))
                {
                    _amount = value;
                    PropertyHasChanged("Amount");
                }
            }
        }

        /// <summary>
        /// Gets and sets the Monetary Amount value
        /// </summary>
        public decimal MonetaryAmount
        {
            get { return _monetaryAmount; }
            set
            {
                if (!_monetaryAmount.Equals(value))
                {
                    _monetaryAmount = value;
                    PropertyHasChanged("MonetaryAmount");
                }
            }
        }

        /// <summary>
        /// Gets the Report Date value
        /// </summary>
        public DateTime ReportDate
        {
            // This property is read-only; changes go through ReportDateString, which works on the
            // same SmartDate.
            get { return _reportDate.Date; }
        }

        /// <summary>
        /// Gets and sets the Report Date value
        /// </summary>
        public string ReportDateString
        {
            // Gives the date as text. Setting it parses the string into the SmartDate, and an
            // empty string gives an empty date.
            get { return _reportDate.Text; }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                if (!_reportDate.Equals(value))
                {
                    _reportDate.Text = value;
                    PropertyHasChanged("ReportDateString");
                }
            }
        }

        /// <summary>
        /// Returns the id value of current object
        /// </summary>
        /// <returns></returns>
        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion

        #region Validation Rules
        private void AddCustomRules()
        {
        }

        private void AddCommonRules()
        {
            // Sheet, AccountID and Cell allow at most 5 characters, Section 50, and GroupName and
            // ItemName 100. A 6-character Cell such as "ABC123" breaks its rule and makes the item
            // invalid. The amounts and the report date have no rules.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Sheet", 5));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Section", 50));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("GroupName", 100));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("ItemName", 100));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("AccountID", 5));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Cell", 5));
        }

        /// <summary>
        /// CSLA calls this when it sets up the object's rules. The common length rules are
        /// registered first; AddCustomRules registers none.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }
        #endregion

        #region Factory Methods

        /// <summary>
        /// The parent list's AddNewCore uses this to create a blank item.
        /// </summary>
        internal static IXRAREX_FSD_Item NewIXRAREX_FSD_Item()
        {
            return new IXRAREX_FSD_Item();
        }

        internal static IXRAREX_FSD_Item GetIXRAREX_FSD_Item(SafeDataReader dr)
        {
            return new IXRAREX_FSD_Item(dr);
        }

        /// <summary>
        /// Rules are checked against the empty defaults. Since all strings start empty, no length
        /// rule is broken at this point.
        /// </summary>
        private IXRAREX_FSD_Item()
        {
            ValidationRules.CheckRules();
            /* require use of factory method */
            MarkAsChild();
        }

        private IXRAREX_FSD_Item(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }
        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            // The order matters. Fields are loaded directly, bypassing the setters so nothing is
            // marked dirty. MarkOld then flags the row as existing and clean, and only after that
            // are the rules checked against the loaded values.
            FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {

            _id = dr.GetInt32("ID");
            _sheet = dr.GetString("Sheet");
            _section = dr.GetString("Section");
            _groupName = dr.GetString("GroupName");
            _itemName = dr.GetString("ItemName");
            _accountID = dr.GetString("AccountID");
            _cell = dr.GetString("Cell");
            _amount = dr.GetInt32("Amount");
            _monetaryAmount = dr.GetDecimal("MonetaryAmount");
            _reportDate = dr.GetSmartDate("ReportDate", _reportDate.IsEmpty);
        }
        private void FetchChildren(SafeDataReader dr)
        {
        }

        /// <summary>
        /// Only dirty items are written. After the insert, MarkOld clears the new and dirty flags,
        /// so the next save of the list sends this item to Update, which skips it until it changes
        /// again.
        /// </summary>
        internal void Insert(SqlConnection cn, IXRAREX_FSD_Items parent)
        {
            if (!IsDirty)
            {
                return;
            }

            ExecuteInsert(cn, parent);
            MarkOld();
            UpdateChildren(cn);
        }
     
        private void ExecuteInsert(SqlConnection cn, IXRAREX_FSD_Items parent)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "AddIXRAREX_FSD_Item";
                AddInsertParameters(cm, parent);

                cm.ExecuteNonQuery();
                // The procedure must assign @NewID, whose value becomes this item's Id. The cast
                // to int fails if the procedure leaves it null.
                _id = (int)cm.Parameters["@NewID"].Value;
            }
        }
        
        private void AddInsertParameters(SqlCommand cm, IXRAREX_FSD_Items parent)
        {
            // An empty string is sent as a database null, not as ''. A later fetch reads it back
            // as an empty string through SafeDataReader.
            if (_sheet.Length > 0)
            {
                cm.Parameters.AddWithValue("@Sheet", _sheet);
            }
            else
            {
                cm.Parameters.AddWithValue("@Sheet", System.DBNull.Value);
            }
            if (_section.Length > 0)
            {
                cm.Parameters.AddWithValue("@Section", _section);
            }
            else
            {
                cm.Parameters.AddWithValue("@Section", System.DBNull.Value);
            }
            if (_groupName.Length > 0)
            {
                cm.Parameters.AddWithValue("@GroupName", _groupName);
            }
            else
            {
                cm.Parameters.AddWithValue("@GroupName", System.DBNull.Value);
            }
            if (_itemName.Length > 0)
            {
                cm.Parameters.AddWithValue("@ItemName", _itemName);
            }
            else
            {
                cm.Parameters.AddWithValue("@ItemName", System.DBNull.Value);
            }
            if (_accountID.Length > 0)
            {
                cm.Parameters.AddWithValue("@AccountID", _accountID);
            }
            else
            {
                cm.Parameters.AddWithValue("@AccountID", System.DBNull.Value);
            }
            if (_cell.Length > 0)
            {
                cm.Parameters.AddWithValue("@Cell", _cell);
            }
            else
            {
                cm.Parameters.AddWithValue("@Cell", System.DBNull.Value);
            }
            // Zero amounts are also sent as null. Amount 0 and MonetaryAmount 0.00 both store
            // null, while Amount 5 stores 5.
            if (_amount != 0)
            {
                cm.Parameters.AddWithValue("@Amount", _amount);
            }
            else
            {
                cm.Parameters.AddWithValue("@Amount", System.DBNull.Value);
            }
            if (_monetaryAmount != 0)
            {
                cm.Parameters.AddWithValue("@MonetaryAmount", _monetaryAmount);
            }
            else
            {
                cm.Parameters.AddWithValue("@MonetaryAmount", System.DBNull.Value);
            }
            // DBValue gives a database null for an empty SmartDate and the date otherwise.
            cm.Parameters.AddWithValue("@ReportDate", _reportDate.DBValue);

            // @NewID is added with the current id only to fix its type as an integer. Its
            // direction is then switched to output so the procedure can return the new key.
            cm.Parameters.AddWithValue("@NewID", _id);
            cm.Parameters["@NewID"].Direction = System.Data.ParameterDirection.Output;
        }

        /// <summary>
        /// Only dirty items are written. Once the procedure returns, MarkOld clears the dirty flag.
        /// </summary>
        internal void Update(SqlConnection cn, IXRAREX_FSD_Items parent)
        {
            if (!IsDirty)
            {
                return;
            }

            if (IsDirty)
            {
                ExecuteUpdate(cn, parent);
                MarkOld();
            }
            UpdateChildren(cn);
        }

        private void ExecuteUpdate(SqlConnection cn, IXRAREX_FSD_Items parent)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "UpdateIXRAREX_FSD_Item";

                AddUpdateParameters(cm, parent);

                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm, IXRAREX_FSD_Items parent)
        {
            // @ID selects the row to change. The other parameters follow the same empty-to-null
            // and zero-to-null rules as the insert, and there is no output parameter.
            cm.Parameters.AddWithValue("@ID", _id);
            if (_sheet.Length > 0)
            {
                cm.Parameters.AddWithValue("@Sheet", _sheet);
            }
            else
            {
                cm.Parameters.AddWithValue("@Sheet", System.DBNull.Value);
            }
            if (_section.Length > 0)
            {
                cm.Parameters.AddWithValue("@Section", _section);
            }
            else
            {
                cm.Parameters.AddWithValue("@Section", System.DBNull.Value);
            }
            if (_groupName.Length > 0)
            {
                cm.Parameters.AddWithValue("@GroupName", _groupName);
            }
            else
            {
                cm.Parameters.AddWithValue("@GroupName", System.DBNull.Value);
            }
            if (_itemName.Length > 0)
            {
                cm.Parameters.AddWithValue("@ItemName", _itemName);
            }
            else
            {
                cm.Parameters.AddWithValue("@ItemName", System.DBNull.Value);
            }
            if (_accountID.Length > 0)
            {
                cm.Parameters.AddWithValue("@AccountID", _accountID);
            }
            else
            {
                cm.Parameters.AddWithValue("@AccountID", System.DBNull.Value);
            }
            if (_cell.Length > 0)
            {
                cm.Parameters.AddWithValue("@Cell", _cell);
            }
            else
            {
                cm.Parameters.AddWithValue("@Cell", System.DBNull.Value);
            }
            if (_amount != 0)
            {
                cm.Parameters.AddWithValue("@Amount", _amount);
            }
            else
            {
                cm.Parameters.AddWithValue("@Amount", System.DBNull.Value);
            }
            if (_monetaryAmount != 0)
            {
                cm.Parameters.AddWithValue("@MonetaryAmount", _monetaryAmount);
            }
            else
            {
                cm.Parameters.AddWithValue("@MonetaryAmount", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@ReportDate", _reportDate.DBValue);
        }

        /// <summary>
        /// Insert and Update both call this after writing, but it has nothing to save.
        /// </summary>
        private void UpdateChildren(SqlConnection cn)
        {
        }

        internal void DeleteSelf(SqlConnection cn)
        {
            if (!IsDirty)
            {
                return;
            }

            if (IsNew)
            {
                return;
            }
            ExecuteDelete(cn);
            MarkNew();
        }
       
        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "DeleteIXRAREX_FSD_Item";
                cm.Parameters.AddWithValue("@ID", _id);
                cm.ExecuteNonQuery();
            }
        }
        #endregion

    }
}
