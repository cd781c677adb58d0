using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// SSOrderItems (editable child list of <see cref="SSOrderItem"/>): the lines of an
    /// <see cref="SSOrder"/>, with the price level types and price sources the lines price with.
    /// </summary>
    [Serializable()]
    public class SSOrderItems : BusinessListBase<SSOrderItems, SSOrderItem>
    {
        #region Business Methods

        private PriceLevelTypes _pricetypes;
        private SourcePriceLookup _pricesources;

        public PriceLevelTypes PriceTypes
        {
            get { return _pricetypes; }
        }

        public SourcePriceLookup PriceSources
        {
            get { return _pricesources; }
        }

        #endregion

        #region Factory Methods

        internal static SSOrderItems NewSSOrderItems()
        {
            return new SSOrderItems();
        }

        internal static SSOrderItems GetSSOrderItems(SafeDataReader dr)
        {
            return new SSOrderItems(dr);
        }

        private SSOrderItems()
        {
            MarkAsChild();
        }

        private SSOrderItems(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Reads the price level types, the price sources and then the lines, one result set each.
        /// Lines the procedure suggests but that are not saved yet come without an id and are
        /// marked new, so the next save inserts them.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            RaiseListChangedEvents = false;
            _pricetypes = PriceLevelTypes.GetPriceLevelTypes(dr);
            dr.NextResult();
            _pricesources = SourcePriceLookup.GetSourcePriceLookup(dr);
            dr.NextResult();
            while (dr.Read())
            {
                SSOrderItem item = SSOrderItem.GetSSOrderItem(dr);
                item._pricetypes = _pricetypes;
                item._pricesources = _pricesources;
                if (item.SsorderitemId == 0)
                    item.ManualMarkNew();
                Add(item);
            }
            RaiseListChangedEvents = true;
        }

        internal void Update(SqlTransaction tr, SSOrder parent)
        {
            RaiseListChangedEvents = false;
            foreach (SSOrderItem item in DeletedList)
                item.DeleteSelf(tr);
            DeletedList.Clear();

            foreach (SSOrderItem item in this)
            {
                item.SSOrder_ID = parent.SsorderId;
                if (item.IsNew)
                    item.Insert(tr);
                else
                    item.Update(tr);
            }
            RaiseListChangedEvents = true;
        }

        #endregion
    }
}
