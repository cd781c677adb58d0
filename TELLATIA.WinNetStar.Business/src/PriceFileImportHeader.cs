/*
 * Holds one price-file import run as an editable object: where the import came from, who ran it,
 * when, at which location, counts of rows and fields affected, and a child list of detail rows.
 * New headers come from DataPortal.Create and existing ones from Fetch, which loads the header and
 * its details from one stored procedure that returns two result sets. Save goes through the data
 * portal to Insert, Update or DeleteSelf, each opening its own connection inside a
 * TransactionScope. On insert and update the header row is written first and then the same
 * connection is handed to the detail list, so details are saved after their header.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Validation;
using System.Data.SqlClient;
using System.Security;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class PriceFileImportHeader : BusinessBase<PriceFileImportHeader>
    {
        #region Business Methods

        private int  _id = 0;
        private int  _catalogNumber = 0;
        private string  _importPath = string.Empty;
        private string  _importSheet = string.Empty;
        private string  _importUsername = string.Empty;
        private int  _importLocationid = 0;
        /// <summary>
        /// New headers start dated today; a fetch replaces this with the stored date.
        /// </summary>
        private SmartDate  _importDate = new SmartDate(DateTime.Today);
        private int  _count_Rows_To_Be_Added = 0;
        private int  _count_Rows_To_Be_Updated = 0;
        private int  _count_Fields_To_Be_Updated = 0;
        private int  _count_Rows_With_Exceptions = 0;
        /// <summary>
        /// Starts as an empty child list so that new headers can take details before their first
        /// save; Fetch replaces it with the loaded rows.
        /// </summary>
        private PriceFileImports _details = PriceFileImports.NewPriceFileImports();

        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get
            {
                // Passing true makes CanReadProperty throw rather than return false when reading
                // is not allowed; every getter and setter in this class uses the same pattern.
                CanReadProperty("Id", true);
                return _id;
            }
        }


        public int CatalogNumber
        {
            get
            {
                CanReadProperty("CatalogNumber", true);
                return _catalogNumber;
            }
            set
            {
                CanWriteProperty("CatalogNumber", true);
                // Assigning the current value again is ignored, so the object is not marked dirty
                // and rules are not rerun.
                if (!_catalogNumber.Equals(value))
                {
                    _catalogNumber = value;
                    PropertyHasChanged("CatalogNumber");
                }
            }
        }
        
        public string ImportPath
        {
            get
            {
                CanReadProperty("ImportPath", true);
                return _importPath;
            }
            set
            {
                CanWriteProperty("ImportPath", true);
                // Null is stored as an empty string, so the field is never null and the
                // StringRequired rule reports it as missing.
                if (value == null) value = string.Empty;
                if (!_importPath.Equals( value))
                {
                    _importPath = value;
                    PropertyHasChanged("ImportPath");
                }
            }
        }
        
        public string ImportSheet
        {
            get
            {
                CanReadProperty("ImportSheet", true);
                return _importSheet;
            }
            set
            {
                CanWriteProperty("ImportSheet", true);
                if (value == null) value = string.Empty;
                if (!_importSheet.Equals( value))
                {
                    _importSheet = value;
                    PropertyHasChanged("ImportSheet");
                }
            }
        }
        
        public string ImportUsername
        {
            get
            {
                CanReadProperty("ImportUsername", true);
                return _importUsername;
            }
            set
            {
                CanWriteProperty("ImportUsername", true);
                if (value == null) value = string.Empty;
                if (!_importUsername.Equals( value))
                {
                    _importUsername = value;
                    PropertyHasChanged("ImportUsername");
                }
            }
        }

        public int ImportLocationid
        {
            get
            {
                CanReadProperty("ImportLocationid", true);
                return _importLocationid;
            }
            set
            {
                CanWriteProperty("ImportLocationid", true);
                if (!_importLocationid.Equals(value))
                {
                    _importLocationid = value;
                    PropertyHasChanged("ImportLocationid");
                }
            }
        }

        /// <summary>
        /// Read-only view of the date; it can only be changed through ImportDateString, which
        /// SmartDate parses from text.
        /// </summary>
        public DateTime ImportDate
        {
            get
            {
                CanReadProperty("ImportDate", true);
                return _importDate.Date;
            }
        }
        
        public string ImportDateString
        {
            get
            {
                CanReadProperty("ImportDateString", true);
                return _importDate.Text;
            }
            set
            {
                CanWriteProperty("ImportDateString", true);
                // A null is turned into an empty string before it reaches SmartDate, and the
                // StringRequired rule on ImportDateString then flags it.
                if (value == null) value = string.Empty;
                if (!_importDate.Equals(value))
                {
                    _importDate.Text = value;
                    PropertyHasChanged("ImportDateString");
                }
            }
        }

        public int Count_Rows_To_Be_Added
        {
            get
            {
                CanReadProperty("Count_Rows_To_Be_Added", true);
                return _count_Rows_To_Be_Added;
            }
            set
            {
                CanWriteProperty("Count_Rows_To_Be_Added", true);
                if (!_count_Rows_To_Be_Added.Equals(value))
                {
                    _count_Rows_To_Be_Added = value;
                    PropertyHasChanged("Count_Rows_To_Be_Added");
                }
            }
        }

        public int Count_Rows_To_Be_Updated
        {
            get
            {
                CanReadProperty("Count_Rows_To_Be_Updated", true);
                return _count_Rows_To_Be_Updated;
            }
            set
            {
                CanWriteProperty("Count_Rows_To_Be_Updated", true);
                if (!_count_Rows_To_Be_Updated.Equals(value))
                {
                    _count_Rows_To_Be_Updated = value;
                    PropertyHasChanged("Count_Rows_To_Be_Updated");
                }
            }
        }

        public int Count_Fields_To_Be_Updated
        {
            get
            {
                CanReadProperty("Count_Fields_To_Be_Updated", true);
                return _count_Fields_To_Be_Updated;
            }
            set
            {
                CanWriteProperty("Count_Fields_To_Be_Updated", true);
                if (!_count_Fields_To_Be_Updated.Equals(value))
                {
                    _count_Fields_To_Be_Updated = value;
                    PropertyHasChanged("Count_Fields_To_Be_Updated");
                }
            }
        }

        public int Count_Rows_With_Exceptions
        {
            get
            {
                CanReadProperty("Count_Rows_With_Exceptions", true);
                return _count_Rows_With_Exceptions;
            }
            set
            {
                CanWriteProperty("Count_Rows_With_Exceptions", true);
                if (!_count_Rows_With_Exceptions.Equals(value))
                {
                    _count_Rows_With_Exceptions = value;
                    PropertyHasChanged("Count_Rows_With_Exceptions");
                }
            }
        }

        public PriceFileImports Details
        {
            get
            {
                CanReadProperty("Details", true);
                // Only a getter is exposed; callers edit the list's items in place and cannot swap
                // the list itself.
                return _details;
            }
        }


        public override bool IsValid
        {
            // The header counts as valid only when both its own rules and every detail row pass,
            // so a broken detail blocks saving the whole import.
            get { return base.IsValid && _details.IsValid; }
        }
        
        public override bool IsDirty
        {
            // Changing only a detail row still makes the header dirty, so Save goes to the data
            // portal and DataPortal_Update runs.
            get { return base.IsDirty || _details.IsDirty; }
        }

        protected override object GetIdValue()
        {
            // Used by the base class as this object's identity; every new header has 0 here until
            // Insert assigns the database id.
            return _id;
        }
        
        #endregion Business Methods

        #region Common Rules

        private void AddCustomRules()
        {
        }

        private void AddCommonRules()
        {
            // Limits: path up to 255 characters, sheet name up to 31, username up to 50; path,
            // sheet, username and date text are required.
            ValidationRules.AddRule(CommonRules.StringRequired, "ImportPath");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ImportPath", 255));
            ValidationRules.AddRule(CommonRules.StringRequired, "ImportSheet");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ImportSheet", 31));
            ValidationRules.AddRule(CommonRules.StringRequired, "ImportUsername");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ImportUsername", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "ImportDateString");
        }

        protected override void AddBusinessRules()
        {
            // Common rules are registered before any custom ones, so they are also checked first.
            AddCommonRules();
            AddCustomRules();
        }

        #endregion Common Rules

        #region Authorization Rules

        protected override void AddAuthorizationRules()
        {
        }

        #endregion Authorization Rules

        #region Factory Methods

        /// <summary>
        /// These four checks always return true, so the SecurityException branches in the factory
        /// methods and in Save are never taken as the code stands.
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

        /// <summary>
        /// Private so instances are only built by the data portal through the factory methods.
        /// </summary>
        private PriceFileImportHeader()
        {
            /* require use of factory method */
        }

        public static PriceFileImportHeader NewPriceFileImportHeader()
        {
            if (!CanAddObject())
                throw new SecurityException("User not authorized to add a PriceFileImportHeader");
            return DataPortal.Create<PriceFileImportHeader>();
        }

        public static PriceFileImportHeader GetPriceFileImportHeader(int id)
        {
            if (!CanGetObject())
                throw new SecurityException("User not authorized to view a PriceFileImportHeader");
            // The id is wrapped in Criteria so it can be sent through the data portal, which picks
            // DataPortal_Fetch by that parameter type.
            return DataPortal.Fetch<PriceFileImportHeader>(new Criteria(id));
        }

        public static void DeletePriceFileImportHeader(int id)
        {
            if (!CanDeleteObject())
                throw new SecurityException("User not authorized to remove a PriceFileImportHeader");
            DataPortal.Delete(new Criteria(id));
        }
        
        public override PriceFileImportHeader Save()
        {
            // Only one permission is checked for each save: a deleted object needs delete rights,
            // a new object needs add rights, and any other object needs edit rights. For example,
            // a new object that has also been marked deleted is checked only against
            // CanDeleteObject.
            if (IsDeleted && !CanDeleteObject())
                throw new SecurityException("User not authorized to remove a PriceFileImportHeader");
            else if (IsNew && !CanAddObject())
                throw new SecurityException("User not authorized to add a PriceFileImportHeader");
            else if (!CanEditObject())
                throw new SecurityException("User not authorized to update a PriceFileImportHeader");
            return base.Save();
        }

        #endregion Factory Methods

        #region Data Access

        #region Create

        /// <summary>
        /// Runs on the client with no database access; it only evaluates the rules so that a new,
        /// blank header starts out invalid on its required fields.
        /// </summary>
        [RunLocal]
        protected override void DataPortal_Create()
        {
            ValidationRules.CheckRules();
        }

        #endregion Create

        #region Fetch
        
        [Transactional(TransactionalTypes.TransactionScope)]
        private void DataPortal_Fetch(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // Connection is opened here and lent to ExecuteFetch; the using block closes it
                // once the header and details have been read.
                ExecuteFetch(cn, criteria);
            }
        }

        private void ExecuteFetch(SqlConnection cn, Criteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "GetPriceFileImport";
                cm.Parameters.AddWithValue("@ID", criteria.Id);
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    // Order matters: header fields are read from the first result set, rules are
                    // rerun because fields were set directly and not through the property setters,
                    // and only then does the reader advance to the detail rows.
                    FetchObject(dr);
                    ValidationRules.CheckRules();
                    FetchChildren(dr);
                }
            }
        }
        
        private void FetchObject(SafeDataReader dr)
        {
            // Reads the first row of the first result set; SafeDataReader returns default values
            // in place of database nulls.
            dr.Read();
            _id = dr.GetInt32("ID");
            _catalogNumber = dr.GetInt32("CatalogNumber");
            _importPath = dr.GetString("Import_Path");
            _importSheet = dr.GetString("Import_Sheet");
            _importUsername = dr.GetString("Import_Username");
            _importLocationid = dr.GetInt32("Import_LocationID");
            // Passes the current field's EmptyIsMin setting to the SmartDate created from the
            // column.
            _importDate = dr.GetSmartDate("Import_Date", _importDate.EmptyIsMin);
            _count_Rows_To_Be_Added = dr.GetInt32("Count_Rows_To_Be_Added");
            _count_Rows_To_Be_Updated = dr.GetInt32("Count_Rows_To_Be_Updated");
            _count_Fields_To_Be_Updated = dr.GetInt32("Count_Fields_To_Be_Updated");
            _count_Rows_With_Exceptions = dr.GetInt32("Count_Rows_With_Exceptions");
        }

        private void FetchChildren(SafeDataReader dr)
        {
            // Moves to the second result set, which holds the detail rows for this header.
            dr.NextResult();
            _details = PriceFileImports.GetPriceFileImports(dr);
        }
        
        #endregion Fetch

        #region Insert

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Insert()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // The header must be inserted first so that _id holds the new key before the
                // details are saved with this object as their parent.
                ExecuteInsert(cn);
                UpdateChildren(cn);
            }
        }

        private void ExecuteInsert(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "AddPriceFileImportHeader";
                AddInsertParameters(cm);
                cm.ExecuteNonQuery();
                // The stored procedure returns the generated key through @NewID, which is copied
                // into _id.
                _id = (int)cm.Parameters["@NewID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@CatalogNumber", _catalogNumber);
            cm.Parameters.AddWithValue("@Import_Path", _importPath);
            cm.Parameters.AddWithValue("@Import_Sheet", _importSheet);
            cm.Parameters.AddWithValue("@Import_Username", _importUsername);
            cm.Parameters.AddWithValue("@Import_LocationID", _importLocationid);
            cm.Parameters.AddWithValue("@Import_Date", _importDate.DBValue);
            cm.Parameters.AddWithValue("@Count_Rows_To_Be_Added", _count_Rows_To_Be_Added);
            cm.Parameters.AddWithValue("@Count_Rows_To_Be_Updated", _count_Rows_To_Be_Updated);
            cm.Parameters.AddWithValue("@Count_Fields_To_Be_Updated", _count_Fields_To_Be_Updated);
            cm.Parameters.AddWithValue("@Count_Rows_With_Exceptions", _count_Rows_With_Exceptions);
            // The current _id (0 for a new object) is only a placeholder value; the direction is
            // changed to Output on the next line so the procedure can fill it in.
            cm.Parameters.AddWithValue("@NewID", _id);
            cm.Parameters["@NewID"].Direction = System.Data.ParameterDirection.Output;
        }

        #endregion Insert

        #region Update

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // Because IsDirty also looks at the details, the header row is rewritten even when
                // only detail rows have changed; UpdateChildren runs in every case.
                if (IsDirty)
                    ExecuteUpdate(cn);
                UpdateChildren(cn);
            }
        }

        private void ExecuteUpdate(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "UpdatePriceFileImportHeader";
                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
            }
        }
    
        private void AddUpdateParameters(SqlCommand cm)
        {
            // The update is keyed by @ID, and all other columns are sent in full even when only
            // some of them have changed.
            cm.Parameters.AddWithValue("@ID", _id);
            cm.Parameters.AddWithValue("@CatalogNumber", _catalogNumber);
            cm.Parameters.AddWithValue("@Import_Path", _importPath);
            cm.Parameters.AddWithValue("@Import_Sheet", _importSheet);
            cm.Parameters.AddWithValue("@Import_Username", _importUsername);
            cm.Parameters.AddWithValue("@Import_LocationID", _importLocationid);
            cm.Parameters.AddWithValue("@Import_Date", _importDate.DBValue);
            cm.Parameters.AddWithValue("@Count_Rows_To_Be_Added", _count_Rows_To_Be_Added);
            cm.Parameters.AddWithValue("@Count_Rows_To_Be_Updated", _count_Rows_To_Be_Updated);
            cm.Parameters.AddWithValue("@Count_Fields_To_Be_Updated", _count_Fields_To_Be_Updated);
            cm.Parameters.AddWithValue("@Count_Rows_With_Exceptions", _count_Rows_With_Exceptions);
        }

        private void UpdateChildren(SqlConnection cn)
        {
            // Shares the open connection with the list so that all detail writes happen in the
            // same transaction scope as the header write.
            _details.Update(cn, this);
        }
        #endregion Update

        #region Delete

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            // Deleting an object the caller already holds uses the same path as
            // DeletePriceFileImportHeader, keyed by this object's current _id.
            DataPortal_Delete(new Criteria(_id));
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        private void DataPortal_Delete(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // Only the header delete procedure is called here; the details are not deleted
                // from this class.
                ExecuteDelete(cn, criteria);
            }
        }

        private void ExecuteDelete(SqlConnection cn, Criteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "DeletePriceFileImportHeader";
                cm.Parameters.AddWithValue("@ID", criteria.Id);
                cm.ExecuteNonQuery();
            }
        }
        #endregion Delete

        #region Nested Classes

        /// <summary>
        /// Serializable so it can be passed through the data portal.
        /// </summary>
        [Serializable]
        private class Criteria
        {
            public int Id;

            public Criteria(int id)
            {
                Id = id;
            }
        }

        #endregion Nested Classes

        #endregion Data Access
    }
}
