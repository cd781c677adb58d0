/*
 * Carries one pick-list line, adding to what StarItem holds a line number, a return message and
 * the retail, national fleet, major fleet, fleet, wholesale and OEM discount figures of a STAR
 * reply; every property declared here is a plain field accessor with no computation.
 */
using System;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// One pick-list line with the prices the STAR reply gives for it; gSurrogateKey identifies the row across replies.
    /// </summary>
    public class STARPricedItem : StarItem
    {
        #region Data Members
        /// <summary>
        /// Each new instance draws a fresh Guid here, so rows get different keys by default; the
        /// public setter lets a caller put back a key taken from an earlier reply so the row keeps
        /// its identity across replies.
        /// </summary>
        Guid _gSurrogateKey = Guid.NewGuid();
        int _lineNumber;
        string _returnMessage;
        /// <summary>
        /// The price figures are stored exactly as set; none is derived from another or from
        /// OemDiscount.
        /// </summary>
        decimal _retailPrice;
        decimal _nationalFleetPrice;
        decimal _majorFleetPrice;
        decimal _fleetPrice;
        decimal _wholesalePrice;
        decimal _oemDiscount;
        #endregion
        #region Properties
        public Guid gSurrogateKey
        {
            get { return _gSurrogateKey; }
            set { _gSurrogateKey = value; }
        }
        public int LineNumber
        {
            get { return _lineNumber; }
            set { _lineNumber = value; }
        }
        public string ReturnMessage
        {
            get { return _returnMessage; }
            set { _returnMessage = value; }
        }
        public decimal RetailPrice
        {
            get { return _retailPrice; }
            set { _retailPrice = value; }
        }
        public decimal NationalFleetPrice
        {
            get { return _nationalFleetPrice; }
            set { _nationalFleetPrice = value; }
        }
        public decimal MajorFleetPrice
        {
            get { return _majorFleetPrice; }
            set { _majorFleetPrice = value; }
        }
        public decimal FleetPrice
        {
            get { return _fleetPrice; }
            set { _fleetPrice = value; }
        }
        public decimal WholesalePrice
        {
            get { return _wholesalePrice; }
            set { _wholesalePrice = value; }
        }
        public decimal OemDiscount
        {
            get { return _oemDiscount; }
            set { _oemDiscount = value; }
        }
        #endregion
    }
}
