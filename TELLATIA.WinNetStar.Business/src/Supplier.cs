using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Read-only supplier party, a child of <see cref="SupplierList"/>. The supplier id is the
    /// supplier's party id.
    /// </summary>
    [Serializable()]
    public class Supplier : ReadOnlyBase<Supplier>
    {
        #region Business Properties and Methods

        private int _partyId = 0;
        [System.ComponentModel.DataObjectField(true, false)]
        public int PartyId
        { get { return _partyId; } }

        public int SupplierID
        { get { return _partyId; } }

        protected override object GetIdValue()
        {
            return _partyId;
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// The "all" entry of a supplier list: party id 0.
        /// </summary>
        internal static Supplier GetAllSupplierParty()
        {
            return new Supplier();
        }

        internal static Supplier GetSupplierParty(SafeDataReader dr)
        {
            return new Supplier(dr);
        }

        private Supplier() { }

        #endregion

        #region Data Access

        private Supplier(SafeDataReader dr)
        {
            _partyId = dr.GetInt32("Party_ID");
        }

        #endregion
    }
}
