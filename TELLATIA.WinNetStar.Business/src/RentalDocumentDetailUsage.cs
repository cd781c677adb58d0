/*
 * Represents one usage row under a rental document detail line, and computes billing figures from
 * sibling rows of the same RentalDocumentDetailUsages collection and from that collection's
 * DetailParent. The UsageType selects the row's role. Reading BaseCharge, ClockHours,
 * MachineHours, Miles or Other on a computed row first recalculates the value from other rows
 * fetched with GetByType, stores it, and marks the object changed. The rows form a chain: Out and
 * In give Total, adding the adjustment gives AdjustedUsage, subtracting AmountIncluded (clamped at
 * zero) gives Overage, multiplying by OverageRate gives OverageCharge, adding DollarAdjustment
 * gives Subtotal, and adding PreviousBillings gives CurrentCharges. Saving goes through stored
 * procedures on a transaction supplied by the caller, and each insert or update keeps the returned
 * check stamp for the next update.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Validation;
using Csla.Security;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// RentalDocumentDetailUsage (editable child object).<br/>
    /// This is a generated <see cref="RentalDocumentDetailUsage"/> business object.
    /// </summary>
    /// <remarks>
    /// This class is an item of <see cref="RentalDocumentDetailUsages"/> collection.
    /// </remarks>
    [Serializable]
    public class RentalDocumentDetailUsage : BusinessBase<RentalDocumentDetailUsage>
    {
        #region Business Methods

        /// <summary>
        /// Enumeration of FieldType.
        /// </summary>
        public enum eFieldType
        {
            /// <summary>
            /// Not applicable.
            /// </summary>
            eNA,
            /// <summary>
            /// Clock Hours.
            /// </summary>
            eClockHours,
            /// <summary>
            /// Machine Hours.
            /// </summary>
            eMachineHours,
            /// <summary>
            /// Miles.
            /// </summary>
            eMiles,
            /// <summary>
            /// Other.
            /// </summary>
            eOther
        }
        
        /// <summary>
        /// Enumeration of UsageType.
        /// </summary>
        public enum eUsageType
        {
            /// <summary>
            /// Not applicable.
            /// </summary>
            eNA,
            /// <summary>
            /// Out.
            /// </summary>
            eOut,
            /// <summary>
            /// In.
            /// </summary>
            eIn,
            /// <summary>
            /// Total.
            /// </summary>
            eTotal,
            /// <summary>
            /// UsageAdjustment
            /// </summary>
            eUsageAdjustment,
            /// <summary>
            /// Adjusted Usage.
            /// </summary>
            eAdjustedUsage,
            /// <summary>
            /// Amount Included.
            /// </summary>
            eAmountIncluded,
            /// <summary>
            /// Overage.
            /// </summary>
            eOverage, 
            /// <summary>
            /// Overage Rate.
            /// </summary>
            eOverageRate,
            /// <summary>
            /// Overage Charge.
            /// </summary>
            eOverageCharge,
            /// <summary>
            /// Dollar Adjustment.
            /// </summary>
            eDollarAdjustment,
            /// <summary>
            /// Subtotal.
            /// </summary>
            eSubtotal,
            /// <summary>
            /// Previous Billings.
            /// </summary>
            ePreviousBillings,
            /// <summary>
            /// Current Charges.
            /// </summary>
            eCurrentCharges
        }
        
        #endregion

        #region Business Properties and Methods

        #region State Fields
        private int _databaseId = default(int);
        /// <summary>
        /// Id of the owning detail line. AddInsertParameters replaces it with the parent's id
        /// before every insert, so a value set through the property only reaches the database on
        /// updates.
        /// </summary>
        private int _rentaldocumentdetailId = default(int);
        /// <summary>
        /// Role of this row. It defaults to eNA. The value getters switch on it to decide whether
        /// to recalculate or to return the stored field, and UsageString maps it to a label.
        /// </summary>
        private eUsageType _usageType = default(eUsageType);
        /// <summary>
        /// Ordering value stored and loaded with the row. None of the calculations in this class
        /// read it.
        /// </summary>
        private int _usageTypeOrder = default(int);
        /// <summary>
        /// Starts as an empty SmartDate whose empty value reads as DateTime.MinValue. On the In and
        /// Out rows, the Total row's ClockHours subtracts these dates.
        /// </summary>
        private SmartDate _usageDate = new SmartDate(true);
        /// <summary>
        /// Number of rental periods. It multiplies the included amounts and the base charge, so a
        /// new row counts one period. With 8 included clock hours per period and a quantity of 3,
        /// AmountIncluded becomes 24.
        /// </summary>
        private decimal _rentalPeriodQuantity = 1.00M;
        /// <summary>
        /// Money value for the row. It is recalculated on read for Total, Subtotal and
        /// CurrentCharges rows, and on other rows it holds whatever was loaded or set.
        /// </summary>
        private decimal _baseCharge = default(decimal);
        /// <summary>
        /// Holds a reading, a rate or an amount, depending on UsageType. For example, the
        /// OverageRate row holds the per-hour rate and the OverageCharge row holds money.
        /// </summary>
        private decimal _clockHours = default(decimal);
        /// <summary>
        /// Same role-dependent meaning as _clockHours, but for machine hour meter readings and the
        /// figures derived from them.
        /// </summary>
        private decimal _machineHours = default(decimal);
        /// <summary>
        /// Same role-dependent meaning as _clockHours, but for distance readings and the figures
        /// derived from them.
        /// </summary>
        private decimal _miles = default(decimal);
        /// <summary>
        /// Same role-dependent meaning as _clockHours, but for the fourth, unnamed measurement
        /// kind.
        /// </summary>
        private decimal _other = default(decimal);
        /// <summary>
        /// Initialized to the current principal's identity name when the object is created, then
        /// reset to the current name on every update.
        /// </summary>
        private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
        /// <summary>
        /// Initialized to today's date (without time) when created. ExecuteUpdate replaces it with
        /// the current date and time.
        /// </summary>
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);
        /// <summary>
        /// Defaults to true. When false on the PreviousBillings row, that row's value getters
        /// return zero while keeping their stored fields, so CurrentCharges adds nothing for
        /// previous billings.
        /// </summary>
        private bool _adjustForPreviousBillings = true;
        private byte[] _checkStamp;
        #endregion
        
        #region Business Methods

        /// <summary>
        /// Gets or sets the adjust for previous billings.
        /// </summary>
        /// <value>The adjust for previous billings.</value>
        public bool AdjustForPreviousBillings
        {
            // CanReadProperty with true throws a security exception when authorization rules deny
            // the read. AddAuthorizationRules adds none here.
            get { CanReadProperty("AdjustForPreviousBillings", true);
                return _adjustForPreviousBillings; }
            set
            { CanWriteProperty("AdjustForPreviousBillings", true);
                // The equality test ensures PropertyHasChanged runs only on a real change. That
                // call marks the object dirty, reruns this property's validation rules and raises
                // change notification.
                if (!(_adjustForPreviousBillings.Equals(value))) { _adjustForPreviousBillings = value; PropertyHasChanged("AdjustForPreviousBillings");} }
        }

        /// <summary>
        /// Gets  Usage String.
        /// </summary>
        /// <value>The  Usage String.</value>
        public string UsageString
        {
            get
            {
                // Gives a display label for every type except eNA. eNA, and any integer that is
                // not a defined member, fall to the empty string.
                switch (UsageType)
                {
                    case eUsageType.eAdjustedUsage:
                        return "Adjusted Usage";
                    case eUsageType.eAmountIncluded:
                        return "Amount Included";
                    case eUsageType.eCurrentCharges:
                        return "Current Charges";
                    case eUsageType.eDollarAdjustment:
                        return "Dollar Adjustment";
                    case eUsageType.eIn:
                        return "In";
                    case eUsageType.eOut:
                        return "Out";
                    case eUsageType.eOverage:
                        return "Overage";
                    case eUsageType.eOverageCharge:
                        return "Overage Charge";
                    case eUsageType.eOverageRate:
                        return "Overage Rate";
                    case eUsageType.ePreviousBillings:
                        return "Previous Billings";
                    case eUsageType.eSubtotal:
                        return "Subtotal";
                    case eUsageType.eTotal:
                        return "Total";
                    case eUsageType.eUsageAdjustment:
                        return "Usage Adjustment";
                    default:
                        return "";
                }
            }
        }

        /// <summary>
        /// Gets the database id.
        /// </summary>
        /// <value>The database id.</value>
        [System.ComponentModel.DataObjectField(true, true)]
        public int DatabaseId
        {
            // Read-only. Only FetchObject, ExecuteInsert and MakeNew assign the backing field. The
            // DataObjectField attribute marks it as the key and identity column for data-binding
            // tools.
            get
            {
                CanReadProperty("DatabaseId", true);
                return _databaseId;
            }
        }
        /// <summary>
        /// Gets or sets the rentaldocumentdetail id.
        /// </summary>
        /// <value>The rentaldocumentdetail id.</value>
        public int RentaldocumentdetailId
        {
            get
            { CanReadProperty("RentaldocumentdetailId", true);
                return _rentaldocumentdetailId;
            }
            // Setting this marks the row dirty, but an insert overwrites the value with the parent
            // line's id.
            set
            {
                CanWriteProperty("RentaldocumentdetailId", true);
                if (!_rentaldocumentdetailId.Equals(value))
                {
                    _rentaldocumentdetailId = value;
                    PropertyHasChanged("RentaldocumentdetailId");
                }
            }
        }
        /// <summary>
        /// Gets or sets the usage type.
        /// </summary>
        /// <value>The usage type.</value>
        public eUsageType UsageType
        {
            get { CanReadProperty("UsageType", true);
                return _usageType; }
            set
            { CanWriteProperty("UsageType", true);
                // The enum is compared by value. Changing the type changes which calculation the
                // value getters run on the next read.
                if (!_usageType.Equals(value))
                {
                    _usageType = value;
                    PropertyHasChanged("UsageType");
                }
            }
        }
        /// <summary>
        /// Gets or sets the usage type order.
        /// </summary>
        /// <value>The usage type order.</value>
        public int UsageTypeOrder
        {
            get { CanReadProperty("UsageTypeOrder", true);
                return _usageTypeOrder; }
            set
            { CanWriteProperty("UsageTypeOrder", true);
                if (!_usageTypeOrder.Equals(value))
                {
                    _usageTypeOrder = value;
                    PropertyHasChanged("UsageTypeOrder");
                }
            }
        }
        /// <summary>
        /// Gets or sets the usage date.
        /// </summary>
        /// <value>The usage date.</value>
        public DateTime UsageDate
        {
            // Returns the stored date. An empty date comes back as DateTime.MinValue because the
            // field was created with empty-is-min set.
            get { CanReadProperty("UsageDate", true);
                return _usageDate.Date; }
            set 
            { CanWriteProperty("UsageDate", true);
                if (!_usageDate.Equals(value))
                {
                    // _usageDate is a field of a struct type, so assigning its Date updates the
                    // stored value in place.
                    _usageDate.Date = value;
                    PropertyHasChanged("UsageDate");
                }
                }
        }
        /// <summary>
        /// Gets or sets the usage date string.
        /// </summary>
        /// <value>The usage date string.</value>
        public string UsageDateString
        {
            get { CanReadProperty("UsageDateString", true);
                // Text formats the date as a string and yields an empty string when the date is
                // empty.
                return _usageDate.Text; }
            set { CanWriteProperty("UsageDateString", true);
                // A null value becomes an empty string, which SmartDate treats as an empty date
                // rather than as text to parse.
                if (value == null) value = string.Empty;
                if (!_usageDate.Equals(value))
                {
                    // The Text setter parses the string into the date. An empty string gives an
                    // empty date, which is sent to the database as NULL.
                    _usageDate.Text = value;
                    PropertyHasChanged("UsageDateString");
                } }
        }
        /// <summary>
        /// Gets or sets the rental period quantity.
        /// </summary>
        /// <value>The rental period quantity.</value>
        public decimal RentalPeriodQuantity
        {
            get { CanReadProperty("RentalPeriodQuantity", true);
                return _rentalPeriodQuantity; }
            set
            { CanWriteProperty("RentalPeriodQuantity", true);
                if (!_rentalPeriodQuantity.Equals(value))
                {
                    _rentalPeriodQuantity = value;
                    PropertyHasChanged("RentalPeriodQuantity");
                }
            }
        }
        /// <summary>
        /// Gets or sets the Base.
        /// </summary>
        /// <value>The Base.</value>
        public decimal BaseCharge
        {
            get
            {
                CanReadProperty("BaseCharge", true);
                // Any exception thrown while computing is caught below, and the value becomes
                // zero. This includes a failed cast of Parent, a failed sibling lookup, or a
                // failure in the detail line's methods.
                try
                {
                    // Only Total, Subtotal and CurrentCharges rows are recalculated, and
                    // PreviousBillings rows may read as zero. Every other row returns the stored
                    // field unchanged.
                    switch (UsageType)
                    {
                        case eUsageType.eTotal:
                        case eUsageType.eSubtotal:
                            // Total and Subtotal rows take the detail line's base charge per
                            // period times this row's period quantity. For example, 150.00 × 2.5
                            // gives 375.00.
                            _baseCharge = ((RentalDocumentDetailUsages)Parent).DetailParent.UsageBaseCharge() * RentalPeriodQuantity;
                            // Rounds to two decimal places through SqlDecimal and casts back to
                            // decimal. For example, 123.456 becomes 123.46.
                            _baseCharge = (decimal)System.Data.SqlTypes.SqlDecimal.Round(_baseCharge, 2);
                            // This runs on every read of a Total or Subtotal row, even when the
                            // value is unchanged. Reading therefore leaves the row dirty, so the
                            // next save writes it.
                            PropertyHasChanged("BaseCharge");
                            break;
                        case eUsageType.ePreviousBillings:
                            // The flag checked here is the PreviousBillings row's own flag. The
                            // early return skips the catch block and leaves _baseCharge holding
                            // the stored amount that gets saved.
                            if (_adjustForPreviousBillings == false)
                            {
                                return 0.0M;
                            }
                            break;
                        case eUsageType.eCurrentCharges:
                            // Adds the Subtotal row's base charge, which is recomputed on this
                            // read, to the PreviousBillings row's base charge. With a subtotal of
                            // 375.00 and a PreviousBillings row whose flag is false, the result is
                            // 375.00 + 0 = 375.00.
                            _baseCharge = ((RentalDocumentDetailUsages)Parent).GetByType(eUsageType.eSubtotal).BaseCharge + ((RentalDocumentDetailUsages)Parent).GetByType(eUsageType.ePreviousBillings).BaseCharge;
                            PropertyHasChanged("BaseCharge");
                            break;
                        default:
                            break;
                    }
                }
                catch
                {
                    // The zero fallback is also stored and marked as changed, so a failed
                    // calculation can be saved as NULL.
                    _baseCharge = default(decimal);
                    PropertyHasChanged("BaseCharge");
                }

                // Returns either the value just computed or the stored value, for row types the
                // switch leaves alone.
                return _baseCharge;
            }
            set
            {
                CanWriteProperty("BaseCharge", true);
                // A value written here stays only on row types the getter does not recalculate. On
                // a Total, Subtotal or CurrentCharges row, the next read overwrites it.
                if (!_baseCharge.Equals(value))
                {
                    _baseCharge = value;
                    PropertyHasChanged("BaseCharge");
                }
            }
        }
        /// <summary>
        /// Gets or sets the clock hours.
        /// </summary>
        /// <value>The clock hours.</value>
        public decimal ClockHours
        {
            get
            {
                CanReadProperty("ClockHours", true);
                try
                {
                    // Reading CurrentCharges walks the whole chain: Subtotal, then OverageCharge,
                    // Overage, AdjustedUsage, Total and finally the In and Out rows. Each step
                    // stores and marks its own row as changed.
                    switch (UsageType)
                    {
                        case eUsageType.eTotal:
                            // Clock hours for the Total row come from the time between the Out
                            // row's UsageDate and the In row's UsageDate, not from their
                            // ClockHours fields.
                            TimeSpan ts = ((RentalDocumentDetailUsages)Parent).GetByType(eUsageType.eIn).UsageDate.Subtract(((RentalDocumentDetailUsages)Parent).GetByType(eUsageType.eOut).UsageDate);
                            // An In date earlier than the Out date, which includes an In date
                            // still empty at MinValue, gives zero instead of a negative duration.
                            if (ts.TotalMinutes < 0)
                            {
                                _clockHours = 0;
                            }
                            else
                            {
                                // Minutes are converted to hours and rounded to four places. For
                                // example, 2 days 3 hours 20 minutes is 3080 minutes, and 3080 /
                                // 60 gives 51.3333.
                                _clockHours = Math.Round((decimal)(ts.TotalMinutes / 60.0), 4);
                            }
                            PropertyHasChanged("ClockHours");
                            break;
                        case eUsageType.eAdjustedUsage:
                            // Adds the UsageAdjustment row's stored value to the computed total.
                            // For example, 51.3333 + (-1.3333) gives 50.0000.
                            _clockHours = ((RentalDocumentDetailUsages)Parent).GetByType(eUsageType.eTotal).ClockHours + ((RentalDocumentDetailUsages)Parent).GetByType(eUsageType.eUsageAdjustment).ClockHours;
                            PropertyHasChanged("ClockHours");
                            break;
                        case eUsageType.eAmountIncluded:
                            // Included hours per period from the detail line, times this row's own
                            // period quantity. For example, 8 × 5 gives 40.
                            _clockHours = ((RentalDocumentDetailUsages)Parent).DetailParent.UsageAmountIncluded(eFieldType.eClockHours) * RentalPeriodQuantity;
                            PropertyHasChanged("ClockHours");
                            break;
                        case eUsageType.eOverage:
                            // Usage above the included amount. Continuing the example, 50 − 40
                            // gives 10.
                            decimal ch_ovg = ((RentalDocumentDetailUsages)Parent).GetByType(eUsageType.eAdjustedUsage).ClockHours - ((RentalDocumentDetailUsages)Parent).GetByType(eUsageType.eAmountIncluded).ClockHours;
                            // Usage below the included amount would give a negative overage. For
                            // example, 30 − 40 = −10 is clamped to zero, so no charge results.
                            if (ch_ovg < 0.0M)
                            {
                                ch_ovg = 0.0M;
                            }
                            _clockHours = ch_ovg;
                            PropertyHasChanged("ClockHours");
                            break;
                        case eUsageType.eOverageRate:
                            // The rate comes straight from the detail line and is not scaled by
                            // the period quantity.
                            _clockHours = ((RentalDocumentDetailUsages)Parent).DetailParent.UsageOverageRate(eFieldType.eClockHours);
                            PropertyHasChanged("ClockHours");
                            break;
                        case eUsageType.eOverageCharge:
                            // Overage times rate. For example, 10 × 12.375 gives 123.75.
                            _clockHours = ((RentalDocumentDetailUsages)Parent).GetByType(eUsageType.eOverage).ClockHours * ((RentalDocumentDetailUsages)Parent).GetByType(eUsageType.eOverageRate).ClockHours;
                            // Rounded to cents. For example, 10.5 × 12.333 = 129.4965 becomes
                            // 129.50.
                            _clockHours = (decimal)System.Data.SqlTypes.SqlDecimal.Round(_clockHours, 2);
                            PropertyHasChanged("ClockHours");
                            break;
                        case eUsageType.eSubtotal:
                            // Adds the DollarAdjustment row's stored value to the computed overage
                            // charge, then rounds to two places.
                            _clockHours = ((RentalDocumentDetailUsages)Parent).GetByType(eUsageType.eOverageCharge).ClockHours + ((RentalDocumentDetailUsages)Parent).GetByType(eUsageType.eDollarAdjustment).ClockHours;
                            _clockHours = (decimal)System.Data.SqlTypes.SqlDecimal.Round(_clockHours, 2);
                            PropertyHasChanged("ClockHours");
                            break;
                        case eUsageType.ePreviousBillings:
                            // As with BaseCharge, the PreviousBillings row's own flag decides
                            // whether it contributes. The return leaves the stored field
                            // untouched.
                            if (_adjustForPreviousBillings == false)
                            {
                                return 0.0M;
                            }
                            break;
                        case eUsageType.eCurrentCharges:
                            // No rounding is applied here. The Subtotal side is already rounded,
                            // and the PreviousBillings side is used as stored.
                            _clockHours = ((RentalDocumentDetailUsages)Parent).GetByType(eUsageType.eSubtotal).ClockHours + ((RentalDocumentDetailUsages)Parent).GetByType(eUsageType.ePreviousBillings).ClockHours;
                            PropertyHasChanged("ClockHours");
                            break;
                        default:
                            break;
                    }
                }
                catch
                {
                    // Any exception in the chain, including one thrown by a sibling's getter,
                    // leaves this row at zero and marks it changed.
                    _clockHours = default(decimal);
                    PropertyHasChanged("ClockHours");
                }


                return _clockHours;
            }
            set
            {
                CanWriteProperty("ClockHours", true);
                // Writes stick only on row types the getter does not recompute, such as In, Out,
                // UsageAdjustment, DollarAdjustment and PreviousBillings.
                if (!_clockHours.Equals(value))
                {
                    _clockHours = value;
                    PropertyHasChanged("ClockHours");
                }
            }
        }
        /// <summary>
        /// Gets or sets the machine hours.
        /// </summary>
        /// <value>The machine hours.</value>
        public decimal MachineHours
        {
            get
            {
                CanReadProperty("MachineHours", true);
                try
                {
                    switch (UsageType)
                    {
                        case eUsageType.eTotal:
                            // Machine hours for the Total row are the In reading minus the Out
                            // reading. For example, 1234.0 − 1200.5 gives 33.5. Unlike clock
                            // hours, the result is neither clamped nor rounded.
                            _machineHours = ((RentalDocumentDetailUsages)Parent).GetByType(eUsageType.eIn).MachineHours - ((RentalDocumentDetailUsages)Parent).GetByType(eUsageType.eOut).MachineHours;
                            PropertyHasChanged("MachineHours");
                            break;
                        case eUsageType.eAdjustedUsage:
                            // Adds the UsageAdjustment row's stored machine hours to the computed
                            // total.
                            _machineHours = ((RentalDocumentDetailUsages)Parent).GetByType(eUsageType.eTotal).MachineHours + ((RentalDocumentDetailUsages)Parent).GetByType(eUsageType.eUsageAdjustment).MachineHours;
                            PropertyHasChanged("MachineHours");
                            break;
                        case eUsageType.eAmountIncluded:
                            // Included machine hours per period times this row's period quantity.
                            // For example, 10 × 2 gives 20.
                            _machineHours = ((RentalDocumentDetailUsages)Parent).DetailParent.UsageAmountIncluded(eFieldType.eMachineHours) * RentalPeriodQuantity;
                            PropertyHasChanged("MachineHours");
                            break;
                        case eUsageType.eOverage:
                            // Adjusted usage minus included usage. For example, 33.5 − 20 gives
                            // 13.5.
                            decimal mh_ovg = ((RentalDocumentDetailUsages)Parent).GetByType(eUsageType.eAdjustedUsage).MachineHours - ((RentalDocumentDetailUsages)Parent).GetByType(eUsageType.eAmountIncluded).MachineHours;
                            // A negative difference is clamped to zero, so usage under the
                            // allowance produces no overage charge.
                            if (mh_ovg < 0.0M)
                            {
                                mh_ovg = 0.0M;
                            }
                            _machineHours = mh_ovg;
                            PropertyHasChanged("MachineHours");
                            break;
                        case eUsageType.eOverageRate:
                            _machineHours = ((RentalDocumentDetailUsages)Parent).DetailParent.UsageOverageRate(eFieldType.eMachineHours);
                            PropertyHasChanged("MachineHours");
                            break;
                        case eUsageType.eOverageCharge:
                            // Overage times the detail line's machine-hour rate. For example, 13.5
                            // × 4.25 gives 57.375, which the next line rounds to 57.38.
                            _machineHours = ((RentalDocumentDetailUsages)Parent).GetByType(eUsageType.eOverage).MachineHours * ((RentalDocumentDetailUsages)Parent).GetByType(eUsageType.eOverageRate).MachineHours;
                            _machineHours = (decimal)System.Data.SqlTypes.SqlDecimal.Round(_machineHours, 2);
                            PropertyHasChanged("MachineHours");
                            break;
                        case eUsageType.eSubtotal:
                            // Adds the DollarAdjustment row's stored machine-hour value to the
                            // computed overage charge, rounded to two places.
                            _machineHours = ((RentalDocumentDetailUsages)Parent).GetByType(eUsageType.eOverageCharge).MachineHours + ((RentalDocumentDetailUsages)Parent).GetByType(eUsageType.eDollarAdjustment).MachineHours;
                            _machineHours = (decimal)System.Data.SqlTypes.SqlDecimal.Round(_machineHours, 2);
                            PropertyHasChanged("MachineHours");
                            break;
                        case eUsageType.ePreviousBillings:
                            if (_adjustForPreviousBillings == false)
                            {
                                return 0.0M;
                            }
                            break;
                        case eUsageType.eCurrentCharges:
                            // Adds the subtotal and the PreviousBillings value. The latter reads
                            // as zero when that row's flag is false.
                            _machineHours = ((RentalDocumentDetailUsages)Parent).GetByType(eUsageType.eSubtotal).MachineHours + ((RentalDocumentDetailUsages)Parent).GetByType(eUsageType.ePreviousBillings).MachineHours;
                            PropertyHasChanged("MachineHours");
                            break;
                        default:
                            break;
                    }
                }
                catch
                {
                    // Any exception in the computation resets the value to zero and marks it
                    // changed.
                    _machineHours = default(decimal);
                    PropertyHasChanged("MachineHours");
                }


                return _machineHours;
            }
            set
            {
                CanWriteProperty("MachineHours", true);
                // A set value lasts only on row types the getter leaves alone.
                if (!_machineHours.Equals(value))
                {
                    _machineHours = value;
                    PropertyHasChanged("MachineHours");
                }
            }
        }
        /// <summary>
        /// Gets or sets the miles.
        /// </summary>
        /// <value>The miles.</value>
        public decimal Miles
        {
            get
            {
                // The same chain as ClockHours, applied to distance readings. Total here is a
                // plain difference of the In and Out readings.
                try
                {
                    switch (UsageType)
                    {
                        case eUsageType.eTotal:
                            // For example, an Out reading of 45000 and an In reading of 45210 give
                            // 210. The difference is not clamped, so a lower In reading gives a
                            // negative total.
                            _miles = ((RentalDocumentDetailUsages)Parent).GetByType(eUsageType.eIn).Miles - ((RentalDocumentDetailUsages)Parent).GetByType(eUsageType.eOut).Miles;
                            PropertyHasChanged("Miles");
                            break;
                        case eUsageType.eAdjustedUsage:
                            // Adds the UsageAdjustment row's stored miles to the computed total.
                            _miles = ((RentalDocumentDetailUsages)Parent).GetByType(eUsageType.eTotal).Miles + ((RentalDocumentDetailUsages)Parent).GetByType(eUsageType.eUsageAdjustment).Miles;
                            PropertyHasChanged("Miles");
                            break;
                        case eUsageType.eAmountIncluded:
                            // Included miles per period times this row's period quantity. For
                            // example, 50 × 3 gives 150.
                            _miles = ((RentalDocumentDetailUsages)Parent).DetailParent.UsageAmountIncluded(eFieldType.eMiles) * RentalPeriodQuantity;
                            PropertyHasChanged("Miles");
                            break;
                        case eUsageType.eOverage:
                            // Adjusted miles minus included miles. For example, 210 − 150 gives
                            // 60.
                            decimal mi_ovg = ((RentalDocumentDetailUsages)Parent).GetByType(eUsageType.eAdjustedUsage).Miles - ((RentalDocumentDetailUsages)Parent).GetByType(eUsageType.eAmountIncluded).Miles;
                            // A negative difference is clamped to zero, so distance under the
                            // allowance produces no overage charge.
                            if (mi_ovg < 0.0M)
                            {
                                mi_ovg = 0.0M;
                            }
                            _miles = mi_ovg;
                            PropertyHasChanged("Miles");
                            break;
                        case eUsageType.eOverageRate:
                            _miles = ((RentalDocumentDetailUsages)Parent).DetailParent.UsageOverageRate(eFieldType.eMiles);
                            PropertyHasChanged("Miles");
                            break;
                        case eUsageType.eOverageCharge:
                            // Overage times the per-mile rate. For example, 60 × 0.45 gives 27.00,
                            // rounded to cents on the next line.
                            _miles = ((RentalDocumentDetailUsages)Parent).GetByType(eUsageType.eOverage).Miles * ((RentalDocumentDetailUsages)Parent).GetByType(eUsageType.eOverageRate).Miles;
                            _miles = (decimal)System.Data.SqlTypes.SqlDecimal.Round(_miles, 2);
                            PropertyHasChanged("Miles");
                            break;
                        case eUsageType.eSubtotal:
                            // Adds the DollarAdjustment row's stored miles value to the overage
                            // charge, rounded to two places.
                            _miles = ((RentalDocumentDetailUsages)Parent).GetByType(eUsageType.eOverageCharge).Miles + ((RentalDocumentDetailUsages)Parent).GetByType(eUsageType.eDollarAdjustment).Miles;
                            _miles = (decimal)System.Data.SqlTypes.SqlDecimal.Round(_miles, 2);
                            PropertyHasChanged("Miles");
                            break;
                        case eUsageType.ePreviousBillings:
                            if (_adjustForPreviousBillings == false)
                            {
                                return 0.0M;
                            }
                            break;
                        case eUsageType.eCurrentCharges:
                            // Adds the subtotal and the PreviousBillings value, which reads as
                            // zero when that row's flag is false.
                            _miles = ((RentalDocumentDetailUsages)Parent).GetByType(eUsageType.eSubtotal).Miles + ((RentalDocumentDetailUsages)Parent).GetByType(eUsageType.ePreviousBillings).Miles;
                            PropertyHasChanged("Miles");
                            break;

                        default:
                            break;
                    }
                }
                catch
                {
                    // Any exception in the computation resets miles to zero and marks the row
                    // changed.
                    _miles = default(decimal);
                    PropertyHasChanged("Miles");
                }


                return _miles;
            }
            set
            {
                CanWriteProperty("Miles", true);
                // A set value lasts only on row types the getter leaves alone.
                if (!_miles.Equals(value))
                {
                    _miles = value;
                    PropertyHasChanged("Miles");
                }
            }
        }
        /// <summary>
        /// Gets or sets the other.
        /// </summary>
        /// <value>The other.</value>
        public decimal Other
        {
            get
            {
                CanReadProperty("Other", true);
                try
                {
                    // The same chain as MachineHours and Miles, applied to the Other measurement,
                    // with eFieldType.eOther selecting the detail line's allowance and rate.
                    switch (UsageType)
                    {
                        case eUsageType.eTotal:
                            // In reading minus Out reading, neither clamped nor rounded.
                            _other = ((RentalDocumentDetailUsages)Parent).GetByType(eUsageType.eIn).Other - ((RentalDocumentDetailUsages)Parent).GetByType(eUsageType.eOut).Other;
                            PropertyHasChanged("Other");
                            break;
                        case eUsageType.eAdjustedUsage:
                            // Adds the UsageAdjustment row's stored value to the computed total.
                            _other = ((RentalDocumentDetailUsages)Parent).GetByType(eUsageType.eTotal).Other + ((RentalDocumentDetailUsages)Parent).GetByType(eUsageType.eUsageAdjustment).Other;
                            PropertyHasChanged("Other");
                            break;
                        case eUsageType.eAmountIncluded:
                            // Included amount per period times this row's period quantity.
                            _other = ((RentalDocumentDetailUsages)Parent).DetailParent.UsageAmountIncluded(eFieldType.eOther) * RentalPeriodQuantity;
                            PropertyHasChanged("Other");
                            break;
                        case eUsageType.eOverage:
                            // Adjusted amount minus included amount.
                            decimal oth_ovg = ((RentalDocumentDetailUsages)Parent).GetByType(eUsageType.eAdjustedUsage).Other - ((RentalDocumentDetailUsages)Parent).GetByType(eUsageType.eAmountIncluded).Other;
                            // A negative difference is clamped to zero, so usage within the
                            // allowance produces no overage.
                            if (oth_ovg < 0.0M)
                            {
                                oth_ovg = 0.0M;
                            }
                            _other = oth_ovg;
                            PropertyHasChanged("Other");
                            break;
                        case eUsageType.eOverageRate:
                            _other = ((RentalDocumentDetailUsages)Parent).DetailParent.UsageOverageRate(eFieldType.eOther);
                            PropertyHasChanged("Other");
                            break;
                        case eUsageType.eOverageCharge:
                            // Overage times the detail line's rate for this measurement, rounded
                            // to cents on the next line.
                            _other = ((RentalDocumentDetailUsages)Parent).GetByType(eUsageType.eOverage).Other * ((RentalDocumentDetailUsages)Parent).GetByType(eUsageType.eOverageRate).Other;
                            _other = (decimal)System.Data.SqlTypes.SqlDecimal.Round(_other, 2);
                            PropertyHasChanged("Other");
                            break;
                        case eUsageType.eSubtotal:
                            // Adds the DollarAdjustment row's stored value to the overage charge,
                            // rounded to two places.
                            _other = ((RentalDocumentDetailUsages)Parent).GetByType(eUsageType.eOverageCharge).Other + ((RentalDocumentDetailUsages)Parent).GetByType(eUsageType.eDollarAdjustment).Other;
                            _other = (decimal)System.Data.SqlTypes.SqlDecimal.Round(_other, 2);
                            PropertyHasChanged("Other");
                            break;
                        case eUsageType.ePreviousBillings:
                            if (_adjustForPreviousBillings == false)
                            {
                                return 0.0M;
                            }
                            break;
                        case eUsageType.eCurrentCharges:
                            // Adds the subtotal and the PreviousBillings value, which reads as
                            // zero when that row's flag is false.
                            _other = ((RentalDocumentDetailUsages)Parent).GetByType(eUsageType.eSubtotal).Other + ((RentalDocumentDetailUsages)Parent).GetByType(eUsageType.ePreviousBillings).Other;
                            PropertyHasChanged("Other");
                            break;
                        default:
                            break;
                    }
                }
                catch
                {
                    // Any exception in the computation resets the value to zero and marks it
                    // changed.
                    _other = default(decimal);
                    PropertyHasChanged("Other");
                }


                return _other;
            }
            set
            {
                CanWriteProperty("Other", true);
                // A set value lasts only on row types the getter leaves alone.
                if (!_other.Equals(value))
                {
                    _other = value;
                    PropertyHasChanged("Other");
                }
            }
        }
        /// <summary>
        /// Gets or sets the last modified by.
        /// </summary>
        /// <value>The last modified by.</value>
        public string LastModifiedBy
        {
            get { CanReadProperty("LastModifiedBy", true);
                return _lastModifiedBy; }
            set { CanWriteProperty("LastModifiedBy", true);
                // A null name becomes an empty string. The required-string rule then reports it as
                // broken instead of the comparison failing on null.
                if (value == null) value = string.Empty;
                if (!_lastModifiedBy.Equals(value))
                {
                    _lastModifiedBy = value;
                    PropertyHasChanged("LastModifiedBy");
                } }
        }
        /// <summary>
        /// Gets the last modified date.
        /// </summary>
        /// <value>The last modified date.</value>
        public DateTime LastModifiedDate
        {
            // Read-only as a DateTime. Changes go through LastModifiedDateString, or through
            // ExecuteUpdate, which stamps the current time.
            get { CanReadProperty("LastModifiedDate", true);
                return _lastModifiedDate.Date; }
        }
        /// <summary>
        /// Gets the last modified date string.
        /// </summary>
        /// <value>The last modified date string.</value>
        public string LastModifiedDateString
        {
            get { CanReadProperty("LastModifiedDateString", true);
                return _lastModifiedDate.Text; }
            set { CanWriteProperty("LastModifiedDateString", true);
                // A null value becomes an empty string, which SmartDate treats as an empty date.
                // The required rule on LastModifiedDateString then reports it as broken.
                if (value == null) value = string.Empty;
                if (!_lastModifiedDate.Equals(value))
                {
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                } }
        }

        /// <summary>
        /// The key value of the object.
        /// </summary>
        /// <returns>A value that uniquely identifies the object.</returns>
        protected override object GetIdValue()
        {
            // The base class uses this value as the object's identity. It stays zero until an
            // insert returns the new key.
            return _databaseId;
        }

        #endregion

        #region Validation Rules

        /// <summary>
        /// Adds the custom business rules.
        /// </summary>
        private void AddCustomRules()
        {
        }
        /// <summary>
        /// Adds the common business rules.
        /// </summary>
        private void AddCommonRules()
        {
            {
                // LastModifiedBy must be non-empty and at most 50 characters. A longer identity
                // name breaks the rule and leaves the object invalid.
                ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
                ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));

                // The date is checked through its string form, so an empty date counts as missing.
                ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
            }
        }
        
        /// <summary>
        /// Override to add validation rules.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // Common rules are registered before the custom ones. Both must be in place before the
            // constructors call CheckRules.
            this.AddCommonRules();
            this.AddCustomRules();
        }

        /// <summary>
        /// Override to add authorization rules.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }

        #endregion
    

        /// <summary>
        /// Factory method. Creates a new <see cref="RentalDocumentDetailUsage"/> object.
        /// </summary>
        /// <returns>A reference to the created <see cref="RentalDocumentDetailUsage"/> object.</returns>
        internal static RentalDocumentDetailUsage NewRentalDocumentDetailUsage()
        {
            // The private constructor runs the validation rules and marks the object as a child,
            // so it is saved through its parent collection.
            return new RentalDocumentDetailUsage();
        }

        /// <summary>
        /// Factory method. Loads a <see cref="RentalDocumentDetailUsage"/> object.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        /// <returns>A reference to the fetched <see cref="RentalDocumentDetailUsage"/> object.</returns>
        internal static RentalDocumentDetailUsage GetRentalDocumentDetailUsage(SafeDataReader dr)
        {
            // Builds the row from the reader's current record. The caller positions the reader.
            return new RentalDocumentDetailUsage(dr);
        }

        /// <summary>
        /// Marks the usage row unsaved, so it is inserted again under the line it belongs to then.
        /// </summary>
        internal void MakeNew()
        {
            // MarkNew flags the object as new and dirty. The next save through Insert then writes
            // it as a fresh row.
            MarkNew();
            // Clearing the key keeps the old row's id away from the new insert, which returns its
            // own id through @NewDatabase_ID.
            _databaseId = 0;
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="RentalDocumentDetailUsage"/> class.
        /// </summary>
        private RentalDocumentDetailUsage()
        {
            /* Require use of factory method */
            ValidationRules.CheckRules();
            // Marks the object as a child, so it is saved through its parent rather than on its
            // own. The rules have already run on the default values, where LastModifiedBy is the
            // current user and the date is today.
            MarkAsChild();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RentalDocumentDetailUsage"/> class.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private RentalDocumentDetailUsage(SafeDataReader dr)
        {
            // Marked as a child before loading, so it is saved through its parent like a new row.
            MarkAsChild();
            // Fetch loads the fields, marks the object old, then checks the rules.
            Fetch(dr);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Loads a <see cref="RentalDocumentDetailUsage"/> object from the database.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);

            // set valid flag
            // you can change this if you have 
            // validation rules that can be broken
            MarkOld();
            // The rules are checked after loading, so IsValid reflects the stored values, for
            // example a LastModifiedBy longer than 50 characters.
            ValidationRules.CheckRules();
            // load child objects
            FetchChildren(dr);
        }

        /// <summary>
        /// Loads the object fields from a SafeDataReader
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        void FetchObject(SafeDataReader dr)
        {
            // SafeDataReader returns default values for NULL columns, so a NULL id or number loads
            // as zero.
            _databaseId = dr.GetInt32("Database_ID");
            _rentaldocumentdetailId = dr.GetInt32("RentalDocumentDetail_ID");
            // The integer is cast to the enum without a range check. An unknown number gives an
            // undefined type, which every getter's switch treats like eNA.
            _usageType = (eUsageType)dr.GetInt32("UsageType");
            _usageTypeOrder = dr.GetInt32("UsageTypeOrder");
            // Keeps the field's empty-is-min setting, so a NULL UsageDate loads as an empty date.
            _usageDate = dr.GetSmartDate("UsageDate", _usageDate.EmptyIsMin);
            // A NULL quantity loads as zero. This matches the save methods, which write a zero
            // quantity as NULL.
            _rentalPeriodQuantity = dr.GetDecimal("RentalPeriodQuantity");
            // The value columns, like the quantity, round-trip zero as NULL on save and NULL as
            // zero on load.
            _baseCharge = dr.GetDecimal("BaseCharge");
            _clockHours = dr.GetDecimal("ClockHours");
            _machineHours = dr.GetDecimal("MachineHours");
            _miles = dr.GetDecimal("Miles");
            _other = dr.GetDecimal("Other");
            // A NULL name loads as an empty string, which the required rule then flags.
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            // Read through the raw indexer and cast to a byte array. This is the version the next
            // update sends as @CheckStamp.
            _checkStamp = (byte[])dr["CheckStamp"];
        }

        /// <summary>
        /// Loads any child objects from the SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchChildren(SafeDataReader dr)
        {
        }
        #endregion

        #region DataPortal_Insert
        /// <summary>
        /// Inserts a new <see cref="RentalDocumentDetailUsage"/> object in the database.
        /// </summary>
        /// <param name="tr">The SqlTransaction to use.</param>
        internal void Insert(SqlTransaction tr, RentalDocumentDetail parent)
        {
            // if we're not dirty then don't update the database
            if (!IsDirty) return;

            // Add the row to the RentalDocumentDetailUsages collection.
            ExecuteInsert(tr, parent);

            // After the insert the row is old and clean, so a later Update does nothing until a
            // property changes or a computed getter marks it changed.
            MarkOld();
            // update child objects
            UpdateChildren(tr);
        }
        /// <summary>
        /// Executes the insert.
        /// </summary>
        /// <param name="tr">The SqlTransaction to use.</param>
        private void ExecuteInsert(SqlTransaction tr, RentalDocumentDetail parent)
        {
            // The command uses the transaction's connection and is enlisted in the transaction, so
            // the insert commits or rolls back with the rest of the parent's save.
            using (var cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddRentalDocumentDetailUsage";
                AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
                // Output parameters are read only after the procedure has run. They give the new
                // key and the first row version.
                _databaseId = (int)cm.Parameters["@NewDatabase_ID"].Value;
                _checkStamp = (byte[])cm.Parameters["@NewCheckStamp"].Value;
            }
        }

        /// <summary>
        /// Adds the insert parameters.
        /// </summary>
        /// <param name="cm">The SqlCommand to use.</param>
        private void AddInsertParameters(SqlCommand cm, RentalDocumentDetail parent)
        {
            // Copies the parent line's id first, so the row attaches to that line even when the
            // line itself was inserted earlier in the same save.
            _rentaldocumentdetailId = parent.RentaldocumentdetailId;
            cm.Parameters.AddWithValue("@RentalDocumentDetail_ID", _rentaldocumentdetailId);
            // The enum value is passed as its underlying integer.
            cm.Parameters.AddWithValue("@UsageType", _usageType);
            cm.Parameters.AddWithValue("@UsageTypeOrder", _usageTypeOrder);
            // DBValue turns an empty SmartDate into DBNull.
            cm.Parameters.AddWithValue("@UsageDate", _usageDate.DBValue);
            // Zero is written as NULL, here and for each value column below. Loading maps NULL
            // back to zero, so a zero value survives a save and reload.
            if (_rentalPeriodQuantity != 0.0M)
            { cm.Parameters.AddWithValue("@RentalPeriodQuantity", _rentalPeriodQuantity); }
            else
            { cm.Parameters.AddWithValue("@RentalPeriodQuantity", System.DBNull.Value); }
            if (_baseCharge != 0.0M)
            { cm.Parameters.AddWithValue("@BaseCharge", _baseCharge); }
            else
            { cm.Parameters.AddWithValue("@BaseCharge", System.DBNull.Value); }
            if (_clockHours != 0.0M)
            { cm.Parameters.AddWithValue("@ClockHours", _clockHours); }
            else
            { cm.Parameters.AddWithValue("@ClockHours", System.DBNull.Value); }
            if (_machineHours != 0.0M)
            { cm.Parameters.AddWithValue("@MachineHours", _machineHours); }
            else
            { cm.Parameters.AddWithValue("@MachineHours", System.DBNull.Value); }
            if (_miles != 0.0M)
            { cm.Parameters.AddWithValue("@Miles", _miles); }
            else
            { cm.Parameters.AddWithValue("@Miles", System.DBNull.Value); }
            if (_other != 0.0M)
            { cm.Parameters.AddWithValue("@Other", _other); }
            else
            { cm.Parameters.AddWithValue("@Other", System.DBNull.Value); }
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            // True is sent as a bit value, and false is sent as NULL.
            if (_adjustForPreviousBillings)
            { cm.Parameters.AddWithValue("@AdjustForPreviousBillings", _adjustForPreviousBillings); }
            else
            { cm.Parameters.AddWithValue("@AdjustForPreviousBillings", System.DBNull.Value); }

            // The output parameter's starting value is ignored. The procedure fills it with the
            // new row's key.
            var paramDatabaseId = new SqlParameter("@NewDatabase_ID", _databaseId);
            paramDatabaseId.Direction = ParameterDirection.Output;
            cm.Parameters.Add(paramDatabaseId);

            // Typed as Timestamp, so the row version comes back as the eight-byte array stored in
            // _checkStamp.
            var paramCheckStamp = new SqlParameter("@NewCheckStamp", _checkStamp);
            paramCheckStamp.SqlDbType = SqlDbType.Timestamp;
            paramCheckStamp.Direction = ParameterDirection.Output;
            cm.Parameters.Add(paramCheckStamp);

        }
        #endregion

        #region Update
        /// <summary>
        /// Updates in the database all changes made to the <see cref="RentalDocumentDetailUsage"/> object.
        /// </summary>
        /// <param name="tr">The SqlTransaction to use.</param>
        internal void Update(SqlTransaction tr, RentalDocumentDetail parent)
        {
            // Clean rows are skipped. Computed rows become dirty just by reading their values, so
            // a row that was displayed or used in a calculation gets written.
            if (!IsDirty) return;


            if (base.IsDirty)
            {
                ExecuteUpdate(tr, parent);

                // Clears the dirty flag after a successful write.
                MarkOld();
            }
            // update child objects
            UpdateChildren(tr);
        }
        /// <summary>
        /// Executes the update.
        /// </summary>
        /// <param name="tr">The SqlTransaction to use.</param>
        private void ExecuteUpdate(SqlTransaction tr, RentalDocumentDetail parent)
        {
            // Update the row in the RentalDocumentDetailUsages collection.
            _lastModifiedBy = ApplicationContext.User.Identity.Name;
            // Uses the current date and time, unlike the constructor, which stores only today's
            // date.
            _lastModifiedDate = new SmartDate(System.DateTime.Now);
            // Runs inside the caller's transaction, like the insert.
            using (var cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateRentalDocumentDetailUsage";
                AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
                // Keeps the new row version so the next update sends the current stamp.
                _checkStamp = (byte[])cm.Parameters["@NewCheckStamp"].Value;
            }
        }
        /// <summary>
        /// Adds the update parameters.
        /// </summary>
        /// <param name="cm">The SqlCommand to use.</param>
        private void AddUpdateParameters(SqlCommand cm, RentalDocumentDetail parent)
        {
            // Rows are matched by key. The parent id is sent as it is currently held, not re-read
            // from the parent as it is on insert.
            cm.Parameters.AddWithValue("@Database_ID", _databaseId);
            cm.Parameters.AddWithValue("@RentalDocumentDetail_ID", _rentaldocumentdetailId);
            cm.Parameters.AddWithValue("@UsageType", _usageType);
            cm.Parameters.AddWithValue("@UsageTypeOrder", _usageTypeOrder);
            cm.Parameters.AddWithValue("@UsageDate", _usageDate.DBValue);
            // Zero values are written as NULL here as well, in the same way as the insert
            // parameters.
            if (_rentalPeriodQuantity != 0.0M)
            {
                cm.Parameters.AddWithValue("@RentalPeriodQuantity", _rentalPeriodQuantity);
            }
            else
            { cm.Parameters.AddWithValue("@RentalPeriodQuantity", System.DBNull.Value); }
            if (_baseCharge != 0.0M)
            {
                cm.Parameters.AddWithValue("@BaseCharge", _baseCharge);
            }
            else
            { cm.Parameters.AddWithValue("@BaseCharge", System.DBNull.Value); }
            if (_clockHours != 0.0M)
            {
                cm.Parameters.AddWithValue("@ClockHours", _clockHours);
            }
            else
            { cm.Parameters.AddWithValue("@ClockHours", System.DBNull.Value); }
            if (_machineHours != 0.0M)
            {
                cm.Parameters.AddWithValue("@MachineHours", _machineHours);
            }
            else
            { cm.Parameters.AddWithValue("@MachineHours", System.DBNull.Value); }
            if (_miles != 0.0M)
            {
                cm.Parameters.AddWithValue("@Miles", _miles);
            }
            else
            { cm.Parameters.AddWithValue("@Miles", System.DBNull.Value); }
            if (_other != 0.0M)
            {
                cm.Parameters.AddWithValue("@Other", _other);
            }
            else
            { cm.Parameters.AddWithValue("@Other", System.DBNull.Value); }
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            // As on insert, true is sent as a bit value and false as NULL.
            if (_adjustForPreviousBillings)
            {
                cm.Parameters.AddWithValue("@AdjustForPreviousBillings", _adjustForPreviousBillings);
            }
            else
            { cm.Parameters.AddWithValue("@AdjustForPreviousBillings", System.DBNull.Value); }

            // Sends the version held since the last fetch, insert or update, so the procedure can
            // compare it with the stored row.
            var paramCheckStamp = new SqlParameter("@CheckStamp", _checkStamp);
            paramCheckStamp.SqlDbType = SqlDbType.Timestamp;
            cm.Parameters.Add(paramCheckStamp);

            // Receives the version the row has after this update.
            var paramNewCheckStamp = new SqlParameter("@NewCheckStamp", _checkStamp);
            paramNewCheckStamp.SqlDbType = SqlDbType.Timestamp;
            paramNewCheckStamp.Direction = ParameterDirection.Output;
            cm.Parameters.Add(paramNewCheckStamp);
        }
        /// <summary>
        /// Updates all child objects.
        /// </summary>
        /// <param name="tr">The SqlTransaction to use.</param>
        private void UpdateChildren(SqlTransaction tr)
        {
        }
        #endregion

        #region DataPortal_DeleteSelf
        /// <summary>
        /// Self deletes the <see cref="RentalDocumentDetailUsage"/> object from database.
        /// </summary>
        /// <param name="tr">The SqlTransaction to use.</param>
        internal void DeleteSelf(SqlTransaction tr)
        {
            // if we're not dirty then don't update the database
            if (!this.IsDirty) return;
            // if we're new then don't update the database
            if (this.IsNew) return;

            // Runs only for a row that is dirty and already stored. New rows were never written,
            // so there is nothing to delete.
            ExecuteDelete(tr);
            // After deletion the object counts as new, so saving it again would insert it rather
            // than update a missing row.
            this.MarkNew();
        }
        /// <summary>
        /// Executes the delete.
        /// </summary>
        /// <param name="tr">The SqlTransaction to use.</param>
        private void ExecuteDelete(SqlTransaction tr)
        {
            // Delete the row from the RentalDocumentDetailUsages collection.
            using (var cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteRentalDocumentDetailUsage";
                // The row is deleted by its key alone. No check stamp is sent.
                cm.Parameters.AddWithValue("@Database_ID", _databaseId);
                    cm.ExecuteNonQuery();
            }
        }
        #endregion
    }
}
