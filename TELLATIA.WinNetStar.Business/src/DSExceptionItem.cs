/*
 * Holds one read-only row returned by the GetDSExceptionLookup stored procedure: an item number,
 * description, quantity, and purchase-order number and location, keyed by a Guid.
 * DSExceptionLookup creates each instance through GetDSExceptionItem while its data reader sits on
 * a row. The private constructor copies that row's columns into the fields, and nothing in the
 * class writes back to the database.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Security;
using System.Security;
using System.ComponentModel;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class DSExceptionItem : ReadOnlyBase<DSExceptionItem>
    {
        #region Authorization Rules
        /// <summary>
        /// No property roles are registered here. The getters still call CanReadProperty with true,
        /// which makes CSLA throw a SecurityException instead of returning false when a read is
        /// denied.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }
        #endregion

        #region Business Methods
        /// <summary>
        /// Starts as a fresh Guid, so an object that was never fetched still has a distinct
        /// identity. FetchObject replaces it with the row's ID, and SafeDataReader yields
        /// Guid.Empty when that column is null.
        /// </summary>
        private Guid _id = Guid.NewGuid();
        /// <summary>
        /// Marks Id as the primary key but not an identity column, for data-binding designers.
        /// </summary>
        [DataObjectField(true, false)]
        public Guid Id
        {
            get { CanReadProperty("Id", true); return _id; }
        }

        private string _itemNumber = string.Empty;
        public string ItemNumber
        {
            get { CanReadProperty("ItemNumber", true); return _itemNumber; }
        }

        private string _description = string.Empty;
        public string Description
        {
            get { CanReadProperty("Description", true); return _description; }
        }

        private decimal _quantity = 0;
        public decimal Quantity
        {
            get { CanReadProperty("Quantity", true); return _quantity; }
        }

        private int _pONumber = 0;
        public int PONumber
        {
            get { CanReadProperty("PONumber", true); return _pONumber; }
        }

        private string _pOLocation = string.Empty;
        public string POLocation
        {
            get { CanReadProperty("POLocation", true); return _pOLocation; }
        }

        /// <summary>
        /// CSLA uses this value for Equals and GetHashCode, so two items with the same ID compare
        /// equal.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion

        #region Factory Methods

        internal static DSExceptionItem GetDSExceptionItem(SafeDataReader dr)
        {
            return new DSExceptionItem(dr);
        }

        private DSExceptionItem(SafeDataReader dr)
        {
            Fetch(dr);
        }

        #endregion

        #region Data Access
        /// <summary>
        /// Scalar columns are read first; FetchChildren has no child objects to load.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            // Column names must match the stored procedure's result set. SafeDataReader turns null
            // columns into empty strings or zeros rather than throwing.
            _id = dr.GetGuid("ID");
            _itemNumber = dr.GetString("ItemNumber");
            _description = dr.GetString("Description");
            _quantity = dr.GetDecimal("Quantity");
            _pONumber = dr.GetInt32("PONumber");
            _pOLocation = dr.GetString("POLocation");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }
        #endregion
    }
}
