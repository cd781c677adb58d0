/*
 * Keeps a list of customer pickup entries, each with an order number, a pickup flag, a list of
 * part strings, and a vendor code and name. New entries reach the list through AddNewCore and the
 * item factory, which marks each as a child. Item setters write fields directly, so changes are
 * not tracked as dirty and nulls are stored as given.
 */
using System;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>CSPS_HeaderDFSCustomerPickups</summary>
    [Serializable()]
    public class CSPS_HeaderDFSCustomerPickups : BusinessListBase<CSPS_HeaderDFSCustomerPickups, CSPS_HeaderDFSCustomerPickup>
    {
        #region Factory Methods
        /// <summary>
        /// Called by AddNew on the list; the item is made a child before it is added.
        /// </summary>
        protected override object AddNewCore()
        {
            CSPS_HeaderDFSCustomerPickup item = CSPS_HeaderDFSCustomerPickup.NewCSPS_HeaderDFSCustomerPickup();
            base.Add(item);
            return item;
        }

        internal static CSPS_HeaderDFSCustomerPickups NewCSPS_HeaderDFSCustomerPickups()
        {
            return new CSPS_HeaderDFSCustomerPickups();
        }
        #endregion
    }

    /// <summary>CSPS_HeaderDFSCustomerPickup</summary>
    [Serializable()]
    public class CSPS_HeaderDFSCustomerPickup : BusinessBase<CSPS_HeaderDFSCustomerPickup>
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

        public bool CustomerPickup
        {
            get { return _customerPickup; }
            set
            {
                _customerPickup = value;
            }
        }
        private bool _customerPickup;

        /// <summary>
        /// Has no setter: the list is created with the item and callers add parts to it in place.
        /// Such edits do not touch the item's dirty state.
        /// </summary>
        public System.Collections.Generic.List<string> DFSParts
        {
            get { return _dFSParts; }
        }
        private System.Collections.Generic.List<string> _dFSParts = new System.Collections.Generic.List<string>();

        public string VendorCode
        {
            get { return _vendorCode; }
            set
            {
                _vendorCode = value;
            }
        }
        private string _vendorCode = string.Empty;

        public string VendorName
        {
            get { return _vendorName; }
            set
            {
                _vendorName = value;
            }
        }
        private string _vendorName = string.Empty;
        #endregion

        #region Factory Methods
        /// <summary>
        /// The item's implicit constructor does not mark it as a child; this factory does so before
        /// returning it.
        /// </summary>
        internal static CSPS_HeaderDFSCustomerPickup NewCSPS_HeaderDFSCustomerPickup()
        {
            CSPS_HeaderDFSCustomerPickup item = new CSPS_HeaderDFSCustomerPickup();
            item.MarkAsChild();
            return item;
        }
        #endregion
    }
}
