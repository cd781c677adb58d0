/*
 * Holds one editable filter record as a CSLA child object that a parent list saves inside its
 * transaction. Items come from NewEntityFilterItem, which starts them new with rules checked, or
 * from GetEntityFilterItem, which loads a reader row and marks the item old. Setters record
 * changes through PropertyHasChanged. The parent then calls Insert, Update or DeleteSelf, and each
 * runs a stored procedure on the shared transaction and resets the new/old state afterward. Empty
 * optional strings are written as database nulls, and the reader turns nulls back into empty
 * strings.
 */
#region Using Directives

using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

#endregion

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// EntityFilterItem Entity Object.
	/// </summary>
	[Serializable()]
	public class EntityFilterItem : BusinessBase<EntityFilterItem>
	{
		#region Private Declarations

		private int _id = 0;
		private int _locationID = 0;
		private string _filterType = string.Empty;
		private string _name = string.Empty;
		private string _description = string.Empty;
		private bool _inactive = false;
		/// <summary>
		/// Taken from the current user when the object is constructed; inserts write this value,
		/// while updates restamp it from the current user.
		/// </summary>
		private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
		/// <summary>
		/// Like the user name, this is stamped at construction and replaced with the current time
		/// by each update.
		/// </summary>
		private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);
		private string _filter = string.Empty;
		private string _sqlStatement = string.Empty;
		private string _listLayout = string.Empty;

		#endregion
		#region Public Properties
		/// <summary>
		/// Gets the value for the property Id.
		/// </summary>
		[System.ComponentModel.DataObjectField(true, true)]
		public int Id
		{
			get
			{
				return _id;
			}
		}
		/// <summary>
		/// Gets and sets the LocationID property.
		/// </summary>
		public int LocationID
		{
			get
			{
				return _locationID;
			}
			set
			{
				if (!_locationID.Equals(value))
				{
					_locationID = value;
					PropertyHasChanged("LocationID");
				}
			}
		}
		/// <summary>
		/// Gets and sets the FilterType property.
		/// </summary>
		public string FilterType
		{
			get
			{
				return _filterType;
			}
			set
			{
				// Null becomes empty so the field never holds null and the Equals call below
				// cannot fail; the other string setters follow the same pattern, and
				// PropertyHasChanged runs only on a real change.
				if (value == null)
					value = string.Empty;
				if (!_filterType.Equals(value))
				{
					_filterType = value;
					PropertyHasChanged("FilterType");
				}
			}
		}
		/// <summary>
		/// Gets and sets the Name property.
		/// </summary>
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				if (value == null)
					value = string.Empty;
				if (!_name.Equals(value))
				{
					_name = value;
					PropertyHasChanged("Name");
				}
			}
		}
		/// <summary>
		/// Gets and sets the Description property.
		/// </summary>
		public string Description
		{
			get
			{
				return _description;
			}
			set
			{
				if (value == null)
					value = string.Empty;
				if (!_description.Equals(value))
				{
					_description = value;
					PropertyHasChanged("Description");
				}
			}
		}
		/// <summary>
		/// Gets and sets the Inactive property.
		/// </summary>
		public bool Inactive
		{
			get
			{
				return _inactive;
			}
			set
			{
				if (!_inactive.Equals(value))
				{
					_inactive = value;
					PropertyHasChanged("Inactive");
				}
			}
		}
		/// <summary>
		/// Gets and sets the LastModifiedBy property.
		/// </summary>
		public string LastModifiedBy
		{
			get
			{
				return _lastModifiedBy;
			}
			set
			{
				if (value == null)
					value = string.Empty;
				if (!_lastModifiedBy.Equals(value))
				{
					_lastModifiedBy = value;
					PropertyHasChanged("LastModifiedBy");
				}
			}
		}
		/// <summary>
		/// Gets the LastModifiedDate property.
		/// </summary>
		public DateTime LastModifiedDate
		{
			get
			{
				return _lastModifiedDate.Date;
			}
		}
		/// <summary>
		/// Gets and sets the LastModifiedDate property.
		/// </summary>
		public string LastModifiedDateString
		{
			get
			{
				return _lastModifiedDate.Text;
			}
			set
			{
				if (value == null)
					value = string.Empty;
				if (!_lastModifiedDate.Equals(value))
				{
					// SmartDate is a struct held in a field, so setting Text changes the stored
					// date in place.
					_lastModifiedDate.Text = value;
					PropertyHasChanged("LastModifiedDateString");
				}
			}
		}
		/// <summary>
		/// Gets and sets the Filter property.
		/// </summary>
		public string Filter
		{
			get
			{
				return _filter;
			}
			set
			{
				if (value == null)
					value = string.Empty;
				if (!_filter.Equals(value))
				{
					_filter = value;
					PropertyHasChanged("Filter");
				}
			}
		}
		/// <summary>
		/// Gets and sets the SQLStatement property.
		/// </summary>
		public string SQLStatement
		{
			get
			{
				return _sqlStatement;
			}
			set
			{
				if (value == null)
					value = string.Empty;
				if (!_sqlStatement.Equals(value))
				{
					_sqlStatement = value;
					PropertyHasChanged("SQLStatement");
				}
			}
		}
		/// <summary>
		/// Gets and sets the ListLayout property.
		/// </summary>
		public string ListLayout
		{
			get
			{
				return _listLayout;
			}
			set
			{
				if (value == null)
					value = string.Empty;
				if (!_listLayout.Equals(value))
				{
					_listLayout = value;
					PropertyHasChanged("ListLayout");
				}
			}
		}
		#endregion

		#region Business Methods
		/// <summary>
		/// Returns the Primary Key
		/// </summary>
		protected override object GetIdValue()
		{
			// Zero for an item not yet inserted; Insert replaces it with the database-assigned ID.
			return _id;
		}
		#region Data Access Portal
		/// <summary>
		/// FilterType and Name start empty and are required, so a fresh item fails validation until
		/// both are set.
		/// </summary>
		private EntityFilterItem()
		{
			// Prevent direct creation
			ValidationRules.CheckRules();
			MarkAsChild();
		}
		private EntityFilterItem(SafeDataReader dr)
		{
			MarkAsChild();
			Fetch(dr);
		}
		private void Fetch(SafeDataReader dr)
		{
			FetchObject(dr);
			// The fields were set directly, bypassing PropertyHasChanged, so MarkOld clears the
			// new and dirty flags and the loaded item is not saved again unless edited; rules are
			// then checked against the loaded values.
			MarkOld();
			ValidationRules.CheckRules();
			FetchChildren(dr);
		}
		private void FetchObject(SafeDataReader dr)
		{
			// SafeDataReader returns empty strings, zero and false for null columns, so none of
			// these assignments sees a null.
			_id = Convert.ToInt32(dr.GetInt32("ID"));
			_locationID = Convert.ToInt32(dr.GetInt32("LocationID"));
			_filterType = Convert.ToString(dr.GetString("FilterType"));
			_name = Convert.ToString(dr.GetString("Name"));
			_description = Convert.ToString(dr.GetString("Description"));
			_inactive = Convert.ToBoolean(dr.GetBoolean("Inactive"));
			_lastModifiedBy = Convert.ToString(dr.GetString("LastModifiedBy"));
			// A null column yields an empty SmartDate that keeps the field's current empty-is-min
			// setting.
			_lastModifiedDate = dr.GetSmartDate("LastModifiedDate", _lastModifiedDate.EmptyIsMin);
			_filter = Convert.ToString(dr.GetString("Filter"));
			_sqlStatement = Convert.ToString(dr.GetString("SQLStatement"));
			_listLayout = Convert.ToString(dr.GetString("ListLayout"));
		}
		private void FetchChildren(SafeDataReader dr)	{}
		internal void Insert(SqlTransaction tr, EntityFilterItems parent)
		{
			if (!IsDirty)
				return;
			// If the procedure fails, the exception skips MarkOld and the item stays new, so a
			// retry inserts again.
			ExecuteInsert(tr, parent);
			MarkOld();
			// update child objects
			UpdateChildren(tr);
		}
		private void ExecuteInsert(SqlTransaction tr, EntityFilterItems parent)
		{
			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandTimeout = 0;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "AddEntityFilter";
				AddInsertParameters(cm, parent);
				cm.ExecuteNonQuery();
				// Reads the ID that the procedure returned through the output parameter; the cast
				// needs an integer there, and a database null would throw.
				_id = (int) cm.Parameters["@NewID"].Value;
			}
		}
		private void AddInsertParameters(SqlCommand cm, EntityFilterItems parent)
		{
			cm.Parameters.AddWithValue("@LocationID", _locationID);
			cm.Parameters.AddWithValue("@FilterType", _filterType);
			cm.Parameters.AddWithValue("@Name", _name);
			// Empty optional text goes to the database as null; on a later fetch SafeDataReader
			// turns it back into an empty string, so the value round-trips.
			if (_description.Length > 0)
			{
				cm.Parameters.AddWithValue("@Description", _description);
			}
			else
			{
				cm.Parameters.AddWithValue("@Description", System.DBNull.Value);
			}
			cm.Parameters.AddWithValue("@Inactive", _inactive);
			cm.Parameters.AddWithValue("@LastModifiedBy", _lastModifiedBy);
			// DBValue sends an empty date as a database null rather than as a minimum date.
			cm.Parameters.AddWithValue("@LastModifiedDate", _lastModifiedDate.DBValue);
			if (_filter.Length > 0)
			{
				cm.Parameters.AddWithValue("@Filter", _filter);
			}
			else
			{
				cm.Parameters.AddWithValue("@Filter", System.DBNull.Value);
			}
			if (_sqlStatement.Length > 0)
			{
				cm.Parameters.AddWithValue("@SQLStatement", _sqlStatement);
			}
			else
			{
				cm.Parameters.AddWithValue("@SQLStatement", System.DBNull.Value);
			}
			if (_listLayout.Length > 0)
			{
				cm.Parameters.AddWithValue("@ListLayout", _listLayout);
			}
			else
			{
				cm.Parameters.AddWithValue("@ListLayout", System.DBNull.Value);
			}
			// Sent with the current ID only to create the parameter; the Output direction makes
			// the procedure's assigned value readable after execution.
			cm.Parameters.AddWithValue("@NewID", _id);
			cm.Parameters["@NewID"].Direction = ParameterDirection.Output;
		}
		internal void Update(SqlTransaction tr, EntityFilterItems parent)
		{
			if (!IsDirty)
				return;
			if (base.IsDirty)
			{
				ExecuteUpdate(tr, parent);
				// Clearing the dirty flag after a successful update keeps the same changes from
				// being written twice.
				MarkOld();
			}

			// update child objects
			UpdateChildren(tr);
		}
		private void ExecuteUpdate(SqlTransaction tr, EntityFilterItems parent)
		{
			// The audit fields are restamped before the parameters are built, so the update
			// records who saved the item and when, rather than the loaded values.
			_lastModifiedBy = ApplicationContext.User.Identity.Name;
			_lastModifiedDate = new SmartDate(DateTime.Now);
			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandTimeout = 0;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "UpdateEntityFilter";
				AddUpdateParameters(cm, parent);
				cm.ExecuteNonQuery();
			}
		}
		private void AddUpdateParameters(SqlCommand cm, EntityFilterItems parent)
		{
			cm.Parameters.AddWithValue("@ID", _id);
			cm.Parameters.AddWithValue("@LocationID", _locationID);
			cm.Parameters.AddWithValue("@FilterType", _filterType);
			cm.Parameters.AddWithValue("@Name", _name);
			if (_description.Length > 0)
			{
				cm.Parameters.AddWithValue("@Description", _description);
			}
			else
			{
				cm.Parameters.AddWithValue("@Description", System.DBNull.Value);
			}
			cm.Parameters.AddWithValue("@Inactive", _inactive);
			cm.Parameters.AddWithValue("@LastModifiedBy", _lastModifiedBy);
			cm.Parameters.AddWithValue("@LastModifiedDate", _lastModifiedDate.DBValue);
			if (_filter.Length > 0)
			{
				cm.Parameters.AddWithValue("@Filter", _filter);
			}
			else
			{
				cm.Parameters.AddWithValue("@Filter", System.DBNull.Value);
			}
			if (_sqlStatement.Length > 0)
			{
				cm.Parameters.AddWithValue("@SQLStatement", _sqlStatement);
			}
			else
			{
				cm.Parameters.AddWithValue("@SQLStatement", System.DBNull.Value);
			}
			if (_listLayout.Length > 0)
			{
				cm.Parameters.AddWithValue("@ListLayout", _listLayout);
			}
			else
			{
				cm.Parameters.AddWithValue("@ListLayout", System.DBNull.Value);
			}
		}
		private void UpdateChildren(SqlTransaction tr)
		{ }
		internal void DeleteSelf(SqlTransaction tr)
		{
			// Only an item that is dirty and already stored is deleted; a new item was never
			// written, so there is no row to remove.
			if (!IsDirty)
				return;
			if (this.IsNew)
				return;
			// if we're not dirty then don't update the database
			// if we're new then don't update the database
			ExecuteDelete(tr);
			// After deletion the item is marked new, which also makes it dirty, so saving it again
			// would insert a fresh row.
			MarkNew();
		}
		private void ExecuteDelete(SqlTransaction tr)
		{
			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "DeleteEntityFilterItem";
				cm.Parameters.AddWithValue("@ID", _id);
				cm.ExecuteNonQuery();
			}
		}

		#endregion
		#region Authorization Rules

		private void AddCustomRules()
		{
		}

		private void AddCommonRules()
		{
			// Worked example: a Name of 101 characters breaks the 100-character rule and leaves
			// IsValid false; Filter, SQLStatement and ListLayout carry no rules at all.
			ValidationRules.AddRule(CommonRules.StringRequired, "FilterType");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("FilterType", 50));
			ValidationRules.AddRule(CommonRules.StringRequired, "Name");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Name", 100));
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
		#endregion

		#endregion  //Business Methods
		#region Factory Methods

		/// <summary>
		/// There are two ways to obtain an item: this one for a new child, and GetEntityFilterItem
		/// for one read from the current reader row.
		/// </summary>
		internal static EntityFilterItem NewEntityFilterItem()
		{
			return new EntityFilterItem();
		}

		/// <summary>
		/// The reader must already be positioned on a row; this call reads only that row and does
		/// not advance the reader.
		/// </summary>
		internal static EntityFilterItem GetEntityFilterItem(SafeDataReader dr)
		{
			return new EntityFilterItem(dr);
		}

		#endregion
	}
}
