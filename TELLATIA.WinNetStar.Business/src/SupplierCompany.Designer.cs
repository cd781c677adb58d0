using System;
using Csla;
using Csla.Data;
using Csla.Validation;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class SupplierCompany : BusinessBase<SupplierCompany>
    {
        #region Business Properties and Methods

        #region Properties

        private string _cReferenceId = string.Empty;
        /// <summary>
        /// Gets and sets the C_Reference_ID value.
        /// </summary>
        public string CReferenceId
        {
            get
            {
                CanReadProperty(nameof(CReferenceId), true);
                return this._cReferenceId;
            }
            set
            {
                CanWriteProperty(nameof(CReferenceId), true);
                value = (value ?? string.Empty);

                if (!this._cReferenceId.Equals(value))
                {
                    this._cReferenceId = value;
                    PropertyHasChanged(nameof(CReferenceId));
                }
            }
        }
        private string _cCurrency = string.Empty;
        /// <summary>
        /// Gets and sets the C_Currency value.
        /// </summary>
        public string CCurrency
        {
            get
            {
                return this._cCurrency;
            }
            set
            {
                value = (value ?? string.Empty);

                if (!this._cCurrency.Equals(value))
                {
                    this._cCurrency = value;
                    PropertyHasChanged(nameof(CCurrency));
                }
            }
        }
        private int _cSupplierTypeId = 0;
        /// <summary>
        /// Gets and sets the C_Supplier_Type_ID value.
        /// </summary>
        public int CSupplierTypeId
        {
            get
            {
                CanReadProperty(nameof(CSupplierTypeId), true);
                return this._cSupplierTypeId;
            }
            set
            {
                CanWriteProperty(nameof(CSupplierTypeId), true);
                if (!this._cSupplierTypeId.Equals(value))
                {
                    this._cSupplierTypeId = value;
                    PropertyHasChanged(nameof(CSupplierTypeId));
                }
            }
        }
        private bool _cIs1099 = false;
        /// <summary>
        /// Gets and sets the C_Is_1099 value.
        /// </summary>
        public bool CIs1099
        {
            get
            {
                CanReadProperty(nameof(CIs1099), true);
                return this._cIs1099;
            }
            set
            {
                CanWriteProperty(nameof(CIs1099), true);
                if (!this._cIs1099.Equals(value))
                {
                    this._cIs1099 = value;
                    PropertyHasChanged(nameof(CIs1099));
                }
            }
        }
        private decimal _cCreditLimit = 0;
        /// <summary>
        /// Gets and sets the C_Credit_Limit value.
        /// </summary>
        public decimal CCreditLimit
        {
            get
            {
                CanReadProperty(nameof(CCreditLimit), true);
                return this._cCreditLimit;
            }
            set
            {
                CanWriteProperty(nameof(CCreditLimit), true);
                if (!this._cCreditLimit.Equals(value))
                {
                    this._cCreditLimit = value;
                    PropertyHasChanged(nameof(CCreditLimit));
                }
            }
        }
        private SmartDate _cEstablishedDate = new SmartDate(DateTime.Today);
        /// <summary>
        /// Gets and sets the C_Established_Date value.
        /// </summary>
        public System.DateTime CEstablishedDate
        {
            get
            {
                CanReadProperty(nameof(CEstablishedDate), true);
                return this._cEstablishedDate.Date;
            }
            set
            {
                CanWriteProperty(nameof(CEstablishedDate), true);
                if (!this._cEstablishedDate.Date.Equals(value))
                {
                    this._cEstablishedDate = new SmartDate(value);
                    PropertyHasChanged(nameof(CEstablishedDate));
                }
            }
        }
        /// <summary>
        /// Gets and sets the C_Established_Date value.
        /// </summary>
        public string CEstablishedDateString
        {
            get
            {
                CanReadProperty(nameof(CEstablishedDateString), true);
                return this._cEstablishedDate.Text;
            }
            set
            {
                CanWriteProperty(nameof(CEstablishedDateString), true);
                value = (value ?? string.Empty);
                if (!this._cEstablishedDate.Equals((object)value))
                {
                    this._cEstablishedDate.Text = value;
                    PropertyHasChanged(nameof(CEstablishedDateString));
                }
            }
        }
        private decimal _cBalance = 0;
        /// <summary>
        /// Gets and sets the C_Balance value.
        /// </summary>
        public decimal CBalance
        {
            get
            {
                CanReadProperty(nameof(CBalance), true);
                return this._cBalance;
            }
            set
            {
                CanWriteProperty(nameof(CBalance), true);
                if (!this._cBalance.Equals(value))
                {
                    this._cBalance = value;
                    PropertyHasChanged(nameof(CBalance));
                }
            }
        }
        private int _cPaymentTermTypeId = 0;
        /// <summary>
        /// Gets and sets the C_Payment_Term_Type_ID value.
        /// </summary>
        public int CPaymentTermTypeId
        {
            get
            {
                CanReadProperty(nameof(CPaymentTermTypeId), true);
                return this._cPaymentTermTypeId;
            }
            set
            {
                CanWriteProperty(nameof(CPaymentTermTypeId), true);
                if (!this._cPaymentTermTypeId.Equals(value))
                {
                    this._cPaymentTermTypeId = value;
                    PropertyHasChanged(nameof(CPaymentTermTypeId));
                }
            }
        }

        private int _cPaymentMethodTypeId = 0;
        /// <summary>
        /// Gets and sets the C_Payment_Method_Type_ID value.
        /// </summary>
        public int CPaymentMethodTypeId
        {
            get
            {
                CanReadProperty(nameof(CPaymentMethodTypeId), true);
                return this._cPaymentMethodTypeId;
            }
            set
            {
                CanWriteProperty(nameof(CPaymentMethodTypeId), true);
                if (!this._cPaymentMethodTypeId.Equals(value))
                {
                    this._cPaymentMethodTypeId = value;
                    PropertyHasChanged(nameof(CPaymentMethodTypeId));
                }
            }
        }

        private decimal _cAgingCurrent = 0;
        /// <summary>
        /// Gets and sets the C_Aging_Current value.
        /// </summary>
        public decimal CAgingCurrent
        {
            get
            {
                CanReadProperty(nameof(CAgingCurrent), true);
                return this._cAgingCurrent;
            }
            set
            {
                CanWriteProperty(nameof(CAgingCurrent), true);
                if (!this._cAgingCurrent.Equals(value))
                {
                    this._cAgingCurrent = value;
                    PropertyHasChanged(nameof(CAgingCurrent));
                }
            }
        }
        private decimal _cAging3160Days = 0;
        /// <summary>
        /// Gets and sets the C_Aging_31_60_Days value.
        /// </summary>
        public decimal CAging3160Days
        {
            get
            {
                CanReadProperty(nameof(CAging3160Days), true);
                return this._cAging3160Days;
            }
            set
            {
                CanWriteProperty(nameof(CAging3160Days), true);
                if (!this._cAging3160Days.Equals(value))
                {
                    this._cAging3160Days = value;
                    PropertyHasChanged(nameof(CAging3160Days));
                }
            }
        }
        private decimal _cAging6190Days = 0;
        /// <summary>
        /// Gets and sets the C_Aging_61_90_Days value.
        /// </summary>
        public decimal CAging6190Days
        {
            get
            {
                CanReadProperty(nameof(CAging6190Days), true);
                return this._cAging6190Days;
            }
            set
            {
                CanWriteProperty(nameof(CAging6190Days), true);
                if (!this._cAging6190Days.Equals(value))
                {
                    this._cAging6190Days = value;
                    PropertyHasChanged(nameof(CAging6190Days));
                }
            }
        }
        private decimal _cAging91120Days = 0;
        /// <summary>
        /// Gets and sets the C_Aging_91_120_Days value.
        /// </summary>
        public decimal CAging91120Days
        {
            get
            {
                CanReadProperty(nameof(CAging91120Days), true);
                return this._cAging91120Days;
            }
            set
            {
                CanWriteProperty(nameof(CAging91120Days), true);
                if (!this._cAging91120Days.Equals(value))
                {
                    this._cAging91120Days = value;
                    PropertyHasChanged(nameof(CAging91120Days));
                }
            }
        }
        private decimal _cAgingOver120Days = 0;
        /// <summary>
        /// Gets and sets the C_Aging_Over_120_Days value.
        /// </summary>
        public decimal CAgingOver120Days
        {
            get
            {
                CanReadProperty(nameof(CAgingOver120Days), true);
                return this._cAgingOver120Days;
            }
            set
            {
                CanWriteProperty(nameof(CAgingOver120Days), true);
                if (!this._cAgingOver120Days.Equals(value))
                {
                    this._cAgingOver120Days = value;
                    PropertyHasChanged(nameof(CAgingOver120Days));
                }
            }
        }
        private decimal _cAgingTotalBalance = 0;
        /// <summary>
        /// Gets and sets the C_Aging_Total_Balance value.
        /// </summary>
        public decimal CAgingTotalBalance
        {
            get
            {
                CanReadProperty(nameof(CAgingTotalBalance), true);
                return this._cAgingTotalBalance;
            }
            set
            {
                CanWriteProperty(nameof(CAgingTotalBalance), true);
                if (!this._cAgingTotalBalance.Equals(value))
                {
                    this._cAgingTotalBalance = value;
                    PropertyHasChanged(nameof(CAgingTotalBalance));
                }
            }
        }
        private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
        /// <summary>
        /// Gets and sets the Last_Modified_By value.
        /// </summary>
        public string LastModifiedBy
        {
            get
            {
                CanReadProperty(nameof(LastModifiedBy), true);
                return this._lastModifiedBy;
            }
            set
            {
                CanWriteProperty(nameof(LastModifiedBy), true);
                value = (value ?? string.Empty);

                if (!this._lastModifiedBy.Equals(value))
                {
                    this._lastModifiedBy = value;
                    PropertyHasChanged(nameof(LastModifiedBy));
                }
            }
        }
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);
        /// <summary>
        /// Gets the Last_Modified_Date value.
        /// </summary>
        public System.DateTime LastModifiedDate
        {
            get
            {
                CanReadProperty(nameof(LastModifiedDate), true);
                return this._lastModifiedDate.Date;
            }
        }
        /// <summary>
        /// Gets the Last_Modified_Date value.
        /// </summary>
        public string LastModifiedDateString
        {
            get
            {
                CanReadProperty(nameof(LastModifiedDateString), true);
                return this._lastModifiedDate.Text;
            }
            set
            {
                CanWriteProperty(nameof(LastModifiedDateString), true);
                value = (value ?? string.Empty);

                if (!this._lastModifiedDate.Equals((object)value))
                {
                    this._lastModifiedDate.Text = value;
                   
                    PropertyHasChanged(nameof(LastModifiedDateString));
                }
            }
        }
        private string _c1099Box = string.Empty;
        /// <summary>
        /// Gets and sets the C_1099Box value.
        /// </summary>
        public string C1099Box
        {
            get
            {
                return this._c1099Box;
            }
            set
            {
                value = (value ?? string.Empty);
                if (!this._c1099Box.Equals(value))
                {
                    this._c1099Box = value;
                    PropertyHasChanged(nameof(C1099Box));
                }
            }
        }
        private bool _cPayByStatement = false;
        /// <summary>
        /// Gets and sets the C_Pay_By_Statement value.
        /// </summary>
        public bool CPayByStatement
        {
            get
            {
                return this._cPayByStatement;
            }
            set
            {
                if (!this._cPayByStatement.Equals(value))
                {
                    this._cPayByStatement = value;
                    PropertyHasChanged(nameof(CPayByStatement));
                }
            }
        }

        private int _databaseId = 0;
        /// <summary>
        /// Gets the Database_ID value.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public int DatabaseId
        {
            get
            {
                CanReadProperty(nameof(DatabaseId), true);
                return this._databaseId;
            }
        }

        private int _partyIdFrom = 0;
        /// <summary>
        /// Gets and sets the Party_ID_From value.
        /// </summary>
        public int PartyIdFrom
        {
            get
            {
                CanReadProperty(nameof(PartyIdFrom), true);
                return this._partyIdFrom;
            }
            set
            {
                CanWriteProperty(nameof(PartyIdFrom), true);
                if (!this._partyIdFrom.Equals(value))
                {
                    this._partyIdFrom = value;
                    PropertyHasChanged(nameof(PartyIdFrom));
                }
            }
        }
        private int _partyIdTo = 0;
        /// <summary>
        /// Gets and sets the Party_ID_To value.
        /// </summary>
        public int PartyIdTo
        {
            get
            {
                CanReadProperty(nameof(PartyIdTo), true);
                return this._partyIdTo;
            }
            set
            {
                CanWriteProperty(nameof(PartyIdTo), true);
                if (!this._partyIdTo.Equals(value))
                {
                    this._partyIdTo = value;
                    PropertyHasChanged(nameof(PartyIdTo));
                }
            }
        }

        /// <summary>
        /// Returns the identifying value of the current object.
        /// </summary>
        protected override object GetIdValue()
        {
            return string.Format("{0}:{1}", this._partyIdFrom, this._partyIdTo);
        }

        #endregion

        #region Validation Rules

        /// <summary>
        /// Adds the common validation rules.
        /// </summary>
        private void AddCommonRules()
        {
            // Add rule indicating that LastModifiedBy is required
            ValidationRules.AddRule(CommonRules.StringRequired, nameof(LastModifiedBy));

            // Add rule indicating that LastModifiedBy can accept no more than 50 characters
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs(nameof(LastModifiedBy), 50));

            // Add rule indicating that LastModifiedDateString is required
            ValidationRules.AddRule(CommonRules.StringRequired, nameof(LastModifiedDateString));
        }

        /// <summary>
        /// Adds the object business rules.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        /// <summary>
        /// Adds the custom validation rules.
        /// </summary>
        private void AddCustomRules()
        {
        }

        #endregion

        #endregion

        #region Factory Methods

        private SupplierCompany()
        {
        }

        /// <summary>
        /// Factory method. Creates a new <see cref="SupplierCompany"/> object, based on given criteria.
        /// </summary>
        /// <returns>A reference to the created <see cref="SupplierCompany"/> object.</returns>
        public static SupplierCompany NewSupplierCompany(int partyIdFrom, int partyIdTo)
        {
            return DataPortal.Create<SupplierCompany>(new Criteria(partyIdFrom, partyIdTo));
        }

        /// <summary>
        /// Factory method. Loads a <see cref="SupplierCompany"/> object, based on given parameters.
        /// </summary>
        /// <param name="partyIdFrom">The Party_ID_From parameter of the SupplierCompany to fetch.</param>
        /// <param name="partyIdTo">The Party_ID_To parameter of the SupplierCompany to fetch.</param>
        /// <returns>A reference to the fetched <see cref="SupplierCompany"/> object.</returns>
        public static SupplierCompany GetSupplierCompany(int partyIdFrom, int partyIdTo)
        {
            return DataPortal.Fetch<SupplierCompany>(new Criteria(partyIdFrom, partyIdTo));
        }

        /// <summary>
        /// Factory method. Deletes a <see cref="SupplierCompany"/> object, based on given parameters.
        /// </summary>
        /// <param name="partyIdFrom">The Party_ID_From of the SupplierCompany to delete.</param>
        /// <param name="partyIdTo">The Party_ID_To of the SupplierCompany to delete.</param>
        public static void DeleteSupplierCompany(int partyIdFrom, int partyIdTo)
        {
            DataPortal.Delete(new Criteria(partyIdFrom, partyIdTo));
        }

        #endregion

        #region Data Access Portal

        // Called when creating a new object to set the default values for properties.
        [RunLocal]
        private void DataPortal_Create(Criteria criteria)
        {
            this._partyIdFrom = criteria.PartyIdFrom;
            this._partyIdTo = criteria.PartyIdTo;

            ValidationRules.CheckRules();
        }

        // Called when retrieving an object.
        private void DataPortal_Fetch(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection
                       (Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
        }

        // Actual data read, called by data portal.
        private void ExecuteFetch(SqlConnection cn, Criteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "GetSupplierCompany";
                cm.Parameters.AddWithValue("@Party_ID_From", criteria.PartyIdFrom);
                cm.Parameters.AddWithValue("@Party_ID_To", criteria.PartyIdTo);

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    FetchObject(dr);
                    ValidationRules.CheckRules();
                    FetchChildren(dr);
                }
            }
        }

        // Loads a SupplierCompany object from the given SafeDataReader.
        private void FetchObject(SafeDataReader dr)
        {
            // Value properties
            dr.Read();
            this._databaseId = dr.GetInt32("Database_ID");
            this._partyIdFrom = dr.GetInt32("Party_ID_From");
            this._partyIdTo = dr.GetInt32("Party_ID_To");
            this._cReferenceId = dr.GetString("C_Reference_ID");
            this._cSupplierTypeId = dr.GetInt32("C_Supplier_Type_ID");
            this._cIs1099 = dr.GetBoolean("C_Is_1099");
            this._cCreditLimit = dr.GetDecimal("C_Credit_Limit");
            this._cEstablishedDate = dr.GetSmartDate("C_Established_Date", this._cEstablishedDate.EmptyIsMin);
            this._cBalance = dr.GetDecimal("C_Balance");
            this._cPaymentTermTypeId = dr.GetInt32("C_Payment_Term_Type_ID");
            this._cPaymentMethodTypeId = dr.GetInt32("C_Payment_Method_Type_ID");
            this._cAgingCurrent = dr.GetDecimal("C_Aging_Current");
            this._cAging3160Days = dr.GetDecimal("C_Aging_31_60_Days");
            this._cAging6190Days = dr.GetDecimal("C_Aging_61_90_Days");
            this._cAging91120Days = dr.GetDecimal("C_Aging_91_120_Days");
            this._cAgingOver120Days = dr.GetDecimal("C_Aging_Over_120_Days");
            this._cAgingTotalBalance = dr.GetDecimal("C_Aging_Total_Balance");
            this._lastModifiedBy = dr.GetString("Last_Modified_By");
            this._lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", this._lastModifiedDate.EmptyIsMin);
            this._c1099Box = dr.GetString("C_1099Box");
            this._cPayByStatement = dr.GetBoolean("C_PayByStatement");
            this._cCurrency = dr.GetString("C_Currency");


        }

        // Loads child objects from the given SafeDataReader.
        private void FetchChildren(SafeDataReader dr)
        {
        }

        protected override void DataPortal_Insert()
        {
            using (SqlConnection cn = new SqlConnection
                       (Database.WinNetStarAppConnection))
            {
                 cn.Open();
                ExecuteInsert(cn);
                UpdateChildren(cn);
            }
        }

        private void ExecuteInsert(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "AddSupplierCompany";
                AddInsertParameters(cm);

                cm.ExecuteNonQuery();
                this._databaseId = (int)cm.Parameters["@NewDatabase_ID"].Value;
            }
        }

        // Adds insert parameters to the given SqlCommand.
        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Party_ID_From", this._partyIdFrom);
            cm.Parameters.AddWithValue("@Party_ID_To", this._partyIdTo);

            if (this._cReferenceId != null && !string.Empty.Equals(this._cReferenceId))
            {
                cm.Parameters.AddWithValue("@C_Reference_ID", this._cReferenceId);
            }
            else
            {
                cm.Parameters.AddWithValue("@C_Reference_ID", DBNull.Value);
            }

            if (this._cSupplierTypeId != 0)
            {
                cm.Parameters.AddWithValue("@C_Supplier_Type_ID", this._cSupplierTypeId);
            }
            else
            {
                cm.Parameters.AddWithValue("@C_Supplier_Type_ID", DBNull.Value);
            }

            if (this._cIs1099)
            {
                cm.Parameters.AddWithValue("@C_Is_1099", this._cIs1099);
            }
            else
            {
                cm.Parameters.AddWithValue("@C_Is_1099", DBNull.Value);
            }

            if (this._cCreditLimit != 0)
            {
                cm.Parameters.AddWithValue("@C_Credit_Limit", this._cCreditLimit);
            }
            else
            {
                cm.Parameters.AddWithValue("@C_Credit_Limit", DBNull.Value);
            }

            cm.Parameters.AddWithValue("@C_Established_Date", this._cEstablishedDate.DBValue);

            if (this._cBalance != 0)
            {
                cm.Parameters.AddWithValue("@C_Balance", this._cBalance);
            }
            else
            {
                cm.Parameters.AddWithValue("@C_Balance", DBNull.Value);
            }

            if (this._cPaymentTermTypeId != 0)
            {
                cm.Parameters.AddWithValue("@C_Payment_Term_Type_ID", this._cPaymentTermTypeId);
            }
            else
            {
                cm.Parameters.AddWithValue("@C_Payment_Term_Type_ID", DBNull.Value);
            }

            if (this._cAgingCurrent != 0)
            {
                cm.Parameters.AddWithValue("@C_Aging_Current", this._cAgingCurrent);
            }
            else
            {
                cm.Parameters.AddWithValue("@C_Aging_Current", DBNull.Value);
            }

            if (this._cAging3160Days != 0)
            {
                cm.Parameters.AddWithValue("@C_Aging_31_60_Days", this._cAging3160Days);
            }
            else
            {
                cm.Parameters.AddWithValue("@C_Aging_31_60_Days", DBNull.Value);
            }

            if (this._cAging6190Days != 0)
            {
                cm.Parameters.AddWithValue("@C_Aging_61_90_Days", this._cAging6190Days);
            }
            else
            {
                cm.Parameters.AddWithValue("@C_Aging_61_90_Days", DBNull.Value);
            }

            if (this._cAging91120Days != 0)
            {
                cm.Parameters.AddWithValue("@C_Aging_91_120_Days", this._cAging91120Days);
            }
            else
            {
                cm.Parameters.AddWithValue("@C_Aging_91_120_Days", DBNull.Value);
            }

            if (this._cAgingOver120Days != 0)
            {
                cm.Parameters.AddWithValue("@C_Aging_Over_120_Days", this._cAgingOver120Days);
            }
            else
            {
                cm.Parameters.AddWithValue("@C_Aging_Over_120_Days", DBNull.Value);
            }

            if (this._cAgingTotalBalance != 0)
            {
                cm.Parameters.AddWithValue("@C_Aging_Total_Balance", this._cAgingTotalBalance);
            }
            else
            {
                cm.Parameters.AddWithValue("@C_Aging_Total_Balance", DBNull.Value);
            }

            cm.Parameters.AddWithValue("@Last_Modified_By", this._lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", this._lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@C_1099Box", this._c1099Box);
            cm.Parameters.AddWithValue("@C_PayByStatement", this._cPayByStatement);

            if (this._cPaymentMethodTypeId != 0)
            {
                cm.Parameters.AddWithValue("@C_Payment_Method_Type_ID", this._cPaymentMethodTypeId);
            }
            else
            {
                cm.Parameters.AddWithValue("@C_Payment_Method_Type_ID", DBNull.Value);
            }

            cm.Parameters.AddWithValue("@C_Currency", this._cCurrency);

            cm.Parameters.AddWithValue("@NewDatabase_ID", this._databaseId);
            cm.Parameters["@NewDatabase_ID"].Direction = System.Data.ParameterDirection.Output;
        }

        protected override void DataPortal_Update()
        {
            using (SqlConnection cn = new SqlConnection
                       (Database.WinNetStarAppConnection))
            {
                cn.Open();

                if (base.IsDirty)
                    ExecuteUpdate(cn);
                UpdateChildren(cn);
            }
        }

        private void ExecuteUpdate(SqlConnection cn)
        {
            this._lastModifiedDate = new SmartDate(DateTime.Now);
            this._lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateSupplierCompany";
                AddUpdateParameters(cm);

                cm.ExecuteNonQuery();
            }
        }

        // Adds update parameters to the given SqlCommand.
        private void AddUpdateParameters(SqlCommand cm)
        {
            if (this._cReferenceId != null && !string.Empty.Equals(this._cReferenceId))
            {
                cm.Parameters.AddWithValue("@C_Reference_ID", this._cReferenceId);
            }
            else
            {
                cm.Parameters.AddWithValue("@C_Reference_ID", DBNull.Value);
            }

            if (this._cSupplierTypeId != 0)
            {
                cm.Parameters.AddWithValue("@C_Supplier_Type_ID", this._cSupplierTypeId);
            }
            else
            {
                cm.Parameters.AddWithValue("@C_Supplier_Type_ID", DBNull.Value);
            }

            if (this._cIs1099)
            {
                cm.Parameters.AddWithValue("@C_Is_1099", this._cIs1099);
            }
            else
            {
                cm.Parameters.AddWithValue("@C_Is_1099", DBNull.Value);
            }

            if (this._cCreditLimit != 0)
            {
                cm.Parameters.AddWithValue("@C_Credit_Limit", this._cCreditLimit);
            }
            else
            {
                cm.Parameters.AddWithValue("@C_Credit_Limit", DBNull.Value);
            }

            cm.Parameters.AddWithValue("@C_Established_Date", this._cEstablishedDate.DBValue);

            if (this._cBalance != 0)
            {
                cm.Parameters.AddWithValue("@C_Balance", this._cBalance);
            }
            else
            {
                cm.Parameters.AddWithValue("@C_Balance", DBNull.Value);
            }

            if (this._cPaymentTermTypeId != 0)
            {
                cm.Parameters.AddWithValue("@C_Payment_Term_Type_ID", this._cPaymentTermTypeId);
            }
            else
            {
                cm.Parameters.AddWithValue("@C_Payment_Term_Type_ID", DBNull.Value);
            }

            if (this._cAgingCurrent != 0)
            {
                cm.Parameters.AddWithValue("@C_Aging_Current", this._cAgingCurrent);
            }
            else
            {
                cm.Parameters.AddWithValue("@C_Aging_Current", DBNull.Value);
            }

            if (this._cAging3160Days != 0)
            {
                cm.Parameters.AddWithValue("@C_Aging_31_60_Days", this._cAging3160Days);
            }
            else
            {
                cm.Parameters.AddWithValue("@C_Aging_31_60_Days", DBNull.Value);
            }

            if (this._cAging6190Days != 0)
            {
                cm.Parameters.AddWithValue("@C_Aging_61_90_Days", this._cAging6190Days);
            }
            else
            {
                cm.Parameters.AddWithValue("@C_Aging_61_90_Days", DBNull.Value);
            }

            if (this._cAging91120Days != 0)
            {
                cm.Parameters.AddWithValue("@C_Aging_91_120_Days", this._cAging91120Days);
            }
            else
            {
                cm.Parameters.AddWithValue("@C_Aging_91_120_Days", DBNull.Value);
            }

            if (this._cAgingOver120Days != 0)
            {
                cm.Parameters.AddWithValue("@C_Aging_Over_120_Days", this._cAgingOver120Days);
            }
            else
            {
                cm.Parameters.AddWithValue("@C_Aging_Over_120_Days", DBNull.Value);
            }

            if (this._cAgingTotalBalance != 0)
            {
                cm.Parameters.AddWithValue("@C_Aging_Total_Balance", this._cAgingTotalBalance);
            }
            else
            {
                cm.Parameters.AddWithValue("@C_Aging_Total_Balance", DBNull.Value);
            }
            cm.Parameters.AddWithValue("@Last_Modified_By", this._lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", this._lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@C_1099Box", this._c1099Box);
            cm.Parameters.AddWithValue("@C_PayByStatement", this._cPayByStatement);

            if (this._cPaymentMethodTypeId != 0)
            {
                cm.Parameters.AddWithValue("@C_Payment_Method_Type_ID", this._cPaymentMethodTypeId);
            }
            else
            {
                cm.Parameters.AddWithValue("@C_Payment_Method_Type_ID", DBNull.Value);
            }


            cm.Parameters.AddWithValue("@Database_ID", this._databaseId);
            cm.Parameters.AddWithValue("@Party_ID_From", this._partyIdFrom);
            cm.Parameters.AddWithValue("@Party_ID_To", this._partyIdTo);

            cm.Parameters.AddWithValue("@C_Currency", this._cCurrency);

        }

        private void UpdateChildren(SqlConnection cn)
        {

        }

        protected override void DataPortal_DeleteSelf()
        {
            DataPortal_Delete(new Criteria(this._partyIdFrom, this._partyIdTo));
        }

        // Deletes the SupplierCompany object from database based on a given criteria.
        private void DataPortal_Delete(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection
                    (Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteDelete(cn, criteria);
            }
        }

        // Actual delete operation, called by data portal.
        private void ExecuteDelete(SqlConnection cn, Criteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeleteSupplierCompany";
                cm.Parameters.AddWithValue("@Party_ID_From", criteria.PartyIdFrom);
                cm.Parameters.AddWithValue("@Party_ID_To", criteria.PartyIdTo);

                cm.ExecuteNonQuery();
            }
        }

        #endregion

        #region Criteria

        [Serializable()]
        private class Criteria
        {
            public int PartyIdFrom;
            public int PartyIdTo;
            public Criteria(int partyIdFrom, int partyIdTo)
            {
                PartyIdFrom = partyIdFrom;
                PartyIdTo = partyIdTo;
            }
        }

        #endregion
    }
}
