/*
 * Holds one customer price header record with its list of detail rows and moves it between callers
 * and SQL Server through the CSLA data portal and stored procedures. Static factory methods call a
 * permission method and then ask DataPortal to create, fetch or delete, and the portal calls the
 * matching DataPortal_ method here. A fetch reads the header from the first result set and the
 * details from the second. Save checks permissions and hands off to the base class, which routes
 * to insert, update or self-delete; insert writes the header first to obtain its Id and then
 * writes the details. IsDirty and IsValid fold the detail list into the header's own state.
 */
namespace TELLATIA.WinNetStar.Business {
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Text;
    using Csla;
    using Csla.Data;

    /// <summary>
    /// ProductCustomerPriceHeader (editable root object).<br/>
    /// This is a generated <see cref="ProductCustomerPriceHeader"/> business object.
    /// </summary>
    [Serializable]
	public class ProductCustomerPriceHeader : BusinessBase<ProductCustomerPriceHeader>
    {
        #region Singleton

        /// <summary>
        /// Private so that instances come only from the static factories and the data portal, which
        /// builds the object itself before calling the DataPortal_ methods.
        /// </summary>
        private ProductCustomerPriceHeader()
        {
            // Prevent direct creation
        }

        /// <summary>
        /// Returns a new <see cref="ProductCustomerPriceHeader"/> object.
        /// </summary>
        /// <returns>A reference to the created <see cref="ProductCustomerPriceHeader"/> object.</returns>
        public static ProductCustomerPriceHeader NewProductCustomerPriceHeader()
        {
            // The permission test runs before any portal call; CanAddObject, shown below, returns
            // true, so this throw is not reached while that method stays as it is.
            if (!CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a ProductCustomerPriceHeader");
            // DataPortal.Create ends in DataPortal_Create, which is marked RunLocal, so a new
            // object is built without opening a connection.
            return DataPortal.Create<ProductCustomerPriceHeader>();
        }

        /// <summary>
        /// Returns a <see cref="ProductCustomerPriceHeader"/> object.
        /// </summary>
        /// <param name="id">The Id.</param>
        /// <returns>A reference to the fetched <see cref="ProductCustomerPriceHeader"/> object.</returns>
        public static ProductCustomerPriceHeader GetProductCustomerPriceHeader(int id)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a ProductCustomerPriceHeader");
            // The id travels inside a serializable Criteria so the portal can carry it to
            // DataPortal_Fetch, which the portal selects by the criteria's type.
            return DataPortal.Fetch<ProductCustomerPriceHeader>(new Criteria(id));
        }

        /// <summary>
        /// Deletes the <see cref="ProductCustomerPriceHeader"/> object.
        /// </summary>
        public static void DeleteProductCustomerPriceHeader(int id)
        {
            if (!CanDeleteObject())
                throw new System.Security.SecurityException("User not authorized to remove a ProductCustomerPriceHeader");
            // Deletes by id without loading the object first; the portal routes the Criteria to
            // the private DataPortal_Delete, the same path DataPortal_DeleteSelf uses.
            DataPortal.Delete(new Criteria(id));
        }

        #endregion Singleton

        #region Business Properties

        private int _id;
        /// <summary>
        /// Gets the Id.
        /// </summary>
        /// <value>The Id.</value>
        [System.ComponentModel.DataObjectField(true, true)]
		public int Id
        {
            get
            {
                // Passing true makes CanReadProperty throw a security exception instead of
                // returning false when reading is denied; every getter and setter below follows
                // the same pattern.
                CanReadProperty("Id", true);
                return _id;
            }
        }

		private int _locationId;
		public int LocationId
		{
			get
			{
				CanReadProperty("LocationId", true);
				return _locationId;
			}
			set
			{
				CanWriteProperty("LocationId", true);
				// The setter writes and calls PropertyHasChanged only when the value differs, so
				// assigning the same value again leaves IsDirty and the validation state
				// untouched; PropertyHasChanged marks the object dirty and reruns the rules for
				// the named property.
				if (!_locationId.Equals(value))
				{
					_locationId = value;
					PropertyHasChanged("LocationId");
				}
			}
		}

		private int _customerId;
		public int CustomerId
		{
			get
			{
				CanReadProperty("CustomerId", true);
				return _customerId;
			}
			set
			{
				CanWriteProperty("CustomerId", true);
				if (!_customerId.Equals(value))
				{
					_customerId = value;
					PropertyHasChanged("CustomerId");
				}
			}
		}

		private bool _inactive;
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

		/// <summary>
		/// SmartDate starts at today's date, so a new header has today as its start until changed;
		/// StartDate exposes the date read-only and all editing goes through StartDateString.
		/// </summary>
		private SmartDate _startDate = new SmartDate(DateTime.Today);
		public DateTime StartDate
		{
			get
			{
				CanReadProperty("StartDate", true);
				return _startDate.Date;
			}
		}

		public string StartDateString
		{
			get
			{
				CanReadProperty("StartDateString", true);
				return _startDate.Text;
			}
			set
			{
				CanWriteProperty("StartDateString", true);
				// A null text is turned into an empty string before comparing, so clearing the
				// field in a bound control sets an empty SmartDate rather than passing null on.
				if (value == null)
					value = string.Empty;
				if (!_startDate.Equals(value))
				{
					// SmartDate is a struct, and this line changes the field itself, which is why
					// the setter works on _startDate directly; setting Text parses the string into
					// the stored date, so StartDate reflects it right after.
					_startDate.Text = value;
					PropertyHasChanged("StartDateString");
				}
			}
		}

		/// <summary>
		/// Same default as _startDate, so a new header starts with start and end both on today's
		/// date; no rule here compares the two dates.
		/// </summary>
		private SmartDate _endDate = new SmartDate(DateTime.Today);
		public DateTime EndDate
		{
			get
			{
				CanReadProperty("EndDate", true);
				return _endDate.Date;
			}
		}

		public string EndDateString
		{
			get
			{
				CanReadProperty("EndDateString", true);
				return _endDate.Text;
			}
			set
			{
				CanWriteProperty("EndDateString", true);
				if (value == null)
					value = string.Empty;
				if (!_endDate.Equals(value))
				{
					_endDate.Text = value;
					PropertyHasChanged("EndDateString");
				}
			}
		}

		/// <summary>
		/// Text fields start as empty strings and their setters map null to empty, so the Length
		/// checks in the parameter methods never meet null.
		/// </summary>
		private string _name = string.Empty;
		public string Name
		{
			get
			{
				CanReadProperty("Name", true);
				return _name;
			}
			set
			{
				CanWriteProperty("Name", true);
				if (value == null)
					value = string.Empty;
				if (!_name.Equals(value))
				{
					_name = value;
					PropertyHasChanged("Name");
				}
			}
		}

		private string _description = string.Empty;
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
				if (value == null)
					value = string.Empty;
				if (!_description.Equals(value))
				{
					_description = value;
					PropertyHasChanged("Description");
				}
			}
		}

		private string _externalReference = string.Empty;
		public string ExternalReference
		{
			get
			{
				CanReadProperty("ExternalReference", true);
				return _externalReference;
			}
			set
			{
				CanWriteProperty("ExternalReference", true);
				if (value == null)
					value = string.Empty;
				if (!_externalReference.Equals(value))
				{
					_externalReference = value;
					PropertyHasChanged("ExternalReference");
				}
			}
		}

		private string _memo = string.Empty;
		public string Memo
		{
			get
			{
				CanReadProperty("Memo", true);
				return _memo;
			}
			set
			{
				CanWriteProperty("Memo", true);
				if (value == null)
					value = string.Empty;
				if (!_memo.Equals(value))
				{
					_memo = value;
					PropertyHasChanged("Memo");
				}
			}
		}

		/// <summary>
		/// The four ApplyTo flags are independent booleans with no rule tying them together; each
		/// is loaded, saved and compared on its own.
		/// </summary>
		private bool _applyToInvoice;
		public bool ApplyToInvoice
		{
			get
			{
				CanReadProperty("ApplyToInvoice", true);
				return _applyToInvoice;
			}
			set
			{
				CanWriteProperty("ApplyToInvoice", true);
				if (!_applyToInvoice.Equals(value))
				{
					_applyToInvoice = value;
					PropertyHasChanged("ApplyToInvoice");
				}
			}
		}

		private bool _applyToWGInvoice;
		public bool ApplyToWGInvoice
		{
			get
			{
				CanReadProperty("ApplyToWGInvoice", true);
				return _applyToWGInvoice;
			}
			set
			{
				CanWriteProperty("ApplyToWGInvoice", true);
				if (!_applyToWGInvoice.Equals(value))
				{
					_applyToWGInvoice = value;
					PropertyHasChanged("ApplyToWGInvoice");
				}
			}
		}

		private bool _applyToServiceInvoice;
		public bool ApplyToServiceInvoice
		{
			get
			{
				CanReadProperty("ApplyToServiceInvoice", true);
				return _applyToServiceInvoice;
			}
			set
			{
				CanWriteProperty("ApplyToServiceInvoice", true);
				if (!_applyToServiceInvoice.Equals(value))
				{
					_applyToServiceInvoice = value;
					PropertyHasChanged("ApplyToServiceInvoice");
				}
			}
		}

		private bool _applyToRentalInvoice;
		public bool ApplyToRentalInvoice
		{
			get
			{
				CanReadProperty("ApplyToRentalInvoice", true);
				return _applyToRentalInvoice;
			}
			set
			{
				CanWriteProperty("ApplyToRentalInvoice", true);
				if (!_applyToRentalInvoice.Equals(value))
				{
					_applyToRentalInvoice = value;
					PropertyHasChanged("ApplyToRentalInvoice");
				}
			}
		}

		/// <summary>
		/// Unlike Name and the other text fields, an empty value here is sent to the database as an
		/// empty string, not DBNull, in both insert and update.
		/// </summary>
		private string _lastModifiedBy = string.Empty;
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
		/// Starts at today like the other dates; it changes only through LastModifiedDateString or
		/// a fetch, and nothing in this class stamps it during a save.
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
					_lastModifiedDate.Text = value;
					PropertyHasChanged("LastModifiedDateString");
				}
			}
		}

		private bool _allowPriceBelowCost;
		public bool AllowPriceBelowCost
		{
			get
			{
				CanReadProperty("AllowPriceBelowCost", true);
				return _allowPriceBelowCost;
			}
			set
			{
				CanWriteProperty("AllowPriceBelowCost", true);
				if (!_allowPriceBelowCost.Equals(value))
				{
					_allowPriceBelowCost = value;
					PropertyHasChanged("AllowPriceBelowCost");
				}
			}
		}

		/// <summary>
		/// Starts as an empty child list so a new header can take details at once; FetchChildren
		/// replaces this reference with the loaded list.
		/// </summary>
		private ProductCustomerPriceDetails _details = ProductCustomerPriceDetails.NewProductCustomerPriceDetails();
		/// <summary>
		/// Gets the Priced Items.
		/// </summary>
		/// <value>The Details.</value>
		public ProductCustomerPriceDetails Details
		{
			get
			{
				CanReadProperty("Details", true);
				// Returns the list itself, so callers edit the details in place and those edits
				// show up through IsDirty and IsValid on the header.
				return _details;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this object is valid.
		/// </summary>
		/// <value><c>true</c> if this instance is valid; otherwise, <c>false</c>.</value>
		public override bool IsValid
        {
			// The header counts as valid only when its own rules pass and the detail list is
			// valid, so Save refuses the object when one detail is broken even if every header
			// field is fine.
			get { return base.IsValid && _details.IsValid; }
		}

		/// <summary>
		/// Gets a value indicating whether this object is dirty.
		/// </summary>
		/// <value><c>true</c> if this instance is dirty; otherwise, <c>false</c>.</value>
		public override bool IsDirty
        {
            // Folding in the detail list lets a change made only to a detail make the header
            // savable; DataPortal_Update uses base.IsDirty to tell the two cases apart.
            get { return base.IsDirty || _details.IsDirty; }
        }

        #endregion Business Properties

        #region Overrides

        /// <summary>
        /// Gets the unique identifier of the business object.
        /// </summary>
        /// <returns>Returns the unique ID.</returns>
        protected override object GetIdValue()
		{
			// CSLA uses this value to identify the object; every unsaved header reports 0 until
			// the insert assigns a real Id.
			return _id;
		}

        /// <summary>
        /// Saves the object after checking the user's permissions.
        /// </summary>
        /// <returns>The saved object.</returns>
        public override ProductCustomerPriceHeader Save()
        {
            // The checks form one if-else chain: delete permission for a deleted object, add
            // permission for a new one, then edit permission, so a deleted or new object that
            // passes its own check still reaches the CanEditObject test.
            if (IsDeleted && !CanDeleteObject())
                throw new System.Security.SecurityException("User not authorized to remove a ProductCustomerPriceHeader");
            else if (IsNew && !CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a ProductCustomerPriceHeader");
            else if (!CanEditObject())
                throw new System.Security.SecurityException("User not authorized to update a ProductCustomerPriceHeader");

            // base.Save checks validity and dirtiness and sends the object through the data
            // portal, which picks DataPortal_Insert, DataPortal_Update or DataPortal_DeleteSelf
            // from IsNew and IsDeleted; callers should keep the returned object, which can be a
            // different instance.
            return base.Save();
        }

        #endregion Overrides

        #region Validation Rules

        /// <summary>
        /// Adds custom object validation rules.
        /// </summary>
        private void AddCustomRules()
        {
        }

        /// <summary>
        /// Adds the common validation rules.
        /// </summary>
        private void AddCommonRules()
        {
            // Name must be non-empty and at most 50 characters; the length limits below count
            // characters, so a 256-character Memo breaks its rule while 255 passes.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "Name");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Name", 50));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Description", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("ExternalReference", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Memo", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
        }

        /// <summary>
		/// Adds the validation rules.
		/// </summary>
		protected override void AddBusinessRules()
		{
            // CSLA calls AddBusinessRules when it sets up the rules; each rule registered here is
            // checked in DataPortal_Create, after a fetch, and on each PropertyHasChanged for its
            // property.
            AddCommonRules();
            AddCustomRules();
		}

        #endregion Validation Rules

        #region Authorization Rules

        /// <summary>
        /// Adds the authorization rules.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }

        /// <summary>
        /// Determines whether the user can get an instance of this type.
        /// </summary>
        public static bool CanGetObject()
        {
            // These static checks all return true, so every Can...Object guard in this class lets
            // the call through.
            return true;
        }

        /// <summary>
        /// Determines whether the user can add an instance of this type.
        /// </summary>
        public static bool CanAddObject()
        {
            return true;
        }

        /// <summary>
        /// Determines whether the user can change an instance of this type.
        /// </summary>
        public static bool CanEditObject()
        {
            return true;
        }

        /// <summary>
        /// Determines whether the user can remove an instance of this type.
        /// </summary>
        public static bool CanDeleteObject()
        {
            return true;
        }

        #endregion Authorization Rules

        #region Criteria

        /// <summary>
        /// Used to pass parameters to DataPortal.Fetch.
        /// </summary>
        [Serializable]
        private class Criteria
        {
            /// <summary>
            /// Public so the portal can serialize it with the class; ExecuteFetch and ExecuteDelete
            /// read it as the header's key.
            /// </summary>
            public int Id;

            /// <summary>
            /// Initializes a new instance of the <see cref="Criteria"/> class.
            /// </summary>
            /// <param name="id">The Id.</param>
            public Criteria(int id)
            {
                Id = id;
            }
        }

        #endregion Criteria

        #region Data Access

        #region Create

        /// <summary>
        /// RunLocal keeps creation on the calling side of the data portal, which fits since this
        /// method touches no database.
        /// </summary>
        [RunLocal]
        protected override void DataPortal_Create()
        {
            // Checks the rules on the default values, so a new header is invalid at once because
            // Name is empty and required; it becomes valid once a Name of 1 to 50 characters is
            // set.
            ValidationRules.CheckRules();
        }

        #endregion Create

        #region Fetch

        /// <summary>
        /// Loads a <see cref="ProductCustomerPriceHeader"/> object from the database, based on given criteria.
        /// </summary>
        /// <param name="criteria">The fetch criteria.</param>
        [Transactional(TransactionalTypes.TransactionScope)]
        private void DataPortal_Fetch(Criteria criteria)
        {
            // The connection is opened inside the TransactionScope set up by the Transactional
            // attribute, so it enlists in that transaction; the using block closes it when the
            // read ends.
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
        }

        private void ExecuteFetch(SqlConnection cn, Criteria criteria)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "GetProductCustomerPriceHeader";
                // ExecuteFetch expects this procedure to return two result sets: the header row
                // first and its detail rows second.
                cm.Parameters.AddWithValue("@ID", criteria.Id);

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    // Order matters: the header fields are read from the first result set, rules
                    // are checked on those loaded values, and only then does FetchChildren move
                    // the reader on.
                    FetchObject(dr);
                    ValidationRules.CheckRules();
                    FetchChildren(dr);
                }
            }
        }

        /// <summary>
        /// Loads the <see cref="ProductCustomerPriceHeader"/> object from the database, based on given criteria.
        /// </summary>
        /// <param name="dr">The data reader.</param>
        private void FetchObject(SafeDataReader dr)
        {
            dr.Read();
            // Column names here must match the procedure's output; SafeDataReader returns empty
            // values instead of DBNull, so a null text column loads as an empty string.
            _id = dr.GetInt32("ID");
            _locationId = dr.GetInt32("Location_ID");
            _customerId = dr.GetInt32("Customer_ID");
            _inactive = dr.GetBoolean("Inactive");
            // Passing the field's current EmptyIsMin keeps the same empty-date setting on the
            // loaded value as on the default one.
            _startDate = dr.GetSmartDate("StartDate", _startDate.EmptyIsMin);
            _endDate = dr.GetSmartDate("EndDate", _endDate.EmptyIsMin);
            _name = dr.GetString("Name");
            _description = dr.GetString("Description");
            _externalReference = dr.GetString("ExternalReference");
            _memo = dr.GetString("Memo");
            _applyToInvoice = dr.GetBoolean("ApplyToInvoice");
            _applyToWGInvoice = dr.GetBoolean("ApplyToWGInvoice");
            _applyToServiceInvoice = dr.GetBoolean("ApplyToServiceInvoice");
            _applyToRentalInvoice = dr.GetBoolean("ApplyToRentalInvoice");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            _allowPriceBelowCost = dr.GetBoolean("AllowPriceBelowCost");
        }

        private void FetchChildren(SafeDataReader dr)
        {
            // Moves to the second result set; the child list then reads every row of it, one
            // detail per row.
            dr.NextResult();
            // Replaces the empty list from the field initializer with the loaded one, which marks
            // itself as a child.
            _details = ProductCustomerPriceDetails.GetProductCustomerPriceDetails(dr);
        }

        #endregion Fetch

        #region Update

        /// <summary>
        /// Inserts a new <see cref="ProductCustomerPriceHeader"/> object in the database.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Insert()
        {
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteInsert(cn);
                // The header is inserted first because ExecuteInsert sets _id from @NewID, and the
                // details are then written with this header as parent, so they see the new Id;
                // both run in one transaction, so a failing detail rolls back the header insert
                // too.
                UpdateChildren(cn);
            }  
        }

        /// <summary>
        /// Inserts a new <see cref="ProductCustomerPriceHeader"/> object in the database.
        /// </summary>
        /// <param name= "cn">Active SqlConnection</param>
        private void ExecuteInsert(SqlConnection cn)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddProductCustomerPriceHeader";
                AddInsertParameters(cm);
                cm.ExecuteNonQuery();
                // The output value is cast straight to int; if the procedure sets @NewID to 42,
                // the header's Id becomes 42 and GetIdValue reports 42 from then on.
                _id = (int)cm.Parameters["@NewID"].Value;
            }
        }

        /// <summary>
        /// Inserts a new <see cref="ProductCustomerPriceHeader"/> object in the database.
        /// </summary>
        /// <param name= "cm">The insert SqlCommand.</param>
        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Location_ID", _locationId);
            cm.Parameters.AddWithValue("@Customer_ID", _customerId);
            cm.Parameters.AddWithValue("@Inactive", _inactive);
            // DBValue turns an empty SmartDate into DBNull, so a cleared date is stored as NULL.
            cm.Parameters.AddWithValue("@StartDate", _startDate.DBValue);
            cm.Parameters.AddWithValue("@EndDate", _endDate.DBValue);
            // Empty text is sent as DBNull, so an empty Description becomes NULL in the row; on
            // fetch SafeDataReader turns NULL back into an empty string, so the value survives a
            // round trip unchanged.
            if (_name.Length > 0)
                cm.Parameters.AddWithValue("@Name", _name);
            else
                cm.Parameters.AddWithValue("@Name", System.DBNull.Value);
            if (_description.Length > 0)
                cm.Parameters.AddWithValue("@Description", _description);
            else
                cm.Parameters.AddWithValue("@Description", System.DBNull.Value);
            if (_externalReference.Length > 0)
                cm.Parameters.AddWithValue("@ExternalReference", _externalReference);
            else
                cm.Parameters.AddWithValue("@ExternalReference", System.DBNull.Value);
            if (_memo.Length > 0)
                cm.Parameters.AddWithValue("@Memo", _memo);
            else
                cm.Parameters.AddWithValue("@Memo", System.DBNull.Value);
            cm.Parameters.AddWithValue("@ApplyToInvoice", _applyToInvoice);
            cm.Parameters.AddWithValue("@ApplyToWGInvoice", _applyToWGInvoice);
            cm.Parameters.AddWithValue("@ApplyToServiceInvoice", _applyToServiceInvoice);
            cm.Parameters.AddWithValue("@ApplyToRentalInvoice", _applyToRentalInvoice);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@AllowPriceBelowCost", _allowPriceBelowCost);
            
            // Added with the current _id so the parameter gets an int type; the direction then
            // marks it as output, and ExecuteInsert reads the value the procedure assigns.
            cm.Parameters.AddWithValue("@NewID", _id).Direction = ParameterDirection.Output;
        }

        /// <summary>
        /// Updates in the database all changes made to the <see cref="ProductCustomerPriceHeader"/> object.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // Uses base.IsDirty, the header's own flag, rather than the override that includes
                // the details; when only a detail changed, the header update is skipped and only
                // UpdateChildren runs.
                if (base.IsDirty)
                {
                    ExecuteUpdate(cn);
                }
                // Details are written on every update, whether the header changed or not; the
                // child list deletes removed items first, then inserts new ones and updates the
                // rest.
                UpdateChildren(cn);
            }                
        }

        /// <summary>
        /// Updates in the database all changes made to the <see cref="ProductCustomerPriceHeader"/> object.
        /// </summary>
        /// <param name= "cn">Active SqlConnection</param>
        private void ExecuteUpdate(SqlConnection cn)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateProductCustomerPriceHeader";
                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Updates in the database all changes made to the <see cref="ProductCustomerPriceHeader"/> object.
        /// </summary>
        /// <param name= "cm">The update SqlCommand.</param>
        private void AddUpdateParameters(SqlCommand cm)
        {
            // Here @ID picks the row to change; unlike the insert parameters, no output parameter
            // is added, since the Id is already known.
            cm.Parameters.AddWithValue("@ID", _id);
            cm.Parameters.AddWithValue("@Location_ID", _locationId);
            cm.Parameters.AddWithValue("@Customer_ID", _customerId);
            cm.Parameters.AddWithValue("@Inactive", _inactive);
            cm.Parameters.AddWithValue("@StartDate", _startDate.DBValue);
            cm.Parameters.AddWithValue("@EndDate", _endDate.DBValue);
            if (_name.Length > 0)
                cm.Parameters.AddWithValue("@Name", _name);
            else
                cm.Parameters.AddWithValue("@Name", System.DBNull.Value);
            if (_description.Length > 0)
                cm.Parameters.AddWithValue("@Description", _description);
            else
                cm.Parameters.AddWithValue("@Description", System.DBNull.Value);
            if (_externalReference.Length > 0)
                cm.Parameters.AddWithValue("@ExternalReference", _externalReference);
            else
                cm.Parameters.AddWithValue("@ExternalReference", System.DBNull.Value);
            if (_memo.Length > 0)
                cm.Parameters.AddWithValue("@Memo", _memo);
            else
                cm.Parameters.AddWithValue("@Memo", System.DBNull.Value);
            cm.Parameters.AddWithValue("@ApplyToInvoice", _applyToInvoice);
            cm.Parameters.AddWithValue("@ApplyToWGInvoice", _applyToWGInvoice);
            cm.Parameters.AddWithValue("@ApplyToServiceInvoice", _applyToServiceInvoice);
            cm.Parameters.AddWithValue("@ApplyToRentalInvoice", _applyToRentalInvoice);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@AllowPriceBelowCost", _allowPriceBelowCost);
        }

        /// <summary>
		/// Updates in the database all changes made to the <see cref="ProductCustomerPriceHeader"/> object's children.
		/// </summary>
		private void UpdateChildren(SqlConnection cn)
        {
            // Update child properties
            _details.Update(cn, this);
        }

        /// <summary>
		/// Self deletes the <see cref="ProductCustomerPriceHeader"/> object.
		/// </summary>
		[Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            // Deleting a loaded object reuses the criteria-based delete with the current Id, so
            // both delete routes run the same procedure.
            DataPortal_Delete(new Criteria(_id));
        }

        /// <summary>
		/// Deletes the <see cref="ProductCustomerPriceHeader"/> object, based on given criteria.
		/// </summary>
		/// <param name="criteria">The delete criteria.</param>
        [Transactional(TransactionalTypes.TransactionScope)]
        private void DataPortal_Delete(Criteria criteria)
        {
            // As with fetch, the connection joins the transaction from the Transactional attribute
            // and is closed by the using block.
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteDelete(cn, criteria);
            }
        }

        private void ExecuteDelete(SqlConnection cn, Criteria criteria)
        {
            // Delete ProductCustomerPriceHeader
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteProductCustomerPriceHeader";
                // Only @ID is sent and this class touches no detail rows here, so what happens to
                // them is left to the DeleteProductCustomerPriceHeader procedure.
                cm.Parameters.AddWithValue("@ID", criteria.Id);
                cm.ExecuteNonQuery();
            }
        }

        #endregion Update

        #endregion Data Access
    }
}
