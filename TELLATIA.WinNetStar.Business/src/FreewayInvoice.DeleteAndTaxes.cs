/*
 * Saves and deletes a FreewayInvoice, and holds its tax lines. Saving the children passes the
 * caller's open connection and the invoice itself to the item list. A delete, whether direct or
 * through self-deletion, wraps the invoice's transaction ID in a Criteria, opens a connection and
 * runs the DeleteFreewayInvoice stored procedure. FreewayTaxes is a list of type and amount pairs
 * that acts as its own enumerator, so all loops over one instance share a single cursor.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    public partial class FreewayInvoice : BusinessBase<FreewayInvoice>
    {
        #region Business Methods

        #region UpdateChildren

        /// <summary>
        /// Loops through each child object and either updates,
        /// inserts or deletes them from the database.
        /// </summary>
        /// <param name="cn">The connection to use.</param>
        private void UpdateChildren(SqlConnection cn)
        {
            // The invoice passes itself as parent so the list can hand it, with the same open
            // connection, to each item's Insert or Update.
            _invoiceItems.Update(cn, this);
        }
        #endregion

        #region Delete

        /// <summary>
        /// Self deletion.
        /// </summary>
        protected override void DataPortal_DeleteSelf()
        {
            // Only the transaction ID is needed to delete, so the other Criteria fields keep their
            // default values.
            DataPortal_Delete(new Criteria(_transactionID));
        }
        #endregion

        #endregion

        #region Data Access

        #region Delete

        private void DataPortal_Delete(Criteria criteria)
        {
            // The connection is opened here and disposed when the using block ends, so
            // ExecuteDelete relies on getting an already open connection.
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteDelete(cn, criteria);
            }
        }

        private void ExecuteDelete(SqlConnection cn, Criteria criteria)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteFreewayInvoice";
                cm.Parameters.AddWithValue("@transactionID", criteria.TransactionID);
                cm.ExecuteNonQuery();
            }
        }
        #endregion

        [Serializable()]
        private class Criteria
        {
            public Guid TransactionID;
            public int DocumentID;
            public int CustomerID;
            /// <summary>
            /// Each constructor fills only its own fields. DocumentType starts empty rather than
            /// null when the Guid constructor is used.
            /// </summary>
            public string DocumentType = string.Empty;

            public Criteria(Guid transactionID)
            {
                TransactionID = transactionID;
            }

            public Criteria(int documentID, string documentType, int customerID)
            {
                DocumentID = documentID;
                DocumentType = documentType;
                CustomerID = customerID;
            }
        }

        #endregion
    }

    #region Tax

    [Serializable]
    public class FreewayTaxes : System.Collections.CollectionBase, System.Collections.IEnumerable, System.Collections.IEnumerator
    {
        /// <summary>
        /// Cursor shared by every enumeration of this instance. The value -1 means "before the
        /// first element", so reading Current throws until MoveNext has been called.
        /// </summary>
        int index = -1;
        public FreewayTaxes() { index = -1; }
        public void Add(FreewayTax tax) { List.Add(tax); }
        public void Remove(FreewayTax tax) { List.Remove(tax); }
        /// <summary>
        /// Returns the first tax whose Type matches sTaxType by case-sensitive ordinal comparison,
        /// or null if none matches. Its foreach resets the shared cursor, so calling it moves any
        /// loop already running on this collection back to the start.
        /// </summary>
        public FreewayTax Find(string sTaxType)
        {
            foreach (FreewayTax tax in this) if (tax.Type == sTaxType) { return (tax); }
            return null;
        }
        public FreewayTax this[int index] { get { return (FreewayTax)List[index]; } set { List[index] = value; } }
        #region IEnumerator Members
        /// <summary>
        /// Resets and returns the collection itself rather than a separate enumerator, so starting
        /// a new foreach restarts every loop in progress on this instance.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { Reset(); return this; }
        public object Current { get { return List[index]; } }
        /// <summary>
        /// With two taxes, successive calls move index from -1 to 0, 1 and 2 and return true, true,
        /// then false.
        /// </summary>
        public bool MoveNext() { index++; return (index < List.Count); }
        public void Reset() { index = -1; }
        #endregion
    }

    [Serializable]
    public class FreewayTax
    {
        private string sType;
        private decimal dAmount;

        public string Type { get { return sType; } set { sType = value; } }
        public decimal Amount { get { return dAmount; } set { dAmount = value; } }
        public FreewayTax() { }
        public FreewayTax(string sType, decimal dAmount) { this.Type = sType; this.Amount = dAmount; }
    }

    #endregion
}
