/*
 * Loads a list of note statements from one of two stored procedures and saves changes back. A
 * factory method builds a FilterCriteria whose CommandID picks the procedure. The data portal then
 * runs DataPortal_Fetch, which reads parent rows from the first result set. It then hands each row
 * of the second result set to the statement with the matching StatementID. DataPortal_Update
 * deletes removed items first, then inserts or updates the rest on one connection inside a
 * transaction scope.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using System.Text;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class NoteStatements : BusinessListBase<NoteStatements, NoteStatement>
    {
        #region Business Methods
        /// <summary>
        /// Joins each statement's BrokenRules text in list order with no separator between them; an
        /// empty list yields an empty string.
        /// </summary>
        public string BrokenRules
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (NoteStatement li in this)
                    sb.Append(li.BrokenRules);
                return sb.ToString();
            }
        }

        /// <summary>
        /// Gives data binding a new statement that the child factory created and that is already
        /// added to the list, so a grid's new row belongs to the collection.
        /// </summary>
        protected override object AddNewCore()
        {
            NoteStatement item = NoteStatement.NewNoteStatement();
            Add(item);
            return item;
        }

        #endregion

        #region Factory Methods
        private NoteStatements() { /* Require use of factory methods */ }

        public static NoteStatements NewNoteStatements()
        {
            return new NoteStatements();
        }
        /// <summary>
        /// CommandID 0 selects GetNoteStatements; NumberOfDays is not sent on this path, so 0 is
        /// passed.
        /// </summary>
        public static NoteStatements GetNoteStatements(int companyid, DateTime duedatestart, DateTime duedateend, int loanid, string loannumber, string customer)
        {
            return DataPortal.Fetch<NoteStatements>(new FilterCriteria(companyid, 0,0, duedatestart, duedateend, loanid, loannumber, customer));
        }

        public static NoteStatements GetUnbilledNotePayments(int companyid, int numberofdays, DateTime statementdate)
        {
            return DataPortal.Fetch<NoteStatements>(new FilterCriteria(companyid, 1,numberofdays, statementdate, statementdate, 0, "", ""));
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // List-changed events stay off while rows are added, so bound controls are not
            // notified once per row; they are turned back on after the connection closes.
            RaiseListChangedEvents = false;

            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }

            RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (var cm = cn.CreateCommand())
            {
                // A timeout of 0 lets the command wait without limit instead of using the ADO.NET
                // default.
                cm.CommandTimeout = 0;
                cm.CommandType = CommandType.StoredProcedure;
                // Any CommandID other than 0 falls through to the unbilled-payments procedure.
                if (criteria.CommandID == 0)
                {
                    cm.CommandText = "GetNoteStatements";
                    cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                    cm.Parameters.AddWithValue("@DueDateStart", criteria.DueDateStart);
                    cm.Parameters.AddWithValue("@DueDateEnd", criteria.DueDateEnd);
                    cm.Parameters.AddWithValue("@LoanID", criteria.LoanID);
                    cm.Parameters.AddWithValue("@LoanNumber", criteria.LoanNumber);
                    cm.Parameters.AddWithValue("@Customer", criteria.Customer);                    
                }
                else
                {
                    cm.CommandText = "GetUnbilledNotePayments";
                    cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                    cm.Parameters.AddWithValue("@Days", criteria.NumberOfDays);
                    cm.Parameters.AddWithValue("@StatementDate", criteria.DueDateStart);                    
                }
                // SafeDataReader turns null column values into defaults for the typed getters that
                // the children use.
                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {                        
                        Add(NoteStatement.GetNoteStatement(dr));
                    }
                    // Child rows come from the next result set, so all parents must already be in
                    // the list before this call.
                    LoadChildren(dr);
                }
            }
        }

        /// <summary>
        /// Searches the loaded statements one by one and returns null when none has the id. Linking
        /// m child rows to n statements therefore costs up to n times m comparisons.
        /// </summary>
        private NoteStatement FindById(int id)
        {
            foreach (var ns in this)
            {
                if (ns.StatementID == id)
                    return ns;                
            }
            return null;
        }

        private void LoadChildren(SafeDataReader dr)
        {
            // Moves to the second result set, whose rows carry StatementID to tie each child to a
            // parent loaded above.
            dr.NextResult();
            // Load child objects here for each parent object
            while (dr.Read())
            {
                // Each child row's StatementID must match a statement from the first result set,
                // because the lookup result is used with no null check.
                FindById(dr.GetInt32("StatementID")).LoadChild(dr);
            }

        }
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            RaiseListChangedEvents = false;
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();

                // handle deleted objects
                foreach (var child in DeletedList)
                {
                    child.DeleteSelf(cn);
                }
                // now that they are deleted, remove
                // them from memory too.
                DeletedList.Clear();

                foreach (var item in this)
                {
                    if (item.IsNew)
                    {
                        // The list passes itself to each child as its parent for both insert and
                        // update.
                        item.Insert(cn, this);
                    }
                    else
                    {
                        item.Update(cn, this);
                    }
                }
            }
            RaiseListChangedEvents = true;
        }


        #region " Data Access "

        /// <summary>
        /// Serializable so the criteria can pass through the data portal to the fetch method.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public int CompanyID;
            /// <summary>
            /// 0 selects GetNoteStatements; any other value selects GetUnbilledNotePayments.
            /// </summary>
            public int CommandID;
            public int NumberOfDays;
            /// <summary>
            /// In the unbilled mode this holds the statement date.
            /// </summary>
            public DateTime DueDateStart;
            public DateTime DueDateEnd;
            public int LoanID;
            public string LoanNumber;
            public string Customer;

            public FilterCriteria(int companyid, int commandid, int numberofdays, DateTime duedatestart, DateTime duedateend, int loanid, string loannumber, string customer)
            {
                CompanyID = companyid;
                CommandID = commandid;
                NumberOfDays = numberofdays;
                DueDateStart = duedatestart;
                DueDateEnd = duedateend;
                LoanID = loanid;
                LoanNumber = loannumber;
                Customer = customer;
            }
        }

        #endregion
        #endregion
    }
}
