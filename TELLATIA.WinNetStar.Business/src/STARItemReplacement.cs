using System;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// A replaced part of a STAR warranty claim with its original and replacement serial numbers.
    /// </summary>
    public class STARItemReplacement
    {
        #region Data Members
        string _itemID;
        string _originalSerialNumber;
        string _replacementSerialNumber;
        #endregion
        #region Properties
        public string ItemID
        {
            get { return _itemID; }
            set { _itemID = value; }
        }
        public string OriginalSerialNumber
        {
            get { return _originalSerialNumber; }
            set { _originalSerialNumber = value; }
        }
        public string ReplacementSerialNumber
        {
            get { return _replacementSerialNumber; }
            set { _replacementSerialNumber = value; }
        }
        #endregion
    }
}
