/*
 * Works out a payment due date from a document date, using payment-term records read from the
 * database through stored procedures. The PaymentDueDates constructor fetches two read-only
 * PaymentTermsDueTypes lists: one filtered by company and one unfiltered. SetDueDate finds a
 * single PaymentTermsDueType, by payment term type ID or by supplier ID. CalculateDueDate then
 * moves the document date to the end of the period named by that record's due-type description and
 * adds its term days. Each list is filled row by row from a SafeDataReader, and its lookups are
 * linear scans that return the first match or null.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Security.Principal;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    #region PaymentDueDates

    /// <summary>
    /// To get payment terms due types
    /// </summary>
    [Serializable()]
    public class PaymentDueDates
    {
        private int CompanyID;

        /// <summary>
        /// Fetched with the company filter; only SetDueDate's SupplierID case searches it.
        /// </summary>
        private PaymentTermsDueTypes _ptdtForCompany;
        /// <summary>
        /// Fetched without a company filter; only SetDueDate's PaymentTermTypeID case searches it.
        /// </summary>
        private PaymentTermsDueTypes _ptdt;

        /// <summary>
        /// Holds the record found by the most recent SetDueDate call; only the two switch cases
        /// overwrite it, so its value carries over between calls.
        /// </summary>
        private PaymentTermsDueType _ptd;

        /// <summary>
        /// To get payment terms due types by a company
        /// </summary>
        public PaymentDueDates(int iCompanyID)
        {
            CompanyID = iCompanyID;

            // Both fetches run here, costing two database round trips per instance, and nothing
            // catches their exceptions.
            _ptdtForCompany = PaymentTermsDueTypes.GetPaymentTermsDueTypes(IDTypes.CompanyID, CompanyID);

            // ExecuteFetch sends no parameter for PaymentTermTypeID, so the 0 passed here never
            // reaches the database.
            _ptdt = PaymentTermsDueTypes.GetPaymentTermsDueTypes(IDTypes.PaymentTermTypeID, 0);
        }

        /// <summary>
        /// To calcute the due date
        /// </summary>
        public DateTime SetDueDate(DueDateTypes DType, int ID, DateTime docDate)
        {
            // Any exception thrown during the lookup is swallowed and turned into today's date.
            try
            {
                switch (DType)
                {
                    case DueDateTypes.PaymentTermTypeID:
                        _ptd = _ptdt.GetByPaymentTermTypeID(ID);
                        break;
                    case DueDateTypes.SupplierID:
                        _ptd = _ptdtForCompany.GetBySupplierID(ID);
                        break;
                }
            }
            catch
            {
                return DateTime.Today;
            }

            // A lookup finds nothing when no row has a matching ID. The result is then today's
            // date, not the document date.
            if (_ptd == null)
                return DateTime.Today;

            // The record's due-type text picks the period end, and its PaymentTermDays are added
            // on top.
            DateTime dueDate = CalculateDueDate(docDate, _ptd.PaymentDueTypeDescription, _ptd.PaymentTermDays);

            return dueDate;
        }

        private DateTime CalculateDueDate(DateTime docDate, string DueType, int plusDays)
        {
            DateTime dueDate = docDate;

            // Descriptions are matched as exact, case-sensitive strings, so any other spelling
            // falls through to the default case.
            switch (DueType)
            {
                // Here the due date is the document date plus the term days, for example a
                // document date plus 30 days.
                case "Current Date":
                    dueDate = docDate;
                    break;
                case "Current Month":
                case "Current Month (End of Month)":
                case "Current Month (Prior to End of Month)":
                    // All three month variants give the last day of the document's month, so the
                    // prior-to-end wording has no separate effect. For example, 10 February in a
                    // leap year gives 29 February, and plusDays 30 then gives 30 March.
                    dueDate = new DateTime(docDate.Year, docDate.Month, DateTime.DaysInMonth(docDate.Year, docDate.Month));
                    break;
               case "Current Quarter":
                    // Moves to the last day of the quarter's final month. For example, month 5
                    // gives 30 June, and plusDays 15 then gives 15 July.
                    if (docDate.Month >= 1 && docDate.Month <= 3)
                        dueDate = new DateTime(docDate.Year, 3, DateTime.DaysInMonth(docDate.Year, 3));
                    else if (docDate.Month >= 4 && docDate.Month <= 6)
                        dueDate = new DateTime(docDate.Year, 6, DateTime.DaysInMonth(docDate.Year, 6));
                    else if (docDate.Month >= 7 && docDate.Month <= 9)
                        dueDate = new DateTime(docDate.Year, 9, DateTime.DaysInMonth(docDate.Year, 9));
                    else if (docDate.Month >= 10 && docDate.Month <= 12)
                        dueDate = new DateTime(docDate.Year, 12, DateTime.DaysInMonth(docDate.Year, 12));
                    break;
               case "Current Half Year":
                    // Months 1 to 6 end on 30 June, and months 7 to 12 end on 31 December.
                    if (docDate.Month >= 1 && docDate.Month <= 6)
                        dueDate = new DateTime(docDate.Year, 6, DateTime.DaysInMonth(docDate.Year, 6));
                    else if (docDate.Month >= 7 && docDate.Month <= 12)
                        dueDate = new DateTime(docDate.Year, 12, DateTime.DaysInMonth(docDate.Year, 12));
                    break;
                case "Current Year":
                    dueDate = new DateTime(docDate.Year, 12, DateTime.DaysInMonth(docDate.Year, 12));
                    break;
                default:
                    // Unlike every named case, this return skips the AddDays step, so the term
                    // days are ignored for unknown descriptions.
                    return docDate;//return the docDate as the dueDate
            }

            // A negative plusDays moves the date backwards. A result outside DateTime's range
            // makes AddDays throw.
            dueDate = dueDate.AddDays(plusDays);

            return dueDate;
        }

        /// <summary>
        /// These ID types are associated with using this class
        /// </summary>
        public enum DueDateTypes
        {
            /// <summary>
            /// Fetch in terms of the Payment Terms
            /// </summary>
            PaymentTermTypeID,
            /// <summary>
            /// Fetch in terms of the Supplier who is attached to Payment Terms
            /// </summary>
            SupplierID,
        }
    }

    #endregion

    #region PaymentTermsDueTypes

    /// <summary>
    /// Read-only list of PaymentTermsDueType Object
    /// </summary>
    [Serializable()]
    public class PaymentTermsDueTypes : ReadOnlyListBase<PaymentTermsDueTypes, PaymentTermsDueType>
    {
        /// <summary>
        /// Gets the PaymentTermsDueType by Supplier ID
        /// </summary>
        public PaymentTermsDueType GetBySupplierID(int id)
        {
            // Returns the first record with this supplier; later duplicates are never reached. An
            // empty list returns null.
            foreach (PaymentTermsDueType ptd in this)
            {
                if (ptd.SupplierId == id)
                    return ptd;
            }

            return null; //no such item
        }

        /// <summary>
        /// Gets the PaymentTermsDueType by Payment Term ID
        /// </summary>
        public PaymentTermsDueType GetByPaymentTermTypeID(int id)
        {
            foreach (PaymentTermsDueType ptd in this)
            {
                // Matches on Id, which is read from the ID column, and returns the first hit.
                if (ptd.Id == id)
                    return ptd;
            }

            return null; //no such item
        }

        #region Factory Methods

        /// <summary>
        /// DataPortal_Fetch FilterCriteria
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            /// <summary>
            /// Selects which stored procedure ExecuteFetch runs.
            /// </summary>
            public IDTypes IdType;
            /// <summary>
            /// Sent as a parameter only for the CompanyID type.
            /// </summary>
            public int Id;

            public FilterCriteria(IDTypes IDType, int ID)
            {
                IdType = IDType;
                Id = ID;
            }
        }

        /// <summary>
        /// The constructor is private, so lists can only be obtained through
        /// GetPaymentTermsDueTypes.
        /// </summary>
        private PaymentTermsDueTypes() { }

        /// <summary>
        /// Create a filled list
        /// </summary>
        public static PaymentTermsDueTypes GetPaymentTermsDueTypes(IDTypes IDType, int ID)
        {
            // DataPortal.Fetch creates the list and calls DataPortal_Fetch with this criteria
            // object.
            return DataPortal.Fetch<PaymentTermsDueTypes>(new FilterCriteria(IDType, ID));
        }
        #endregion

        #region DataPortal methods 

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // List-changed events are silenced, and the read-only lock is lifted, so that Add
            // works while rows load. Both are restored after the connection closes.
            this.RaiseListChangedEvents = false;
            IsReadOnly = false;
            // The connection is opened per fetch and disposed when the using block ends.
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Executes the fetch.
        /// </summary> 
        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                // A timeout of zero lets the procedure run without any time limit.
                cm.CommandTimeout = 0;

                switch (criteria.IdType)
                {
                    case IDTypes.CompanyID:
                        cm.CommandText = "RetrievePaymentTermsDueTypesByCompanyID";
                        cm.Parameters.AddWithValue("CompanyID", criteria.Id);
                        break;

                    case IDTypes.PaymentTermTypeID:
                        // This procedure takes no parameters.
                        cm.CommandText = "RetrievePaymentTermsDueTypes";
                        break;
                }

                // SafeDataReader gives empty strings and zeros in place of database nulls, so the
                // fields below never receive DBNull.
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // One PaymentTermsDueType is built per row, in the order the procedure
                        // returns them.
                        this.Add(PaymentTermsDueType.GetPaymentTermsDueType(dr));
                    }
                }
            }
        }
        #endregion
    }
    #endregion

    #region PaymentTermsDueType

    /// <summary>
    /// PaymentTermsDueType Read-only Business Object class
    /// </summary>
    [Serializable()]
    public class PaymentTermsDueType : ReadOnlyBase<PaymentTermsDueType>
    {
        #region Instance (Member) Fields

        /// <summary>
        /// Read from the ID column. It serves as the match key for GetByPaymentTermTypeID and as
        /// the value GetIdValue returns.
        /// </summary>
        private int _id;
        /// <summary>
        /// Compared with the ID passed to GetBySupplierID.
        /// </summary>
        private int _supplierId;
        private string _supplierName = string.Empty;

        private string _paymentTerm = string.Empty;
        /// <summary>
        /// These are the days CalculateDueDate adds after reaching the period end.
        /// </summary>
        private int _paymentTermDays;
        private string _paymentTermTypeDescription = string.Empty;
        private decimal _cashDiscount;
        private int _cashDiscountDays;

        /// <summary>
        /// This text selects the branch in CalculateDueDate.
        /// </summary>
        private string _paymentDueTypeDescription = string.Empty;

        #endregion

        #region Properties

        /// <summary>
        /// Primary ID (Payment_Term_Type_ID)
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }

        /// <summary>
        /// Supplier ID.
        /// </summary>
        public int SupplierId
        {
            get { return _supplierId; }
        }

        /// <summary>
        /// Supplier name (Just to Explore)
        /// </summary>
        public string SupplierName
        {
            get { return _supplierName; }
        }

        /// <summary>
        /// Payment Term
        /// </summary>
        public string PaymentTerm
        {
            get { return _paymentTerm; }
        }

        /// <summary>
        /// Payment Term Days
        /// </summary>
        public int PaymentTermDays
        {
            get { return _paymentTermDays; }
        }

        /// <summary>
        /// Payment Term
        /// </summary>
        public string PaymentTermTypeDescription
        {
            get { return _paymentTermTypeDescription; }
        }

        /// <summary>
        /// Cash Discount Percentage.
        /// </summary>
        public decimal CashDiscount
        {
            get { return _cashDiscount; }
        }

        /// <summary>
        /// Cash Discount Days.
        /// </summary>
        public int CashDiscountDays
        {
            get { return _cashDiscountDays; }
        }

        /// <summary>
        /// Payment Term
        /// </summary>
        public string PaymentDueTypeDescription
        {
            get { return _paymentDueTypeDescription; }
        }

        #endregion

        /// <summary>
        /// Override this method to return a unique id
        /// </summary>
        protected override object GetIdValue()
        {
            // Gives the framework the ID column's value as this object's identity.
            return _id;
        }

        #region Factory Methods

        /// <summary>
        /// Returns a <see cref="PaymentTermsDueType"/> from an already open datareader
        /// </summary>
        /// <param name="dr">open datareader</param>
        /// <returns>a filled object</returns>
        internal static PaymentTermsDueType GetPaymentTermsDueType(SafeDataReader dr)
        {
            // Assumes the reader is already positioned on a row, as the loop in ExecuteFetch
            // ensures.
            return new PaymentTermsDueType(dr);
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Creates an instance of the object from an already open datareader
        /// </summary>
        /// <param name="dr">open datareader</param>
        private PaymentTermsDueType(SafeDataReader dr)
        {
            Fetch(dr);
        }

        #endregion

        #region Data Access (DataPortal_XYZ Methods)

        private void Fetch(SafeDataReader dr)
        {
            // Fields are loaded first. FetchChildren has an empty body, so it loads nothing.
            FetchObject(dr);
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            // Both stored procedures must return every column named here, or the read fails.
            _id = dr.GetInt32("ID");
            _supplierId = dr.GetInt32("Supplier_ID");
            _supplierName = dr.GetString("SupplierName");
            _paymentTerm = dr.GetString("PaymentTerm");
            _paymentTermDays = dr.GetInt32("PaymentTermDays");
            _paymentTermTypeDescription = dr.GetString("PaymentTermTypeDescription");
            _cashDiscount = dr.GetDecimal("CashDiscount");
            _cashDiscountDays = dr.GetInt32("CashDiscountDays");
            _paymentDueTypeDescription = dr.GetString("PaymentDueTypeDescription");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        #endregion
    }

    #endregion
}
