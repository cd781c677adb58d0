/*
 * Loads, creates, saves and deletes one rental price template record together with its rate and
 * miscellaneous charge child collections through the CSLA data portal and SQL Server stored
 * procedures. Factory methods route through the data portal to the DataPortal_ methods, which each
 * open a connection and a transaction and hand that transaction to Execute helpers and to the
 * child collections. A fetch reads one result set with several row sets: the template row first,
 * then rates, then miscellaneous charges. Validity and dirtiness combine the template with both
 * collections, so a change in any child makes the whole template savable.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Serializable so the object can be copied across the data portal; instances come only from
    /// the static factory methods because the constructor is private.
    /// </summary>
    [Serializable()]
    public class RentalPriceTemplate : BusinessBase<RentalPriceTemplate>
    {
        /// <summary>
        /// Runs a RentalPriceTemplateUpdateCommand through the data portal for this template's
        /// _databaseID, which is 0 until the object has been fetched or inserted.
        /// </summary>
        public void UpdateWholegoods()
        {
            RentalPriceTemplateUpdateCommand templateUpdateCommand = DataPortal.Execute(new RentalPriceTemplateUpdateCommand(_databaseID));
        }

        #region Properties

        /// <summary>
        /// Example: Code "RT1" with Description "Weekly" gives "RT1 - Weekly"; a Description of "
        /// " trims to empty and gives just "RT1". Description is never null here because its field
        /// starts empty and its setter replaces null with empty.
        /// </summary>
        public string CodeDescription
        {
            get
            {
                if (Description.Trim() != string.Empty)
                {
                    return Code + " - " + Description;
                }
                else
                {
                    return Code;
                }
            }
        }

        /// <summary>
        /// Key of the record; only DataPortal_Create, FetchObject and ExecuteInsert assign it, so
        /// it has no setter.
        /// </summary>
        private int _databaseID;

        /// <summary>
        /// Marks the property as the primary key (and not an identity) for designers and data
        /// binding that read DataObjectField.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public int DatabaseID
        {
            get
            {
                CanReadProperty("DatabaseID", true);

                return _databaseID;
            }
        }

        private int _categoryID;

        public int CategoryID
        {
            get
            {
                CanReadProperty("CategoryID", true);

                return _categoryID;
            }
            set
            {
                // Each setter checks write permission with throwOnFalse set, then compares before
                // assigning, so writing the same value does not mark the object dirty or rerun its
                // rules; PropertyHasChanged marks it dirty, rechecks that property's rules and
                // raises the change notification.
                CanWriteProperty("CategoryID", true);
                if (!_categoryID.Equals(value))
                {
                    _categoryID = value;
                    PropertyHasChanged("CategoryID");
                }
            }
        }

        private string _code = string.Empty;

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
                // Null becomes empty so the Equals call below and the length rules and Trim
                // elsewhere never see null; setting null on an empty Code is therefore no change.
                if (value == null) value = string.Empty;
                if (!_code.Equals(value))
                {
                    _code = value;
                    PropertyHasChanged("Code");
                }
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
                if (value == null) value = string.Empty;
                if (!_description.Equals(value))
                {
                    _description = value;
                    PropertyHasChanged("Description");
                }
            }
        }

        private bool _inactive;

        public bool Inactive
        {
            get
            {
                CanReadProperty("Inactive", true);

                return _inactive;
            }
            set
            {
                CanWriteProperty("Inactive", true);
                if (!_inactive.Equals(value))
                {
                    _inactive = value;
                    PropertyHasChanged("Inactive");
                }
            }
        }

        /// <summary>
        /// A new object defaults to the current CSLA user's name; FetchObject overwrites it with
        /// the stored value.
        /// </summary>
        private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;

        public string LastModifiedBy
        {
            get
            {
                CanReadProperty("LastModifiedBy", true);

                return _lastModifiedBy;
            }
            set
            {
                CanWriteProperty("LastModifiedBy", true);
                if (value == null) value = string.Empty;
                if (!_lastModifiedBy.Equals(value))
                {
                    _lastModifiedBy = value;
                    PropertyHasChanged("LastModifiedBy");
                }
            }
        }

        /// <summary>
        /// A new object defaults to today; SmartDate keeps the value and its text form together.
        /// </summary>
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);

        public DateTime LastModifiedDate
        {
            get
            {
                CanReadProperty("LastModifiedDate", true);

                return _lastModifiedDate.Date;
            }
        }

        /// <summary>
        /// String form used for editing and for the required rule; the setter hands the text to
        /// SmartDate to parse.
        /// </summary>
        public string LastModifiedDateString
        {
            get
            {
                CanReadProperty("LastModifiedDateString", true);

                return _lastModifiedDate.Text;
            }
            set
            {
                CanWriteProperty("LastModifiedDateString", true);
                if (value == null) value = string.Empty;
                if (!_lastModifiedDate.Equals(value))
                {
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }

        private int _locationID;

        public int LocationID
        {
            get
            {
                CanReadProperty("LocationID", true);

                return _locationID;
            }
            set
            {
                CanWriteProperty("LocationID", true);
                if (!_locationID.Equals(value))
                {
                    _locationID = value;
                    PropertyHasChanged("LocationID");
                }
            }
        }

        private bool _isTemplate;

        public bool IsTemplate
        {
            get
            {
                CanReadProperty("IsTemplate", true);

                return _isTemplate;
            }
            set
            {
                CanWriteProperty("IsTemplate", true);
                if (!_isTemplate.Equals(value))
                {
                    _isTemplate = value;
                    PropertyHasChanged("IsTemplate");
                }
            }
        }

        private int _wholegoodID;

        public int WholegoodID
        {
            get
            {
                CanReadProperty("WholegoodID", true);

                return _wholegoodID;
            }
            set
            {
                CanWriteProperty("WholegoodID", true);
                if (!_wholegoodID.Equals(value))
                {
                    _wholegoodID = value;
                    PropertyHasChanged("WholegoodID");
                }
            }
        }

        private int _rentalContractID;

        public int RentalContractID
        {
            get
            {
                CanReadProperty("RentalContractID", true);

                return _rentalContractID;
            }
            set
            {
                CanWriteProperty("RentalContractID", true);
                if (!_rentalContractID.Equals(value))
                {
                    _rentalContractID = value;
                    PropertyHasChanged("RentalContractID");
                }
            }
        }

        /// <summary>
        /// Starts as an empty new collection so a new template has non-null children to validate
        /// and save; FetchChildren replaces it with the stored rows.
        /// </summary>
        private RentalPriceRates _rates = RentalPriceRates.NewRentalPriceRates();

        public RentalPriceRates Rates
        {
            get
            {
                CanReadProperty("Rates", true);

                return _rates;
            }
        }

        private RentalPriceMiscCharges _miscCharges = RentalPriceMiscCharges.NewRentalPriceMiscCharges();

        public RentalPriceMiscCharges MiscCharges
        {
            get
            {
                CanReadProperty("MiscCharges", true);

                return _miscCharges;
            }
        }

        /// <summary>
        /// A broken rule on the template or in either child collection makes the whole template
        /// invalid, which blocks Save in the base class.
        /// </summary>
        public override bool IsValid
        {
            get { return base.IsValid && _rates.IsValid && _miscCharges.IsValid; }
        }

        /// <summary>
        /// Includes the children, so editing only a rate makes the template dirty;
        /// DataPortal_Update then also runs the template's own update procedure.
        /// </summary>
        public override bool IsDirty
        {
            get { return base.IsDirty || _rates.IsDirty || _miscCharges.IsDirty; }
        }

        /// <summary>
        /// CSLA uses this value for equality and hashing of business objects, so two new templates
        /// both have id 0 until inserted.
        /// </summary>
        protected override object GetIdValue()
        {
            return _databaseID;
        }

        /// <summary>
        /// Joins the template's broken rule descriptions, then each misc charge's, then each
        /// rate's, each followed by a newline. Example: an empty Code and one rate rule give two
        /// lines, each ending in NewLine; with nothing broken the result is an empty string.
        /// </summary>
        public string BrokenRules
        {
            get
            {

                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                //base rules
                foreach (Csla.Validation.BrokenRule rule in this.BrokenRulesCollection)
                {
                    sb.Append(rule.Description + System.Environment.NewLine);
                }
                //misc charges
                foreach (RentalPriceMiscCharge miscCharge in this.MiscCharges)
                {
                    foreach (Csla.Validation.BrokenRule rule in miscCharge.BrokenRulesCollection)
                    {
                        sb.Append(rule.Description + System.Environment.NewLine);
                    }
                }
                //rates
                foreach (RentalPriceRate rate in this.Rates)
                {
                    foreach (Csla.Validation.BrokenRule rule in rate.BrokenRulesCollection)
                    {
                        sb.Append(rule.Description + System.Environment.NewLine);
                    }
                }


                return sb.ToString();
            }
        }
        #endregion
        #region Business Rules

        private void AddCustomRules()
        {
        }

        /// <summary>
        /// Example: Code "" breaks the required rule and a 256-character Code breaks the 255 limit;
        /// LastModifiedBy is limited to 50 characters; LastModifiedDateString is required, so an
        /// empty SmartDate text breaks it.
        /// </summary>
        private void AddCommonRules()
        {
            ValidationRules.AddRule(CommonRules.StringRequired, "Code");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Code", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Description", 255));
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
        }

        /// <summary>
        /// Common rules are registered before custom rules, so they are checked in that order.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        /// <summary>
        /// No per-property roles are added here, so the read and write checks in the properties
        /// depend only on the defaults of the base class.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }

        /// <summary>
        /// These four checks each return true as written, so the security exceptions in the factory
        /// methods and Save are thrown only if a check is changed.
        /// </summary>
        public static bool CanGetObject()
        {
            return true;
        }

        public static bool CanAddObject()
        {
            return true;
        }

        public static bool CanEditObject()
        {
            return true;
        }

        public static bool CanDeleteObject()
        {
            return true;
        }
        #endregion
        #region Factory Methods

        /// <summary>
        /// Private so callers must use the factory methods, which apply the permission checks and
        /// go through the data portal.
        /// </summary>
        private RentalPriceTemplate()
        { /* require use of factory method */ }

        /// <summary>
        /// Uses criteria id 0; DataPortal_Create stores that id and runs the rules, so a new
        /// template starts with Code reported as required.
        /// </summary>
        public static RentalPriceTemplate NewRentalPriceTemplate()
        {
            if (!CanAddObject())
            {
                throw new System.Security.SecurityException("User not authorized to add a RentalPriceTemplate");
            }

            return DataPortal.Create<RentalPriceTemplate>(new Criteria(0));
        }

        /// <summary>
        /// Routes to DataPortal_Fetch with the given id.
        /// </summary>
        public static RentalPriceTemplate GetRentalPriceTemplate(int databaseID)
        {
            if (!CanGetObject())
            {
                throw new System.Security.SecurityException("User not authorized to view a RentalPriceTemplate");
            }

            return DataPortal.Fetch<RentalPriceTemplate>(new Criteria(databaseID));
        }

        /// <summary>
        /// Deletes straight from the id without loading the object, through DataPortal_Delete.
        /// </summary>
        public static void DeleteRentalPriceTemplate(int databaseID)
        {
            if (!CanDeleteObject())
            {
                throw new System.Security.SecurityException("User not authorized to remove a RentalPriceTemplate");
            }

            DataPortal.Delete(new Criteria(databaseID));
        }

        /// <summary>
        /// Checks run in order: delete permission for a deleted object, add permission for a new
        /// one, then edit permission. Because of the else-if chain, a new or deleted object that
        /// passes its first check still needs edit permission. The base Save then picks insert,
        /// update or delete-self from IsNew and IsDeleted.
        /// </summary>
        public override RentalPriceTemplate Save()
        {
            if (IsDeleted && !CanDeleteObject())
            {
                throw new System.Security.SecurityException("User not authorized to remove a RentalPriceTemplate");
            }
            else if (IsNew && !CanAddObject())
            {
                throw new System.Security.SecurityException("User not authorized to add a RentalPriceTemplate");
            }
            else if (!CanEditObject())
            {
                throw new System.Security.SecurityException("User not authorized to update a RentalPriceTemplate");
            }

            return base.Save();
        }

        #endregion
        #region Data Access Portal

        /// <summary>
        /// RunLocal keeps creation on the client without a database call; CheckRules marks the
        /// empty fields as broken at once so the UI can show them.
        /// </summary>
        [RunLocal]
        private void DataPortal_Create(Criteria criteria)
        {
            _databaseID = criteria.DatabaseID;
            ValidationRules.CheckRules();
        }

        /// <summary>
        /// The read runs inside a transaction; on any failure it is rolled back and the original
        /// exception is rethrown with its stack trace.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlTransaction tr = cn.BeginTransaction())
                {
                    try
                    {
                        ExecuteFetch(tr, criteria);
                        tr.Commit();
                    }
                    catch
                    {
                        tr.Rollback();
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Rules are checked after FetchObject so they see loaded values, and before FetchChildren,
        /// which moves the reader on to the next row sets.
        /// </summary>
        private void ExecuteFetch(SqlTransaction tr, Criteria criteria)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "GetRentalPriceTemplate";

                cm.Parameters.AddWithValue
                    ("@DatabaseID", criteria.DatabaseID);

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    FetchObject(dr);
                    ValidationRules.CheckRules();
                    FetchChildren(dr);
                }
            }
        }

        /// <summary>
        /// Fields are set directly instead of through the properties so loading does not mark the
        /// object dirty. SafeDataReader turns database nulls into defaults, for example a null
        /// Description into an empty string and a null WholegoodID into 0.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            dr.Read();
            _databaseID = dr.GetInt32("DatabaseID");
            _categoryID = dr.GetInt32("CategoryID");
            _code = dr.GetString("Code");
            _description = dr.GetString("Description");
            _inactive = dr.GetBoolean("Inactive");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            _locationID = dr.GetInt32("LocationID");
            _isTemplate = dr.GetBoolean("IsTemplate");
            _wholegoodID = dr.GetInt32("WholegoodID");
            _rentalContractID = dr.GetInt32("RentalContractID");
        }

        /// <summary>
        /// The procedure must return rates as the second row set and miscellaneous charges as the
        /// third; changing that order would load rows into the wrong collection.
        /// </summary>
        private void FetchChildren(SafeDataReader dr)
        {
            dr.NextResult();
            _rates = RentalPriceRates.GetRentalPriceRates(dr);
            dr.NextResult();
            _miscCharges = RentalPriceMiscCharges.GetRentalPriceMiscCharges(dr);
        }

        /// <summary>
        /// The template is inserted before the children so _databaseID holds the new key when the
        /// children are saved; all of it commits or rolls back together.
        /// </summary>
        protected override void DataPortal_Insert()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlTransaction tr = cn.BeginTransaction())
                {
                    try
                    {
                        ExecuteInsert(tr);
                        UpdateChildren(tr);
                        tr.Commit();
                    }
                    catch
                    {
                        tr.Rollback();
                        throw;
                    }
                }
            }
        }

        private void ExecuteInsert(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddRentalPriceTemplate";
                AddInsertParameters(cm);
                cm.ExecuteNonQuery();
                _databaseID = (int)cm.Parameters["@NewDatabaseID"].Value;
            }
        }

        /// <summary>
        /// Zero ids and an empty Description are sent as database nulls, for example CategoryID 0
        /// becomes NULL while 12 is sent as 12. Inactive is sent only when true and as NULL
        /// otherwise. LocationID and IsTemplate are always sent as they are.
        /// </summary>
        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue
                ("@DatabaseID", _databaseID);
            if (_categoryID != 0)
            {
                cm.Parameters.AddWithValue
                    ("@CategoryID", _categoryID);
            }
            else
            {
                cm.Parameters.AddWithValue
                    ("@CategoryID", DBNull.Value);
            }
            cm.Parameters.AddWithValue
                ("@Code", _code);
            if (_description.Length > 0)
            {
                cm.Parameters.AddWithValue
                    ("@Description", _description);
            }
            else
            {
                cm.Parameters.AddWithValue
                    ("@Description", DBNull.Value);
            }
            if (_inactive)
            {
                cm.Parameters.AddWithValue
                    ("@Inactive", _inactive);
            }
            else
            {
                cm.Parameters.AddWithValue
                    ("@Inactive", DBNull.Value);
            }
            cm.Parameters.AddWithValue
                ("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue
                ("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue
                ("@LocationID", _locationID);
            cm.Parameters.AddWithValue
                ("@IsTemplate", _isTemplate);
            if (_wholegoodID != 0)
            {
                cm.Parameters.AddWithValue
                    ("@WholegoodID", _wholegoodID);
            }
            else
            {
                cm.Parameters.AddWithValue
                    ("@WholegoodID", DBNull.Value);
            }
            if (_rentalContractID != 0)
            {
                cm.Parameters.AddWithValue
                    ("@RentalContractID", _rentalContractID);
            }
            else
            {
                cm.Parameters.AddWithValue
                    ("@RentalContractID", DBNull.Value);
            }
            // Output parameter; its starting value is the current id, and the procedure's value is
            // read back by ExecuteInsert.
            cm.Parameters.AddWithValue("@NewDatabaseID", _databaseID);
            cm.Parameters["@NewDatabaseID"].Direction = ParameterDirection.Output;
        }

        /// <summary>
        /// The template row is updated only when IsDirty is true, which includes dirty children,
        /// but the children are always asked to save so each can decide for itself.
        /// </summary>
        protected override void DataPortal_Update()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlTransaction tr = cn.BeginTransaction())
                {
                    try
                    {
                        if (IsDirty)
                        {
                            ExecuteUpdate(tr);
                        }
                        UpdateChildren(tr);
                        tr.Commit();
                    }
                    catch
                    {
                        tr.Rollback();
                        throw;
                    }
                }
            }
        }

        private void ExecuteUpdate(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateRentalPriceTemplate";
                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Same mapping as the insert parameters, except that Inactive is always sent as its value
        /// and there is no output id.
        /// </summary>
        private void AddUpdateParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue
                ("@DatabaseID", _databaseID);
            if (_categoryID != 0)
            {
                cm.Parameters.AddWithValue
                    ("@CategoryID", _categoryID);
            }
            else
            {
                cm.Parameters.AddWithValue
                    ("@CategoryID", DBNull.Value);
            }
            cm.Parameters.AddWithValue
                ("@Code", _code);
            if (_description.Length > 0)
            {
                cm.Parameters.AddWithValue
                    ("@Description", _description);
            }
            else
            {
                cm.Parameters.AddWithValue
                    ("@Description", DBNull.Value);
            }
            cm.Parameters.AddWithValue
                ("@Inactive", _inactive);
            cm.Parameters.AddWithValue
                ("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue
                ("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue
                ("@LocationID", _locationID);
            cm.Parameters.AddWithValue
                ("@IsTemplate", _isTemplate);
            if (_wholegoodID != 0)
            {
                cm.Parameters.AddWithValue
                    ("@WholegoodID", _wholegoodID);
            }
            else
            {
                cm.Parameters.AddWithValue
                    ("@WholegoodID", DBNull.Value);
            }
            if (_rentalContractID != 0)
            {
                cm.Parameters.AddWithValue
                    ("@RentalContractID", _rentalContractID);
            }
            else
            {
                cm.Parameters.AddWithValue
                    ("@RentalContractID", DBNull.Value);
            }
        }

        /// <summary>
        /// Both collections get the open transaction and this template so their rows are written in
        /// the same transaction and can use the template's id; rates are saved before miscellaneous
        /// charges.
        /// </summary>
        private void UpdateChildren(SqlTransaction tr)
        {
            _rates.Update(tr, this);
            _miscCharges.Update(tr, this);
        }

        /// <summary>
        /// Reuses the delete path with the current id, so deleting a loaded object and deleting by
        /// id run the same procedure.
        /// </summary>
        protected override void DataPortal_DeleteSelf()
        {
            DataPortal_Delete(new Criteria(_databaseID));
        }

        /// <summary>
        /// The delete runs in its own transaction and rolls back and rethrows on failure.
        /// </summary>
        private void DataPortal_Delete(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlTransaction tr = cn.BeginTransaction())
                {
                    try
                    {
                        ExecuteDelete(tr, criteria);
                        tr.Commit();
                    }
                    catch
                    {
                        tr.Rollback();
                        throw;
                    }
                }
            }
        }

        private void ExecuteDelete(SqlTransaction tr, Criteria criteria)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteRentalPriceTemplate";
                cm.Parameters.AddWithValue
                    ("@DatabaseID", criteria.DatabaseID);
                cm.ExecuteNonQuery();

            }
        }
        #endregion

        /// <summary>
        /// Serializable so the id can travel through the data portal to the DataPortal_ methods; id
        /// 0 is used for a new template.
        /// </summary>
        [Serializable()]
        private class Criteria
        {
            public int DatabaseID;

            public Criteria(int databaseID)
            {
                DatabaseID = databaseID;
            }
        }
    }
}
