/*
 * Represents one read-only pairing of a state abbreviation with a supplier id, built from the
 * current row of a reader that the list has already positioned. It has no data portal methods of
 * its own and exists only inside ThirdPartySalesTaxStateItems.
 */
using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// The sales tax agency (supplier) of one state, used when tax comes from a third-party rate
    /// table (read-only item of ThirdPartySalesTaxStateItems).
    /// </summary>
    [Serializable()]
    public class ThirdPartySalesTaxStateItem : ReadOnlyBase<ThirdPartySalesTaxStateItem>
    {
        #region Business Methods

        private string _state = string.Empty;
        private int _supplierID;

        public string State
        {
            get
            {
                CanReadProperty("State", true);
                return _state;
            }
        }

        public int SupplierID
        {
            get
            {
                CanReadProperty("SupplierID", true);
                return _supplierID;
            }
        }

        /// <summary>
        /// Identity is the state abbreviation, so two items with the same state compare as the same
        /// object.
        /// </summary>
        protected override object GetIdValue()
        {
            return _state;
        }

        #endregion

        #region Factory Methods

        internal static ThirdPartySalesTaxStateItem GetThirdPartySalesTaxStateItem(SafeDataReader dr)
        {
            return new ThirdPartySalesTaxStateItem(dr);
        }

        private ThirdPartySalesTaxStateItem(SafeDataReader dr)
        {
            Fetch(dr);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Reads only the current row; the caller must already have called Read on the reader.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            _state = dr.GetString("State");
            _supplierID = dr.GetInt32("SupplierID");
        }

        #endregion
    }
}
