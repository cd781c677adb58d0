/*
 * Represents one rate row of a rental document detail line as a CSLA child object: a base rate,
 * included clock hours, machine hours, miles and other units with their overage rates, plus a
 * discount. A blank one comes from NewRentalDocumentDetailRate, and a loaded one comes from the
 * current reader row through GetRentalDocumentDetailRate. The caller then saves it with Insert,
 * Update or DeleteSelf, passing an open SQL transaction and the parent detail. Each save runs a
 * stored procedure, and the row id and CheckStamp timestamp returned by the database are kept in
 * fields for the next update. Zero numbers and empty strings are written as NULL.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Validation;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// RentalDocumentDetailRate
	/// </summary>
	[Serializable()]
	public class RentalDocumentDetailRate : BusinessBase<RentalDocumentDetailRate>
	{
		#region variables & members

		private int _databaseId;
		private int _rentaldocumentdetailId;
		private eRateType _rateType;
		private int _rentalperiodId;
		private string _rentalPeriod = string.Empty;
		private decimal _clockHoursIncluded;
		private decimal _baseRate;
		private decimal _clockHourOverage;
		private decimal _machineHoursIncluded;
		private decimal _machineHourOverageRate;
		private decimal _milesIncluded;
		private decimal _mileageOverageRate;
		private decimal _otherIncluded;
		private decimal _otherOverageRate;
		private string _discountType = string.Empty;
		private decimal _discountAmount;
		private byte[] _checkStamp;
		private bool _inactive;
		/// <summary>
		/// These two defaults are set when the object is constructed: the current CSLA user's name,
		/// and today's date with no time part. Fetch replaces both with the stored values.
		/// ExecuteUpdate replaces them with the current user and the full current date and time.
		/// </summary>
		private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
		private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);

		#endregion

		#region enums

		/// <summary>
		/// Stored as its integer value in the RateType column; TypeDesc maps eFullRate and
		/// eDiscountRate to display labels and everything else to empty text.
		/// </summary>
		public enum eRateType : int
		{
			eBlank = 0,
			eFullRate = 1,
			eDiscountRate = 2,
		}

		#endregion

		#region constructors & finalizers

		private RentalDocumentDetailRate()
		{
			// Rules are checked on a new blank object so broken rules, such as an empty
			// LastModifiedBy when the user has no name, are known before any property is set.
			ValidationRules.CheckRules();
			MarkAsChild();
		}
		private RentalDocumentDetailRate(SafeDataReader dr)
		{
			// No CheckRules here; Fetch runs it after the fields are loaded.
			MarkAsChild();
			Fetch(dr);
		}
		#endregion

		#region properties

		/// <summary>
		/// Set directly, without the permission check or PropertyHasChanged that the other setters
		/// use, so changing it alone does not mark the object dirty.
		/// </summary>
		public bool Inactive
        {
			get
            {
				return _inactive;
            }
			set
            {
				_inactive = value;
            }
        }
		/// <summary>
		/// Display text for RateType. The setter maps only these two exact labels, and any other
		/// text, including "", sets eBlank. It writes through RateType, so it checks write rights
		/// and marks the object changed.
		/// </summary>
		public string TypeDesc
        {
			get
            {
				// Returns "" for eBlank and also for any integer outside the enum, e.g. a RateType
				// column value of 3, which FetchObject casts without checking.
				switch (RateType)
                {
					case eRateType.eFullRate:
						return "Full Rate";						
					case eRateType.eDiscountRate:
						return "Disc. Rate";						
					case eRateType.eBlank:
						return "";						
					default:
						return "";						
                }
            }
			set
            {
				switch (value)
                {
					case "Disc. Rate":
						RateType = eRateType.eDiscountRate;
						break;
					case "Full Rate":
						RateType = eRateType.eFullRate;
						break;
					default:
						RateType = eRateType.eBlank;
						break;
                }
            }
        }
		/// <summary>
		/// Database_ID
		/// </summary>
		[System.ComponentModel.DataObjectField(true,true)]
		public int DatabaseId
		{
			// DataObjectField(true,true) marks this as primary key and identity for data binding.
			// The value is 0 until an insert returns @NewDatabase_ID, and MakeNew resets it to 0.
			get
			{
				// Passing true makes CanReadProperty throw instead of returning false when the
				// user may not read the property; every getter below uses the same pattern.
				CanReadProperty("DatabaseId", true);
				return _databaseId;
			}
		}

		/// <summary>
		/// RentalDocumentDetail_ID
		/// </summary>
		public int RentaldocumentdetailId
		{
			get
			{
				CanReadProperty("RentaldocumentdetailId", true);
				return _rentaldocumentdetailId;
			}

			// AddInsertParameters overwrites this field with the parent's id, so a value set here
			// is only sent by an update.
			set
			{
				// Every checked setter follows this pattern: CanWriteProperty with true throws
				// when writing is not allowed. PropertyHasChanged runs only when the value
				// differs, so assigning the same value leaves the object clean.
				CanWriteProperty("RentaldocumentdetailId", true);
				if (_rentaldocumentdetailId != value)
				{
					_rentaldocumentdetailId = value;
					PropertyHasChanged("RentaldocumentdetailId");
				}
			}
		}

		/// <summary>
		/// RateType
		/// </summary>
		public eRateType RateType
		{
			get
			{
				CanReadProperty("RateType", true);
				return _rateType;
			}

			set
			{
				CanWriteProperty("RateType", true);
				if (_rateType != value)
				{
					_rateType = value;
					PropertyHasChanged("RateType");
				}
			}
		}

		/// <summary>
		/// RentalPeriod_ID
		/// </summary>
		public int RentalperiodId
		{
			get
			{
				CanReadProperty("RentalperiodId", true);
				return _rentalperiodId;
			}

			set
			{
				CanWriteProperty("RentalperiodId", true);
				if (_rentalperiodId != value)
				{
					_rentalperiodId = value;
					PropertyHasChanged("RentalperiodId");
				}
			}
		}

		/// <summary>
		/// RentalPeriod
		/// </summary>
		public string RentalPeriod
		{
			get
			{
				CanReadProperty("RentalPeriod", true);
				return _rentalPeriod;
			}

			set
			{
				CanWriteProperty("RentalPeriod", true);
				// Null is stored as "" so the Length checks in AddInsertParameters and
				// AddUpdateParameters never see null; "" itself is then sent as NULL.
				if (value == null) value = string.Empty;
				if (_rentalPeriod != value)
				{
					_rentalPeriod = value;
					PropertyHasChanged("RentalPeriod");
				}
			}
		}

		/// <summary>
		/// ClockHoursIncluded
		/// </summary>
		public decimal ClockHoursIncluded
		{
			get
			{
				CanReadProperty("ClockHoursIncluded", true);
				return _clockHoursIncluded;
			}

			set
			{
				CanWriteProperty("ClockHoursIncluded", true);
				if (_clockHoursIncluded != value)
				{
					_clockHoursIncluded = value;
					PropertyHasChanged("ClockHoursIncluded");
				}
			}
		}

		/// <summary>
		/// BaseRate
		/// </summary>
		public decimal BaseRate
		{
			get
			{
				CanReadProperty("BaseRate", true);
				return _baseRate;
			}

			set
			{
				CanWriteProperty("BaseRate", true);
				// Zero is saved as NULL by both insert and update. On fetch SafeDataReader reads
				// NULL back as 0, so 0 and NULL round-trip as the same value. The same holds for
				// every decimal property here.
				if (_baseRate != value)
				{
					_baseRate = value;
					PropertyHasChanged("BaseRate");
				}
			}
		}

		/// <summary>
		/// ClockHourOverage
		/// </summary>
		public decimal ClockHourOverage
		{
			get
			{
				CanReadProperty("ClockHourOverage", true);
				return _clockHourOverage;
			}

			set
			{
				CanWriteProperty("ClockHourOverage", true);
				if (_clockHourOverage != value)
				{
					_clockHourOverage = value;
					PropertyHasChanged("ClockHourOverage");
				}
			}
		}

		/// <summary>
		/// MachineHoursIncluded
		/// </summary>
		public decimal MachineHoursIncluded
		{
			get
			{
				CanReadProperty("MachineHoursIncluded", true);
				return _machineHoursIncluded;
			}

			set
			{
				CanWriteProperty("MachineHoursIncluded", true);
				if (_machineHoursIncluded != value)
				{
					_machineHoursIncluded = value;
					PropertyHasChanged("MachineHoursIncluded");
				}
			}
		}

		/// <summary>
		/// MachineHourOverageRate
		/// </summary>
		public decimal MachineHourOverageRate
		{
			get
			{
				CanReadProperty("MachineHourOverageRate", true);
				return _machineHourOverageRate;
			}

			set
			{
				CanWriteProperty("MachineHourOverageRate", true);
				if (_machineHourOverageRate != value)
				{
					_machineHourOverageRate = value;
					PropertyHasChanged("MachineHourOverageRate");
				}
			}
		}

		/// <summary>
		/// MilesIncluded
		/// </summary>
		public decimal MilesIncluded
		{
			get
			{
				CanReadProperty("MilesIncluded", true);
				return _milesIncluded;
			}

			set
			{
				CanWriteProperty("MilesIncluded", true);
				if (_milesIncluded != value)
				{
					_milesIncluded = value;
					PropertyHasChanged("MilesIncluded");
				}
			}
		}

		/// <summary>
		/// MileageOverageRate
		/// </summary>
		public decimal MileageOverageRate
		{
			get
			{
				CanReadProperty("MileageOverageRate", true);
				return _mileageOverageRate;
			}

			set
			{
				CanWriteProperty("MileageOverageRate", true);
				if (_mileageOverageRate != value)
				{
					_mileageOverageRate = value;
					PropertyHasChanged("MileageOverageRate");
				}
			}
		}

		/// <summary>
		/// OtherIncluded
		/// </summary>
		public decimal OtherIncluded
		{
			get
			{
				CanReadProperty("OtherIncluded", true);
				return _otherIncluded;
			}

			set
			{
				CanWriteProperty("OtherIncluded", true);
				if (_otherIncluded != value)
				{
					_otherIncluded = value;
					PropertyHasChanged("OtherIncluded");
				}
			}
		}

		/// <summary>
		/// OtherOverageRate
		/// </summary>
		public decimal OtherOverageRate
		{
			get
			{
				CanReadProperty("OtherOverageRate", true);
				return _otherOverageRate;
			}

			set
			{
				CanWriteProperty("OtherOverageRate", true);
				if (_otherOverageRate != value)
				{
					_otherOverageRate = value;
					PropertyHasChanged("OtherOverageRate");
				}
			}
		}

		/// <summary>
		/// DiscountType
		/// </summary>
		public string DiscountType
		{
			get
			{
				CanReadProperty("DiscountType", true);
				return _discountType;
			}

			set
			{
				CanWriteProperty("DiscountType", true);
				if (value == null) value = string.Empty;
				if (_discountType != value)
				{
					_discountType = value;
					PropertyHasChanged("DiscountType");
				}
			}
		}

		/// <summary>
		/// DiscountAmount
		/// </summary>
		public decimal DiscountAmount
		{
			get
			{
				CanReadProperty("DiscountAmount", true);
				return _discountAmount;
			}

			set
			{
				CanWriteProperty("DiscountAmount", true);
				if (_discountAmount != value)
				{
					_discountAmount = value;
					PropertyHasChanged("DiscountAmount");
				}
			}
		}

		/// <summary>
		/// Last_Modified_By
		/// </summary>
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
				if (_lastModifiedBy != value)
				{
					_lastModifiedBy = value;
					PropertyHasChanged("LastModifiedBy");
				}
			}
		}

		/// <summary>
		/// Last_Modified_Date
		/// </summary>
		public DateTime LastModifiedDate
		{
			get
			{
				CanReadProperty("LastModifiedDate", true);
				// Read-only view of the stored SmartDate; it is changed through
				// LastModifiedDateString or stamped by ExecuteUpdate.
				return _lastModifiedDate.Date;
			}
		}

		/// <summary>
		/// Last_Modified_Date
		/// </summary>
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
				// The SmartDate is compared with the text before parsing, and the new text is
				// applied through SmartDate.Text. An empty text gives an empty date, which the
				// StringRequired rule on this property reports as broken.
				if (!_lastModifiedDate.Equals((object)value))
				{
					_lastModifiedDate.Text = value;
					PropertyHasChanged("LastModifiedDateString");
				}
			}
		}

		#endregion

		#region overrides

		protected override object GetIdValue()
		{
			// The database row id serves as the object's identity, so every rate not yet inserted
			// reports 0 here.
			return _databaseId;
		}

		#endregion

		#region validation rules

		private void AddCustomRules()
		{
		}

		private void AddCommonRules()
		{
			// RentalPeriod, DiscountType and LastModifiedBy are limited to 50 characters, and
			// LastModifiedBy and LastModifiedDateString must be non-empty. The rules run on
			// construction, after fetch, and for a property each time PropertyHasChanged fires for
			// it.
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("RentalPeriod", 50));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DiscountType", 50));
			ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
			ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
		}

		protected override void AddBusinessRules()
		{
			AddCommonRules();
			AddCustomRules();
		}

		#endregion

		#region authorization rules

		protected override void AddAuthorizationRules()
		{
		}

		#endregion

		#region factory methods

		/// <summary>
		/// The first factory gives an unsaved rate with id 0. The second reads only the reader's
		/// current row and does not advance the reader.
		/// </summary>
		internal static RentalDocumentDetailRate NewRentalDocumentDetailRate()
		{
			return new RentalDocumentDetailRate();
		}
		internal static RentalDocumentDetailRate GetRentalDocumentDetailRate(SafeDataReader dr)
		{
			return new RentalDocumentDetailRate(dr);
		}

		/// <summary>
		/// Marks the rate unsaved, so it is inserted again under the line it belongs to then.
		/// </summary>
		internal void MakeNew()
		{
			MarkNew();
			// Id cleared so the next Insert's output id, not the old row id, identifies the row
			// afterwards.
			_databaseId = 0;
		}

		#endregion

		#region data access

		private void Fetch(SafeDataReader dr)
		{
			// Order matters: the fields are loaded, MarkOld makes the object clean and not new so
			// a later save goes through Update, and then the rules are checked against the stored
			// values.
			FetchObject(dr);
			MarkOld();
			ValidationRules.CheckRules();
			FetchChildren(dr);
		}
		/// <summary>
		/// Reads each column by name straight into the fields and bypasses the setters, so loading
		/// triggers no permission checks, rule runs or dirty marking.
		/// </summary>
		private void FetchObject(SafeDataReader dr)
		{
			_databaseId = dr.GetInt32("Database_ID");
			_rentaldocumentdetailId = dr.GetInt32("RentalDocumentDetail_ID");
			_rateType = (eRateType) dr.GetInt32("RateType");
			_rentalperiodId = dr.GetInt32("RentalPeriod_ID");
			_rentalPeriod = dr.GetString("RentalPeriod");
			_clockHoursIncluded = dr.GetDecimal("ClockHoursIncluded");
			_baseRate = dr.GetDecimal("BaseRate");
			_clockHourOverage = dr.GetDecimal("ClockHourOverage");
			_machineHoursIncluded = dr.GetDecimal("MachineHoursIncluded");
			_machineHourOverageRate = dr.GetDecimal("MachineHourOverageRate");
			_milesIncluded = dr.GetDecimal("MilesIncluded");
			_mileageOverageRate = dr.GetDecimal("MileageOverageRate");
			_otherIncluded = dr.GetDecimal("OtherIncluded");
			_otherOverageRate = dr.GetDecimal("OtherOverageRate");
			_discountType = dr.GetString("DiscountType");
			_discountAmount = dr.GetDecimal("DiscountAmount");
			_lastModifiedBy = dr.GetString("Last_Modified_By");
			// A NULL column yields an empty SmartDate using the same EmptyIsMin setting as the
			// default date.
			_lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
			_inactive = dr.GetBoolean("Inactive");
			_checkStamp = (byte[])dr["CheckStamp"];
		}

		private void FetchChildren(SafeDataReader dr)
		{
		}

		internal void Insert(SqlTransaction tr, RentalDocumentDetail parent)
		{
			// A new rate that was never edited is clean and is never inserted. After the insert,
			// MarkOld sends later saves through Update.
			if (!IsDirty) return;
			ExecuteInsert(tr, parent);
			MarkOld();
			// update child objects
			UpdateChildren(tr);
		}
		private void ExecuteInsert(SqlTransaction tr, RentalDocumentDetail parent)
		{
			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
                    cm.CommandType = System.Data.CommandType.StoredProcedure;
                    cm.CommandText = "AddRentalDocumentDetailRate";
				AddInsertParameters(cm, parent);
				cm.ExecuteNonQuery();
				// The output parameters are read only after ExecuteNonQuery: the new identity and
				// the timestamp of the inserted row.
				_databaseId = (int)cm.Parameters["@NewDatabase_ID"].Value;
				_checkStamp = (byte[])cm.Parameters["@NewCheckStamp"].Value;
			}
		}

		private void AddInsertParameters(SqlCommand cm, RentalDocumentDetail parent)
		{
			// The parent's id is copied into this object before the parameter is built, so an
			// inserted rate always points at the detail passed in, whatever RentaldocumentdetailId
			// held before.
			_rentaldocumentdetailId = parent.RentaldocumentdetailId;
			cm.Parameters.AddWithValue("@RentalDocumentDetail_ID", _rentaldocumentdetailId);
			cm.Parameters.AddWithValue("@RateType", _rateType);
			cm.Parameters.AddWithValue("@RentalPeriod_ID", _rentalperiodId);
			if (_rentalPeriod.Length > 0) cm.Parameters.AddWithValue("@RentalPeriod", _rentalPeriod); else cm.Parameters.AddWithValue("@RentalPeriod", DBNull.Value);
			// Each numeric field equal to 0 is sent as DBNull. For example, a BaseRate of 0m gives
			// NULL and 125.50m gives 125.50. AddUpdateParameters repeats the same mapping, and the
			// two must stay in step.
			if (_clockHoursIncluded != 0) cm.Parameters.AddWithValue("@ClockHoursIncluded", _clockHoursIncluded); else cm.Parameters.AddWithValue("@ClockHoursIncluded", DBNull.Value);
			if (_baseRate != 0) cm.Parameters.AddWithValue("@BaseRate", _baseRate); else cm.Parameters.AddWithValue("@BaseRate", DBNull.Value);
			if (_clockHourOverage != 0) cm.Parameters.AddWithValue("@ClockHourOverage", _clockHourOverage); else cm.Parameters.AddWithValue("@ClockHourOverage", DBNull.Value);
			if (_machineHoursIncluded != 0) cm.Parameters.AddWithValue("@MachineHoursIncluded", _machineHoursIncluded); else cm.Parameters.AddWithValue("@MachineHoursIncluded", DBNull.Value);
			if (_machineHourOverageRate != 0) cm.Parameters.AddWithValue("@MachineHourOverageRate", _machineHourOverageRate); else cm.Parameters.AddWithValue("@MachineHourOverageRate", DBNull.Value);
			if (_milesIncluded != 0) cm.Parameters.AddWithValue("@MilesIncluded", _milesIncluded); else cm.Parameters.AddWithValue("@MilesIncluded", DBNull.Value);
			if (_mileageOverageRate != 0) cm.Parameters.AddWithValue("@MileageOverageRate", _mileageOverageRate); else cm.Parameters.AddWithValue("@MileageOverageRate", DBNull.Value);
			if (_otherIncluded != 0) cm.Parameters.AddWithValue("@OtherIncluded", _otherIncluded); else cm.Parameters.AddWithValue("@OtherIncluded", DBNull.Value);
			if (_otherOverageRate != 0) cm.Parameters.AddWithValue("@OtherOverageRate", _otherOverageRate); else cm.Parameters.AddWithValue("@OtherOverageRate", DBNull.Value);
			if (_discountType.Length > 0) cm.Parameters.AddWithValue("@DiscountType", _discountType); else cm.Parameters.AddWithValue("@DiscountType", DBNull.Value);
			if (_discountAmount != 0) cm.Parameters.AddWithValue("@DiscountAmount", _discountAmount); else cm.Parameters.AddWithValue("@DiscountAmount", DBNull.Value);
			// Insert sends the audit values set at construction or by the property setters, with
			// no fresh stamp, unlike ExecuteUpdate.
			cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
			// DBValue gives DBNull for an empty SmartDate and its DateTime otherwise.
			cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
			// Output only, so the current value 0 is not sent. The procedure fills in the new row
			// id, and @NewCheckStamp, typed Timestamp, returns the row version.
			cm.Parameters.AddWithValue("@NewDatabase_ID", _databaseId).Direction = System.Data.ParameterDirection.Output;
			cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
			cm.Parameters["@NewCheckStamp"].SqlDbType = System.Data.SqlDbType.Timestamp;
			cm.Parameters["@NewCheckStamp"].Direction = System.Data.ParameterDirection.Output;
		}

		internal void Update(SqlTransaction tr, RentalDocumentDetail parent)
		{
			// Returns without a database call when the object is clean. Otherwise it runs the
			// update and then MarkOld, so a second save without edits sends nothing.
			if (!IsDirty) return;
			if (base.IsDirty)
			{
				ExecuteUpdate(tr, parent);
				MarkOld();
			}
			// update child objects
			UpdateChildren(tr);
		}
		private void ExecuteUpdate(SqlTransaction tr, RentalDocumentDetail parent)
		{
            // The audit fields are stamped before the parameters are built, so the values sent are
            // the current user and date and time, not what the properties held.
            _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new Csla.SmartDate(DateTime.Now);
            using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "UpdateRentalDocumentDetailRate";
				AddUpdateParameters(cm, parent);
				cm.ExecuteNonQuery();
				// Only the new timestamp comes back; DatabaseId keeps its value.
				_checkStamp = (byte[])cm.Parameters["@NewCheckStamp"].Value;
			}
		}

		private void AddUpdateParameters(SqlCommand cm, RentalDocumentDetail parent)
		{
			// RentalDocumentDetail_ID comes from this object's own field, and the parent argument
			// is not read here, unlike on insert.
			cm.Parameters.AddWithValue("@Database_ID", _databaseId);
			cm.Parameters.AddWithValue("@RentalDocumentDetail_ID", _rentaldocumentdetailId);
			cm.Parameters.AddWithValue("@RateType", _rateType);
			cm.Parameters.AddWithValue("@RentalPeriod_ID", _rentalperiodId);
			if (_rentalPeriod.Length > 0) cm.Parameters.AddWithValue("@RentalPeriod", _rentalPeriod); else cm.Parameters.AddWithValue("@RentalPeriod", DBNull.Value);
			if (_clockHoursIncluded != 0) cm.Parameters.AddWithValue("@ClockHoursIncluded", _clockHoursIncluded); else cm.Parameters.AddWithValue("@ClockHoursIncluded", DBNull.Value);
			if (_baseRate != 0) cm.Parameters.AddWithValue("@BaseRate", _baseRate); else cm.Parameters.AddWithValue("@BaseRate", DBNull.Value);
			if (_clockHourOverage != 0) cm.Parameters.AddWithValue("@ClockHourOverage", _clockHourOverage); else cm.Parameters.AddWithValue("@ClockHourOverage", DBNull.Value);
			if (_machineHoursIncluded != 0) cm.Parameters.AddWithValue("@MachineHoursIncluded", _machineHoursIncluded); else cm.Parameters.AddWithValue("@MachineHoursIncluded", DBNull.Value);
			if (_machineHourOverageRate != 0) cm.Parameters.AddWithValue("@MachineHourOverageRate", _machineHourOverageRate); else cm.Parameters.AddWithValue("@MachineHourOverageRate", DBNull.Value);
			if (_milesIncluded != 0) cm.Parameters.AddWithValue("@MilesIncluded", _milesIncluded); else cm.Parameters.AddWithValue("@MilesIncluded", DBNull.Value);
			if (_mileageOverageRate != 0) cm.Parameters.AddWithValue("@MileageOverageRate", _mileageOverageRate); else cm.Parameters.AddWithValue("@MileageOverageRate", DBNull.Value);
			if (_otherIncluded != 0) cm.Parameters.AddWithValue("@OtherIncluded", _otherIncluded); else cm.Parameters.AddWithValue("@OtherIncluded", DBNull.Value);
			if (_otherOverageRate != 0) cm.Parameters.AddWithValue("@OtherOverageRate", _otherOverageRate); else cm.Parameters.AddWithValue("@OtherOverageRate", DBNull.Value);
			if (_discountType.Length > 0) cm.Parameters.AddWithValue("@DiscountType", _discountType); else cm.Parameters.AddWithValue("@DiscountType", DBNull.Value);
			if (_discountAmount != 0) cm.Parameters.AddWithValue("@DiscountAmount", _discountAmount); else cm.Parameters.AddWithValue("@DiscountAmount", DBNull.Value);
			cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
			cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
			// The stored timestamp goes in as @CheckStamp, and the one the procedure returns in
			// @NewCheckStamp replaces it in _checkStamp.
			cm.Parameters.AddWithValue("@CheckStamp", _checkStamp);
			cm.Parameters["@CheckStamp"].SqlDbType = System.Data.SqlDbType.Timestamp;
			cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
			cm.Parameters["@NewCheckStamp"].SqlDbType = System.Data.SqlDbType.Timestamp;
			cm.Parameters["@NewCheckStamp"].Direction = System.Data.ParameterDirection.Output;
		}

		private void UpdateChildren(SqlTransaction tr)
		{
		}

		internal void DeleteSelf(SqlTransaction tr)
		{
			// Returns early for a clean object, and for one never inserted since it has no row to
			// remove. After the delete, MarkNew makes a later save of the same object go through
			// Insert.
			if (!IsDirty) return;
			if (IsNew) return;
			ExecuteDelete(tr);
			MarkNew();
		}
		private void ExecuteDelete(SqlTransaction tr)
		{
			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				
                    cm.CommandType = System.Data.CommandType.StoredProcedure;
                    cm.CommandText = "DeleteRentalDocumentDetailRate";
				// The row is identified by its id alone; no timestamp is sent with the delete.
				cm.Parameters.AddWithValue("@Database_ID", _databaseId);
                   cm.ExecuteNonQuery();

			}
		}
		#endregion
	}
}
