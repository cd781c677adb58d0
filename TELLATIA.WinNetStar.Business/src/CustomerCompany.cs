/*
 * Loads, creates and saves the link between one company and one customer party as an editable CSLA
 * root. NewCustomerCompany runs DataPortal_Create locally and seeds only the two party ids.
 * GetCustomerCompany reads one row through a stored procedure. Saving sends the object to
 * DataPortal_Insert when it is new and to DataPortal_Update otherwise. Both share AddParameters
 * and stamp the current user and time just before writing. The two party ids together form the
 * key, and the only validation rule limits the reference id length.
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
    /// The company record of a customer (editable root): the customer party (Party_ID_To) at the
    /// company (Party_ID_From), with its customer type, tax status and reference id.
    /// </summary>
    [Serializable()]
    public class CustomerCompany : BusinessBase<CustomerCompany>
    {
        #region Business Methods

        private int _partyIdFrom = 0;
        private int _partyIdTo = 0;
        private int _cCustomerTypeId = 0;
        private int _cTaxStatusId = 0;
        private string _cReferenceId = string.Empty;
        /// <summary>
        /// These defaults are taken when the object is constructed. A fetch that finds a row
        /// overwrites them, and insert and update stamp them again before writing.
        /// </summary>
        private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);

        [System.ComponentModel.DataObjectField(true, false)]
        public int PartyIdFrom
        {
            get
            {
                CanReadProperty("PartyIdFrom", true);
                return _partyIdFrom;
            }
            set
            {
                // CanWriteProperty throws when the user may not change the property. The Equals
                // test then skips PropertyHasChanged for an unchanged value, so setting the same
                // value again doesn't mark the object dirty or rerun rules.
                CanWriteProperty("PartyIdFrom", true);
                if (!_partyIdFrom.Equals(value))
                {
                    _partyIdFrom = value;
                    PropertyHasChanged("PartyIdFrom");
                }
            }
        }

        public int PartyIdTo
        {
            get
            {
                CanReadProperty("PartyIdTo", true);
                return _partyIdTo;
            }
            set
            {
                CanWriteProperty("PartyIdTo", true);
                if (!_partyIdTo.Equals(value))
                {
                    _partyIdTo = value;
                    PropertyHasChanged("PartyIdTo");
                }
            }
        }

        public int CCustomerTypeId
        {
            get
            {
                CanReadProperty("CCustomerTypeId", true);
                return _cCustomerTypeId;
            }
            set
            {
                CanWriteProperty("CCustomerTypeId", true);
                if (!_cCustomerTypeId.Equals(value))
                {
                    _cCustomerTypeId = value;
                    PropertyHasChanged("CCustomerTypeId");
                }
            }
        }

        public int CTaxStatusId
        {
            get
            {
                CanReadProperty("CTaxStatusId", true);
                return _cTaxStatusId;
            }
            set
            {
                CanWriteProperty("CTaxStatusId", true);
                if (!_cTaxStatusId.Equals(value))
                {
                    _cTaxStatusId = value;
                    PropertyHasChanged("CTaxStatusId");
                }
            }
        }

        public string CReferenceId
        {
            get
            {
                CanReadProperty("CReferenceId", true);
                return _cReferenceId;
            }
            set
            {
                CanWriteProperty("CReferenceId", true);
                // Null is stored as an empty string, so the Equals call and the Length test in
                // AddParameters never run on null.
                if (value == null) value = string.Empty;
                if (!_cReferenceId.Equals(value))
                {
                    _cReferenceId = value;
                    PropertyHasChanged("CReferenceId");
                }
            }
        }

        /// <summary>
        /// Each broken rule on its own line, so the caller can join it with its other messages.
        /// </summary>
        public string BrokenRules
        {
            get
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                foreach (BrokenRule r in this.BrokenRulesCollection)
                {
                    // For example, a reference id over 50 characters adds one line that starts
                    // with "Customer Company:". With no broken rules the property returns an empty
                    // string.
                    sb.Append("Customer Company:" + r.Description + Environment.NewLine);
                }
                return sb.ToString();
            }
        }

        protected override object GetIdValue()
        {
            // Company 5 with party 42 yields "5/42". CSLA uses this string as the object's
            // identity.
            return _partyIdFrom.ToString() + "/" + _partyIdTo.ToString();
        }

        #endregion

        #region Validation Rules

        private void AddCommonRules()
        {
            // A reference id longer than 50 characters breaks this rule and makes the object
            // invalid, and CSLA refuses to save an invalid object.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CReferenceId", 50));
        }

        protected override void AddBusinessRules()
        {
            AddCommonRules();
        }

        #endregion

        #region Factory Methods

        private CustomerCompany()
        { /* require use of factory methods */ }

        public static CustomerCompany NewCustomerCompany(int companyid, int partyid)
        {
            return DataPortal.Create<CustomerCompany>(new Criteria(companyid, partyid));
        }

        public static CustomerCompany GetCustomerCompany(int companyid, int partyid)
        {
            return DataPortal.Fetch<CustomerCompany>(new Criteria(companyid, partyid));
        }

        #endregion

        #region Data Access

        [Serializable()]
        private class Criteria
        {
            public int PartyIdFrom;
            public int PartyIdTo;

            public Criteria(int companyid, int partyid)
            {
                PartyIdFrom = companyid;
                PartyIdTo = partyid;
            }
        }

        /// <summary>
        /// RunLocal keeps creation on the client, since only the criteria ids are copied and no
        /// database access is needed.
        /// </summary>
        [RunLocal()]
        private void DataPortal_Create(Criteria criteria)
        {
            _partyIdFrom = criteria.PartyIdFrom;
            _partyIdTo = criteria.PartyIdTo;
            // Runs all rules once so the broken-rule list matches the starting values.
            ValidationRules.CheckRules();
        }

        private void DataPortal_Fetch(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    // A timeout of 0 lets the stored procedure run with no time limit.
                    cm.CommandTimeout = 0;
                    cm.CommandText = "GetCustomerCompany";
                    cm.Parameters.AddWithValue("@Party_ID_From", criteria.PartyIdFrom);
                    cm.Parameters.AddWithValue("@Party_ID_To", criteria.PartyIdTo);
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        // Only the first row is read. With no row, every field keeps its initial
                        // value, including party ids of 0.
                        if (dr.Read())
                        {
                            _partyIdFrom = dr.GetInt32("Party_ID_From");
                            _partyIdTo = dr.GetInt32("Party_ID_To");
                            _cCustomerTypeId = dr.GetInt32("C_Customer_Type_ID");
                            _cTaxStatusId = dr.GetInt32("C_Tax_Status_ID");
                            _cReferenceId = dr.GetString("C_Reference_ID");
                            _lastModifiedBy = dr.GetString("Last_Modified_By");
                            // A NULL date becomes an empty SmartDate; EmptyIsMin decides whether
                            // that empty value sorts as the minimum or the maximum date.
                            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
                        }
                    }
                }
            }
            ValidationRules.CheckRules();
        }

        protected override void DataPortal_Insert()
        {
            // The stamp is refreshed here rather than relying on the values from construction or
            // fetch, so the row records who saved it and when.
            _lastModifiedBy = ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandTimeout = 0;
                    cm.CommandText = "AddCustomerCompany";
                    AddParameters(cm);
                    cm.ExecuteNonQuery();
                }
            }
        }

        protected override void DataPortal_Update()
        {
            _lastModifiedBy = ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandTimeout = 0;
                    cm.CommandText = "UpdateCustomerCompany";
                    AddParameters(cm);
                    cm.ExecuteNonQuery();
                }
            }
        }

        private void AddParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Party_ID_From", _partyIdFrom);
            cm.Parameters.AddWithValue("@Party_ID_To", _partyIdTo);
            cm.Parameters.AddWithValue("@C_Customer_Type_ID", _cCustomerTypeId);
            cm.Parameters.AddWithValue("@C_Tax_Status_ID", _cTaxStatusId);
            // An empty reference id is written as NULL. On the next fetch, SafeDataReader turns
            // that NULL back into an empty string, so empty and NULL round-trip to each other.
            if (_cReferenceId.Length > 0) { cm.Parameters.AddWithValue("@C_Reference_ID", _cReferenceId); } else { cm.Parameters.AddWithValue("@C_Reference_ID", DBNull.Value); }
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
        }

        #endregion
    }
}
