/*
 * Holds one read-only row of the code list, created only through
 * GetRentalCostAccountingCodeListItem from the reader's current row. Its values are read once in
 * FetchObject and exposed through getters that check read authorization, and InactiveFilter is the
 * only writable member.
 */
using System;
using System.ComponentModel;
using Csla;
using Csla.Core;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class RentalCostAccountingCodeListItem : ReadOnlyBase<RentalCostAccountingCodeListItem>
    {
        #region Business Properties and Methods

        #region Properties

        /// <summary>
        /// A plain flag that is not loaded from the data and not covered by authorization checks or
        /// change tracking; it keeps whatever a caller sets, false by default.
        /// </summary>
        private bool _inactiveFilter;
        public bool InactiveFilter
        {
            get { return _inactiveFilter; }
            set { _inactiveFilter = value; }
        }

        private int _databaseID;
        [DataObjectField(true, true)]
        public int DatabaseID 
        { 
            get 
            {
                CanReadProperty("DatabaseID", true);
                return _databaseID; 
            }
        }

        private string _code = string.Empty;
        public string Code
        { 
            get 
            {
                CanReadProperty("Code", true);
                return _code; 
            }
        }

        private string _description = string.Empty;
        public string Description
        { 
            get 
            {
                CanReadProperty("Description", true);
                return _description; 
            }
        }

        private bool _inactive;
        public bool Inactive
        { 
            get 
            {
                CanReadProperty("Inactive", true);
                return _inactive; 
            }
        }

        private int _locationID;
        public int LocationID
        { 
            get 
            {
                CanReadProperty("LocationID", true);
                return _locationID; 
            }
        }

        /// <summary>
        /// The default taken from the current user is always replaced, since the only constructor
        /// runs FetchObject.
        /// </summary>
        private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
        public string LastModifiedBy
        { 
            get 
            {
                CanReadProperty("LastModifiedBy", true);
                return _lastModifiedBy; 
            }
        }

        private SmartDate _lastModifiedDate = new SmartDate(System.DateTime.Today);
        public System.DateTime LastModifiedDate
        { 
            get
            {
                CanReadProperty("LastModifiedDate", true);
                return _lastModifiedDate.Date;
            }
        }
        public string LastModifiedDateString
        {
            get
            {
                CanReadProperty("LastModifiedDateString", true);
                return _lastModifiedDate.Text;
            }
        }

        #endregion

        #region Validation Rules

        /// <summary>
        /// CSLA uses the database key as the item's identity.
        /// </summary>
        protected override object GetIdValue()
        {
            return _databaseID;
        }
        #endregion

        #region Authorization Rules

        protected override void AddAuthorizationRules()
        {
        }
        #endregion

        #endregion

        #region Factory Methods

        internal static RentalCostAccountingCodeListItem GetRentalCostAccountingCodeListItem(SafeDataReader dr)
        {
            return new RentalCostAccountingCodeListItem(dr);
        }

        /// <summary>
        /// Nothing here calls Read; the list's loop has already advanced the reader, so each item
        /// reads the row the loop just moved to.
        /// </summary>
        private RentalCostAccountingCodeListItem(SafeDataReader dr)
        {
          Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            // value properties
            FetchObject(dr);
            // load child objects
            FetchChildren(dr);
        }

        /// <summary>
        /// SafeDataReader yields empty strings, 0 and false for null columns, so a row with a null
        /// Description gives an empty string.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            _databaseID = dr.GetInt32("DatabaseID");
            _code = dr.GetString("Code");
            _description = dr.GetString("Description");
            _inactive = dr.GetBoolean("Inactive");
            _locationID = dr.GetInt32("LocationID");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // The field's current EmptyIsMin setting is reused for the loaded date.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
        }
        private void FetchChildren(SafeDataReader dr)
        {
        }
        
        #endregion
    
    }
}
