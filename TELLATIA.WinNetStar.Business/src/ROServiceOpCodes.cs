/*
 * Read-only list of ROServiceOpCode items for one document, filled through the CSLA DataPortal
 * from the GetROServiceOpCodes procedure. The factory checks CanGetObject before fetching. The
 * list is opened for adding only while rows are read, then locked read-only again.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using System.Security;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class ROServiceOpCodes : ReadOnlyListBase<ROServiceOpCodes, ROServiceOpCode>
    {
        /// <summary>
        /// Returns true unconditionally, so the SecurityException in the factory is never thrown
        /// with this code.
        /// </summary>
        public static bool CanGetObject()
        {
            return true;
        }

        #region Factory Methods

        private ROServiceOpCodes()
        { /* require use of factory method */ }

        public static ROServiceOpCodes GetROServiceOpCodes(int documentid)
        {
            if (!CanGetObject())
                throw new SecurityException("User not authorized to view a ROServiceOpCodes");

            return DataPortal.Fetch<ROServiceOpCodes>(new FilterCriteria(documentid));
        }

        #endregion

        #region Data Access

        [Serializable]
        private class FilterCriteria
        {
            public int DocumentId;

            public FilterCriteria(int documentid)
            { DocumentId = documentid; }
        }

        /// <summary>
        /// Raising events and the read-only flag are both restored only after the connection
        /// closes, so bound controls see one final change rather than one per row.
        /// </summary>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            RaiseListChangedEvents = false;
            IsReadOnly = false;
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "GetROServiceOpCodes";
                // A timeout of 0 lets the procedure run with no time limit.
                cm.CommandTimeout = 0;
                // The parameter name is @DocumentID, without the underscore used by other
                // procedures here.
                cm.Parameters.AddWithValue("@DocumentID", criteria.DocumentId);
                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        Add(ROServiceOpCode.GetROServiceOpCode(dr));
                    }
                }
            }
        }

        #endregion
    }
}
