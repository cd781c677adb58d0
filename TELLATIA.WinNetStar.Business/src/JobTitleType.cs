/*
 * Holds one editable job title type row as a child of a JobTitleTypes list. It is loaded through
 * Fetch and saved through Insert, Update or DeleteSelf, each using a stored procedure on a
 * connection the parent opens. A new item gets a temporary negative id from a counter shared by
 * all instances, and the insert later replaces it with the database key. Validation checks only
 * length, presence and case-insensitive uniqueness of Description among its siblings, and the
 * sibling part applies only once the item has a parent list.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Threading;
using Csla;
using Csla.Data;
using Csla.Serialization;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
	[Serializable]
	public class JobTitleType : BusinessBase<JobTitleType>
	{
		#region Business Properties and Methods

		/// <summary>
		/// This counter is shared by every instance in the process. Each new object decrements it,
		/// so successive new items get -1, -2, -3 and so on and never share an id.
		/// </summary>
		private static int _lastId;
		private int _id;
		private string _description = string.Empty;
		/// <summary>
		/// New job title types start out as user-maintainable.
		/// </summary>
		private bool _userMaintainable = true;
		private bool _inactive = false;
		/// <summary>
		/// Both audit values are set at construction. Inserts send them unchanged, while
		/// ExecuteUpdate refreshes them before each update.
		/// </summary>
		private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
		private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);

		[DataObjectField(true, true)]
		public int Id
		{
			get
			{
				// Passing true makes CanReadProperty throw when read access is denied; every
				// accessor below uses the same guard.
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
				if (value == null) value = string.Empty;
				// Null becomes empty and the text is trimmed before comparing, so padding alone
				// never marks the object dirty.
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
					// Assigning Text parses the string, keeping LastModifiedDate and this property
					// in step.
					_lastModifiedDate.Text = value;
					PropertyHasChanged("LastModifiedDateString");
				}
			}
		}

		protected override object GetIdValue()
		{
			// For a new item this returns the temporary negative id until the insert replaces it,
			// so unsaved items stay distinguishable.
			return _id;
		}

		#region Validation Rules

		private void AddCommonRules()
		{
			ValidationRules.AddRule(CommonRules.StringRequired, "Description");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Description", 50));
			// Description is required and limited to 50 characters, and LastModifiedBy to 50 as
			// well.
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
		}

		protected override void AddBusinessRules()
		{
			AddCommonRules();
			AddCustomRules();
		}

		private void AddCustomRules()
		{
			ValidationRules.AddRule<JobTitleType>(NoDuplicates, "Description");
		}

		private static bool NoDuplicates<T>(T target, RuleArgs e) where T : JobTitleType
		{
			// when the object is added to a collection Parent is set to that collection
			JobTitleTypes parent = (JobTitleTypes)target.Parent;
			if (parent != null)
			{
				foreach (JobTitleType item in parent)
				{
					// The comparison is case-insensitive, so "Manager" and "MANAGER" clash. The
					// item != target test skips the object itself, and only the target is marked
					// broken.
					if (item.Description.ToUpper() == target._description.ToUpper() && item != target)
					{
						e.Description = "Job Title Type Description must be unique";
						return false;
					}
				}
			}
			return true;
		}

		#endregion

		#endregion

		#region Factory Methods

		internal static JobTitleType NewJobTitleType()
		{
			return new JobTitleType();
		}

		internal static JobTitleType GetJobTitleType(SafeDataReader dr)
		{
			return new JobTitleType(dr);
		}

		private JobTitleType()
		{ /* Require use of factory method */
			// CheckRules flags the empty Description right away, and MarkAsChild leaves saving to
			// the parent list.
			ValidationRules.CheckRules();
			MarkAsChild();
			// Interlocked keeps the decrement atomic, so two threads creating items at once get -1
			// and -2 rather than both getting -1.
			_id = Interlocked.Decrement(ref _lastId);
		}

		private JobTitleType(SafeDataReader dr)
		{
			MarkAsChild();
			Fetch(dr);
		}

		private void Fetch(SafeDataReader dr)
		{
			// Value properties
			FetchObject(dr);
			// MarkOld clears the new and dirty flags so the row is updated, not inserted, on save;
			// checking rules afterwards exposes stored data that breaks them.
			MarkOld();
			ValidationRules.CheckRules();
			// child objects
			FetchAndUpdateExtraData(dr);
		}

		private void FetchObject(SafeDataReader dr)
		{
			_id = dr.GetInt32("Job_Title_Type_ID");
			_description = dr.GetString("Description");
			_userMaintainable = dr.GetBoolean("User_Maintainable");
			_inactive = dr.GetBoolean("Inactive");
			_lastModifiedBy = dr.GetString("Last_Modified_By");
			// A null column yields an empty SmartDate that uses the field's existing EmptyIsMin
			// setting.
			_lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
		}

		// called to manage any child collections
		private void FetchAndUpdateExtraData(SafeDataReader dr)
		{
		}

		#endregion

		#region Data Access - Insert, Update, Delete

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
				cm.CommandText = "AddJobTitleType";

				AddInsertParameters(cm);

				cm.ExecuteNonQuery();
				// The generated key replaces the temporary id, so an item created as -2 takes its
				// stored key here.
				_id = (int)cm.Parameters["@NewJob_Title_Type_ID"].Value;
			}
		}

		private void AddInsertParameters(SqlCommand cm)
		{
			cm.Parameters.AddWithValue("@Description", _description);
			cm.Parameters.AddWithValue("@User_Maintainable", _userMaintainable);
			cm.Parameters.AddWithValue("@Inactive", _inactive);
			// An empty user name is written as NULL.
			if (_lastModifiedBy.Length > 0)
				cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
			else
				cm.Parameters.AddWithValue("@Last_Modified_By", DBNull.Value);
			cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
			// The temporary negative id only types the output parameter; the procedure supplies
			// its value.
			cm.Parameters.AddWithValue("@NewJob_Title_Type_ID", _id).Direction = System.Data.ParameterDirection.Output;
		}

		internal void Update(SqlConnection cn)
		{
			if (!IsDirty) return;

			if (base.IsDirty)
			{
				ExecuteUpdate(cn);
				// Clearing the dirty flag here stops an unchanged item from being written again.
				MarkOld();
			}
			UpdateChildren(cn);
		}

		private void ExecuteUpdate(SqlConnection cn)
		{
			// The audit stamp is refreshed immediately before the write, so the row records the
			// saving user and time.
			_lastModifiedDate = new SmartDate(DateTime.Now);
			_lastModifiedBy = ApplicationContext.User.Identity.Name;

			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandType = System.Data.CommandType.StoredProcedure;
				cm.CommandText = "UpdateJobTitleType";

				AddUpdateParameters(cm);

				cm.ExecuteNonQuery();
			}
		}

		private void AddUpdateParameters(SqlCommand cm)
		{
			cm.Parameters.AddWithValue("@Job_Title_Type_ID", _id);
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
			// After deletion the object is marked new, so saving it again would insert it.
			MarkNew();
		}

		private void ExecuteDelete(SqlConnection cn)
		{
			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandType = System.Data.CommandType.StoredProcedure;
				cm.CommandText = "DeleteJobTitleType";
				cm.Parameters.AddWithValue("@Job_Title_Type_ID", _id);
				cm.ExecuteNonQuery();
			}
		}

		#endregion
	}
}
