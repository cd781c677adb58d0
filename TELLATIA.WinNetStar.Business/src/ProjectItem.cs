using System;
using System.Data;
using System.Data.SqlTypes;

using Csla;
using Csla.Data;
using Csla.Validation;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// ProjectItem (editable child object).<br />
    /// </summary>
    /// <remarks>
    /// This class is an item of <see cref="ProjectItems"/> collection.
    /// </remarks>
    [Serializable]
    public class ProjectItem : BusinessBase<ProjectItem>
    {
        #region Properties

        int _id;
        /// <summary>
        /// Gets the Project ID value.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int ID
        {
            get
            {
                return _id;
            }
        }

        int _companyID;
        /// <summary>
        /// Gets or sets the Project Company ID value.
        /// </summary>
        public int CompanyID
        {
            get
            {
                return _companyID;
            }
            set
            {
                // Only a real change marks the object dirty, so assigning the same value does not
                // trigger a save.
                if (!_companyID.Equals(value))
                {
                    _companyID = value;
                    PropertyHasChanged("CompanyID");
                }
            }
        }

        string _number = string.Empty;
        /// <summary>
        /// Gets or sets the Project Number value.
        /// </summary>
        public string Number
        {
            get
            {
                return _number;
            }
            set
            {
                // Null is stored as an empty string so the Equals call below and the length checks
                // at save time never meet null.
                if (value == null)
                    value = string.Empty;
                if (!_number.Equals(value))
                {
                    _number = value;
                    PropertyHasChanged("Number");
                }
            }
        }

        string _description = string.Empty;
        /// <summary>
        /// Gets or sets the Project Description value.
        /// </summary>
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                if (value == null)
                    value = string.Empty;
                if (!_description.Equals(value))
                {
                    _description = value;
                    PropertyHasChanged("Description");
                }
            }
        }

        bool _inactive;
        /// <summary>
        /// Gets or sets the Project Inactive value.
        /// </summary>
        public bool Inactive
        {
            get
            {
                return _inactive;
            }
            set
            {
                if (!_inactive.Equals(value))
                {
                    _inactive = value;
                    PropertyHasChanged("Inactive");
                }
            }
        }

        /// <summary>
        /// Returns the identity value of the object.
        /// </summary>
        protected override object GetIdValue()
        {
            // Identity is the database key; every unsaved object shares 0 until the insert assigns
            // _id.
            return _id;
        }

        /// <summary>
        /// User defined fields are read-only here and never written back by insert or update;
        /// DBNull may be held as is.
        /// </summary>
        object _udf1;
        /// <summary>
        /// Gets the user defined field 1 value.
        /// </summary>
        public object UDF1
        {
            get
            {
                return _udf1;
            }
        }

        object _udf2;
        /// <summary>
        /// Gets the user defined field 2 value.
        /// </summary>
        public object UDF2
        {
            get
            {
                return _udf2;
            }
        }

        object _udf3;
        /// <summary>
        /// Gets the user defined field 3 value.
        /// </summary>
        public object UDF3
        {
            get
            {
                return _udf3;
            }
        }

        object _udf4;
        /// <summary>
        /// Gets the user defined field 4 value.
        /// </summary>
        public object UDF4
        {
            get
            {
                return _udf4;
            }
        }

        object _udf5;
        /// <summary>
        /// Gets the user defined field 5 value.
        /// </summary>
        public object UDF5
        {
            get
            {
                return _udf5;
            }
        }

        object _udf6;
        /// <summary>
        /// Gets the user defined field 6 value.
        /// </summary>
        public object UDF6
        {
            get
            {
                return _udf6;
            }
        }

        object _udf7;
        /// <summary>
        /// Gets the user defined field 7 value.
        /// </summary>
        public object UDF7
        {
            get
            {
                return _udf7;
            }
        }

        object _udf8;
        /// <summary>
        /// Gets the user defined field 8 value.
        /// </summary>
        public object UDF8
        {
            get
            {
                return _udf8;
            }
        }

        object _udf9;
        /// <summary>
        /// Gets the user defined field 9 value.
        /// </summary>
        public object UDF9
        {
            get
            {
                return _udf9;
            }
        }

        object _udf10;
        /// <summary>
        /// Gets the user defined field 10 value.
        /// </summary>
        public object UDF10
        {
            get
            {
                return _udf10;
            }
        }

        object _udf11;
        /// <summary>
        /// Gets the user defined field 11 value.
        /// </summary>
        public object UDF11
        {
            get
            {
                return _udf11;
            }
        }

        object _udf12;
        /// <summary>
        /// Gets the user defined field 12 value.
        /// </summary>
        public object UDF12
        {
            get
            {
                return _udf12;
            }
        }

        object _udf13;
        /// <summary>
        /// Gets the user defined field 13 value.
        /// </summary>
        public object UDF13
        {
            get
            {
                return _udf13;
            }
        }

        object _udf14;
        /// <summary>
        /// Gets the user defined field 14 value.
        /// </summary>
        public object UDF14
        {
            get
            {
                return _udf14;
            }
        }

        object _udf15;
        /// <summary>
        /// Gets the user defined field 15 value.
        /// </summary>
        public object UDF15
        {
            get
            {
                return _udf15;
            }
        }

        #endregion

        #region Validation Rules

        /// <summary>
        /// Adds custom validation rules.
        /// </summary>
        private void AddCustomRules()
        {
        }

        /// <summary>
        /// Adds the common validation rules.
        /// </summary>
        private void AddCommonRules()
        {
            // Number is required and limited to 50 characters, Description to 255; a longer value
            // makes the object invalid and blocks saving.
            ValidationRules.AddRule(CommonRules.StringRequired, "Number");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Number", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Description", 255));
        }

        /// <summary>
        /// Adds the validation rules of the object.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Factory method. Creates a new <see cref="ProjectItem"/> object.
        /// </summary>
        /// <returns>A reference to the created <see cref="ProjectItem"/> object.</returns>
        public static ProjectItem NewProjectItem()
        {
            return DataPortal.Create<ProjectItem>();
        }

        /// <summary>
        /// Factory method. Loads an <see cref="ProjectItem"/> object, based on given parameters.
        /// </summary>
        /// <param name="id">The Project Id.</param>
        /// <returns>A reference to the fetched <see cref="ProjectItem"/> object.</returns>
        public static ProjectItem GetProjectItem(int id)
        {
            return DataPortal.Fetch<ProjectItem>(new Criteria(id));
        }

        /// <summary>
        /// Factory method. Loads a <see cref="ProjectItem"/> object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        /// <returns>A <see cref="ProjectItem"/> object.</returns>
        internal static ProjectItem GetProjectItem(SafeDataReader dr)
        {
            return new ProjectItem(dr);
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initialize business object data
        /// </summary>
        private ProjectItem()
        {
            /* Use factory methods and do not use direct creation. */
        }

        /// <summary>
        /// Create a new instance from data reader
        /// </summary>
        /// <param name="dr">Data reader to read values from</param>
        private ProjectItem(SafeDataReader dr)
        {
            // show the framework that this is a child object
            MarkAsChild();
            // creates an instance from data reader
            Fetch(dr);
        }

        #endregion

        #region Save Overrides
        public override ProjectItem Save()
        {
            return base.Save();
        }
        #endregion

        #region Data Access

        /// <summary>
        /// Initializes a new <see cref="ProjectItem"/> object.
        /// </summary>
        [RunLocal]
        protected override void DataPortal_Create()
        {
            // Rules run at creation, so a new project with an empty Number starts out invalid.
            ValidationRules.CheckRules();
        }

        /// <summary>
        /// Loads an <see cref="ProjectItem"/> object from the database, based on given criteria.
        /// </summary>
        /// <param name="criteria">The Project ID criteria.</param>
        private void DataPortal_Fetch(Criteria criteria)
        {
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                this.ExecuteFetch(cn, criteria);
            }
        }

        /// <summary>
        /// Load a <see cref="ProjectItem"/> object from the datasource.
        /// </summary>
        /// <param name="cn">The SqlConnection object.</param>
        /// <param name="criteria">The search criteria.</param>
        private void ExecuteFetch(SqlConnection cn, Criteria criteria)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "GetProject";
                cm.Parameters.AddWithValue("@ProjectID", criteria.ID);
                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    // The result of Read is ignored, so an unknown ID is not reported as missing
                    // here; the field reads below then act on a reader with no current row.
                    dr.Read();
                    this.FetchObject(dr);
                    // Rules are re-checked so loaded data that breaks the length or required rules
                    // shows as invalid.
                    this.ValidationRules.CheckRules();
                }
            }
        }

        /// <summary>
        /// Loads all <see cref="ProjectItem"/> field values.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void Fetch(SafeDataReader dr)
        {
            // values for non child object
            this.FetchObject(dr);

            // this should be set to false on each load
            MarkOld();
            // MarkOld runs before the rule check so a loaded item counts as existing and clean,
            // and a later save updates rather than inserts.
            ValidationRules.CheckRules();

            this.FetchChildren(dr);
        }

        /// <summary>
        /// Loads an <see cref="ProjectItem"/> objects information.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchObject(SafeDataReader dr)
        {
            // The column names must match what both GetProject and GetProjectsByCompanyID return,
            // because this method serves both loads.
            _id = dr.GetInt32("ProjectID");
            _companyID = dr.GetInt32("CompanyID");
            _number = dr.GetString("ProjectNumber");
            _description = dr.GetString("ProjectDescription");
            _inactive = dr.GetBoolean("Inactive");
            _udf1 = dr["UserDefinedField1"];
            _udf2 = dr["UserDefinedField2"];
            _udf3 = dr["UserDefinedField3"];
            _udf4 = dr["UserDefinedField4"];
            _udf5 = dr["UserDefinedField5"];
            _udf6 = dr["UserDefinedField6"];
            _udf7 = dr["UserDefinedField7"];
            _udf8 = dr["UserDefinedField8"];
            _udf9 = dr["UserDefinedField9"];
            _udf10 = dr["UserDefinedField10"];
            _udf11 = dr["UserDefinedField11"];
            _udf12 = dr["UserDefinedField12"];
            _udf13 = dr["UserDefinedField13"];
            _udf14 = dr["UserDefinedField14"];
            _udf15 = dr["UserDefinedField15"];
        }

        /// <summary>
        /// Loads an <see cref="ProjectItem"/> object's children.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchChildren(SafeDataReader dr)
        {
        }

        /// <summary>
        /// Inserts a new <see cref="ProjectItem"/> object in the database.
        /// </summary>
        protected override void DataPortal_Insert()
        {
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // There is no parent when the project is saved on its own, so null is passed.
                this.ExecuteInsert(cn, null);
                this.UpdateChildren(cn);
            }
        }

        /// <summary>
        /// Inserts a new <see cref="ProjectItem"/> object in the database.
        /// </summary>
        /// <param name="cn">The SqlConnection object.</param>
        /// <param name="parent">The parent object.</param>
        private void ExecuteInsert(SqlConnection cn, ProjectItems parent)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddProject";
                this.AddInsertParameters(cm, parent);

                cm.ExecuteNonQuery();

                // get identity
                _id = (int)cm.Parameters["@NewProjectID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm, ProjectItems parent)
        {
            // Parameters for SQL insert here
            cm.Parameters.AddWithValue("@CompanyID", _companyID);
            cm.Parameters.AddWithValue("@ProjectNumber", _number);
            // An empty description is stored as database NULL rather than an empty string; on
            // reading, SafeDataReader turns NULL back into empty.
            if (_description.Length > 0)
                cm.Parameters.AddWithValue("@ProjectDescription", _description);
            else
                cm.Parameters.AddWithValue("@ProjectDescription", DBNull.Value);
            cm.Parameters.AddWithValue("@Inactive", _inactive);

            // _id is 0 here; as an output parameter its value is replaced by the new key that the
            // procedure returns.
            cm.Parameters.AddWithValue("@NewProjectID", _id).Direction = ParameterDirection.Output;
        }

        /// <summary>
        /// Updates in the database all changes made to the <see cref="ProjectItem"/> object.
        /// </summary>
        protected override void DataPortal_Update()
        {
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // Clean objects skip the UPDATE call, but child updates still run.
                if (base.IsDirty)
                    this.ExecuteUpdate(cn, null);
                this.UpdateChildren(cn);
            }
        }

        /// <summary>
        /// Updates in the database all changes made to the <see cref="ProjectItem"/> object.
        /// </summary>
        private void ExecuteUpdate(SqlConnection cn, ProjectItems parent)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateProject";
                this.AddUpdateParameters(cm, parent);

                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm, ProjectItems parent)
        {
            // Parameters for SQL update here
            cm.Parameters.AddWithValue("@ProjectID", _id);
            cm.Parameters.AddWithValue("@CompanyID", _companyID);
            cm.Parameters.AddWithValue("@ProjectNumber", _number);
            if (_description.Length > 0)
                cm.Parameters.AddWithValue("@ProjectDescription", _description);
            else
                cm.Parameters.AddWithValue("@ProjectDescription", DBNull.Value);
            cm.Parameters.AddWithValue("@Inactive", _inactive);
        }

        private void UpdateChildren(SqlConnection cn)
        {
        }

        #endregion

        #region Nested Class Criteria
        /// <summary>
        /// The criteria.
        /// </summary>
        [Serializable]
        private class Criteria
        {
            /// <summary>
            /// Gets ot sets the Id.
            /// </summary>
            public int ID;
            /// <summary>
            /// Initialize a new instance of the <see cref="Criteria"/> class.
            /// </summary>
            /// <param name="id">The Project Id.</param>
            public Criteria(int id)
            {
                ID = id;
            }
        }
        #endregion
    }
}
