/*
 * Loads, creates and saves the link between one enterprise and one customer party as an editable
 * CSLA root, holding the customer's home location. NewCustomerEnterprise seeds only the two party
 * ids locally. GetCustomerEnterprise reads one row through a stored procedure. Save goes to
 * DataPortal_Insert for a new object and to DataPortal_Update otherwise. Both fill their command
 * through AddParameters after stamping the current user and time.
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
    /// The enterprise record of a customer (editable root): the customer party (Party_ID_To) as
    /// seen by the enterprise (Party_ID_From), with its home location.
    /// </summary>
    [Serializable()]
    public class CustomerEnterprise : BusinessBase<CustomerEnterprise>
    {
        #region Business Methods

        private int _partyIdFrom = 0;
        private int _partyIdTo = 0;
        private int _eHomeLocation = 0;
        /// <summary>
        /// Captured at construction and overwritten by a fetched row. Insert and update restamp
        /// both values before writing.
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
                CanWriteProperty("PartyIdFrom", true);
                // CanWriteProperty throws for a user without write permission. An unchanged value
                // skips PropertyHasChanged, which leaves the dirty flag alone.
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

        public int EHomeLocation
        {
            get
            {
                CanReadProperty("EHomeLocation", true);
                return _eHomeLocation;
            }
            set
            {
                CanWriteProperty("EHomeLocation", true);
                if (!_eHomeLocation.Equals(value))
                {
                    _eHomeLocation = value;
                    PropertyHasChanged("EHomeLocation");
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
                    // Each message is prefixed "Customer Enterprise:" and ended with a newline.
                    // With no broken rules the result is empty.
                    sb.Append("Customer Enterprise:" + r.Description + Environment.NewLine);
                }
                return sb.ToString();
            }
        }

        protected override object GetIdValue()
        {
            // Enterprise 3 with party 42 gives "3/42", which is the identity CSLA compares.
            return _partyIdFrom.ToString() + "/" + _partyIdTo.ToString();
        }

        #endregion

        #region Validation Rules

        /// <summary>
        /// No rules are registered, so the object always counts as valid.
        /// </summary>
        private void AddCommonRules()
        {
        }

        protected override void AddBusinessRules()
        {
            AddCommonRules();
        }

        #endregion

        #region Factory Methods

        private CustomerEnterprise()
        { /* require use of factory methods */ }

        public static CustomerEnterprise NewCustomerEnterprise(int enterpriseid, int partyid)
        {
            // The enterprise id goes into PartyIdFrom and the customer party id into PartyIdTo; a
            // swap would link the wrong direction.
            return DataPortal.Create<CustomerEnterprise>(new Criteria(enterpriseid, partyid));
        }

        public static CustomerEnterprise GetCustomerEnterprise(int enterpriseid, int partyid)
        {
            return DataPortal.Fetch<CustomerEnterprise>(new Criteria(enterpriseid, partyid));
        }

        #endregion

        #region Data Access

        [Serializable()]
        private class Criteria
        {
            public int PartyIdFrom;
            public int PartyIdTo;

            public Criteria(int enterpriseid, int partyid)
            {
                PartyIdFrom = enterpriseid;
                PartyIdTo = partyid;
            }
        }

        /// <summary>
        /// Runs on the client without a database call, since it only copies the two ids from the
        /// criteria.
        /// </summary>
        [RunLocal()]
        private void DataPortal_Create(Criteria criteria)
        {
            _partyIdFrom = criteria.PartyIdFrom;
            _partyIdTo = criteria.PartyIdTo;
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
                    // A timeout of 0 removes the time limit on the procedure.
                    cm.CommandTimeout = 0;
                    cm.CommandText = "GetCustomerEnterprise";
                    cm.Parameters.AddWithValue("@Party_ID_From", criteria.PartyIdFrom);
                    cm.Parameters.AddWithValue("@Party_ID_To", criteria.PartyIdTo);
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        // Reads at most one row. If none comes back, the fields keep their
                        // defaults, with both party ids and the home location at 0.
                        if (dr.Read())
                        {
                            _partyIdFrom = dr.GetInt32("Party_ID_From");
                            _partyIdTo = dr.GetInt32("Party_ID_To");
                            _eHomeLocation = dr.GetInt32("E_Home_Location");
                            _lastModifiedBy = dr.GetString("Last_Modified_By");
                            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
                        }
                    }
                }
            }
            ValidationRules.CheckRules();
        }

        protected override void DataPortal_Insert()
        {
            // Sets who saved the row and when just before the write, so those values reach
            // AddParameters.
            _lastModifiedBy = ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandTimeout = 0;
                    cm.CommandText = "AddCustomerEnterprise";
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
                    cm.CommandText = "UpdateCustomerEnterprise";
                    AddParameters(cm);
                    cm.ExecuteNonQuery();
                }
            }
        }

        private void AddParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Party_ID_From", _partyIdFrom);
            cm.Parameters.AddWithValue("@Party_ID_To", _partyIdTo);
            cm.Parameters.AddWithValue("@E_Home_Location", _eHomeLocation);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            // A fresh SmartDate holds a real date, so DBValue passes that date rather than DBNull.
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
        }

        #endregion
    }
}
