using System;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
    /// <remarks>
    /// A price book as the parent of its <see cref="PriceBookAssociation"/> rows: the associations
    /// take its id when they are saved.
    /// </remarks>
    [Serializable]
    public class PriceBook : BusinessBase<PriceBook>
    {
        #region Properties

        private int _pricebookId = 0;
        [System.ComponentModel.DataObjectField(true, true)]
        public int PricebookId
        {
            get
            {
                CanReadProperty("PricebookId", true);
                return _pricebookId;
            }
        }

        #endregion

        #region Business Methods

        protected override object GetIdValue()
        {
            return _pricebookId;
        }

        #endregion
    }
}
