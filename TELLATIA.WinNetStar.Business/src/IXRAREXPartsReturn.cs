/*
 * Holds one parts return in memory: a bindable list of return items, a return code, a dealer
 * return number and two status flags. Callers report errors for each part by part number through
 * SetErrorText and SetErrorFlag. Both methods reduce the given number and each item's number to a
 * common form before comparing them. Callers then read the results with GetErrorCount, or with
 * PartHasError by product detail id. Nothing here touches a database.
 */
using System;
using System.ComponentModel;

namespace TELLATIA.WinNetStar.Business
{
    public class IXRAREXPartsReturn
    {
        /// <summary>
        /// A BindingList lets a bound grid show the items and follow additions and removals.
        /// </summary>
        public BindingList<IXRAREXReturnItem> Items = new BindingList<IXRAREXReturnItem>();
        private string _returnCode;
        private string _dealerReturnNumber;
        public bool ReturnTransmitted;
        public bool PartsHaveErrors;


        public IXRAREXPartsReturn()
        {
        }
        public string ReturnCode
        {
            get
            {
                return _returnCode;
            }
            set
            {
                _returnCode = value;
            }
        }
        public string DelearReturnNumber
        {
            get
            {
                // A number that was never set reads as an empty string rather than null.
                if (_dealerReturnNumber == null)
                {
                    return string.Empty;
                }
                return _dealerReturnNumber;

            }
            set
            {
                _dealerReturnNumber = value;
            }
        }
        public void SetErrorText(string passedPartNumber, string Error)
        {
            // The passed number is cut at its first '/' and then trimmed, so "AB12 /R" becomes
            // "AB12". passedPartNumber must not be null.
            string PN = string.Empty;
            char[] MyChar = { '/' };
            if (passedPartNumber.Contains("/"))

            {
                string[] NWords = passedPartNumber.Split(MyChar);
                PN = NWords[0];


            }
            else
            {
                PN = passedPartNumber;
            }
            PN = PN.Trim();
            foreach (IXRAREXReturnItem r in this.Items)
            {

                // Each item's PartNumber loses its last four characters before the comparison, so
                // "AB12-001" becomes "AB12" and matches. Every item's PartNumber must be at least
                // four characters long. Every matching item is updated, not only the first.
                string testPN = r.PartNumber.Substring(0, r.PartNumber.Length - 4);
                if (testPN == PN)
                {
                    r.ErrorDescription = Error;
                    // ActualPartNumber receives the shortened form that matched.
                    r.ActualPartNumber = testPN;
                }
            }
        }
        /// <summary>
        /// Matches parts exactly as SetErrorText does, but only sets or clears bHasError.
        /// </summary>
        public void SetErrorFlag(string passedPartNumber, bool trueFalse)
        {
            string PN = string.Empty;
            char[] MyChar = { '/' };
            if (passedPartNumber.Contains("/"))

            {
                string[] NWords = passedPartNumber.Split(MyChar);
                PN = NWords[0];


            }
            else
            {
                PN = passedPartNumber;
            }
            PN = PN.Trim();
            foreach (IXRAREXReturnItem r in this.Items)
            {

                string testPN = r.PartNumber.Substring(0, r.PartNumber.Length - 4);
                if (testPN == PN)
                {
                    r.bHasError = trueFalse;
                }
            }
        }
        /// <summary>
        /// Counts flagged items, so two items matched by one part number count as two.
        /// </summary>
        public int GetErrorCount()
        {
            int iCount = 0;
            foreach (IXRAREXReturnItem r in this.Items)
            {
                if (r.bHasError) { iCount++; }
            }

            return iCount;
        }
        public bool PartHasError(int productDetailID)
        {

            foreach (IXRAREXReturnItem r in this.Items)
            {

                // Returns the flag of the first item with this ProductDetailID, and false when no
                // item has it.
                if (r.ProductDetailID == productDetailID)
                {

                    return r.bHasError;
                }
            }
            return false;
        }
    }
    public class IXRAREXReturnItem
    {
        private string m_PartNumber;
        private string m_Description;
        private decimal m_Quantity;
        private string m_ErrorDescription;
        public bool bHasError;
        private int m_ProductDetailID;
        public string ActualPartNumber;
        public IXRAREXReturnItem()
        {

            bHasError = false;
        }
        public string PartNumber
        {
            get
            {
                return m_PartNumber;
            }
            set
            {
                m_PartNumber = value;
            }
        }
        public string Description
        {
            get
            {
                return m_Description;
            }
            set
            {
                m_Description = value;
            }
        }
        public decimal Quantity
        {
            get
            {
                return m_Quantity;
            }
            set
            {
                m_Quantity = value;
            }
        }
        public string ErrorDescription
        {
            get
            {
                return m_ErrorDescription;
            }
            set
            {
                m_ErrorDescription = value;
            }
        }
        public int ProductDetailID
        {
            get
            {
                return m_ProductDetailID;
            }
            set
            {
                m_ProductDetailID = value;
            }
        }
    }
}
