/*
 * Holds one alert type record (description, category, eligible parties, variable type, two message
 * texts and two flags) as a CSLA business object, checks a few string rules, and loads and saves
 * it through stored procedures on SQL Server. It can be used in two ways. As a root,
 * NewAlertTypeItem and GetAlertTypeItem(int) go through the DataPortal, and each DataPortal_
 * method opens its own connection. As a child, the two internal factories build it directly, and
 * the AlertTypeItems list calls Insert, Update and DeleteSelf with a connection it supplies.
 * Setters call PropertyHasChanged only when the value really differs, which marks the object
 * dirty, and saving skips objects that are not dirty.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// The Serializable attribute lets the DataPortal copy the object between client and server,
    /// and the base class provides dirty, new and child state along with the rule checks.
    /// </summary>
    [Serializable()]
    public class AlertTypeItem : BusinessBase<AlertTypeItem>
    {

        #region " Business Methods "

        /// <summary>
        /// Stays 0 until FetchObject reads it or ExecuteInsert takes it from the procedure's output
        /// parameter; no public setter exists.
        /// </summary>
        private int _id;

        /// <summary>
        /// DataObjectField(true, true) flags ID as the primary key and identity column for
        /// designers that bind to data.
        /// </summary>
        [DataObjectField(true, true)]
        public int ID
        {
            get
            {
                return _id;
            }
        }


        private bool _allowUserToAdd = false;



        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                // Turning null into an empty string keeps the field non-null, so the Equals call
                // below cannot fail, and the StringRequired rule sees "" as missing. For example,
                // setting null when the field is already "" counts as no change.
                if (value == null)
                    value = string.Empty;
                if (!_description.Equals(value))
                {
                    _description = value;
                    PropertyHasChanged("Description");
                }
            }
        }

        public int Category
        {
            get
            {
                return _category;
            }
            set
            {
                if (!_category.Equals(value))
                {
                    _category = value;
                    PropertyHasChanged("Category");
                }
            }
        }

        /// <summary>
        /// This setter does not call PropertyHasChanged and the value is never sent to the
        /// database, so assigning it changes neither dirty state nor stored data. Only FetchObject
        /// fills it from the reader.
        /// </summary>
        public string CategoryDescription
        {
            get
            {
                return _categoryDescription;
            }
            set
            {
                _categoryDescription = value;
            }
        }

        public string EligibleParties
        {
            get
            {
                return _eligibleParties;
            }
            set
            {
                if (value == null)
                    value = string.Empty;
                if (!_eligibleParties.Equals(value))
                {
                    _eligibleParties = value;
                    PropertyHasChanged("EligibleParties");
                }
            }
        }

        public int VariableType
        {
            get
            {
                return _variableType;
            }
            set
            {
                if (!_variableType.Equals(value))
                {
                    _variableType = value;
                    PropertyHasChanged("VariableType");
                }
            }
        }

        /// <summary>
        /// Like CategoryDescription, this is display text that is read on fetch and never saved,
        /// and setting it does not mark the object dirty.
        /// </summary>
        public string VariableTypeDescription
        {
            get
            {
                return _variableTypeDescription;
            }
            set
            {
                _variableTypeDescription = value;
            }
        }

        public string SystemMessage
        {
            get
            {
                return _systemMessage;
            }
            set
            {
                if (value == null)
                    value = string.Empty;
                if (!_systemMessage.Equals(value))
                {
                    _systemMessage = value;
                    PropertyHasChanged("SystemMessage");
                }
            }
        }

        public string CustomMessage
        {
            get
            {
                return _customMessage;
            }
            set
            {
                if (value == null)
                    value = string.Empty;
                if (!_customMessage.Equals(value))
                {
                    _customMessage = value;
                    PropertyHasChanged("CustomMessage");
                }
            }
        }

        public bool AllowUserToAdd
        {
            get
            {
                return _allowUserToAdd;
            }
            set
            {
                if (!_allowUserToAdd.Equals(value))
                {
                    _allowUserToAdd = value;
                    PropertyHasChanged("AllowUserToAdd");
                }
            }
        }

        bool _needsTemporaryHold = false;

        public bool NeedsTemporaryHold
        {
            get
            {
                return _needsTemporaryHold;
            }
            set
            {
                if (!_needsTemporaryHold.Equals(value))
                {
                    _needsTemporaryHold = value;
                    PropertyHasChanged("NeedsTemporaryHold");
                }
            }
        }

        /// <summary>
        /// CSLA uses this value as the object's identity when comparing instances.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        private void AddCustomRules()
        {

        }

        /// <summary>
        /// Description and EligibleParties must be non-empty and at most 50 characters,
        /// SystemMessage must be non-empty with no length limit, and CustomMessage has no rule. A
        /// 51-character Description, for example, breaks a rule and makes IsValid false.
        /// </summary>
        private void AddCommonRules()
        {
            ValidationRules.AddRule(CommonRules.StringRequired, "Description");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Description", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "EligibleParties");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("EligibleParties", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "SystemMessage");
        }

        /// <summary>
        /// These rules only register the checks; they run when CheckRules is called or when a
        /// setter calls PropertyHasChanged.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        #endregion

        #region " Child Data "


        /// <summary>
        /// New objects start with empty strings, category and variable type 1, and "None"
        /// descriptions, so the required-string rules are broken until those values are filled in.
        /// </summary>
        string _description = string.Empty;
        int _category = 1;
        string _categoryDescription = "None";
        string _eligibleParties = string.Empty;
        int _variableType = 1;
        string _variableTypeDescription = "None";
        string _systemMessage = string.Empty;
        string _customMessage = string.Empty;

        #endregion

        #region " Constructors "
        /// <summary>
        /// The private constructor forces callers through the factories, and the DataPortal still
        /// creates instances through reflection.
        /// </summary>
        private AlertTypeItem()
        {
            // prevent direct creation
        }



        #endregion

        #region " Factory Methods "

        public static AlertTypeItem NewAlertTypeItem()
        {
            // DataPortal.Create ends in DataPortal_Create, which is marked RunLocal and only runs
            // the rules.
            return DataPortal.Create<AlertTypeItem>();
        }

        public static AlertTypeItem GetAlertTypeItem(int id)
        {
            // The Criteria type decides which DataPortal_Fetch overload the DataPortal calls.
            return DataPortal.Fetch<AlertTypeItem>(new Criteria(id));
        }

        /// <summary>
        /// This factory builds the object directly instead of going through the DataPortal. It
        /// checks the rules right away so that a blank item is invalid from the start, and it marks
        /// the item as a child so that the parent list saves it.
        /// </summary>
        internal static AlertTypeItem NewAlertTypeItemChild()
        {
            AlertTypeItem returnValue = new AlertTypeItem();
            returnValue.ValidationRules.CheckRules();
            returnValue.MarkAsChild();
            return returnValue;
        }

        /// <summary>
        /// The caller has already moved the reader onto a row, so Fetch reads the current row and
        /// does not call Read.
        /// </summary>
        internal static AlertTypeItem GetAlertTypeItem(SafeDataReader dr)
        {
            AlertTypeItem returnValue = new AlertTypeItem();
            returnValue.MarkAsChild();
            returnValue.Fetch(dr);
            return returnValue;
        }
        #endregion

        #region " Data Access "



        /// <summary>
        /// RunLocal keeps creation on the client because it needs no database access.
        /// </summary>
        [RunLocal]
        protected override void DataPortal_Create()
        {
            ValidationRules.CheckRules();
        }


        /// <summary>
        /// Criteria carries the key through the DataPortal, so it must be serializable as well.
        /// </summary>
        [Serializable()]
        private class Criteria
        {
            public int ID;

            public Criteria(int id)
            {
                ID = id;
            }
        }

        private void DataPortal_Fetch(Criteria criteria)
        {
            // The using block closes the connection even if the fetch throws.
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
        }

        private void ExecuteFetch(SqlConnection cn, Criteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "GetAlertType";
                cm.Parameters.AddWithValue("@AlertTypeID", criteria.ID);

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    // Only the first row of the result is read.
                    dr.Read();
                    FetchObject(dr);
                    // FetchObject sets the fields directly and bypasses PropertyHasChanged, so the
                    // rules must be checked again to reflect the loaded values.
                    ValidationRules.CheckRules();
                    FetchChildren(dr);
                }
            }

        }

        /// <summary>
        /// For a root insert, no parent list exists, so the parent argument is null.
        /// </summary>
        protected override void DataPortal_Insert()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteInsert(cn, null);
                UpdateChildren(cn);
            }
        }

        /// <summary>
        /// Self saving
        /// </summary>
        protected override void DataPortal_Update()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();

                // A root that is not dirty skips the database write, but UpdateChildren still
                // runs.
                if (IsDirty)
                {
                    ExecuteUpdate(cn, null);
                }
                UpdateChildren(cn);
            }
        }

        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            // The child path bypasses the DataPortal, which otherwise marks a fetched root as old,
            // so it must be marked old here. Without this, a later save would insert the record
            // again.
            MarkOld();
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            // The column names must match the result of GetAlertType or of the caller's query.
            // Assigning fields directly leaves the object clean.
            _id = dr.GetInt32("AlertTypeID");
            _description = dr.GetString("AlertTypeDescription");
            _category = dr.GetInt32("AlertTypeCategory");
            _categoryDescription = dr.GetString("AlertTypeCategoryDescription");
            _eligibleParties = dr.GetString("EligibleParties");
            _variableType = dr.GetInt32("VariableType");
            _variableTypeDescription = dr.GetString("VariableTypeDescription");
            _systemMessage = dr.GetString("SystemMessage");
            _customMessage = dr.GetString("CustomMessage");
            _allowUserToAdd = dr.GetBoolean("AllowUserToAdd");
            _needsTemporaryHold = dr.GetBoolean("NeedsTemporaryHold");
        }

        private void FetchChildren(SafeDataReader dr)
        {

        }

        internal void Insert(SqlConnection cn, AlertTypeItems parent)
        {
            // Clean children are skipped, so the parent can call Insert on every item in its list.
            if (!IsDirty) return;
            ExecuteInsert(cn, parent);
            MarkOld();
            UpdateChildren(cn);
        }

        private void ExecuteInsert(SqlConnection cn, AlertTypeItems parent)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "InsertUpdateAlertType";

                AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
                // The procedure's output value becomes _id, and later updates and deletes send
                // that value as @AlertTypeID.
                _id = (int)cm.Parameters["@NewAlertTypeID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm, AlertTypeItems parent)
        {
            cm.Parameters.AddWithValue("@AlertTypeDescription", _description);
            cm.Parameters.AddWithValue("@AlertTypeCategory", _category);
            cm.Parameters.AddWithValue("@EligibleParties", _eligibleParties);
            cm.Parameters.AddWithValue("@VariableType", _variableType);
            cm.Parameters.AddWithValue("@SystemMessage", _systemMessage);
            cm.Parameters.AddWithValue("@CustomMessage", _customMessage);
            cm.Parameters.AddWithValue("@AllowUserToAdd", _allowUserToAdd);
            cm.Parameters.AddWithValue("@NeedsTemporaryHold", _needsTemporaryHold);
            // AddWithValue with the current _id (0 for an unsaved item) gives the parameter an int
            // type before it is switched to output, so the returned value fits the cast above.
            cm.Parameters.AddWithValue("@NewAlertTypeID", _id);
            cm.Parameters["@NewAlertTypeID"].Direction = ParameterDirection.Output;

        }

        /// <summary>
        /// This updates a child that is already stored, using the connection from the parent list.
        /// Clean items return immediately.
        /// </summary>
        internal void Update(SqlConnection cn, AlertTypeItems parent)
        {
            if (!IsDirty) return;
            if (IsDirty)
            {
                ExecuteUpdate(cn, parent);
                MarkOld();
            }
            UpdateChildren(cn);
        }

        private void ExecuteUpdate(SqlConnection cn, AlertTypeItems parent)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "InsertUpdateAlertType";
                AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm, AlertTypeItems parent)
        {
            cm.Parameters.AddWithValue("@AlertTypeID", _id);
            cm.Parameters.AddWithValue("@AlertTypeDescription", _description);
            cm.Parameters.AddWithValue("@AlertTypeCategory", _category);
            cm.Parameters.AddWithValue("@EligibleParties", _eligibleParties);
            cm.Parameters.AddWithValue("@VariableType", _variableType);
            cm.Parameters.AddWithValue("@SystemMessage", _systemMessage);
            cm.Parameters.AddWithValue("@CustomMessage", _customMessage);
            cm.Parameters.AddWithValue("@AllowUserToAdd", _allowUserToAdd);
            cm.Parameters.AddWithValue("@NeedsTemporaryHold", _needsTemporaryHold);
        }

        /// <summary>
        /// The parent list calls this when removing the item, and the row is deleted on the
        /// connection the list supplies.
        /// </summary>
        internal void DeleteSelf(SqlConnection cn)
        {
            // An item that was never saved has nothing in the database to remove.
            if (IsNew) return;
            ExecuteDelete(cn);
            // MarkNew makes the object count as not stored again, so a later save would insert it
            // instead of updating a row that no longer exists.
            MarkNew();
        }

        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteAlertType";
                cm.Parameters.AddWithValue("@AlertTypeID", _id);
                cm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Every root insert and update calls this with the same connection after the item itself
        /// has been written.
        /// </summary>
        private void UpdateChildren(SqlConnection cn)
        {

        }
        #endregion
    }
}
