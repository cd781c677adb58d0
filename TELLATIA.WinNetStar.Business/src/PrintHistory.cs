/*
 * Holds the print history lines recorded for one document and saves edits to them. A fetch runs
 * GetPrintHistory for the document ID and adds one PrintHistoryLine per row. A save deletes
 * removed lines, then inserts new lines and updates existing ones on one connection.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class PrintHistory : BusinessListBase<PrintHistory, PrintHistoryLine>
    {

        /// <summary>
        /// Creates the row through the child factory so it is a child object, then adds it to the
        /// list before returning it to the binding caller.
        /// </summary>
        protected override object AddNewCore()
        {
            PrintHistoryLine item = PrintHistoryLine.NewPrintHistoryLine();
            Add(item);
            return item;
        }


        #region Constructor


        private PrintHistory() { }

        #endregion

        #region Factory Methods

        /// <summary>
        /// No database call is made here; the list starts empty.
        /// </summary>
        public static PrintHistory NewPrintHistory()
        {
            return new PrintHistory();
        }

        public static PrintHistory GetPrintHistory(int DocumentID)
        {
            return DataPortal.Fetch<PrintHistory>(new FilterCriteria(DocumentID));
        }


        #endregion


        #region Data Access Portal

        [Serializable()]
        private class FilterCriteria
        {
            public int DocumentID;
            public FilterCriteria(int DocID)
            {
                DocumentID = DocID;
            }
        }

        /// <summary>
        /// Events are suppressed while rows load, so bound controls refresh once when the events
        /// are re-enabled.
        /// </summary>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "GetPrintHistory";
                cm.CommandTimeout = 0;
                cm.Parameters.AddWithValue("@Document_ID", criteria.DocumentID);
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        this.Add(PrintHistoryLine.GetPrintHistoryLine(dr));
                    }
                }
            }
        }

        /// <summary>
        /// Deletes run first, and the deleted list is then cleared so a second save does not repeat
        /// them. Each line's Insert, Update and DeleteSelf returns early when there is nothing to
        /// write.
        /// </summary>
        protected override void DataPortal_Update()
        {
            RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                foreach (PrintHistoryLine item in DeletedList)
                {
                    item.DeleteSelf(cn);
                }
                DeletedList.Clear();
                foreach (PrintHistoryLine item in this)
                {
                    if (item.IsNew)
                    {
                        item.Insert(cn);
                    }
                    else
                    {
                        item.Update(cn);
                    }
                }
            }
            RaiseListChangedEvents = true;
        }

        #endregion

    }

}
