using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Validation;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// AceConfigItem (editable child object).<br />
	/// This is a <see cref="AceConfigItem" /> business object.
	/// </summary>
    [Serializable]
	public class AceConfigItem : BusinessBase<AceConfigItem>
	{
		#region Business Properties and Methods
		
		//declare members
		private int _databaseId;
		private int _locationId;
		private string _nAVDealerNumber = string.Empty;
		/// <summary>
		/// False here makes an empty date count as the latest possible date rather than the
		/// earliest. FetchObject passes this same setting back in, so loaded dates follow the same
		/// empty-date rule.
		/// </summary>
		private SmartDate _daily = new SmartDate(false);
		private SmartDate _monthly = new SmartDate(false);
		private string _lastModifiedBy = string.Empty;
		private SmartDate _lastModifiedDate = new SmartDate(false);
		private int _difbatchNumber;
		private int _phfbatchNumber;
		private int _stnbatchNumber;
		private int _retbatchNumber;
		private int _riabatchNumber;
		private int _trnsCtrlSeqNumber;
		private bool _inactive;
		private string _SecondaryDealerIDNumber = string.Empty;

		/// <summary>
		/// Gets the Database ID value for this object.
		/// </summary>
		/// <value>The Database ID.</value>
        [System.ComponentModel.DataObjectField(true, true)]
		public int DatabaseId
		{
			get
			{
				// With the second argument true, a caller whose authorization rules deny reading
				// gets an exception instead of a value.
				CanReadProperty("DatabaseId", true);
				return _databaseId;
			}
		}
		
		/// <summary>
		/// Gets and sets the Location ID value for this object.
		/// </summary>
		/// <value>The Location ID.</value>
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
                // The object is marked dirty only when the value really changes, so assigning the
                // same value does not trigger a save.
                if (!_locationId.Equals(value))
                {
                    _locationId = value;
                    PropertyHasChanged("LocationId");
                }
			}
		}
		
		/// <summary>
		/// Gets and sets the NAV Dealer Number value for this object.
		/// </summary>
		/// <value>The NAV Dealer Number.</value>
		public string NAVDealerNumber
		{
			get
			{
				CanReadProperty("NAVDealerNumber", true);
				return _nAVDealerNumber;
			}
			set
			{
                CanWriteProperty("NAVDealerNumber", true);
                // A null value is stored as an empty string. This keeps the field non-null, so the
                // Equals call and the Length checks in the parameter methods never meet null.
                if (value == null) value = string.Empty;
                if (!_nAVDealerNumber.Equals(value))
                {
                    _nAVDealerNumber = value;
                    PropertyHasChanged("NAVDealerNumber");
                }                
            }
		}
		
		/// <summary>
		/// Gets the Daily value for this object.
		/// </summary>
		/// <value>The Daily.</value>
		public DateTime Daily
		{
			get
			{
				CanReadProperty("Daily", true);
				return _daily.Date;
			}
		}
		
		/// <summary>
		/// Gets and sets the Daily value for this object.
		/// </summary>
		/// <value>The Daily.</value>
		public string DailyString
		{
			get
			{
				CanReadProperty("DailyString", true);
				return _daily.Text;
			}
			set
			{
                CanWriteProperty("DailyString", true);
                if (value == null) value = string.Empty;
                // The SmartDate is compared with the incoming text, so assigning the same date
                // text again does not mark the object dirty.
                if (!_daily.Equals(value))
                {
                    _daily.Text = value;
                    PropertyHasChanged("DailyString");
                }                
            }
		}
		
		/// <summary>
		/// Gets the Monthly value for this object.
		/// </summary>
		/// <value>The Monthly.</value>
		public DateTime Monthly
		{
			get
			{
				CanReadProperty("Monthly", true);
				return _monthly.Date;
			}
		}
		
		/// <summary>
		/// Gets and sets the Monthly value for this object.
		/// </summary>
		/// <value>The Monthly.</value>
		public string MonthlyString
		{
			get
			{
				CanReadProperty("MonthlyString", true);
				return _monthly.Text;
			}
			set
			{
                CanWriteProperty("MonthlyString", true);
                if (value == null) value = string.Empty;
                if (!_monthly.Equals(value))
                {
                    _monthly.Text = value;
                    PropertyHasChanged("MonthlyString");
                }                
            }
		}
		
		/// <summary>
		/// Gets and sets the Last Modified By value for this object.
		/// </summary>
		/// <value>The Last Modified By.</value>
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
		
		/// <summary>
		/// Gets the Last Modified Date value for this object.
		/// </summary>
		/// <value>The Last Modified Date.</value>
		public DateTime LastModifiedDate
		{
			get
			{
				CanReadProperty("LastModifiedDate", true);
				return _lastModifiedDate.Date;
			}
		}
		
		/// <summary>
		/// Gets and sets the Last Modified Date value for this object.
		/// </summary>
		/// <value>The Last Modified Date.</value>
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
		
		/// <summary>
		/// Gets and sets the DIF Batch Number value for this object.
		/// </summary>
		/// <value>The DIF Batch Number.</value>
		public int DifbatchNumber
		{
			get
			{
				CanReadProperty("DifbatchNumber", true);
				return _difbatchNumber;
			}
			set
			{
                CanWriteProperty("DifbatchNumber", true);
                if (!_difbatchNumber.Equals(value))
                {
                    _difbatchNumber = value;
                    PropertyHasChanged("DifbatchNumber");
                }
			}
		}
		
		/// <summary>
		/// Gets and sets the PHF Batch Number value for this object.
		/// </summary>
		/// <value>The PHF Batch Number.</value>
		public int PhfbatchNumber
		{
			get
			{
				CanReadProperty("PhfbatchNumber", true);
				return _phfbatchNumber;
			}
			set
			{
                CanWriteProperty("PhfbatchNumber", true);
                if (!_phfbatchNumber.Equals(value))
                {
                    _phfbatchNumber = value;
                    PropertyHasChanged("PhfbatchNumber");
                }
			}
		}
		
		/// <summary>
		/// Gets and sets the STN Batch Number value for this object.
		/// </summary>
		/// <value>The STN Batch Number.</value>
		public int StnbatchNumber
		{
			get
			{
				CanReadProperty("StnbatchNumber", true);
				return _stnbatchNumber;
			}
			set
			{
                CanWriteProperty("StnbatchNumber", true);
                if (!_stnbatchNumber.Equals(value))
                {
                    _stnbatchNumber = value;
                    PropertyHasChanged("StnbatchNumber");
                }
			}
		}
		
		/// <summary>
		/// Gets and sets the RET Batch Number value for this object.
		/// </summary>
		/// <value>The RET Batch Number.</value>
		public int RetbatchNumber
		{
			get
			{
				CanReadProperty("RetbatchNumber", true);
				return _retbatchNumber;
			}
			set
			{
                CanWriteProperty("RetbatchNumber", true);
                if (!_retbatchNumber.Equals(value))
                {
                    _retbatchNumber = value;
                    PropertyHasChanged("RetbatchNumber");
                }
			}
		}
		
		/// <summary>
		/// Gets and sets the RIA Batch Number value for this object.
		/// </summary>
		/// <value>The RIA Batch Number.</value>
		public int RiabatchNumber
		{
			get
			{
				CanReadProperty("RiabatchNumber", true);
				return _riabatchNumber;
			}
			set
			{
                CanWriteProperty("RiabatchNumber", true);
                if (!_riabatchNumber.Equals(value))
                {
                    _riabatchNumber = value;
                    PropertyHasChanged("RiabatchNumber");
                }
			}
		}
		
		/// <summary>
		/// Gets and sets the Trns Ctrl Seq Number value for this object.
		/// </summary>
		/// <value>The Trns Ctrl Seq Number.</value>
		public int TrnsCtrlSeqNumber
		{
			get
			{
				CanReadProperty("TrnsCtrlSeqNumber", true);
				return _trnsCtrlSeqNumber;
			}
			set
			{
                CanWriteProperty("TrnsCtrlSeqNumber", true);
                if (!_trnsCtrlSeqNumber.Equals(value))
                {
                    _trnsCtrlSeqNumber = value;
                    PropertyHasChanged("TrnsCtrlSeqNumber");
                }
			}
		}
		
		/// <summary>
		/// Gets and sets the Inactive value for this object.
		/// </summary>
		/// <value>The Inactive.</value>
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
		/// Gets and sets the Secondary Dealer IDNumber value for this object.
		/// </summary>
		/// <value>The Secondary Dealer IDNumber.</value>
		public string SecondaryDealerIDNumber
		{
			get
			{
				// Unlike the other properties, this getter and the setter below make no
				// CanReadProperty or CanWriteProperty check.
				return _SecondaryDealerIDNumber;
			}
			set
			{
                if (value == null) value = string.Empty;
                if (!_SecondaryDealerIDNumber.Equals(value))
                {
                    _SecondaryDealerIDNumber = value;
                    PropertyHasChanged("SecondaryDealerIDNumber");
                }                
            }
		}
		

		/// <summary>
		/// Returns the ID value for the business object instance.
		/// </summary>
		protected override object GetIdValue()
		{
			// CSLA uses this value for object identity. It is 0 until ExecuteInsert reads back the
			// new database id, so unsaved items all share the id 0.
			return _databaseId;
		}
		
		
		private void AddCustomRules()
		{
		}
		
		private void AddCommonRules()
		{
		//CSLA has built-in common rules (ie. Strings) in the Csla.Validation.CommonsRules object which have pre-defined arguments.
		ValidationRules.AddRule(CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("NAVDealerNumber", 50));
		// Both strings are limited to 50 characters. A longer value breaks the rule and makes the
		// object invalid rather than cutting the text.
		ValidationRules.AddRule(CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
		}
		
		/// <summary>
		/// Adds the business rules.
		/// </summary>
		protected override void AddBusinessRules()
		{
		// Common rules are added first, then custom rules; the custom set is currently empty.
		AddCommonRules();
		AddCustomRules();
		}
		
        /// <summary>
        /// Allows the set up of authorization rules.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }
        
        /// <summary>
		/// Factory method. Creates a new <see cref="AceConfigItem" /> object.
		/// </summary>
		/// <returns>A reference to the created <see cref="AceConfigItem" /> object.</returns>
		internal static AceConfigItem NewAceConfig()
		{
			return new AceConfigItem();
		}

		/// <summary>
		/// Factory method. Loads a <see cref="AceConfigItem" /> object, based on given parameters.
		/// </summary>
		/// <param name="dr">The data reader</param>
		/// <returns>A reference to the fetched <see cref="AceConfigItem" /> object.</returns>
		internal static AceConfigItem GetAceConfig(SafeDataReader dr)
		{
			return new AceConfigItem(dr);
		}
		
		
		#endregion

		#region Constructor

		/// <summary>
		/// Initialize a new instance.  Do not use.
		/// See the Factory methods.
		/// </summary>
        private AceConfigItem()
		{
			/* Use Factory methods instead of this default constructor. */
			ValidationRules.CheckRules();
			// Marked as a child, the object is saved through its parent collection by calling
			// Insert, Update or DeleteSelf, not saved on its own.
			MarkAsChild();
		}

		/// <summary>
		/// Creates a new <see cref="AceConfigItem" /> object from the given data.
		/// </summary>
		/// <param name="dr">The SafeDataReader to use.</param>
		private AceConfigItem(SafeDataReader dr)
		{
			// MarkAsChild must run before Fetch so the object is already a child when MarkOld and
			// the rule check run.
			MarkAsChild();
            Fetch(dr);
		}
#endregion

        #region stored procedures calls
        /// <summary>
        /// Runs the send-order stored procedure for the location, document and PO reference, and
        /// returns the message text the server sends back.
        /// </summary>
        public static string RunTransmitAceOrder(int locationID, int documentID, int poRefID)
        {
            var cmd = ExecSendAceOrder.RunStoredProc(locationID, documentID, poRefID);
            return cmd.MsgFromSrvr; 
        }

        #endregion


		#region Data Access methods

        /// <summary>
        /// Private method called by internal <see cref="GetAceConfig" /> method to load data
        /// </summary>
        /// <param name="dr">A SafeDataReader to use.</param>
        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            // MarkOld comes after loading the fields, so a freshly fetched object is neither new
            // nor dirty. Rules are checked after that so broken rules reflect the loaded data.
            MarkOld();
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }
        
        /// <summary>
		/// Loads <see cref="AceConfigItem" /> object with data from the data reader.
		/// </summary>
		/// <param name="dr">The data reader.</param>
        private void FetchObject(SafeDataReader dr)
        {
            _databaseId = dr.GetInt32("Database_ID");
            _locationId = dr.GetInt32("Location_ID");
            _nAVDealerNumber = dr.GetString("NAVDealerNumber");
            _daily = dr.GetSmartDate("Daily", _daily.EmptyIsMin);
            _monthly = dr.GetSmartDate("Monthly", _monthly.EmptyIsMin);
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            _difbatchNumber = dr.GetInt32("DIFBatch_Number");
            _phfbatchNumber = dr.GetInt32("PHFBatch_Number");
            _stnbatchNumber = dr.GetInt32("STNBatch_Number");
            _retbatchNumber = dr.GetInt32("RETBatch_Number");
            _riabatchNumber = dr.GetInt32("RIABatch_Number");
            _trnsCtrlSeqNumber = dr.GetInt32("TrnsCtrlSeqNumber");
            _inactive = dr.GetBoolean("Inactive");
            _SecondaryDealerIDNumber = dr.GetString("SecondaryDealerIDNumber");
            
        }
        
        /// <summary>
        /// Loads the children.
        /// </summary>
        /// <param name="dr">The dr.</param>
        private void FetchChildren(SafeDataReader dr)
        {
        }
            
		/// <summary>
		/// Inserts a new <see cref="AceConfigItem" /> object in the database.
		/// </summary>
		/// <param name="cn">The SqlConnection.</param>
		internal void Insert(SqlConnection cn)
		{
            // An unchanged new item is not written at all.
            if (!IsDirty) return;
            ExecuteInsert(cn);
            // After a successful insert the object becomes old, so the next save takes the Update
            // path with the new id.
            MarkOld();
            UpdateChildren(cn);
		}

        private void ExecuteInsert(SqlConnection cn)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddAceConfig";
                AddInsertParameters(cm);
                cm.ExecuteNonQuery();
                // The output parameter is read only after ExecuteNonQuery, because the procedure
                // fills it with the new key.
                _databaseId = (int)cm.Parameters["@NewDatabase_ID"].Value;
            }
        }

        /// <summary>
        /// Adds the insert parameters.
        /// </summary>
        /// <param name="cm">The SqlCommand.</param>
        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Location_ID", _locationId);
            // An empty string is sent as NULL. SafeDataReader.GetString turns NULL back into an
            // empty string on fetch, so the value round-trips as empty.
            if (_nAVDealerNumber.Length > 0)
                cm.Parameters.AddWithValue("@NAVDealerNumber", _nAVDealerNumber);
            else
                cm.Parameters.AddWithValue("@NAVDealerNumber", DBNull.Value);
            cm.Parameters.AddWithValue("@Daily", _daily.DBValue);
            cm.Parameters.AddWithValue("@Monthly", _monthly.DBValue);
            if (_lastModifiedBy.Length > 0)
                cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            else
                cm.Parameters.AddWithValue("@Last_Modified_By", DBNull.Value);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            // A counter of 0 is sent as NULL, and SafeDataReader.GetInt32 reads NULL back as 0. A
            // batch or sequence number can therefore never be stored as an actual 0.
            if (_difbatchNumber != 0)
                cm.Parameters.AddWithValue("@DIFBatch_Number", _difbatchNumber);
            else
                cm.Parameters.AddWithValue("@DIFBatch_Number", DBNull.Value);
            if (_phfbatchNumber != 0)
                cm.Parameters.AddWithValue("@PHFBatch_Number", _phfbatchNumber);
            else
                cm.Parameters.AddWithValue("@PHFBatch_Number", DBNull.Value);
            if (_stnbatchNumber != 0)
                cm.Parameters.AddWithValue("@STNBatch_Number", _stnbatchNumber);
            else
                cm.Parameters.AddWithValue("@STNBatch_Number", DBNull.Value);
            if (_retbatchNumber != 0)
                cm.Parameters.AddWithValue("@RETBatch_Number", _retbatchNumber);
            else
                cm.Parameters.AddWithValue("@RETBatch_Number", DBNull.Value);
            if (_riabatchNumber != 0)
                cm.Parameters.AddWithValue("@RIABatch_Number", _riabatchNumber);
            else
                cm.Parameters.AddWithValue("@RIABatch_Number", DBNull.Value);
            if (_trnsCtrlSeqNumber != 0)
                cm.Parameters.AddWithValue("@TrnsCtrlSeqNumber", _trnsCtrlSeqNumber);
            else
                cm.Parameters.AddWithValue("@TrnsCtrlSeqNumber", DBNull.Value);
            // False is sent as NULL, not 0. Only true is written as a value, and GetBoolean reads
            // NULL back as false.
            if (_inactive)
                cm.Parameters.AddWithValue("@Inactive", _inactive);
            else
                cm.Parameters.AddWithValue("@Inactive", DBNull.Value);
            // The value passed here is ignored, because the direction is set to Output below. It
            // only declares the parameter slot.
            cm.Parameters.AddWithValue("@NewDatabase_ID", _databaseId);
            // Unlike the other strings, this one is sent as an empty string rather than NULL when
            // blank.
            cm.Parameters.AddWithValue("@SecondaryDealerIDNumber", _SecondaryDealerIDNumber);
            cm.Parameters["@NewDatabase_ID"].Direction = ParameterDirection.Output;
        }
        
        /// <summary>
        /// Updates in the database all changes made to the <see cref="AceConfigItem" /> object.
        /// </summary>
        /// <param name="cn">The SqlConnection.</param>
        internal void Update(SqlConnection cn)
        {
            if (!IsDirty) return;
            // IsDirty also counts children, while base.IsDirty covers only this object's own
            // fields. The row is updated only when its own fields changed, but children are always
            // given a chance to save.
            if (base.IsDirty)
            {
                ExecuteUpdate(cn);
                MarkOld();
            }
            UpdateChildren(cn);
        }

        private void ExecuteUpdate(SqlConnection cn)
        {
            using (var cm = cn.CreateCommand())
            {
                // The user and time are stamped just before the parameters are built, so the
                // update stores who changed the row and when. Insert does no stamping and sends
                // whatever values are already set.
                _lastModifiedBy = ApplicationContext.User.Identity.Name;
                // Local server time is used, not UTC.
                _lastModifiedDate = new SmartDate(DateTime.Now);
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateAceConfig";
                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Adds the update parameters.
        /// </summary>
        /// <param name="cm">The SqlCommand.</param>
        private void AddUpdateParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Database_ID", _databaseId);
            cm.Parameters.AddWithValue("@Location_ID", _locationId);
            if (_nAVDealerNumber.Length > 0)
                cm.Parameters.AddWithValue("@NAVDealerNumber", _nAVDealerNumber);
            else
                cm.Parameters.AddWithValue("@NAVDealerNumber", DBNull.Value);
            cm.Parameters.AddWithValue("@Daily", _daily.DBValue);
            cm.Parameters.AddWithValue("@Monthly", _monthly.DBValue);
            if (_lastModifiedBy.Length > 0)
                cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            else
                cm.Parameters.AddWithValue("@Last_Modified_By", DBNull.Value);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            if (_difbatchNumber != 0)
                cm.Parameters.AddWithValue("@DIFBatch_Number", _difbatchNumber);
            else
                cm.Parameters.AddWithValue("@DIFBatch_Number", DBNull.Value);
            if (_phfbatchNumber != 0)
                cm.Parameters.AddWithValue("@PHFBatch_Number", _phfbatchNumber);
            else
                cm.Parameters.AddWithValue("@PHFBatch_Number", DBNull.Value);
            if (_stnbatchNumber != 0)
                cm.Parameters.AddWithValue("@STNBatch_Number", _stnbatchNumber);
            else
                cm.Parameters.AddWithValue("@STNBatch_Number", DBNull.Value);
            if (_retbatchNumber != 0)
                cm.Parameters.AddWithValue("@RETBatch_Number", _retbatchNumber);
            else
                cm.Parameters.AddWithValue("@RETBatch_Number", DBNull.Value);
            if (_riabatchNumber != 0)
                cm.Parameters.AddWithValue("@RIABatch_Number", _riabatchNumber);
            else
                cm.Parameters.AddWithValue("@RIABatch_Number", DBNull.Value);
            if (_trnsCtrlSeqNumber != 0)
                cm.Parameters.AddWithValue("@TrnsCtrlSeqNumber", _trnsCtrlSeqNumber);
            else
                cm.Parameters.AddWithValue("@TrnsCtrlSeqNumber", DBNull.Value);
            if (_inactive)
                cm.Parameters.AddWithValue("@Inactive", _inactive);
            else
                cm.Parameters.AddWithValue("@Inactive", DBNull.Value);
            
            cm.Parameters.AddWithValue("@SecondaryDealerIDNumber", _SecondaryDealerIDNumber);

        }
        
        /// <summary>
        /// Updates the children.
        /// </summary>
        /// <param name="cn">The cn.</param>
        private void UpdateChildren(SqlConnection cn)
        {
        }
        
		/// <summary>
		/// Self deletes the <see cref="AceConfigItem"/> object from database.
		/// </summary>
		/// <param name="cn">The SqlConnection</param>
		internal void DeleteSelf(SqlConnection cn)
		{
			
		// if we're not dirty then don't update the database
			if (!IsDirty) return;

            // if we're new then don't update the database
			if (this.IsNew) return;
            ExecuteDelete(cn);
            // After a delete the object is marked new, so saving it again would insert a fresh
            // row.
            MarkNew();
        }
        
        private void ExecuteDelete(SqlConnection cn)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteAceConfig";
                cm.Parameters.AddWithValue("@Database_ID", _databaseId);
                cm.ExecuteNonQuery();
            }
        }
		
		#endregion
		
	}
}
