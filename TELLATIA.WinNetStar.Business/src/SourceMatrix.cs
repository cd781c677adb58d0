/*
 * Holds one price-band row for a source: a From/To price range with a percentage, a minimum profit
 * and a currency, checked by CSLA rules and saved as a child of a parent list. New instances come
 * from NewSourceMatrix and get a temporary negative ID. Loaded instances come from
 * GetSourceMatrix, which reads the current reader row and marks the object old. The parent calls
 * Insert, Update or DeleteSelf on an open SqlConnection, and each runs one stored procedure.
 * Insert replaces the temporary ID with the key the database returns, and zero amounts and an
 * empty currency are written as NULL.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Core;
using Csla.Data;
using Csla.Validation;
using System.Data;

namespace TELLATIA.WinNetStar.Business
{
	#region SourceMatrix
	[Serializable()]
	public class SourceMatrix : BusinessBase<SourceMatrix>
	{
		#region Attributes & Properties
		#region DatabaseID
		/// <summary>
		/// Shared counter for temporary IDs: each new object takes the next negative value (-1, -2,
		/// ...), so unsaved objects in this process get distinct IDs that GetIdValue can tell
		/// apart.
		/// </summary>
		private static int _lastId;
		private int _databaseID = 0;

		/// <summary>
		/// Marks the property as primary key and identity for data-source controls.
		/// </summary>
		[System.ComponentModel.DataObjectField(true, true)]
		public int DatabaseID
		{
			get
			{
				CanReadProperty("DatabaseID", true);
				return _databaseID;
			}
		}
		#endregion

		#region SourceID
		private int _sourceID = 0;

		public int SourceID
		{
			get
			{
				CanReadProperty("SourceID", true);
				return _sourceID;
			}
			set
			{
				CanWriteProperty("SourceID", true);
				if (!_sourceID.Equals(value))
				{
					_sourceID = value;
					PropertyHasChanged("SourceID");
				}
			}
		}
		#endregion


		#region MatrixType
		private int _matrixType = 0;

		public int MatrixType
		{
			get
			{
				CanReadProperty("MatrixType", true);
				return _matrixType;
			}
			set
			{
				CanWriteProperty("MatrixType", true);
				if (!_matrixType.Equals(value))
				{
					_matrixType = value;
					PropertyHasChanged("MatrixType");
				}
			}
		}
		#endregion

		#region FromPrice
		private decimal _fromPrice = 0;

		public decimal FromPrice
		{
			get
			{
				CanReadProperty("FromPrice", true);
				return _fromPrice;
			}
			set
			{
				CanWriteProperty("FromPrice", true);
				if (!_fromPrice.Equals(value))
				{
					_fromPrice = value;
					PropertyHasChanged("FromPrice");
					// ToPrice is also reported as changed so the rule attached to ToPrice runs
					// again; e.g. with ToPrice 5, raising FromPrice from 3 to 10 breaks that rule
					// without ToPrice being touched.
					PropertyHasChanged("ToPrice");
				}
			}
		}
		#endregion
		
		#region ToPrice
		private decimal _toPrice = 0;

		public decimal ToPrice
		{
			get
			{
				CanReadProperty("ToPrice", true);
				return _toPrice;
			}
			set
			{
				CanWriteProperty("ToPrice", true);
				if (!_toPrice.Equals(value))
				{
					_toPrice = value;
					PropertyHasChanged("ToPrice");
					// FromPrice is reported as well, so its rules and bindings refresh along with
					// ToPrice whenever the range changes.
					PropertyHasChanged("FromPrice");
				}
			}
		}
		#endregion

		#region Percentage
		private decimal _percentage = 0;

		public decimal Percentage
		{
			get
			{
				CanReadProperty("Percentage", true);
				return _percentage;
			}
			set
			{
				CanWriteProperty("Percentage", true);
				if (!_percentage.Equals(value))
				{
					_percentage = value;
					PropertyHasChanged("Percentage");
				}
			}
		}
		#endregion

		#region MinProfit
		private decimal _minProfit = 0;

		public decimal MinProfit
		{
			get
			{
				CanReadProperty("MinProfit", true);
				return _minProfit;
			}
			set
			{
				CanWriteProperty("MinProfit", true);
				if (!_minProfit.Equals(value))
				{
					_minProfit = value;
					PropertyHasChanged("MinProfit");
				}
			}
		}
		#endregion

		#region LastModifiedBy

		/// <summary>
		/// Defaults to the current CSLA user's name when the object is created; ExecuteUpdate
		/// overwrites it with the then-current user before each update.
		/// </summary>
		private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;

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
				// Null is stored as an empty string, which the StringRequired rule on this
				// property then reports as broken.
				if (value == null) value = string.Empty;
				if (!_lastModifiedBy.Equals(value))
				{
					_lastModifiedBy = value;
					PropertyHasChanged("LastModifiedBy");
				}
			}
		}
		#endregion

		#region LastModifiedDate

		/// <summary>
		/// Starts at today's date, and the insert path writes that value; ExecuteUpdate replaces it
		/// with the current date and time.
		/// </summary>
		private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);

		public DateTime LastModifiedDate
		{
			get
			{
				CanReadProperty("LastModifiedDate", true);
				return _lastModifiedDate.Date;
			}
		}
		#endregion

		#region LastModifiedDateString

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
				if (!_lastModifiedDate.Equals(value))
				{
					// Setting Text makes the SmartDate parse the string into its date.
					_lastModifiedDate.Text = value;
					PropertyHasChanged("LastModifiedDateString");
				}
			}
		}

		#endregion

		#region CurrencyID

		private string _currencyID = string.Empty;

		public string CurrencyID
		{
			get
			{
				CanReadProperty("CurrencyID", true);
				return _currencyID;
			}
			set
			{
				CanWriteProperty("CurrencyID", true);
				if (value == null) value = string.Empty;
				if (!_currencyID.Equals(value))
				{
					_currencyID = value;
					PropertyHasChanged("CurrencyID");
				}
			}
		}

		#endregion

		#region CurrencyExchangeRate

		/// <summary>
		/// No initializer, so it starts at 0, which both save paths write as NULL.
		/// </summary>
		private double _currencyExchangeRate;

		public double CurrencyExchangeRate
		{
			get
			{
				CanReadProperty("CurrencyExchangeRate", true);
				return _currencyExchangeRate;
			}
			set
			{
				CanWriteProperty("CurrencyExchangeRate", true);
				if (!_currencyExchangeRate.Equals(value))
				{
					_currencyExchangeRate = value;
					PropertyHasChanged("CurrencyExchangeRate");
				}
			}
		}

		#endregion

		#endregion

		#region Business Methods
		/// <summary>
		/// CSLA uses this value as the object's identity; before insert it is the negative
		/// temporary ID.
		/// </summary>
		protected override object GetIdValue()
		{
			return _databaseID;
		}
		private void AddCustomRules()
		{
			// Amounts below zero break these rules; zero is allowed, and for MinProfit it is saved
			// as NULL.
			ValidationRules.AddRule(CommonRules.MinValue<decimal>,
			  new CommonRules.MinValueRuleArgs<decimal>("MinProfit", "Matrix Min Profits", 0));

			ValidationRules.AddRule(CommonRules.MinValue<decimal>,
			  new CommonRules.MinValueRuleArgs<decimal>("FromPrice", "From Price", 0));
			ValidationRules.AddRule(CommonRules.MinValue<decimal>,
			  new CommonRules.MinValueRuleArgs<decimal>("ToPrice", "To Price", 0));
			// Cross-field rule attached only to ToPrice; because the FromPrice setter also reports
			// ToPrice, it runs when either end of the range changes.
			ValidationRules.AddRule<SourceMatrix>(LessThanFromPrice<SourceMatrix>, "ToPrice");

		}
		/// <summary>
		/// Fails only when ToPrice is strictly less than FromPrice: 5 to 5 passes, while From 10
		/// and To 5 fails with the message below.
		/// </summary>
		private static bool LessThanFromPrice<T>(T target,  RuleArgs e)
		where T : SourceMatrix
		{
			if (target.ToPrice < target.FromPrice)
			{
				e.Description = "To Price can not be less than From Price";
				return false;
			}
			return true;
		}
		/// <summary>
		/// LastModifiedBy must be non-empty and at most 50 characters; CurrencyID may be empty but
		/// at most 10 characters.
		/// </summary>
		private void AddCommonRules()
		{
			ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
			ValidationRules.AddRule(CommonRules.StringMaxLength,
			  new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
			ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
			ValidationRules.AddRule(CommonRules.StringMaxLength,
			  new CommonRules.MaxLengthRuleArgs("CurrencyID", 10));
		}
		protected override void AddBusinessRules()
		{
			AddCommonRules();
			AddCustomRules();
		}

		/// <summary>
		/// No rules are registered here, so every CanReadProperty and CanWriteProperty check in the
		/// properties passes.
		/// </summary>
		protected override void AddAuthorizationRules()
		{
		}
		#endregion
		#region Factory Methods
		/// <summary>
		/// Used by the parent list's AddNewCore; creates the object without any database call.
		/// </summary>
		internal static SourceMatrix NewSourceMatrix()
		{
			return new SourceMatrix();
		}
		internal static SourceMatrix GetSourceMatrix(SafeDataReader dr)
		{
			return new SourceMatrix(dr);
		}
		/// <summary>
		/// All rules are checked up front so a new object's broken rules are known before any edit.
		/// MarkAsChild means it is saved through its parent list, not on its own.
		/// </summary>
		private SourceMatrix()
		{
			ValidationRules.CheckRules();
			MarkAsChild();
			_databaseID = System.Threading.Interlocked.Decrement(ref _lastId);
		}
		/// <summary>
		/// The caller must already have advanced the reader with Read; Fetch takes values from that
		/// current row.
		/// </summary>
		private SourceMatrix(SafeDataReader dr)
		{
			MarkAsChild();
			Fetch(dr);
		}
		#endregion
		#region Data Access
		/// <summary>
		/// MarkOld clears the new and dirty flags so an unchanged row is skipped on save. Rules run
		/// after the fields are filled, so they check the loaded values.
		/// </summary>
		private void Fetch(SafeDataReader dr)
		{
			FetchObject(dr);
			MarkOld();
			ValidationRules.CheckRules();
			FetchChildren(dr);
		}
		private void FetchObject(SafeDataReader dr)
		{
			// SafeDataReader turns database NULLs into defaults, so a NULL Percentage, MinProfit,
			// CurrencyID or CurrencyExchangeRate loads as 0 or an empty string.
			_databaseID = dr.GetInt32("DatabaseID");
			_sourceID = dr.GetInt32("SourceID");
			_matrixType = dr.GetInt32("MatrixType");
			_fromPrice = dr.GetDecimal("FromPrice");
			_toPrice = dr.GetDecimal("ToPrice");
			_percentage = dr.GetDecimal("Percentage");
			_minProfit = dr.GetDecimal("MinProfit");

			_lastModifiedBy = dr.GetString("Last_Modified_By");
			_lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
			_currencyID = dr.GetString("CurrencyID");
			_currencyExchangeRate = dr.GetDouble("CurrencyExchangeRate");
		}
		private void FetchChildren(SafeDataReader dr)
		{
		}
		/// <summary>
		/// Skips objects with no changes; after the insert, MarkOld turns this into a saved object
		/// so the next save goes through Update.
		/// </summary>
		internal void Insert(SqlConnection cn)
		{
			if (!IsDirty)
				return;
			ExecuteInsert(cn);
			MarkOld();
			UpdateChildren(cn);
		}
		private void ExecuteInsert(SqlConnection cn)
		{
			using (var cm = cn.CreateCommand())
			{
				cm.CommandType = CommandType.StoredProcedure;
				// A timeout of 0 lets the command wait without limit.
				cm.CommandTimeout = 0;
				cm.CommandText = "AddSourceMatrix";
				AddInsertParameters(cm);
				cm.ExecuteNonQuery();
				// Replaces the temporary negative ID with the key returned by the stored
				// procedure.
				_databaseID = (int)cm.Parameters["@NewDatabaseID"].Value;
			}
		}
		private void AddInsertParameters(SqlCommand cm)
		{
			cm.Parameters.AddWithValue("@SourceID", _sourceID);
			cm.Parameters.AddWithValue("@MatrixType", _matrixType);
			cm.Parameters.AddWithValue("@FromPrice", _fromPrice);
			cm.Parameters.AddWithValue("@ToPrice", _toPrice);
			// Zero is sent as NULL here and in the three checks below, and NULL loads back as
			// zero, so the two are treated alike.
			if (_percentage != 0)
				cm.Parameters.AddWithValue("@Percentage", _percentage);
			else
				cm.Parameters.AddWithValue("@Percentage", DBNull.Value);
			if (_minProfit !=0)
				cm.Parameters.AddWithValue("@MinProfit", _minProfit);
			else
				cm.Parameters.AddWithValue("@MinProfit", DBNull.Value);
			cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
			cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
			if (_currencyID.Length > 0)
				cm.Parameters.AddWithValue("@CurrencyID", _currencyID);
			else
				cm.Parameters.AddWithValue("@CurrencyID", DBNull.Value);

			if (_currencyExchangeRate != 0)
				cm.Parameters.AddWithValue("@CurrencyExchangeRate", _currencyExchangeRate);
			else
				cm.Parameters.AddWithValue("@CurrencyExchangeRate", DBNull.Value);

			// Output parameter seeded with the current temporary ID; ExecuteInsert reads its value
			// after the call.
			cm.Parameters.AddWithValue("@NewDatabaseID", _databaseID).Direction = ParameterDirection.Output;
		}
		/// <summary>
		/// Writes the changes of a loaded row and marks it old; an unchanged row makes no database
		/// call.
		/// </summary>
		internal void Update(SqlConnection cn)
		{
			if (!IsDirty) return;
			if (IsDirty)
			{
				ExecuteUpdate(cn);
				MarkOld();
			}
			UpdateChildren(cn);
		}
		private void ExecuteUpdate(SqlConnection cn)
		{
			// The current date, time and user are stamped before the parameters are built, so the
			// row records who saved it and when; the object keeps these new values too.
			_lastModifiedDate = new SmartDate(DateTime.Now);
			_lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
			using (var cm = cn.CreateCommand())
			{
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandTimeout = 0;
				cm.CommandText = "UpdateSourceMatrix";
				AddUpdateParameters(cm);
				cm.ExecuteNonQuery();
			}
		}
		/// <summary>
		/// Same values as the insert, but keyed by DatabaseID and without the output ID.
		/// </summary>
		private void AddUpdateParameters(SqlCommand cm)
		{
			cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
			cm.Parameters.AddWithValue("@SourceID", _sourceID);
			cm.Parameters.AddWithValue("@MatrixType", _matrixType);
			cm.Parameters.AddWithValue("@FromPrice", _fromPrice);
			cm.Parameters.AddWithValue("@ToPrice", _toPrice);
			if (_percentage != 0)
				cm.Parameters.AddWithValue("@Percentage", _percentage);
			else
				cm.Parameters.AddWithValue("@Percentage", DBNull.Value);
			if (_minProfit != 0)
				cm.Parameters.AddWithValue("@MinProfit", _minProfit);
			else
				cm.Parameters.AddWithValue("@MinProfit", DBNull.Value);
			cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
			cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
			if (_currencyID.Length > 0)
				cm.Parameters.AddWithValue("@CurrencyID", _currencyID);
			else
				cm.Parameters.AddWithValue("@CurrencyID", DBNull.Value);

			if (_currencyExchangeRate != 0)
				cm.Parameters.AddWithValue("@CurrencyExchangeRate", _currencyExchangeRate);
			else
				cm.Parameters.AddWithValue("@CurrencyExchangeRate", DBNull.Value);
		}
		private void UpdateChildren(SqlConnection cn)
		{
		}
		/// <summary>
		/// A row that was never inserted has nothing to delete, so a new object returns without a
		/// call. After deleting, MarkNew leaves the object unsaved.
		/// </summary>
		internal void DeleteSelf(SqlConnection cn)
		{
			if (!IsDirty)
				return;
			if (IsNew)
				return;
			ExecuteDelete(cn);
			MarkNew();
		}
		/// <summary>
		/// This command keeps the default command timeout.
		/// </summary>
		private void ExecuteDelete(SqlConnection cn)
		{
			using (var cm = cn.CreateCommand())
			{
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "DeleteSourceMatrix";
				cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
				cm.ExecuteNonQuery();
			}
		}
		#endregion
	}
	#endregion
}
