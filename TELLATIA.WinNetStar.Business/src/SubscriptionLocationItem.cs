/*
 * Holds one read-only company location together with the price books attached to it. The lookup
 * builds it from a location row and later feeds it price-book rows through LoadChild. Rows
 * belonging to each price book arrive through LoadGrandChild.
 */
using System;
using System.Text;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// SubscriptionLocationItem Business Class
    /// </summary>
    [Serializable()]
    public class SubscriptionLocationItem : ReadOnlyBase<SubscriptionLocationItem>
    {
        #region Business Properties and Methods

        //declare members

        private int _companyId = 0;
        public int CompanyId
        { get { return _companyId; } }

        private string _companyName = string.Empty;
        public string CompanyName
        { get { return _companyName; } }

        private int _locationId = 0;
        [System.ComponentModel.DataObjectField(true, false)]
        public int LocationId
        { get { return _locationId; } }

        private string _locationName = string.Empty;
        public string LocationName
        { get { return _locationName; } }

        //add childs multiple references
        private SubscriptionPricebookLookup _pricebooks = SubscriptionPricebookLookup.NewSubscriptionPricebookLookup();
        /// <summary>
        /// Starts as an empty list so LoadChild can append to it.
        /// </summary>
        public SubscriptionPricebookLookup Pricebooks
        { get { return _pricebooks; } }


        //declare properties

        //ID value property
        protected override object GetIdValue()
        {
            // The location ID is the identity, and the lookup's FindById matches on the same
            // value.
            return _locationId;
        }

        #endregion

        #region Business Methods
        #endregion

        #region Exists
        #endregion

        #region Factory Methods
        // factory methods only allow creation through factory 
        // methods in the parent class, prevent other from creating this type
        internal static SubscriptionLocationItem GetSubscriptionLocationItem(SafeDataReader dr)
        {
            return new SubscriptionLocationItem(dr);
        }

        internal static SubscriptionLocationItem NewSubscriptionLocationItem()
        {
            return new SubscriptionLocationItem();
        }
        #endregion

        #region Data Access
        private SubscriptionLocationItem(SafeDataReader dr)
        {
            Fetch(dr);

        }

        private SubscriptionLocationItem() { }
        

        /// <summary>
        /// Appends one price book built from the reader's current row.
        /// </summary>
        internal void LoadChild(SafeDataReader dr)
        {
            _pricebooks.AddOnFetch(dr);
        }

        internal void LoadGrandChild(SafeDataReader dr)
        {
            // Sends the row to the already loaded price book whose ID equals PriceBook_ID. Price
            // books must therefore be loaded before their own child rows.
            this._pricebooks.FindById(dr.GetInt32("PriceBook_ID")).LoadChild(dr);
        }


        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);

        }

        private void FetchObject(SafeDataReader dr)
        {
            // Reads only company and location columns; price books arrive separately through
            // LoadChild.
            _companyId = dr.GetInt32("Company_ID");
            _companyName = dr.GetString("Company_Name");
            _locationId = dr.GetInt32("Location_ID");
            _locationName = dr.GetString("Location_Name");
        }

        private void FetchChildren(SafeDataReader dr)
        {
            dr.NextResult();
            this._pricebooks = SubscriptionPricebookLookup.GetSubscriptionPricebookLookup(dr);
        }
        #endregion


    }
}
