/*
 * Holds four read-only strings describing one PartSmart OEM mapping. The constructor sets only the
 * OEM code, so the name, price book and vendor number keep their default values. ToString returns
 * the name field, so any text display of the object shows that name.
 */
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    public class PartSmartMap
    {
        #region properties
        private string _partSmartOEM;
        private string _partSmartName;
        private string _priceBook;
        private string _oemVendorNumber;

        public string PartSmartOEM
        {
            get { return _partSmartOEM; }
        }
        public string PartSmartName
        {
            get { return _partSmartName; }
        }
        public string PriceBook
        {
            get { return _priceBook; }
        }
        public string OEMVendorNumber
        {
            get { return _oemVendorNumber; }
        }
        #endregion

        /// <summary>
        /// Only the OEM code is taken here, and nothing else in this class assigns the other three
        /// fields.
        /// </summary>
        public PartSmartMap(string partSmartOEM)
        {
            _partSmartOEM = partSmartOEM;
        }

        public override string ToString()
        {
            return _partSmartName;
        }
    }
}
