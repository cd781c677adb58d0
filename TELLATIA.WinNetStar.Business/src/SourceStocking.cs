/*
 * Holds one source-stocking record as an editable CSLA child object: a location, number,
 * description, default and inactive flags, and seven stocking and month settings. Three factories
 * build it: a blank one with a temporary negative ID, one read from a data reader row, or a lookup
 * stub carrying only ID, number and description. Setters normalise input and call
 * PropertyHasChanged so rules rerun and the object turns dirty. Insert, Update and DeleteSelf take
 * an open connection from the caller and run at most one stored procedure each.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
	[Serializable]
	public class SourceStocking : BusinessBase<SourceStocking>
	{
		#region "Business Methods";
		/// <summary>
		/// Predicate for filtering a list: keeps every active item, and keeps an inactive one only
		/// when its DatabaseID equals filtervalue, which must be a boxed int. With filtervalue 7,
		/// inactive item 7 stays while inactive item 8 is dropped.
		/// </summary>
		public static bool FilterInactive(object item, object filtervalue)
		{
			if (((SourceStocking) item).Inactive == false)
			{
				return true;
			}

			if (((SourceStocking) item).DatabaseID == (int)filtervalue)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Shared counter for temporary IDs: each blank object takes the next value below it, -1,
		/// -2 and so on, so unsaved objects stay distinct from one another; Interlocked keeps the
		/// decrement correct across threads.
		/// </summary>
		private static int _lastId;
		private string _number = string.Empty;
		private string _description = string.Empty;
		private bool _isDefault;
		/// <summary>
		/// Starting values for a new object; a fetched object overwrites all of them from its row.
		/// </summary>
		private int _bestStockingLevel = 15;
		private int _bestReorderPoint = 5;
		private int _numMonthsHistory = 36;
		private int _existingMonthsReview = 36;
		private int _existingMonthsSale = 12;
		private int _newMonthsReview = 36;
		private int _newMonthsSale = 12;
		/// <summary>
		/// A new object records the current user's name and today's date, with no time, until an
		/// update restamps them.
		/// </summary>
		private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
		private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);
		private int _databaseID;
		private int _locationID;
		private bool _inactive;
        /// <summary>
        /// Plain field with no rule checks or change notification, so toggling Selected never marks
        /// the object dirty.
        /// </summary>
        private bool _selected;
        public bool Selected
        {
            get { return _selected; }
            set { _selected = value; }
        }

			/// <summary>
			/// Marks DatabaseID as the primary key and identity column for data-bound components.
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

		public int LocationID
		{
			get
			{
				CanReadProperty("LocationID", true);
				return _locationID;
			}
			set
			{
				CanWriteProperty("LocationID", true);
				// Only a real change calls PropertyHasChanged, which reruns this property's rules
				// and marks the object dirty.
				if (!_locationID.Equals(value))
				{
					_locationID = value;
					PropertyHasChanged("LocationID");
				}
			}
		}

		public bool Inactive
		{
			get
			{
				CanReadProperty("Inactive", true);
				return _inactive;
			}
			set
			{
				CanWriteProperty("Inactive", true);
				if (!_inactive.Equals(value))
				{
					_inactive = value;
					PropertyHasChanged("Inactive");
				}
			}
		}

		public string Number
		{
			get
			{
				CanReadProperty("Number", true);
				return _number;
			}
			set
			{
				CanWriteProperty("Number", true);
				// Null becomes empty and surrounding spaces are dropped before the comparison, so
				// setting " A1 " on an object that holds "A1" changes nothing.
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_number.Equals(value))
				{
					_number = value;
					PropertyHasChanged("Number");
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
			set
			{
				CanWriteProperty("Description", true);
				if (value == null) value = string.Empty;
				value = value.Trim();
				if (!_description.Equals(value))
				{
					_description = value;
					PropertyHasChanged("Description");
				}
			}
		}

		public bool IsDefault
		{
			get
			{
				CanReadProperty("IsDefault", true);
				return _isDefault;
			}
			set
			{
				CanWriteProperty("IsDefault", true);
				if (!_isDefault.Equals(value))
				{
					_isDefault = value;
					ValidationRules.CheckRules("Inactive");
					PropertyHasChanged("IsDefault");
				}
			}
		}

		public int BestStockingLevel
		{
			get
			{
				CanReadProperty("BestStockingLevel", true);
				return _bestStockingLevel;
			}
			set
			{
				CanWriteProperty("BestStockingLevel", true);
				if (!_bestStockingLevel.Equals(value))
				{
					_bestStockingLevel = value;
					PropertyHasChanged("BestStockingLevel");
				}
			}
		}

		public int BestReorderPoint
		{
			get
			{
				CanReadProperty("BestReorderPoint", true);
				return _bestReorderPoint;
			}
			set
			{
				CanWriteProperty("BestReorderPoint", true);
				if (!_bestReorderPoint.Equals(value))
				{
					_bestReorderPoint = value;
					PropertyHasChanged("BestReorderPoint");
				}
			}
		}

		public int NumMonthsHistory
		{
			get
			{
				CanReadProperty("NumMonthsHistory", true);
				return _numMonthsHistory;
			}
			set
			{
				CanWriteProperty("NumMonthsHistory", true);
				if (!_numMonthsHistory.Equals(value))
				{
					_numMonthsHistory = value;
					PropertyHasChanged("NumMonthsHistory");
				}
			}
		}

		public int ExistingMonthsReview
		{
			get
			{
				CanReadProperty("ExistingMonthsReview", true);
				return _existingMonthsReview;
			}
			set
			{
				CanWriteProperty("ExistingMonthsReview", true);
				if (!_existingMonthsReview.Equals(value))
				{
					_existingMonthsReview = value;
					PropertyHasChanged("ExistingMonthsReview");
				}
			}
		}

		public int ExistingMonthsSale
		{
			get
			{
				CanReadProperty("ExistingMonthsSale", true);
				return _existingMonthsSale;
			}
			set
			{
				CanWriteProperty("ExistingMonthsSale", true);
				if (!_existingMonthsSale.Equals(value))
				{
					_existingMonthsSale = value;
					PropertyHasChanged("ExistingMonthsSale");
				}
			}
		}

		public int NewMonthsReview
		{
			get
			{
				CanReadProperty("NewMonthsReview", true);
				return _newMonthsReview;
			}
			set
			{
				CanWriteProperty("NewMonthsReview", true);
				if (!_newMonthsReview.Equals(value))
				{
					_newMonthsReview = value;
					PropertyHasChanged("NewMonthsReview");
				}
			}
		}

		public int NewMonthsSale
		{
			get
			{
				CanReadProperty("NewMonthsSale", true);
				return _newMonthsSale;
			}
			set
			{
				CanWriteProperty("NewMonthsSale", true);
				if (!_newMonthsSale.Equals(value))
				{
					_newMonthsSale = value;
					PropertyHasChanged("NewMonthsSale");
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
				// Null becomes empty, but unlike Number and Description the value is not trimmed.
				if (value == null)
				{
					value = string.Empty;
				}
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
				if (value == null) value = string.Empty;
				if (!_lastModifiedDate.Equals(value))
				{
					_lastModifiedDate.Text = value;
					PropertyHasChanged("LastModifiedDateString");
				}
			}
		}

		public string LookupDescription
		{
			get
			{
				// Both parts empty gives an empty string; otherwise the trimmed join keeps the
				// dash, so Number "A1" with no Description gives "A1 -", and Description "Main"
				// with no Number gives "- Main".
				if (string.IsNullOrEmpty(Number) && string.IsNullOrEmpty(Description))
				{
					return string.Empty;
				}
				else
				{
					return (Number + " - " + Description).Trim();
				}
			}
		}

        /// <summary>
        /// Returns the key value of this business object.
        /// </summary>
		protected override object GetIdValue()
		{
			// CSLA compares business objects through this value, so it must identify the record,
			// including the temporary negative ID before insert.
			return _databaseID;
		}

		private void AddCustomRules()
		{
			// Each count must be at least 1; a 0 fails here, and the insert and update code would
			// send it as NULL.
			ValidationRules.AddRule(CommonRules.IntegerMinValue, new CommonRules.IntegerMinValueRuleArgs("BestStockingLevel", "Best Stocking Level", 1));
			ValidationRules.AddRule(CommonRules.IntegerMinValue, new CommonRules.IntegerMinValueRuleArgs("BestReorderPoint", "Best Reorder Point", 1));
			ValidationRules.AddRule(CommonRules.IntegerMinValue, new CommonRules.IntegerMinValueRuleArgs("NumMonthsHistory", "Num of Months History", 1));
			ValidationRules.AddRule(CommonRules.IntegerMinValue, new CommonRules.IntegerMinValueRuleArgs("ExistingMonthsReview", "Num of Months to Review", 1));
			ValidationRules.AddRule(CommonRules.IntegerMinValue, new CommonRules.IntegerMinValueRuleArgs("ExistingMonthsSale", "Num of Months with a Sale", 1));
			ValidationRules.AddRule(CommonRules.IntegerMinValue, new CommonRules.IntegerMinValueRuleArgs("NewMonthsReview", "Num of Months to Review", 1));
			ValidationRules.AddRule(CommonRules.IntegerMinValue, new CommonRules.IntegerMinValueRuleArgs("NewMonthsSale", "Num of Months with a Sale", 1));
			// Attached to Inactive, so the check reruns when Inactive changes, and the IsDefault
			// setter reruns it as well.
			ValidationRules.AddRule<SourceStocking>(NoInactiveDefaults, "Inactive");
		}

		/// <summary>
		/// Fails only when the object is both inactive and the default; every other combination
		/// passes.
		/// </summary>
		private static bool NoInactiveDefaults<T>(T target, RuleArgs e)
			where T : SourceStocking
		{
			if ((target.Inactive == true) && (target.IsDefault == true))
			{
				e.Description = "The Default Source cannot be inactive";
				return false;
			}
			else
			{
				return true;
			}
		}

		private void AddCommonRules()
		{
			// Number is required and at most 10 characters after trimming, Description may be
			// empty but at most 255, and LastModifiedBy is required and at most 50.
			ValidationRules.AddRule(CommonRules.StringRequired, "Number");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Number", 10));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Description", 255));
			ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
			ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
		}

		protected override void AddBusinessRules()
		{
			AddCommonRules();
			AddCustomRules();
		}

		protected override void AddAuthorizationRules()
		{
		}

		#endregion

		#region "Factory Methods";

		internal static SourceStocking NewSourceStocking()
		{
			return new SourceStocking();
		}

		internal static SourceStocking GetSourceStocking(SafeDataReader dr)
		{
			return new SourceStocking(dr);
		}

		internal static SourceStocking GetSourceStocking_ForLookupOnly(int id, string number, string description)
		{
			return new SourceStocking(id, number, description);
		}
		/// <summary>
		/// Checking rules at once makes a blank object start invalid, because Number is required
		/// and empty; MarkAsChild stops it from being saved on its own, and a fresh temporary
		/// negative ID is drawn from _lastId.
		/// </summary>
		private SourceStocking()
		{
			/* require use of factory methods */
			ValidationRules.CheckRules();
			MarkAsChild();
            _databaseID = System.Threading.Interlocked.Decrement(ref _lastId);
        }

		private SourceStocking(SafeDataReader dr)
		{
			MarkAsChild();
			Fetch(dr);
		}

		/// <summary>
		/// Lookup stub: only ID, number and description are set; it is not marked as a child, its
		/// rules are never checked, and every other field keeps its starting value.
		/// </summary>
		private SourceStocking(int id, string number, string description)
		{
			_databaseID = id;
			_number = number;
			_description = description;
		}

		/// <summary>
		/// MarkOld after loading clears the new and dirty flags, so an unchanged fetched object is
		/// skipped on save; rules then run against the loaded values.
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
			_databaseID = dr.GetInt32("DatabaseID");
			_locationID = dr.GetInt32("LocationID");
			_number = dr.GetString("Number");
			_description = dr.GetString("Description");
			_isDefault = dr.GetBoolean("IsDefault");
			_bestStockingLevel = dr.GetInt32("BestStockingLevel");
			_bestReorderPoint = dr.GetInt32("BestReorderPoint");
			_numMonthsHistory = dr.GetInt32("NumMonthsHistory");
			_existingMonthsReview = dr.GetInt32("ExistingMonthsReview");
			_existingMonthsSale = dr.GetInt32("ExistingMonthsSale");
			_newMonthsReview = dr.GetInt32("NewMonthsReview");
			_newMonthsSale = dr.GetInt32("NewMonthsSale");
			_lastModifiedBy = dr.GetString("Last_Modified_By");
			// A null date column becomes an empty SmartDate, using this field's own empty-is-min
			// setting.
			_lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
			_inactive = dr.GetBoolean("Inactive");
		}

		private void FetchChildren(SafeDataReader dr)
		{
		}

		/// <summary>
		/// Skips the database when nothing changed; after the insert, MarkOld turns the object into
		/// an existing, clean one.
		/// </summary>
		internal void Insert(SqlConnection cn)
		{
			if (IsDirty == false)
			{
				return;
			}

			ExecuteInsert(cn);

			MarkOld();

			UpdateChildren(cn);
		}

		private void ExecuteInsert(SqlConnection cn)
		{
			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandTimeout = 0;
				cm.CommandText = "AddSourceStocking";
				AddInsertParameters(cm);
				cm.ExecuteNonQuery();
				// The procedure writes the real key into the output parameter, replacing the
				// temporary negative ID.
				_databaseID = (int)cm.Parameters["@NewDatabaseID"].Value;
			}
		}

		private void AddInsertParameters(SqlCommand cm)
		{
			cm.Parameters.AddWithValue("@LocationID", _locationID);
			cm.Parameters.AddWithValue("@Number", _number);

			// An empty Description is stored as NULL.
			if (_description.Length > 0)
			{
				cm.Parameters.AddWithValue("@Description", _description);
			}
			else
			{
				cm.Parameters.AddWithValue("@Description", DBNull.Value);
			}

			cm.Parameters.AddWithValue("@IsDefault", _isDefault);
			// Each count is sent as NULL when it is 0, otherwise as its value; the same pattern
			// repeats for all seven.
			if (_bestStockingLevel != 0)
			{
				cm.Parameters.AddWithValue("@BestStockingLevel", _bestStockingLevel);
			}
			else
			{
				cm.Parameters.AddWithValue("@BestStockingLevel", DBNull.Value);
			}

			if (_bestReorderPoint != 0)
			{
				cm.Parameters.AddWithValue("@BestReorderPoint", _bestReorderPoint);
			}
			else
			{
				cm.Parameters.AddWithValue("@BestReorderPoint", DBNull.Value);
			}

			if (_numMonthsHistory != 0)
			{
				cm.Parameters.AddWithValue("@NumMonthsHistory", _numMonthsHistory);
			}
			else
			{
				cm.Parameters.AddWithValue("@NumMonthsHistory", DBNull.Value);
			}

			if (_existingMonthsReview != 0)
			{
				cm.Parameters.AddWithValue("@ExistingMonthsReview", _existingMonthsReview);
			}
			else
			{
				cm.Parameters.AddWithValue("@ExistingMonthsReview", DBNull.Value);
			}

			if (_existingMonthsSale != 0)
			{
				cm.Parameters.AddWithValue("@ExistingMonthsSale", _existingMonthsSale);
			}
			else
			{
				cm.Parameters.AddWithValue("@ExistingMonthsSale", DBNull.Value);
			}

			if (_newMonthsReview != 0)
			{
				cm.Parameters.AddWithValue("@NewMonthsReview", _newMonthsReview);
			}
			else
			{
				cm.Parameters.AddWithValue("@NewMonthsReview", DBNull.Value);
			}

			if (_newMonthsSale != 0)
			{
				cm.Parameters.AddWithValue("@NewMonthsSale", _newMonthsSale);
			}
			else
			{
				cm.Parameters.AddWithValue("@NewMonthsSale", DBNull.Value);
			}

			cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
			cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
			cm.Parameters.AddWithValue("@Inactive", _inactive);
			// The current value sets the parameter's type, and Output lets the procedure write the
			// new key back.
			cm.Parameters.AddWithValue("@NewDatabaseID", _databaseID);
			cm.Parameters["@NewDatabaseID"].Direction = ParameterDirection.Output;
		}

		internal void Update(SqlConnection cn)
		{
			if (IsDirty == false)
			{
				return;
			}

			if (base.IsDirty)
			{
				ExecuteUpdate(cn);

				MarkOld();
			}

			UpdateChildren(cn);
		}

		private void ExecuteUpdate(SqlConnection cn)
		{
			// Every update stamps the current date and time and the current user, overwriting
			// whatever LastModifiedBy and LastModifiedDateString held.
			_lastModifiedDate = new SmartDate(DateTime.Now);
			_lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandTimeout = 0;
				cm.CommandText = "UpdateSourceStocking";
				AddUpdateParameters(cm);
				cm.ExecuteNonQuery();
            }
		}

		private void AddUpdateParameters(SqlCommand cm)
		{
			// Same NULL rules as the insert parameters, with DatabaseID selecting the row and no
			// output key.
			cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
			cm.Parameters.AddWithValue("@LocationID", _locationID);
			cm.Parameters.AddWithValue("@Number", _number);

			if (_description.Length > 0)
			{
				cm.Parameters.AddWithValue("@Description", _description);
			}
			else
			{
				cm.Parameters.AddWithValue("@Description", DBNull.Value);
			}

			cm.Parameters.AddWithValue("@IsDefault", _isDefault);
			if (_bestStockingLevel != 0)
			{
				cm.Parameters.AddWithValue("@BestStockingLevel", _bestStockingLevel);
			}
			else
			{
				cm.Parameters.AddWithValue("@BestStockingLevel", DBNull.Value);
			}

			if (_bestReorderPoint != 0)
			{
				cm.Parameters.AddWithValue("@BestReorderPoint", _bestReorderPoint);
			}
			else
			{
				cm.Parameters.AddWithValue("@BestReorderPoint", DBNull.Value);
			}

			if (_numMonthsHistory != 0)
			{
				cm.Parameters.AddWithValue("@NumMonthsHistory", _numMonthsHistory);
			}
			else
			{
				cm.Parameters.AddWithValue("@NumMonthsHistory", DBNull.Value);
			}

			if (_existingMonthsReview != 0)
			{
				cm.Parameters.AddWithValue("@ExistingMonthsReview", _existingMonthsReview);
			}
			else
			{
				cm.Parameters.AddWithValue("@ExistingMonthsReview", DBNull.Value);
			}

			if (_existingMonthsSale != 0)
			{
				cm.Parameters.AddWithValue("@ExistingMonthsSale", _existingMonthsSale);
			}
			else
			{
				cm.Parameters.AddWithValue("@ExistingMonthsSale", DBNull.Value);
			}

			if (_newMonthsReview != 0)
			{
				cm.Parameters.AddWithValue("@NewMonthsReview", _newMonthsReview);
			}
			else
			{
				cm.Parameters.AddWithValue("@NewMonthsReview", DBNull.Value);
			}

			if (_newMonthsSale != 0)
			{
				cm.Parameters.AddWithValue("@NewMonthsSale", _newMonthsSale);
			}
			else
			{
				cm.Parameters.AddWithValue("@NewMonthsSale", DBNull.Value);
			}

			cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
			cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
			cm.Parameters.AddWithValue("@Inactive", _inactive);
		}

		private void UpdateChildren(SqlConnection cn)
		{
		}

		/// <summary>
		/// In CSLA, marking an object deleted also marks it dirty, so a deleted object passes this
		/// check; a new one has no row yet and is skipped.
		/// </summary>
		internal void DeleteSelf(SqlConnection cn)
		{
			if (IsDirty == false)
			{
				return;
			}

			if (base.IsNew)
			{
				return;
			}

			ExecuteDelete(cn);

			// MarkNew after the delete leaves the object unsaved, matching its row being gone.
			MarkNew();
		}

		private void ExecuteDelete(SqlConnection cn)
		{
			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandTimeout = 0;
				cm.CommandText = "DeleteSourceStocking";
				cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
				cm.ExecuteNonQuery();
			}
		}
		#endregion
	}
}
