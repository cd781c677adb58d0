/*
 * Holds one customer row as a CSLA child business object: name, reference, address, primary
 * contact, phone and an inactive flag, keyed by party ID. An item is created either new with only
 * a party ID or by CustomerItems from a SafeDataReader row, where the constructor marks it as a
 * child, reads every column and marks it old.
 */
using System;
using Csla;
using Csla.Data;
using System.ComponentModel;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class CustomerItem : BusinessBase<CustomerItem>
    {
        #region Business Methods
        private int _partyID;
        /// <summary>
        /// Marks PartyID as a primary key that is not an identity column for data-bound designers;
        /// GetIdValue returns the same value as the object's identity.
        /// </summary>
        [DataObjectField(true, false)]
        public int PartyID
        {
            get { return _partyID; }
            // This setter and the ones below write the field directly and raise no property change
            // notification.
            set { _partyID = value; }
        }

        private string _customerName = string.Empty;
        public string CustomerName
        {
            get { return _customerName; }
            set { _customerName = value; }
        }

        private string _referenceID = string.Empty;
        public string ReferenceID
        {
            get { return _referenceID; }
            set { _referenceID = value; }
        }

        private string _businessAddress = string.Empty;
        public string BusinessAddress
        {
            get { return _businessAddress; }
            set { _businessAddress = value; }
        }

        private string _primaryContactName = string.Empty;
        public string PrimaryContactName
        {
            get { return _primaryContactName; }
            set { _primaryContactName = value; }
        }

        private string _primaryContactPhone = string.Empty;
        public string PrimaryContactPhone
        {
            get { return _primaryContactPhone; }
            set { _primaryContactPhone = value; }
        }

        private bool _inactive = false;
        public bool Inactive
        {
            get { return _inactive; }
            set { _inactive = value; }
        }

        protected override object GetIdValue()
		{
            return _partyID;
		}

        #endregion

		#region Factory Methods

        /// <summary>
		/// Factory method. Creates a new <see cref="CustomerItem"/> object.
		/// </summary>
        public static CustomerItem NewCustomerItem(int partyID)
        {
			return new CustomerItem(partyID);
		}

		/// <summary>
		/// Factory method. Loads a <see cref="CustomerItem"/> object from the database.
		/// </summary>
		internal static CustomerItem GetCustomerItem(SafeDataReader dr)
		{
			return new CustomerItem(dr);
		}
		
        /// <summary>
        /// A new item runs its validation rules at once and is marked as a child, so it is saved
        /// through its parent list rather than on its own.
        /// </summary>
        private CustomerItem(int partyID)
		{
            _partyID = partyID;
			ValidationRules.CheckRules();
			MarkAsChild();
		}

		/// <summary>
		/// Marking the item old after the fetch keeps the values just read from being treated as a
		/// new record to insert.
		/// </summary>
		private CustomerItem(SafeDataReader dr)
		{
			MarkAsChild();
			Fetch(dr);
			MarkOld();
		}
		#endregion

        #region Data Access

        /// <summary>
        /// Loads a <see cref="CustomerItem"/> object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            // The reader must expose each of these columns by name; SafeDataReader returns empty
            // strings, zero or false for database nulls.
            _partyID = dr.GetInt32("PartyID");
            _customerName = dr.GetString("CustomerName");
            _referenceID = dr.GetString("ReferenceID");
            _businessAddress = dr.GetString("BusinessAddress");
            _primaryContactName = dr.GetString("PrimaryContactName");
            _primaryContactPhone = dr.GetString("PrimaryContactPhone");
            _inactive = dr.GetBoolean("Inactive");
        }

        private void FetchChildren(SafeDataReader dr)
        {

        }

        #endregion        
    }
}
