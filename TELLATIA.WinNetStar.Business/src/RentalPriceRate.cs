/*
 * Holds one editable rate row of a rental price template and writes it inside the transaction its
 * owning list passes in. Rates come either blank from NewRentalPriceRate or filled from a reader
 * row by GetRentalPriceRate. The list then calls Insert for new rates, Update for fetched ones and
 * DeleteSelf for removed ones. Insert and Update share AddParameters, which takes the template key
 * from the parent and sends zero amounts and an empty discount type as NULL. All three skip a rate
 * that is not dirty.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Rate of one rental period on a rental price template (editable child object).
    /// It is saved by <see cref="RentalPriceRates"/> in the template's transaction.
    /// </summary>
    [Serializable()]
    public class RentalPriceRate : BusinessBase<RentalPriceRate>
    {
        #region Business Methods

        private int _databaseID;
        private int _rentalPriceID;
        private int _rentalPeriodID;
        private decimal _baseRate;
        private decimal _machineHoursIncluded;
        private decimal _machineHoursOverageRate;
        private decimal _milesIncluded;
        private decimal _mileageOverageRate;
        private decimal _otherIncluded;
        private decimal _otherOverageRate;
        private string _discountType = string.Empty;
        private decimal _discountAmount;
        /// <summary>
        /// The field initializers stamp a new rate with the current user name and the time it was
        /// created. Update re-stamps both before writing, Insert sends them as they stand, and
        /// Fetch overwrites them with the stored values.
        /// </summary>
        private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
        /// <summary>
        /// Built from a date, so EmptyIsMin is true. When Fetch reads a NULL Last_Modified_Date,
        /// the date becomes DateTime.MinValue and LastModifiedDateString becomes empty, which
        /// breaks the required rule on that string.
        /// </summary>
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);

        /// <summary>
        /// Identity column: it is 0 on a new rate until Insert reads back the key the stored
        /// procedure assigns.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int DatabaseID
        {
            // Each getter first calls CanReadProperty, which throws if the current user may not
            // read the property. Setters call CanWriteProperty in the same way.
            get { CanReadProperty("DatabaseID", true); return _databaseID; }
        }

        public int RentalPriceID
        {
            // Read-only here, because AddParameters overwrites it from the parent template on
            // every save.
            get { CanReadProperty("RentalPriceID", true); return _rentalPriceID; }
        }

        public int RentalPeriodID
        {
            get { CanReadProperty("RentalPeriodID", true); return _rentalPeriodID; }
            set
            {
                CanWriteProperty("RentalPeriodID", true);
                // Only a real change calls PropertyHasChanged, which marks the rate dirty and
                // reruns the rules for that property. Assigning the same value therefore leaves a
                // clean rate clean, and it is skipped on save.
                if (!_rentalPeriodID.Equals(value))
                {
                    _rentalPeriodID = value;
                    PropertyHasChanged("RentalPeriodID");
                }
            }
        }

        public decimal BaseRate
        {
            get { CanReadProperty("BaseRate", true); return _baseRate; }
            set
            {
                CanWriteProperty("BaseRate", true);
                if (!_baseRate.Equals(value))
                {
                    _baseRate = value;
                    PropertyHasChanged("BaseRate");
                }
            }
        }

        public decimal MachineHoursIncluded
        {
            get { CanReadProperty("MachineHoursIncluded", true); return _machineHoursIncluded; }
            set
            {
                CanWriteProperty("MachineHoursIncluded", true);
                if (!_machineHoursIncluded.Equals(value))
                {
                    _machineHoursIncluded = value;
                    PropertyHasChanged("MachineHoursIncluded");
                }
            }
        }

        public decimal MachineHoursOverageRate
        {
            get { CanReadProperty("MachineHoursOverageRate", true); return _machineHoursOverageRate; }
            set
            {
                CanWriteProperty("MachineHoursOverageRate", true);
                if (!_machineHoursOverageRate.Equals(value))
                {
                    _machineHoursOverageRate = value;
                    PropertyHasChanged("MachineHoursOverageRate");
                }
            }
        }

        public decimal MilesIncluded
        {
            get { CanReadProperty("MilesIncluded", true); return _milesIncluded; }
            set
            {
                CanWriteProperty("MilesIncluded", true);
                if (!_milesIncluded.Equals(value))
                {
                    _milesIncluded = value;
                    PropertyHasChanged("MilesIncluded");
                }
            }
        }

        public decimal MileageOverageRate
        {
            get { CanReadProperty("MileageOverageRate", true); return _mileageOverageRate; }
            set
            {
                CanWriteProperty("MileageOverageRate", true);
                if (!_mileageOverageRate.Equals(value))
                {
                    _mileageOverageRate = value;
                    PropertyHasChanged("MileageOverageRate");
                }
            }
        }

        public decimal OtherIncluded
        {
            get { CanReadProperty("OtherIncluded", true); return _otherIncluded; }
            set
            {
                CanWriteProperty("OtherIncluded", true);
                if (!_otherIncluded.Equals(value))
                {
                    _otherIncluded = value;
                    PropertyHasChanged("OtherIncluded");
                }
            }
        }

        public decimal OtherOverageRate
        {
            get { CanReadProperty("OtherOverageRate", true); return _otherOverageRate; }
            set
            {
                CanWriteProperty("OtherOverageRate", true);
                if (!_otherOverageRate.Equals(value))
                {
                    _otherOverageRate = value;
                    PropertyHasChanged("OtherOverageRate");
                }
            }
        }

        public string DiscountType
        {
            get { CanReadProperty("DiscountType", true); return _discountType; }
            set
            {
                CanWriteProperty("DiscountType", true);
                // A null becomes an empty string so that the Equals call below and the Length test
                // in AddParameters never see null.
                if (value == null) value = string.Empty;
                if (!_discountType.Equals(value))
                {
                    _discountType = value;
                    PropertyHasChanged("DiscountType");
                }
            }
        }

        public decimal DiscountAmount
        {
            get { CanReadProperty("DiscountAmount", true); return _discountAmount; }
            set
            {
                CanWriteProperty("DiscountAmount", true);
                if (!_discountAmount.Equals(value))
                {
                    _discountAmount = value;
                    PropertyHasChanged("DiscountAmount");
                }
            }
        }

        public string LastModifiedBy
        {
            get { CanReadProperty("LastModifiedBy", true); return _lastModifiedBy; }
        }

        public DateTime LastModifiedDate
        {
            get { CanReadProperty("LastModifiedDate", true); return _lastModifiedDate.Date; }
        }

        public string LastModifiedDateString
        {
            get { CanReadProperty("LastModifiedDateString", true); return _lastModifiedDate.Text; }
        }

        protected override object GetIdValue()
        {
            return _databaseID;
        }

        #endregion

        #region Validation Rules

        protected override void AddBusinessRules()
        {
            // Both text values are limited to 50 characters. LastModifiedDateString is checked
            // because an empty SmartDate shows as empty text, so a rate without a modification
            // date is invalid.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DiscountType", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Called by the rates list when a row is added, for example by a bound grid.
        /// </summary>
        internal static RentalPriceRate NewRentalPriceRate()
        {
            return new RentalPriceRate();
        }

        internal static RentalPriceRate GetRentalPriceRate(SafeDataReader dr)
        {
            return new RentalPriceRate(dr);
        }

        private RentalPriceRate()
        {
            // A blank rate is checked at once, so any broken rules show before the user edits it.
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        private RentalPriceRate(SafeDataReader dr)
        {
            // MarkAsChild comes first so the rate is already a child while it loads. Fetch itself
            // marks it old and runs the rules.
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            _databaseID = dr.GetInt32("DatabaseID");
            _rentalPriceID = dr.GetInt32("RentalPriceID");
            _rentalPeriodID = dr.GetInt32("RentalPeriodID");
            _baseRate = dr.GetDecimal("BaseRate");
            _machineHoursIncluded = dr.GetDecimal("MachineHoursIncluded");
            _machineHoursOverageRate = dr.GetDecimal("MachineHoursOverageRate");
            _milesIncluded = dr.GetDecimal("MilesIncluded");
            _mileageOverageRate = dr.GetDecimal("MileageOverageRate");
            _otherIncluded = dr.GetDecimal("OtherIncluded");
            _otherOverageRate = dr.GetDecimal("OtherOverageRate");
            _discountType = dr.GetString("DiscountType");
            _discountAmount = dr.GetDecimal("DiscountAmount");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            // MarkOld clears the new and dirty flags, so a freshly loaded rate is not written
            // again unless it is edited. The rules run afterwards so they judge the stored values.
            MarkOld();
            ValidationRules.CheckRules();
        }

        internal void Insert(SqlTransaction tr, RentalPriceTemplate parent)
        {
            if (!IsDirty)
                return;

            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "AddRentalPriceRate";
                AddParameters(cm, parent);
                // The output parameter is seeded with the current key, which is 0 on a new rate.
                // After execution it holds the key the procedure assigns, and the cast needs the
                // procedure to set a non-NULL int.
                cm.Parameters.AddWithValue("@NewDatabaseID", _databaseID);
                cm.Parameters["@NewDatabaseID"].Direction = System.Data.ParameterDirection.Output;
                cm.ExecuteNonQuery();
                // If ExecuteNonQuery throws, the key stays unchanged and MarkOld is not reached,
                // so the rate stays new.
                _databaseID = (int)cm.Parameters["@NewDatabaseID"].Value;
            }
            // Marks the rate as saved, so a later save of the list calls Update instead of Insert.
            MarkOld();
        }

        internal void Update(SqlTransaction tr, RentalPriceTemplate parent)
        {
            if (!IsDirty)
                return;

            // Stamped before AddParameters runs, so the user and time of this save are the ones
            // written.
            _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "UpdateRentalPriceRate";
                // DatabaseID picks the row to change, and every other value comes from
                // AddParameters.
                cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
                AddParameters(cm, parent);
                cm.ExecuteNonQuery();
            }
            MarkOld();
        }

        /// <summary>
        /// The rate belongs to the template being saved; a zero amount or empty discount type is sent as NULL.
        /// </summary>
        private void AddParameters(SqlCommand cm, RentalPriceTemplate parent)
        {
            // The template key is copied from the parent on every save, so the stored rate always
            // points at the template doing the save, whatever RentalPriceID held before.
            _rentalPriceID = parent.DatabaseID;
            cm.Parameters.AddWithValue("@RentalPriceID", _rentalPriceID);
            cm.Parameters.AddWithValue("@RentalPeriodID", _rentalPeriodID);
            // Zero is written as NULL, and SafeDataReader reads NULL back as 0. A rate saved with
            // BaseRate 0 therefore still shows 0 after the next fetch, although the stored column
            // holds NULL.
            if (_baseRate != 0)
                cm.Parameters.AddWithValue("@BaseRate", _baseRate);
            else
                cm.Parameters.AddWithValue("@BaseRate", DBNull.Value);
            if (_machineHoursIncluded != 0)
                cm.Parameters.AddWithValue("@MachineHoursIncluded", _machineHoursIncluded);
            else
                cm.Parameters.AddWithValue("@MachineHoursIncluded", DBNull.Value);
            if (_machineHoursOverageRate != 0)
                cm.Parameters.AddWithValue("@MachineHoursOverageRate", _machineHoursOverageRate);
            else
                cm.Parameters.AddWithValue("@MachineHoursOverageRate", DBNull.Value);
            if (_milesIncluded != 0)
                cm.Parameters.AddWithValue("@MilesIncluded", _milesIncluded);
            else
                cm.Parameters.AddWithValue("@MilesIncluded", DBNull.Value);
            if (_mileageOverageRate != 0)
                cm.Parameters.AddWithValue("@MileageOverageRate", _mileageOverageRate);
            else
                cm.Parameters.AddWithValue("@MileageOverageRate", DBNull.Value);
            if (_otherIncluded != 0)
                cm.Parameters.AddWithValue("@OtherIncluded", _otherIncluded);
            else
                cm.Parameters.AddWithValue("@OtherIncluded", DBNull.Value);
            if (_otherOverageRate != 0)
                cm.Parameters.AddWithValue("@OtherOverageRate", _otherOverageRate);
            else
                cm.Parameters.AddWithValue("@OtherOverageRate", DBNull.Value);
            if (_discountAmount != 0)
                cm.Parameters.AddWithValue("@DiscountAmount", _discountAmount);
            else
                cm.Parameters.AddWithValue("@DiscountAmount", DBNull.Value);
            // An empty discount type is sent as NULL and reads back as an empty string.
            if (_discountType.Length > 0)
                cm.Parameters.AddWithValue("@DiscountType", _discountType);
            else
                cm.Parameters.AddWithValue("@DiscountType", DBNull.Value);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            // DBValue gives the date, or DBNull when the SmartDate is empty.
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
        }

        internal void DeleteSelf(SqlTransaction tr)
        {
            // Only a dirty rate that already has a row is deleted. A rate added and removed before
            // any save has no row, so it is simply dropped when the list clears DeletedList.
            if (!IsDirty)
                return;
            if (IsNew)
                return;

            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "DeleteRentalPriceRate";
                cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
                cm.ExecuteNonQuery();
            }
            // MarkNew records that the rate no longer has a stored row.
            MarkNew();
        }

        #endregion
    }
}
