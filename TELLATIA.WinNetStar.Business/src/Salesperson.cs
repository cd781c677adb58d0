/*
 * Loads a read-only list of active salespeople for a company and location, optionally filtered by
 * a sales rep type, through one stored procedure. Salespersons.DataPortal_Fetch unlocks the list
 * and lets ExecuteFetch add one Salesperson per reader row, then locks it again. Lookup-only
 * entries can be added later in the same unlock-add-lock way. Each Salesperson copies its columns
 * once and exposes them through getters only, with DisplayName built from the first and last
 * names.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;

using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class Salespersons : ReadOnlyListBase<Salespersons, Salesperson>
    {
        #region Business Methods

        /// <summary>
        /// Compares upper-cased strings and returns the first match, or null when none matches;
        /// "jdoe" finds an entry whose AutoSalesman is "JDOE". Lookup-only entries keep
        /// AutoSalesman empty, so only an empty login can match them.
        /// </summary>
        public Salesperson FindByLogin(string slogin)
        {
            foreach (Salesperson obj in this)
                if (obj.AutoSalesman.ToUpper() == slogin.ToUpper())
                    return obj;

            return null;
        }

        /// <summary>
        /// The list is read-only outside a fetch, so Add works only while IsReadOnly is switched
        /// off around it.
        /// </summary>
        public void Add_ForLookupOnly(int id, string lastname, string firstname, string jobtitle)
        {
            this.IsReadOnly = false;
            this.Add(Salesperson.GetSalesperson_ForLookupOnly(id, lastname, firstname, jobtitle));
            this.IsReadOnly = true;
        }
        #endregion

        #region Factory Methods

        /// <summary>
        /// Passed through the data portal, so it must be serializable.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public int CompanyID;
            public int LocationID;
            public string SalesRepType;

            public FilterCriteria(int CompanyID, int LocationID, string SalesRepType)
            {
                this.CompanyID = CompanyID;
                this.LocationID = LocationID;
                this.SalesRepType = SalesRepType;
            }
        }

        private Salespersons()
        { /* require use of factory methods */ }

        /// <summary>
        /// Sends an empty sales rep type to the procedure.
        /// </summary>
        public static Salespersons GetSalespersons(int CompanyID, int LocationID)
        {
            return DataPortal.Fetch<Salespersons>(new FilterCriteria(CompanyID, LocationID, string.Empty));
        }

        public static Salespersons GetSalespersons(int CompanyID, int LocationID, string SalesRepType)
        {
            return DataPortal.Fetch<Salespersons>(new FilterCriteria(CompanyID, LocationID, SalesRepType));
        }


        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Per-item change events are suppressed while rows are added. Both flags are set back
            // after the connection closes.
            this.RaiseListChangedEvents = false;
            this.IsReadOnly = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            this.IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "GetSalesperson_Active";
                cm.Parameters.AddWithValue("@companyid", criteria.CompanyID);
                cm.Parameters.AddWithValue("@locationid", criteria.LocationID);
                // The type is always sent as a string, even when it is empty.
                cm.Parameters.AddWithValue("@salesreptype", criteria.SalesRepType);
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    // Adds one Salesperson per row, in the order the procedure returns them; an
                    // empty result leaves the list empty.
                    while (dr.Read())
                        this.Add(Salesperson.GetSalesperson(dr));
                }
            }
        }
        #endregion
    }

    [Serializable()]
    public class Salesperson : ReadOnlyBase<Salesperson>
    {
        #region Business Properties

        private int _partyid = 0;
        /// <summary>
        /// Marks PartyID as the key and an identity column for data-binding designers.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int PartyID
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return _partyid; }
        }

        private string _lastname = string.Empty;
        public string LastName
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return _lastname; }
        }

        private string _firstname = string.Empty;
        public string FirstName
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return _firstname; }
        }

        /// <summary>
        /// Each part is trimmed, then the joined result, so a missing first name leaves just the
        /// last name; "" and " Lee " give "Lee".
        /// </summary>
        public string DisplayName
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return (_firstname.Trim() + " " + _lastname.Trim()).Trim(); }
        }

        private string _jobtitle = string.Empty;
        public string JobTitle
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return _jobtitle; }
        }

        /// <summary>
        /// The invoice and CRM flags default to true, and lookup-only entries keep that value
        /// because nothing else sets them.
        /// </summary>
        private bool _salesrepinvoice = true;
        public bool SalesRepInvoice
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return _salesrepinvoice; }
        }

        private bool _salesrepwginvoice = true;
        public bool SalesRepWGInvoice
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return _salesrepwginvoice; }
        }

        private bool _salesrepserviceinvoice = true;
        public bool SalesRepServiceInvoice
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return _salesrepserviceinvoice; }
        }

        private bool _salesreprentalinvoice = true;
        public bool SalesRepRentalInvoice
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return _salesreprentalinvoice; }
        }

        private bool _salesrepleaseinvoice = true;
        public bool SalesRepLeaseInvoice
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return _salesrepleaseinvoice; }
        }

        private string _autosalesman = string.Empty;
        public string AutoSalesman
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return _autosalesman; }
        }

        private bool _salesrepcrm = true;
        public bool SalesRepCRM
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return _salesrepcrm; }
        }

        /// <summary>
        /// The party id is the object's identity for CSLA equality.
        /// </summary>
        protected override object GetIdValue()
        {
            return _partyid;
        }
        #endregion

        /// <summary>
        /// Builds an entry from four values without a reader; every other field keeps its default.
        /// </summary>
        internal static Salesperson GetSalesperson_ForLookupOnly(int id, string lastname, string firstname, string jobtitle)
        {
            return new Salesperson(id, lastname, firstname, jobtitle);
        }

        private Salesperson(int id, string lastname, string firstname, string jobtitle)
        {
            _partyid = id;
            _lastname = lastname;
            _firstname = firstname;
            _jobtitle = jobtitle;
        }

        internal static Salesperson GetSalesperson(SafeDataReader dr)
        {
            return new Salesperson(dr);
        }
        /// <summary>
        /// Reader-based construction copies the current row only; the caller moves the reader
        /// forward.
        /// </summary>
        private Salesperson(SafeDataReader dr)
        {
            Fetch(dr);
        }

        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            FetchChildren(dr);
        }

        /// <summary>
        /// Every column named here must be present in the procedure's result, and null columns read
        /// as 0, empty or false.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            _partyid = dr.GetInt32("PartyID");
            _lastname = dr.GetString("LastName");
            _firstname = dr.GetString("FirstName");
            _jobtitle = dr.GetString("JobTitle");
            _salesrepinvoice = dr.GetBoolean("SalesRepInvoice");
            _salesrepwginvoice = dr.GetBoolean("SalesRepWGInvoice");
            _salesrepserviceinvoice = dr.GetBoolean("SalesRepServiceInvoice");
            _salesreprentalinvoice = dr.GetBoolean("SalesRepRentalInvoice");
            _salesrepleaseinvoice = dr.GetBoolean("SalesRepLeaseInvoice");
            _autosalesman = dr.GetString("AutoSalesman");
            _salesrepcrm = dr.GetBoolean("SalesRepCRM");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }
    }
}
