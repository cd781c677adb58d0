/*
 * Holds the detail rows of one mapping as a CSLA child list, so it is saved only through its
 * parent. Fetch reads from the caller's current reader position to the end of that result set and
 * adds one COAMappingDetail per row. Update runs the deletes before the inserts and updates, all
 * inside the parent's transaction, which this list neither commits nor rolls back.
 */
using System;
using System.Data.SqlClient;
using System.Text;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// The account rows of a COAMapping (editable child list), loaded from the second result set of
    /// the mapping's fetch and saved through it.
    /// </summary>
    [Serializable()]
    public class COAMappingDetails : BusinessListBase<COAMappingDetails, COAMappingDetail>
    {
        #region Business Methods

        protected override object AddNewCore()
        {
            COAMappingDetail obj = COAMappingDetail.NewCOAMappingDetail();
            Add(obj);
            return obj;
        }

        #endregion

        #region Factory Methods

        internal static COAMappingDetails NewCOAMappingDetails()
        {
            return new COAMappingDetails();
        }

        internal static COAMappingDetails GetCOAMappingDetails(SafeDataReader dr)
        {
            return new COAMappingDetails(dr);
        }

        private COAMappingDetails()
        {
            MarkAsChild();
        }

        private COAMappingDetails(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            // Events are off while rows are added so that bound controls are not notified once per
            // row.
            RaiseListChangedEvents = false;
            while (dr.Read())
                Add(COAMappingDetail.GetCOAMappingDetail(dr));
            RaiseListChangedEvents = true;
        }

        internal void Update(SqlTransaction tr, COAMapping parent)
        {
            RaiseListChangedEvents = false;
            foreach (COAMappingDetail obj in DeletedList)
                obj.DeleteSelf(tr);
            // Cleared so that deleted rows are not sent again on the next save.
            DeletedList.Clear();

            foreach (COAMappingDetail obj in this)
            {
                if (obj.IsNew)
                    obj.Insert(tr, parent);
                else
                    obj.Update(tr, parent);
            }
            RaiseListChangedEvents = true;
        }

        #endregion
    }
}
