using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Core;
using Csla.Data;
using Csla.Security;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    
    /// <summary>
    /// SupplierItem (editable child object).<br/>
    /// This is a generated base class of <see cref="SupplierItem"/> business object.
    /// </summary>
    /// <remarks>
    /// This class is an item of <see cref="SupplierItems"/> collection.
    /// </remarks>
    [Serializable()]
    public class SupplierItem : BusinessBase<SupplierItem>
    {

        #region Business Properties

        /// <summary>
        /// Identity of the item. GetIdValue returns it, so CSLA equality and lookups depend on this
        /// value.
        /// </summary>
        private int _partyID = default(int);
        /// <summary>
        /// Gets the unique id.
        /// </summary>
        /// <value>The unique id.</value>
        [System.ComponentModel.DataObjectField(true, false)]
        public int PartyID
        {
            get { return _partyID; }
            set { _partyID = value; }
        }

        private string _supplierName = string.Empty;
        /// <summary>
        /// Gets the Supplier Name.
        /// </summary>
        /// <value>The Supplier Name.</value>
        public string SupplierName
        {
            get { return _supplierName; }
            set { _supplierName = value; }
        }

        private string _referenceID = string.Empty;
        /// <summary>
        /// Gets the Reference Id.
        /// </summary>
        /// <value>The Reference Id.</value>
        public string ReferenceID
        {
            get { return _referenceID; }
            set { _referenceID = value; }
        }

        private string _businessAddress = string.Empty;
        /// <summary>
        /// Business Address
        /// </summary>
        public string BusinessAddress
        {
            get { return _businessAddress; }
            set { _businessAddress = value; }
        }

        private string _primaryContactName = string.Empty;
        /// <summary>
        /// Gets the Primary Contact Name.
        /// </summary>
        /// <value>Primary Contact Name</value>
        public string PrimaryContactName
        {
            get { return _primaryContactName; }
            set { _primaryContactName = value; }
        }

        private string _primaryContactPhone = string.Empty;
        /// <summary>
        /// Gets the Primary Contact Phone.
        /// </summary>
        /// <value>Primary Contact Phone.</value>
        public string PrimaryContactPhone
        {
            get { return _primaryContactPhone; }
            set { _primaryContactPhone = value; }
        }

        /// <summary>
        /// Read from the Inactive column. FindSingleActiveMatch in SupplierItems relies on it to
        /// skip inactive suppliers.
        /// </summary>
        private bool _inactive;
        /// <summary>
        /// Is Supplier Inactive
        /// </summary>
        public bool Inactive
        {
            get { return _inactive; }
            set { _inactive = value; }
        }


        #endregion

        #region Business Methods

        /// <summary>
        /// Gets the value of the <see cref="SupplierItem"/> object's unique id.
        /// </summary>
        protected override object GetIdValue()
        {
            // Two items with the same PartyID compare equal under CSLA identity, even if their
            // other fields differ.
            return _partyID;
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Factory method. Creates a new <see cref="SupplierItem"/> object, based on given parameters.
        /// </summary>
        /// <param name="partyID">The Id parameter of the SupplierItem to create.</param>
        /// <returns>A reference to the created <see cref="SupplierItem"/> object.</returns>
        public static SupplierItem NewSupplierItem(int partyID)
        {
            return new SupplierItem(partyID);
        }

        /// <summary>
        /// Factory method. Loads a <see cref="SupplierItem"/> object, based on given parameters.
        /// </summary>
        /// <param name="dr">The SupplierItem data reader.</param>
        /// <returns>A reference to the fetched <see cref="SupplierItem"/> object.</returns>
        internal static SupplierItem GetSupplierItem(SafeDataReader dr)
        {
            return new SupplierItem(dr);
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SupplierItem"/> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private SupplierItem(int partyID)
        {
            // Use factory methods and do not use direct creation.
            _partyID = partyID;
            // Rules run on a new item so any broken rules show right away. Rules added later take
            // effect only from this point on.
            ValidationRules.CheckRules();
            // Marking as child means this item is saved only through its parent list and cannot be
            // saved directly.
            MarkAsChild();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SupplierItem"/> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private SupplierItem(SafeDataReader dr)
        {
            // Use factory methods and do not use direct creation.
            MarkAsChild();
            // MarkAsChild must come before Fetch so the object is already a child while its fields
            // load.
            Fetch(dr);
        }
        
        #endregion

        #region Data Access - Fetch

        /// <summary>
        /// Loads a <see cref="SupplierItem"/> object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
            // Has no effect at present, because FetchChildren is empty.
            FetchChildren(dr);
        }

        /// <summary>
        /// Loads <see cref="SupplierItem"/> object properties from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchObject(SafeDataReader dr)
        {
            // SafeDataReader returns empty strings and zero for database nulls, so a null column
            // never leaves a field null.
            _partyID = dr.GetInt32("PartyID");
            _supplierName = dr.GetString("SupplierName");
            _referenceID = dr.GetString("ReferenceID");
            _businessAddress = dr.GetString("BusinessAddress");
            _primaryContactName = dr.GetString("PrimaryContactName");
            _primaryContactPhone = dr.GetString("PrimaryContactPhone");
            // A null Inactive column reads as false, so the supplier is treated as active.
            _inactive = dr.GetBoolean("Inactive");
        }

        /// <summary>
        /// Loads child objects from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchChildren(SafeDataReader dr)
        {
        }
        #endregion
    }
}
