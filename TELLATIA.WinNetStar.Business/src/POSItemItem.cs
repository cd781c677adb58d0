/*
 * Reads one detail ID from the current row of a SafeDataReader into a read-only object. The ID
 * also serves as the object's Csla identity value. Instances can only be built through the
 * internal factory.
 */
using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// POSItemItem (read only object): one row of <see cref="POSItemLookup"/>.
    /// </summary>
    [Serializable()]
    public class POSItemItem : ReadOnlyBase<POSItemItem>
    {
        #region Business Methods

        private int _posdocumentdetailId;

        protected override object GetIdValue()
        {
            return _posdocumentdetailId;
        }

        #endregion

        #region Factory Methods

        internal static POSItemItem GetPOSItemItem(SafeDataReader dr)
        {
            return new POSItemItem(dr);
        }

        private POSItemItem(SafeDataReader dr)
        {
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            // Reads only this one column. The caller must have already moved the reader onto a
            // row.
            _posdocumentdetailId = dr.GetInt32("POSDocumentDetail_ID");
        }

        #endregion
    }
}
