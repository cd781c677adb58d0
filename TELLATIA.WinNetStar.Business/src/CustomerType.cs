/*
 * Holds one editable customer type row as a child object. Factory methods build it either empty or
 * from a SafeDataReader row. Validation rules guard the description, and Insert, Update and
 * DeleteSelf write the row back through stored procedures on a connection the caller has already
 * opened. Reading runs GetCustomerType, then Fetch, then FetchObject, followed by MarkOld and a
 * rule check, so a loaded item starts clean but still shows any broken rule. Saving branches on
 * IsNew and IsDirty: a new item is inserted and takes its id from an output parameter, and MarkOld
 * then sends later saves to Update.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using Csla;
using Csla.Core;
using Csla.Data;
using Csla.Serialization;
using Csla.Validation;
using System.Text;

namespace TELLATIA.WinNetStar.Business
{
	[Serializable]
	public class CustomerType : BusinessBase<CustomerType>
	{
		private int _id;
		private string _description = string.Empty;
		private bool _userMaintainable = false;
		private bool _inactive = false;
		/// <summary>
		/// These two audit values are captured when the object is built. An insert sends them as
		/// they are, while ExecuteUpdate overwrites both with the current user and time before each
		/// update.
		/// </summary>
		private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
		private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);

		[DataObjectField(true, true)]
		public int Id
		{
			get
			{
				// Passing true makes CanReadProperty throw, instead of returning false, when the
				// current user may not read the value; every getter and setter below follows the
				// same pattern.
				CanReadProperty("Id", true);
				return _id;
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
				// Null becomes empty and the text is trimmed, so "  Retail " and "Retail" count as
				// equal and no change is raised. PropertyHasChanged marks the object dirty and
				// reruns the Description rules.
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
				// SmartDate exposes both a DateTime and a text form; LastModifiedDateString below
				// writes the same field through its text.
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
					// Setting Text parses the string into the SmartDate, so this setter and
					// LastModifiedDate always reflect one value.
					_lastModifiedDate.Text = value;
					PropertyHasChanged("LastModifiedDateString");
				}
			}
		}
		protected override object GetIdValue()
		{
			// Until ExecuteInsert stores the database key, every new CustomerType returns 0 here.
			return _id;
		}
		private void AddCommonRules()
		{
			ValidationRules.AddRule(CommonRules.StringRequired, "Description");
			// Both strings are capped at 50 characters. An empty Description breaks the required
			// rule, so a freshly created item stays invalid until a description is set.
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Description", 50));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
		}

		protected override void AddBusinessRules()
		{
			AddCommonRules();
			AddCustomRules();
		}

		private void AddCustomRules()
		{
			ValidationRules.AddRule<CustomerType>(ValidateDescription, "Description");
			ValidationRules.AddRule<CustomerType>(NoDuplicates, "Description");
		}

		private static bool ValidateDescription<T>(T target, RuleArgs e) where T : CustomerType
		{
			// The message is set up front because it is shown only when the rule returns false.
			e.Description = "Cannot modify description for this customer type";

			// Only ids equal to the Internal or Warranty values of Customer.LCustomerType are
			// locked. Renaming the Internal row to "In-house" fails, and so does "internal",
			// because the comparison is case-sensitive. Any other id passes.
			switch (target._id)
			{
				case (int)Customer.LCustomerType.Internal:
					if (target._description != "Internal")
						return false;
					break;
				case (int)Customer.LCustomerType.Warranty:
					if (target._description != "Warranty")
						return false;
					break;
			}
			return true;
		}

		private static bool NoDuplicates<T>(T target, RuleArgs e) where T : CustomerType
		{
			// when the object is added to a collection Parent is set to that collection
			CustomerTypes parent = (CustomerTypes)target.Parent;
			if (parent != null)
			{
				foreach (CustomerType item in parent)
				{
					// ToUpper makes the check case-insensitive, so "Retail" and "RETAIL" clash.
					// The item != target test keeps the object from matching itself, and the
					// broken rule is recorded only on the target.
					if (item.Description.ToUpper() == target._description.ToUpper() && item != target)
					{
						e.Description = "Customer Type Description must be unique";
						return false;
					}
				}
			}
			return true;
		}

		internal static CustomerType NewCustomerType()
		{
			return new CustomerType();
		}
		internal static CustomerType GetCustomerType(SafeDataReader dr)
		{
			return new CustomerType(dr);
		}
		private CustomerType()
		{ /* Require use of factory method */
			// Rules run at creation so the empty Description is flagged at once. MarkAsChild
			// leaves saving to the parent list instead of this object.
			ValidationRules.CheckRules();
			MarkAsChild();
		}
		private CustomerType(SafeDataReader dr)
		{
			MarkAsChild();
			Fetch(dr);
		}
		private void Fetch(SafeDataReader dr)
		{
			FetchObject(dr);
			// MarkOld clears the new and dirty flags, so a loaded row is later updated rather than
			// inserted. CheckRules runs afterwards so stored data that breaks a rule shows as
			// invalid.
			MarkOld();
			ValidationRules.CheckRules();
			FetchAndUpdateExtraData(dr);
		}
		private void FetchObject(SafeDataReader dr)
		{
			_id = dr.GetInt32("Customer_Type_ID");
			_description = dr.GetString("Description");
			_userMaintainable = dr.GetBoolean("User_Maintainable");
			_inactive = dr.GetBoolean("Inactive");
			_lastModifiedBy = dr.GetString("Last_Modified_By");
			// Passing the field's current EmptyIsMin setting keeps the same empty-date handling
			// when the column is null.
			_lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
		}

		// called to manage any child collections
		private void FetchAndUpdateExtraData(SafeDataReader dr)
		{
		}

		internal void Insert(SqlConnection cn)
		{
			if (!IsDirty) return;

			ExecuteInsert(cn);
			MarkOld();
			UpdateChildren(cn);
		}

		private void ExecuteInsert(SqlConnection cn)
		{
			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandType = System.Data.CommandType.StoredProcedure;
				cm.CommandText = "AddCustomerType";

				AddInsertParameters(cm);

				cm.ExecuteNonQuery();
				// After execution the output parameter holds the generated key; the int cast
				// throws if the procedure leaves it null.
				_id = (int)cm.Parameters["@NewCustomer_Type_ID"].Value;
			}
		}

		private void AddInsertParameters(SqlCommand cm)
		{
			cm.Parameters.AddWithValue("@Description", _description);
			cm.Parameters.AddWithValue("@User_Maintainable", _userMaintainable);
			cm.Parameters.AddWithValue("@Inactive", _inactive);
			// An empty user name is stored as NULL rather than as an empty string.
			if (_lastModifiedBy.Length > 0)
				cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
			else
				cm.Parameters.AddWithValue("@Last_Modified_By", DBNull.Value);
			cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
			// The current _id only gives the output parameter its int type; the procedure
			// overwrites its value.
			cm.Parameters.AddWithValue("@NewCustomer_Type_ID", _id).Direction = System.Data.ParameterDirection.Output;
		}

		internal void Update(SqlConnection cn)
		{
			if (!IsDirty) return;

			if (IsDirty)
			{
				ExecuteUpdate(cn);
				// MarkOld clears the dirty flag, so saving again without edits sends nothing.
				MarkOld();
			}
			UpdateChildren(cn);
		}

		private void ExecuteUpdate(SqlConnection cn)
		{
			// Stamping right before the write records the saving user and time. These fields
			// change without PropertyHasChanged, so no rules rerun for them.
			_lastModifiedDate = new SmartDate(DateTime.Now);
			_lastModifiedBy = ApplicationContext.User.Identity.Name;

			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandType = System.Data.CommandType.StoredProcedure;
				cm.CommandText = "UpdateCustomerType";

				AddUpdateParameters(cm);

				cm.ExecuteNonQuery();
			}
		}

		private void AddUpdateParameters(SqlCommand cm)
		{
			cm.Parameters.AddWithValue("@Customer_Type_ID", _id);
			cm.Parameters.AddWithValue("@Description", _description);
			cm.Parameters.AddWithValue("@User_Maintainable", _userMaintainable);
			cm.Parameters.AddWithValue("@Inactive", _inactive);
			if (_lastModifiedBy.Length > 0)
				cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
			else
				cm.Parameters.AddWithValue("@Last_Modified_By", DBNull.Value);
			cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
		}

		// called to manage any child collections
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
			// MarkNew flags the object as no longer stored, so a later save would treat it as an
			// insert.
			MarkNew();
		}

		private void ExecuteDelete(SqlConnection cn)
		{
			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandType = System.Data.CommandType.StoredProcedure;
				cm.CommandText = "DeleteCustomerType";
				cm.Parameters.AddWithValue("@Customer_Type_ID", _id);
				cm.ExecuteNonQuery();
			}
		}
	}
}
