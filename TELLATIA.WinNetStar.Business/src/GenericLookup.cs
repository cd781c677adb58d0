using System;

namespace TELLATIA.WinNetStar.Business
{

	#region GenericItem

	/// <summary>
	/// GenericItem (editable child object).<br/>
	/// This is a generated base class of <see cref="GenericItem"/> business object.
	/// </summary>
	[Serializable]
	public class GenericItem : Csla.BusinessBase<GenericItem>
	{
        private string _description = string.Empty;
        private bool _userMaintainable = true;
        /// <summary>
        /// Captured from the current user when the object is constructed; Fetch and ExecuteUpdate
        /// overwrite it.
        /// </summary>
        private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
        /// <summary>
        /// A new item starts with today's date at midnight, while ExecuteUpdate stores the current
        /// time.
        /// </summary>
        private Csla.SmartDate _lastModifiedDate = new Csla.SmartDate(DateTime.Today);

        #region Business Methods

        private int _databaseId = 0;

        private int _parentId = 0;
        /// <summary>
        /// Holds the enum's zero value until it is set or loaded.
        /// </summary>
        private GenericLookupType.LookupType _lookupType;

        private bool _inactive = false;

        private object _genericField1 = null;
        private string _lookupTypeDescription = string.Empty;

        /// <summary>
        /// Public access to MarkOld, so callers can flag an item as saved without touching the
        /// database.
        /// </summary>
        public void MakeOld()
        {
            this.MarkOld();
        }

        /// <summary>
        /// Filter predicate that keeps every active item plus the inactive item whose ID equals
        /// filtervalue. With filtervalue 7, an inactive item with ID 7 is kept and one with ID 3 is
        /// dropped. filtervalue must be a boxed int, or the cast throws.
        /// </summary>
        public static bool FilterInactive(object item, object filtervalue)
        {
            GenericItem theitem = (GenericItem)item;

            if (theitem.Inactive == false)
                return true;

            if (theitem.DatabaseId == (int)filtervalue)
                return true;

            return false;
        }

        /// <summary>
        /// No read check. The value stays empty unless the fetched rows carry a
        /// LookupTypeDescription column.
        /// </summary>
        public string LookupTypeDescription
        {
            get
            {
                return _lookupTypeDescription;
            }
        }
        public object GenericField1
        {
            get
            {
                object value = _genericField1;

                CanReadProperty("GenericField1", true);
                return value;
            }
            set
            {

                // Every assignment marks the item changed, even when the value is the same.
                CanWriteProperty("GenericField1", true);
                _genericField1 = value;
                PropertyHasChanged("GenericField1");
            }

        }

		/// <summary>
		/// Gets the Database ID of the object.
		/// </summary>
		/// <value>The Database ID value.</value>
		[System.ComponentModel.DataObjectField(true, true)]
		public int DatabaseId
		{
			get
			{
				// Gets the value of the Database_ID property.
				CanReadProperty("DatabaseId", true);
				return _databaseId;
			}
			set
			{
				// Written directly, with no write check or change tracking, so setting the ID does
				// not make the item dirty.
				this._databaseId = value;
			}
		}

		/// <summary>
		/// Gets and sets the Parent ID value.
		/// </summary>
		/// <value>The Parent ID value.</value>
		public int ParentId
		{
			get
			{
				// Gets the value of the Parent_ID property.
				CanReadProperty("ParentId", true);
				return _parentId;
			}
			set
			{
				// Sets the value of the Parent_ID property.
				CanWriteProperty("ParentId", true);
				if (!_parentId.Equals(value))
				{
					_parentId = value;
					PropertyHasChanged("ParentId");
				}
			}
        }

        public GenericLookupType.LookupType LookupType
        {
            get
            {
                CanReadProperty("LookupType", true);
                return _lookupType;
            }
            set
            {
                CanWriteProperty("LookupType", true);
                if (!_lookupType.Equals(value))
                {
                    _lookupType = value;
                    PropertyHasChanged("LookupType");
                }
            }
        }

		/// <summary>
		/// Gets and sets the Description value.
		/// </summary>
		/// <value>The Description value.</value>
		public string Description
		{
			get
			{
				// Gets the value of the Description property.
				CanReadProperty("Description", true);
				return _description;
			}
			set
			{
				// Sets the value of the Description property.
				CanWriteProperty("Description", true);

				// Null becomes empty and the text is trimmed before the comparison, so surrounding
				// whitespace alone raises no change.
				if (value == null) value = string.Empty;
				value = value.Trim();

				if (!_description.Equals(value))
				{
					_description = value;
					PropertyHasChanged("Description");
				}
			}
		}

		/// <summary>
		/// Gets and sets the Inactive value.
		/// </summary>
		/// <value>The Inactive value.</value>
		public bool Inactive
		{
			get
			{
				// Gets the value of the Inactive property.
				CanReadProperty("Inactive", true);
				return _inactive;
			}
			set
			{
				// Sets the value of the Inactive property.
				CanWriteProperty("Inactive", true);
				if (!_inactive.Equals(value))
				{
					_inactive = value;
					PropertyHasChanged("Inactive");
				}
			}
		}

		/// <summary>
		/// Gets and sets the User Maintainable value.
		/// </summary>
		/// <value>The User Maintainable value.</value>
		public bool UserMaintainable
		{
			get
			{
				// Gets the value of the UserMaintainable property.
				CanReadProperty("UserMaintainable", true);
				return _userMaintainable;
			}
			set
			{
				// Sets the value of the UserMaintainable property.
				CanWriteProperty("UserMaintainable", true);
				if (!_userMaintainable.Equals(value))
				{
					_userMaintainable = value;
					PropertyHasChanged("UserMaintainable");
				}
			}
		}

		/// <summary>
		/// Gets and sets the Last Modified By value.
		/// </summary>
		/// <value>The Last Modified By value.</value>
		public string LastModifiedBy
		{
			get
			{
				// Gets the value of the Last_Modified_By property.
				CanReadProperty("LastModifiedBy", true);
				return _lastModifiedBy;
			}
			set
			{
				// Sets the Last_Modified_By value.
				CanWriteProperty("LastModifiedBy", true);

				// Not trimmed. ExecuteUpdate replaces this with the current user before each
				// update.
				if (value == null) value = string.Empty;

				if (!_lastModifiedBy.Equals(value))
				{
					_lastModifiedBy = value;
					PropertyHasChanged("LastModifiedBy");
				}
			}
		}

		/// <summary>
		/// Gets the Last Modified Date value.
		/// </summary>
		/// <value>The Last Modified Date value.</value>
		public DateTime LastModifiedDate
		{
			get
			{
				// Gets the value of the Last_Modified_Date property.
				CanReadProperty("LastModifiedDate", true);
				return _lastModifiedDate.Date;
			}
		}

		/// <summary>
		/// Gets and sets the Last Modified Date value.
		/// </summary>
		/// <value>The Last Modified Date value.</value>
		public string LastModifiedDateString
		{
			get
			{
				// Gets the value of the Last_Modified_Date text.
				CanReadProperty("LastModifiedDateString", true);
				return _lastModifiedDate.Text;
			}
			set
			{
				// Sets the Last_Modified_Date text.
				CanWriteProperty("LastModifiedDateString", true);

				if (value == null) value = string.Empty;

				// Setting an empty string empties the date and breaks the StringRequired rule on
				// this property.
				if (!_lastModifiedDate.Equals(value))
				{
					_lastModifiedDate.Text = value;
					PropertyHasChanged("LastModifiedDateString");
				}
			}
		}
		#endregion
		#region Child Methods

		#endregion

		#region Overrides

		/// <summary>
		/// Returns Database_ID.
		/// </summary>
		protected override object GetIdValue()
		{
			// Return the property that holds the value that uniquely
			// identifies the object.
			return _databaseId;
		}
		#endregion
		#region Validation Rules

		/// <summary>
		/// Adds the custom validation rules.
		/// </summary>
		private void AddCustomRules()
		{
		}

		/// <summary>
		/// Adds the common validation rules.
		/// </summary>
		private void AddCommonRules()
		{
			// If the Description is empty the object is invalid.
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "Description");
			// If the Description is longer than 255 characters the object is invalid.
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength,
				new Csla.Validation.CommonRules.MaxLengthRuleArgs("Description", 255));
			// If the Last Modified By Property is empty the object is invalid.
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "LastModifiedBy");
			// If the Last Modified By property is longer than 255 characters the object is invalid.
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength,
				new Csla.Validation.CommonRules.MaxLengthRuleArgs("LastModifiedBy", 255));
			// If the LastModifiedDateString is empty the object is invalid.
			ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "LastModifiedDateString");

		}
		/// <summary>
		/// Allows the set up of validation rules.
		/// </summary>
		protected override void AddBusinessRules()
		{
			// Common rules are registered before custom rules.
			AddCommonRules();
			AddCustomRules();
		}
		#endregion
		#region Authorization Rules
        protected override void AddAuthorizationRules()
        {
		}

		#endregion
		#region Factory Methods

		/// <summary>
		/// Factory method. Creates a new <see cref="GenericItem"/> object.
		/// </summary>
		/// <returns>A reference to the created <see cref="GenericItem"/> object.</returns>
		public static GenericItem NewGenericItem()
		{
            // Public, unlike GetGenericItem, so code outside this assembly can create items.
            return new GenericItem();
		}

        /// <summary>
        /// Factory method. Loads a <see cref="GenericItem"/> object from the SafeDataReader.
        /// </summary>
        /// <returns>A reference to the fetched <see cref="GenericItem"/> object.</returns>
        internal static GenericItem GetGenericItem(Csla.Data.SafeDataReader dr)
        {
            return new GenericItem(dr);
        }

        /// <summary>
        /// Builds an in-memory item from given values; the item stays new.
        /// </summary>
        internal static GenericItem GetGenericItem(GenericLookupType.LookupType lookuptype,string description,int id)
        {
            GenericItem gi = new GenericItem();
            // Fields are set directly, so there is no change notification and no rule recheck; the
            // broken rules from the constructor's CheckRules remain.
            gi._description = description;
            gi._databaseId = id;
            gi._lookupType = lookuptype;

            return gi;
        }
		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="GenericItem"/> class.
		/// </summary>
		/// <remarks> Do not use to create a Child object.</remarks>
		private GenericItem()
		{
            // Prevent direct creation
			ValidationRules.CheckRules();
			// Rules are checked first, so a new item starts invalid because Description is empty.
			MarkAsChild();
	
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GenericItem"/> class.
		/// </summary>
		/// <param name="dr">The SafeDataReader to copy from.</param>
		/// <remarks> Should only be used to create a Child object.</remarks>
		private GenericItem(Csla.Data.SafeDataReader dr)
		{
			// The item is marked as a child before Fetch, so MarkOld and CheckRules act on a
			// child.
			MarkAsChild();
			Fetch(dr);
		}

		#endregion
		#region Data Access methods

        /// <summary>
        /// Loads a <see cref="GenericItem"/> object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void Fetch(Csla.Data.SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
            // Marked old after loading, so a fetched item is neither new nor dirty.
            MarkOld();

            // Rules run against the loaded values.
            ValidationRules.CheckRules();

            // Child properties
            FetchChildren(dr);
        }

        /// <summary>
        /// Loads a GenericItem object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchObject(Csla.Data.SafeDataReader dr)
        {
            // Value properties
            _databaseId = dr.GetInt32("Database_ID");
            _parentId = dr.GetInt32("Parent_ID");
            // Any integer converts to the enum, including values it does not define.
            _lookupType = (GenericLookupType.LookupType)dr.GetInt32("LookupType");
            _description = dr.GetString("Description");
            _inactive = dr.GetBoolean("Inactive");
            _userMaintainable = dr.GetBoolean("UserMaintainable");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            // Read through the indexer without conversion, so the column's value is kept as an
            // object.
            _genericField1 = dr["GenericField1"];
            // Check if _lookupTypeDescription exists in the dr, for this return
            //  to function and then fill the value in if it is present
            try
            {
                // Any exception is swallowed here, so a missing column leaves the description
                // empty.
                _lookupTypeDescription = dr.GetString("LookupTypeDescription");
            }
            catch
            {

            }
            
        }

        /// <summary>
        /// Loads a GenericItem's children from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchChildren(Csla.Data.SafeDataReader dr)
        {
        }

		/// <summary>
		/// Inserts a new <see cref="GenericItem"/> object in the database.
		/// </summary>
		internal void Insert(System.Data.SqlClient.SqlTransaction tr)
		{
			// Items with no pending changes are not written.
			if (!IsDirty) return;

			ExecuteInsert(tr);
			MarkOld();
			UpdateChildren(tr);
		}

		private void ExecuteInsert(System.Data.SqlClient.SqlTransaction tr)
		{
			using (var cm = tr.Connection.CreateCommand())
			{
				// SqlClient rejects a command on a connection with an open local transaction
				// unless the command carries that transaction.
				cm.Transaction = tr;
				cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "AddGenericLookup";
				AddInsertParameters(cm);
				cm.ExecuteNonQuery();
				// The cast throws if the procedure leaves the output parameter as DBNull.
				_databaseId = (int)cm.Parameters["@NewDatabase_ID"].Value;
			}
		}

		private void AddInsertParameters(System.Data.SqlClient.SqlCommand cm)
		{
			// Zero means no parent and is written as DBNull.
			if (_parentId != 0)
				cm.Parameters.AddWithValue("@Parent_ID", _parentId);
			else
				cm.Parameters.AddWithValue("@Parent_ID", DBNull.Value);

            cm.Parameters.AddWithValue("@LookupType", _lookupType);
			cm.Parameters.AddWithValue("@Description", _description);
			cm.Parameters.AddWithValue("@Inactive", _inactive);
			cm.Parameters.AddWithValue("@UserMaintainable", _userMaintainable);
			cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
			cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            // A null parameter value counts as not supplied in ADO.NET, so null is replaced by
            // DBNull.Value.
            if (_genericField1 == null)
                cm.Parameters.AddWithValue("@GenericField1", DBNull.Value);
            else
                cm.Parameters.AddWithValue("@GenericField1", _genericField1);
			// The current value only gives the parameter its type; the procedure returns the new
			// ID through it.
			cm.Parameters.AddWithValue("@NewDatabase_ID", _databaseId);
			cm.Parameters["@NewDatabase_ID"].Direction = System.Data.ParameterDirection.Output;
		}

		/// <summary>
		/// Updates in the database all changes made to the <see cref="GenericItem"/> object.
		/// </summary>
		internal void Update(System.Data.SqlClient.SqlTransaction tr)
		{
			// Clean items cause no database call.
			if (!IsDirty) return;

			if (IsDirty)
			{
				ExecuteUpdate(tr);
				MarkOld();
			}
			UpdateChildren(tr);
		}

		private void ExecuteUpdate(System.Data.SqlClient.SqlTransaction tr)
		{
			// Audit fields are refreshed before the parameters are built, and set directly, so no
			// change notification is raised.
			_lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
			_lastModifiedDate = new Csla.SmartDate(DateTime.Now);
			using (var cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "UpdateGenericLookup";
				AddUpdateParameters(cm);
				cm.ExecuteNonQuery();
			}
		}

		private void AddUpdateParameters(System.Data.SqlClient.SqlCommand cm)
		{
			// The row to update is located by Database_ID.
			cm.Parameters.AddWithValue("@Database_ID", _databaseId);
			if (_parentId != 0)
				cm.Parameters.AddWithValue("@Parent_ID", _parentId);
			else
				cm.Parameters.AddWithValue("@Parent_ID", DBNull.Value);

            cm.Parameters.AddWithValue("@LookupType", _lookupType);
			cm.Parameters.AddWithValue("@Description", _description);
			cm.Parameters.AddWithValue("@Inactive", _inactive);
			cm.Parameters.AddWithValue("@UserMaintainable", _userMaintainable);
            if (_genericField1 == null)
                cm.Parameters.AddWithValue("@GenericField1", DBNull.Value);
            else
                cm.Parameters.AddWithValue("@GenericField1", _genericField1);

			cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
			cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
		}
		/// <summary>
		/// Updates in the database all changes made to the GenericItem's child objects.
		/// </summary>
		/// <remarks>
		/// This method should be overriden if the object has child objects.
		/// </remarks>
        private void UpdateChildren(System.Data.SqlClient.SqlTransaction tr)
		{
		}

		/// <summary>
		/// Self deletes the <see cref="GenericItem"/> from the database.
		/// </summary>
		internal void DeleteSelf(System.Data.SqlClient.SqlTransaction tr)
		{
            //Prevent deletion if not currently marked for it
            if (IsDirty == false)
                return;
			//Prevent deletion of objects without a valid DatabaseId
			if (IsNew) return;

			// Only items that are dirty and already saved reach the delete.
			ExecuteDelete(tr);
			// After deletion the item counts as new again, so saving it once more would go through
			// Insert.
			MarkNew();
		}

		private void ExecuteDelete(System.Data.SqlClient.SqlTransaction tr)
		{
			using (var cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "DeleteGenericLookup";
				cm.Parameters.AddWithValue("@Database_ID", _databaseId);
				cm.ExecuteNonQuery();
			}
		}
		#endregion
	}

#endregion
}
