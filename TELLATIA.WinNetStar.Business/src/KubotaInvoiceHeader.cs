/*
 * Represents one invoice header as a CSLA editable root object that owns a list of invoice lines
 * and a list of line surcharges. The static factory methods go through the DataPortal, which calls
 * the private DataPortal_ methods. Those methods open a SQL Server connection and run stored
 * procedures. A fetch reads one reader in three steps: the header row, then the line rows from the
 * next result set, then the surcharge rows from the result set after that. Insert and update write
 * the header row first and then hand the same open connection to the child-save step. Most string
 * setters turn null into empty and call PropertyHasChanged only when the value really changes. The
 * rules registered in AddCommonRules decide whether the object is valid before it is saved.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// KubotaInvoiceHeader (editable root object).<br/>
    /// </summary>
    [Serializable]
    public class KubotaInvoiceHeader : BusinessBase<KubotaInvoiceHeader>
    {
        #region " Child Lists "

        /// <summary>
        /// Kubota Invoice Lines
        /// </summary>
        public KubotaInvoiceLines KubotaInvoiceLines
        {
            // Holds an empty list on a newly created header. On a fetched header it holds the list
            // that FetchChildren built from the second result set.
            get { return _KubotaInvoiceLines; }
        }

        /// <summary>
        /// Kubota Invoice Lines Surcharges
        /// </summary>
        public KubotaInvoiceLineSurcharges KubotaInvoiceLineSurchages
        {
            // Holds an empty list on a newly created header. On a fetched header it holds the list
            // that FetchChildren built from the third result set.
            get { return _KubotaInvoiceLineSurcharges; }
        }
        #endregion

        #region " Business Properties and Methods "

        // define the fields
        private string _invoiceNo = string.Empty;
        /// <summary>
        /// The string fields start as empty rather than null. The setters call Equals on them and
        /// the parameter builders read their Length, and both would throw on null. FetchObject
        /// overwrites all of these fields when loading an existing header.
        /// </summary>
        private string _dealerNo = string.Empty;
        private string _dealerName = string.Empty;
        private string _invoiceYear = string.Empty;
        private string _invoiceType = string.Empty;
        private string _invoiceDescription = string.Empty;
        private string _invoiceDate = string.Empty;
        private string _paymentTerms = string.Empty;
        private string _paymentTermsDesc = string.Empty;
        private string _dueDate = string.Empty;
        private string _changeDate = string.Empty;
        private string _dealerPoNo = string.Empty;
        private string _shipNo = string.Empty;
        private string _orderNo = string.Empty;
        private string _shippedFromWhsCode = string.Empty;
        private string _shippedFrom = string.Empty;
        /// <summary>
        /// Stays 0 until it is set or fetched. When the header is saved, a total of 0 is sent to
        /// the database as NULL rather than as zero.
        /// </summary>
        private decimal _invoiceTotal = 0;
        private string _bol = string.Empty;
        private string _cancellationFlag = string.Empty;
        private string _changeFlag = string.Empty;
        private string _invoicePdf = string.Empty;
        /// <summary>
        /// Starts at the local time when the object was constructed. A header created and saved
        /// without setting DownloadDateString therefore stores its creation time. FetchObject
        /// replaces this value with the stored column.
        /// </summary>
        private SmartDate _downloadDate = new SmartDate(DateTime.Now);

        // child objects
        KubotaInvoiceLines _KubotaInvoiceLines = KubotaInvoiceLines.NewKubotaInvoiceLines();
        /// <summary>
        /// Both child lists are created empty through factories that mark them as children, so a
        /// new header can take lines before any fetch. FetchChildren replaces these instances when
        /// an existing header is loaded.
        /// </summary>
        KubotaInvoiceLineSurcharges _KubotaInvoiceLineSurcharges = KubotaInvoiceLineSurcharges.NewKubotaInvoiceLineSurcharges();

        /// <summary>
        /// Invoice No (key property).
        /// </summary>
        /// <value>The Invoice No.</value>
        [System.ComponentModel.DataObjectField(true, false)]
        public string InvoiceNo
        {
            // There is no setter. The key is assigned only by DataPortal_Create from the criteria
            // or by FetchObject from the reader. It is the value passed to every stored procedure
            // and the value returned by GetIdValue.
            get { return _invoiceNo; }
        }

        /// <summary>
        /// Dealer No.
        /// </summary>
        /// <value>The Dealer No.</value>
        public string DealerNo
        {
            get { return _dealerNo; }
            set
            {
                // Turning null into empty keeps _dealerNo non-null. Both the Equals call below and
                // the Length checks in AddInsertParameters and AddUpdateParameters depend on that.
                if (value == null)
                    value = string.Empty;
                // PropertyHasChanged runs only on a real change. It marks the object dirty,
                // rechecks this property's rules and raises PropertyChanged. Assigning the same
                // text again leaves IsDirty as it was.
                if (!_dealerNo.Equals(value))
                {
                    _dealerNo = value;
                    PropertyHasChanged("DealerNo");
                }
            }
        }

        /// <summary>
        /// Dealer Name.
        /// </summary>
        /// <value>The Dealer Name.</value>
        public string DealerName
        {
            get { return _dealerName; }
            set
            {
                if (value == null)
                    value = string.Empty;
                // Follows the same pattern as DealerNo. The 50-character rule for DealerName is
                // rechecked only when the value actually changes.
                if (!_dealerName.Equals(value))
                {
                    _dealerName = value;
                    PropertyHasChanged("DealerName");
                }
            }
        }

        /// <summary>
        /// Invoice Year.
        /// </summary>
        /// <value>The Invoice Year.</value>
        public string InvoiceYear
        {
            get { return _invoiceYear; }
            set
            {
                if (value == null)
                    value = string.Empty;
                // Same pattern as DealerNo. The value is free text, and nothing here checks that
                // it is numeric or a real year.
                if (!_invoiceYear.Equals(value))
                {
                    _invoiceYear = value;
                    PropertyHasChanged("InvoiceYear");
                }
            }
        }

        /// <summary>
        /// Invoice Type.
        /// </summary>
        /// <value>The Invoice Type.</value>
        public string InvoiceType
        {
            get { return _invoiceType; }
            set
            {
                if (value == null)
                    value = string.Empty;
                // Same null-to-empty and change check. A new value is only checked against the
                // 50-character limit.
                if (!_invoiceType.Equals(value))
                {
                    _invoiceType = value;
                    PropertyHasChanged("InvoiceType");
                }
            }
        }

        /// <summary>
        /// Invoice Description.
        /// </summary>
        /// <value>The Invoice Description.</value>
        public string InvoiceDescription
        {
            get { return _invoiceDescription; }
            set
            {
                _invoiceDescription = value;
            }
        }

        /// <summary>
        /// Invoice Date.
        /// </summary>
        /// <value>The Invoice Date.</value>
        public string InvoiceDate
        {
            get { return _invoiceDate; }
            set
            {
                if (value == null)
                    value = string.Empty;
                // The date is kept as a string and compared as text. For example, "1/2/2020" and
                // "01/02/2020" count as different values, so switching between them marks the
                // object dirty.
                if (!_invoiceDate.Equals(value))
                {
                    _invoiceDate = value;
                    PropertyHasChanged("InvoiceDate");
                }
            }
        }

        /// <summary>
        /// Payment Terms.
        /// </summary>
        /// <value>The Payment Terms.</value>
        public string PaymentTerms
        {
            get { return _paymentTerms; }
            set
            {
                if (value == null)
                    value = string.Empty;
                // Same null-to-empty and change-check pattern as DealerNo.
                if (!_paymentTerms.Equals(value))
                {
                    _paymentTerms = value;
                    PropertyHasChanged("PaymentTerms");
                }
            }
        }

        /// <summary>
        /// Payment Terms Desc.
        /// </summary>
        /// <value>The Payment Terms Desc.</value>
        public string PaymentTermsDesc
        {
            get { return _paymentTermsDesc;  }
            set
            {
                if (value == null)
                    value = string.Empty;
                // Same null-to-empty and change-check pattern as DealerNo.
                if (!_paymentTermsDesc.Equals(value))
                {
                    _paymentTermsDesc = value;
                    PropertyHasChanged("PaymentTermsDesc");
                }
            }
        }

        /// <summary>
        /// Due Date.
        /// </summary>
        /// <value>The Due Date.</value>
        public string DueDate
        {
            get { return _dueDate; }
            set
            {
                if (value == null)
                    value = string.Empty;
                // The value is kept as text like InvoiceDate and compared as text. No date parsing
                // or ordering against InvoiceDate takes place.
                if (!_dueDate.Equals(value))
                {
                    _dueDate = value;
                    PropertyHasChanged("DueDate");
                }
            }
        }

        /// <summary>
        /// Change Date.
        /// </summary>
        /// <value>The Change Date.</value>
        public string ChangeDate
        {
            get { return _changeDate; }
            set
            {
                if (value == null)
                    value = string.Empty;
                // The value is kept as text, and a new value is only checked against the
                // 50-character limit.
                if (!_changeDate.Equals(value))
                {
                    _changeDate = value;
                    PropertyHasChanged("ChangeDate");
                }
            }
        }

        /// <summary>
        /// Dealer PO No.
        /// </summary>
        /// <value>The Dealer PO No.</value>
        public string DealerPoNo
        {
            get { return _dealerPoNo; }
            set
            {
                if (value == null)
                    value = string.Empty;
                // Same null-to-empty and change-check pattern as DealerNo.
                if (!_dealerPoNo.Equals(value))
                {
                    _dealerPoNo = value;
                    PropertyHasChanged("DealerPoNo");
                }
            }
        }

        /// <summary>
        /// Ship No.
        /// </summary>
        /// <value>The Ship No.</value>
        public string ShipNo
        {
            get { return _shipNo; }
            set
            {
                if (value == null)
                    value = string.Empty;
                // Same null-to-empty and change-check pattern as DealerNo.
                if (!_shipNo.Equals(value))
                {
                    _shipNo = value;
                    PropertyHasChanged("ShipNo");
                }
            }
        }

        /// <summary>
        /// Order No.
        /// </summary>
        /// <value>The Order No.</value>
        public string OrderNo
        {
            get { return _orderNo; }
            set
            {
                if (value == null)
                    value = string.Empty;
                // Same null-to-empty and change-check pattern as DealerNo.
                if (!_orderNo.Equals(value))
                {
                    _orderNo = value;
                    PropertyHasChanged("OrderNo");
                }
            }
        }

        /// <summary>
        /// Shipped From WHS Code.
        /// </summary>
        /// <value>The Shipped From WHS Code.</value>
        public string ShippedFromWhsCode
        {
            get { return _shippedFromWhsCode; }
            set
            {
                if (value == null)
                    value = string.Empty;
                // Same null-to-empty and change-check pattern as DealerNo.
                if (!_shippedFromWhsCode.Equals(value))
                {
                    _shippedFromWhsCode = value;
                    PropertyHasChanged("ShippedFromWhsCode");
                }
            }
        }

        /// <summary>
        /// Shipped From.
        /// </summary>
        /// <value>The Shipped From.</value>
        public string ShippedFrom
        {
            get { return _shippedFrom; }
            set
            {
                if (value == null)
                    value = string.Empty;
                // Same null-to-empty and change-check pattern as DealerNo.
                if (!_shippedFrom.Equals(value))
                {
                    _shippedFrom = value;
                    PropertyHasChanged("ShippedFrom");
                }
            }
        }

        /// <summary>
        /// Invoice Total
        /// </summary>
        /// <value>The Invoice Total</value>
        public decimal InvoiceTotal
        {
            get { return _invoiceTotal; }
            set
            {
                // decimal.Equals compares numeric value, not scale. Setting 12.50m when the field
                // holds 12.5m is therefore not a change and does not mark the object dirty.
                if (!_invoiceTotal.Equals(value))
                {
                    _invoiceTotal = value;
                    PropertyHasChanged("InvoiceTotal");
                }
            }
        }

        /// <summary>
        /// BOL.
        /// </summary>
        /// <value>The BOL.</value>
        public string Bol
        {
            get { return _bol; }
            set
            {
                if (value == null)
                    value = string.Empty;
                // Same null-to-empty and change-check pattern as DealerNo.
                if (!_bol.Equals(value))
                {
                    _bol = value;
                    PropertyHasChanged("Bol");
                }
            }
        }

        /// <summary>
        /// Cancellation Flag.
        /// </summary>
        /// <value>The Cancellation Flag.</value>
        public string CancellationFlag
        {
            get { return _cancellationFlag; }
            set
            {
                if (value == null)
                    value = string.Empty;
                // The flag is stored as text. Any string up to 50 characters passes validation.
                if (!_cancellationFlag.Equals(value))
                {
                    _cancellationFlag = value;
                    PropertyHasChanged("CancellationFlag");
                }
            }
        }

        /// <summary>
        /// Change Flag.
        /// </summary>
        /// <value>The Change Flag.</value>
        public string ChangeFlag
        {
            get { return _changeFlag; }
            set
            {
                if (value == null)
                    value = string.Empty;
                // The flag is stored as text. Any string up to 50 characters passes validation.
                if (!_changeFlag.Equals(value))
                {
                    _changeFlag = value;
                    PropertyHasChanged("ChangeFlag");
                }
            }
        }

        /// <summary>
        /// Invoice PDF.
        /// </summary>
        /// <value>The Invoice PDF.</value>
        public string InvoicePdf
        {
            get { return _invoicePdf; }
            set
            {
                if (value == null)
                    value = string.Empty;
                // Holds text of any length, since AddCommonRules registers no length rule for
                // InvoicePdf.
                if (!_invoicePdf.Equals(value))
                {
                    _invoicePdf = value;
                    PropertyHasChanged("InvoicePdf");
                }
            }
        }

        // For SmartDate use an internal backing field for the property and 
        // create properties to work with it. This gives the greatest flexibility. 
        //
        // Expose a property of type SmartDate in the rare cases when it is needed

        public DateTime DownloadDate
        {
            get
            {
                // SmartDate.Date returns a plain DateTime. For an empty SmartDate it yields
                // DateTime.MinValue or DateTime.MaxValue, depending on the date's EmptyIsMin
                // setting.
                return _downloadDate.Date;
            }
        }

        // This is the typical property implementation for a string
        //
        // extra code is added to set the variable to empty string if null 
        // is passed in
        //
        // The PropertyHasChanged method is called if the new string is
        // different than the original

        public string DownloadDateString
        {
            get
            {
                // SmartDate.Text formats the date with the SmartDate's format string. An empty
                // date gives an empty string.
                return _downloadDate.Text;
            }
            set
            {
                if (value == null)
                    value = string.Empty;
                if (!_downloadDate.Equals(value))
                {
                    // Assigning Text makes SmartDate parse the string. Empty text produces an
                    // empty date, and when saved that empty date is sent to the database as NULL
                    // through DBValue.
                    _downloadDate.Text = value;
                    PropertyHasChanged("DownloadDateString");
                }
            }
        }

        /// <summary>
        /// <para>
        /// Return a string representing this object. In this case
        /// it returns the InvoiceNo to meet the requirement for
        /// unique text representation of this object.
        /// </para><para>
        /// Override this method if you require a more meaningful
        /// text representation of the object's data.
        /// </para>
        /// </summary>
        protected override object GetIdValue()
        {
            // CSLA uses this value as the object's identity for equality, hash codes and ToString.
            // Two headers with the same invoice number therefore compare as equal.
            return _invoiceNo;
        }
        #endregion
        #region " Validation Rules "

        /// <summary>
        /// Add/Define custom validation rules.
        /// </summary>
        private void AddCustomRules()
        {
        }

        /// <summary>
        /// Add/Define custom validation rules for Common rules.
        /// </summary>
        private void AddCommonRules()
        {
            // Makes the object invalid while InvoiceNo is empty. InvoiceNo has no setter, so this
            // rule is checked only by the explicit CheckRules calls after create and after fetch.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "InvoiceNo");
			// Each max-length rule breaks once a value exceeds 50 characters. For example, a
			// 51-character DealerName makes IsValid false, and CSLA refuses to save an invalid
			// object.
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("InvoiceNo", 50));
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("DealerNo", 50));
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("DealerName", 50));
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("InvoiceYear", 50));
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("InvoiceType", 50));
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("InvoiceDate", 50));
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("PaymentTerms", 50));
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("PaymentTermsDesc", 50));
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("DueDate", 50));
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("ChangeDate", 50));
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("DealerPoNo", 50));
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("ShipNo", 50));
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("OrderNo", 50));
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("ShippedFromWhsCode", 50));
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("ShippedFrom", 50));
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Bol", 50));
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("CancellationFlag", 50));
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("ChangeFlag", 50));
			
        }

        /// <summary>
        /// Allows the set up of validation rules.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // The common rules are registered first and then the custom ones. CSLA calls
            // AddBusinessRules itself when it sets up the object's validation rules.
            AddCommonRules();
            AddCustomRules();
        }
        #endregion

        #region " Factory Methods "

        // Private constructor to force the use of the factory methods.
        private KubotaInvoiceHeader()
        { }

        /// <summary>
        /// Create a new KubotaInvoiceHeader object.
        /// </summary>
        /// <returns>A reference to the created object.</returns>
        public static KubotaInvoiceHeader NewKubotaInvoiceHeader(string invoiceNo)
        {
            // DataPortal.Create calls DataPortal_Create, which is marked RunLocal and so runs in
            // the caller's process without touching the database. The returned object is new and
            // has no stored row.
            var ret = DataPortal.Create<KubotaInvoiceHeader>(new Criteria(invoiceNo));

            return ret;
        }

        /// <summary>
        /// Retrieves an existing KubotaInvoiceHeader object.
        /// </summary>
        public static KubotaInvoiceHeader GetKubotaInvoiceHeader(string invoiceNo)
        {
            // DataPortal.Fetch calls DataPortal_Fetch. CSLA marks the loaded object as old, which
            // sends a later Save through DataPortal_Update instead of DataPortal_Insert.
            var ret = DataPortal.Fetch<KubotaInvoiceHeader>(new Criteria(invoiceNo));

            return ret;
        }

        /// <summary>
        /// Deletes a KubotaInvoiceHeader object.
        /// </summary>
        public static void DeleteKubotaInvoiceHeader(string invoiceNo)
        {
            // The row is deleted by key through DataPortal_Delete without loading the object
            // first.
            DataPortal.Delete(new KubotaInvoiceHeader.Criteria(invoiceNo));
        }


        #endregion

        #region " Data Access "

        /// <summary>
        /// Object nested class to hold criteria values.
        /// </summary>
        [Serializable()]
        private class Criteria
        {
            /// <summary>
            /// The only criterion, carrying the invoice key from each factory method to the
            /// matching DataPortal_ method.
            /// </summary>
            public string InvoiceNo;
            public Criteria(string invoiceNo)
            {
                this.InvoiceNo = invoiceNo;
            }
        }

        /// <summary>
        /// Loads a new KubotaInvoiceHeader object.
        /// </summary>
        [RunLocal]
        private void DataPortal_Create(Criteria criteria)
        {
            // The key is stored and the rules are checked at once. A header created with an empty
            // invoice number is therefore invalid from the start, not only after an edit.
            _invoiceNo = criteria.InvoiceNo;
            // Without this call, the StringRequired rule on InvoiceNo would never be evaluated for
            // a new object, because InvoiceNo has no setter to trigger it.
            ValidationRules.CheckRules();
        }

        /// <summary>
        /// Loads an existing KubotaInvoiceHeader object.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
            // A new connection is used for each fetch. The using block closes it even when a read
            // or a child load throws.
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();                       
                // The open connection is passed down, so the header and both child lists are read
                // in one round of reader calls.
                ExecuteFetch(cn, criteria);  
            }
        }

        private void ExecuteFetch(SqlConnection cn, Criteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                // The stored procedure must return three result sets in this order: the header
                // row, then the line rows, then the surcharge rows. FetchChildren depends on that
                // order.
                cm.CommandText = "GetKubotaInvoiceHeader";
                // The key from the criteria is the only parameter, so the stored procedure returns
                // the result sets for that one invoice number.
                cm.Parameters.AddWithValue("@Invoice_No", criteria.InvoiceNo);

                using (SafeDataReader dr =
                    new SafeDataReader(cm.ExecuteReader()))
                {
                    // The header is read and its rules checked before the reader moves on to the
                    // child result sets. Once NextResult runs, the header row can no longer be
                    // read.
                    FetchObject(dr);
                    ValidationRules.CheckRules();
                    FetchChildren(dr);
                }
            }
        }

        private void FetchObject(SafeDataReader dr)
        {
            // Set values from database
            dr.Read();
            // Columns are read by name. SafeDataReader returns an empty string for a NULL string
            // column, so every string field stays non-null after loading.
            _invoiceNo = dr.GetString("Invoice_No");
            _dealerNo = dr.GetString("Dealer_No");
            _dealerName = dr.GetString("Dealer_Name");
            _invoiceYear = dr.GetString("Invoice_Year");
            _invoiceType = dr.GetString("Invoice_Type");
            _invoiceDescription = dr.GetString("Invoice_Description");
            _invoiceDate = dr.GetString("Invoice_Date");
            _paymentTerms = dr.GetString("Payment_Terms");
            _paymentTermsDesc = dr.GetString("Payment_Terms_Desc");
            _dueDate = dr.GetString("Due_Date");
            _changeDate = dr.GetString("Change_Date");
            _dealerPoNo = dr.GetString("Dealer_PO_No");
            _shipNo = dr.GetString("Ship_No");
            _orderNo = dr.GetString("Order_No");
            _shippedFromWhsCode = dr.GetString("Shipped_From_WHS_Code");
            _shippedFrom = dr.GetString("Shipped_From");
            // SafeDataReader returns 0 for a NULL decimal. A total saved as 0, which was sent as
            // NULL, therefore reads back as 0.
            _invoiceTotal = dr.GetDecimal("Invoice_Total");
            _bol = dr.GetString("BOL");
            _cancellationFlag = dr.GetString("Cancellation_Flag");
            _changeFlag = dr.GetString("Change_Flag");
            _invoicePdf = dr.GetString("Invoice_PDF");
            // The current field's EmptyIsMin setting is passed on, so a NULL column becomes the
            // same kind of empty SmartDate that the object already uses.
            _downloadDate = dr.GetSmartDate("Download_Date", _downloadDate.EmptyIsMin);
        }

        private void FetchChildren(SafeDataReader dr)
        {
            // load child objects
            dr.NextResult();
            // NextResult moves to the second result set. The list's constructor then reads rows
            // until Read returns false, leaving the reader at the end of that set.
            _KubotaInvoiceLines = KubotaInvoiceLines.GetKubotaInvoiceLines(dr);
            dr.NextResult();
            // A second NextResult moves to the third result set, which the surcharge list reads in
            // the same way.
            _KubotaInvoiceLineSurcharges = KubotaInvoiceLineSurcharges.GetKubotaInvoiceLineSurcharges(dr);
        }

        /// <summary>
        /// Inserts a new KubotaInvoiceHeader object.
        /// </summary>
        protected override void DataPortal_Insert()
        {
            // One connection serves both the header insert and the child saves. The header row is
            // written first, before any line is inserted.
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // The insert runs without a dirty check, because a new object has no row yet and
                // must be written once.
                ExecuteInsert(cn);
                UpdateChildren(cn);
            }
        }

        private void ExecuteInsert( SqlConnection cn)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddKubotaInvoiceHeader";
                AddInsertParameters(cm);
                // ExecuteNonQuery runs the insert stored procedure, and no value comes back from
                // it.
                cm.ExecuteNonQuery();
            }
        }

        private void AddInsertParameters(SqlCommand cm)
        {		
            // The key is always sent as it is. Unlike the other strings, an empty key is not
            // turned into NULL, but StringRequired already makes an empty key invalid before a
            // save.
            cm.Parameters.AddWithValue("@Invoice_No", _invoiceNo);
            // An empty string is sent as DBNull. For example, a DealerNo cleared to "" is stored
            // as NULL and reads back as "" through SafeDataReader, so the value survives the round
            // trip unchanged.
            if (_dealerNo.Length > 0)
            {
                cm.Parameters.AddWithValue("@Dealer_No", _dealerNo);
            }
            else
            {
                cm.Parameters.AddWithValue("@Dealer_No", DBNull.Value);
            }
            if (_dealerName.Length > 0)
            {
                cm.Parameters.AddWithValue("@Dealer_Name", _dealerName);
            }
            else
            {
                cm.Parameters.AddWithValue("@Dealer_Name", DBNull.Value);
            }
            if (_invoiceYear.Length > 0)
            {
                cm.Parameters.AddWithValue("@Invoice_Year", _invoiceYear);
            }
            else
            {
                cm.Parameters.AddWithValue("@Invoice_Year", DBNull.Value);
            }
            if (_invoiceType.Length > 0)
            {
                cm.Parameters.AddWithValue("@Invoice_Type", _invoiceType);
            }
            else
            {
                cm.Parameters.AddWithValue("@Invoice_Type", DBNull.Value);
            }
            if (_invoiceDate.Length > 0)
            {
                cm.Parameters.AddWithValue("@Invoice_Date", _invoiceDate);
            }
            else
            {
                cm.Parameters.AddWithValue("@Invoice_Date", DBNull.Value);
            }
            if (_paymentTerms.Length > 0)
            {
                cm.Parameters.AddWithValue("@Payment_Terms", _paymentTerms);
            }
            else
            {
                cm.Parameters.AddWithValue("@Payment_Terms", DBNull.Value);
            }
            if (_paymentTermsDesc.Length > 0)
            {
                cm.Parameters.AddWithValue("@Payment_Terms_Desc", _paymentTermsDesc);
            }
            else
            {
                cm.Parameters.AddWithValue("@Payment_Terms_Desc", DBNull.Value);
            }
            if (_dueDate.Length > 0)
            {
                cm.Parameters.AddWithValue("@Due_Date", _dueDate);
            }
            else
            {
                cm.Parameters.AddWithValue("@Due_Date", DBNull.Value);
            }
            if (_changeDate.Length > 0)
            {
                cm.Parameters.AddWithValue("@Change_Date", _changeDate);
            }
            else
            {
                cm.Parameters.AddWithValue("@Change_Date", DBNull.Value);
            }
            if (_dealerPoNo.Length > 0)
            {
                cm.Parameters.AddWithValue("@Dealer_PO_No", _dealerPoNo);
            }
            else
            {
                cm.Parameters.AddWithValue("@Dealer_PO_No", DBNull.Value);
            }
            if (_shipNo.Length > 0)
            {
                cm.Parameters.AddWithValue("@Ship_No", _shipNo);
            }
            else
            {
                cm.Parameters.AddWithValue("@Ship_No", DBNull.Value);
            }
            if (_orderNo.Length > 0)
            {
                cm.Parameters.AddWithValue("@Order_No", _orderNo);
            }
            else
            {
                cm.Parameters.AddWithValue("@Order_No", DBNull.Value);
            }
            if (_shippedFromWhsCode.Length > 0)
            {
                cm.Parameters.AddWithValue("@Shipped_From_WHS_Code", _shippedFromWhsCode);
            }
            else
            {
                cm.Parameters.AddWithValue("@Shipped_From_WHS_Code", DBNull.Value);
            }
            if (_shippedFrom.Length > 0)
            {
                cm.Parameters.AddWithValue("@Shipped_From", _shippedFrom);
            }
            else
            {
                cm.Parameters.AddWithValue("@Shipped_From", DBNull.Value);
            }
            // A total of exactly 0 is sent as NULL. Any other value is sent as it is, including
            // negative amounts such as -15.00.
            if (_invoiceTotal != 0) 
            {
                cm.Parameters.AddWithValue("@Invoice_Total", _invoiceTotal);
            }
            else
            {
                cm.Parameters.AddWithValue("@Invoice_Total", DBNull.Value);
            }
            if (_bol.Length > 0)
            {
                cm.Parameters.AddWithValue("@BOL", _bol);
            }
            else
            {
                cm.Parameters.AddWithValue("@BOL", DBNull.Value);
            }
            if (_cancellationFlag.Length > 0)
            {
                cm.Parameters.AddWithValue("@Cancellation_Flag", _cancellationFlag);
            }
            else
            {
                cm.Parameters.AddWithValue("@Cancellation_Flag", DBNull.Value);
            }
            if (_changeFlag.Length > 0)
            {
                cm.Parameters.AddWithValue("@Change_Flag", _changeFlag);
            }
            else
            {
                cm.Parameters.AddWithValue("@Change_Flag", DBNull.Value);
            }
            if (_invoicePdf.Length > 0)
            {
                cm.Parameters.AddWithValue("@Invoice_PDF", _invoicePdf);
            }
            else
            {
                cm.Parameters.AddWithValue("@Invoice_PDF", DBNull.Value);
            }
            // DBValue gives DBNull for an empty SmartDate and the DateTime otherwise, so no
            // separate empty check is needed here.
            cm.Parameters.AddWithValue("@Download_Date", _downloadDate.DBValue);
        }

        /// <summary>
        /// Updates in the database all changes made to the KubotaInvoiceHeader object.
        /// </summary>
        protected override void DataPortal_Update()
        {
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // The header stored procedure runs only when the header's own state is dirty. The
                // child list is saved in every case, so a change made only to the lines still
                // reaches the database.
                if (base.IsDirty)
                {
                    ExecuteUpdate(cn);
                }
                // The child save runs after the header update, on the same open connection.
                UpdateChildren(cn);
            }
        }

        private void ExecuteUpdate(SqlConnection cn)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                // The update stored procedure identifies the row by the key and receives the same
                // parameter set as the insert.
                cm.CommandText = "UpdateKubotaInvoiceHeader";
                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm)
        {
            // Identifies the row to change. The key cannot change on an existing object because it
            // has no setter.
            cm.Parameters.AddWithValue("@Invoice_No", _invoiceNo);
            // Empty strings become DBNull here exactly as in AddInsertParameters, so an insert and
            // a later update store the same value the same way.
            if (_dealerNo.Length > 0) 
            {
                cm.Parameters.AddWithValue("@Dealer_No", _dealerNo);
            }
            else
            {
                cm.Parameters.AddWithValue("@Dealer_No", DBNull.Value);
            }
            if (_dealerName.Length > 0) 
            {
                cm.Parameters.AddWithValue("@Dealer_Name", _dealerName);
            }
            else
            {
                cm.Parameters.AddWithValue("@Dealer_Name", DBNull.Value);
            }
            if (_invoiceYear.Length > 0) 
            {
                cm.Parameters.AddWithValue("@Invoice_Year", _invoiceYear);
            }
            else
            {
                cm.Parameters.AddWithValue("@Invoice_Year", DBNull.Value);
            }
            if (_invoiceType.Length > 0) 
            {
                cm.Parameters.AddWithValue("@Invoice_Type", _invoiceType);
            }
            else
            {
                cm.Parameters.AddWithValue("@Invoice_Type", DBNull.Value);
            }
            if (_invoiceDate.Length > 0) 
            {
                cm.Parameters.AddWithValue("@Invoice_Date", _invoiceDate);
            }
            else
            {
                cm.Parameters.AddWithValue("@Invoice_Date", DBNull.Value);
            }
            if (_paymentTerms.Length > 0) 
            {
                cm.Parameters.AddWithValue("@Payment_Terms", _paymentTerms);
            }
            else
            {
                cm.Parameters.AddWithValue("@Payment_Terms", DBNull.Value);
            }
            if (_paymentTermsDesc.Length > 0) 
            {
                cm.Parameters.AddWithValue("@Payment_Terms_Desc", _paymentTermsDesc);
            }
            else
            {
                cm.Parameters.AddWithValue("@Payment_Terms_Desc", DBNull.Value);
            }
            if (_dueDate.Length > 0) 
            {
                cm.Parameters.AddWithValue("@Due_Date", _dueDate);
            }
            else
            {
                cm.Parameters.AddWithValue("@Due_Date", DBNull.Value);
            }
            if (_changeDate.Length > 0) 
            {
                cm.Parameters.AddWithValue("@Change_Date", _changeDate);
            }
            else
            {
                cm.Parameters.AddWithValue("@Change_Date", DBNull.Value);
            }
            if (_dealerPoNo.Length > 0) 
            {
                cm.Parameters.AddWithValue("@Dealer_PO_No", _dealerPoNo);
            }
            else
            {
                cm.Parameters.AddWithValue("@Dealer_PO_No", DBNull.Value);
            }
            if (_shipNo.Length > 0) 
            {
                cm.Parameters.AddWithValue("@Ship_No", _shipNo);
            }
            else
            {
                cm.Parameters.AddWithValue("@Ship_No", DBNull.Value);
            }
            if (_orderNo.Length > 0) 
            {
                cm.Parameters.AddWithValue("@Order_No", _orderNo);
            }
            else
            {
                cm.Parameters.AddWithValue("@Order_No", DBNull.Value);
            }
            if (_shippedFromWhsCode.Length > 0) 
            {
                cm.Parameters.AddWithValue("@Shipped_From_WHS_Code", _shippedFromWhsCode);
            }
            else
            {
                cm.Parameters.AddWithValue("@Shipped_From_WHS_Code", DBNull.Value);
            }
            if (_shippedFrom.Length > 0) 
            {
                cm.Parameters.AddWithValue("@Shipped_From", _shippedFrom);
            }
            else
            {
                cm.Parameters.AddWithValue("@Shipped_From", DBNull.Value);
            }
            // As on insert, a zero total is written as NULL.
            if (_invoiceTotal != 0) 
            {
                cm.Parameters.AddWithValue("@Invoice_Total", _invoiceTotal);
            }
            else
            {
                cm.Parameters.AddWithValue("@Invoice_Total", DBNull.Value);
            }
            if (_bol.Length > 0) 
            {
                cm.Parameters.AddWithValue("@BOL", _bol);
            }
            else
            {
                cm.Parameters.AddWithValue("@BOL", DBNull.Value);
            }
            if (_cancellationFlag.Length > 0) 
            {
                cm.Parameters.AddWithValue("@Cancellation_Flag", _cancellationFlag);
            }
            else
            {
                cm.Parameters.AddWithValue("@Cancellation_Flag", DBNull.Value);
            }
            if (_changeFlag.Length > 0) 
            {
                cm.Parameters.AddWithValue("@Change_Flag", _changeFlag);
            }
            else
            {
                cm.Parameters.AddWithValue("@Change_Flag", DBNull.Value);
            }
            if (_invoicePdf.Length > 0) 
            {
                cm.Parameters.AddWithValue("@Invoice_PDF", _invoicePdf);
            }
            else
            {
                cm.Parameters.AddWithValue("@Invoice_PDF", DBNull.Value);
            }
            // An empty download date is written as NULL, and any other date as its DateTime.
            cm.Parameters.AddWithValue("@Download_Date", _downloadDate.DBValue);
        }

        /// <summary>
        /// Passes the open connection and this header to the line list. The list deletes removed
        /// lines first and then inserts new lines or updates existing ones.
        /// </summary>
        private void UpdateChildren(SqlConnection cn)
        {
            // update (thus deleting) any deleted child objects
            _KubotaInvoiceLines.Update(cn, this);
        }

        /// <summary>
        /// Self deletes the KubotaInvoiceHeader object from database.
        /// </summary>
        protected override void DataPortal_DeleteSelf()
        {
            // Deleting through the instance reuses the criteria path with the current key, so both
            // delete routes run the same stored procedure.
            DataPortal_Delete(new Criteria(_invoiceNo));
        }

        private void DataPortal_Delete(Criteria criteria)
        {
            // A separate connection is opened for the delete, and the using block closes it even
            // if the delete throws.
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteDelete(cn, criteria);
            }
        }

        private void ExecuteDelete(SqlConnection cn, Criteria criteria)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteKubotaInvoiceHeader";
                // Only the key is sent. Which rows the stored procedure removes beyond the header
                // row is decided inside it.
                cm.Parameters.AddWithValue("@Invoice_No", criteria.InvoiceNo);
                cm.ExecuteNonQuery();
            }
        }
        #endregion
    }
}
