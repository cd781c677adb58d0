/*
 * Loads document headers from the GetDocumentsbyDoc stored procedure into a read-only CSLA list.
 * GetDocumentsbyDoc sends a Criteria holding the id to the data portal, which calls
 * DataPortal_Fetch. That method opens a connection, turns each row into a Document, and then locks
 * the list again. List-change events are off during the load, so bound views see only the finished
 * list.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Read-only list of document headers, as read by GetDocumentsbyDoc.
    /// </summary>
    [Serializable()]
    public class Documents : ReadOnlyListBase<Documents, Document>
    {
        #region Factory Methods

        private Documents()
        { /* require use of factory methods */ }

        /// <summary>
        /// The header of the document with that id; the list is empty when there is none.
        /// </summary>
        public static Documents GetDocumentsbyDoc(int documentid)
        {
            return DataPortal.Fetch<Documents>(new Criteria(documentid));
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Its type selects the DataPortal_Fetch overload, and its field carries the id to the
        /// procedure.
        /// </summary>
        [Serializable()]
        private class Criteria
        {
            public int DocumentID;

            public Criteria(int documentid)
            {
                DocumentID = documentid;
            }
        }

        private void DataPortal_Fetch(Criteria criteria)
        {
            this.RaiseListChangedEvents = false;
            // A read-only list rejects Add, so the flag is lifted for the load and set back once
            // the reader is drained.
            IsReadOnly = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    // A timeout of 0 lets the procedure run with no time limit.
                    cm.CommandTimeout = 0;
                    cm.CommandText = "GetDocumentsbyDoc";
                    cm.Parameters.AddWithValue("@DocumentID", criteria.DocumentID);
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        while (dr.Read())
                        {
                            this.Add(Document.GetDocument(dr));
                        }
                    }
                }
            }
            IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        #endregion
    }
}
