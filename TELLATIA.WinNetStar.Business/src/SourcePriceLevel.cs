/*
 * Holds one price-level row that belongs to a source: a reference price level, a percentage, a
 * minimum margin and two matrix flags, plus who last changed it and when. Instances are child
 * objects. They are created either blank through NewSourcePriceLevel or from a SafeDataReader row
 * through GetSourcePriceLevel. A parent then passes an open SqlConnection to Insert, Update or
 * DeleteSelf. Each write calls a stored procedure whose parameters mirror the fields. Validation
 * rules flag a negative percentage, a margin outside 0.00 to 99.99, and a missing or overlong
 * modifier name.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Core;
using System.Security.Principal;
using System.Security.Permissions;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
	[Serializable()]
	public class SourcePriceLevel : BusinessBase<SourcePriceLevel>
	{
		#region Private Members

		/// <summary>
		/// Shared by every instance in the process. Each blank object takes the next value from it,
		/// counting down from -1, so unsaved rows have distinct negative IDs until the insert
		/// returns the real one.
		/// </summary>
		static private int _lastId;

		private int _databaseID = 0;
		private int _sourceID = 0;
		private int _id = 0;
		private int _referencePriceLevelID = 0;
		/// <summary>
		/// Default for a new blank row only; FetchObject replaces it with the stored value.
		/// </summary>
		private decimal _percentage = 1.50M;
		private decimal _minimumMargin = 0.00M;
		private bool _isPartMatrixed = false;
		private bool _isCoreMatrixed = false;
		/// <summary>
		/// These defaults are taken when the object is built, so an insert records that user and
		/// date, while ExecuteUpdate restamps both with the current user and time.
		/// </summary>
		private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
		private SmartDate _lastModifiedDate = new SmartDate(System.DateTime.Today);

		#endregion

		#region Public and Protected Members

		#region Business Methods

		/// <summary>
		/// Flagged as primary key and identity for data-bound controls; it has no setter because
		/// only the constructor, FetchObject and ExecuteInsert assign it.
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
				// Setters raise PropertyHasChanged only on a real change, so assigning the same
				// value leaves the object clean and reruns no rules.
				if (!_sourceID.Equals(value))
				{
					_sourceID = value;
					PropertyHasChanged("SourceID");
				}
			}
		}

		public int PriceLevelID
		{
			get
			{
				CanReadProperty("PriceLevelID", true);
				return _id;
			}
			set
			{
				CanWriteProperty("PriceLevelID", true);
				if (!_id.Equals(value))
				{
					_id = value;
					PropertyHasChanged("PriceLevelID");
				}
			}
		}

		public int ReferencePriceLevelID
		{
			get
			{
				CanReadProperty("ReferencePriceLevelID", true);
				return _referencePriceLevelID;
			}
			set
			{
				CanWriteProperty("ReferencePriceLevelID", true);
				if (!_referencePriceLevelID.Equals(value))
				{
					_referencePriceLevelID = value;
					PropertyHasChanged("ReferencePriceLevelID");
				}
			}
		}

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

		public decimal MinimumMargin
		{
			get
			{
				CanReadProperty("MinimumMargin", true);
				return _minimumMargin;
			}
			set
			{
				CanWriteProperty("MinimumMargin", true);
				if (!_minimumMargin.Equals(value))
				{
					_minimumMargin = value;
					PropertyHasChanged("MinimumMargin");
				}
			}
		}

		public bool IsPartMatrixed
		{
			get
			{
				CanReadProperty("IsPartMatrixed", true);
				return _isPartMatrixed;
			}
			set
			{
				CanWriteProperty("IsPartMatrixed", true);
				if (!_isPartMatrixed.Equals(value))
				{
					_isPartMatrixed = value;
					PropertyHasChanged("IsPartMatrixed");
				}
			}
		}
		public bool IsCoreMatrixed
		{
			get
			{
				CanReadProperty("IsCoreMatrixed", true);
				return _isCoreMatrixed;
			}
			set
			{
				CanWriteProperty("IsCoreMatrixed", true);
				if (!_isCoreMatrixed.Equals(value))
				{
					_isCoreMatrixed = value;
					PropertyHasChanged("IsCoreMatrixed");
				}
			}
		}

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
				// A null name is stored as empty text, which the StringRequired rule on
				// LastModifiedBy then reports as broken.
				if (value == null) value = string.Empty;
				if (!_lastModifiedBy.Equals(value))
				{
					_lastModifiedBy = value;
					PropertyHasChanged("LastModifiedBy");
				}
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
			set
			{
				CanWriteProperty("LastModifiedDateString", true);
				if (value == null)
					value = string.Empty;
				if (!_lastModifiedDate.Equals(value))
				{
					// SmartDate parses the text; the StringRequired rule on LastModifiedDateString
					// checks what the getter returns from it afterwards.
					_lastModifiedDate.Text = value;
					PropertyHasChanged("LastModifiedDateString");
				}
			}
		}

		/// <summary>
		/// Fixed strings with no backing field; no rule or data access method reads them.
		/// </summary>
		public string Equal { get { return "="; } }
		public string Multiply { get { return "X"; } }

		#endregion

		#region Factory Methods

		/// <summary>
		/// The ID serves as the object's identity, so a new row is told apart by its negative
		/// temporary ID until the insert replaces it.
		/// </summary>
		override protected object GetIdValue()
		{
			return _databaseID;
		}

		#endregion

		#region Validation Rules

		private void AddCustomRules()
		{
			// Only a floor: a percentage of 0.00 passes here and is later sent to the database as
			// NULL.
			ValidationRules.AddRule(CommonRules.MinValue<decimal>, new CommonRules.MinValueRuleArgs<decimal>("Percentage", "Price Level Percentages", 0.00M));
		}

		private void AddCommonRules()
		{
			// Together with the next rule, this keeps MinimumMargin within 0.00 to 99.99
			// inclusive.
			ValidationRules.AddRule(CommonRules.MaxValue<decimal>, new CommonRules.MaxValueRuleArgs<decimal>("MinimumMargin", "Minimum Margin Override", 99.99M));
			ValidationRules.AddRule(CommonRules.MinValue<decimal>, new CommonRules.MinValueRuleArgs<decimal>("MinimumMargin", "Minimum Margin Override", 0.00M));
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

		#region Authorization Rules

		protected override void AddAuthorizationRules()
		{
		}

		#endregion

		#endregion

		#region Constructor

		private SourcePriceLevel()
		{
			// Rules are checked at once so a blank object lists its broken rules before any edit,
			// e.g. an empty user name breaks StringRequired on LastModifiedBy.
			ValidationRules.CheckRules();
			MarkAsChild();
			// Interlocked makes the decrement atomic, so two threads building rows at once still
			// get different IDs, such as -1 and -2.
			_databaseID = System.Threading.Interlocked.Decrement(ref _lastId);
		}

		#endregion

		#region Factory Methods

		internal static SourcePriceLevel NewSourcePriceLevel()
		{
			return new SourcePriceLevel();
		}

		internal static SourcePriceLevel GetSourcePriceLevel(SafeDataReader dr)
		{
			return new SourcePriceLevel(dr);
		}

		/// <summary>
		/// This loading path leaves _lastId alone; the ID comes from the row.
		/// </summary>
		private SourcePriceLevel(SafeDataReader dr)
		{
			MarkAsChild();
			Fetch(dr);
		}

		#endregion

		#region Data Access

		private void Fetch(SafeDataReader dr)
		{
			FetchObject(dr);
			// MarkOld clears the new and dirty flags, so a loaded row is not written again unless
			// edited. Rules run after every field is set, so they judge the stored values.
			MarkOld();
			ValidationRules.CheckRules();
			FetchChildren(dr);
		}

		private void FetchObject(SafeDataReader dr)
		{
			_databaseID = dr.GetInt32("DatabaseID");
			_sourceID = dr.GetInt32("SourceID");
			_id = dr.GetInt32("SourcePriceLevelID");
			_referencePriceLevelID = dr.GetInt32("ReferencePriceLevelID");
			_percentage = dr.GetDecimal("Percentage");
			_minimumMargin = dr.GetDecimal("MinimumMargin");
			_isPartMatrixed = dr.GetBoolean("IsPartMatrixed");
			_isCoreMatrixed = dr.GetBoolean("IsCoreMatrixed");
			_lastModifiedBy = dr.GetString("Last_Modified_By");
			// Passing the current field's EmptyIsMin keeps the same empty-date handling the
			// default SmartDate was built with.
			_lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
		}

		private void FetchChildren(SafeDataReader dr)
		{
		}

		internal void Insert(SqlConnection cn)
		{
			// An untouched row is skipped. After the insert, MarkOld sends the next save down the
			// Update path.
			if (!IsDirty)
				return;
			ExecuteInsert(cn);

			MarkOld();
			UpdateChildren(cn);
		}

		private void ExecuteInsert(SqlConnection cn)
		{
			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandType = System.Data.CommandType.StoredProcedure;
				// A timeout of zero makes ADO.NET wait with no time limit.
				cm.CommandTimeout = 0;
				cm.CommandText = "AddSourcePriceLevel";
				AddInsertParameters(cm);

				cm.ExecuteNonQuery();
				// The procedure must fill @NewDatabaseID; its value replaces the temporary ID,
				// e.g. -3 becomes the new row's real key.
				_databaseID = (int)cm.Parameters["@NewDatabaseID"].Value;
			}
		}

		private void AddInsertParameters(SqlCommand cm)
		{
			cm.Parameters.AddWithValue("@SourceID", _sourceID);
			cm.Parameters.AddWithValue("@SourcePriceLevelID", _id);
			cm.Parameters.AddWithValue("@ReferencePriceLevelID", _referencePriceLevelID);
			// Example: a percentage of 0.00 goes out as NULL, while 1.50 goes out as 1.50.
			if (_percentage != 0.00M)
			{
				cm.Parameters.AddWithValue("@Percentage", _percentage);
			}
			else
			{
				cm.Parameters.AddWithValue("@Percentage", System.DBNull.Value);
			}
			if (_minimumMargin != 0.00M)
			{
				cm.Parameters.AddWithValue("@MinimumMargin", _minimumMargin);
			}
			else
			{
				cm.Parameters.AddWithValue("@MinimumMargin", _minimumMargin);
			}
			cm.Parameters.AddWithValue("@IsPartMatrixed", _isPartMatrixed);
			cm.Parameters.AddWithValue("@IsCoreMatrixed", _isCoreMatrixed);
			cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
			cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
			// It is added with the current ID only to create the parameter; marking it Output lets
			// the procedure's value be read after ExecuteNonQuery.
			cm.Parameters.AddWithValue("@NewDatabaseID", _databaseID);
			cm.Parameters["@NewDatabaseID"].Direction = System.Data.ParameterDirection.Output;
		}

		internal void Update(SqlConnection cn)
		{
			if (!IsDirty)
				return;

			if (IsDirty)
			{
				ExecuteUpdate(cn);

				MarkOld();
			}
			UpdateChildren(cn);
		}

		private void ExecuteUpdate(SqlConnection cn)
		{
			// The stamp is taken before the parameters are built, so it overrides anything set
			// through the LastModifiedBy or LastModifiedDateString setters.
			_lastModifiedDate = new SmartDate(System.DateTime.Now);
			_lastModifiedBy = ApplicationContext.User.Identity.Name;
			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandType = System.Data.CommandType.StoredProcedure;
				cm.CommandTimeout = 0;
				cm.CommandText = "UpdateSourcePriceLevel";
				AddUpdateParameters(cm);

				cm.ExecuteNonQuery();
			}
		}

		private void AddUpdateParameters(SqlCommand cm)
		{
			// The procedure locates the row by this key, so the object must hold an ID from
			// FetchObject or ExecuteInsert.
			cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
			cm.Parameters.AddWithValue("@SourceID", _sourceID);
			cm.Parameters.AddWithValue("@SourcePriceLevelID", _id);
			cm.Parameters.AddWithValue("@ReferencePriceLevelID", _referencePriceLevelID);
			if (_percentage != 0.00M)
			{
				cm.Parameters.AddWithValue("@Percentage", _percentage);
			}
			else
			{
				cm.Parameters.AddWithValue("@Percentage", System.DBNull.Value);
			}
			if (_minimumMargin != 0.00M)
			{
				cm.Parameters.AddWithValue("@MinimumMargin", _minimumMargin);
			}
			else
			{
				cm.Parameters.AddWithValue("@MinimumMargin", _minimumMargin);
			}
			cm.Parameters.AddWithValue("@IsPartMatrixed", _isPartMatrixed);
			cm.Parameters.AddWithValue("@IsCoreMatrixed", _isCoreMatrixed);
			cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
			cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
		}

		private void UpdateChildren(SqlConnection cn)
		{
		}

		internal void DeleteSelf(SqlConnection cn)
		{
			// A row that was never saved has nothing to remove. After the delete, MarkNew leaves
			// the object flagged as unsaved.
			if (!IsDirty)
				return;

			if (IsNew)
				return;
			ExecuteDelete(cn);
			MarkNew();
		}

		private void ExecuteDelete(SqlConnection cn)
		{
			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandType = System.Data.CommandType.StoredProcedure;
				cm.CommandTimeout = 0;
				cm.CommandText = "DeleteSourcePriceLevel";
				cm.Parameters.AddWithValue("@DatabaseID", _databaseID);

				cm.ExecuteNonQuery();
			}
		}

		#endregion
	}
}
