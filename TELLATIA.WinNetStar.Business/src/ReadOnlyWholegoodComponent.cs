/*
 * Exposes one database row as a read-only CSLA object: a wholegood component with its primary and
 * secondary provider coverage (start and end dates, months, miles or hours), make, model, item and
 * ten user-defined values. The internal factory passes a SafeDataReader already positioned on a
 * row to the private constructor, which calls Fetch. Fetch runs FetchObject, which copies every
 * column by name into private fields, and then FetchChildren, which loads nothing. The properties
 * only hand back those fields; IsSelected is the one value callers can change after loading.
 */
using System;
using System.Linq;
using System.Text;
using Csla;
using Csla.Data;
using System.ComponentModel;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class ReadOnlyWholegoodComponent : ReadOnlyBase<ReadOnlyWholegoodComponent>
    {
        #region " Report Fields "

        private string _description = string.Empty;
        private string _serialNumber = string.Empty;
        /// <summary>
        /// The SmartDate flag says how an empty date behaves: start dates are built with true
        /// (empty reads as DateTime.MinValue) and end dates and the build date with false (empty
        /// reads as DateTime.MaxValue). A missing start therefore sorts before any real date and a
        /// missing end after it. FetchObject passes each field's flag back to the reader, so the
        /// choice made here survives loading.
        /// </summary>
        private SmartDate _buildDate = new SmartDate(false);
        private SmartDate _priStartdate = new SmartDate(true);
        private SmartDate _priEnddate = new SmartDate(false);
        private SmartDate _secStartdate = new SmartDate(true);
        private SmartDate _secEnddate = new SmartDate(false);
        private string _lastModifiedBy = string.Empty;
        /// <summary>
        /// Holds today's date only until FetchObject overwrites it, and supplies the EmptyIsMin
        /// flag that FetchObject reuses for this column.
        /// </summary>
        private SmartDate _lastModifiedDate = new SmartDate(System.DateTime.Today);
        private string _wgmake = string.Empty;
        private string _wgmodel = string.Empty;
        private string _itemDescription = string.Empty;
        private string _priProviderDesc = string.Empty;
        private string _secProviderDesc = string.Empty;

        #endregion

        #region " Clientside variables"
        /// <summary>
        /// Not read from the database; it defaults to false and is kept only for callers, for
        /// example to mark rows picked in a list.
        /// </summary>
        private bool _isSelected;

        public bool IsSelected
        {
            get { return _isSelected; }
            set { _isSelected = value; }
        }

        #endregion

        #region " Private fields "

        private int _wholegoodcomponentId;
        private int _wholegoodId;
        private int _priProviderId;
        private decimal _priMonths;
        private decimal _priMileshours;
        private int _secProviderId;
        private decimal _secMonths;
        private decimal _secMileshours;
        private int _rowNum;
        private int _makeId;
        private int _modelId;
        private int _itemId;

        #endregion

        #region " UserDefined Fields "

        /// <summary>
        /// Typed as object because FetchObject reads these through the reader's indexer rather than
        /// a typed getter, so each holds whatever type the column supplies.
        /// </summary>
        private object _udf1;
        private object _udf2;
        private object _udf3;
        private object _udf4;
        private object _udf5;
        private object _udf6;
        private object _udf7;
        private object _udf8;
        private object _udf9;
        private object _udf10;

        /// <summary>
        /// Like the other user-defined, provider-description and make/model getters, this skips the
        /// CanReadProperty check that the report properties make.
        /// </summary>
        public object UDF1
        {
            get
            {
                return _udf1;
            }
        }

        public object UDF2
        {
            get
            {
                return _udf2;
            }
        }

        public object UDF3
        {
            get
            {
                return _udf3;
            }
        }

        public object UDF4
        {
            get
            {
                return _udf4;
            }
        }

        public object UDF5
        {
            get
            {
                return _udf5;
            }
        }

        public object UDF6
        {
            get
            {
                return _udf6;
            }
        }

        public object UDF7
        {
            get
            {
                return _udf7;
            }
        }

        public object UDF8
        {
            get
            {
                return _udf8;
            }
        }

        public object UDF9
        {
            get
            {
                return _udf9;
            }
        }

        public object UDF10
        {
            get
            {
                return _udf10;
            }
        }

        public string PriProviderDesc
        {
            get
            {
                return _priProviderDesc;
            }
        }

        public string SecProviderDesc
        {
            get
            {
                return _secProviderDesc;
            }
        }

        #endregion

        #region " Derived Fields "

        public string WGMake
        {
            get
            {
                return _wgmake;
            }
        }

        public string WGModel
        {
            get
            {
                return _wgmodel;
            }
        }

        #endregion

        #region " Report Properties "

        /// <summary>
        /// DataObjectField(true, true) marks this property as the primary key and an identity
        /// column for data-binding tools; GetIdValue returns the same field.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int WholegoodcomponentId
        {
            get
            {
                // With the second argument true, a denied read throws instead of returning false,
                // so the getter never returns the value to an unauthorized caller.
                CanReadProperty("WholegoodcomponentId", true);
                return _wholegoodcomponentId;
            }
        }

        public int WholegoodId
        {
            get
            {
                CanReadProperty("WholegoodId", true);
                return _wholegoodId;
            }
        }

        public string Description
        {
            get
            {
                CanReadProperty("Description", true);
                return _description;
            }
        }

        public string SerialNumber
        {
            get
            {
                CanReadProperty("SerialNumber", true);
                return _serialNumber;
            }
        }

        public DateTime BuildDate
        {
            get
            {
                CanReadProperty("BuildDate", true);
                // SmartDate.Date turns an empty build date into DateTime.MaxValue, because the
                // field was built with EmptyIsMin false; the matching ...String property gives the
                // empty string instead.
                return _buildDate.Date;
            }
        }

        public string BuildDateString
        {
            get
            {
                CanReadProperty("BuildDateString", true);
                // SmartDate.Text gives an empty string for an empty date, so bound text columns
                // show a blank rather than a sentinel date.
                return _buildDate.Text;
            }
        }

        public DateTime PriStartdate
        {
            get
            {
                CanReadProperty("PriStartdate", true);
                // An empty primary start date comes back as DateTime.MinValue here, because this
                // field was built with EmptyIsMin true.
                return _priStartdate.Date;
            }
        }

        public string PriStartdateString
        {
            get
            {
                CanReadProperty("PriStartdateString", true);
                return _priStartdate.Text;
            }
        }

        public int PriProviderId
        {
            get
            {
                CanReadProperty("PriProviderId", true);
                return _priProviderId;
            }
        }

        public decimal PriMonths
        {
            get
            {
                CanReadProperty("PriMonths", true);
                return _priMonths;
            }
        }

        public decimal PriMileshours
        {
            get
            {
                CanReadProperty("PriMileshours", true);
                return _priMileshours;
            }
        }

        public DateTime PriEnddate
        {
            get
            {
                CanReadProperty("PriEnddate", true);
                // An empty primary end date comes back as DateTime.MaxValue, so a coverage period
                // with no end reads as open-ended.
                return _priEnddate.Date;
            }
        }

        public string PriEnddateString
        {
            get
            {
                CanReadProperty("PriEnddateString", true);
                return _priEnddate.Text;
            }
        }

        public DateTime SecStartdate
        {
            get
            {
                CanReadProperty("SecStartdate", true);
                // An empty secondary start date comes back as DateTime.MinValue, as for the
                // primary start date.
                return _secStartdate.Date;
            }
        }

        public string SecStartdateString
        {
            get
            {
                CanReadProperty("SecStartdateString", true);
                return _secStartdate.Text;
            }
        }

        public int SecProviderId
        {
            get
            {
                CanReadProperty("SecProviderId", true);
                return _secProviderId;
            }
        }

        public decimal SecMonths
        {
            get
            {
                CanReadProperty("SecMonths", true);
                return _secMonths;
            }
        }

        public decimal SecMileshours
        {
            get
            {
                CanReadProperty("SecMileshours", true);
                return _secMileshours;
            }
        }

        public DateTime SecEnddate
        {
            get
            {
                CanReadProperty("SecEnddate", true);
                // An empty secondary end date comes back as DateTime.MaxValue, as for the primary
                // end date.
                return _secEnddate.Date;
            }
        }

        public string SecEnddateString
        {
            get
            {
                CanReadProperty("SecEnddateString", true);
                return _secEnddate.Text;
            }
        }

        public string LastModifiedBy
        {
            get
            {
                CanReadProperty("LastModifiedBy", true);
                return _lastModifiedBy;
            }
        }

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
        }

        public int RowNum
        {
            get
            {
                CanReadProperty("RowNum", true);
                return _rowNum;
            }
        }

        public int MakeId
        {
            get
            {
                CanReadProperty("MakeId", true);
                return _makeId;
            }
        }

        public int ModelId
        {
            get
            {
                CanReadProperty("ModelId", true);
                return _modelId;
            }
        }     
         
        public int ItemId
        {
            get
            {
                CanReadProperty("ItemId", true);
                return _itemId;
            }
        }

        public string ItemDescription
        {
            get
            {
                CanReadProperty("ItemDescription", true);
                return _itemDescription;
            }
        }

        #endregion


        #region " Report Business Rules "

        protected override object GetIdValue()
        {
            // Supplies the value the base class uses as this object's identity: the component ID
            // loaded from WholegoodComponent_ID.
            return _wholegoodcomponentId;
        }

        /// <summary>
        /// No per-property rules are registered, so the CanReadProperty calls in the getters check
        /// against an empty rule set.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }


        #endregion

        #region " Report Factory Methods "

        /// <summary>
        /// Does not call Read on the reader itself; the caller must advance it to a row first, and
        /// each call builds one object from the current row.
        /// </summary>
        internal static ReadOnlyWholegoodComponent GetReadOnlyWholegoodComponent(SafeDataReader dr)
        {
            return new ReadOnlyWholegoodComponent(dr);
        }

        #endregion

        #region " Report Constructor "

        /// <summary>
        /// Private, so objects come into being only through the factory, and always already filled
        /// from a reader.
        /// </summary>
        private ReadOnlyWholegoodComponent(SafeDataReader dr)
        {
            Fetch(dr);
        }

        #endregion

        #region " Report Data Access "

        /// <summary>
        /// Loads a <see cref="ReadOnlyWholegoodComponent"/> object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
            // Load child objects
            FetchChildren(dr);

        }

        /// <summary>
        /// Loads the values of a <see cref="ReadOnlyWholegoodComponent"/> object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchObject(SafeDataReader dr)
        {
            // Each column name must be present in the result set, or the reader throws.
            // SafeDataReader turns database nulls into defaults, so a null integer column gives 0
            // and a null string column gives an empty string.
            _wholegoodcomponentId = dr.GetInt32("WholegoodComponent_ID");
            _wholegoodId = dr.GetInt32("Wholegood_ID");
            _description = dr.GetString("Description");
            _serialNumber = dr.GetString("SerialNumber");
            // When the column is null, GetSmartDate returns an empty SmartDate with the flag
            // passed here, keeping the min/max choice made in the field declaration.
            _buildDate = dr.GetSmartDate("BuildDate", _buildDate.EmptyIsMin);
            _priStartdate = dr.GetSmartDate("Pri_StartDate", _priStartdate.EmptyIsMin);
            _priProviderId = dr.GetInt32("Pri_Provider_ID");
            // A null decimal column reads as 0, so a coverage with no months recorded shows 0
            // rather than failing.
            _priMonths = dr.GetDecimal("Pri_Months");
            _priMileshours = dr.GetDecimal("Pri_MilesHours");
            _priEnddate = dr.GetSmartDate("Pri_EndDate", _priEnddate.EmptyIsMin);
            _secStartdate = dr.GetSmartDate("Sec_StartDate", _secStartdate.EmptyIsMin);
            _secProviderId = dr.GetInt32("Sec_Provider_ID");
            _secMonths = dr.GetDecimal("Sec_Months");
            _secMileshours = dr.GetDecimal("Sec_MilesHours");
            _secEnddate = dr.GetSmartDate("Sec_EndDate", _secEnddate.EmptyIsMin);
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            _makeId = dr.GetInt32("Make_ID");
            _modelId = dr.GetInt32("Model_ID");
            _itemId = dr.GetInt32("Item_ID");
            _itemDescription = dr.GetString("ItemDescription");

            // The indexer is used instead of a typed getter, so these values keep the column's own
            // type instead of being converted.
            _udf1 = dr["UDF1"];
            _udf2 = dr["UDF2"];
            _udf3 = dr["UDF3"];
            _udf4 = dr["UDF4"];
            _udf5 = dr["UDF5"];
            _udf6 = dr["UDF6"];
            _udf7 = dr["UDF7"];
            _udf8 = dr["UDF8"];
            _udf9 = dr["UDF9"];
            _udf10 = dr["UDF10"];

            // These four descriptions come from columns in the same row, so the query that feeds
            // this reader must join them in as well.
            _priProviderDesc = dr.GetString("Pri_Provider_Desc");
            _secProviderDesc = dr.GetString("Sec_Provider_Desc");
            _wgmake = dr.GetString("WGMake");
            _wgmodel = dr.GetString("WGModel");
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
