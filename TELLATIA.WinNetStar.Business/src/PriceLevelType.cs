/*
 * Represents one price level as an editable CSLA child object, either loaded from a SafeDataReader
 * row or built as a lookup-only pair of id and description, and saved through the
 * AddPriceLevelType, UpdatePriceLevelType and DeletePriceLevelType stored procedures. Besides the
 * required and length checks, two custom rules guard Description: ids 1 to 3 must keep fixed
 * descriptions, and each description must be unique, ignoring case, among the items of the parent
 * PriceLevelTypes list. Setters store only real changes and call PropertyHasChanged, which marks
 * the object dirty and reruns these rules. The parent list drives saving by calling DeleteSelf,
 * Insert or Update with its own open connection.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;
using System.Collections.Generic;
using System.Text;

using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Principal;
using System.Security.Cryptography;

namespace TELLATIA.WinNetStar.Business
{
	[Serializable()]
	public class PriceLevelType : BusinessBase<PriceLevelType>
	{
		#region Private Fields

		private int _id;
		private string _description = string.Empty;
		/// <summary>
		/// Defaults to false for new objects and is sent to the database as a plain value, false
		/// included.
		/// </summary>
		private bool _userMaintainable;
		private bool _inactive;
		private string _lastModifiedBy = string.Empty;
		/// <summary>
		/// Starts empty; a SmartDate created with false treats an empty value as the maximum date,
		/// and its DBValue is DBNull, so an insert with no date set sends NULL.
		/// </summary>
		private SmartDate _lastModifiedDate = new SmartDate(false);

		#endregion

		#region Public Properties
		[System.ComponentModel.DataObjectField(true, true)]
		public int Id
		{
			// Read-only outside the class; it changes only when a row is fetched or an insert
			// returns the new id.
			get
			{
				return _id;
			}
		}
		public string Description
		{
			// The getter has no read permission check, unlike most of the other properties.
			get
			{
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
		public bool UserMaintainable
		{
			get
			{
				CanReadProperty("UserMaintainable", true);
				return _userMaintainable;
			}
			set
			{
				CanWriteProperty("UserMaintainable", true);
				if (!_userMaintainable.Equals(value)) 
				{
					_userMaintainable = value;
					PropertyHasChanged("UserMaintainable");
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
				if (! _lastModifiedBy.Equals(value))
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
				if (! _lastModifiedDate.Equals(value))
				{
					_lastModifiedDate.Text = value;
					PropertyHasChanged("LastModifiedDateString");
				}
			}
		}
		#endregion

		#region Base Overrides

		protected override object GetIdValue()
		{
			return _id;
		}

		#endregion
		#region Validation Rules
		
		private void AddCommonRules()
		{
			// Description is limited to 40 characters here; LastModifiedBy may be empty but no
			// longer than 50.
			ValidationRules.AddRule(CommonRules.StringRequired, "Description");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Description", 40));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
		}
		#endregion

		#region Business and Validation Rules

		protected override void AddBusinessRules()
		{
			AddCommonRules();
			AddCustomRules();
		}
		#endregion

		#region Custom Business Rules

		private void AddCustomRules()
		{
			// Priority 0 runs the fixed-name check alongside the common rules, and priority 1
			// places the duplicate check after them.
			ValidationRules.AddRule<PriceLevelType>(ValidateDescription<PriceLevelType>, "Description", 0);
			ValidationRules.AddRule<PriceLevelType>(NoDuplicates<PriceLevelType>, "Description", 1);
		}

		/// <summary>
		/// Ids 1, 2 and 3 must carry exactly "Cost", "List" and "Trade"; the comparison is
		/// case-sensitive, so id 2 named "list" fails, while any other id, including 0 for an
		/// unsaved item, passes.
		/// </summary>
		private static bool ValidateDescription<T>(T target, Csla.Validation.RuleArgs e) where T : PriceLevelType
		{
			// The message is set up front so it is in place on every false return.
			e.Description = "Cannot modify description for first 3 price level types";
			switch (target._id)
			{
				case 1:
					if (target._description != "Cost")
					{
						return false;
					}
					break;
				case 2:
					if (target._description != "List")
					{
						return false;
					}
					break;
				case 3:
					if (target._description != "Trade")
					{
						return false;
					}
					break;
			}
			return true;
		}

		/// <summary>
		/// Compares the trimmed description with every sibling in the parent list, ignoring case,
		/// so "cost" collides with "Cost"; an item without a parent always passes.
		/// </summary>
		private static bool NoDuplicates<T>(T target, Csla.Validation.RuleArgs e) where T : PriceLevelType
		{
			PriceLevelTypes objects = (PriceLevelTypes)target.Parent;
			if (objects != null)
			{
				foreach (PriceLevelType obj in objects)
				{
					if (obj.Description.ToUpper() == target._description.ToUpper())
					{
						// The item itself is in the list, so it must be skipped to avoid matching
						// its own description.
						if (obj != target)
						{
							e.Description = "Price Level Description must be unique";
							return false;
						}
					}
				}
			}
			return true;
		}
		#endregion

		#region Factory Methods

		internal static PriceLevelType NewPriceLevelType()
		{
			return new PriceLevelType();
		}
		/// <summary>
		/// Builds a bare id and description pair without trimming, rule checks or marking as a
		/// child; Add_ForLookupOnly in the list uses it.
		/// </summary>
		internal static PriceLevelType GetPriceLevelType_ForLookupOnly(int id, string type)
	    {
			return new PriceLevelType(id, type);
	    }

		#region Constructors
		private PriceLevelType(int id, string type)
		{
			_id = id;
			_description = type;
		}
		internal static PriceLevelType GetPriceLevelType(SafeDataReader dr)
		{
			return new PriceLevelType(dr);    }

		/// <summary>
		/// Checks rules at once, so a new item starts invalid because its Description is empty.
		/// </summary>
		private PriceLevelType()
		{
			/* require use of factory method */
			ValidationRules.CheckRules();
			MarkAsChild();
		}
		private PriceLevelType(SafeDataReader dr)
		{
			MarkAsChild();
			Fetch(dr);
		}

		#endregion

		#region DataAccess

		/// <summary>
		/// Fields are loaded first, then MarkOld clears the new and dirty flags, then rules are
		/// checked against the stored values.
		/// </summary>
		private void Fetch(SafeDataReader dr)
		{
			// value properties
			FetchObject(dr);
			// mark old
			MarkOld();
			// check all object rules and property rules
			ValidationRules.CheckRules();	
			// get child collections
			FetchChildren(dr);	
		}
		private void FetchObject(SafeDataReader dr)
		{
			_id = dr.GetInt32("Price_Level_Type_ID");
			_description = dr.GetString("Description");
			_userMaintainable = dr.GetBoolean("User_Maintainable");
			_inactive = dr.GetBoolean("Inactive");
			_lastModifiedBy = dr.GetString("Last_Modified_By");
			_lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
		}
		private void FetchChildren(SafeDataReader dr)
		{
		}
		internal void Insert(SqlConnection cn)
		{
			// if we're not dirty then don't update the database
			if (!this.IsDirty) return;

			ExecuteInsert(cn);
			// mark ourselves as old
			MarkOld();
			// update child objects
			UpdateChildren(cn);
		}
		private void ExecuteInsert(SqlConnection cn)
		{
			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "AddPriceLevelType";

				AddInsertParameters(cm);
				
				cm.ExecuteNonQuery();
				// The procedure must fill this output; a DBNull would make the int cast throw.
				_id = (int)cm.Parameters["@NewPrice_Level_Type_ID"].Value;
			}
		}
		private void AddInsertParameters(SqlCommand cm)
		{
			cm.Parameters.AddWithValue("@Description", _description);
			cm.Parameters.AddWithValue("@User_Maintainable", _userMaintainable);
			cm.Parameters.AddWithValue("@Inactive", _inactive);
			// An empty modifier is sent as NULL; new items never set it, so an insert without a
			// LastModifiedBy value stores NULL.
			if(_lastModifiedBy.Length > 0)
			{
				cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
			}
			else
			{
				cm.Parameters.AddWithValue("@Last_Modified_By", DBNull.Value);
			}
			cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
			cm.Parameters.AddWithValue("@NewPrice_Level_Type_ID", _id);
			cm.Parameters["@NewPrice_Level_Type_ID"].Direction = ParameterDirection.Output;
		}
		/// <summary>
		/// Writes only dirty items; ExecuteUpdate first stamps the current user and time.
		/// </summary>
		internal void Update(SqlConnection cn)
		{
			// if we're not dirty then don't update the database			
			if (!this.IsDirty) return;

			if (base.IsDirty)
			{
				ExecuteUpdate(cn);
				// mark ourselves as old
				MarkOld();
			}
			// update child objects
			UpdateChildren(cn);
		}
		private void ExecuteUpdate(SqlConnection cn)
		{
			// Assigned straight to the fields, so no rules or change events run for this stamp.
			_lastModifiedDate = new SmartDate(System.DateTime.Now);
			_lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;

			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "UpdatePriceLevelType";

				AddUpdateParameters(cm);

				cm.ExecuteNonQuery();
			}
		}
		private void AddUpdateParameters(SqlCommand cm)
		{
			cm.Parameters.AddWithValue("@Price_Level_Type_ID", _id);
			cm.Parameters.AddWithValue("@Description", _description);
			cm.Parameters.AddWithValue("@User_Maintainable", _userMaintainable);
			cm.Parameters.AddWithValue("@Inactive", _inactive);
			if (_lastModifiedBy.Length > 0)
			{
				cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
			}
			else
			{
				cm.Parameters.AddWithValue("@Last_Modified_By", DBNull.Value);
			}
			cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
		}
		private void UpdateChildren(SqlConnection cn)
		{
		}
		/// <summary>
		/// Skips clean or unsaved items; after deleting, MarkNew makes a later save insert the row
		/// again.
		/// </summary>
		internal void DeleteSelf(SqlConnection cn)
		{
			// if we're not dirty then don't update the database
			if (!this.IsDirty) return;
			// if we're new then don't update the database
			if (base.IsNew) return;
			ExecuteDelete(cn);
			MarkNew();
		}
		private void ExecuteDelete(SqlConnection cn)
		{
			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandType = CommandType.
					StoredProcedure;
				cm.CommandText = "DeletePriceLevelType";
				cm.Parameters.AddWithValue("@Price_Level_Type_ID", _id);
				cm.ExecuteNonQuery();
			}
		}
		#endregion

		#endregion
	}
}
