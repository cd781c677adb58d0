/*
 * Stores the price level and payment terms that apply between two parties and moves them to and
 * from SQL Server through stored procedures. The pair PartyIdFrom/PartyIdTo identifies a record.
 * The two factories pass a Criteria holding both ids to the CSLA data portal, which calls
 * DataPortal_Create or DataPortal_Fetch. A save goes to DataPortal_Insert for a new object and to
 * DataPortal_Update otherwise. Both stamp the audit fields and then share AddParameters.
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
    /// The location record of a customer (editable root): the customer party (Party_ID_To) at the
    /// location (Party_ID_From), with its price level and payment terms.
    /// </summary>
    [Serializable()]
    public class CustomerLocation : BusinessBase<CustomerLocation>
    {
        #region Business Methods

        /// <summary>
        /// Both party ids together form the key, so neither identifies a record alone; GetIdValue
        /// and every stored procedure here use the pair.
        /// </summary>
        private int _partyIdFrom = 0;
        private int _partyIdTo = 0;
        private int _lPriceLevelId = 0;
        private int _lPaymentTermsTypeId = 0;
        /// <summary>
        /// Set from the current user and clock when the object is constructed, overwritten by a
        /// fetch, and stamped again just before each insert or update, so there is no setter.
        /// </summary>
        private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);

        /// <summary>
        /// Marks the property for data-bound designers as a key (first argument) that the database
        /// does not generate (second argument).
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public int PartyIdFrom
        {
            get
            {
                // Passing true makes CSLA throw when the current user may not read the property,
                // rather than return a flag.
                CanReadProperty("PartyIdFrom", true);
                return _partyIdFrom;
            }
            set
            {
                CanWriteProperty("PartyIdFrom", true);
                if (!_partyIdFrom.Equals(value))
                {
                    _partyIdFrom = value;
                    // PropertyHasChanged marks the object dirty, rechecks this property's rules
                    // and raises PropertyChanged, so a save after any real change reaches the
                    // database.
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

        public int LPriceLevelId
        {
            get
            {
                CanReadProperty("LPriceLevelId", true);
                return _lPriceLevelId;
            }
            set
            {
                CanWriteProperty("LPriceLevelId", true);
                if (!_lPriceLevelId.Equals(value))
                {
                    _lPriceLevelId = value;
                    PropertyHasChanged("LPriceLevelId");
                }
            }
        }

        public int LPaymentTermsTypeId
        {
            get
            {
                CanReadProperty("LPaymentTermsTypeId", true);
                return _lPaymentTermsTypeId;
            }
            set
            {
                CanWriteProperty("LPaymentTermsTypeId", true);
                if (!_lPaymentTermsTypeId.Equals(value))
                {
                    _lPaymentTermsTypeId = value;
                    PropertyHasChanged("LPaymentTermsTypeId");
                }
            }
        }

        /// <summary>
        /// Each broken rule on its own line, so the caller can join it with its other messages.
        /// </summary>
        public string BrokenRules
        {
            // Example: with two broken rules the result is two lines, each "Customer Location:"
            // plus the rule's description and a newline, ready to append after other text.
            get
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                foreach (BrokenRule r in this.BrokenRulesCollection)
                {
                    sb.Append("Customer Location:" + r.Description + Environment.NewLine);
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// CSLA compares objects by this value. Parties 5 and 12 give "5/12", and the slash keeps
        /// that apart from parties 51 and 2, which give "51/2".
        /// </summary>
        protected override object GetIdValue()
        {
            return _partyIdFrom.ToString() + "/" + _partyIdTo.ToString();
        }

        #endregion

        #region Validation Rules

        private void AddCommonRules()
        {
        }

        /// <summary>
        /// ValidationRules.CheckRules, called after create and fetch, evaluates the rules
        /// registered through AddCommonRules.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Private, so instances come only from the data portal, which reaches it by reflection.
        /// </summary>
        private CustomerLocation()
        { /* require use of factory methods */ }

        /// <summary>
        /// locationid becomes PartyIdFrom and partyid becomes PartyIdTo. The object returned is
        /// new, so its first save inserts it.
        /// </summary>
        public static CustomerLocation NewCustomerLocation(int locationid, int partyid)
        {
            return DataPortal.Create<CustomerLocation>(new Criteria(locationid, partyid));
        }

        public static CustomerLocation GetCustomerLocation(int locationid, int partyid)
        {
            return DataPortal.Fetch<CustomerLocation>(new Criteria(locationid, partyid));
        }

        #endregion

        #region Data Access

        [Serializable()]
        private class Criteria
        {
            public int PartyIdFrom;
            public int PartyIdTo;

            public Criteria(int locationid, int partyid)
            {
                PartyIdFrom = locationid;
                PartyIdTo = partyid;
            }
        }

        /// <summary>
        /// RunLocal keeps creation on the client because it only copies the two ids and needs no
        /// database.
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
                    // A timeout of 0 lets the procedure run with no time limit.
                    cm.CommandTimeout = 0;
                    cm.CommandText = "GetCustomerLocation";
                    cm.Parameters.AddWithValue("@Party_ID_From", criteria.PartyIdFrom);
                    cm.Parameters.AddWithValue("@Party_ID_To", criteria.PartyIdTo);
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        // Only the first row is used. When none comes back, every field keeps its
                        // constructor value: ids, price level and terms are 0, and the audit
                        // fields hold the current user and time.
                        if (dr.Read())
                        {
                            _partyIdFrom = dr.GetInt32("Party_ID_From");
                            _partyIdTo = dr.GetInt32("Party_ID_To");
                            _lPriceLevelId = dr.GetInt32("L_Price_Level_ID");
                            _lPaymentTermsTypeId = dr.GetInt32("L_Payment_Terms_Type_ID");
                            _lastModifiedBy = dr.GetString("Last_Modified_By");
                            // Passes the initial value's empty-date setting, so a NULL column
                            // yields an empty SmartDate instead of an exception.
                            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
                        }
                    }
                }
            }
            ValidationRules.CheckRules();
        }

        protected override void DataPortal_Insert()
        {
            // Stamping before AddParameters means the row written carries the saving user and
            // moment, not those from construction or the last fetch.
            _lastModifiedBy = ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandTimeout = 0;
                    cm.CommandText = "AddCustomerLocation";
                    AddParameters(cm);
                    cm.ExecuteNonQuery();
                }
            }
        }

        protected override void DataPortal_Update()
        {
            // Same stamping and parameters as DataPortal_Insert; only the procedure name differs.
            _lastModifiedBy = ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandTimeout = 0;
                    cm.CommandText = "UpdateCustomerLocation";
                    AddParameters(cm);
                    cm.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Insert and update send the same six parameters, so both procedures take identical names.
        /// DBValue turns an empty date into DBNull.
        /// </summary>
        private void AddParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Party_ID_From", _partyIdFrom);
            cm.Parameters.AddWithValue("@Party_ID_To", _partyIdTo);
            cm.Parameters.AddWithValue("@L_Price_Level_ID", _lPriceLevelId);
            cm.Parameters.AddWithValue("@L_Payment_Terms_Type_ID", _lPaymentTermsTypeId);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
        }

        #endregion
    }
}
