/*
 * Loads a read-only list of note-receivable receipts for a company through the CSLA data portal.
 * GetNoteReceiptItems packs its six arguments into FilterCriteria and hands them to
 * DataPortal.Fetch, which runs DataPortal_Fetch. That method opens a connection, and ExecuteFetch
 * calls a stored procedure and adds one NoteReceiptItem per result row.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// NoteReceiptItems 
	/// </summary>
	[Serializable()] 
   	public class NoteReceiptItems : ReadOnlyListBase<NoteReceiptItems, NoteReceiptItem>
	{

        #region Factory Methods

        /// <summary>
        /// Private so lists come only from GetNoteReceiptItems.
        /// </summary>
        private NoteReceiptItems(){}

        public static NoteReceiptItems GetNoteReceiptItems(int companyid, DateTime start, DateTime end, int loanid, string loannumber, int documentnumber)
        {
            return DataPortal.Fetch<NoteReceiptItems>(new FilterCriteria(companyid, start, end, loanid, loannumber, documentnumber));
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Serializable so the data portal can carry it to wherever DataPortal_Fetch runs.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public int CompanyID;
            public DateTime Start;
            public DateTime End;
            public int LoanID;
            public string LoanNumber;
            public int DocumentNumber;

            public FilterCriteria(int companyid, DateTime start, DateTime end, int loanid, string loannumber, int documentnumber)
            {
                CompanyID = companyid;
                Start = start;
                End = end;
                LoanID = loanid;
                LoanNumber = loannumber;
                DocumentNumber = documentnumber;
            }
        }
        
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // The list is unlocked only while rows are added, since Add fails on a read-only list.
            // Change events stay off so bound controls are not told of each row, and both settings
            // are restored after the connection closes.
            RaiseListChangedEvents = false;
            IsReadOnly = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                // A timeout of 0 lets the stored procedure run with no time limit.
                cm.CommandTimeout = 0;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "GetNoteReceivableReceiptsByCompanyID";

                // All six criteria are always sent, whatever values the caller chose.
                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                cm.Parameters.AddWithValue("@Start", criteria.Start);
                cm.Parameters.AddWithValue("@End", criteria.End);
                cm.Parameters.AddWithValue("@LoanID", criteria.LoanID);
                cm.Parameters.AddWithValue("@LoanNumber", criteria.LoanNumber);
                cm.Parameters.AddWithValue("@DocumentNumber", criteria.DocumentNumber);

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        Add(NoteReceiptItem.GetNoteReceiptItem(dr));
                    }
                }
            }
        }
        #endregion
	}
}
