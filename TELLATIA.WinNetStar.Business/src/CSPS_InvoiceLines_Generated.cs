/*
 * Keeps a list of invoice lines that is loaded from the database and saved back as one unit. A
 * fetch goes from GetCSPS_InvoiceLines through the data portal to DataPortal_Fetch, which opens a
 * connection and hands it to ExecuteFetch. A save deletes removed lines first and then inserts or
 * updates the remaining lines, all on one connection.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// CSPS_InvoiceLines (editable root list).<br/>
    /// This is a generated <see cref="CSPS_InvoiceLines"/> business object.
    /// </summary>
    /// <remarks>
    /// This class contains <see cref="CSPS_InvoiceLine"/> objects.
    /// </remarks>
    [Serializable]
    public class CSPS_InvoiceLines : BusinessListBase<CSPS_InvoiceLines, CSPS_InvoiceLine>
    {
        #region Business Methods

        /// <summary>
        /// Creates a new item and adds it to the list.
        /// </summary>
        protected override object AddNewCore()
        {
            // Data binding calls this when a bound control adds a row, so new rows are built by
            // the child factory and not by the bound control.
            CSPS_InvoiceLine item = CSPS_InvoiceLine.NewCSPS_InvoiceLine();
            Add(item);
            return item;
        }

        #endregion

        #region Factory Methods

        private CSPS_InvoiceLines()
        {
            // Prevent direct creation
        }

        public static CSPS_InvoiceLines NewCSPS_InvoiceLines()
        {
            // Returns an empty list without going to the database.
            return new CSPS_InvoiceLines();
        }

        public static CSPS_InvoiceLines GetCSPS_InvoiceLines()
        {
            // The data portal picks DataPortal_Fetch by the FilterCriteria argument type, and the
            // criteria carry no values.
            return DataPortal.Fetch<CSPS_InvoiceLines>(new FilterCriteria());
        }

        #endregion

        #region Data Portal

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Stops per-row change notifications to bound controls while rows load. They are
            // turned back on after the connection closes.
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
            using (var cmd = cn.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "GetCSPS_InvoiceLines";
                // SafeDataReader returns default values in place of database nulls for the child
                // loader.
                using (var dr = new SafeDataReader(cmd.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        Add(CSPS_InvoiceLine.GetCSPS_InvoiceLine(dr));
                    }
                }
            }
        }

        /// <summary>
        /// Updates all changes to the CSPS_InvoiceLines.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            RaiseListChangedEvents = false;
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // Removed lines are deleted before anything else, on the same connection and under
                // the transaction scope set by the attribute.
                foreach (var deleted in DeletedList)
                {
                    deleted.DeleteSelf(cn);
                }
                // Clearing the deleted list keeps a later save from deleting these lines again.
                DeletedList.Clear();

                // Each line is passed this list as its parent, and IsNew decides between insert
                // and update.
                foreach (var item in this)
                {
                    if (item.IsNew)
                    {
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

        #endregion

        #region Nested Classes



        /// <summary>
        /// The class holds no data, and its type is what lets the data portal route the fetch.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public FilterCriteria()
			{
			}
		}

        #endregion
    }
}
