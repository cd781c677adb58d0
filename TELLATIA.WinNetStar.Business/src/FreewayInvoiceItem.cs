/*
 * Represents one invoice line as a CSLA child business object. It loads its columns from a
 * SafeDataReader, tracks edits through guarded property setters, and writes itself back through
 * three stored procedures: insert, update and delete. Code in the same assembly creates items with
 * NewFreewayInvoiceItem or GetFreewayInvoiceItem, then calls Insert, Update or DeleteSelf, passing
 * the FreewayInvoice parent and an open SqlConnection. Setters turn null strings into empty ones,
 * so every string field stays non-null; the parameter builders then send empty strings and numeric
 * zeros as DBNull. Maximum-length rules are registered through AddBusinessRules and checked at
 * creation, after a fetch and after each property change.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Text;
using System.ComponentModel;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Serializable so the object can be copied by serialization, which CSLA relies on.
    /// BusinessBase supplies the new, dirty and child flags, the authorization checks and the rule
    /// engine that every member below calls into.
    /// </summary>
    [Serializable()]
    public class FreewayInvoiceItem : BusinessBase<FreewayInvoiceItem>
    {
        private int _id = 0;

        /// <summary>
        /// DataObjectField(true, true) marks Id as the primary key and an identity column for
        /// data-bound tools. The property has no setter, so only the data methods in this class can
        /// change the key.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get
            {
                #region Validation Code
                // The authorization check comes first. When it reports no read access, the getter
                // returns 0 instead of the stored key. Every getter below opens with the same
                // guard and returns a default that matches its type.
                if (!CanReadProperty("Id", true))
                    return 0;
                #endregion

                return _id;
            }
        }


        /// <summary>
        /// Guid of the owning transaction. It starts as Guid.Empty and, unlike the fields after it,
        /// is always sent to the procedures as a value and never as DBNull, even when it is still
        /// Guid.Empty.
        /// </summary>
        private Guid _transactionID = Guid.Empty;

        /// <summary>
        /// No length rule applies to this Guid property; it is read from the transactionID column
        /// by GetGuid.
        /// </summary>
        public Guid TransactionID
        {
            get
            {
                #region Validation Code
                if (!CanReadProperty("TransactionID", true))
                    return Guid.Empty;
                #endregion

                return _transactionID;
            }
            set
            {
                #region Validation Code
                // When write access is denied, the assignment is dropped without error, so the old
                // value and the dirty flag stay as they were.
                if (!CanWriteProperty("TransactionID", true))
                    return;
                #endregion

                // Assigning the current value again does nothing, so rebinding an unchanged form
                // does not mark the item dirty or rerun its rules.
                if (!(_transactionID.Equals(value)))
                {
                    _transactionID = value;
                    // PropertyHasChanged marks the object dirty, which Insert and Update test
                    // before saving, and rechecks the rules registered under this exact property
                    // name. A misspelled name string would skip those rules.
                    PropertyHasChanged("TransactionID");
                }
            }
        }

        /// <summary>
        /// Free-text tag limited to 50 characters by AddCommonRules. An empty tag is saved as NULL,
        /// and a NULL tag column loads back as an empty string.
        /// </summary>
        private string _tag = string.Empty;

        public string Tag
        {
            get
            {
                #region Validation Code
                if (!CanReadProperty("Tag", true))
                    return string.Empty;
                #endregion

                return _tag;
            }
            set
            {
                #region Validation Code
                if (!CanWriteProperty("Tag", true))
                    return;
                #endregion

                // Null is normalised to the empty string so the field is never null. The Equals
                // call below and the Length tests in AddInsertParameters and AddUpdateParameters
                // depend on this; each string setter in this class does the same.
                if (value == null) value = string.Empty;
                if (!(_tag.Equals(value)))
                {
                    _tag = value;
                    PropertyHasChanged("Tag");
                }
            }
        }

        /// <summary>
        /// Discount on the line. Exactly 0 is written as NULL, and a NULL column reads back as 0
        /// through SafeDataReader, so 0 and NULL map to each other on every save and load.
        /// </summary>
        private decimal _discountAmount = 0;

        public decimal DiscountAmount
        {
            get
            {
                #region Validation Code
                if (!CanReadProperty("DiscountAmount", true))
                    return 0;
                #endregion

                return _discountAmount;
            }
            set
            {
                #region Validation Code
                if (!CanWriteProperty("DiscountAmount", true))
                    return;
                #endregion

                // decimal.Equals compares numeric value, so changing 5.0 to 5.00 counts as no
                // change and leaves the item clean.
                if (!(_discountAmount.Equals(value)))
                {
                    _discountAmount = value;
                    PropertyHasChanged("DiscountAmount");
                }
            }
        }

        /// <summary>
        /// Discount flag of at most 2 characters. A third character breaks the StringMaxLength rule
        /// and makes the object invalid, but the setter still stores the longer value.
        /// </summary>
        private string _discountFlag = string.Empty;

        public string DiscountFlag
        {
            get
            {
                #region Validation Code
                if (!CanReadProperty("DiscountFlag", true))
                    return string.Empty;
                #endregion

                return _discountFlag;
            }
            set
            {
                #region Validation Code
                if (!CanWriteProperty("DiscountFlag", true))
                    return;
                #endregion

                // Empty after normalising means the discountFlag parameter is sent as DBNull on
                // the next save.
                if (value == null) value = string.Empty;
                if (!(_discountFlag.Equals(value)))
                {
                    _discountFlag = value;
                    PropertyHasChanged("DiscountFlag");
                }
            }
        }

        /// <summary>
        /// Tax-included flag, also limited to 2 characters. For example, "Y" passes, while "YES"
        /// has length 3 and breaks the rule once PropertyHasChanged rechecks it.
        /// </summary>
        private string _taxIncludedFlag = string.Empty;

        public string TaxIncludedFlag
        {
            get
            {
                #region Validation Code
                if (!CanReadProperty("TaxIncludedFlag", true))
                    return string.Empty;
                #endregion

                return _taxIncludedFlag;
            }
            set
            {
                #region Validation Code
                if (!CanWriteProperty("TaxIncludedFlag", true))
                    return;
                #endregion

                if (value == null) value = string.Empty;
                if (!(_taxIncludedFlag.Equals(value)))
                {
                    _taxIncludedFlag = value;
                    PropertyHasChanged("TaxIncludedFlag");
                }
            }
        }

        /// <summary>
        /// Product code of at most 15 characters, mapped to the productCode column and parameter.
        /// An empty code is sent as NULL.
        /// </summary>
        private string _productCode = string.Empty;

        public string ProductCode
        {
            get
            {
                #region Validation Code
                if (!CanReadProperty("ProductCode", true))
                    return string.Empty;
                #endregion

                return _productCode;
            }
            set
            {
                #region Validation Code
                if (!CanWriteProperty("ProductCode", true))
                    return;
                #endregion

                if (value == null) value = string.Empty;
                if (!(_productCode.Equals(value)))
                {
                    _productCode = value;
                    PropertyHasChanged("ProductCode");
                }
            }
        }

        /// <summary>
        /// UPC limited to 12 characters. A 12-character code fits exactly, while a 13-character
        /// value is stored but leaves the item with a broken rule.
        /// </summary>
        private string _productUPC = string.Empty;

        public string ProductUPC
        {
            get
            {
                #region Validation Code
                if (!CanReadProperty("ProductUPC", true))
                    return string.Empty;
                #endregion

                return _productUPC;
            }
            set
            {
                #region Validation Code
                if (!CanWriteProperty("ProductUPC", true))
                    return;
                #endregion

                if (value == null) value = string.Empty;
                if (!(_productUPC.Equals(value)))
                {
                    _productUPC = value;
                    PropertyHasChanged("ProductUPC");
                }
            }
        }

        /// <summary>
        /// SKU limited to 30 characters and stored in the productSKU column; empty means NULL on
        /// save.
        /// </summary>
        private string _productSKU = string.Empty;

        public string ProductSKU
        {
            get
            {
                #region Validation Code
                if (!CanReadProperty("ProductSKU", true))
                    return string.Empty;
                #endregion

                return _productSKU;
            }
            set
            {
                #region Validation Code
                if (!CanWriteProperty("ProductSKU", true))
                    return;
                #endregion

                if (value == null) value = string.Empty;
                if (!(_productSKU.Equals(value)))
                {
                    _productSKU = value;
                    PropertyHasChanged("ProductSKU");
                }
            }
        }

        /// <summary>
        /// Product name limited to 35 characters, which is shorter than the 40 allowed for
        /// ProductDescription.
        /// </summary>
        private string _productName = string.Empty;

        public string ProductName
        {
            get
            {
                #region Validation Code
                if (!CanReadProperty("ProductName", true))
                    return string.Empty;
                #endregion

                return _productName;
            }
            set
            {
                #region Validation Code
                if (!CanWriteProperty("ProductName", true))
                    return;
                #endregion

                if (value == null) value = string.Empty;
                if (!(_productName.Equals(value)))
                {
                    _productName = value;
                    PropertyHasChanged("ProductName");
                }
            }
        }

        /// <summary>
        /// Description limited to 40 characters. A 41-character text is kept in the field but marks
        /// the item invalid.
        /// </summary>
        private string _productDescription = string.Empty;

        public string ProductDescription
        {
            get
            {
                #region Validation Code
                if (!CanReadProperty("ProductDescription", true))
                    return string.Empty;
                #endregion

                return _productDescription;
            }
            set
            {
                #region Validation Code
                if (!CanWriteProperty("ProductDescription", true))
                    return;
                #endregion

                if (value == null) value = string.Empty;
                if (!(_productDescription.Equals(value)))
                {
                    _productDescription = value;
                    PropertyHasChanged("ProductDescription");
                }
            }
        }

        /// <summary>
        /// Make limited to 50 characters, the same limit shared by model, part number, the three
        /// serials, the asset id, the promo code and the tag.
        /// </summary>
        private string _productMake = string.Empty;

        public string ProductMake
        {
            get
            {
                #region Validation Code
                if (!CanReadProperty("ProductMake", true))
                    return string.Empty;
                #endregion

                return _productMake;
            }
            set
            {
                #region Validation Code
                if (!CanWriteProperty("ProductMake", true))
                    return;
                #endregion

                if (value == null) value = string.Empty;
                if (!(_productMake.Equals(value)))
                {
                    _productMake = value;
                    PropertyHasChanged("ProductMake");
                }
            }
        }

        /// <summary>
        /// Model string limited to 50 characters, read from and written to the productModel column.
        /// </summary>
        private string _productModel = string.Empty;

        public string ProductModel
        {
            get
            {
                #region Validation Code
                if (!CanReadProperty("ProductModel", true))
                    return string.Empty;
                #endregion

                return _productModel;
            }
            set
            {
                #region Validation Code
                if (!CanWriteProperty("ProductModel", true))
                    return;
                #endregion

                if (value == null) value = string.Empty;
                if (!(_productModel.Equals(value)))
                {
                    _productModel = value;
                    PropertyHasChanged("ProductModel");
                }
            }
        }

        /// <summary>
        /// Part number limited to 50 characters; an empty string goes to the procedures as DBNull.
        /// </summary>
        private string _productPartNumber = string.Empty;

        public string ProductPartNumber
        {
            get
            {
                #region Validation Code
                if (!CanReadProperty("ProductPartNumber", true))
                    return string.Empty;
                #endregion

                return _productPartNumber;
            }
            set
            {
                #region Validation Code
                if (!CanWriteProperty("ProductPartNumber", true))
                    return;
                #endregion

                if (value == null) value = string.Empty;
                if (!(_productPartNumber.Equals(value)))
                {
                    _productPartNumber = value;
                    PropertyHasChanged("ProductPartNumber");
                }
            }
        }

        /// <summary>
        /// Year as an int. It is 0 when unset or when the column is NULL, and 0 is sent as NULL, so
        /// only a nonzero year is stored as a value.
        /// </summary>
        private int _productYear = 0;

        public int ProductYear
        {
            get
            {
                #region Validation Code
                if (!CanReadProperty("ProductYear", true))
                    return 0;
                #endregion

                return _productYear;
            }
            set
            {
                #region Validation Code
                if (!CanWriteProperty("ProductYear", true))
                    return;
                #endregion

                // Int equality: setting the same year twice raises no change notification the
                // second time.
                if (!(_productYear.Equals(value)))
                {
                    _productYear = value;
                    PropertyHasChanged("ProductYear");
                }
            }
        }

        /// <summary>
        /// First of three independent serial slots, each limited to 50 characters and mapped to its
        /// own numbered column and parameter.
        /// </summary>
        private string _productSerial1 = string.Empty;

        public string ProductSerial1
        {
            get
            {
                #region Validation Code
                if (!CanReadProperty("ProductSerial1", true))
                    return string.Empty;
                #endregion

                return _productSerial1;
            }
            set
            {
                #region Validation Code
                if (!CanWriteProperty("ProductSerial1", true))
                    return;
                #endregion

                if (value == null) value = string.Empty;
                if (!(_productSerial1.Equals(value)))
                {
                    _productSerial1 = value;
                    PropertyHasChanged("ProductSerial1");
                }
            }
        }

        /// <summary>
        /// Second serial slot. It has the same 50-character rule and empty-to-NULL mapping as the
        /// first and is not checked against it.
        /// </summary>
        private string _productSerial2 = string.Empty;

        public string ProductSerial2
        {
            get
            {
                #region Validation Code
                if (!CanReadProperty("ProductSerial2", true))
                    return string.Empty;
                #endregion

                return _productSerial2;
            }
            set
            {
                #region Validation Code
                if (!CanWriteProperty("ProductSerial2", true))
                    return;
                #endregion

                if (value == null) value = string.Empty;
                if (!(_productSerial2.Equals(value)))
                {
                    _productSerial2 = value;
                    PropertyHasChanged("ProductSerial2");
                }
            }
        }

        /// <summary>
        /// Third serial slot. Nothing here requires the slots to be filled in order, so this one
        /// may hold a value while the first two are empty.
        /// </summary>
        private string _productSerial3 = string.Empty;

        public string ProductSerial3
        {
            get
            {
                #region Validation Code
                if (!CanReadProperty("ProductSerial3", true))
                    return string.Empty;
                #endregion

                return _productSerial3;
            }
            set
            {
                #region Validation Code
                if (!CanWriteProperty("ProductSerial3", true))
                    return;
                #endregion

                if (value == null) value = string.Empty;
                if (!(_productSerial3.Equals(value)))
                {
                    _productSerial3 = value;
                    PropertyHasChanged("ProductSerial3");
                }
            }
        }

        /// <summary>
        /// Customer's own asset identifier, limited to 50 characters; empty is saved as NULL.
        /// </summary>
        private string _customerAssetId = string.Empty;

        public string CustomerAssetId
        {
            get
            {
                #region Validation Code
                if (!CanReadProperty("CustomerAssetId", true))
                    return string.Empty;
                #endregion

                return _customerAssetId;
            }
            set
            {
                #region Validation Code
                if (!CanWriteProperty("CustomerAssetId", true))
                    return;
                #endregion

                if (value == null) value = string.Empty;
                if (!(_customerAssetId.Equals(value)))
                {
                    _customerAssetId = value;
                    PropertyHasChanged("CustomerAssetId");
                }
            }
        }

        /// <summary>
        /// Unit price as a decimal. A price of 0 is written as NULL, and a negative price is still
        /// sent as its value because the test is != 0.
        /// </summary>
        private decimal _unitPrice = 0;

        public decimal UnitPrice
        {
            get
            {
                #region Validation Code
                if (!CanReadProperty("UnitPrice", true))
                    return 0;
                #endregion

                return _unitPrice;
            }
            set
            {
                #region Validation Code
                if (!CanWriteProperty("UnitPrice", true))
                    return;
                #endregion

                if (!(_unitPrice.Equals(value)))
                {
                    _unitPrice = value;
                    PropertyHasChanged("UnitPrice");
                }
            }
        }

        /// <summary>
        /// Quantity is a decimal, so fractional amounts such as 2.5 are kept. A quantity of 0 is
        /// saved as NULL.
        /// </summary>
        private decimal _quantity = 0;

        public decimal Quantity
        {
            get
            {
                #region Validation Code
                if (!CanReadProperty("Quantity", true))
                    return 0;
                #endregion

                return _quantity;
            }
            set
            {
                #region Validation Code
                if (!CanWriteProperty("Quantity", true))
                    return;
                #endregion

                if (!(_quantity.Equals(value)))
                {
                    _quantity = value;
                    PropertyHasChanged("Quantity");
                }
            }
        }

        /// <summary>
        /// Line total as supplied by the caller. Nothing in this class derives it from UnitPrice
        /// and Quantity, so with a price of 4.00 and a quantity of 3, it stays whatever was
        /// assigned until someone sets it to 12.00.
        /// </summary>
        private decimal _totalAmount = 0;

        public decimal TotalAmount
        {
            get
            {
                #region Validation Code
                if (!CanReadProperty("TotalAmount", true))
                    return 0;
                #endregion

                return _totalAmount;
            }
            set
            {
                #region Validation Code
                if (!CanWriteProperty("TotalAmount", true))
                    return;
                #endregion

                if (!(_totalAmount.Equals(value)))
                {
                    _totalAmount = value;
                    PropertyHasChanged("TotalAmount");
                }
            }
        }

        /// <summary>
        /// Tax amount, stored and saved independently of TaxIncludedFlag and TotalAmount; 0 is
        /// written as NULL.
        /// </summary>
        private decimal _taxAmount = 0;

        public decimal TaxAmount
        {
            get
            {
                #region Validation Code
                if (!CanReadProperty("TaxAmount", true))
                    return 0;
                #endregion

                return _taxAmount;
            }
            set
            {
                #region Validation Code
                if (!CanWriteProperty("TaxAmount", true))
                    return;
                #endregion

                if (!(_taxAmount.Equals(value)))
                {
                    _taxAmount = value;
                    PropertyHasChanged("TaxAmount");
                }
            }
        }

        /// <summary>
        /// Promotion code limited to 50 characters; empty is saved as NULL.
        /// </summary>
        private string _promoCode = string.Empty;

        public string PromoCode
        {
            get
            {
                #region Validation Code
                if (!CanReadProperty("PromoCode", true))
                    return string.Empty;
                #endregion

                return _promoCode;
            }
            set
            {
                #region Validation Code
                if (!CanWriteProperty("PromoCode", true))
                    return;
                #endregion

                if (value == null) value = string.Empty;
                if (!(_promoCode.Equals(value)))
                {
                    _promoCode = value;
                    PropertyHasChanged("PromoCode");
                }
            }
        }

        /// <summary>
        /// Freight charge for the line, with the same zero-to-NULL mapping as the other decimals.
        /// </summary>
        private decimal _freightAmount = 0;

        public decimal FreightAmount
        {
            get
            {
                #region Validation Code
                if (!CanReadProperty("FreightAmount", true))
                    return 0;
                #endregion

                return _freightAmount;
            }
            set
            {
                #region Validation Code
                if (!CanWriteProperty("FreightAmount", true))
                    return;
                #endregion

                if (!(_freightAmount.Equals(value)))
                {
                    _freightAmount = value;
                    PropertyHasChanged("FreightAmount");
                }
            }
        }

        /// <summary>
        /// Unit of measure limited to 4 characters. "EACH" fits exactly, while "BOXES" has 5
        /// characters and breaks the rule.
        /// </summary>
        private string _unitOfMeasure = string.Empty;

        public string UnitOfMeasure
        {
            get
            {
                #region Validation Code
                if (!CanReadProperty("UnitOfMeasure", true))
                    return string.Empty;
                #endregion

                return _unitOfMeasure;
            }
            set
            {
                #region Validation Code
                if (!CanWriteProperty("UnitOfMeasure", true))
                    return;
                #endregion

                if (value == null) value = string.Empty;
                if (!(_unitOfMeasure.Equals(value)))
                {
                    _unitOfMeasure = value;
                    PropertyHasChanged("UnitOfMeasure");
                }
            }
        }

        /// <summary>
        /// Sale code limited to a single character. "A" is valid and "AB" is broken.
        /// </summary>
        private string _saleCode = string.Empty;

        public string SaleCode
        {
            get
            {
                #region Validation Code
                if (!CanReadProperty("SaleCode", true))
                    return string.Empty;
                #endregion

                return _saleCode;
            }
            set
            {
                #region Validation Code
                if (!CanWriteProperty("SaleCode", true))
                    return;
                #endregion

                if (value == null) value = string.Empty;
                if (!(_saleCode.Equals(value)))
                {
                    _saleCode = value;
                    PropertyHasChanged("SaleCode");
                }
            }
        }

        /// <summary>
        /// Int identifier stored in customFormatId. 0 means unset and is sent as NULL; no rule
        /// limits its range.
        /// </summary>
        private int _customFormatId = 0;

        public int CustomFormatId
        {
            get
            {
                #region Validation Code
                if (!CanReadProperty("CustomFormatId", true))
                    return 0;
                #endregion

                return _customFormatId;
            }
            set
            {
                #region Validation Code
                if (!CanWriteProperty("CustomFormatId", true))
                    return;
                #endregion

                if (!(_customFormatId.Equals(value)))
                {
                    _customFormatId = value;
                    PropertyHasChanged("CustomFormatId");
                }
            }
        }

        /// <summary>
        /// First of nine free-form custom fields. Each is limited to 100 characters and saved to
        /// the matching numbered column, with empty saved as NULL.
        /// </summary>
        private string _custom1 = string.Empty;

        public string Custom1
        {
            get
            {
                #region Validation Code
                if (!CanReadProperty("Custom1", true))
                    return string.Empty;
                #endregion

                return _custom1;
            }
            set
            {
                #region Validation Code
                if (!CanWriteProperty("Custom1", true))
                    return;
                #endregion

                if (value == null) value = string.Empty;
                if (!(_custom1.Equals(value)))
                {
                    _custom1 = value;
                    PropertyHasChanged("Custom1");
                }
            }
        }

        /// <summary>
        /// Second custom field, with the same 100-character limit and null handling as Custom1.
        /// </summary>
        private string _custom2 = string.Empty;

        public string Custom2
        {
            get
            {
                #region Validation Code
                if (!CanReadProperty("Custom2", true))
                    return string.Empty;
                #endregion

                return _custom2;
            }
            set
            {
                #region Validation Code
                if (!CanWriteProperty("Custom2", true))
                    return;
                #endregion

                if (value == null) value = string.Empty;
                if (!(_custom2.Equals(value)))
                {
                    _custom2 = value;
                    PropertyHasChanged("Custom2");
                }
            }
        }

        /// <summary>
        /// Third custom field; its value is independent of the other eight.
        /// </summary>
        private string _custom3 = string.Empty;

        public string Custom3
        {
            get
            {
                #region Validation Code
                if (!CanReadProperty("Custom3", true))
                    return string.Empty;
                #endregion

                return _custom3;
            }
            set
            {
                #region Validation Code
                if (!CanWriteProperty("Custom3", true))
                    return;
                #endregion

                if (value == null) value = string.Empty;
                if (!(_custom3.Equals(value)))
                {
                    _custom3 = value;
                    PropertyHasChanged("Custom3");
                }
            }
        }

        /// <summary>
        /// Fourth custom field, limited to 100 characters.
        /// </summary>
        private string _custom4 = string.Empty;

        public string Custom4
        {
            get
            {
                #region Validation Code
                if (!CanReadProperty("Custom4", true))
                    return string.Empty;
                #endregion

                return _custom4;
            }
            set
            {
                #region Validation Code
                if (!CanWriteProperty("Custom4", true))
                    return;
                #endregion

                if (value == null) value = string.Empty;
                if (!(_custom4.Equals(value)))
                {
                    _custom4 = value;
                    PropertyHasChanged("Custom4");
                }
            }
        }

        /// <summary>
        /// Fifth custom field, limited to 100 characters.
        /// </summary>
        private string _custom5 = string.Empty;

        public string Custom5
        {
            get
            {
                #region Validation Code
                if (!CanReadProperty("Custom5", true))
                    return string.Empty;
                #endregion

                return _custom5;
            }
            set
            {
                #region Validation Code
                if (!CanWriteProperty("Custom5", true))
                    return;
                #endregion

                if (value == null) value = string.Empty;
                if (!(_custom5.Equals(value)))
                {
                    _custom5 = value;
                    PropertyHasChanged("Custom5");
                }
            }
        }

        /// <summary>
        /// Sixth custom field, limited to 100 characters.
        /// </summary>
        private string _custom6 = string.Empty;

        public string Custom6
        {
            get
            {
                #region Validation Code
                if (!CanReadProperty("Custom6", true))
                    return string.Empty;
                #endregion

                return _custom6;
            }
            set
            {
                #region Validation Code
                if (!CanWriteProperty("Custom6", true))
                    return;
                #endregion

                if (value == null) value = string.Empty;
                if (!(_custom6.Equals(value)))
                {
                    _custom6 = value;
                    PropertyHasChanged("Custom6");
                }
            }
        }

        /// <summary>
        /// Seventh custom field, limited to 100 characters.
        /// </summary>
        private string _custom7 = string.Empty;

        public string Custom7
        {
            get
            {
                #region Validation Code
                if (!CanReadProperty("Custom7", true))
                    return string.Empty;
                #endregion

                return _custom7;
            }
            set
            {
                #region Validation Code
                if (!CanWriteProperty("Custom7", true))
                    return;
                #endregion

                if (value == null) value = string.Empty;
                if (!(_custom7.Equals(value)))
                {
                    _custom7 = value;
                    PropertyHasChanged("Custom7");
                }
            }
        }

        /// <summary>
        /// Eighth custom field, limited to 100 characters.
        /// </summary>
        private string _custom8 = string.Empty;

        public string Custom8
        {
            get
            {
                #region Validation Code
                if (!CanReadProperty("Custom8", true))
                    return string.Empty;
                #endregion

                return _custom8;
            }
            set
            {
                #region Validation Code
                if (!CanWriteProperty("Custom8", true))
                    return;
                #endregion

                if (value == null) value = string.Empty;
                if (!(_custom8.Equals(value)))
                {
                    _custom8 = value;
                    PropertyHasChanged("Custom8");
                }
            }
        }

        /// <summary>
        /// Ninth custom field. It is the last parameter added by both parameter builders before the
        /// key-related ones.
        /// </summary>
        private string _custom9 = string.Empty;

        public string Custom9
        {
            get
            {
                #region Validation Code
                if (!CanReadProperty("Custom9", true))
                    return string.Empty;
                #endregion

                return _custom9;
            }
            set
            {
                #region Validation Code
                if (!CanWriteProperty("Custom9", true))
                    return;
                #endregion

                if (value == null) value = string.Empty;
                if (!(_custom9.Equals(value)))
                {
                    _custom9 = value;
                    PropertyHasChanged("Custom9");
                }
            }
        }

        /// <summary>
        /// Gives CSLA the identity value for this object. It is _id, so every item not yet inserted
        /// reports 0.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        /// <summary>
        /// Builds a brand-new item. Rules are checked at once so the broken-rule list reflects the
        /// starting values; with every string empty, no length rule is broken and the item starts
        /// valid. MarkAsChild then makes CSLA treat it as part of a parent's object graph.
        /// </summary>
        private FreewayInvoiceItem()
        {
            ValidationRules.CheckRules();
            MarkAsChild(); /* flags object as being a child rather than root */
        }

        /// <summary>
        /// Builds an item from an existing row. MarkAsChild runs before Fetch, so the item already
        /// counts as a child while its fields are loaded.
        /// </summary>
        private FreewayInvoiceItem(Csla.Data.SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        /// <summary>
        /// The order matters. Fields are filled first, then MarkOld clears the new and dirty flags
        /// set at construction, and only then are rules checked against the loaded values. As a
        /// result, a row holding an over-long value loads as a clean but invalid item.
        /// </summary>
        private void Fetch(Csla.Data.SafeDataReader dr)
        {
            FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        /// <summary>
        /// Copies the reader's current row into the fields directly, bypassing the setters, so no
        /// authorization checks, change tracking or per-property rule checks run. SafeDataReader
        /// turns NULL columns into an empty string, 0 or Guid.Empty, which keeps the string fields
        /// non-null. The reader must be on a row that has every named column.
        /// </summary>
        private void FetchObject(Csla.Data.SafeDataReader dr)
        {
            _id = dr.GetInt32("id");
            _transactionID = dr.GetGuid("transactionID");
            _tag = dr.GetString("tag");
            _discountAmount = dr.GetDecimal("discountAmount");
            _discountFlag = dr.GetString("discountFlag");
            _taxIncludedFlag = dr.GetString("taxIncludedFlag");
            _productCode = dr.GetString("productCode");
            _productUPC = dr.GetString("productUPC");
            _productSKU = dr.GetString("productSKU");
            _productName = dr.GetString("productName");
            _productDescription = dr.GetString("productDescription");
            _productMake = dr.GetString("productMake");
            _productModel = dr.GetString("productModel");
            _productPartNumber = dr.GetString("productPartNumber");
            _productYear = dr.GetInt32("productYear");
            _productSerial1 = dr.GetString("productSerial1");
            _productSerial2 = dr.GetString("productSerial2");
            _productSerial3 = dr.GetString("productSerial3");
            _customerAssetId = dr.GetString("customerAssetId");
            _unitPrice = dr.GetDecimal("unitPrice");
            _quantity = dr.GetDecimal("quantity");
            _totalAmount = dr.GetDecimal("totalAmount");
            _taxAmount = dr.GetDecimal("taxAmount");
            _promoCode = dr.GetString("promoCode");
            _freightAmount = dr.GetDecimal("freightAmount");
            _unitOfMeasure = dr.GetString("unitOfMeasure");
            _saleCode = dr.GetString("saleCode");
            _customFormatId = dr.GetInt32("customFormatId");
            _custom1 = dr.GetString("custom1");
            _custom2 = dr.GetString("custom2");
            _custom3 = dr.GetString("custom3");
            _custom4 = dr.GetString("custom4");
            _custom5 = dr.GetString("custom5");
            _custom6 = dr.GetString("custom6");
            _custom7 = dr.GetString("custom7");
            _custom8 = dr.GetString("custom8");
            _custom9 = dr.GetString("custom9");
        }

        /// <summary>
        /// Reads nothing, so the reader stays on the same row for the caller to advance.
        /// </summary>
        private void FetchChildren(Csla.Data.SafeDataReader dr)
        {
        }

        /// <summary>
        /// Factory for a new line. The constructors are private, so this method and
        /// GetFreewayInvoiceItem are the only way to obtain an instance from outside the class.
        /// </summary>
        internal static FreewayInvoiceItem NewFreewayInvoiceItem()
        {
            return new FreewayInvoiceItem();
        }

        /// <summary>
        /// Wraps the reader's current row in a new item. The caller keeps ownership of the reader
        /// and moves it to the next row.
        /// </summary>
        internal static FreewayInvoiceItem GetFreewayInvoiceItem(Csla.Data.SafeDataReader dr)
        {
            return new FreewayInvoiceItem(dr);
        }

        /// <summary>
        /// Saves a new line. A freshly created CSLA object counts as dirty, so it is written; an
        /// item reporting no changes is skipped entirely and keeps Id 0.
        /// </summary>
        internal void Insert(SqlConnection cn, FreewayInvoice parent)
        {
            if (!IsDirty)
                return;

            // If ExecuteInsert throws, MarkOld is never reached, so the item stays new and dirty
            // and can be inserted again later.
            ExecuteInsert(cn, parent);

            // MarkOld clears IsNew and IsDirty, so the next save goes through Update, which
            // returns early until a property changes again.
            MarkOld();
            UpdateChildren(cn);
        }

        /// <summary>
        /// Runs AddFreewayInvoiceItem on the caller's connection. The connection must already be
        /// open for ExecuteNonQuery, and the using block disposes the command even when execution
        /// throws.
        /// </summary>
        private void ExecuteInsert(SqlConnection cn, FreewayInvoice parent)
        {
            using (SqlCommand cm = cn.CreateCommand()) {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddFreewayInvoiceItem";

                AddInsertParameters(cm, parent);

                cm.ExecuteNonQuery();
                // Reads the key the procedure wrote into the output parameter. The cast throws
                // InvalidCastException if the procedure leaves it NULL, which stops Insert before
                // MarkOld.
                _id = (int)cm.Parameters["@Newid"].Value;
            }
        }

        /// <summary>
        /// Adds one parameter per saved field, named after its column. Strings are sent as DBNull
        /// when empty, and numbers when they equal 0; for example, ProductYear 0 and Tag "" both
        /// become NULL, while Quantity 2.5 goes as 2.5. Parameter names must match those declared
        /// by AddFreewayInvoiceItem.
        /// </summary>
        private void AddInsertParameters(SqlCommand cm, FreewayInvoice parent)
        {
        // TransactionID is added unconditionally, so Guid.Empty is stored as an all-zero Guid and
        // not as NULL.
        cm.Parameters.AddWithValue("@transactionID", _transactionID);
            if ((_tag.Length > 0))
            {
                cm.Parameters.AddWithValue("@tag", _tag);
            }
            else
            {
                cm.Parameters.AddWithValue("@tag", DBNull.Value);
            }
        
            // Numeric fields test != 0 rather than a length, so a negative discount such as -3.50
            // is still sent as a value.
            if ((_discountAmount != 0))
            {
                cm.Parameters.AddWithValue("@discountAmount", _discountAmount);
            }
            else
            {
                cm.Parameters.AddWithValue("@discountAmount", DBNull.Value);
            }
        
            if ((_discountFlag.Length > 0))
            {
                cm.Parameters.AddWithValue("@discountFlag", _discountFlag);
            }
            else
            {
                cm.Parameters.AddWithValue("@discountFlag", DBNull.Value);
            }
        
            if ((_taxIncludedFlag.Length > 0))
            {
                cm.Parameters.AddWithValue("@taxIncludedFlag", _taxIncludedFlag);
            }
            else
            {
                cm.Parameters.AddWithValue("@taxIncludedFlag", DBNull.Value);
            }
        
            if ((_productCode.Length > 0))
            {
                cm.Parameters.AddWithValue("@productCode", _productCode);
            }
            else
            {
                cm.Parameters.AddWithValue("@productCode", DBNull.Value);
            }
        
            if ((_productUPC.Length > 0))
            {
                cm.Parameters.AddWithValue("@productUPC", _productUPC);
            }
            else
            {
                cm.Parameters.AddWithValue("@productUPC", DBNull.Value);
            }
        
            if ((_productSKU.Length > 0))
            {
                cm.Parameters.AddWithValue("@productSKU", _productSKU);
            }
            else
            {
                cm.Parameters.AddWithValue("@productSKU", DBNull.Value);
            }
        
            if ((_productName.Length > 0))
            {
                cm.Parameters.AddWithValue("@productName", _productName);
            }
            else
            {
                cm.Parameters.AddWithValue("@productName", DBNull.Value);
            }
        
            if ((_productDescription.Length > 0))
            {
                cm.Parameters.AddWithValue("@productDescription", _productDescription);
            }
            else
            {
                cm.Parameters.AddWithValue("@productDescription", DBNull.Value);
            }
        
            if ((_productMake.Length > 0))
            {
                cm.Parameters.AddWithValue("@productMake", _productMake);
            }
            else
            {
                cm.Parameters.AddWithValue("@productMake", DBNull.Value);
            }
        
            if ((_productModel.Length > 0))
            {
                cm.Parameters.AddWithValue("@productModel", _productModel);
            }
            else
            {
                cm.Parameters.AddWithValue("@productModel", DBNull.Value);
            }
        
            if ((_productPartNumber.Length > 0))
            {
                cm.Parameters.AddWithValue("@productPartNumber", _productPartNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@productPartNumber", DBNull.Value);
            }
        
            // ProductYear is an int, and 0 plays the role the empty string plays for text fields.
            if ((_productYear != 0))
            {
                cm.Parameters.AddWithValue("@productYear", _productYear);
            }
            else
            {
                cm.Parameters.AddWithValue("@productYear", DBNull.Value);
            }
        
            if ((_productSerial1.Length > 0))
            {
                cm.Parameters.AddWithValue("@productSerial1", _productSerial1);
            }
            else
            {
                cm.Parameters.AddWithValue("@productSerial1", DBNull.Value);
            }
        
            if ((_productSerial2.Length > 0))
            {
                cm.Parameters.AddWithValue("@productSerial2", _productSerial2);
            }
            else
            {
                cm.Parameters.AddWithValue("@productSerial2", DBNull.Value);
            }
        
            if ((_productSerial3.Length > 0))
            {
                cm.Parameters.AddWithValue("@productSerial3", _productSerial3);
            }
            else
            {
                cm.Parameters.AddWithValue("@productSerial3", DBNull.Value);
            }
        
            if ((_customerAssetId.Length > 0))
            {
                cm.Parameters.AddWithValue("@customerAssetId", _customerAssetId);
            }
            else
            {
                cm.Parameters.AddWithValue("@customerAssetId", DBNull.Value);
            }
        
            // UnitPrice, Quantity, TotalAmount, TaxAmount and FreightAmount below all follow this
            // zero-to-NULL rule independently, so a line may save a total with a NULL price.
            if ((_unitPrice != 0))
            {
                cm.Parameters.AddWithValue("@unitPrice", _unitPrice);
            }
            else
            {
                cm.Parameters.AddWithValue("@unitPrice", DBNull.Value);
            }
        
            if ((_quantity != 0))
            {
                cm.Parameters.AddWithValue("@quantity", _quantity);
            }
            else
            {
                cm.Parameters.AddWithValue("@quantity", DBNull.Value);
            }
        
            if ((_totalAmount != 0))
            {
                cm.Parameters.AddWithValue("@totalAmount", _totalAmount);
            }
            else
            {
                cm.Parameters.AddWithValue("@totalAmount", DBNull.Value);
            }
        
            if ((_taxAmount != 0))
            {
                cm.Parameters.AddWithValue("@taxAmount", _taxAmount);
            }
            else
            {
                cm.Parameters.AddWithValue("@taxAmount", DBNull.Value);
            }
        
            if ((_promoCode.Length > 0))
            {
                cm.Parameters.AddWithValue("@promoCode", _promoCode);
            }
            else
            {
                cm.Parameters.AddWithValue("@promoCode", DBNull.Value);
            }
        
            if ((_freightAmount != 0))
            {
                cm.Parameters.AddWithValue("@freightAmount", _freightAmount);
            }
            else
            {
                cm.Parameters.AddWithValue("@freightAmount", DBNull.Value);
            }
        
            if ((_unitOfMeasure.Length > 0))
            {
                cm.Parameters.AddWithValue("@unitOfMeasure", _unitOfMeasure);
            }
            else
            {
                cm.Parameters.AddWithValue("@unitOfMeasure", DBNull.Value);
            }
        
            if ((_saleCode.Length > 0))
            {
                cm.Parameters.AddWithValue("@saleCode", _saleCode);
            }
            else
            {
                cm.Parameters.AddWithValue("@saleCode", DBNull.Value);
            }
        
            // CustomFormatId uses the same int rule as ProductYear: 0 becomes NULL.
            if ((_customFormatId != 0))
            {
                cm.Parameters.AddWithValue("@customFormatId", _customFormatId);
            }
            else
            {
                cm.Parameters.AddWithValue("@customFormatId", DBNull.Value);
            }
        
            if ((_custom1.Length > 0))
            {
                cm.Parameters.AddWithValue("@custom1", _custom1);
            }
            else
            {
                cm.Parameters.AddWithValue("@custom1", DBNull.Value);
            }
        
            if ((_custom2.Length > 0))
            {
                cm.Parameters.AddWithValue("@custom2", _custom2);
            }
            else
            {
                cm.Parameters.AddWithValue("@custom2", DBNull.Value);
            }
        
            if ((_custom3.Length > 0))
            {
                cm.Parameters.AddWithValue("@custom3", _custom3);
            }
            else
            {
                cm.Parameters.AddWithValue("@custom3", DBNull.Value);
            }
        
            if ((_custom4.Length > 0))
            {
                cm.Parameters.AddWithValue("@custom4", _custom4);
            }
            else
            {
                cm.Parameters.AddWithValue("@custom4", DBNull.Value);
            }
        
            if ((_custom5.Length > 0))
            {
                cm.Parameters.AddWithValue("@custom5", _custom5);
            }
            else
            {
                cm.Parameters.AddWithValue("@custom5", DBNull.Value);
            }
        
            if ((_custom6.Length > 0))
            {
                cm.Parameters.AddWithValue("@custom6", _custom6);
            }
            else
            {
                cm.Parameters.AddWithValue("@custom6", DBNull.Value);
            }
        
            if ((_custom7.Length > 0))
            {
                cm.Parameters.AddWithValue("@custom7", _custom7);
            }
            else
            {
                cm.Parameters.AddWithValue("@custom7", DBNull.Value);
            }
        
            if ((_custom8.Length > 0))
            {
                cm.Parameters.AddWithValue("@custom8", _custom8);
            }
            else
            {
                cm.Parameters.AddWithValue("@custom8", DBNull.Value);
            }
        
            if ((_custom9.Length > 0))
            {
                cm.Parameters.AddWithValue("@custom9", _custom9);
            }
            else
            {
                cm.Parameters.AddWithValue("@custom9", DBNull.Value);
            }
        
            // The starting value 0 lets AddWithValue type the parameter as an int. The Direction
            // set below makes it an output parameter, whose Value the procedure overwrites with
            // the new key.
            cm.Parameters.AddWithValue("@Newid", _id);
            cm.Parameters["@Newid"].Direction = ParameterDirection.Output;
        }

        /// <summary>
        /// Saves an existing line through UpdateFreewayInvoiceItem. An unchanged item returns
        /// before any database work.
        /// </summary>
        internal void Update(SqlConnection cn, FreewayInvoice parent)
        {
            if (!IsDirty)
                return;

            if (IsDirty)
            {
                ExecuteUpdate(cn, parent);
                // MarkOld runs only after the command succeeds, so a failed update leaves the item
                // dirty for another attempt.
                MarkOld();
            }
            UpdateChildren(cn);
        }

        /// <summary>
        /// Same command pattern as ExecuteInsert but with no output parameter. The affected-row
        /// count from ExecuteNonQuery is not checked, so an update that matches no row completes
        /// without error.
        /// </summary>
        private void ExecuteUpdate(SqlConnection cn, FreewayInvoice parent)
        {
            using (SqlCommand cm = cn.CreateCommand()) {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateFreewayInvoiceItem";

                AddUpdateParameters(cm, parent);

                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm, FreewayInvoice parent)
        {
        // @id carries the key obtained by FetchObject or ExecuteInsert; it is the only way the
        // procedure can locate the row.
        cm.Parameters.AddWithValue("@id", _id);
            cm.Parameters.AddWithValue("@transactionID", _transactionID);
            if ((_tag.Length > 0))
            {
                cm.Parameters.AddWithValue("@tag", _tag);
            }
            else
            {
                cm.Parameters.AddWithValue("@tag", DBNull.Value);
            }
        
            if ((_discountAmount != 0))
            {
                cm.Parameters.AddWithValue("@discountAmount", _discountAmount);
            }
            else
            {
                cm.Parameters.AddWithValue("@discountAmount", DBNull.Value);
            }
        
            if ((_discountFlag.Length > 0))
            {
                cm.Parameters.AddWithValue("@discountFlag", _discountFlag);
            }
            else
            {
                cm.Parameters.AddWithValue("@discountFlag", DBNull.Value);
            }
        
            if ((_taxIncludedFlag.Length > 0))
            {
                cm.Parameters.AddWithValue("@taxIncludedFlag", _taxIncludedFlag);
            }
            else
            {
                cm.Parameters.AddWithValue("@taxIncludedFlag", DBNull.Value);
            }
        
            if ((_productCode.Length > 0))
            {
                cm.Parameters.AddWithValue("@productCode", _productCode);
            }
            else
            {
                cm.Parameters.AddWithValue("@productCode", DBNull.Value);
            }
        
            if ((_productUPC.Length > 0))
            {
                cm.Parameters.AddWithValue("@productUPC", _productUPC);
            }
            else
            {
                cm.Parameters.AddWithValue("@productUPC", DBNull.Value);
            }
        
            if ((_productSKU.Length > 0))
            {
                cm.Parameters.AddWithValue("@productSKU", _productSKU);
            }
            else
            {
                cm.Parameters.AddWithValue("@productSKU", DBNull.Value);
            }
        
            if ((_productName.Length > 0))
            {
                cm.Parameters.AddWithValue("@productName", _productName);
            }
            else
            {
                cm.Parameters.AddWithValue("@productName", DBNull.Value);
            }
        
            if ((_productDescription.Length > 0))
            {
                cm.Parameters.AddWithValue("@productDescription", _productDescription);
            }
            else
            {
                cm.Parameters.AddWithValue("@productDescription", DBNull.Value);
            }
        
            if ((_productMake.Length > 0))
            {
                cm.Parameters.AddWithValue("@productMake", _productMake);
            }
            else
            {
                cm.Parameters.AddWithValue("@productMake", DBNull.Value);
            }
        
            if ((_productModel.Length > 0))
            {
                cm.Parameters.AddWithValue("@productModel", _productModel);
            }
            else
            {
                cm.Parameters.AddWithValue("@productModel", DBNull.Value);
            }
        
            if ((_productPartNumber.Length > 0))
            {
                cm.Parameters.AddWithValue("@productPartNumber", _productPartNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@productPartNumber", DBNull.Value);
            }
        
            if ((_productYear != 0))
            {
                cm.Parameters.AddWithValue("@productYear", _productYear);
            }
            else
            {
                cm.Parameters.AddWithValue("@productYear", DBNull.Value);
            }
        
            if ((_productSerial1.Length > 0))
            {
                cm.Parameters.AddWithValue("@productSerial1", _productSerial1);
            }
            else
            {
                cm.Parameters.AddWithValue("@productSerial1", DBNull.Value);
            }
        
            if ((_productSerial2.Length > 0))
            {
                cm.Parameters.AddWithValue("@productSerial2", _productSerial2);
            }
            else
            {
                cm.Parameters.AddWithValue("@productSerial2", DBNull.Value);
            }
        
            if ((_productSerial3.Length > 0))
            {
                cm.Parameters.AddWithValue("@productSerial3", _productSerial3);
            }
            else
            {
                cm.Parameters.AddWithValue("@productSerial3", DBNull.Value);
            }
        
            if ((_customerAssetId.Length > 0))
            {
                cm.Parameters.AddWithValue("@customerAssetId", _customerAssetId);
            }
            else
            {
                cm.Parameters.AddWithValue("@customerAssetId", DBNull.Value);
            }
        
            if ((_unitPrice != 0))
            {
                cm.Parameters.AddWithValue("@unitPrice", _unitPrice);
            }
            else
            {
                cm.Parameters.AddWithValue("@unitPrice", DBNull.Value);
            }
        
            if ((_quantity != 0))
            {
                cm.Parameters.AddWithValue("@quantity", _quantity);
            }
            else
            {
                cm.Parameters.AddWithValue("@quantity", DBNull.Value);
            }
        
            if ((_totalAmount != 0))
            {
                cm.Parameters.AddWithValue("@totalAmount", _totalAmount);
            }
            else
            {
                cm.Parameters.AddWithValue("@totalAmount", DBNull.Value);
            }
        
            if ((_taxAmount != 0))
            {
                cm.Parameters.AddWithValue("@taxAmount", _taxAmount);
            }
            else
            {
                cm.Parameters.AddWithValue("@taxAmount", DBNull.Value);
            }
        
            if ((_promoCode.Length > 0))
            {
                cm.Parameters.AddWithValue("@promoCode", _promoCode);
            }
            else
            {
                cm.Parameters.AddWithValue("@promoCode", DBNull.Value);
            }
        
            if ((_freightAmount != 0))
            {
                cm.Parameters.AddWithValue("@freightAmount", _freightAmount);
            }
            else
            {
                cm.Parameters.AddWithValue("@freightAmount", DBNull.Value);
            }
        
            if ((_unitOfMeasure.Length > 0))
            {
                cm.Parameters.AddWithValue("@unitOfMeasure", _unitOfMeasure);
            }
            else
            {
                cm.Parameters.AddWithValue("@unitOfMeasure", DBNull.Value);
            }
        
            if ((_saleCode.Length > 0))
            {
                cm.Parameters.AddWithValue("@saleCode", _saleCode);
            }
            else
            {
                cm.Parameters.AddWithValue("@saleCode", DBNull.Value);
            }
        
            if ((_customFormatId != 0))
            {
                cm.Parameters.AddWithValue("@customFormatId", _customFormatId);
            }
            else
            {
                cm.Parameters.AddWithValue("@customFormatId", DBNull.Value);
            }
        
            if ((_custom1.Length > 0))
            {
                cm.Parameters.AddWithValue("@custom1", _custom1);
            }
            else
            {
                cm.Parameters.AddWithValue("@custom1", DBNull.Value);
            }
        
            if ((_custom2.Length > 0))
            {
                cm.Parameters.AddWithValue("@custom2", _custom2);
            }
            else
            {
                cm.Parameters.AddWithValue("@custom2", DBNull.Value);
            }
        
            if ((_custom3.Length > 0))
            {
                cm.Parameters.AddWithValue("@custom3", _custom3);
            }
            else
            {
                cm.Parameters.AddWithValue("@custom3", DBNull.Value);
            }
        
            if ((_custom4.Length > 0))
            {
                cm.Parameters.AddWithValue("@custom4", _custom4);
            }
            else
            {
                cm.Parameters.AddWithValue("@custom4", DBNull.Value);
            }
        
            if ((_custom5.Length > 0))
            {
                cm.Parameters.AddWithValue("@custom5", _custom5);
            }
            else
            {
                cm.Parameters.AddWithValue("@custom5", DBNull.Value);
            }
        
            if ((_custom6.Length > 0))
            {
                cm.Parameters.AddWithValue("@custom6", _custom6);
            }
            else
            {
                cm.Parameters.AddWithValue("@custom6", DBNull.Value);
            }
        
            if ((_custom7.Length > 0))
            {
                cm.Parameters.AddWithValue("@custom7", _custom7);
            }
            else
            {
                cm.Parameters.AddWithValue("@custom7", DBNull.Value);
            }
        
            if ((_custom8.Length > 0))
            {
                cm.Parameters.AddWithValue("@custom8", _custom8);
            }
            else
            {
                cm.Parameters.AddWithValue("@custom8", DBNull.Value);
            }
        
            // Returning after the value is added keeps the fallback line below from adding a
            // second @custom9.
            if ((_custom9.Length > 0))
            {
                cm.Parameters.AddWithValue("@custom9", _custom9);
                return;
            }
            cm.Parameters.AddWithValue("@custom9", DBNull.Value);
        }

        private void UpdateChildren(SqlConnection cn)
        {
        }

        /// <summary>
        /// Removes this line's row through DeleteFreewayInvoiceItem, and afterwards the object
        /// counts as new again.
        /// </summary>
        internal void DeleteSelf(SqlConnection cn)
        {
        if (!IsDirty)
            return;

        // A new item was never inserted, has Id 0 and has no row, so no command is issued.
        if (IsNew)
            return;

            ExecuteDelete(cn);
            // MarkNew flags the object as new again, so if it were saved later, Insert would add
            // it as a fresh row and assign a new Id.
            MarkNew();
        }

        /// <summary>
        /// Only the key is sent; the procedure decides what to remove for that id. The connection
        /// belongs to the caller and must be open.
        /// </summary>
        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand()) {
            cm.CommandType = CommandType.StoredProcedure;
            cm.CommandText = "DeleteFreewayInvoiceItem";

                cm.Parameters.AddWithValue("@id", _id);

                cm.ExecuteNonQuery();
            }
        }

        private void AddCustomRules()
        {
        }

        /// <summary>
        /// Registers one StringMaxLength rule for each of the 27 string properties, keyed by
        /// property name so PropertyHasChanged on that name rechecks only its own rule. The Guid,
        /// int and decimal properties get no rules here.
        /// </summary>
        private void AddCommonRules()
        {
            // A rule only reports a value that is too long; the setter has already stored it, so
            // an invalid value remains in the field until changed.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Tag", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DiscountFlag", 2));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("TaxIncludedFlag", 2));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ProductCode", 15));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ProductUPC", 12));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ProductSKU", 30));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ProductName", 35));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ProductDescription", 40));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ProductMake", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ProductModel", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ProductPartNumber", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ProductSerial1", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ProductSerial2", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ProductSerial3", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CustomerAssetId", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PromoCode", 50));
            // Four characters is the smallest limit apart from the flags and SaleCode.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("UnitOfMeasure", 4));
            // With a limit of 1, any code longer than one character makes the item invalid.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("SaleCode", 1));
            // The nine custom fields share a 100-character limit, the largest in this class.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Custom1", 100));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Custom2", 100));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Custom3", 100));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Custom4", 100));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Custom5", 100));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Custom6", 100));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Custom7", 100));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Custom8", 100));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Custom9", 100));
        }

 
        /// <summary>
        /// CSLA calls this to register the type's business rules. Common length rules are added
        /// before any custom ones, and the CheckRules calls in the constructors and Fetch evaluate
        /// whatever has been registered here.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        /// <summary>
        /// Registers no per-property roles, so this class adds no restrictions for the
        /// CanReadProperty and CanWriteProperty checks in the properties to enforce.
        /// </summary>
        protected override void AddAuthorizationRules()
        {


        }

 

    }
 
}
