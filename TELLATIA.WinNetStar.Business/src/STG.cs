/*
 * Builds one sales tax group from a reader already positioned on its row, taking the id, name and
 * combined rate, and exposes these values read-only. STGItems starts as an empty list that Fetch
 * does not fill; because its getter returns the list itself, items added through it change the
 * group's own list.
 */
using System;
using System.Collections.Generic;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// One sales tax group as the tax engine uses it (read-only item of colSTG): its combined rate and
    /// its tax items.
    /// </summary>
    [Serializable()]
    public class STG : ReadOnlyBase<STG>
    {
        #region Business Methods

        private int _id;
        private string _name = string.Empty;
        private decimal _rate;

        [System.ComponentModel.DataObjectField(true, false)]
        public int Id
        {
            get
            {
                // CanReadProperty with true throws when the current user may not read the
                // property, so every getter here fails rather than returning a value.
                CanReadProperty("Id", true);
                return _id;
            }
        }

        public string Name
        {
            get
            {
                CanReadProperty("Name", true);
                return _name;
            }
        }

        public decimal Rate
        {
            get
            {
                CanReadProperty("Rate", true);
                return _rate;
            }
        }

        private List<STGITEM> _stgItems = new List<STGITEM>();
        /// <summary>
        /// The tax items of the group.
        /// </summary>
        public List<STGITEM> STGItems
        {
            get
            {
                CanReadProperty("STGItems", true);
                return _stgItems;
            }
        }

        /// <summary>
        /// Identity, and so equality, rests on Sales_Tax_Group_ID alone.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion

        #region Factory Methods

        internal static STG GetSTG(SafeDataReader dr)
        {
            return new STG(dr);
        }

        private STG(SafeDataReader dr)
        {
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            _id = dr.GetInt32("Sales_Tax_Group_ID");
            _name = dr.GetString("Name");
            _rate = dr.GetDecimal("Rate");
        }

        #endregion
    }
}
