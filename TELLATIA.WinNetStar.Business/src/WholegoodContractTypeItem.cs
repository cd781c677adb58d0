/*
 * A read-only CSLA object for one contract type row, built only by the internal factory from a
 * SafeDataReader. The factory calls the private constructor, which runs Fetch: FetchObject copies
 * the row's columns into the private fields, then FetchChildren runs and reads nothing. Each
 * property getter calls CanReadProperty before returning its field, and AddAuthorizationRules adds
 * no rules. GetIdValue hands CSLA the database id as the object's identity value.
 */
using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class WholegoodContractTypeItem : ReadOnlyBase<WholegoodContractTypeItem>
    {
        #region Business Properties

        /// <summary>
        /// Marks DatabaseId as primary key and identity for data-binding designers that read
        /// DataObjectField.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int DatabaseId
        {
            get
            {
                // Passing true makes the check throw rather than return false when reading is
                // denied.
                CanReadProperty("DatabaseId", true);
                return _databaseId;
            }
        }

        public int LocationId
        {
            get
            {
                CanReadProperty("LocationId", true);
                return _locationId;
            }
        }

        public string Name
        {
            get
            {
                CanReadProperty("Name", true);
                return _name;
            }
        }

        public bool RequireSubForWG
        {
            get
            {
                CanReadProperty("RequireSubForWG", true);
                return _requireSubForWG;
            }
        }

        public bool RequirePrintedMemo
        {
            get
            {
                CanReadProperty("RequirePrintedMemo", true);
                return _requirePrintedMemo;
            }
        }

        public bool Inactive
        {
            get
            {
                CanReadProperty("Inactive", true);
                return _inactive;
            }
        }

        public string LastModifiedBy
        {
            get
            {
                CanReadProperty("LastModifiedBy", true);
                return _lastModifiedBy;
            }
        }

        public DateTime LastModifiedDate
        {
            get
            {
                CanReadProperty("LastModifiedDate", true);
                // Returns the DateTime held by the SmartDate, whereas LastModifiedDateString below
                // returns its text form.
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

        #region Overridable routines

        protected override object GetIdValue()
        {
            return _databaseId;
        }

        #endregion

        #region Business Rules

        protected override void AddAuthorizationRules()
        {
        }

        #endregion

        #region Factory Methods

        internal static WholegoodContractTypeItem GetWholegoodContractTypeItem(SafeDataReader dr)
        {
            return new WholegoodContractTypeItem(dr);
        }

        #endregion

        #region Private fields

        int _databaseId = 0;
        int _locationId = 0;
        string _name = string.Empty;
        bool _requireSubForWG = false;
        bool _requirePrintedMemo = false;
        bool _inactive = false;
        /// <summary>
        /// Field initializers run before the constructor calls Fetch, so these defaults last only
        /// until the row's columns are read.
        /// </summary>
        string _lastModifiedBy = ApplicationContext.User.Identity.Name;
        SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);

        #endregion

        #region De-serialization

        WholegoodContractTypeItem(SafeDataReader dr)
        {
            Fetch(dr);
        }

        void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            FetchChildren(dr);
        }

        void FetchObject(SafeDataReader dr)
        {
            // SafeDataReader turns null columns into defaults here (0, empty string, false), so a
            // null column leaves no null in these fields.
            _databaseId = dr.GetInt32("Database_ID");
            _locationId = dr.GetInt32("Location_ID");
            _name = dr.GetString("Name");
            _requireSubForWG = dr.GetBoolean("RequireSubForWholegood");
            _requirePrintedMemo = dr.GetBoolean("RequirePrintedMemo");
            _inactive = dr.GetBoolean("Inactive");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // Reuses the default SmartDate's EmptyIsMin setting, so a null column becomes an empty
            // date under the same empty-is-min-or-max rule.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
        }

        void FetchChildren(SafeDataReader dr)
        {
        }

        #endregion
    }
}
