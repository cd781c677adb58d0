using System;
using System.Text;
using System.Data;
using System.Threading;
#if !CSLA_NETCORE
using System.Data.SqlClient;
#endif
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// AccountNumber (editable child object).<br/>
    /// </summary>
    [Serializable]
    public class AccountNumber : BusinessBase<AccountNumber>
    {
        #region Static Fields
        private static int _lastId;
        #endregion

        #region Business Properties

        private int _id;
        private AccountNumbers.ParentTypeEnum _parentType;
        private int _parentID;
        private string _accountType = string.Empty;
        private string _accountNum = string.Empty;
        private string _accountCode = string.Empty;
        private SmartDate _expirationDate = new SmartDate(DateTime.MaxValue);
        private string _creditCardFirstName = string.Empty;
        private string _creditCardLastName = string.Empty;
        private string _creditCardToken = string.Empty;
        private int _creditCardTokenExpirationMonth;
        private int _creditCardTokenExpirationYear;
        private string _creditCardCVV = string.Empty;
        private bool _customerAuthorized = true;
        private Addresses _addresses;

        public string CreditCardFirstName
        {
            get
            {
                return _creditCardFirstName;
            }
            set
            {
                if (!_creditCardFirstName.Equals(value))
                {
                    _creditCardFirstName = value;
                    PropertyHasChanged("CreditCardFirstName");
                }
            }
        }

        public string CreditCardLastName
        {
            get
            {
                return _creditCardLastName;
            }
            set
            {
                if (!_creditCardLastName.Equals(value))
                {
                    _creditCardLastName = value;
                    PropertyHasChanged("CreditCardLastName");
                }
            }
        }

        public string CreditCardToken
        {
            get
            {
                return _creditCardToken;
            }
            set
            {
                if (!_creditCardToken.Equals(value))
                {
                    _creditCardToken = value;
                    PropertyHasChanged("CreditCardToken");
                }
            }
        }

        public int CreditCardTokenExpirationMonth
        {
            get
            {
                return _creditCardTokenExpirationMonth;
            }
            set
            {
                if (!_creditCardTokenExpirationMonth.Equals(value))
                {
                    _creditCardTokenExpirationMonth = value;
                    PropertyHasChanged("CreditCardTokenExpirationMonth");
                }
            }
        }

        public int CreditCardTokenExpirationYear
        {
            get
            {
                return _creditCardTokenExpirationYear;
            }
            set
            {
                if (!_creditCardTokenExpirationYear.Equals(value))
                {
                    _creditCardTokenExpirationYear = value;
                    PropertyHasChanged("CreditCardTokenExpirationYear");
                }
            }
        }

        public string CreditCardCVV
        {
            get
            {
                return _creditCardCVV;
            }
            set
            {
                if (!_creditCardCVV.Equals(value))
                {
                    _creditCardCVV = value;
                    PropertyHasChanged("CreditCardCVV");
                }
            }
        }

        public bool CustomerAuthorized
        {
            get
            {
                return _customerAuthorized;
            }
            set
            {
                if (!_customerAuthorized.Equals(value))
                {
                    _customerAuthorized = value;
                    PropertyHasChanged("CustomerAuthorized");
                }
            }
        }

        public Addresses CustomerAddresses
        {
            get
            {
                return _addresses;
            }
            set
            {
                _addresses = value;
            }
        }

        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get
            {
                return _id;
            }
        }

        public AccountNumbers.ParentTypeEnum ParentType
        {
            get
            {
                return _parentType;
            }
            set
            {
                if (!_parentType.Equals(value))
                {
                    _parentType = value;
                    PropertyHasChanged("ParentType");
                }
            }
        }

        public int ParentID
        {
            get
            {
                return _parentID;
            }
            set
            {
                if (!_parentID.Equals(value))
                {
                    _parentID = value;
                    PropertyHasChanged("ParentID");
                }
            }
        }

        public string AccountType
        {
            get
            {
                return _accountType;
            }
            set
            {
                if (value == null)
                    value = string.Empty;
                value = value.Trim();
                if (!_accountType.Equals(value))
                {
                    _accountType = value;
                    PropertyHasChanged("AccountType");
                }
            }
        }

        public string AccountNum
        {
            get
            {
                return _accountNum;
            }
            set
            {
                if (value == null)
                    value = string.Empty;
                value = value.Trim();
                if (!_accountNum.Equals(value))
                {
                    _accountNum = value;
                    PropertyHasChanged("AccountNum");
                }
            }
        }

        public string AccountCode
        {
            get
            {
                return _accountCode;
            }
            set
            {
                if (value == null)
                    value = string.Empty;
                value = value.Trim();
                if (!_accountCode.Equals(value))
                {
                    _accountCode = value;
                    PropertyHasChanged("AccountCode");
                }
            }
        }

        public DateTime ExpirationDate
        {
            get
            {
                return _expirationDate.Date;
            }
        }

        public string ExpirationDateString
        {
            get
            {
                return _expirationDate.Text;
            }
            set
            {
                if (value == null)
                    value = string.Empty;
                if (!_expirationDate.Equals(value))
                {
                    _expirationDate.Text = value;
                    PropertyHasChanged("ExpirationDateString");
                }
            }
        }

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
            ValidationRules.AddRule(CommonRules.StringRequired, "AccountType");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("AccountType", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "AccountNum");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("AccountNum", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("AccountCode", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "ExpirationDateString");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CreditCardFirstName", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CreditCardLastName", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CreditCardToken", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CreditCardCVV", 5));
        }

        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="AccountNumber"/> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private AccountNumber()
        {
            ValidationRules.CheckRules();

            // MarkAsChild() is used to indicate that this object should be
            // treated as a child object by the Saveable() method
            // in the parent class.
            MarkAsChild();

            _id = Interlocked.Decrement(ref _lastId);
        }
        #endregion

        #region Factory Methods

        internal static AccountNumber NewAccountNumber()
        {
            return new AccountNumber();
        }

        internal static AccountNumber GetAccountNumber(SafeDataReader dr)
        {
            return new AccountNumber(dr);
        }

        #endregion

        #region Data Access

        private AccountNumber(SafeDataReader dr)
        {
            // MarkAsChild() is used to indicate that this object should be
            // treated as a child object by the Saveable() method
            // in the parent class.
            MarkAsChild();
            Fetch(dr);
        }

        /// <summary>
        /// Loads a <see cref="AccountNumber"/> object from the database.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            // Value properties
            _id = dr.GetInt32("ID");
            _parentType = (AccountNumbers.ParentTypeEnum)Enum.Parse(typeof(AccountNumbers.ParentTypeEnum), dr.GetString("ParentType"));
            _parentID = dr.GetInt32("ParentID");
            _accountType = dr.GetString("Account_Type");
            _accountNum = dr.GetString("Account_Num");
            _accountCode = dr.GetString("Account_Code");
            _expirationDate = dr.GetSmartDate("Expiration_Date", _expirationDate.EmptyIsMin);
            _creditCardFirstName = dr.GetString("CreditCardFirstName");
            _creditCardLastName = dr.GetString("CreditCardLastName");
            _creditCardToken = dr.GetString("CreditCardToken");
            _creditCardTokenExpirationMonth = dr.GetInt32("CreditCardTokenExpirationMonth");
            _creditCardTokenExpirationYear = dr.GetInt32("CreditCardTokenExpirationYear");
            _creditCardCVV = dr.GetString("CreditCardCVV");
            try
            {
                _customerAuthorized = dr.GetBoolean("CustomerAuthorized");
            }
            catch
            {
                _customerAuthorized = true;
            }
            
        }
       
        private void FetchChildren(SafeDataReader dr)
        {

        }
        
        /// <summary>
        /// Inserts a new <see cref="AccountNumber"/> object in the database.
        /// </summary>
        /// <param name="parent">The parent object.</param>
        internal void Insert(SqlTransaction tr, AccountNumbers parent)
        {
            if (!IsDirty)
                return;
            ExecuteInsert(tr, parent);
            MarkOld();
            UpdateChildren(tr);
        }

        private void ExecuteInsert(SqlTransaction tr, AccountNumbers parent)
        {
            using (var cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddAccountNumber";
                AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
                _id = (int)cm.Parameters["@NewID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm, AccountNumbers parent)
        {
            cm.Parameters.AddWithValue("@ParentType", _parentType.ToString());
            cm.Parameters.AddWithValue("@ParentID", _parentID);
            cm.Parameters.AddWithValue("@Account_Type", _accountType);
            cm.Parameters.AddWithValue("@Account_Num", _accountNum);

            if (_accountCode.Length > 0)
            {
                cm.Parameters.AddWithValue("@Account_Code", _accountCode);
            }
            else
            {
                cm.Parameters.AddWithValue("@Account_Code", DBNull.Value);
            }

            cm.Parameters.AddWithValue("@Expiration_Date", _expirationDate.DBValue);
            cm.Parameters.AddWithValue("@CreditCardFirstName", _creditCardFirstName);
            cm.Parameters.AddWithValue("@CreditCardLastName", _creditCardLastName);
            cm.Parameters.AddWithValue("@CreditCardToken", _creditCardToken);
            cm.Parameters.AddWithValue("@CreditCardTokenExpirationMonth", _creditCardTokenExpirationMonth);
            cm.Parameters.AddWithValue("@CreditCardTokenExpirationYear", _creditCardTokenExpirationYear);
            cm.Parameters.AddWithValue("@CreditCardCVV", string.Empty);
            cm.Parameters.AddWithValue("@CustomerAuthorized", _customerAuthorized);
            cm.Parameters.AddWithValue("@NewID", _id);
            cm.Parameters["@NewID"].Direction = ParameterDirection.Output;

        }

        /// <summary>
        /// Updates in the database all changes made to the <see cref="AccountNumber"/> object.
        /// </summary>
        /// <param name="parent">The parent object.</param>
        internal void Update(SqlTransaction tr, AccountNumbers parent)
        {
            if (!IsDirty)
                return;
            if (base.IsDirty)
            {
                ExecuteUpdate(tr, parent);
                MarkOld();
            }
                
            UpdateChildren(tr);
        }

        private void ExecuteUpdate(SqlTransaction tr, AccountNumbers parent)
        {
            using (var cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateAccountNumber";
                AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm, AccountNumbers parent)
        {
            cm.Parameters.AddWithValue("@ID", _id);
            cm.Parameters.AddWithValue("@ParentType", _parentType.ToString());
            cm.Parameters.AddWithValue("@ParentID", _parentID);
            cm.Parameters.AddWithValue("@Account_Type", _accountType);
            cm.Parameters.AddWithValue("@Account_Num", _accountNum);
            
            if (_accountCode.Length > 0)
            {
                cm.Parameters.AddWithValue("@Account_Code", _accountCode);
            }
            else
            {
                cm.Parameters.AddWithValue("@Account_Code", DBNull.Value);
            }

            cm.Parameters.AddWithValue("@Expiration_Date", _expirationDate.DBValue);
            cm.Parameters.AddWithValue("@CreditCardFirstName", _creditCardFirstName);
            cm.Parameters.AddWithValue("@CreditCardLastName", _creditCardLastName);
            cm.Parameters.AddWithValue("@CreditCardToken", _creditCardToken);
            cm.Parameters.AddWithValue("@CreditCardTokenExpirationMonth", _creditCardTokenExpirationMonth);
            cm.Parameters.AddWithValue("@CreditCardTokenExpirationYear", _creditCardTokenExpirationYear);
            cm.Parameters.AddWithValue("@CreditCardCVV", string.Empty);
            cm.Parameters.AddWithValue("@CustomerAuthorized", _customerAuthorized);
        }
       
        private void UpdateChildren(SqlTransaction tr)
        {
         }
        
        /// <summary>
        /// Self deletes the <see cref="AccountNumber"/> object from database.
        /// </summary>
        internal void DeleteSelf(SqlTransaction tr)
        {
            // if we're not dirty then don't update the database
            if (!IsDirty)
                return;
            if (IsNew)
                return;
            ExecuteDelete(tr);
            MarkNew();     
        }

        private void ExecuteDelete(SqlTransaction tr)
        {
            using (var cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteAccountNumber";
                cm.Parameters.AddWithValue("@ID", _id);
                cm.ExecuteNonQuery();
            }
        }
        
        #endregion
    }
}
