/*
 * Holds a read-only summary of one customer: party id, organization and person names, customer
 * type id and name, reference id, business address and phone, primary contact, and inactive flag.
 * CustomerShortList builds one instance per result row through the internal factory
 * GetCustomerShort. The private constructor passes the reader to Fetch, which copies each column
 * into a field in FetchObject. There are no setters, so an instance never changes after it is
 * built.
 */
using System;
using Csla;
using Csla.Data;
using System.Data.SqlClient;
namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class CustomerShort : ReadOnlyBase<CustomerShort>
    {
        #region Class Properties

        /// <summary>
        /// Key of the customer, read from Party_ID. GetIdValue returns it as the identity, and
        /// CustomerShortList.FindByPartyID searches on it.
        /// </summary>
        private int _partyId = 0;
        /// <summary>
        /// Marks PartyId as primary key, not identity, for data-bound designers.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public int PartyId
        {
            get { return _partyId; }
        }

        private string _organizationName = string.Empty;
        public string OrganizationName
        {
            get { return _organizationName; }
        }

        private string _personName = string.Empty;
        public string PersonName
        {
            get { return _personName; }
        }

        /// <summary>
        /// Numeric type key from C_Customer_Type_ID. CustomerType holds the matching name as a
        /// separate string column.
        /// </summary>
        private int _customerTypeId = 0;
        public int CustomerTypeID
        {
            get { return _customerTypeId; }
        }

        /// <summary>
        /// Read as a string, so an empty string stands for both an empty and a null C_Reference_ID.
        /// </summary>
        private string _cReferenceId = string.Empty;
        public string CReferenceId
        {
            get { return _cReferenceId; }
        }

        private string _businessaddressAddress1 = string.Empty;
        public string BusinessaddressAddress1
        {
            get { return _businessaddressAddress1; }
        }

        private string _businessaddressAddress2 = string.Empty;
        public string BusinessaddressAddress2
        {
            get { return _businessaddressAddress2; }
        }

        private string _businessaddressCity = string.Empty;
        public string BusinessaddressCity
        {
            get { return _businessaddressCity; }
        }

        private string _businessaddressState = string.Empty;
        public string BusinessaddressState
        {
            get { return _businessaddressState; }
        }

        private string _businessaddressPostalcode = string.Empty;
        public string BusinessaddressPostalcode
        {
            get { return _businessaddressPostalcode; }
        }

        private string _businessPhoneNumber = string.Empty;
        public string BusinessPhoneNumber
        {
            get { return _businessPhoneNumber; }
        }

        private string _primarycontactName = string.Empty;
        public string PrimarycontactName
        {
            get { return _primarycontactName; }
        }

        private string _primarycontactPhonenumber = string.Empty;
        public string PrimarycontactPhonenumber
        {
            get { return _primarycontactPhonenumber; }
        }

        /// <summary>
        /// GetBoolean gives false for a null Inactive column, so such a customer reads as active.
        /// </summary>
        private bool _inactive = false;
        public bool Inactive
        {
            get { return _inactive; }
        }

        private string _customerType = string.Empty;
        public string CustomerType
        {
            get { return _customerType; }
        }

        #endregion

        #region Factory Methods
        /// <summary>
        /// Party id used by the CSLA base class to compare instances.
        /// </summary>
        protected override object GetIdValue()
        {
            return _partyId;
        }

        /// <summary>
        /// The reader must already be on a row. The private constructor means this is the only way
        /// to create a CustomerShort.
        /// </summary>
        internal static CustomerShort GetCustomerShort(SafeDataReader dr)
        {
            return new CustomerShort(dr);
        }

        private CustomerShort(SafeDataReader dr)
        {
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            FetchChildren(dr);
        }

        /// <summary>
        /// Column names must match the output of both RetrieveShortListForCustomer and
        /// RetrieveShortListForTypeCustomer, because CustomerShortList reads rows from either one
        /// through this method. A null int becomes 0 and a null string becomes "".
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            _partyId = dr.GetInt32("Party_ID");
            _organizationName = dr.GetString("Organization_Name");
            _personName = dr.GetString("Person_Name");
            _customerTypeId = dr.GetInt32("C_Customer_Type_ID");
            _cReferenceId = dr.GetString("C_Reference_ID");
            _businessaddressAddress1 = dr.GetString("BusinessAddress_Address1");
            _businessaddressAddress2 = dr.GetString("BusinessAddress_Address2");
            _businessaddressCity = dr.GetString("BusinessAddress_City");
            _businessaddressState = dr.GetString("BusinessAddress_State");
            _businessaddressPostalcode = dr.GetString("BusinessAddress_PostalCode");
            _businessPhoneNumber = dr.GetString("BusinessPhoneNumber");
            _primarycontactName = dr.GetString("PrimaryContact_Name");
            _primarycontactPhonenumber = dr.GetString("PrimaryContact_PhoneNumber");
            _inactive = dr.GetBoolean("Inactive");
            _customerType = dr.GetString("CustomerType");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        #endregion
    }
}
