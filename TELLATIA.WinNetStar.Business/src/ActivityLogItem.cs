using System;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// ActivityLogItem (read only object).<br/>
    /// This is a generated <see cref="ActivityLogItem"/> business object.
    /// </summary>
    [Serializable]
    public class ActivityLogItem : Csla.ReadOnlyBase<ActivityLogItem>
    {
        #region Business Properties
        private int _documentID = 0;
        private int _documentReferenceID = 0;
        private string _operationType = string.Empty;
        private string _madeBy = string.Empty;
        /// <summary>
        /// Defaults to now only until FetchObject replaces it. Its EmptyIsMin setting is reused
        /// there to decide how a null timestamp reads.
        /// </summary>
        private Csla.SmartDate _changeTimestamp = new Csla.SmartDate(DateTime.Now);
        private string _tableChanged = string.Empty;
        private int _primaryKeyValue = 0;
        private string _fieldName = string.Empty;
        /// <summary>
        /// Kept as raw objects because the columns can hold values of any type. A database null
        /// stays DBNull rather than becoming null.
        /// </summary>
        private object _beforeValue;
        private object _afterValue;
        private int _locationID = 0;
        private string _location = string.Empty;
        private Csla.SmartDate _documentDate = new Csla.SmartDate();
        /// <summary>
        /// A display name taken from the after value, but only when this row records a change to
        /// LineType_ID. For example, an after value of 7 gives "Labor". Code 0, any unknown code
        /// and rows for other fields all give an empty string.
        /// </summary>
        public string LineType
        {
            get
            {
                // The field name is compared with its square brackets, exactly as it is stored.
                if (_fieldName == "[LineType_ID]")
                {
                    // The value is converted to text first, so a numeric 7 and a string "7" both
                    // match.
                    string lineType = System.Convert.ToString(_afterValue);
                    if (lineType == "0") { return string.Empty; }
                    else if (lineType == "1") { return "Item"; }
                    else if (lineType == "2") { return "Core Chg"; }
                    else if (lineType == "3") { return "Core Rtn"; }
                    else if (lineType == "4") { return "Misc"; }
                    else if (lineType == "5") { return "Wholegood"; }
                    else if (lineType == "6") { return "Trade In"; }
                    else if (lineType == "7") { return "Labor"; }
                    else { return string.Empty; }
                }
                else
                {
                    return string.Empty;
                }
            }
        }
        /// <summary> 
        /// Gets the Document ID. 
        /// </summary>
        public int DocumentID
        {
            get { return _documentID; }
        }
        /// <summary> 
        /// Gets the Document Reference ID. 
        /// </summary>
        public int DocumentReferencedID
        {
            get { return _documentReferenceID; }
        }
        /// <summary> 
        /// Gets the Operation Type. 
        /// </summary>
        public string OperationType
        {
            get { return _operationType; }
        }
        /// <summary> 
        /// Gets the Made By. 
        /// </summary>
        public string MadeBy
        {
            get { return _madeBy; }
        }
        /// <summary> 
        /// Gets the Primary Key Value. 
        /// </summary>
        public int PrimaryKeyValue
        {
            get { return _primaryKeyValue; }
        }
        ///<summary> 
        ///Gets the Changed Timestamp 
        /// </summary>
        public DateTime ChangeTimestamp
        {
            // An empty timestamp read with EmptyIsMin comes back here as DateTime.MinValue.
            get { return _changeTimestamp.Date; }
        }
        /// <summary> 
        /// Gets the Table Changed. 
        /// </summary>
        public string TableChanged
        {
            get { return _tableChanged; }
        }
        /// <summary> 
        /// Gets the Field Name. 
        /// </summary>
        public string FieldName
        {
            get { return _fieldName; }
        }
        /// <summary> 
        /// Gets the Before Value. 
        /// </summary>
        public object BeforeValue
        {
            get { return _beforeValue; }
        }
        /// <summary> 
        /// Gets the After Value. 
        /// </summary>
        public object AfterValue
        {
            get { return _afterValue; }
        }
        /// <summary> 
        /// Gets the Location ID. 
        /// </summary>
        public int LocationID
        {
            get { return _locationID; }
        }
        /// <summary> 
        /// Gets the Location. 
        /// </summary>
        public string Location
        {
            get { return _location; }
        }
        ///<summary> 
        ///Gets the Document Date 
        /// </summary>
        public DateTime DocumentDate
        {
            get { return _documentDate.Date; }
        }
        #endregion

        #region Factory Methods
        /// <summary>
        /// Factory method. Loads a <see cref="ActivityLogItem"/> object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        /// <returns>A <see cref="ActivityLogItem"/> object.</returns>
        internal static ActivityLogItem GetActivityLogItem(Csla.Data.SafeDataReader dr)
        {
            return new ActivityLogItem(dr);
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="ActivityLogItem"/> class.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private ActivityLogItem(Csla.Data.SafeDataReader dr)
        {
            Fetch(dr); 
        }
        #endregion

        #region Data Access

        /// <summary>
        /// Loads a <see cref="ActivityLogItem"/> object from the database.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void Fetch(Csla.Data.SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
            // child collections
            FetchChildren(dr); 
        }

        /// <summary>
        /// Loads a <see cref="ActivityLogItem"/> object from the database.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchObject(Csla.Data.SafeDataReader dr)
        {
            // SafeDataReader turns nulls into 0 or empty strings. A missing value therefore looks
            // the same as a real zero or blank.
            _documentID = dr.GetInt32("DocumentID");
            _documentReferenceID = dr.GetInt32("DocumentReferenceID");
            _operationType = dr.GetString("OperationType");
            _madeBy = dr.GetString("MadeBy");
            // Passing the field's own EmptyIsMin keeps null handling the same as the default, so a
            // null reads as the minimum date.
            _changeTimestamp = dr.GetSmartDate("ChangeTimestamp", _changeTimestamp.EmptyIsMin);
            _tableChanged = dr.GetString("TableChanged");
            _primaryKeyValue = dr.GetInt32("PrimaryKeyValue");
            _fieldName = dr.GetString("FieldName");
            
            // The indexer is used instead of typed getters so each value keeps its database type.
            _beforeValue = dr["BeforeValue"];
            _afterValue = dr["AfterValue"];
            
            _locationID = dr.GetInt32("LocationID");
            _location = dr.GetString("Location");
            // Same null rule as the timestamp: a missing document date reads as the minimum date.
            _documentDate = dr.GetSmartDate("DocumentDate", _documentDate.EmptyIsMin);
        }

        /// <summary>
        /// Loads child objects from the database.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchChildren(Csla.Data.SafeDataReader dr)
        {
        }

        #endregion
    }
}
