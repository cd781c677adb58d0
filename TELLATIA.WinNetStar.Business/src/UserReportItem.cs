/*
 * Read-only snapshot of one saved report, built from the current row of a SafeDataReader that the
 * list loader has already positioned. It exposes the same columns as the editable report but has
 * no setters and no save path. Construction only copies column values into fields.
 */
using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Read only business object for UserReport
    /// </summary>
    [Serializable()]
    public class UserReportItem : ReadOnlyBase<UserReportItem>
    {
        #region Business Methods

        private int _id;
        private string _module = string.Empty;
        private string _name = string.Empty;
        private string _description = string.Empty;
        private bool _isTemplate;
        private string _lastModifiedBy = string.Empty;
        /// <summary>
        /// Defaults to today, and a fetched row replaces it. A null date column gives an empty date
        /// that keeps this default's empty-is-min setting.
        /// </summary>
        private SmartDate _lastModifiedDate = new SmartDate(System.DateTime.Today);
        private string _layout = string.Empty;

        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }
        public string Module
        {
            get { return _module; }
        }
        public string Name
        {
            get { return _name; }
        }
        public string Description
        {
            get { return _description; }
        }
        public bool IsTemplate
        {
            get { return _isTemplate; }
        }
        public string LastModifiedBy
        {
            get { return _lastModifiedBy; }
        }
        public DateTime LastModifiedDate
        {
            get { return _lastModifiedDate.Date; }
        }
        public string LastModifiedDateString
        {
            get { return _lastModifiedDate.Text; }
        }
        public string Layout
        {
            get { return _layout; }
        }
        #endregion

        /// <summary>
        /// The report id is the identity the framework uses to compare items.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        #region Data Access

        /// <summary>
        /// The caller must already have called Read. This path reads the current row and never
        /// advances the reader.
        /// </summary>
        internal static UserReportItem GetUserReportItem(SafeDataReader dr)
        {
            return new UserReportItem(dr);
        }

        private UserReportItem(SafeDataReader dr)
        {
            Fetch(dr);
        }

        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
            // check for child objects...
            FetchChildren(dr);
        }

        /// <summary>
        /// Column names match those read by the editable report, so the same result shape fills
        /// both types.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            _id = dr.GetInt32("ID");
            _module = dr.GetString("Module");
            _name = dr.GetString("Name");
            _description = dr.GetString("Description");
            _isTemplate = dr.GetBoolean("IsTemplate");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            _layout = dr.GetString("Layout");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }
        #endregion
    }
}
