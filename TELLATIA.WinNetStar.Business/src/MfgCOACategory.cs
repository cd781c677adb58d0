/*
 * Wraps one chart-of-accounts category row, a code and a description, as an object that cannot be
 * changed. The internal factory builds it only from a data reader, and every property read is
 * checked against CSLA read authorization.
 */
using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// One category code of a manufacturer's chart of accounts (read-only item of MfgCOACategories).
    /// </summary>
    [Serializable()]
    public class MfgCOACategory : ReadOnlyBase<MfgCOACategory>
    {
        #region Business Methods

        private string _categoryCode = string.Empty;
        private string _description = string.Empty;

        public string CategoryCode
        {
            get
            {
                // Passing true makes CanReadProperty throw when the caller may not read the
                // property, instead of returning false.
                CanReadProperty("CategoryCode", true);
                return _categoryCode;
            }
        }

        public string Description
        {
            get
            {
                CanReadProperty("Description", true);
                return _description;
            }
        }

        /// <summary>
        /// The category code serves as identity, so two items with the same code are treated as the
        /// same object.
        /// </summary>
        protected override object GetIdValue()
        {
            return _categoryCode;
        }

        #endregion

        #region Factory Methods

        internal static MfgCOACategory GetMfgCOACategory(SafeDataReader dr)
        {
            return new MfgCOACategory(dr);
        }

        private MfgCOACategory(SafeDataReader dr)
        {
            Fetch(dr);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// A null column comes back from SafeDataReader as an empty string, so neither property
        /// ever returns null.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            _categoryCode = dr.GetString("CategoryCode");
            _description = dr.GetString("Description");
        }

        #endregion
    }
}
