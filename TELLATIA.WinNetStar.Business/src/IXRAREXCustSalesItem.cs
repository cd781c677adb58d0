using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// IXRAREX customer sales line item 
    /// </summary>
    [Serializable]
    public class IXRAREXCustSalesItem : ReadOnlyBase<IXRAREXCustSalesItem>
    {
        #region "Business Properties and Methods"

        /// <summary>
        /// Row key from the ID column. It is returned by GetIdValue, so list items are compared by
        /// it.
        /// </summary>
        private int _id = 0;
        /// <summary>
        /// ID
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get
            {
                CanReadProperty("Id", true);
                return this._id;
            }
        }

        private int _customerId = 0;
        /// <summary>
        /// Gets the CustomerID.
        /// </summary>
        /// <value>A <see cref="System.Int32"/> value.</value>
        public int CustomerId
        {
            get
            {
                CanReadProperty("CustomerId", true);
                return this._customerId;
            }
        }

        private string _customerRefId = string.Empty;
        /// <summary>
        /// Gets the IXRAREX CustomerID.
        /// </summary>
        /// <value>A <see cref="System.String"/> value.</value>
        public string CustomerRefId
        {
            get
            {
                CanReadProperty("CustomerRefId", true);
                return this._customerRefId;
            }
        }
        private string _customerName = string.Empty;
        /// <summary>
        /// Gets the CustomerName.
        /// </summary>
        /// <value>A <see cref="System.String"/> value.</value>
        public string CustomerName
        {
            get
            {
                CanReadProperty("CustomerName", true);
                return this._customerName;
            }
        }
        private string _firstName = string.Empty;
        /// <summary>
        /// Gets the FirstName of customer.
        /// </summary>
        /// <value>A <see cref="System.String"/> value.</value>
        public string FirstName
        {
            get
            {
                CanReadProperty("FirstName", true);
                return this._firstName;
            }
        }
        private string _lastName = string.Empty;
        /// <summary>
        /// Gets the LastName of customer.
        /// </summary>
        /// <value>A <see cref="System.String"/> value.</value>
        public string LastName
        {
            get
            {
                CanReadProperty("LastName", true);
                return this._lastName;
            }
        }
        private string _address = string.Empty;
        /// <summary>
        /// Gets the Address.
        /// </summary>
        /// <value>A <see cref="System.String"/> value.</value>
        public string Address
        {
            get
            {
                CanReadProperty("Address", true);
                return this._address;
            }
        }
        /// <summary>
        /// FetchObject never reads an Address2 column, so this always stays empty.
        /// </summary>
        private string _address2 = string.Empty;
        /// <summary>
        /// Gets the Address2.
        /// </summary>
        /// <value>A <see cref="System.String"/> value.</value>
        public string Address2
        {
            get
            {
                CanReadProperty("Address2", true);
                return this._address2;
            }
        }
        private string _city = string.Empty;
        /// <summary>
        /// Gets the City.
        /// </summary>
        /// <value>A <see cref="System.String"/> value.</value>
        public string City
        {
            get
            {
                CanReadProperty("City", true);
                return this._city;
            }
        }
        private string _state = string.Empty;
        /// <summary>
        /// Gets the State.
        /// </summary>
        /// <value>A <see cref="System.String"/> value.</value>
        public string State
        {
            get
            {
                CanReadProperty("State", true);
                return this._state;
            }
        }
        private string _zip = string.Empty;
        /// <summary>
        /// Gets the Zip.
        /// </summary>
        /// <value>A <see cref="System.String"/> value.</value>
        public string Zip
        {
            get
            {
                CanReadProperty("Zip", true);
                return this._zip;
            }
        }
        private string _phone = string.Empty;
        /// <summary>
        /// Gets the Phone.
        /// </summary>
        /// <value>A <see cref="System.String"/> value.</value>
        public string Phone
        {
            get
            {
                CanReadProperty("Phone", true);
                return this._phone;
            }
        }

        private int _locationId = 0;
        /// <summary>
        /// Gets the LocationID.
        /// </summary>
        /// <value>A <see cref="System.Int32"/> value.</value>
        public int LocationId
        {
            get
            {
                CanReadProperty("LocationId", true);
                return this._locationId;
            }
        }

        private string _locationName = string.Empty;
        /// <summary>
        /// Gets the LocationName.
        /// </summary>
        /// <value>A <see cref="System.String"/> value.</value>
        public string LocationName
        {
            get
            {
                CanReadProperty("LocationName", true);
                return this._locationName;
            }
        }

        private int _priceLevel_ID = 0;
        /// <summary>
        /// Gets the PriceLevel_ID.
        /// </summary>
        /// <value>A <see cref="System.Int32"/> value.</value>
        public int PriceLevel_ID
        {
            get
            {
                CanReadProperty("PriceLevel_ID", true);
                return this._priceLevel_ID;
            }
        }
        private string _priceLevelDesc = string.Empty;
        /// <summary>
        /// Gets the PriceLevelDesc.
        /// </summary>
        /// <value>A <see cref="System.String"/> value.</value>
        public string PriceLevelDesc
        {
            get
            {
                CanReadProperty("PriceLevelDesc", true);
                return this._priceLevelDesc;
            }
        }

        private int _year = 0;
        /// <summary>
        /// Gets the Year.
        /// </summary>
        /// <value>A <see cref="System.Int32"/> value.</value>
        public int Year
        {
            get
            {
                CanReadProperty("Year", true);
                return this._year;
            }
        }
        /// <summary>
        /// Equipment sales for this customer, location and year as returned by the lookup.
        /// </summary>
        private decimal _equipmentSales = 0;
        /// <summary>
        /// Gets the EquipmentSales.
        /// </summary>
        /// <value>A <see cref="System.Decimal"/> value.</value>
        public decimal EquipmentSales
        {
            get
            {
                CanReadProperty("EquipmentSales", true);
                return this._equipmentSales;
            }
        }
        /// <summary>
        /// Parts sales in total. Counter and service parts sales are separate columns, and this
        /// class never adds them up or checks them against the total.
        /// </summary>
        private decimal _partsSalesTotal = 0;
        /// <summary>
        /// Gets the PartsSalesTotal.
        /// </summary>
        /// <value>A <see cref="System.Decimal"/> value.</value>
        public decimal PartsSalesTotal
        {
            get
            {
                CanReadProperty("PartsSalesTotal", true);
                return this._partsSalesTotal;
            }
        }
        private decimal _partsSalesCounter = 0;
        /// <summary>
        /// Gets the PartsSalesCounter.
        /// </summary>
        /// <value>A <see cref="System.Decimal"/> value.</value>
        public decimal PartsSalesCounter
        {
            get
            {
                CanReadProperty("PartsSalesCounter", true);
                return this._partsSalesCounter;
            }
        }
        private decimal _partsSalesService = 0;
        /// <summary>
        /// Gets the PartsSalesService.
        /// </summary>
        /// <value>A <see cref="System.Decimal"/> value.</value>
        public decimal PartsSalesService
        {
            get
            {
                CanReadProperty("PartsSalesService", true);
                return this._partsSalesService;
            }
        }
        private decimal _serviceSales = 0;
        /// <summary>
        /// Gets the ServiceSales.
        /// </summary>
        /// <value>A <see cref="System.Decimal"/> value.</value>
        public decimal ServiceSales
        {
            get
            {
                CanReadProperty("ServiceSales", true);
                return this._serviceSales;
            }
        }
        private decimal _rentalSales = 0;
        /// <summary>
        /// Gets the RentalSales.
        /// </summary>
        /// <value>A <see cref="System.Decimal"/> value.</value>
        public decimal RentalSales
        {
            get
            {
                CanReadProperty("RentalSales", true);
                return this._rentalSales;
            }
        }
        protected override object GetIdValue()
        {
            return _id;
        }
#endregion

        #region "Authorization Rules"
        /// <summary>
        /// No authorization rules are added, so the CanReadProperty checks fall back to CSLA's
        /// default.
        /// </summary>
        protected override void AddAuthorizationRules() { }
        #endregion

        #region "Factory Methods"
        internal static IXRAREXCustSalesItem GetIXRAREXCustSalesItem(SafeDataReader dr)
        {
            return new IXRAREXCustSalesItem(dr);
        }

        private IXRAREXCustSalesItem(SafeDataReader dr)
        {
            // Loaded entirely from the current reader row. The reader's position is moved by the
            // list, never here.
            Fetch(dr);
        }
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
            // get child objects
            FetchChildren(dr);
        }
        private void FetchObject(SafeDataReader dr)
        {
            // Every column listed here must be in the GetIXRAREXCustSalesLookup result. There is no
            // try/catch, so a missing column throws and the list fetch fails.
            _id = dr.GetInt32("ID");
            _customerId = dr.GetInt32("Customer_ID");
            _customerRefId = dr.GetString("CustomerRefID");
            _customerName = dr.GetString("Customer_Name");
            _firstName = dr.GetString("First_Name");
            _lastName = dr.GetString("Last_Name");
            _address = dr.GetString("Address");
            _city = dr.GetString("City");
            _state = dr.GetString("State");
            _zip = dr.GetString("Zip");
            _phone = dr.GetString("Phone");
            _locationId = dr.GetInt32("Location_ID");
            _locationName = dr.GetString("Location_Name");
            _priceLevel_ID = dr.GetInt32("PriceLevel_ID");
            _priceLevelDesc = dr.GetString("PriceLevelDesc");
            _year = dr.GetInt32("Year");
            _equipmentSales = dr.GetDecimal("EquipmentSales");
            _partsSalesTotal = dr.GetDecimal("PartsSalesTotal");
            _partsSalesCounter = dr.GetDecimal("PartsSalesCounter");
            _partsSalesService = dr.GetDecimal("PartsSalesService");
            _serviceSales = dr.GetDecimal("ServiceSales");
            _rentalSales = dr.GetDecimal("RentalSales");
        }
        private void FetchChildren(SafeDataReader dr)
        {}
#endregion
    }
}
