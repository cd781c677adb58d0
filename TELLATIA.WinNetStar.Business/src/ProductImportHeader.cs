/*
 * Editable CSLA business object for one product import header: path, sheet, username, location,
 * date and four stored counts, plus an owned child list of product rows. The factory methods check
 * the static permission methods and go through DataPortal, which calls the matching DataPortal_
 * method below. A fetch reads the header from the first result set of one stored procedure and the
 * child rows from the second. Insert and update save the header first and then give the same open
 * connection to the child list. IsValid and IsDirty combine header and children, so Save takes
 * child changes into account.
 */
using System;
using Csla;
using Csla.Data;
using System.Data.SqlClient;
using System.Text;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class ProductImportHeader : BusinessBase<ProductImportHeader>
    {
        /// <summary>
        /// Business object binding to ProductImportHeader table in the database. 
        /// Also displays the list of products from ProductImport table, that are to be added, updated, or assigned more than one id.
        /// If any error occur then displays that error also with them.
        /// </summary>

        #region Private fields

        // Tables properties
        private int _id = 0;
        private String _importPath = String.Empty;
        private String _importSheet = String.Empty;
        private String _importUsername = String.Empty;
        private Int32 _importLocationid = 0;
        /// <summary>
        /// Defaults to today, so a new header passes the ImportDateString required rule without any
        /// input; a fetch replaces it.
        /// </summary>
        private SmartDate _importDate = new SmartDate(DateTime.Today);

        /// <summary>
        /// These counts are stored and persisted with the header as plain values; nothing in this
        /// class computes them from Details.
        /// </summary>
        private int _count_Rows_To_Be_Added = 0;
        private int _count_Rows_To_Be_Updated = 0;
        private int _count_Fields_To_Be_Updated = 0;
        private int _count_Rows_With_Exceptions = 0;

        // Tables relationships
        private ProductImports _details = ProductImports.NewProductImports();

        #endregion

        #region Business Properties and Methods

        //Primary Key
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get
            {
                CanReadProperty("Id", true);
                return _id;
            }
        }

        //Import Path
        public String ImportPath
        {
            get
            {
                CanReadProperty("ImportPath", true);
                return _importPath;
            }
            set
            {
                CanWriteProperty("ImportPath", true);
                // Turning null into empty keeps the field non-null, which the Equals call on the
                // field relies on, and lets StringRequired see an empty string.
                if (value == null) value = String.Empty;
                // PropertyHasChanged marks the object dirty and re-checks this property's rules,
                // so it runs only when the value really differs.
                if (!_importPath.Equals(value))
                {
                    _importPath = value;
                    PropertyHasChanged("ImportPath");
                }
            }
        }

        //Import Sheet
        public String ImportSheet
        {
            get
            {
                CanReadProperty("ImportSheet", true);
                return _importSheet;
            }
            set
            {
                CanWriteProperty("ImportSheet", true);
                if (value == null) value = String.Empty;
                if (!_importSheet.Equals(value))
                {
                    _importSheet = value;
                    PropertyHasChanged("ImportSheet");
                }
            }
        }

        //Import User
        public String ImportUsername
        {
            get
            {
                CanReadProperty("ImportUsername", true);
                return _importUsername;
            }
            set
            {
                CanWriteProperty("ImportUsername", true);
                if (value == null) value = String.Empty;
                if (!_importUsername.Equals(value))
                {
                    _importUsername = value;
                    PropertyHasChanged("ImportUsername");
                }
            }
        }

        //Import Location
        public Int32 ImportLocationid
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

        //Import Date
        public DateTime ImportDate
        {
            get
            {
                CanReadProperty("ImportDate", true);
                // Read-only view of the same SmartDate that ImportDateString edits as text.
                return _importDate.Date;
            }
        }

        //Import Date
        public String ImportDateString
        {
            get
            {
                CanReadProperty("ImportDateString", true);
                return _importDate.Text;
            }
            set
            {
                CanWriteProperty("ImportDateString", true);
                if (value == null) value = String.Empty;
                // Compares the stored SmartDate with the incoming text through SmartDate's object
                // equality; setting Text makes SmartDate parse the string into its date.
                if (!_importDate.Equals((object)value))
                {
                    _importDate.Text = value;
                    PropertyHasChanged("ImportDateString");
                }
            }
        }

        //Count rows to be added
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

        //Count rows to be updated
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

        //Count fields to be updated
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

        //Count rows with exceptions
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

        //Detailed product items
        public ProductImports Details
        {
            get
            {
                CanReadProperty("Details", true);
                return _details;
            }
        }

        public override bool IsValid
        {
            // An invalid child row makes the whole header invalid, so CSLA's base Save refuses to
            // save it.
            get { return base.IsValid && _details.IsValid; }
        }

        public override bool IsDirty
        {
            // Including the children lets Save go ahead when only detail rows changed;
            // DataPortal_Update then checks base.IsDirty to decide whether the header row itself
            // needs writing.
            get { return base.IsDirty || _details.IsDirty; }
        }

        protected override object GetIdValue()
        {
            // CSLA uses this value for object identity; every new header reports 0 until the
            // insert sets _id.
            return _id;
        }

        #endregion

        #region Validation Rules

        /// <summary>
        /// Add any custom validation rules here
        /// </summary>
        private void AddCustomRules()
        {
        }

        /// <summary>
        /// Add any common validation rules here
        /// </summary>
        private void AddCommonRules()
        {
            // Limits: path 255 characters, sheet 31, username 50, and all three are required. The
            // date text is also required. Location and the counts have no rules.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "ImportPath");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("ImportPath", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "ImportSheet");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("ImportSheet", 31));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "ImportUsername");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("ImportUsername", 50));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "ImportDateString");
        }

        /// <summary>
        /// Called by the base class when BusinessRules.CheckRules()
        /// is invoked. This method will add rules to the list of
        /// validation rules that are associated with this object.
        /// </summary>
        /// <remarks>
        /// AddBusinessRules implements business rules that are more
        /// complex than the rules defined in the AddCommonRules()
        /// method.
        /// </remarks>
        protected override void AddBusinessRules()
        {
            // Common rules are registered before custom rules; the custom method currently adds
            // nothing.
            AddCommonRules();
            AddCustomRules();
        }

        #endregion

        #region Authorization Rules

        /// <summary>
        /// No role rules are registered, so the CanReadProperty and CanWriteProperty checks in the
        /// accessors have no roles to enforce.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }

        public static bool CanGetObject()
        {
            // Each of the four permission checks returns true, so the SecurityException branches
            // in the factories and in Save do not fire as written.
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
        /// The private constructor forces callers to use the factories; DataPortal still creates
        /// instances through reflection.
        /// </summary>
        private ProductImportHeader()
        { /* require use of factory methods */ }

        public static ProductImportHeader NewProductImportHeader()
        {
            if (!CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a ProductImportHeader");
            // DataPortal.Create runs DataPortal_Create, which checks rules on the defaults. The
            // three empty strings break StringRequired, so a new header starts invalid until path,
            // sheet and username are set.
            return DataPortal.Create<ProductImportHeader>();
        }

        public static ProductImportHeader GetProductImportHeader(int id)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a ProductImportHeader");
            // DataPortal routes this call by criteria type to DataPortal_Fetch(Criteria).
            return DataPortal.Fetch<ProductImportHeader>(new Criteria(id));
        }

        public static void DeleteProductImportHeader(int id)
        {
            if (!CanDeleteObject())
                throw new System.Security.SecurityException("User not authorized to remove a ProductImportHeader");
            // Deletes by id straight through DataPortal_Delete without loading the object first.
            DataPortal.Delete(new Criteria(id));
        }

        public override ProductImportHeader Save()
        {
            // The checks form an else-if chain. For example, a deleted object that may be deleted
            // fails the first test and moves on. It is not new, so it reaches the last branch and
            // still needs CanEditObject.
            if (IsDeleted && !CanDeleteObject())
                throw new System.Security.SecurityException("User not authorized to remove a ProductImportHeader");
            else if (IsNew && !CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a ProductImportHeader");
            else if (!CanEditObject())
                throw new System.Security.SecurityException("User not authorized to update a ProductImportHeader");

            // The base Save picks DataPortal_Insert, DataPortal_Update or DataPortal_DeleteSelf
            // from IsNew and IsDeleted.
            return base.Save();
        }

        #endregion

        #region Data Access

        /// <summary>
        /// RunLocal makes DataPortal_Create run on the client. It needs no database, only the rule
        /// check on defaults.
        /// </summary>
        [RunLocal]
        protected override void DataPortal_Create()
        {
            ValidationRules.CheckRules();
        }

        /// <summary>
        /// Criteria must be serializable because it is passed through the data portal to the fetch
        /// and delete methods.
        /// </summary>
        [Serializable()]
        private class Criteria
        {
            public int Id;

            public Criteria(int id)
            {
                this.Id = id;
            }
        }

        /// <summary>
        /// TransactionScope wraps every command on this connection in one System.Transactions
        /// transaction.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        private void DataPortal_Fetch(Criteria criteria)
        {

            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
        }

        /// <summary>
        /// The GetProductImportHeader procedure must return two result sets: first the header row,
        /// then the product rows that FetchChildren reads.
        /// </summary>
        private void ExecuteFetch(SqlConnection cn, Criteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "GetProductImportHeader";
                cm.Parameters.AddWithValue("@ID", criteria.Id);
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    // The header is read and its rules checked before the reader moves on to the
                    // second result set for the children.
                    FetchObject(dr);
                    ValidationRules.CheckRules();
                    FetchChildren(dr);
                }
            }
        }

        private void FetchObject(SafeDataReader dr)
        {
            // Reads the single header row; SafeDataReader returns empty or zero defaults in place
            // of database nulls.
            dr.Read();
            _id = dr.GetInt32("ID");
            _importPath = dr.GetString("Import_Path");
            _importSheet = dr.GetString("Import_Sheet");
            _importUsername = dr.GetString("Import_Username");
            _importLocationid = dr.GetInt32("Import_LocationID");
            // Passing the default's EmptyIsMin setting tells SafeDataReader how to build the
            // SmartDate when the column is null.
            _importDate = dr.GetSmartDate("Import_Date", _importDate.EmptyIsMin);
            _count_Rows_To_Be_Added = dr.GetInt32("Count_Rows_To_Be_Added");
            _count_Rows_To_Be_Updated = dr.GetInt32("Count_Rows_To_Be_Updated");
            _count_Fields_To_Be_Updated = dr.GetInt32("Count_Fields_To_Be_Updated");
            _count_Rows_With_Exceptions = dr.GetInt32("Count_Rows_With_Exceptions");
        }

        private void FetchChildren(SafeDataReader dr)
        {
            // Moves the reader from the header result set to the product rows before the child
            // list consumes it.
            dr.NextResult();
            _details = ProductImports.GetProductImports(dr);
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Insert()
        {

            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // The insert must run first so _id holds the new key before this header is handed
                // to each child as parent.
                ExecuteInsert(cn);
                UpdateChildren(cn);
            }

        }

        private void ExecuteInsert(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "AddProductImportHeader";
                AddInsertParameters(cm);
                cm.ExecuteNonQuery();
                // Reads back the key the procedure assigned through the @NewID output parameter.
                _id = (int)(cm.Parameters["@NewID"].Value);
            }
        }

        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Import_Path", _importPath);
            cm.Parameters.AddWithValue("@Import_Sheet", _importSheet);
            cm.Parameters.AddWithValue("@Import_Username", _importUsername);
            cm.Parameters.AddWithValue("@Import_LocationID", _importLocationid);
            cm.Parameters.AddWithValue("@Import_Date", _importDate.DBValue);
            cm.Parameters.AddWithValue("@Count_Rows_To_Be_Added", _count_Rows_To_Be_Added);
            cm.Parameters.AddWithValue("@Count_Rows_To_Be_Updated", _count_Rows_To_Be_Updated);
            cm.Parameters.AddWithValue("@Count_Fields_To_Be_Updated", _count_Fields_To_Be_Updated);
            cm.Parameters.AddWithValue("@Count_Rows_With_Exceptions", _count_Rows_With_Exceptions);
            // The current _id (0 on a new object) is passed only to create and type @NewID, which
            // is then switched to an output parameter.
            cm.Parameters.AddWithValue("@NewID", _id);
            cm.Parameters["@NewID"].Direction = System.Data.ParameterDirection.Output;
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {

            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // base.IsDirty covers only the header's own fields, so an unchanged header is not
                // rewritten when only children changed.
                if (base.IsDirty)
                    ExecuteUpdate(cn);
                // The child list is handed the connection on every update; its Update walks
                // deleted items and all current items.
                UpdateChildren(cn);
            }

        }

        private void ExecuteUpdate(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "UpdateProductImportHeader";
                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@ID", _id);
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
            // Passes the shared open connection and this header, so child commands run on the same
            // connection and transaction scope.
            _details.Update(cn, this);
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            // Deletion of a loaded object reuses the criteria-based delete with its own id.
            DataPortal_Delete(new Criteria(_id));
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        private void DataPortal_Delete(Criteria criteria)
        {

            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // Runs only DeleteProductImportHeader; the child list is not walked here.
                ExecuteDelete(cn, criteria);
            }

        }

        private void ExecuteDelete(SqlConnection cn, Criteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "DeleteProductImportHeader";
                cm.Parameters.AddWithValue("@ID", criteria.Id);
                cm.ExecuteNonQuery();
            }
        }


        #endregion
    }
}
