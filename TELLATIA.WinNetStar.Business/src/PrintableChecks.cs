/*
 * Holds an editable list of PrintableCheck items that is loaded through the CSLA data portal from
 * a stored procedure, either all checks for a company or a single check by document ID. The fetch
 * turns each row of the first result set into a list item. It then reads a second result set of
 * child rows and hands each one to the item whose DocumentID matches. Saving deletes removed items
 * first, then inserts or updates the remaining items, all on one connection.
 */
using System;
using System.Security.Principal;


using Csla;
using System.Security;
using System.Security.Permissions;
using System.Data.SqlClient;
using Csla.Data;
using System.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class PrintableChecks : BusinessListBase<PrintableChecks, PrintableCheck>
    {


        #region Authorization Rules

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

        [Serializable]
        private class FilterCriteria
        {

            /// <summary>
            /// Holds a company ID or a document ID, depending on COMMAND.
            /// </summary>
            public int ID;
            /// <summary>
            /// ExecuteFetch treats 0 as the company query; any other value selects the
            /// single-document query.
            /// </summary>
            public int COMMAND;

            public FilterCriteria(int id, int command)
            {
                ID = id;
                COMMAND = command;
            }
        }
        #endregion


        #region Factory Methods

        private PrintableChecks()
        { /* require use of factory methods */ }


        public static PrintableChecks NewPrintableChecks()
        {
            if (!CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a PrintableChecks");
           return new PrintableChecks();
        }

        public static PrintableChecks GetPrintableChecks(int CompanyID)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a PrintableChecks");

            // COMMAND 0 makes ExecuteFetch pass ID as @CompanyID to GetPrintableChecks.
            return DataPortal.Fetch<PrintableChecks>(new FilterCriteria(CompanyID, 0));
        }

        public static PrintableChecks GetPrintableCheck(int DocumentID)
        {
            // COMMAND 1 makes ExecuteFetch pass DocumentID as @DocumentID to GetPrintableCheck.
            return DataPortal.Fetch<PrintableChecks>(new FilterCriteria(DocumentID, 1));
        }
        public void ResetCheckNumbers()
        {
            foreach (PrintableCheck pCheck in this)
            {
                // Only changes the in-memory items; nothing reaches the database until the list is
                // saved through DataPortal_Update.
                pCheck.PaymentReference = "To Be Printed";
               
            }
        }
        
        
        
        
        
        
        
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                // In ADO.NET a timeout of 0 means the command waits with no time limit.
                cm.CommandTimeout = 0;
                if (criteria.COMMAND == 0)
                {
                    cm.CommandText = "GetPrintableChecks";
                    cm.Parameters.AddWithValue("@CompanyID", criteria.ID);
                }
                else
                {
                    cm.CommandText = "GetPrintableCheck";
                    cm.Parameters.AddWithValue("@DocumentID", criteria.ID);
                }
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Each row of the first result set becomes one list item.
                        this.Add(PrintableCheck.GetPrintableCheck(dr));
                    }
                    // The children can only be attached after every parent row has been added,
                    // because LoadChildren looks each parent up in this list.
                    LoadChildren(dr);
                }
            }
        }
        private PrintableCheck FindById(int id)
        {
            foreach (PrintableCheck pCheck in this)
            {
                if (pCheck.DocumentID == id)
                    return pCheck;
            }

            // A linear search that returns null when no item has the given DocumentID.
            return null;
        }
        private void LoadChildren(SafeDataReader dr)
        {
            // Moves to the second result set, which holds the child rows.
            dr.NextResult();
            while (dr.Read())
            {

                // Each child row is routed to its parent by the row's DocumentID column.
                PrintableCheck parent = FindById(dr.GetInt32("DocumentID"));
                parent.LoadChild(dr);
            }
        }
        protected override void DataPortal_Update()
        {
            this.RaiseListChangedEvents = false;
            // loop through each deleted child object and call its DeleteSelf() method
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // Deletions run first, and all writes share the same open connection cn.
                foreach (PrintableCheck ic in this.DeletedList)
                    ic.DeleteSelf(cn);

                // then clear the list of deleted objects because they are truly gone now.
                this.DeletedList.Clear();

                // loop through each non-deleted child object and call its Insert() or Update() method
                foreach (PrintableCheck ic in this)
                {
                        // IsNew chooses between Insert and Update, so every item that is not new
                        // goes through Update.
                        if (ic.IsNew)
                            ic.Insert(cn);
                        else
                            ic.Update(cn);
                }
            }
            this.RaiseListChangedEvents = true;
        }

        #endregion
    }
}
