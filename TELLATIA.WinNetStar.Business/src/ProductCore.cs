/*
 * ProductCore is a child business object for one core record, loaded from a reader row and saved
 * with stored procedures inside a transaction that the parent supplies. A fetched row carries the
 * record's own columns plus joined customer, contact, address, location and invoice columns, which
 * the object exposes but never writes back. A new instance gets a temporary negative id; Insert
 * replaces it with the id that AddProductCore returns. Update and DeleteSelf then use that id to
 * address the row. SetCoreID gives a record a per-location sequential core number, retrying when
 * the counter save reports a concurrency clash, and Quantity and Price keep the sale amount in
 * step with their product.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Csla;
using Csla.Validation;
using Csla.Data;
using TELLATIA.WinNetStar.Business;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Marked as a child in both constructors, so it is saved only through the internal Insert,
    /// Update and DeleteSelf calls, each of which takes the parent's SqlTransaction. It is
    /// Serializable so it can cross the data portal.
    /// </summary>
    [Serializable()]
    public class ProductCore : BusinessBase<ProductCore>
    {
        /// <summary>
        /// This key and gSellSurrogateKey below are held only in memory. Neither the insert
        /// parameters nor the update parameters include them, and Fetch never sets them.
        /// </summary>
        public Guid gBuySurrogateKey
        {
            get { return _gBuySurrogateKey; }
            set { _gBuySurrogateKey = value; }
        }
        public Guid gSellSurrogateKey
        {
            get { return _gSellSurrogateKey; }
            set { _gSellSurrogateKey = value; }
        }

        /// <summary>
        /// eInvalid is 0, and the save code turns a zero document type into a database NULL. A NULL
        /// column read back through the SafeDataReader gives 0, which casts to eInvalid again.
        /// </summary>
        public enum eCoreDocumentType : int
        {
            eInvalid = 0,
            ePOS = 1,
            eService = 2,
        }

        #region Business Properties and Methods
        /// <summary>
        /// Holds a negative temporary value from the constructor until ExecuteInsert overwrites it
        /// with the database's output id. GetIdValue returns it as the object's identity.
        /// </summary>
        private int _databaseId;
        private int _productId;
        private int _customerId;
        private int _saleposdocumentId;
        private int _saleposdocumentdetailId;
        private int _buyposdocumentId;
        private int _buyposdocumentdetailId;
        /// <summary>
        /// Zero means that no core number has been assigned yet. SetCoreID acts only in that case,
        /// and the save code writes a zero as NULL.
        /// </summary>
        private int _coreId;
        /// <summary>
        /// A cost or price of exactly zero is saved as NULL, and the SafeDataReader reads NULL back
        /// as 0, so zero survives a save and reload.
        /// </summary>
        private decimal _cost;
        private decimal _price;
        private int _taxStatusId;

        internal bool _parentSaleInvoice;
        internal bool _parentBuyInvoice;

        /// <summary>
        /// Assigns the next core number for the location only when the core has none. Each pass
        /// loads the location's counter, increments it, copies it to the core and saves the
        /// counter. For example, with the counter at 41 the core gets 42. If the save fails with a
        /// "Concurrency" business exception, the loop reloads the counter, which might now read 42,
        /// and the core gets 43.
        /// </summary>
        public static void SetCoreID(ProductCore core, int locationid)
        {
            if (core.CoreId == 0)
            {
                // The loop exits only through the break after a successful save or through a
                // rethrown exception. Repeated concurrency failures keep it retrying with no
                // limit.
                while (true)
                {
                    // Reloading on every pass is what lets a retry start from the value another
                    // caller has just saved, instead of incrementing the same stale number again.
                    ProductCoreID corecontrol = ProductCoreID.GetProductCoreID(locationid);
                    corecontrol.CoreID++;
                    // The core takes the number before the counter is saved. If the save throws
                    // anything other than a concurrency failure, the core keeps this number even
                    // though the counter was not advanced.
                    core.CoreId = corecontrol.CoreID;

                    try
                    {
                        corecontrol.Save();
                    }
                    catch (Csla.DataPortalException ex)
                    {
                        // Only a business exception whose message is exactly "Concurrency" leads
                        // to a retry. Every other data portal failure propagates to the caller.
                        if (ex.BusinessException.Message == "Concurrency")
                        {
                            continue;
                        }
                        else
                        {
                            throw ex;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }

                    // Reached only after corecontrol.Save() returns without an exception.
                    break;
                }
            }
        }

        public enum CoreStatus : int
        {
            eNA = 0,
            eCharged = 1,
            eReturned = 2,
            eShipped = 3
        }
        private bool _selected = false;

        /// <summary>
        /// Both document types are saved along with their document and detail ids, and Fetch reads
        /// them from integer columns.
        /// </summary>
        private ProductCore.eCoreDocumentType _buyposdocumentType;
        public ProductCore.eCoreDocumentType BuyPOSDocumentType
        {
            get { return _buyposdocumentType; }
            set { _buyposdocumentType = value; }
        }

        private ProductCore.eCoreDocumentType _saleposdocumentType;
        public ProductCore.eCoreDocumentType SalePOSDocumentType
        {
            get { return _saleposdocumentType; }
            set { _saleposdocumentType = value; }
        }

        /// <summary>
        /// The 8-byte array is only an initial value. FetchObject replaces it with whatever the
        /// DocumentCheckStamp column holds, and the object itself never saves it.
        /// </summary>
        private byte[] _documentCheckStamp = new byte[8];
        public byte[] DocumentCheckStamp
        {
            get { return _documentCheckStamp; }
        }

        private int _documentCheckID;
        public int DocumentCheckID
        {
            get { return _documentCheckID; }
        }



        private string _customer = string.Empty;
        /// <summary>
        /// Plain setters such as this one, Selected and the location and part fields write the
        /// field without calling PropertyHasChanged. Changing them alone does not make the object
        /// dirty, and Insert and Update return early for a clean object.
        /// </summary>
        public string Customer
        {
            get { return _customer; }
            set { _customer = value; }
        }

        /// <summary>
        /// LinkID is sent on every insert and update, but its setter does not mark the object
        /// dirty. A change to it reaches the database only if another change makes the object
        /// dirty.
        /// </summary>
        private Guid _linkID = Guid.Empty;
        public Guid LinkID
        {
            get { return _linkID; }
            set { _linkID = value; }
        }

        /// <summary>
        /// Copies the item's description and builds the item number from its part number, vendor
        /// code and division. Both values go straight into fields, so neither step calls
        /// PropertyHasChanged.
        /// </summary>
        public void SetCoreInfo(ProductItem core)
        {
            _description = core.Description;

            SetItemNumber(core.PartNumber, core.OemVendorCode, core.OemDivision);
        }

        public bool Selected
        {
            get { return _selected; }
            set { _selected = value; }
        }

        /// <summary>
        /// Starts at 1 and is neither fetched nor saved. Setting it recomputes the in-memory sale
        /// amount from the current price.
        /// </summary>
        private int _quantity = 1;
        public int Quantity
        {
            get { return _quantity; }
            set { _quantity = value; _saleamount = Total; }
        }

        /// <summary>
        /// Computed on each read and never stored. For example, quantity 3 and price 12.50 give
        /// 37.50.
        /// </summary>
        public decimal Total
        {
            get { return (_quantity * _price); }
        }

        /// <summary>
        /// This field and the contact, business-address, ship-to-address and service-issue fields
        /// below are filled only by FetchObject and have no setters. The save parameters do not
        /// include them.
        /// </summary>
        private string _customerName = string.Empty;
        public string CustomerName
        {
            get { return _customerName; }
        }

        private string _primaryContact_Name = string.Empty;
        public string PrimaryContact_Name
        {
            get { return _primaryContact_Name; }
        }

        private string _primaryContact_PhoneNumber = string.Empty;
        public string PrimaryContact_PhoneNumber
        {
            get { return _primaryContact_PhoneNumber; }
        }

        private string _primaryContact_MobilePhoneNumber = string.Empty;
        public string PrimaryContact_MobilePhoneNumber
        {
            get { return _primaryContact_MobilePhoneNumber; }
        }

        private string _primaryContact_Email = string.Empty;
        public string PrimaryContact_Email
        {
            get { return _primaryContact_Email; }
        }


        private string _businessAddress_Address1 = string.Empty;
        public string BusinessAddress_Address1
        {
            get { return _businessAddress_Address1; }
        }

        private string _businessAddress_Address2 = string.Empty;
        public string BusinessAddress_Address2
        {
            get { return _businessAddress_Address2; }
        }

        private string _businessAddress_City = string.Empty;
        public string BusinessAddress_City
        {
            get { return _businessAddress_City; }
        }

        private string _businessAddress_State = string.Empty;
        public string BusinessAddress_State
        {
            get { return _businessAddress_State; }
        }

        private string _businessAddress_PostalCode = string.Empty;
        public string BusinessAddress_PostalCode
        {
            get { return _businessAddress_PostalCode; }
        }

        private string _businessAddress_County = string.Empty;
        public string BusinessAddress_County
        {
            get { return _businessAddress_County; }
        }

        private string _businessAddress_Country = string.Empty;
        public string BusinessAddress_Country
        {
            get { return _businessAddress_Country; }
        }


        private string _businessEmail = string.Empty;
        public string BusinessEmail
        {
            get { return _businessEmail; }
        }

        private string _businessFaxNumber = string.Empty;
        public string BusinessFaxNumber
        {
            get { return _businessFaxNumber; }
        }

        private string _businessPhoneNumber = string.Empty;
        public string BusinessPhoneNumber
        {
            get { return _businessPhoneNumber; }
        }

        private string _shipToAddress_Address1 = string.Empty;
        public string ShipToAddress_Address1
        {
            get { return _shipToAddress_Address1; }
        }

        private string _shipToAddress_Address2 = string.Empty;
        public string ShipToAddress_Address2
        {
            get { return _shipToAddress_Address2; }
        }

        private string _shipToAddress_City = string.Empty;
        public string ShipToAddress_City
        {
            get { return _shipToAddress_City; }
        }

        private string _shipToAddress_State = string.Empty;
        public string ShipToAddress_State
        {
            get { return _shipToAddress_State; }
        }

        private string _shipToAddress_PostalCode = string.Empty;
        public string ShipToAddress_PostalCode
        {
            get { return _shipToAddress_PostalCode; }
        }

        private string _shipToAddress_County = string.Empty;
        public string ShipToAddress_County
        {
            get { return _shipToAddress_County; }
        }

        private string _shipToAddress_Country = string.Empty;
        public string ShipToAddress_Country
        {
            get { return _shipToAddress_Country; }
        }

        private string _shipToAddress_Attention = string.Empty;
        public string ShipToAddress_Attention
        {
            get { return _shipToAddress_Attention; }
        }

        private string _shipToAddress_TaxGroup = string.Empty;
        public string ShipToAddress_TaxGroup
        {
            get { return _shipToAddress_TaxGroup; }
        }


        private string _serviceIssueType = string.Empty;
        public string ServiceIssueType
        {
            get { return _serviceIssueType; }
        }


        #endregion

        #region Factory Methods


        /// <summary>
        /// The only way to create an instance from outside, because both constructors are private.
        /// NewProductCore creates an unsaved record, and GetProductCore loads one from the reader's
        /// current row.
        /// </summary>
        internal static ProductCore NewProductCore()
        {
            return new ProductCore();
        }

        internal static ProductCore GetProductCore(SafeDataReader dr)
        {
            return new ProductCore(dr);
        }
        #endregion

        #region Constructors
        /// <summary>
        /// The field initializers have already run, so LastModifiedBy holds the current user's name
        /// and the modified date holds today when the rules are checked.
        /// </summary>
        private ProductCore()
        { /* require use of factory methods */
            // _lastId is static and starts at -1, so the first new instance gets -2 and the next
            // gets -3. The Interlocked decrement keeps ids distinct even when objects are created
            // on several threads.
            _databaseId = System.Threading.Interlocked.Decrement(ref _lastId);
            // Checking the rules at creation means broken rules, such as an empty LastModifiedBy,
            // show at once instead of waiting for the first property change.
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        /// <summary>
        /// Marked as a child before loading, so the fetched object belongs to the parent's save.
        /// </summary>
        private ProductCore(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }
        #endregion

        #region Fetch

        /// <summary>
        /// The order matters. The row is copied in first, then MarkOld makes later saves take the
        /// Update path, and the rules run against the loaded values. FetchChildren has no body.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            this.FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();
            FetchChildren(dr);

        }

        private void FetchObject(SafeDataReader dr)
        {
            // SafeDataReader getters return 0, an empty string or Guid.Empty for NULL columns.
            // That is how the NULLs written by the save code come back as zero and empty values.
            _databaseId = dr.GetInt32("Database_ID");
            _linkID = dr.GetGuid("Link_ID");
            _productId = dr.GetInt32("Product_ID");
            _customerId = dr.GetInt32("Customer_ID");
            _cost = dr.GetDecimal("Cost");
            _price = dr.GetDecimal("Price");
            _itemNumber = dr.GetString("ItemNumber");
            _description = dr.GetString("Description");
            
            _saleposdocumentId = dr.GetInt32("SalePOSDocument_ID");
            _saleposdocumentdetailId = dr.GetInt32("SalePOSDocumentDetail_ID");
            // The raw integer is cast straight to the enum, so a value with no named member is
            // kept as it is.
            _saleposdocumentType = (ProductCore.eCoreDocumentType)dr.GetInt32("SalePOSDocumentType");
            _buyposdocumentId = dr.GetInt32("BuyPOSDocument_ID");
            _buyposdocumentdetailId = dr.GetInt32("BuyPOSDocumentDetail_ID");
            _buyposdocumentType = (ProductCore.eCoreDocumentType)dr.GetInt32("BuyPOSDocumentType");
            // Passing the field's own EmptyIsMin setting, false from its initializer, keeps a NULL
            // column treated as an empty date in the same way a new object treats it.
            _expDate = dr.GetSmartDate("ExpDate", _expDate.EmptyIsMin);
            _coreId = dr.GetInt32("Core_ID");
            _status = dr.GetString("Status");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            _taxStatusId = dr.GetInt32("TaxStatus_ID");
            _partNumber = dr.GetString("PartNumber");
            _oemVendor = dr.GetString("OemVendor");
            _oemDivision = dr.GetString("OemDivision");
            _pricebook = dr.GetString("PriceBook");
            // The invoice and location columns loaded from here to BuyLocation are only read. The
            // insert and update parameter lists do not include them.
            _saleInvoiceNumber = dr.GetInt32("SaleInvoiceNumber");
            _saleInvoiceDate = dr.GetSmartDate("SaleInvoiceDate", _saleInvoiceDate.EmptyIsMin);
            _saleLocationID = dr.GetInt32("SaleLocationID");
            // The stored sale amount is loaded as it is, not recomputed from price, because
            // Quantity is not loaded and stays 1.
            _saleamount = dr.GetDecimal("SaleAmount");
            _buyInvoiceNumber = dr.GetInt32("BuyInvoiceNumber");
            _buyInvoiceDate = dr.GetSmartDate("BuyInvoiceDate", _buyInvoiceDate.EmptyIsMin);
            _buyLocationID = dr.GetInt32("BuyLocationID");
            _buyamount = dr.GetDecimal("BuyAmount");
            _saleLocation = dr.GetString("SaleLocation");
            _buyLocation = dr.GetString("BuyLocation");
            _documentCheckID = dr.GetInt32("DocumentCheckID");
            // This column is read through the raw indexer rather than a SafeDataReader getter, so
            // the row must hold bytes there. A DBNull value does not cast to byte[].
            _documentCheckStamp = (byte[])(dr["DocumentCheckStamp"]);
            _customerName = dr.GetString("CustomerName");
            _primaryContact_Name = dr.GetString("PrimaryContact_Name");
            _primaryContact_PhoneNumber = dr.GetString("PrimaryContact_PhoneNumber");
            _primaryContact_MobilePhoneNumber = dr.GetString("PrimaryContact_MobilePhoneNumber");
            _primaryContact_Email = dr.GetString("PrimaryContact_Email");
            _businessAddress_Address1 = dr.GetString("BusinessAddress_Address1");
            _businessAddress_Address2 = dr.GetString("BusinessAddress_Address2");
            _businessAddress_City = dr.GetString("BusinessAddress_City");
            _businessAddress_State = dr.GetString("BusinessAddress_State");
            _businessAddress_PostalCode = dr.GetString("BusinessAddress_PostalCode");
            _businessAddress_County = dr.GetString("BusinessAddress_County");
            _businessAddress_Country = dr.GetString("BusinessAddress_Country");
            _businessEmail = dr.GetString("BusinessEmail");
            _businessFaxNumber = dr.GetString("BusinessFaxNumber");
            _businessPhoneNumber = dr.GetString("BusinessPhoneNumber");
            _shipToAddress_Address1 = dr.GetString("ShipToAddress_Address1");
            _shipToAddress_Address2 = dr.GetString("ShipToAddress_Address2");
            _shipToAddress_City = dr.GetString("ShipToAddress_City");
            _shipToAddress_State = dr.GetString("ShipToAddress_State");
            _shipToAddress_PostalCode = dr.GetString("ShipToAddress_PostalCode");
            _shipToAddress_County = dr.GetString("ShipToAddress_County");
            _shipToAddress_Country = dr.GetString("ShipToAddress_Country");
            _shipToAddress_Attention = dr.GetString("ShipToAddress_Attention");
            _shipToAddress_TaxGroup = dr.GetString("ShipToAddress_TaxGroup");
            _serviceIssueType = dr.GetString("ServiceIssueType");
        }

        private void FetchChildren(SafeDataReader dr) { }

        #endregion

        #region Insert

        /// <summary>
        /// Does nothing for a clean object. Otherwise it inserts the row, marks the object old so
        /// the next save updates, and then calls the empty UpdateChildren.
        /// </summary>
        internal void Insert(SqlTransaction tr)
        {
            if (!IsDirty)
                return;

            ExecuteInsert(tr);
            MarkOld();
            UpdateChildren(tr);
        }

        /// <summary>
        /// CommandTimeout 0 removes the ADO.NET time limit, so the call waits as long as the
        /// procedure runs. It reuses the transaction's connection so the insert commits or rolls
        /// back with the parent's save.
        /// </summary>
        private void ExecuteInsert(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "AddProductCore";

                AddInsertParameters(cm);
                cm.ExecuteNonQuery();
                // The procedure's output replaces the negative temporary id. From here on, the
                // update and delete procedures address the row by this value.
                _databaseId = (int)cm.Parameters["@NewDatabase_ID"].Value;
            }
        }

        /// <summary>
        /// Most optional values follow one rule: zero numbers, the zero enum member and empty
        /// strings go to the database as NULL. Customer_ID and Link_ID are always sent as they are,
        /// so a customer id of 0 is stored as 0, not NULL.
        /// </summary>
        private void AddInsertParameters(System.Data.SqlClient.SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Customer_ID", _customerId);
            cm.Parameters.AddWithValue("@Link_ID", _linkID);
            if (_productId != 0) { cm.Parameters.AddWithValue("@Product_ID", _productId); } else { cm.Parameters.AddWithValue("@Product_ID", DBNull.Value); }
            if (_cost != 0) { cm.Parameters.AddWithValue("@Cost", _cost); } else { cm.Parameters.AddWithValue("@Cost", DBNull.Value); }
            if (_price != 0) { cm.Parameters.AddWithValue("@Price", _price); } else { cm.Parameters.AddWithValue("@Price", DBNull.Value); }
            if (_itemNumber.Length > 0) { cm.Parameters.AddWithValue("@ItemNumber", _itemNumber); } else { cm.Parameters.AddWithValue("@ItemNumber", DBNull.Value); }
            if (_description.Length > 0) { cm.Parameters.AddWithValue("@Description", _description); } else { cm.Parameters.AddWithValue("@Description", DBNull.Value); }

            if (_saleposdocumentId != 0) { cm.Parameters.AddWithValue("@SalePOSDocument_ID", _saleposdocumentId); } else { cm.Parameters.AddWithValue("@SalePOSDocument_ID", DBNull.Value); }
            if (_saleposdocumentdetailId != 0) { cm.Parameters.AddWithValue("@SalePOSDocumentDetail_ID", _saleposdocumentdetailId); } else { cm.Parameters.AddWithValue("@SalePOSDocumentDetail_ID", DBNull.Value); }
            // eInvalid compares equal to 0 here, so it is saved as NULL, while ePOS and eService
            // are saved as their enum values.
            if (_saleposdocumentType != 0) { cm.Parameters.AddWithValue("@SalePOSDocumentType", _saleposdocumentType); } else { cm.Parameters.AddWithValue("@SalePOSDocumentType", DBNull.Value); }
            if (_buyposdocumentId != 0) { cm.Parameters.AddWithValue("@BuyPOSDocument_ID", _buyposdocumentId); } else { cm.Parameters.AddWithValue("@BuyPOSDocument_ID", DBNull.Value); }
            if (_buyposdocumentdetailId != 0) { cm.Parameters.AddWithValue("@BuyPOSDocumentDetail_ID", _buyposdocumentdetailId); } else { cm.Parameters.AddWithValue("@BuyPOSDocumentDetail_ID", DBNull.Value); }
            if (_buyposdocumentType != 0) { cm.Parameters.AddWithValue("@BuyPOSDocumentType", _buyposdocumentType); } else { cm.Parameters.AddWithValue("@BuyPOSDocumentType", DBNull.Value); }
            // A CSLA SmartDate gives DBNull as its DBValue when the date is empty, so an unset
            // expiry date is stored as NULL.
            cm.Parameters.AddWithValue("@ExpDate", _expDate.DBValue);
            if (_coreId != 0) { cm.Parameters.AddWithValue("@Core_ID", _coreId); } else { cm.Parameters.AddWithValue("@Core_ID", DBNull.Value); }
            if (_status.Length > 0) { cm.Parameters.AddWithValue("@Status", _status); } else { cm.Parameters.AddWithValue("@Status", DBNull.Value); }
            if (_taxStatusId != 0) { cm.Parameters.AddWithValue("@TaxStatus_ID", _taxStatusId); } else { cm.Parameters.AddWithValue("@TaxStatus_ID", DBNull.Value); }
            // An insert does not restamp these values. It saves the user name and date captured
            // when the object was constructed, unless they were changed through the properties.
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            // The current temporary id is supplied only as a placeholder value. Because the
            // direction is switched to Output, the procedure's new id comes back through this
            // parameter.
            cm.Parameters.AddWithValue("@NewDatabase_ID", _databaseId);
            cm.Parameters["@NewDatabase_ID"].Direction = System.Data.ParameterDirection.Output;
        }

        #endregion

        #region Update

        /// <summary>
        /// Writes the row only when the object reports itself dirty. The later UpdateChildren call
        /// has no body.
        /// </summary>
        internal void Update(SqlTransaction tr)
        {
            if (!IsDirty) return;

            if (base.IsDirty)
            {
                ExecuteUpdate(tr);
                MarkOld();
            }

            UpdateChildren(tr);
        }

        /// <summary>
        /// Stamps the current user and time on every update before the parameters are built. These
        /// fields are set directly, so the validation rules are not rerun for them.
        /// </summary>
        private void ExecuteUpdate(System.Data.SqlClient.SqlTransaction tr)
        {
            _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);

            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateProductCore";

                AddUpdateParameters(cm);

                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(System.Data.SqlClient.SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Database_ID", _databaseId);
            cm.Parameters.AddWithValue("@Link_ID", _linkID);
            cm.Parameters.AddWithValue("@Customer_ID", _customerId);
            if (_productId != 0) { cm.Parameters.AddWithValue("@Product_ID", _productId); } else { cm.Parameters.AddWithValue("@Product_ID", DBNull.Value); }
            if (_cost != 0) { cm.Parameters.AddWithValue("@Cost", _cost); } else { cm.Parameters.AddWithValue("@Cost", DBNull.Value); }
            if (_price != 0) { cm.Parameters.AddWithValue("@Price", _price); } else { cm.Parameters.AddWithValue("@Price", DBNull.Value); }
            if (_itemNumber.Length > 0) { cm.Parameters.AddWithValue("@ItemNumber", _itemNumber); } else { cm.Parameters.AddWithValue("@ItemNumber", DBNull.Value); }
            if (_description.Length > 0) { cm.Parameters.AddWithValue("@Description", _description); } else { cm.Parameters.AddWithValue("@Description", DBNull.Value); }

            if (_saleposdocumentId != 0) { cm.Parameters.AddWithValue("@SalePOSDocument_ID", _saleposdocumentId); } else { cm.Parameters.AddWithValue("@SalePOSDocument_ID", DBNull.Value); }
            if (_saleposdocumentdetailId != 0) { cm.Parameters.AddWithValue("@SalePOSDocumentDetail_ID", _saleposdocumentdetailId); } else { cm.Parameters.AddWithValue("@SalePOSDocumentDetail_ID", DBNull.Value); }
            if (_saleposdocumentType != 0) { cm.Parameters.AddWithValue("@SalePOSDocumentType", _saleposdocumentType); } else { cm.Parameters.AddWithValue("@SalePOSDocumentType", DBNull.Value); }
            if (_buyposdocumentId != 0) { cm.Parameters.AddWithValue("@BuyPOSDocument_ID", _buyposdocumentId); } else { cm.Parameters.AddWithValue("@BuyPOSDocument_ID", DBNull.Value); }
            if (_buyposdocumentdetailId != 0) { cm.Parameters.AddWithValue("@BuyPOSDocumentDetail_ID", _buyposdocumentdetailId); } else { cm.Parameters.AddWithValue("@BuyPOSDocumentDetail_ID", DBNull.Value); }
            if (_buyposdocumentType != 0) { cm.Parameters.AddWithValue("@BuyPOSDocumentType", _buyposdocumentType); } else { cm.Parameters.AddWithValue("@BuyPOSDocumentType", DBNull.Value); }
            cm.Parameters.AddWithValue("@ExpDate", _expDate.DBValue);
            if (_coreId != 0) { cm.Parameters.AddWithValue("@Core_ID", _coreId); } else { cm.Parameters.AddWithValue("@Core_ID", DBNull.Value); }
            if (_status.Length > 0) { cm.Parameters.AddWithValue("@Status", _status); } else { cm.Parameters.AddWithValue("@Status", DBNull.Value); }
            if (_taxStatusId != 0) { cm.Parameters.AddWithValue("@TaxStatus_ID", _taxStatusId); } else { cm.Parameters.AddWithValue("@TaxStatus_ID", DBNull.Value); }
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
        }

        private void UpdateChildren(SqlTransaction tr) { }


        #endregion

        #region Delete

        /// <summary>
        /// Skips objects that are clean, and skips new ones because they have no database row.
        /// </summary>
        internal void DeleteSelf(SqlTransaction tr)
        {
            // if we're not dirty then don't update the database
            if (!IsDirty)
                return;

            // if we're new then don't update the database
            if (this.IsNew)
                return;

            ExecuteDelete(tr);
            // After the row is deleted the object counts as new again, so saving it later would go
            // through Insert and create a new row.
            MarkNew();
        }

        /// <summary>
        /// Deletes by the database id alone, inside the parent's transaction, with no command time
        /// limit.
        /// </summary>
        private void ExecuteDelete(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeleteProductCore";

                cm.Parameters.AddWithValue("@Database_ID", _databaseId);

                cm.ExecuteNonQuery();
            }
        }

        #endregion

        #region Business Rules

        public string SaleLocation
        {
            get { return _saleLocation; }
            set { _saleLocation = value; }
        }
        public string PartNumber
        {
            get { return _partNumber; }
            set { _partNumber = value; }
        }
        public string OemVendor
        {
            get { return _oemVendor; }
            set { _oemVendor = value; }
        }
        public string OemDivision
        {
            get { return _oemDivision; }
            set { _oemDivision = value; }
        }

        public string Pricebook
        {
            get { return _pricebook; }
            set { _pricebook = value; }
        }


        /// <summary>
        /// A nonzero invoice number changes what Description reads and how its setter strips the
        /// invoice suffix.
        /// </summary>
        public int SaleInvoiceNumber
        {
            get { return _saleInvoiceNumber; }
            set { _saleInvoiceNumber = value; }
        }

        public int SaleLocationID
        {
            get { return _saleLocationID; }
            set { _saleLocationID = value; }
        }

        /// <summary>
        /// The Quantity and Price setters overwrite this value with their product. A value set here
        /// lasts only until one of them changes.
        /// </summary>
        public decimal SaleAmount
        {
            get { return _saleamount; }
            set { _saleamount = value; }
        }

        public int BuyInvoiceNumber
        {
            get { return _buyInvoiceNumber; }
        }

        /// <summary>
        /// Returned as the SmartDate's text, so an empty date gives an empty string instead of a
        /// DateTime.
        /// </summary>
        public string BuyInvoiceDate
        {
            get { return _buyInvoiceDate.ToString(); }
        }

        public int BuyLocationID
        {
            get { return _buyLocationID; }
        }

        public decimal Buyamount
        {
            get { return _buyamount; }
        }

        /// <summary>
        /// Not persisted by the insert or update procedures. A value set here lasts only in memory.
        /// </summary>
        public DateTime SaleInvoiceDate
        {
            get { return _saleInvoiceDate.Date; }
            set { _saleInvoiceDate.Date = value; }
        }
        private string _buyLocation = string.Empty;
        public string BuyLocation
        {
            get { return _buyLocation; }
        }
        private string _saleLocation = string.Empty;
        private string _partNumber = string.Empty;
        private string _oemVendor = string.Empty;
        private string _oemDivision = string.Empty;
        private string _pricebook = string.Empty;
        /// <summary>
        /// The false argument makes an empty date count as the maximum date in comparisons.
        /// </summary>
        private SmartDate _saleInvoiceDate = new SmartDate(false);

        private int _saleInvoiceNumber;
        private int _saleLocationID;
        private decimal _saleamount;
        private int _buyInvoiceNumber;
        private int _buyLocationID;
        private decimal _buyamount;
        private SmartDate _buyInvoiceDate = new SmartDate(false);

        /// <summary>
        /// Builds part-vendor, then adds "-division" when the division is not the empty string. For
        /// example, "A100", "ACM" and "E" give "A100-ACM-E", and an empty division gives
        /// "A100-ACM". A null division is not equal to "", so the method appends a dash followed by
        /// nothing, giving "A100-ACM-".
        /// </summary>
        public void SetItemNumber(string partnumber, string oemvendor, string oemdivision)
        {
            _itemNumber = partnumber + "-" + oemvendor;
            if (oemdivision != "")
            {
                _itemNumber = _itemNumber + "-" + oemdivision;
            }
        }
        /// <summary>
        /// CSLA uses this value as the object's identity. The distinct negative temporary ids keep
        /// unsaved instances apart until each one gets its real id.
        /// </summary>
        protected override object GetIdValue()
        {
            return _databaseId;
        }

        #endregion

        #region Properties
        /// <summary>
        /// The attribute marks DatabaseId as the primary key and an identity column for designers
        /// and data-binding tools.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int DatabaseId
        {
            get
            {
                // With the true argument, CanReadProperty throws when reading the property is not
                // allowed, instead of returning false.
                CanReadProperty("DatabaseId", true);
                return _databaseId;
            }
        }

        public int ProductId
        {
            get
            {
                CanReadProperty("ProductId", true);
                return _productId;
            }
            set
            {
                // The equality guard means that writing the same value again neither marks the
                // object dirty nor raises a change notification.
                CanWriteProperty("ProductId", true);
                if (!_productId.Equals(value))
                {
                    _productId = value;
                    PropertyHasChanged("ProductId");
                }
            }
        }
        public int TaxStatusId
        {
            get
            {
                CanReadProperty("TaxStatusId", true);
                return _taxStatusId;
            }
            set
            {
                CanWriteProperty("TaxStatusId", true);
                if (!_taxStatusId.Equals(value))
                {
                    _taxStatusId = value;
                    PropertyHasChanged("TaxStatusId");
                }
            }
        }

        public int CustomerId
        {
            get
            {
                CanReadProperty("CustomerId", true);
                return _customerId;
            }
            set
            {
                CanWriteProperty("CustomerId", true);
                if (!_customerId.Equals(value))
                {
                    _customerId = value;
                    PropertyHasChanged("CustomerId");
                }
            }
        }

        public decimal Cost
        {
            get
            {
                CanReadProperty("Cost", true);
                return _cost;
            }
            set
            {
                CanWriteProperty("Cost", true);
                if (!_cost.Equals(value))
                {
                    _cost = value;
                    PropertyHasChanged("Cost");
                }
            }
        }

        public decimal Price
        {
            get
            {
                CanReadProperty("Price", true);
                return _price;
            }
            set
            {
                CanWriteProperty("Price", true);
                if (!_price.Equals(value))
                {
                    _price = value;
                    // The sale amount is recomputed before the change notification, so listeners
                    // already see the new total. For example, quantity 2 and a price of 5 give 10.
                    _saleamount = Total;
                    PropertyHasChanged("Price");
                }
            }
        }

        public string ItemNumber
        {
            get
            {
                CanReadProperty("ItemNumber", true);
                return _itemNumber;
            }
            set
            {
                CanWriteProperty("ItemNumber", true);
                // A null is stored as an empty string, so the field is never null and the Length
                // checks in the save code stay valid.
                if (value == null) value = string.Empty;
                if (!_itemNumber.Equals(value))
                {
                    _itemNumber = value;
                    PropertyHasChanged("ItemNumber");
                }
            }
        }

        public string Description
        {
            get
            {
                CanReadProperty("Description", true);

                // With invoice number 1234 and a stored description of "Alternator core", this
                // returns "Alternator core (Inv. 1234)". An invoice number of 0 returns the stored
                // text unchanged.
                if (this.SaleInvoiceNumber != 0)
                {
                    return _description + " (Inv. " + this.SaleInvoiceNumber.ToString() + ")";
                }
                else
                {
                    return _description;
                }
            }
            set
            {
                CanWriteProperty("Description", true);
                if (value == null) value = string.Empty;
                if (this.SaleInvoiceNumber != 0)
                {
                    // For example, with invoice number 1234, writing "Alternator core (Inv. 1234)"
                    // stores "Alternator core". Ordinal matching means the suffix has to match
                    // exactly, including case.
                    string suffix = " (Inv. " + this.SaleInvoiceNumber.ToString() + ")";
                    if (value.EndsWith(suffix, StringComparison.Ordinal))
                        value = value.Substring(0, value.Length - suffix.Length);
                }
                // The setter compares against the stored description without the invoice suffix.
                // A displayed value written back has that suffix removed first, so the stored
                // text stays without it.
                if (!_description.Equals(value))
                {
                    _description = value;
                    PropertyHasChanged("Description");
                }
            }
        }

        public int SaleposdocumentId
        {
            get
            {
                CanReadProperty("SaleposdocumentId", true);
                return _saleposdocumentId;
            }
            set
            {
                CanWriteProperty("SaleposdocumentId", true);
                if (!_saleposdocumentId.Equals(value))
                {
                    _saleposdocumentId = value;
                    PropertyHasChanged("SaleposdocumentId");
                }
            }
        }

        public int SaleposdocumentdetailId
        {
            get
            {
                CanReadProperty("SaleposdocumentdetailId", true);
                return _saleposdocumentdetailId;
            }
            set
            {
                CanWriteProperty("SaleposdocumentdetailId", true);
                if (!_saleposdocumentdetailId.Equals(value))
                {
                    _saleposdocumentdetailId = value;
                    PropertyHasChanged("SaleposdocumentdetailId");
                }
            }
        }

        public int BuyposdocumentId
        {
            get
            {
                CanReadProperty("BuyposdocumentId", true);
                return _buyposdocumentId;
            }
            set
            {
                CanWriteProperty("BuyposdocumentId", true);
                if (!_buyposdocumentId.Equals(value))
                {
                    _buyposdocumentId = value;
                    PropertyHasChanged("BuyposdocumentId");
                }
            }
        }

        public int BuyposdocumentdetailId
        {
            get
            {
                CanReadProperty("BuyposdocumentdetailId", true);
                return _buyposdocumentdetailId;
            }
            set
            {
                CanWriteProperty("BuyposdocumentdetailId", true);
                if (!_buyposdocumentdetailId.Equals(value))
                {
                    _buyposdocumentdetailId = value;
                    PropertyHasChanged("BuyposdocumentdetailId");
                }
            }
        }

        public DateTime ExpDate
        {
            get
            {
                CanReadProperty("ExpDate", true);
                return _expDate.Date;
            }
            set
            {
                CanWriteProperty("ExpDate", true);
                // The new date is assigned through the SmartDate's Date property, so the field
                // keeps its setting that an empty date counts as the maximum.
                if (!_expDate.Equals(value))
                {
                    _expDate.Date = value;
                    PropertyHasChanged("ExpDate");
                }
            }
        }

        /// <summary>
        /// Written by SetCoreID. Going through this setter marks the object dirty, so a core that
        /// has just been numbered is saved by the next Update.
        /// </summary>
        public int CoreId
        {
            get
            {
                CanReadProperty("CoreId", true);
                return _coreId;
            }
            set
            {
                CanWriteProperty("CoreId", true);
                if (!_coreId.Equals(value))
                {
                    _coreId = value;
                    PropertyHasChanged("CoreId");
                }
            }
        }

        public string Status
        {
            get
            {
                CanReadProperty("Status", true);
                return _status;
            }
            set
            {
                CanWriteProperty("Status", true);
                // Normalised to an empty string, which the save code writes as NULL. The rules
                // limit the text to 50 characters.
                if (value == null) value = string.Empty;
                if (!_status.Equals(value))
                {
                    _status = value;
                    PropertyHasChanged("Status");
                }
            }
        }

        public string LastModifiedBy
        {
            get
            {
                CanReadProperty("LastModifiedBy", true);
                return _lastModifiedBy;
            }
            set
            {
                CanWriteProperty("LastModifiedBy", true);
                if (value == null) value = string.Empty;
                if (!_lastModifiedBy.Equals(value))
                {
                    _lastModifiedBy = value;
                    PropertyHasChanged("LastModifiedBy");
                }
            }
        }

        /// <summary>
        /// Only the string form below can set the modified date from outside. ExecuteUpdate
        /// otherwise sets it on each update.
        /// </summary>
        public DateTime LastModifiedDate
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
            set
            {
                CanWriteProperty("LastModifiedDateString", true);
                if (value == null) value = string.Empty;
                if (!_lastModifiedDate.Equals(value))
                {
                    // The text is parsed by the SmartDate. An empty string gives an empty date,
                    // whose text is empty, and that breaks the required rule on this property.
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }
        #endregion

        #region Validation Rules

        /// <summary>
        /// Runs the common length and required checks and then the custom rules, which have no
        /// body.
        /// </summary>
        protected override void AddBusinessRules() {
            AddCommonRules();
            AddCustomRules();

        }

        private void AddCustomRules() { }

        private void AddCommonRules()
        {
            // Only Status, LastModifiedBy and LastModifiedDateString have rules. Numeric ids,
            // cost, price and the remaining strings are not validated here.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Status", 50));
            // Satisfied by default because the field starts with the current identity's name. It
            // breaks if that name is empty or the property is set to an empty string.
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
            // The rule reads the date's text form, so an empty modified date breaks it while any
            // parseable date passes.
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
        }

        #endregion

        #region Authorization Rules

        /// <summary>
        /// No read or write rules are registered, so the CanReadProperty and CanWriteProperty calls
        /// get whatever result CSLA gives for a property with no rules.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
            
        }

        #endregion

        private Guid _gBuySurrogateKey = Guid.Empty;
        private Guid _gSellSurrogateKey = Guid.Empty;

        /// <summary>
        /// Constructed with false like the other dates, so an unset expiry compares as the maximum
        /// date, is stored as NULL, and is read back empty.
        /// </summary>
        private SmartDate _expDate = new SmartDate(false);
        private string _status = string.Empty;
        /// <summary>
        /// Captured from the CSLA application context's current identity when the instance is
        /// created, which satisfies the LastModifiedBy required rule for a new object.
        /// </summary>
        private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
        /// <summary>
        /// Today's date, without a time of day, until ExecuteUpdate replaces it with the full
        /// current time.
        /// </summary>
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);
        private string _itemNumber = string.Empty;
        private string _description = string.Empty;
        /// <summary>
        /// Shared by every instance and only ever decremented. It supplies the temporary negative
        /// ids given to new objects.
        /// </summary>
        private static int _lastId = -1;
    }
}
