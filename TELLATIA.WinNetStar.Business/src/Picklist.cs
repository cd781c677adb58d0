/*
 * Picklist is a CSLA editable root object that loads, validates and saves one picklist header
 * together with its PicklistDetails child list. Static factory methods send Criteria through the
 * DataPortal, which calls the matching DataPortal_ method. Each of those opens its own
 * SqlConnection and runs stored procedures. On fetch, the first result set fills the header fields
 * and the second fills the children. On save, the header is inserted or updated first and then the
 * children are written on the same connection. Validity and dirtiness are reported for the header
 * and its children together.
 */
using System;
using System.Data.SqlClient;
namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class Picklist : Csla.BusinessBase<Picklist>
    {
        #region " Declarations "
        private int _id;
        private int _companyId;
        private string _companyName = string.Empty;
        private int _locationID;
        private string _locationName = string.Empty;
        /// <summary>
        /// New picklists default to type id 1 with the matching display text "Item"; a fetch
        /// overwrites both.
        /// </summary>
        private int _picklisttypeId = 1;
        private string _picklistType = "Item";
        private string _name = string.Empty;
        private string _externalID = string.Empty;
        private string _source = string.Empty;
        private string _memo = string.Empty;
        /// <summary>
        /// Created and modified stamps start at construction time and the modifier starts as the
        /// current user's identity name; FetchObject replaces all three from the database.
        /// </summary>
        private Csla.SmartDate _createdDate = new Csla.SmartDate(System.DateTime.Now);
        private Csla.SmartDate _lastModifiedDate = new Csla.SmartDate(System.DateTime.Now);
        private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
        private PicklistDetails _picklistdetails = PicklistDetails.NewPicklistDetails();

        #endregion
        #region " Criteria Class "

        [Serializable()]
        private class Criteria
        {
            public int Id;
            public string Name;
            public int LocationId;

            /// <summary>
            /// Leaves Name null and LocationId 0, so ExecuteFetch takes the id branch whenever id
            /// is positive.
            /// </summary>
            public Criteria(int id)
            {
                this.Id = id;
            }

            /// <summary>
            /// Leaves Id at 0, which makes ExecuteFetch fall through to the name lookup.
            /// </summary>
            public Criteria(string name, int locationid)
            {
                this.Name = name;
                this.LocationId = locationid;
            }
        }

        #endregion
        #region " Validation Rules "

        /// <summary>
        /// Joins every header rule description, one per line, and then appends each child's own
        /// BrokenRules text, giving one message for the whole picklist.
        /// </summary>
        public string BrokenRules
        {
            get
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();

                foreach (Csla.Validation.BrokenRule br in BrokenRulesCollection)
                    sb.Append(br.Description + Environment.NewLine);

                foreach (PicklistDetail item in _picklistdetails)
                    sb.Append(item.BrokenRules);

                return sb.ToString();
            }
        }

        #endregion

        #region " Properties "

        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }

        public int CompanyId  // Company_ID
        {
            get { return _companyId; }
            set
            {
                if (!_companyId.Equals(value))
                {
                    _companyId = value;
                    PropertyHasChanged("CompanyId");
                }
            }
        }

        public string CompanyName  // Company_Name
        {
            get { return _companyName; }
        }

        public int LocationID  // LocationID
        {
            get { return _locationID; }
            set
            {
                if (!_locationID.Equals(value))
                {
                    _locationID = value;
                    PropertyHasChanged("LocationID");
                }
            }
        }

        /// <summary>
        /// Display value filled by FetchObject; the setter does not call PropertyHasChanged, so
        /// setting it neither marks the object dirty nor reruns rules.
        /// </summary>
        public string LocationName  // Location_Name
        {
            get { return _locationName; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_locationName.Equals(value))
                {
                    _locationName = value;

                }
            }
        }

        public int PicklisttypeId  // PicklistType_ID
        {
            get { return _picklisttypeId; }
            set
            {
                if (!_picklisttypeId.Equals(value))
                {
                    _picklisttypeId = value;
                    PropertyHasChanged("PicklisttypeId");
                }
            }
        }

        /// <summary>
        /// Display text paired with PicklisttypeId; like LocationName, its setter does not call
        /// PropertyHasChanged.
        /// </summary>
        public string PicklistType  // PicklistType
        {
            get { return _picklistType; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_picklistType.Equals(value))
                {
                    _picklistType = value;

                }
            }
        }

        public string Name  // Name
        {
            get { return _name; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_name.Equals(value))
                {
                    _name = value;
                    PropertyHasChanged("Name");
                }
            }
        }

        public string ExternalID  // ExternalID
        {
            get { return _externalID; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_externalID.Equals(value))
                {
                    _externalID = value;
                    PropertyHasChanged("ExternalID");
                }
            }
        }

        public string Source  // Source
        {
            get { return _source; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_source.Equals(value))
                {
                    _source = value;
                    PropertyHasChanged("Source");
                }
            }
        }

        public string Memo  // Memo
        {
            get { return _memo; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_memo.Equals(value))
                {
                    _memo = value;
                    PropertyHasChanged("Memo");
                }
            }
        }

        public DateTime CreatedDate  // CreatedDate
        {
            get { return _createdDate.Date; }
        }

        /// <summary>
        /// Text form of the created stamp; the StringRequired rule on this property checks the
        /// text, so an empty date breaks it.
        /// </summary>
        public string CreatedDateString
        {
            get { return _createdDate.Text; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_createdDate.Equals(value))
                {
                    _createdDate.Text = value;
                    PropertyHasChanged("CreatedDateString");
                }
            }
        }

        public DateTime LastModifiedDate  // LastModifiedDate
        {
            get { return _lastModifiedDate.Date; }
        }

        public string LastModifiedDateString
        {
            get { return _lastModifiedDate.Text; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_lastModifiedDate.Equals(value))
                {
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }

        public string LastModifiedBy  // LastModifiedBy
        {
            get { return _lastModifiedBy; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_lastModifiedBy.Equals(value))
                {
                    _lastModifiedBy = value;
                    PropertyHasChanged("LastModifiedBy");
                }
            }
        }

        public PicklistDetails picklistdetails
        {
            get { return _picklistdetails; }
        }

        /// <summary>
        /// The picklist counts as valid only when both the header rules and every child pass.
        /// </summary>
        public override bool IsValid
        {
            get { return base.IsValid && _picklistdetails.IsValid; }
        }

        /// <summary>
        /// Reports dirty when either the header or any child has changed, so a change made only to
        /// a detail still lets the object be saved.
        /// </summary>
        public override bool IsDirty
        {
            get { return base.IsDirty || _picklistdetails.IsDirty; }
        }

        #endregion
        #region " Private Methods "

        /// <summary>
        /// CSLA uses this value as the object's identity; it is 0 until a fetch or insert sets _id.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        private void AddCustomRules()
        {
        }

        /// <summary>
        /// Length limits follow the column sizes given here, e.g. a 101-character Name breaks the
        /// 100 limit, while a 50-character Source passes. ExternalID and Memo may be empty because
        /// insert and update send DBNull for them.
        /// </summary>
        private void AddCommonRules()
        {
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "Name");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Name", 100));

            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("ExternalID", 50));

            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "Source");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Source", 50));

            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Memo", 255));

            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "CreatedDateString");

            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "LastModifiedDateString");

            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
        }

        #endregion
        #region " Business Methods "

        /// <summary>
        /// CSLA calls this once per type to register the rules; common rules are added before
        /// custom ones.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }
        #endregion

        #region " Factory Methods "

        private Picklist()
        { /* require use of factory methods */ }

        /// <summary>
        /// Runs DataPortal_Create, so the new object comes back with its rules already checked.
        /// </summary>
        public static Picklist NewPicklist()
        {
            return Csla.DataPortal.Create<Picklist>();
        }

        public static Picklist GetPicklist(int id)
        {
            return Csla.DataPortal.Fetch<Picklist>(new Criteria(id));
        }
        public static Picklist GetPicklist(string name, int locationid)
        {
            return Csla.DataPortal.Fetch<Picklist>(new Criteria(name, locationid));
        }

        /// <summary>
        /// Delegates the copy to PicklistCommands with the source id and a picklist type id; no
        /// Picklist instance is loaded here.
        /// </summary>
        public static void MakeACopy(int id, int picklisttypeid)
        {
            PicklistCommands.MakeACopy(id, picklisttypeid);
        }

        /// <summary>
        /// Deletes by id without fetching the object first; the DataPortal routes the Criteria to
        /// DataPortal_Delete.
        /// </summary>
        public static void DeletePicklist(int id)
        {
            Csla.DataPortal.Delete(new Criteria(id));
        }

        [Csla.RunLocal()]
        protected override void DataPortal_Create()
        {
            ValidationRules.CheckRules();
        }

        /// <summary>
        /// TransactionScope wraps the header and child reads in one transaction.
        /// </summary>
        [Csla.Transactional(Csla.TransactionalTypes.TransactionScope)]
        private void DataPortal_Fetch(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);

            }
        }

        /// <summary>
        /// Chooses the procedure from the criteria: a positive Id uses GetPicklist, otherwise a
        /// non-blank Name uses GetPicklistByName with the location. If neither applies, CommandText
        /// keeps its default empty string, nothing is executed, and the object keeps its
        /// constructor defaults.
        /// </summary>
        private void ExecuteFetch(SqlConnection cn, Criteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                if (criteria.Id > 0)
                {
                    cm.CommandText = "GetPicklist";
                    cm.Parameters.AddWithValue("@ID", criteria.Id);
                }
                else
                {
                    if (criteria.Name.Trim() != "")
                    {
                        cm.CommandText = "GetPicklistByName";
                        cm.Parameters.AddWithValue("@Name", criteria.Name);
                        cm.Parameters.AddWithValue("@LocationId", criteria.LocationId);
                    }
                }


                if (cm.CommandText != string.Empty)
                {
                    using (Csla.Data.SafeDataReader dr = new Csla.Data.SafeDataReader(cm.ExecuteReader()))
                    {
                        // Only the first row of the first result set is read as the header.
                        dr.Read();
                        FetchObject(dr);
                        // Rules run after the fields are loaded, so stored data that breaks a rule
                        // shows up in IsValid and BrokenRules.
                        ValidationRules.CheckRules();

                        // Must follow FetchObject because it moves the same reader on to the next
                        // result set.
                        FetchChildren(dr);

                    }
                }

            }
        }

        private void FetchObject(Csla.Data.SafeDataReader dr)
        {
            _id = dr.GetInt32("ID");
            _companyId = dr.GetInt32("Company_ID");
            _companyName = dr.GetString("Company_Name");
            _locationID = dr.GetInt32("LocationID");
            _locationName = dr.GetString("Location_Name");
            _picklisttypeId = dr.GetInt32("PicklistType_ID");
            _picklistType = dr.GetString("PicklistType");
            _name = dr.GetString("Name");
            _externalID = dr.GetString("ExternalID");
            _source = dr.GetString("Source");
            _memo = dr.GetString("Memo");
            // The existing EmptyIsMin setting is passed so that a null database date is treated
            // the same way as before the load.
            _createdDate = dr.GetSmartDate("CreatedDate", this._createdDate.EmptyIsMin);
            _lastModifiedDate = dr.GetSmartDate("LastModifiedDate", this._lastModifiedDate.EmptyIsMin);
            _lastModifiedBy = dr.GetString("LastModifiedBy");

        }

        private void FetchChildren(Csla.Data.SafeDataReader dr)
        {
            // Advances to the second result set, whose rows become the detail items.
            dr.NextResult();

            _picklistdetails = PicklistDetails.GetPicklistDetails(dr);

        }

        [Csla.Transactional(Csla.TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Insert()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteInsert(cn);
                // Runs after ExecuteInsert, so _id already holds the new key when this object is
                // passed to the children as their parent.
                UpdateChildren(cn);

            }
        }

        private void ExecuteInsert(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {


                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "AddPicklist";

                AddInsertParameters(cm);



                cm.ExecuteNonQuery();
                // AddPicklist returns the generated key through the @NewID output parameter, which
                // can only be read after the command has run.
                _id = (int)(cm.Parameters["@NewID"].Value);
            }
        }

        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@LocationID", this._locationID);
            cm.Parameters.AddWithValue("@PicklistType_ID", this._picklisttypeId);
            cm.Parameters.AddWithValue("@Name", this._name);
            if (this._externalID.Length > 0)
            {
                cm.Parameters.AddWithValue("@ExternalID", this._externalID);
            }
            else
            {
                cm.Parameters.AddWithValue("@ExternalID", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@Source", this._source);
            if (this._memo.Length > 0)
            {
                cm.Parameters.AddWithValue("@Memo", this._memo);
            }
            else
            {
                cm.Parameters.AddWithValue("@Memo", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@CreatedDate", this._createdDate.DBValue);
            cm.Parameters.AddWithValue("@LastModifiedDate", this._lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@LastModifiedBy", this._lastModifiedBy);
            // Added with a value so that the parameter gets an int type before its direction is
            // changed to Output.
            cm.Parameters.AddWithValue("@NewID", this._id);
            cm.Parameters["@NewID"].Direction = System.Data.ParameterDirection.Output;

        }

        [Csla.Transactional(Csla.TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();

                // ExecuteUpdate runs only when something changed, while UpdateChildren always runs
                // and writes whatever changes the children hold.
                if (IsDirty || _picklistdetails.IsDirty)
                    ExecuteUpdate(cn);

                UpdateChildren(cn);

            }
        }

        private void ExecuteUpdate(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {


                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "UpdatePicklist";

                AddUpdateParameters(cm);


                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm)
        {

            // update _lastModifiedBy and _lastModifiedDate 
            this._lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
            // Stamps the modifier and time on the object itself before sending them, so the object
            // keeps these values after the save.
            this._lastModifiedDate = new Csla.SmartDate(System.DateTime.Now);


            // Unlike insert, the update sends the existing @ID and has no output parameter.
            cm.Parameters.AddWithValue("@ID", this._id);
            cm.Parameters.AddWithValue("@LocationID", this._locationID);
            cm.Parameters.AddWithValue("@PicklistType_ID", this._picklisttypeId);
            cm.Parameters.AddWithValue("@Name", this._name);
            if (this._externalID.Length > 0)
            {
                cm.Parameters.AddWithValue("@ExternalID", this._externalID);
            }
            else
            {
                cm.Parameters.AddWithValue("@ExternalID", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@Source", this._source);
            if (this._memo.Length > 0)
            {
                cm.Parameters.AddWithValue("@Memo", this._memo);
            }
            else
            {
                cm.Parameters.AddWithValue("@Memo", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@CreatedDate", this._createdDate.DBValue);
            cm.Parameters.AddWithValue("@LastModifiedDate", this._lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@LastModifiedBy", this._lastModifiedBy);
        }

        /// <summary>
        /// Passes this connection and this parent to the child list, which writes deleted, new and
        /// changed items.
        /// </summary>
        private void UpdateChildren(SqlConnection cn)
        {
            _picklistdetails.Update(cn, this);


        }

        [Csla.Transactional(Csla.TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            DataPortal_Delete(new Criteria(_id));
        }

        [Csla.Transactional(Csla.TransactionalTypes.TransactionScope)]
        private void DataPortal_Delete(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteDelete(cn, criteria);

            }
        }

        /// <summary>
        /// Runs DeletePicklist with only the id; the child list is not touched here.
        /// </summary>
        private void ExecuteDelete(SqlConnection cn, Criteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {


                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "DeletePicklist";

                cm.Parameters.AddWithValue("@ID", criteria.Id);

                cm.ExecuteNonQuery();
            }

        }
        #endregion
    }

}
