/*
 * Stores an order's taxes as a CSLA editable list of child items, each a customer order number, a
 * name and two decimal figures. Nothing here sums them into an order total.
 */
using System;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>CSPS_OpenOrderTaxes</summary>
    [Serializable()]
    public class CSPS_OpenOrderTaxes : BusinessListBase<CSPS_OpenOrderTaxes, CSPS_OpenOrderTax>
    {
        #region Factory Methods
        /// <summary>
        /// The new tax goes into the list here because AddNew returns it to data binding as the row
        /// just added.
        /// </summary>
        protected override object AddNewCore()
        {
            CSPS_OpenOrderTax item = CSPS_OpenOrderTax.NewCSPS_OpenOrderTax();
            base.Add(item);
            return item;
        }

        internal static CSPS_OpenOrderTaxes NewCSPS_OpenOrderTaxes()
        {
            return new CSPS_OpenOrderTaxes();
        }
        #endregion
    }

    /// <summary>CSPS_OpenOrderTax</summary>
    [Serializable()]
    public class CSPS_OpenOrderTax : BusinessBase<CSPS_OpenOrderTax>
    {
        #region Properties
        public string CustomerOrderNumber
        {
            get { return _customerOrderNumber; }
            set
            {
                _customerOrderNumber = value;
            }
        }
        private string _customerOrderNumber = string.Empty;

        /// <summary>
        /// TaxAmount and TaxOrder both start at 0 and are assigned straight to their fields, so
        /// setting one does not mark the tax dirty or change the other.
        /// </summary>
        public decimal TaxAmount
        {
            get { return _taxAmount; }
            set
            {
                _taxAmount = value;
            }
        }
        private decimal _taxAmount;

        public string TaxName
        {
            get { return _taxName; }
            set
            {
                _taxName = value;
            }
        }
        private string _taxName = string.Empty;

        public decimal TaxOrder
        {
            get { return _taxOrder; }
            set
            {
                _taxOrder = value;
            }
        }
        private decimal _taxOrder;
        #endregion

        #region Factory Methods
        internal static CSPS_OpenOrderTax NewCSPS_OpenOrderTax()
        {
            CSPS_OpenOrderTax item = new CSPS_OpenOrderTax();
            // After MarkAsChild, a direct Save on this tax throws, so it is saved only through its
            // parent.
            item.MarkAsChild();
            return item;
        }
        #endregion
    }
}
