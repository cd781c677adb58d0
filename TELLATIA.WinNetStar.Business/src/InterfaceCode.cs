/*
 * Represents one editable interface code row as a CSLA child business object, loaded from a
 * SafeDataReader row and saved through the AddInterfaceCode, UpdateInterfaceCode and
 * DeleteInterfaceCode stored procedures on a connection the caller supplies. Property setters turn
 * null strings into empty text and call PropertyHasChanged only when a value really changes, which
 * marks the object dirty and reruns that property's rules. Fetch loads the fields, marks the
 * object old and then checks its rules. Insert, Update and DeleteSelf each return early when the
 * object is not dirty. Several read-only properties build display text from Code, Description1 and
 * a fixed table of Description2 codes.
 */
using System;
using System.ComponentModel;
using Csla;
using Csla.Data;
using Csla.Validation;
using Csla.Core;
using System.Data.SqlClient;
using System.Security.Principal;


namespace TELLATIA.WinNetStar.Business
{
	[Serializable()]
	public class InterfaceCode : BusinessBase<InterfaceCode>
	{
		// Declaration Section
		private int _databaseID;
		private int _orgID;
		private int _interfaceID;
		private string _interfaceName = string.Empty;
		private string _codeType = string.Empty;
		private string _code = string.Empty;
		private string _description1 = string.Empty;
		private string _description2 = string.Empty;
		private bool _boolean1;
		private bool _boolean2;
		/// <summary>
		/// The default is taken from the current user when the object is built, so a new object
		/// already meets the LastModifiedBy required rule if that identity has a name; Insert sends
		/// this value as it is, while ExecuteUpdate replaces it.
		/// </summary>
		private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
		/// <summary>
		/// Captured when the object is built, so for an insert the construction time, not the save
		/// time, becomes Last_Modified_Date.
		/// </summary>
		private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);

		private string _myShipCode = "STD";
		public string MyShipCode {
			get { return _myShipCode;}
			// PropertyHasChanged runs on every assignment, with no authorization or equality
			// check, so even assigning the current value marks the object dirty; the data access
			// below never loads or sends this value.
			set { _myShipCode = value; PropertyHasChanged("MyShipCode");}
		}

		private int _pdcFulfillmentOrder = 1;
		public int PDCFulfillmentOrder {
			get {return _pdcFulfillmentOrder;}
			// This setter does not call PropertyHasChanged, so changing the value leaves IsDirty
			// as it was, and the data access below neither loads nor saves it.
			set {_pdcFulfillmentOrder = value;}
		}

		// Methods Section
		#region Business Properties and Methods

		[System.ComponentModel.DataObjectField(true, true)]
		public int DatabaseID
		{
			get
			{
				// With true as the second argument, a denied read throws instead of returning
				// false; the setters pass true to CanWriteProperty the same way.
				CanReadProperty("DatabaseID", true);
				return _databaseID;
			}
		}

		public int OrgID
		{
			get
			{
				CanReadProperty("OrgID", true);
				return _orgID;
			}
			set
			{
				CanWriteProperty("OrgID", true);
				// Comparing first means reassigning the current value neither marks the object
				// dirty nor reruns its rules.
				if (!_orgID.Equals(value))
				{
					_orgID = value;
					PropertyHasChanged("OrgID");
				}
			}
		}

		public int InterfaceID
		{
			get
			{
				CanReadProperty("InterfaceID", true);
				return _interfaceID;
			}
			set
			{
				CanWriteProperty("InterfaceID", true);
				if (!_interfaceID.Equals(value))
				{
					_interfaceID = value;
					PropertyHasChanged("InterfaceID");
				}
			}
		}

		public string InterfaceName
		{
			get
			{
				CanReadProperty("InterfaceName", true);
				return _interfaceName;
			}
			set
			{
				CanWriteProperty("InterfaceName", true);
				// A null is stored as empty text, so the string fields never hold null and the
				// Length checks in the parameter builders can rely on that; StringRequired then
				// treats the empty value as missing.
				if (value == null) value = string.Empty;
				if (!_interfaceName.Equals(value))
				{
					_interfaceName = value;
					PropertyHasChanged("InterfaceName");
				}
			}
		}

		public string CodeType
		{
			get
			{
				CanReadProperty("CodeType", true);
				return _codeType;
			}
			set
			{
				CanWriteProperty("CodeType", true);
				if (value == null) value = string.Empty;
				if (!_codeType.Equals(value))
				{
					_codeType = value;
					PropertyHasChanged("CodeType");
				}
			}
		}

		public string Code
		{
			get
			{
				CanReadProperty("Code", true);
				return _code;
			}
			set
			{
				CanWriteProperty("Code", true);
				if (value == null) value = string.Empty;
				if (!_code.Equals(value))
				{
					_code = value;
					PropertyHasChanged("Code");
				}
			}
		}

		public string Description1
		{
			get
			{
				CanReadProperty("Description1", true);
                // An empty Description1 falls back to Code when read; the read leaves the
                // field and the dirty state as they are.
                if (String.IsNullOrEmpty(_description1))
                {
                    return _code;
                }
                return _description1;
			}
			set
			{
				CanWriteProperty("Description1", true);
				if (value == null) value = string.Empty;
				if (!_description1.Equals(value))
				{
					_description1 = value;
					PropertyHasChanged("Description1");
				}
			}
		}

		public string Description2
		{
			get
			{
				CanReadProperty("Description2", true);
				return _description2;
			}
			set
			{
				CanWriteProperty("Description2", true);
				if (value == null) value = string.Empty;
				if (!_description2.Equals(value))
				{
					_description2 = value;
					PropertyHasChanged("Description2");
				}
			}
		}

		public bool Boolean1
		{
			get
			{
				CanReadProperty("Boolean1", true);
				return _boolean1;
			}
			set
			{
				CanWriteProperty("Boolean1", true);
				if (!_boolean1.Equals(value))
				{
					_boolean1 = value;
					PropertyHasChanged("Boolean1");
				}
			}
		}

		public bool Boolean2
		{
			get
			{
				CanReadProperty("Boolean2", true);
				return _boolean2;
			}
			set
			{
				CanWriteProperty("Boolean2", true);
				if (!_boolean2.Equals(value))
				{
					_boolean2 = value;
					PropertyHasChanged("Boolean2");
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
                // There is no setter here, so the date changes only through
                // LastModifiedDateString, a fetch or ExecuteUpdate.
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
				if (!_lastModifiedDate.Equals((object)value))
				{
					// Assigning Text parses the string into the date; an empty string leaves the
					// SmartDate empty, and the required rule on LastModifiedDateString then flags
					// it.
					_lastModifiedDate.Text = value;
					PropertyHasChanged("LastModifiedDateString");
				}
			}
		}

		protected override object GetIdValue()
		{
			// CSLA uses this value as the object's identity, and every unsaved object has 0 here
			// until ExecuteInsert stores the ID the procedure returns.
			return _databaseID;
		}

		public string CodeDescConcat
		{
			get
			{
				// Reads the raw field, not the Description1 fallback, so Code "A" with an empty
				// Description1 gives "A - ".
				return string.Format("{0} - {1}", _code, _description1);
			}
		}

		public string PDCShipCodeConcat
        {
            get
            {
                // Description2 "770" with Code "X" gives "YRK,X;"; an unknown Description2 gives
                // ",X;" because PDCAbbreviation then returns empty text.
                return $"{PDCAbbreviation},{_code};";
            }
        }

        public string PDCAbbreviation
        {
			get
			{
				// Matches the exact string, so a value with spaces or an empty value falls to the
				// default; FullPDCDescription switches over the same codes, so a code added to one
				// switch also has to be added to the other.
				switch (_description2)
				{
					case "749":
						return "NAT";
					case "770":
						return "YRK";
					case "772":
						return "RCH";
					case "775":
						return "LAS";
					case "776":
						return "ATL";
					case "777":
						return "DAL";
					case "779":
						return "PRT";
					case "781":
						return "MDW";
					case "807":
						return "MEX";
					case "970":
						return "ECP";
					case "981":
						return "EDM";
                    case "784":
                        return "MEM";
                    default:
						return "";
				}
			}
        }

		public string FullPDCDescription
		{
			get
			{
				// The code is placed before its abbreviation and name, so "770" gives "770 - YRK
				// (York)"; an unknown code returns empty text and does not echo the input.
				switch (_description2)
				{
					case "749":
						return _description2 + " - NAT (National)";
					case "770":
						return _description2 + " - YRK (York)";
					case "772":
						return _description2 + " - RCH (Richmond)";
					case "775":
						return _description2 + " - LAS (Las Vegas)";
					case "776":
						return _description2 + " - ATL (Atlanta)";
					case "777":
						return _description2 + " - DAL (Dallas)";
					case "779":
						return _description2 + " - PRT (Portland)";
					case "781":
						return _description2 + " - MDW (Midwest)";
					case "807":
						return _description2 + " - MEX (Queretero)";
					case "970":
						return _description2 + " - ECP (Eastern Canada)";
					case "981":
						return _description2 + " - EDM (Edmonton)";
                    case "784":
                        return _description2 + " - MEM (Memphis)";
                    default:
						return "";
				}
			}
		}

		#endregion

		#region Validation Rules

		private void AddCustomRules()
		{
		}

        private void AddCommonRules()
        {
            // Rules are bound by property name, so each name must match its property exactly or
            // the rule never runs for it; an InterfaceName of 31 characters, for example, breaks
            // the 30-character limit and makes the object invalid.
            ValidationRules.AddRule(CommonRules.StringRequired, "InterfaceName");
            ValidationRules.AddRule(CommonRules.StringMaxLength,
              new CommonRules.MaxLengthRuleArgs("InterfaceName", 30));

            ValidationRules.AddRule(CommonRules.StringRequired, "CodeType");
            ValidationRules.AddRule(CommonRules.StringMaxLength,
              new CommonRules.MaxLengthRuleArgs("CodeType", 50));

            ValidationRules.AddRule(CommonRules.StringRequired, "Code");
            ValidationRules.AddRule(CommonRules.StringMaxLength,
              new CommonRules.MaxLengthRuleArgs("Code", 50));

            // The descriptions have only length limits, so empty values pass and are then saved as
            // database nulls.
            ValidationRules.AddRule(CommonRules.StringMaxLength,
              new CommonRules.MaxLengthRuleArgs("Description1", 255));

            ValidationRules.AddRule(CommonRules.StringMaxLength,
              new CommonRules.MaxLengthRuleArgs("Description2", 255));

            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(CommonRules.StringMaxLength,
              new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));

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

		#region Factory Methods

		internal static InterfaceCode NewInterfaceCode()
		{
			// The constructor checks the rules at once, so a fresh object starts invalid until
			// InterfaceName, CodeType and Code, which all begin empty, are set.
			return new InterfaceCode();
		}

		internal static InterfaceCode GetInterfaceCode(SafeDataReader dr)
		{
			// The reader must already be on a row; this factory does not advance it.
			return new InterfaceCode(dr);
		}

		private InterfaceCode()
		{
            ValidationRules.CheckRules();
            // As a child the object cannot be saved on its own; the internal Insert, Update and
            // DeleteSelf take their connection from the caller.
            MarkAsChild();
		}

		private InterfaceCode(SafeDataReader dr)
		{
			MarkAsChild();
			Fetch(dr);
		}

		/// <summary>
		/// The order matters: fields are set directly without PropertyHasChanged, MarkOld then
		/// clears the new and dirty flags so a loaded object is not saved again, and CheckRules
		/// runs last against the loaded values.
		/// </summary>
		private void Fetch(SafeDataReader dr)
		{
			// Value properties
			FetchObject(dr);
			// mark old
			MarkOld();
			// check all object rules and property rules
            ValidationRules.CheckRules();
			// get child objects

			FetchChildren(dr);
		}

		private void FetchObject(SafeDataReader dr)
		{
			// SafeDataReader gives 0, empty text or false for null columns, so null descriptions
			// load as empty strings.
			_databaseID = dr.GetInt32("DatabaseID");
			_orgID = dr.GetInt32("OrgID");
			_interfaceID = dr.GetInt32("InterfaceID");
			_interfaceName = dr.GetString("InterfaceName");
			_codeType = dr.GetString("CodeType");
			_code = dr.GetString("Code");
			_description1 = dr.GetString("Description1");
			_description2 = dr.GetString("Description2");
			_boolean1 = dr.GetBoolean("Boolean1");
			_boolean2 = dr.GetBoolean("Boolean2");
			_lastModifiedBy = dr.GetString("Last_Modified_By");
			// Passing the current EmptyIsMin setting means a null column is read with the same
			// empty-date handling as the field's default value.
			_lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
		}

		private void FetchChildren(SafeDataReader dr)
		{
		}
		#endregion

		#region Data Access

		internal void Insert(SqlConnection cn)
		{
			// CSLA objects start out new and dirty, so a freshly created object is inserted even
			// if no property was set.
			if (!IsDirty) return;
			ExecuteInsert(cn);
			// Once the row exists MarkOld clears IsNew and IsDirty, so calling Insert again
			// without further changes returns early.
			MarkOld();
			UpdateChildren(cn);
		}

		private void ExecuteInsert(SqlConnection cn)
		{
			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandType = System.Data.CommandType.StoredProcedure;
				cm.CommandText = "AddInterfaceCode";
				AddInsertParameters(cm);
				cm.ExecuteNonQuery();
				// The cast reads the ID the procedure wrote to @NewDatabaseID; a DBNull there
				// would make the cast throw.
				_databaseID = (int) cm.Parameters["@NewDatabaseID"].Value;
			}
		}

		private void AddInsertParameters(SqlCommand cm)
		{
			cm.Parameters.AddWithValue("@OrgID", _orgID);
			// An InterfaceID of 0 is sent as a database null, so on save 0 stands for no value.
			if (_interfaceID != 0)
			{
				cm.Parameters.AddWithValue("@InterfaceID", _interfaceID);
			}
			else
			{
				cm.Parameters.AddWithValue("@InterfaceID", System.DBNull.Value);
			}
			cm.Parameters.AddWithValue("@InterfaceName", _interfaceName);
			cm.Parameters.AddWithValue("@CodeType", _codeType);
			cm.Parameters.AddWithValue("@Code", _code);
			// Empty descriptions are sent as nulls; on reload SafeDataReader turns them back into
			// empty strings, so the values stay the same across a save and reload.
			if (_description1.Length > 0)
			{
				cm.Parameters.AddWithValue("@Description1", _description1);
			}
			else
			{
				cm.Parameters.AddWithValue("@Description1", System.DBNull.Value);
			}
			if (_description2.Length > 0)
			{
				cm.Parameters.AddWithValue("@Description2", _description2);
			}
			else
			{
				cm.Parameters.AddWithValue("@Description2", System.DBNull.Value);
			}
			cm.Parameters.AddWithValue("@Boolean1", _boolean1);
			cm.Parameters.AddWithValue("@Boolean2", _boolean2);
			cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
			cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
			// The current _databaseID is passed only so the parameter has a value and type;
			// setting the direction to Output lets ExecuteInsert read the procedure's value after
			// the call.
			cm.Parameters.AddWithValue("@NewDatabaseID", _databaseID);
			cm.Parameters["@NewDatabaseID"].Direction = System.Data.ParameterDirection.Output;
		}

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
			// User and time are stamped on the fields just before the parameters are built, so
			// these values are the ones saved; setting the fields directly skips
			// PropertyHasChanged, and MarkOld clears dirtiness after the call anyway.
			_lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
			_lastModifiedDate = new SmartDate(DateTime.Now);
			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandType = System.Data.CommandType.StoredProcedure;
				cm.CommandText = "UpdateInterfaceCode";
				AddUpdateParameters(cm);
				cm.ExecuteNonQuery();
			}
		}

		private void AddUpdateParameters(SqlCommand cm)
		{
			// DatabaseID selects the row to change; unlike the insert, nothing is read back after
			// the call.
			cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
			cm.Parameters.AddWithValue("@OrgID", _orgID);
			if (_interfaceID != 0)
			{
				cm.Parameters.AddWithValue("@InterfaceID", _interfaceID);
			}
			else
			{
				cm.Parameters.AddWithValue("@InterfaceID", System.DBNull.Value);
			}
			cm.Parameters.AddWithValue("@InterfaceName", _interfaceName);
			cm.Parameters.AddWithValue("@CodeType", _codeType);
			cm.Parameters.AddWithValue("@Code", _code);
			if (_description1.Length > 0)
			{
				cm.Parameters.AddWithValue("@Description1", _description1);
			}
			else
			{
				cm.Parameters.AddWithValue("@Description1", System.DBNull.Value);
			}
			if (_description2.Length > 0)
			{
				cm.Parameters.AddWithValue("@Description2", _description2);
			}
			else
			{
				cm.Parameters.AddWithValue("@Description2", System.DBNull.Value);
			}
			cm.Parameters.AddWithValue("@Boolean1", _boolean1);
			cm.Parameters.AddWithValue("@Boolean2", _boolean2);
			cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
			cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
		}

		private void UpdateChildren(SqlConnection cn)
		{
		}

		internal void DeleteSelf(SqlConnection cn)
		{
			// if we're not dirty then don't update the database
			if (!IsDirty) return;

			// if we're new then don't update the database
			if (IsNew) return;

			ExecuteDelete(cn);
			// With the row gone, MarkNew flags the object as new again, so IsNew shows that no
			// database row stands behind it.
			MarkNew();
		}

		private void ExecuteDelete(SqlConnection cn)
		{
			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandType = System.Data.CommandType.StoredProcedure;
				cm.CommandText = "DeleteInterfaceCode";
				// Only the key is sent, so the procedure identifies the row by DatabaseID alone.
				cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
				cm.ExecuteNonQuery();
			}
		}
		#endregion
	}
}
