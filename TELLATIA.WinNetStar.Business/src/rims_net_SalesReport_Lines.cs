using System;
using System.Data;
using System.ComponentModel;
using Csla;
using Csla.Data;
using System.Data.SqlClient;
using System.Data.Common;

namespace TELLATIA.WinNetStar.Business
{
    #region WebWGSalesByLocationLine

    /// <summary>
    /// WebWGSalesByLocationLine (Read Only object).
    /// </summary>
    /// <remarks>
    /// This is a read only object.
    /// </remarks>
    [Serializable()]
    public class WebWGSalesByLocationLine : ReadOnlyBase<WebWGSalesByLocationLine>
    {
        #region Attributes

        /// <summary>
        /// Fields are set only by FetchObject while the object is built. There are no setters, so
        /// each row stays as loaded; the initial values never survive construction.
        /// </summary>
        private int _id = 0;
        private string _location = string.Empty;
        private decimal _currentMTD = 0;
        private decimal _currentYTD = 0;
        private decimal _priorYTD = 0;

        #endregion

        #region Properties

        /// <summary>
        /// DataObjectField(true, true) marks Id as primary key and identity for data-bound controls
        /// such as ObjectDataSource, which use it as the row key.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }


        public string Location
        {
            get { return _location; }
        }

        public decimal CurrentMTD
        {
            get { return _currentMTD; }
        }

        public decimal CurrentYTD
        {
            get { return _currentYTD; }
        }

        public decimal PriorYTD
        {
            get { return _priorYTD; }
        }

        #endregion

        #region Business Methods

        /// <summary>
        /// CSLA uses this value as the object's identity, including in Equals and GetHashCode. Two
        /// rows with the same ID therefore compare equal, so the procedure needs to return a
        /// distinct ID for each row of one list.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Called only while a list walks a reader, once per row, with the reader already
        /// positioned on that row.
        /// </summary>
        internal static WebWGSalesByLocationLine GetWebWGSalesByLocationLine(SafeDataReader dr)
        {
            return new WebWGSalesByLocationLine(dr);
        }

        private WebWGSalesByLocationLine(SafeDataReader dr)
        {
            Fetch(dr);
        }

        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);

            // load child objects
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            // SafeDataReader turns NULL into 0 for numbers and an empty string for text. A missing
            // amount cannot be told apart from a real zero, and a missing location shows as blank.
            _id = dr.GetInt32("ID");
            // Column names must match the result set exactly; a name that is not there makes
            // GetOrdinal throw IndexOutOfRangeException.
            _location = dr.GetString("Location");
            // GetDecimal does no conversion. The column has to arrive as SQL decimal or money, or
            // this throws InvalidCastException.
            _currentMTD = dr.GetDecimal("CurrentMTD");
            _currentYTD = dr.GetDecimal("CurrentYTD");
            _priorYTD = dr.GetDecimal("PriorYTD");                                
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }
        #endregion
    }
    #endregion

    #region WebWGSalesBySalesmanLines

    /// <summary>
    /// WebWGSalesBySalesmanLines (Read Only list object).
    /// </summary>
    /// <remarks>
    /// This is a read only list object.
    /// It is read-only to the user, but can be refreshed
    /// through a data portal call to the server.
    /// </remarks>
    [Serializable()]
    public class WebWGSalesBySalesmanLines : ReadOnlyListBase<WebWGSalesBySalesmanLines, WebWGSalesBySalesmanLine>
    {
        #region Criteria

        /// <summary>
        /// This is a serializable class containing the filter
        /// criteria for our GetWebWGSalesBySalesmanLines() method.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            /// <summary>
            /// Criteria pass through the data portal, which may serialize them to an application
            /// server, so any field added here must be serializable too. The company ID is not
            /// checked; zero or an unknown ID goes to the procedure unchanged.
            /// </summary>
            public Int32 CompanyID;
            
            public FilterCriteria(Int32 companyid)
            {
                CompanyID = companyid;
            }
        }
        #endregion

        #region Factory Methods

        /// <summary>
        /// Private constructor to prevent direct
        /// creation of object.
        /// </summary>
        private WebWGSalesBySalesmanLines()
        { /* require use of factory methods */ }

        /// <summary>
        /// Factory method. Loads a WebWGSalesBySalesmanLines collection.
        /// </summary>
        /// <returns>A reference to the fetched WebWGSalesBySalesmanLines.</returns>
        public static WebWGSalesBySalesmanLines GetWebWGSalesBySalesmanLines(Int32 companyid)
        {
            // The data portal creates the list through its private constructor, then finds the
            // private DataPortal_Fetch by the FilterCriteria parameter type. Renaming that method
            // or changing its parameter still compiles but fails at run time.
            return DataPortal.Fetch<WebWGSalesBySalesmanLines>(new FilterCriteria(companyid));
        }
        #endregion

        #region Data Access

        /// <summary>
        /// Loads a WebWGSalesBySalesmanLines collection from the database, based on FilterCriteria.
        /// </summary>
        /// <param name="criteria">The filter criteria.</param>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // The list is filled in place, so two guards are lifted first. ListChanged events are
            // muted so bound controls do not redraw once per row. IsReadOnly is turned off because
            // CSLA's read-only list throws NotSupportedException on Add while it is set.
            RaiseListChangedEvents = false;
            IsReadOnly = false;

            // Opened per fetch. The using block disposes the connection, returning it to the pool,
            // even when the procedure throws.
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }

            // Locked again only after every row is in; from here Add, Remove and item replacement
            // throw for all callers.
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Loads all WebWGSalesBySalesmanLines collection items through the given connection.
        /// </summary>
        /// <param name="cn">The open connection to use.</param>
        /// <param name="criteria">The filter criteria.</param>

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {                
                // A timeout of 0 means the command waits without limit. A slow or blocked
                // procedure holds this connection and the calling thread until it returns, where
                // the ADO.NET default would give up after 30 seconds.
                cm.CommandTimeout = 0;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "Web_WGSalesByCategoryType";                
                // AddWithValue types the parameter from the CLR value: an int becomes a SQL int,
                // and a string becomes nvarchar sized to its own length.
                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                // All goods lists call the same procedure, and only this exact text selects the
                // salesman breakdown. It is sent as nvarchar(17), the length of
                // "WGSalesBySalesman".
                cm.Parameters.AddWithValue("@Category", "WGSalesBySalesman");
                // The reader is wrapped so NULL columns come back as defaults instead of throwing.
                // Disposing it closes the reader before the command and then the connection are
                // disposed.
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    // Each pass hands the current row to the item factory. The item reads only
                    // that row and must not call Read itself, or rows would be skipped. An empty
                    // result set leaves the list empty without error.
                    while (dr.Read())
                    {
                        Add(WebWGSalesBySalesmanLine.GetWebWGSalesBySalesmanLine(dr));
                    }
                }
            }
        }
        #endregion
    }
    #endregion

    #region WebWGSalesBySalesmanLine

    /// <summary>
    /// WebWGSalesBySalesmanLine (Read Only object).
    /// </summary>
    /// <remarks>
    /// This is a read only object.
    /// </remarks>
    [Serializable()]
    public class WebWGSalesBySalesmanLine : ReadOnlyBase<WebWGSalesBySalesmanLine>
    {
        #region Attributes

        /// <summary>
        /// Same layout as the location row plus the salesman; filled once from the reader and
        /// read-only afterwards.
        /// </summary>
        private int _id = 0;
        private string _location = string.Empty;
        private string _salesman = string.Empty;
        private decimal _currentMTD = 0;
        private decimal _currentYTD = 0;
        private decimal _priorYTD = 0;

        #endregion

        #region Properties

        /// <summary>
        /// Row key for data-bound controls, as on the location row.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }


        public string Location
        {
            get { return _location; }
        }

        public string Salesman
        {
            get { return _salesman; }
        }

        public decimal CurrentMTD
        {
            get { return _currentMTD; }
        }

        public decimal CurrentYTD
        {
            get { return _currentYTD; }
        }

        public decimal PriorYTD
        {
            get { return _priorYTD; }
        }

        #endregion

        #region Business Methods

        /// <summary>
        /// Drives CSLA equality and hashing, so IDs must be unique within the list.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Used only by WebWGSalesBySalesmanLines while its reader sits on a row.
        /// </summary>
        internal static WebWGSalesBySalesmanLine GetWebWGSalesBySalesmanLine(SafeDataReader dr)
        {
            return new WebWGSalesBySalesmanLine(dr);
        }

        private WebWGSalesBySalesmanLine(SafeDataReader dr)
        {
            Fetch(dr);
        }

        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);

            // load child objects
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            // NULLs arrive as 0 or an empty string, and the column names must match the result set
            // exactly.
            _id = dr.GetInt32("ID");
            _location = dr.GetString("Location");
            // The procedure returns the salesman under the generic DimensionType column, shared
            // with the customer-type and manufacturer rows. Only the @Category sent by the list
            // decides what it holds.
            _salesman = dr.GetString("DimensionType");
            // Amount columns must come back as decimal or money for GetDecimal to succeed.
            _currentMTD = dr.GetDecimal("CurrentMTD");
            _currentYTD = dr.GetDecimal("CurrentYTD");
            _priorYTD = dr.GetDecimal("PriorYTD");                                
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }
        #endregion
    }
    #endregion

    #region WebWGSalesByCustomerTypeLines

    /// <summary>
    /// WebWGSalesByCustomerTypeLines (Read Only list object).
    /// </summary>
    /// <remarks>
    /// This is a read only list object.
    /// It is read-only to the user, but can be refreshed
    /// through a data portal call to the server.
    /// </remarks>
    [Serializable()]
    public class WebWGSalesByCustomerTypeLines : ReadOnlyListBase<WebWGSalesByCustomerTypeLines, WebWGSalesByCustomerTypeLine>
    {
        #region Criteria

        /// <summary>
        /// This is a serializable class containing the filter
        /// criteria for our GetWebWGSalesByCustomerTypeLines() method.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            /// <summary>
            /// Serialized through the data portal like the other criteria; the company ID is passed
            /// on unchecked.
            /// </summary>
            public Int32 CompanyID;
            
            public FilterCriteria(Int32 companyid)
            {
                CompanyID = companyid;
            }
        }
        #endregion

        #region Factory Methods

        /// <summary>
        /// Private constructor to prevent direct
        /// creation of object.
        /// </summary>
        private WebWGSalesByCustomerTypeLines()
        { /* require use of factory methods */ }

        /// <summary>
        /// Factory method. Loads a WebWGSalesByCustomerTypeLines collection.
        /// </summary>
        /// <returns>A reference to the fetched WebWGSalesByCustomerTypeLines.</returns>
        public static WebWGSalesByCustomerTypeLines GetWebWGSalesByCustomerTypeLines(Int32 companyid)
        {
            // Resolved by the data portal through the private DataPortal_Fetch taking this
            // FilterCriteria.
            return DataPortal.Fetch<WebWGSalesByCustomerTypeLines>(new FilterCriteria(companyid));
        }
        #endregion

        #region Data Access

        /// <summary>
        /// Loads a WebWGSalesByCustomerTypeLines collection from the database, based on FilterCriteria.
        /// </summary>
        /// <param name="criteria">The filter criteria.</param>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Events off and the read-only lock lifted so Add can run; both are restored after the
            // last row.
            RaiseListChangedEvents = false;
            IsReadOnly = false;

            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }

            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Loads all WebWGSalesByCustomerTypeLines collection items through the given connection.
        /// </summary>
        /// <param name="cn">The open connection to use.</param>
        /// <param name="criteria">The filter criteria.</param>

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {                
                // No timeout: the call waits as long as the procedure runs.
                cm.CommandTimeout = 0;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "Web_WGSalesByCategoryType";                
                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                // Same procedure as the salesman list; this text, 21 characters, selects the
                // customer-type breakdown.
                cm.Parameters.AddWithValue("@Category", "WGSalesByCustomerType");
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    // The item reads the current row only; no rows gives an empty list.
                    while (dr.Read())
                    {
                        Add(WebWGSalesByCustomerTypeLine.GetWebWGSalesByCustomerTypeLine(dr));
                    }
                }
            }
        }
        #endregion
    }
    #endregion

    #region WebWGSalesByCustomerTypeLine

    /// <summary>
    /// WebWGSalesByCustomerTypeLine (Read Only object).
    /// </summary>
    /// <remarks>
    /// This is a read only object.
    /// </remarks>
    [Serializable()]
    public class WebWGSalesByCustomerTypeLine : ReadOnlyBase<WebWGSalesByCustomerTypeLine>
    {
        #region Attributes

        private int _id = 0;
        private string _location = string.Empty;
        /// <summary>
        /// Holds the DimensionType column, which carries the customer type for this category.
        /// </summary>
        private string _customerType = string.Empty;
        private decimal _currentMTD = 0;
        private decimal _currentYTD = 0;
        private decimal _priorYTD = 0;

        #endregion

        #region Properties

        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }


        public string Location
        {
            get { return _location; }
        }

        public string CustomerType
        {
            get { return _customerType; }
        }

        public decimal CurrentMTD
        {
            get { return _currentMTD; }
        }

        public decimal CurrentYTD
        {
            get { return _currentYTD; }
        }

        public decimal PriorYTD
        {
            get { return _priorYTD; }
        }

        #endregion

        #region Business Methods

        /// <summary>
        /// Equality follows the ID, so duplicates in one result set compare equal.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion

        #region Factory Methods

        internal static WebWGSalesByCustomerTypeLine GetWebWGSalesByCustomerTypeLine(SafeDataReader dr)
        {
            return new WebWGSalesByCustomerTypeLine(dr);
        }

        private WebWGSalesByCustomerTypeLine(SafeDataReader dr)
        {
            Fetch(dr);
        }

        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);

            // load child objects
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            _id = dr.GetInt32("ID");
            _location = dr.GetString("Location");
            // Customer type arrives in DimensionType; NULL becomes an empty string.
            _customerType = dr.GetString("DimensionType");
            _currentMTD = dr.GetDecimal("CurrentMTD");
            _currentYTD = dr.GetDecimal("CurrentYTD");
            _priorYTD = dr.GetDecimal("PriorYTD");                                
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }
        #endregion
    }
    #endregion

    #region WebWGSalesByManufacturerLines

    /// <summary>
    /// WebWGSalesByManufacturerLines (Read Only list object).
    /// </summary>
    /// <remarks>
    /// This is a read only list object.
    /// It is read-only to the user, but can be refreshed
    /// through a data portal call to the server.
    /// </remarks>
    [Serializable()]
    public class WebWGSalesByManufacturerLines : ReadOnlyListBase<WebWGSalesByManufacturerLines, WebWGSalesByManufacturerLine>
    {
        #region Criteria

        /// <summary>
        /// This is a serializable class containing the filter
        /// criteria for our GetWebWGSalesByManufacturerLines() method.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            /// <summary>
            /// Serialized with the data portal call; the company ID is not validated here.
            /// </summary>
            public Int32 CompanyID;
            
            public FilterCriteria(Int32 companyid)
            {
                CompanyID = companyid;
            }
        }
        #endregion

        #region Factory Methods

        /// <summary>
        /// Private constructor to prevent direct
        /// creation of object.
        /// </summary>
        private WebWGSalesByManufacturerLines()
        { /* require use of factory methods */ }

        /// <summary>
        /// Factory method. Loads a WebWGSalesByManufacturerLines collection.
        /// </summary>
        /// <returns>A reference to the fetched WebWGSalesByManufacturerLines.</returns>
        public static WebWGSalesByManufacturerLines GetWebWGSalesByManufacturerLines(Int32 companyid)
        {
            // Fails at run time if the private DataPortal_Fetch no longer takes this
            // FilterCriteria.
            return DataPortal.Fetch<WebWGSalesByManufacturerLines>(new FilterCriteria(companyid));
        }
        #endregion

        #region Data Access

        /// <summary>
        /// Loads a WebWGSalesByManufacturerLines collection from the database, based on FilterCriteria.
        /// </summary>
        /// <param name="criteria">The filter criteria.</param>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Add would throw while IsReadOnly is set, so the lock is lifted only for the load.
            RaiseListChangedEvents = false;
            IsReadOnly = false;

            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }

            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Loads all WebWGSalesByManufacturerLines collection items through the given connection.
        /// </summary>
        /// <param name="cn">The open connection to use.</param>
        /// <param name="criteria">The filter criteria.</param>

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {                
                // Waits without limit on the procedure.
                cm.CommandTimeout = 0;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "Web_WGSalesByCategoryType";                
                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                // This text selects the manufacturer breakdown from the shared goods procedure.
                cm.Parameters.AddWithValue("@Category", "WGSalesByManufacturer");
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        Add(WebWGSalesByManufacturerLine.GetWebWGSalesByManufacturerLine(dr));
                    }
                }
            }
        }
        #endregion
    }
    #endregion

    #region WebWGSalesByManufacturerLine

    /// <summary>
    /// WebWGSalesByManufacturerLine (Read Only object).
    /// </summary>
    /// <remarks>
    /// This is a read only object.
    /// </remarks>
    [Serializable()]
    public class WebWGSalesByManufacturerLine : ReadOnlyBase<WebWGSalesByManufacturerLine>
    {
        #region Attributes

        private int _id = 0;
        private string _location = string.Empty;
        /// <summary>
        /// Filled from DimensionType, which holds the manufacturer for this category.
        /// </summary>
        private string _manufacturer = string.Empty;
        private decimal _currentMTD = 0;
        private decimal _currentYTD = 0;
        private decimal _priorYTD = 0;

        #endregion

        #region Properties

        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }


        public string Location
        {
            get { return _location; }
        }

        public string Manufacturer
        {
            get { return _manufacturer; }
        }

        public decimal CurrentMTD
        {
            get { return _currentMTD; }
        }

        public decimal CurrentYTD
        {
            get { return _currentYTD; }
        }

        public decimal PriorYTD
        {
            get { return _priorYTD; }
        }

        #endregion

        #region Business Methods

        /// <summary>
        /// IDs must be unique in the list because CSLA compares these rows by ID.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion

        #region Factory Methods

        internal static WebWGSalesByManufacturerLine GetWebWGSalesByManufacturerLine(SafeDataReader dr)
        {
            return new WebWGSalesByManufacturerLine(dr);
        }

        private WebWGSalesByManufacturerLine(SafeDataReader dr)
        {
            Fetch(dr);
        }

        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);

            // load child objects
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            _id = dr.GetInt32("ID");
            _location = dr.GetString("Location");
            // Manufacturer comes from the shared DimensionType column; NULL gives an empty string.
            _manufacturer = dr.GetString("DimensionType");
            _currentMTD = dr.GetDecimal("CurrentMTD");
            _currentYTD = dr.GetDecimal("CurrentYTD");
            _priorYTD = dr.GetDecimal("PriorYTD");                                
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }
        #endregion
    }
    #endregion

    #region WebServiceSalesByLocationLines

    /// <summary>
    /// WebServiceSalesByLocationLines (Read Only list object).
    /// </summary>
    /// <remarks>
    /// This is a read only list object.
    /// It is read-only to the user, but can be refreshed
    /// through a data portal call to the server.
    /// </remarks>
    [Serializable()]
    public class WebServiceSalesByLocationLines : ReadOnlyListBase<WebServiceSalesByLocationLines, WebServiceSalesByLocationLine>
    {
        #region Criteria

        /// <summary>
        /// This is a serializable class containing the filter
        /// criteria for our GetWebServiceSalesByLocationLines() method.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            /// <summary>
            /// Carries only the company ID across the data portal; must stay serializable.
            /// </summary>
            public Int32 CompanyID;
            
            public FilterCriteria(Int32 companyid)
            {
                CompanyID = companyid;
            }
        }
        #endregion

        #region Factory Methods

        /// <summary>
        /// Private constructor to prevent direct
        /// creation of object.
        /// </summary>
        private WebServiceSalesByLocationLines()
        { /* require use of factory methods */ }

        /// <summary>
        /// Factory method. Loads a WebServiceSalesByLocationLines collection.
        /// </summary>
        /// <returns>A reference to the fetched WebServiceSalesByLocationLines.</returns>
        public static WebServiceSalesByLocationLines GetWebServiceSalesByLocationLines(Int32 companyid)
        {
            // Service sales use their own procedure, but the data portal wiring matches the goods
            // lists.
            return DataPortal.Fetch<WebServiceSalesByLocationLines>(new FilterCriteria(companyid));
        }
        #endregion

        #region Data Access

        /// <summary>
        /// Loads a WebServiceSalesByLocationLines collection from the database, based on FilterCriteria.
        /// </summary>
        /// <param name="criteria">The filter criteria.</param>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Muted events and a lifted read-only lock for the duration of the load.
            RaiseListChangedEvents = false;
            IsReadOnly = false;

            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }

            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Loads all WebServiceSalesByLocationLines collection items through the given connection.
        /// </summary>
        /// <param name="cn">The open connection to use.</param>
        /// <param name="criteria">The filter criteria.</param>

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {                
                // No command timeout here either.
                cm.CommandTimeout = 0;
                cm.CommandType = CommandType.StoredProcedure;
                // Service sales come from a separate procedure, which takes the same @CompanyID
                // and @Category parameters as the goods one.
                cm.CommandText = "Web_ServiceSalesByCategoryType";                
                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                // This text selects the location breakdown of service sales.
                cm.Parameters.AddWithValue("@Category", "ServiceSalesByLocation");
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        Add(WebServiceSalesByLocationLine.GetWebServiceSalesByLocationLine(dr));
                    }
                }
            }
        }
        #endregion
    }
    #endregion

    #region WebServiceSalesByLocationLine

    /// <summary>
    /// WebServiceSalesByLocationLine (Read Only object).
    /// </summary>
    /// <remarks>
    /// This is a read only object.
    /// </remarks>
    [Serializable()]
    public class WebServiceSalesByLocationLine : ReadOnlyBase<WebServiceSalesByLocationLine>
    {
        #region Attributes

        /// <summary>
        /// Same shape as the goods location row. The procedure has to return the same column names
        /// and types.
        /// </summary>
        private int _id = 0;
        private string _location = string.Empty;
        private decimal _currentMTD = 0;
        private decimal _currentYTD = 0;
        private decimal _priorYTD = 0;

        #endregion

        #region Properties

        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }


        public string Location
        {
            get { return _location; }
        }

        public decimal CurrentMTD
        {
            get { return _currentMTD; }
        }

        public decimal CurrentYTD
        {
            get { return _currentYTD; }
        }

        public decimal PriorYTD
        {
            get { return _priorYTD; }
        }

        #endregion

        #region Business Methods

        /// <summary>
        /// CSLA identity and equality come from this ID.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion

        #region Factory Methods

        internal static WebServiceSalesByLocationLine GetWebServiceSalesByLocationLine(SafeDataReader dr)
        {
            return new WebServiceSalesByLocationLine(dr);
        }

        private WebServiceSalesByLocationLine(SafeDataReader dr)
        {
            Fetch(dr);
        }

        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);

            // load child objects
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            // NULL amounts load as 0; a missing column name throws IndexOutOfRangeException.
            _id = dr.GetInt32("ID");
            _location = dr.GetString("Location");
            _currentMTD = dr.GetDecimal("CurrentMTD");
            _currentYTD = dr.GetDecimal("CurrentYTD");
            _priorYTD = dr.GetDecimal("PriorYTD");                                
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }
        #endregion
    }
    #endregion

    #region WebServiceSalesBySalesmanLines

    /// <summary>
    /// WebServiceSalesBySalesmanLines (Read Only list object).
    /// </summary>
    /// <remarks>
    /// This is a read only list object.
    /// It is read-only to the user, but can be refreshed
    /// through a data portal call to the server.
    /// </remarks>
    [Serializable()]
    public class WebServiceSalesBySalesmanLines : ReadOnlyListBase<WebServiceSalesBySalesmanLines, WebServiceSalesBySalesmanLine>
    {
        #region Criteria

        /// <summary>
        /// This is a serializable class containing the filter
        /// criteria for our GetWebServiceSalesBySalesmanLines() method.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            /// <summary>
            /// Serialized through the data portal; the company ID is passed on as given.
            /// </summary>
            public Int32 CompanyID;
            
            public FilterCriteria(Int32 companyid)
            {
                CompanyID = companyid;
            }
        }
        #endregion

        #region Factory Methods

        /// <summary>
        /// Private constructor to prevent direct
        /// creation of object.
        /// </summary>
        private WebServiceSalesBySalesmanLines()
        { /* require use of factory methods */ }

        /// <summary>
        /// Factory method. Loads a WebServiceSalesBySalesmanLines collection.
        /// </summary>
        /// <returns>A reference to the fetched WebServiceSalesBySalesmanLines.</returns>
        public static WebServiceSalesBySalesmanLines GetWebServiceSalesBySalesmanLines(Int32 companyid)
        {
            return DataPortal.Fetch<WebServiceSalesBySalesmanLines>(new FilterCriteria(companyid));
        }
        #endregion

        #region Data Access

        /// <summary>
        /// Loads a WebServiceSalesBySalesmanLines collection from the database, based on FilterCriteria.
        /// </summary>
        /// <param name="criteria">The filter criteria.</param>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            RaiseListChangedEvents = false;
            IsReadOnly = false;

            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }

            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Loads all WebServiceSalesBySalesmanLines collection items through the given connection.
        /// </summary>
        /// <param name="cn">The open connection to use.</param>
        /// <param name="criteria">The filter criteria.</param>

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {                
                // Waits without limit on the service procedure.
                cm.CommandTimeout = 0;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "Web_ServiceSalesByCategoryType";                
                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                // Selects the salesman breakdown from the service procedure.
                cm.Parameters.AddWithValue("@Category", "ServiceSalesBySalesman");
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        Add(WebServiceSalesBySalesmanLine.GetWebServiceSalesBySalesmanLine(dr));
                    }
                }
            }
        }
        #endregion
    }
    #endregion

    #region WebServiceSalesBySalesmanLine

    /// <summary>
    /// WebServiceSalesBySalesmanLine (Read Only object).
    /// </summary>
    /// <remarks>
    /// This is a read only object.
    /// </remarks>
    [Serializable()]
    public class WebServiceSalesBySalesmanLine : ReadOnlyBase<WebServiceSalesBySalesmanLine>
    {
        #region Attributes

        private int _id = 0;
        private string _location = string.Empty;
        private string _salesman = string.Empty;
        private decimal _currentMTD = 0;
        private decimal _currentYTD = 0;
        private decimal _priorYTD = 0;

        #endregion

        #region Properties

        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }


        public string Location
        {
            get { return _location; }
        }

        public string Salesman
        {
            get { return _salesman; }
        }

        public decimal CurrentMTD
        {
            get { return _currentMTD; }
        }

        public decimal CurrentYTD
        {
            get { return _currentYTD; }
        }

        public decimal PriorYTD
        {
            get { return _priorYTD; }
        }

        #endregion

        #region Business Methods

        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion

        #region Factory Methods

        internal static WebServiceSalesBySalesmanLine GetWebServiceSalesBySalesmanLine(SafeDataReader dr)
        {
            return new WebServiceSalesBySalesmanLine(dr);
        }

        private WebServiceSalesBySalesmanLine(SafeDataReader dr)
        {
            Fetch(dr);
        }

        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);

            // load child objects
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            _id = dr.GetInt32("ID");
            _location = dr.GetString("Location");
            // The salesman arrives in the shared DimensionType column.
            _salesman = dr.GetString("DimensionType");
            _currentMTD = dr.GetDecimal("CurrentMTD");
            _currentYTD = dr.GetDecimal("CurrentYTD");
            _priorYTD = dr.GetDecimal("PriorYTD");                                
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }
        #endregion
    }
    #endregion

    #region WebServiceSalesByCustomerTypeLines

    /// <summary>
    /// WebServiceSalesByCustomerTypeLines (Read Only list object).
    /// </summary>
    /// <remarks>
    /// This is a read only list object.
    /// It is read-only to the user, but can be refreshed
    /// through a data portal call to the server.
    /// </remarks>
    [Serializable()]
    public class WebServiceSalesByCustomerTypeLines : ReadOnlyListBase<WebServiceSalesByCustomerTypeLines, WebServiceSalesByCustomerTypeLine>
    {
        #region Criteria

        /// <summary>
        /// This is a serializable class containing the filter
        /// criteria for our GetWebServiceSalesByCustomerTypeLines() method.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            /// <summary>
            /// Must stay serializable to travel through the data portal.
            /// </summary>
            public Int32 CompanyID;
            
            public FilterCriteria(Int32 companyid)
            {
                CompanyID = companyid;
            }
        }
        #endregion

        #region Factory Methods

        /// <summary>
        /// Private constructor to prevent direct
        /// creation of object.
        /// </summary>
        private WebServiceSalesByCustomerTypeLines()
        { /* require use of factory methods */ }

        /// <summary>
        /// Factory method. Loads a WebServiceSalesByCustomerTypeLines collection.
        /// </summary>
        /// <returns>A reference to the fetched WebServiceSalesByCustomerTypeLines.</returns>
        public static WebServiceSalesByCustomerTypeLines GetWebServiceSalesByCustomerTypeLines(Int32 companyid)
        {
            return DataPortal.Fetch<WebServiceSalesByCustomerTypeLines>(new FilterCriteria(companyid));
        }
        #endregion

        #region Data Access

        /// <summary>
        /// Loads a WebServiceSalesByCustomerTypeLines collection from the database, based on FilterCriteria.
        /// </summary>
        /// <param name="criteria">The filter criteria.</param>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            RaiseListChangedEvents = false;
            IsReadOnly = false;

            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }

            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Loads all WebServiceSalesByCustomerTypeLines collection items through the given connection.
        /// </summary>
        /// <param name="cn">The open connection to use.</param>
        /// <param name="criteria">The filter criteria.</param>

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {                
                // Unlimited wait on the service procedure.
                cm.CommandTimeout = 0;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "Web_ServiceSalesByCategoryType";                
                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                // Selects the customer-type breakdown from the service procedure.
                cm.Parameters.AddWithValue("@Category", "ServiceSalesByCustomerType");
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        Add(WebServiceSalesByCustomerTypeLine.GetWebServiceSalesByCustomerTypeLine(dr));
                    }
                }
            }
        }
        #endregion
    }
    #endregion

    #region WebServiceSalesByCustomerTypeLine

    /// <summary>
    /// WebServiceSalesByCustomerTypeLine (Read Only object).
    /// </summary>
    /// <remarks>
    /// This is a read only object.
    /// </remarks>
    [Serializable()]
    public class WebServiceSalesByCustomerTypeLine : ReadOnlyBase<WebServiceSalesByCustomerTypeLine>
    {
        #region Attributes

        private int _id = 0;
        private string _location = string.Empty;
        private string _customerType = string.Empty;
        private decimal _currentMTD = 0;
        private decimal _currentYTD = 0;
        private decimal _priorYTD = 0;

        #endregion

        #region Properties

        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }


        public string Location
        {
            get { return _location; }
        }

        public string CustomerType
        {
            get { return _customerType; }
        }

        public decimal CurrentMTD
        {
            get { return _currentMTD; }
        }

        public decimal CurrentYTD
        {
            get { return _currentYTD; }
        }

        public decimal PriorYTD
        {
            get { return _priorYTD; }
        }

        #endregion

        #region Business Methods

        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion

        #region Factory Methods

        internal static WebServiceSalesByCustomerTypeLine GetWebServiceSalesByCustomerTypeLine(SafeDataReader dr)
        {
            return new WebServiceSalesByCustomerTypeLine(dr);
        }

        private WebServiceSalesByCustomerTypeLine(SafeDataReader dr)
        {
            Fetch(dr);
        }

        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);

            // load child objects
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            _id = dr.GetInt32("ID");
            _location = dr.GetString("Location");
            // The customer type arrives in DimensionType for this category.
            _customerType = dr.GetString("DimensionType");
            _currentMTD = dr.GetDecimal("CurrentMTD");
            _currentYTD = dr.GetDecimal("CurrentYTD");
            _priorYTD = dr.GetDecimal("PriorYTD");                                
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }
        #endregion
    }
    #endregion

    #region WebServiceSalesByManufacturerLines

    /// <summary>
    /// WebServiceSalesByManufacturerLines (Read Only list object).
    /// </summary>
    /// <remarks>
    /// This is a read only list object.
    /// It is read-only to the user, but can be refreshed
    /// through a data portal call to the server.
    /// </remarks>
    [Serializable()]
    public class WebServiceSalesByManufacturerLines : ReadOnlyListBase<WebServiceSalesByManufacturerLines, WebServiceSalesByManufacturerLine>
    {
        #region Criteria

        /// <summary>
        /// This is a serializable class containing the filter
        /// criteria for our GetWebServiceSalesByManufacturerLines() method.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            /// <summary>
            /// Serialized with the data portal call like the other criteria.
            /// </summary>
            public Int32 CompanyID;
            
            public FilterCriteria(Int32 companyid)
            {
                CompanyID = companyid;
            }
        }
        #endregion

        #region Factory Methods

        /// <summary>
        /// Private constructor to prevent direct
        /// creation of object.
        /// </summary>
        private WebServiceSalesByManufacturerLines()
        { /* require use of factory methods */ }

        /// <summary>
        /// Factory method. Loads a WebServiceSalesByManufacturerLines collection.
        /// </summary>
        /// <returns>A reference to the fetched WebServiceSalesByManufacturerLines.</returns>
        public static WebServiceSalesByManufacturerLines GetWebServiceSalesByManufacturerLines(Int32 companyid)
        {
            return DataPortal.Fetch<WebServiceSalesByManufacturerLines>(new FilterCriteria(companyid));
        }
        #endregion

        #region Data Access

        /// <summary>
        /// Loads a WebServiceSalesByManufacturerLines collection from the database, based on FilterCriteria.
        /// </summary>
        /// <param name="criteria">The filter criteria.</param>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            RaiseListChangedEvents = false;
            IsReadOnly = false;

            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }

            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Loads all WebServiceSalesByManufacturerLines collection items through the given connection.
        /// </summary>
        /// <param name="cn">The open connection to use.</param>
        /// <param name="criteria">The filter criteria.</param>

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {                
                // Unlimited wait on the service procedure.
                cm.CommandTimeout = 0;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "Web_ServiceSalesByCategoryType";                
                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                // Selects the manufacturer breakdown from the service procedure.
                cm.Parameters.AddWithValue("@Category", "ServiceSalesByManufacturer");
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        Add(WebServiceSalesByManufacturerLine.GetWebServiceSalesByManufacturerLine(dr));
                    }
                }
            }
        }
        #endregion
    }
    #endregion

    #region WebServiceSalesByManufacturerLine

    /// <summary>
    /// WebServiceSalesByManufacturerLine (Read Only object).
    /// </summary>
    /// <remarks>
    /// This is a read only object.
    /// </remarks>
    [Serializable()]
    public class WebServiceSalesByManufacturerLine : ReadOnlyBase<WebServiceSalesByManufacturerLine>
    {
        #region Attributes

        private int _id = 0;
        private string _location = string.Empty;
        private string _manufacturer = string.Empty;
        private decimal _currentMTD = 0;
        private decimal _currentYTD = 0;
        private decimal _priorYTD = 0;

        #endregion

        #region Properties

        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }


        public string Location
        {
            get { return _location; }
        }

        public string Manufacturer
        {
            get { return _manufacturer; }
        }

        public decimal CurrentMTD
        {
            get { return _currentMTD; }
        }

        public decimal CurrentYTD
        {
            get { return _currentYTD; }
        }

        public decimal PriorYTD
        {
            get { return _priorYTD; }
        }

        #endregion

        #region Business Methods

        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion

        #region Factory Methods

        internal static WebServiceSalesByManufacturerLine GetWebServiceSalesByManufacturerLine(SafeDataReader dr)
        {
            return new WebServiceSalesByManufacturerLine(dr);
        }

        private WebServiceSalesByManufacturerLine(SafeDataReader dr)
        {
            Fetch(dr);
        }

        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);

            // load child objects
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            _id = dr.GetInt32("ID");
            _location = dr.GetString("Location");
            // The manufacturer arrives in DimensionType; NULL becomes an empty string.
            _manufacturer = dr.GetString("DimensionType");
            _currentMTD = dr.GetDecimal("CurrentMTD");
            _currentYTD = dr.GetDecimal("CurrentYTD");
            _priorYTD = dr.GetDecimal("PriorYTD");                                
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }
        #endregion
    }
    #endregion
}
