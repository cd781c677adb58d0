/*
 * Holds one read-only row describing a customer's open order document: its id, type, number,
 * location, total and date. The owning lookup list creates each item through
 * GetCustomerOpenOrderItem while its reader sits on a row. The private constructor then copies
 * that row's columns into the fields through Fetch and FetchObject. Each property getter checks
 * read permission before it returns its field.
 */
using System;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class CustomerOpenOrderItem : ReadOnlyBase<CustomerOpenOrderItem>
    {
        #region Business Properties
        int _documentId;
        string _documentType = string.Empty;
        int _documentNumber;
        string _location = string.Empty;
        decimal _total;
        /// <summary>
        /// Starts as today's date, and the SmartDate date constructor treats an empty date as the
        /// minimum. FetchObject passes that same flag on, so a null DocumentDate column reads back
        /// as DateTime.MinValue.
        /// </summary>
        Csla.SmartDate _documentDate = new Csla.SmartDate(DateTime.Today);

        /// <summary>
        /// Marks DocumentId as the key and identity field for designer data binding.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int DocumentId
        {
            get
            {
                // Passing true makes a denied read throw instead of returning false, and the other
                // getters follow the same pattern.
                CanReadProperty("DocumentId", true);
                return _documentId;
            }
        }

        public string DocumentType
        {
            get
            {
                CanReadProperty("DocumentType", true);
                return _documentType;
            }
        }

        public int DocumentNumber
        {
            get
            {
                CanReadProperty("DocumentNumber", true);
                return _documentNumber;
            }
        }

        public string Location
        {
            get
            {
                CanReadProperty("Location", true);
                return _location;
            }
        }

        public decimal Total
        {
            get
            {
                CanReadProperty("Total", true);
                return _total;
            }
        }

        public DateTime DocumentDate
        {
            get
            {
                CanReadProperty("DocumentDate", true);
                return _documentDate.Date;
            }
        }
        #endregion

        #region Method
        protected override object GetIdValue()
        {
            // The document id alone is the identity CSLA uses for equality, so two items with the
            // same DocumentID compare equal.
            return _documentId;
        }

        protected override void AddAuthorizationRules()
        {
        }
        #endregion

        #region Internal Factory Methods

        /// <summary>
        /// Internal, so only this assembly, such as the lookup list, can build items, and the
        /// reader must already be positioned on a row.
        /// </summary>
        internal static CustomerOpenOrderItem GetCustomerOpenOrderItem(Csla.Data.SafeDataReader dr)
        {
            return new CustomerOpenOrderItem(dr);
        }

        #endregion

        #region Constructor

        private CustomerOpenOrderItem(Csla.Data.SafeDataReader dr)
        {
            Fetch(dr);
        }

        #endregion
        
        #region Fetch

        private void Fetch(Csla.Data.SafeDataReader dr)
        {
            // Value properties
            this.FetchObject(dr);
            // get child objects
            this.FetchChildren(dr);
        }

        private void FetchObject(Csla.Data.SafeDataReader dr)
        {
            // SafeDataReader turns database nulls into 0 or an empty string, so these fields never
            // end up null.
            _documentId = dr.GetInt32("DocumentID");
			_documentType = dr.GetString("DocumentType");
            _documentNumber = dr.GetInt32("DocumentNumber");
			_location = dr.GetString("Location");
			_total = dr.GetDecimal("Total");
			_documentDate = dr.GetSmartDate("DocumentDate", _documentDate.EmptyIsMin);
        }

        private void FetchChildren(Csla.Data.SafeDataReader dr)
        {
            
        }
        #endregion
    }
}
