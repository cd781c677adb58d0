/*
 * Holds one read-only record built from a row of a data reader, exposing most of its values
 * through getters, with a few settable fields for selection and follow-up values. Objects are
 * created only through the internal GetFreewayAuth, which runs Fetch on a reader the caller has
 * already positioned. Fetch copies the core columns and tolerates missing optional columns. CSLA
 * equality for these objects comes from the request ID.
 */
using System;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
    #region FreewayAuth class

    /// <summary>
    /// FreewayAuth (read only object).<br/>
    /// This is a generated <see cref="FreewayAuth"/> business object.
    /// </summary>
    [Serializable()]
    public class FreewayAuth : ReadOnlyBase<FreewayAuth>
    {
        #region private fields

        /// <summary>
        /// Set only in FetchObject; these fields have no setters, so they keep the row's values for
        /// the object's lifetime.
        /// </summary>
        private string _authcode = string.Empty;
        private string _requestID = string.Empty;
        private string _acctnumber = string.Empty;
        private string _dateauth = string.Empty;
        private decimal _totalamount;
        /// <summary>
        /// This and _InvoiceNumber come from optional columns and can be overwritten later through
        /// their public setters.
        /// </summary>
        private string _ChargeItProApprovalCode = string.Empty;
        private string _InvoiceNumber = string.Empty;

        /// <summary>
        /// Never read from the row: it starts false and changes only through Selected.
        /// </summary>
        private bool _selected;

        private string _customerID = string.Empty;
        private string _documentType = string.Empty;
        private int _documentReferenceID;

        /// <summary>
        /// The setter assigns directly with no change notification, because ReadOnlyBase keeps no
        /// dirty state.
        /// </summary>
        public string ChargeItProApprovalCode
        {
            set
            {
                _ChargeItProApprovalCode = value;
            }
            get
            {
                return _ChargeItProApprovalCode;
            }
        }
        public string InvoiceNumber
        {
            set
            {
                _InvoiceNumber = value;
            }
            get
            {
                return _InvoiceNumber;
            }
        }
        #endregion

        #region Business Methods

        /// <summary>
        /// CustomerID, DocumentType and DocumentReferenceID return their fields without the
        /// CanReadProperty check the other getters make.
        /// </summary>
        public string CustomerID
        {
            get { return _customerID; }
        }

        public string DocumentType
        {
            get { return _documentType; }
        }

        public int DocumentReferenceID
        {
            get { return _documentReferenceID; }
        }

        /// <summary>
        /// Gets the Authcode.
        /// </summary>
        /// <value>The Authcode.</value>
        public string Authcode
        {
            get
            {
                // Checks this property name against authorization rules; passing true makes a
                // denied read throw instead of returning false.
                CanReadProperty("Authcode", true);
                return _authcode;
            }
        }
        /// <summary>
        /// Gets the RequestID.
        /// </summary>
        /// <value>The RequestID.</value>
        [System.ComponentModel.DataObjectField(true, false)]
        public string RequestID
        {
            get
            {
                CanReadProperty("RequestID", true);
                return _requestID;
            }
        }

        /// <summary>
        /// Gets the Acctnumber.
        /// </summary>
        /// <value>The Acctnumber.</value>
        public string Acctnumber
        {
            get
            {
                CanReadProperty("Acctnumber", true);
                return _acctnumber;
            }
        }
        /// <summary>
        /// Gets the Dateauth.
        /// </summary>
        /// <value>The Dateauth.</value>
        public string Dateauth
        {
            get
            {
                CanReadProperty("Dateauth", true);
                return _dateauth;
            }
        }
        /// <summary>
        /// Gets the Totalamount.
        /// </summary>
        /// <value>The Totalamount.</value>
        public decimal Totalamount
        {
            get
            {
                CanReadProperty("Totalamount", true);
                return _totalamount;
            }
        }

        /// <summary>
        /// Returns the value to use as the object's Id value.
        /// </summary>
        protected override object GetIdValue()
        {
            // Equality and hashing use the request ID, so two instances loaded from rows with the
            // same requestID compare equal.
            return _requestID;
        }

        public bool Selected
        {
            get
            {
                return _selected;
            }
            set
            {
                _selected = value;
            }
        }

        #endregion

        #region Validation Rules

        /// <summary>
        /// Adds authorization rules; none are defined for this object.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Expects a reader already positioned on a row; neither this method nor Fetch calls Read.
        /// </summary>
        internal static FreewayAuth GetFreewayAuth(Csla.Data.SafeDataReader dr)
        {
            return new FreewayAuth(dr);
        }

        private FreewayAuth(Csla.Data.SafeDataReader dr)
        { Fetch(dr); }

        #endregion

        #region Data Access Methods

        private void Fetch(Csla.Data.SafeDataReader dr)
        {
            FetchObject(dr);
            FetchChildren(dr);
        }

        private void FetchObject(Csla.Data.SafeDataReader dr)
        {
            // These columns are read without a guard, so construction fails on a result set
            // missing any of them. SafeDataReader returns an empty string or 0 for NULL values.
            _authcode = dr.GetString("authcode");
            _requestID = dr.GetString("requestID");
            _acctnumber = dr.GetString("acctnumber");
            _dateauth = dr.GetString("dateauth");
            _totalamount = dr.GetDecimal("totalamount");
            _customerID = dr.GetString("customerID");

            // Both document columns share one try block. If DocumentType exists but
            // DocumentReferenceID does not, the type is kept and the ID stays 0; if neither
            // exists, both keep their defaults.
            try
            {
                _documentType = dr.GetString("DocumentType");
                _documentReferenceID = dr.GetInt32("DocumentReferenceID");
            }
            catch
            {
                // Do nothing if columns are missing.
            }

            try
            {
                // If the column is absent, the catch sets the same empty string as the default, so
                // the value is never null after a fetch.
                _ChargeItProApprovalCode = dr.GetString("ChargeItProApprovalCode");
            }
            catch
            {
                _ChargeItProApprovalCode = string.Empty;
            }

            try
            {
                _InvoiceNumber = dr.GetString("InvoiceNumber");
            }
            catch
            {
                _InvoiceNumber = string.Empty;
            }
        }

        /// <summary>
        /// Has no body, so Fetch's call to it does nothing.
        /// </summary>
        private void FetchChildren(Csla.Data.SafeDataReader dr)
        {
        }
        #endregion
    }

    #endregion
}
