/*
 * Loads one wholegood's as-of snapshot from a single SafeDataReader row and exposes it as
 * read-only properties. The owning WholegoodAsOfList builds each item through GetWholegoodAsOfItem
 * while the reader sits on a main row. Construction fills only the scalar fields. The two
 * transaction lists start empty and are filled afterwards, one row at a time, through
 * LoadCostChild and LoadLiabilityChild as the list walks the later result sets. Most getters check
 * read permission first.
 */
using System;
using System.Text;
using Csla;
using Csla.Data;
using System.ComponentModel;


namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class WholegoodAsOfItem : ReadOnlyBase<WholegoodAsOfItem>
    {
        #region Business Methods

        /// <summary>
        /// Key of the item: GetIdValue returns it, and WholegoodAsOfList.FindById matches cost and
        /// liability rows to their parent by it.
        /// </summary>
        private int _wholegoodId = 0;
        private string _companyLocation = string.Empty;
        private bool _inactive = false;
        private string _stockNumber = string.Empty;
        private string _fleetNumber = string.Empty;
        private string _wholegoodType = string.Empty;
        /// <summary>
        /// Stays eNA until FetchObject overwrites it from the SalesStatus column.
        /// </summary>
        private Wholegood.eSalesStatus _salesStatus = Wholegood.eSalesStatus.eNA;
        private string _description = string.Empty;
        private string _make = string.Empty;
        private string _model = string.Empty;
        private string _year = string.Empty;
        private string _wholegoodCategory = string.Empty;
        private string _wholegoodGroup = string.Empty;
        private string _wholegoodClass = string.Empty;
        private string _serialNumber = string.Empty;
        private decimal _cost = 0M;
        private decimal _liability = 0M;
        private string _newUsed = string.Empty;
        private string _assetAccountNumber = string.Empty;
        private string _liabilityAccountNumber = string.Empty;
        /// <summary>
        /// Built with emptyIsMin false, so an empty date reads as DateTime.MaxValue rather than
        /// MinValue; WGAge relies on that to spot a missing arrival date.
        /// </summary>
        private SmartDate _arrivalDate = new SmartDate(false);
        /// <summary>
        /// Both child lists start empty and are not filled by Fetch; the parent list appends rows
        /// to them after every item has been read.
        /// </summary>
        private WholegoodAsOfTransactionList _costs = WholegoodAsOfTransactionList.NewWholegoodAsOfTransactionList();
        private WholegoodAsOfTransactionList _liabilities = WholegoodAsOfTransactionList.NewWholegoodAsOfTransactionList();

        /// <summary>
        /// Flags this property as primary key and identity for designers and data-binding tools
        /// that read DataObjectFieldAttribute.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int WholegoodId
        {
            get
            {
                // The true argument makes a denied read throw instead of returning false;
                // AddAuthorizationRules registers no rules, so the outcome rests on CSLA's
                // handling of properties without rules.
                CanReadProperty("WholegoodId", true);
                return _wholegoodId;
            }
        }

        public string CompanyLocation
        {
            get
            {
                CanReadProperty("CompanyLocation", true);
                return _companyLocation;
            }
        }

        public bool Inactive
        {
            get
            {
                CanReadProperty("Inactive", true);
                return _inactive;
            }
        }

        public string StockNumber
        {
            get
            {
                CanReadProperty("StockNumber", true);
                return _stockNumber;
            }
        }

        public string FleetNumber
        {
            get
            {
                CanReadProperty("FleetNumber", true);
                return _fleetNumber;
            }
        }

        public string WholegoodType
        {
            get
            {
                CanReadProperty("WholegoodType", true);
                return _wholegoodType;
            }
        }

        public Wholegood.eSalesStatus SalesStatus
        {
            get
            {
                CanReadProperty("SalesStatus", true);
                return _salesStatus;
            }
        }

        /// <summary>
        /// Maps the five known enum values to display text; any other value, such as an unexpected
        /// integer cast in FetchObject, yields an empty string.
        /// </summary>
        public string SalesStatusString
        {
            get
            {
                CanReadProperty("SalesStatusString", true);

                switch (_salesStatus)
                {
                    case Wholegood.eSalesStatus.eAFS:
                        return "AFS";
                    case Wholegood.eSalesStatus.eLease:
                        return "Lease";
                    case Wholegood.eSalesStatus.eNA:
                        return "N/A";
                    case Wholegood.eSalesStatus.eSalesOrder:
                        return "Sales Order";
                    case Wholegood.eSalesStatus.eSold:
                        return "Sold";
                    default:
                        return "";
                }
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

        public string Make
        {
            get
            {
                CanReadProperty("Make", true);
                return _make;
            }
        }

        public string Model
        {
            get
            {
                CanReadProperty("Model", true);
                return _model;
            }
        }

        public string Year
        {
            get
            {
                CanReadProperty("Year", true);
                return _year;
            }
        }

        public string WholegoodCategory
        {
            get
            {
                CanReadProperty("WholegoodCategory", true);
                return _wholegoodCategory;
            }
        }

        public string WholegoodGroup
        {
            get
            {
                CanReadProperty("WholegoodGroup", true);
                return _wholegoodGroup;
            }
        }

        public string WholegoodClass
        {
            get
            {
                CanReadProperty("WholegoodClass", true);
                return _wholegoodClass;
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

        public string NewUsed
        {
            get
            {
                CanReadProperty("NewUsed", true);
                return _newUsed;
            }
        }

        public string AssetAccountNumber
        {
            get
            {
                CanReadProperty("AssetAccountNumber", true);
                return _assetAccountNumber;
            }
        }

        public string LiabilityAccountNumber
        {
            get
            {
                CanReadProperty("LiabilityAccountNumber", true);
                return _liabilityAccountNumber;
            }
        }

        public decimal Cost
        {
            get
            {
                CanReadProperty("Cost", true);
                return _cost;
            }
        }

        public decimal Liability
        {
            get
            {
                CanReadProperty("Liability", true);
                return _liability;
            }
        }

        /// <summary>
        /// Returns the raw date without a permission check; an empty SmartDate gives
        /// DateTime.MaxValue here.
        /// </summary>
        public DateTime ArrivalDate
        {
            get
            {
                return _arrivalDate.Date;
            }
        }

        /// <summary>
        /// SmartDate.Text is an empty string when the date is empty, so a missing arrival date
        /// shows as blank.
        /// </summary>
        public string ArrivalDateString
        {
            get
            {
                return _arrivalDate.Text;
            }
        }

        /// <summary>
        /// Age in days as text, taken from today's midnight minus the arrival date; arrival on the
        /// 1st at 00:00 read on the 11th gives "10", a stored time of day gives a fractional value,
        /// and a future date gives a negative one.
        /// </summary>
        public string WGAge
        {
            get
            {
                // MaxValue marks an empty arrival date (emptyIsMin false), so no age is reported
                // instead of a huge negative number.
                if (ArrivalDate == DateTime.MaxValue)
                    return string.Empty;
                else
                    return DateTime.Today.Subtract(ArrivalDate).TotalDays.ToString();
            }
        }

        public WholegoodAsOfTransactionList Costs
        {
            get
            {
                CanReadProperty("Costs", true);
                return _costs;
            }
        }

        public WholegoodAsOfTransactionList Liabilities
        {
            get
            {
                CanReadProperty("Liabilities", true);
                return _liabilities;
            }
        }


        /// <summary>
        /// CSLA uses this value for the object's equality, hash code and ToString.
        /// </summary>
        protected override object GetIdValue()
        {
            return _wholegoodId;
        }


        #endregion
        #region Authorization Rules

        /// <summary>
        /// No rules are added, so every CanReadProperty call in this class is decided by the
        /// framework's default for unruled properties.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }

        #endregion // Authorization Rules

        #region Constructors

        #endregion


        #region Factory Methods

        /// <summary>
        /// Called by WholegoodAsOfList while the reader is positioned on a main-result row; it
        /// reads that row only and does not advance the reader.
        /// </summary>
        internal static WholegoodAsOfItem GetWholegoodAsOfItem(SafeDataReader dr)
        {
            return new WholegoodAsOfItem(dr);
        }



        /// <summary>
        /// Private so instances come only from the factory, already loaded from a reader.
        /// </summary>
        private WholegoodAsOfItem(SafeDataReader dr)
        {
            Fetch(dr);
        }

        /// <summary>
        /// The reader must sit on a cost row; the list is unlocked, one transaction item is built
        /// from the current row and appended, then the list is locked again, since Add on a locked
        /// read-only list throws.
        /// </summary>
        internal void LoadCostChild(SafeDataReader dr)
        {
            _costs.PrepareForInsert(true);
            _costs.Add(WholegoodAsOfTransactionItem.GetWholegoodAsOfTransactionItem(dr));
            _costs.PrepareForInsert(false);
        }

        /// <summary>
        /// Same unlock, add and relock sequence as LoadCostChild, for a row of the liability result
        /// set.
        /// </summary>
        internal void LoadLiabilityChild(SafeDataReader dr)
        {
            _liabilities.PrepareForInsert(true);
            _liabilities.Add(WholegoodAsOfTransactionItem.GetWholegoodAsOfTransactionItem(dr));
            _liabilities.PrepareForInsert(false);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Scalar fields are read first; FetchChildren reads nothing, so the transaction lists stay
        /// empty until the parent list loads them.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            _wholegoodId = dr.GetInt32("Wholegood_ID");
            _companyLocation = dr.GetString("CompanyLocation");
            _inactive = dr.GetBoolean("Inactive");
            _stockNumber = dr.GetString("StockNumber");
            _fleetNumber = dr.GetString("FleetNumber");
            _wholegoodType = dr.GetString("WholegoodType");
            // The cast accepts any integer without a range check; values outside the enum fall to
            // the empty-string branch of SalesStatusString.
            _salesStatus = (Wholegood.eSalesStatus)dr.GetInt32("SalesStatus");
            _description = dr.GetString("Description");
            _make = dr.GetString("Make");
            _model = dr.GetString("Model");
            _year = dr.GetString("Year");
            _wholegoodCategory = dr.GetString("WholegoodCategory");
            _wholegoodGroup = dr.GetString("WholegoodGroup");
            _wholegoodClass = dr.GetString("WholegoodClass");
            _serialNumber = dr.GetString("SerialNumber");
            _cost = dr.GetDecimal("Cost");
            _liability = dr.GetDecimal("Liability");
            _newUsed = dr.GetString("NewUsed");
            _assetAccountNumber = dr.GetString("AssetAccountNumber");

            // If the ArrivalDate column is absent or fails to read, the empty catch leaves the
            // empty date in place, so ArrivalDate reports MaxValue and WGAge returns an empty
            // string.
            try
            {
                _arrivalDate = dr.GetSmartDate("ArrivalDate", _arrivalDate.EmptyIsMin);
            }
            catch
            { }

            // A missing or unreadable LiabilityAccountNumber column likewise leaves the field as
            // an empty string instead of aborting the whole fetch.
            try
            {
                _liabilityAccountNumber = dr.GetString("LiabilityAccountNumber");
            }
            catch
            { }
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        #endregion
    }
}
