/*
 * Holds a read-only snapshot of one database row that combines issue columns with item columns,
 * and is built only from a SafeDataReader. The internal factory calls the private constructor,
 * which runs Fetch. Fetch copies the current row into private fields through FetchObject and then
 * calls FetchChildren, which is empty. No property has a setter, so values change only by fetching
 * a new instance.
 */
using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class IssueInventoryItem : ReadOnlyBase<IssueInventoryItem>
    {
        private int _id;

        /// <summary>
        /// Marks Id as the primary key and an identity column for data-bound designers; GetIdValue
        /// returns the same field as the object's CSLA identity.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }

        private int _issueID;

        public int IssueID
        {
            get { return _issueID; }
        }

        private int _itemID;

        public int ItemID
        {
            get { return _itemID; }
        }

        private string _issueCode = string.Empty;

        public string IssueCode
        {
            get { return _issueCode; }
        }

        private string _issueShortName = string.Empty;

        public string IssueShortName
        {
            get { return _issueShortName; }
        }

        private string _issueDesc = string.Empty;

        public string IssueDesc
        {
            get { return _issueDesc; }
        }

        private string _itemPricebook = string.Empty;

        public string ItemPricebook
        {
            get { return _itemPricebook; }
        }

        private string _itemPartNumber = string.Empty;

        public string ItemPartNumber
        {
            get { return _itemPartNumber; }
        }

        private string _itemOEMVendorNumber = string.Empty;

        public string ItemOEMVendorNumber
        {
            get { return _itemOEMVendorNumber; }
        }

        private string _itemOEMDivision = string.Empty;

        public string ItemOEMDivision
        {
            get { return _itemOEMDivision; }
        }

        protected override object GetIdValue()
        {
            return _id;
        }

        /// <summary>
        /// Internal, so only this assembly builds instances. The caller owns the reader and must
        /// already have advanced it with Read, because only the current row is copied.
        /// </summary>
        internal static IssueInventoryItem GetIssueInventoryItem(SafeDataReader dr)
        {
            return new IssueInventoryItem(dr);
        }

        private IssueInventoryItem(SafeDataReader dr)
        {
            Fetch(dr);
        }

        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
            // load child objects
            FetchChildren(dr);
        }

        /// <summary>
        /// SafeDataReader returns 0 for a NULL integer column and an empty string for a NULL string
        /// column, so no field here ends up null after loading.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            // Value Properties
            _id = dr.GetInt32("ID");
            _issueID = dr.GetInt32("IssueID");
            _itemID = dr.GetInt32("ItemID");
            _issueCode = dr.GetString("IssueCode");
            _issueShortName = dr.GetString("IssueShortName");
            _issueDesc = dr.GetString("IssueDesc");
            _itemPricebook = dr.GetString("ItemPricebook");
            _itemPartNumber = dr.GetString("ItemPartNumber");
            _itemOEMVendorNumber = dr.GetString("ItemOEMVendorNumber");
            _itemOEMDivision = dr.GetString("ItemOEMDivision");

        }

        /// <summary>
        /// Empty: this row has no child objects, so Fetch ends after FetchObject.
        /// </summary>
        private void FetchChildren(SafeDataReader dr)
        {
        }

    }
}
