using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using TELLATIA.WinNetStar;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// HinoConfigItem (editable child object).<br/>
	/// This is a generated <see cref="HinoConfigItem"/> business object.
	/// </summary>
	[Serializable]
	public partial class HinoConfigItem : BusinessBase<HinoConfigItem>
	{
        #region Private Fields

        
        
        
        
         
        /// <summary>
        /// Set only by a fetch or by the insert's output parameter. It stays 0 on a new object
        /// until the insert completes.
        /// </summary>
        private int _databaseId;
        private int _locationId;
        
        private string _nAVDealerNumber = string.Empty;
         
        /// <summary>
        /// SmartDate(false) means an empty date is treated as the maximum date, not the minimum.
        /// The fetch passes this flag back in, so it carries over after a load.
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
        #endregion

        #region Properties

        /// <summary>
        /// Gets the Database ID.
        /// </summary>
        /// <value>The Database ID.</value>
        [System.ComponentModel.DataObjectField(true, true)]
        public int DatabaseId
        {
            get
            {
                CanReadProperty("DatabaseId", true);
                return _databaseId;
            }
        }

        
        
         
        /// <summary>
        /// Gets and sets the Location ID.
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
                if (!_locationId.Equals(value))
                {
                    _locationId = value;
                    PropertyHasChanged("LocationId");
                }
            }
        }
        
        
        
        /// <summary>
        /// Gets and sets the NAV Dealer Number value.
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
                // Null is normalized to an empty string, so the field is never null and the Equals
                // call below cannot throw.
                if (value == null) value = string.Empty;
                if (!_nAVDealerNumber.Equals(value))
                {
                    _nAVDealerNumber = value;
                    PropertyHasChanged("NAVDealerNumber");
                }
            }
        }
        
         
        /// <summary>
        /// Returns the Daily value.
        /// </summary>
        /// <value>The Daily date.</value>
        public DateTime Daily
        {
            get
            {
                CanReadProperty("Daily", true);
                return _daily.Date;
            }
        }
        
         
        /// <summary>
        /// Gets and sets the Daily value.
        /// </summary>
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
                // SmartDate compares itself with the text here. Assigning the same date text again
                // raises no change notification and does not mark the object dirty.
                if (!_daily.Equals(value))
                {
                    _daily.Text = value;
                    PropertyHasChanged("DailyString");
                }
            }
        }
         
        /// <summary>
        /// Returns the Monthly value.
        /// </summary>
        /// <value>The Monthly date.</value>
        public DateTime Monthly
        {
            get
            {
                CanReadProperty("Monthly", true);
                return _monthly.Date;
            }
        }
        
         
        /// <summary>
        /// Gets and sets the Monthly value.
        /// </summary>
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
        /// Gets and sets the Last Modified By value.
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
        /// Returns the Last_Modified Date value.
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
        /// Gets and sets the Last Modified Date value.
        /// </summary>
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
        /// Gets and sets the DIF Batch Number value.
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
        /// Gets and sets the PHF Batch Number value.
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
        /// Gets and sets the STN Batch Number value.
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
        /// Gets and sets the RET Batch Number value.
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
        /// Gets and sets the RIA Batch Number value.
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
        /// Gets and sets the Trns Ctrl Seq Number value.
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
        /// Gets and sets the Inactive value.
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
        /// Gets or sets the SecondaryDealerIDNumber.
        /// </summary>
        public string SecondaryDealerIDNumber
        {
            get
            {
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
        /// Returns the unique identifier of this object.
        /// </summary>
        /// <returns>The Database ID.</returns>
        protected override object GetIdValue()
        {
            // CSLA uses this value for object identity. Two new items both return 0 until they are
            // inserted.
            return _databaseId;
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Factory method. Creates a new <see cref="HinoConfigItem"/> object.
        /// </summary>
        /// <returns>A reference to the created <see cref="HinoConfigItem"/> object.</returns>
        internal static HinoConfigItem NewHinoConfig()
        {
            
            return new HinoConfigItem();
        }

        /// <summary>
        /// Factory method. Loads a <see cref="HinoConfigItem"/> object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        /// <returns>A reference to the fetched <see cref="HinoConfigItem"/> object.</returns>
        internal static HinoConfigItem GetHinoConfig(SafeDataReader dr)
        {
            return new HinoConfigItem(dr);
        }

        #endregion

        #region Business Rules

        /// <summary>
        /// Method for implementing business and validation rules.
        /// This method can also be used to setup authorization roles.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }
        
        private void AddCustomRules()
        {
        }

        private void AddCommonRules()
        {
            // The 50-character limits are checked only by these rules. SecondaryDealerIDNumber has
            // no length rule here.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("NAVDealerNumber", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
        }

        protected override void AddAuthorizationRules()
        {
        }

        #endregion

        #region Constructor

        /// <summary>
        /// The order matters: the rules run first, so a new item starts with any broken-rule state,
        /// and then the object is marked as a child.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        private HinoConfigItem()
        {
            /* require use of factory method */
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        private HinoConfigItem(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Hino Config API Methods
        /// <summary>
        /// This sends a purchase order through a stored procedure wrapper and returns the server's
        /// message text. It does not use or change any HinoConfigItem instance.
        /// </summary>
        public static string RunTransmitHinoCPO(int locationID, int documentID, int poRefID)
        {
            var sp = ExecSendHinoCPO.RunStoredProc(locationID, documentID, poRefID);
            return sp.MsgFromSrvr;
        }
        #endregion
        #region Common Data Access



        /// <summary>
        /// Loads properties from the current data reader row.
        /// </summary>
        /// <param name="dr">The open data reader.</param>
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
			FetchObject(dr);
            // MarkOld clears the new and dirty flags after loading, so an unchanged fetched row is
            // skipped when saving. The rules run afterwards so the loaded values are validated.
            MarkOld();
            // check all object rules and property rules
            ValidationRules.CheckRules();
			FetchChildren(dr);
        }

		/// <summary>
        /// Loads property values from the current data reader row.
        /// </summary>
        /// <param name="dr">The open data reader.</param>
		private void FetchObject(SafeDataReader dr)
		{
            _databaseId = dr.GetInt32("Database_ID");
            _locationId = dr.GetInt32("Location_ID");
            _nAVDealerNumber = dr.GetString("NAVDealerNumber");
            // Passing the current EmptyIsMin keeps the empty-is-max behaviour set in the field
            // initializers for dates loaded from null columns.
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
            // SafeDataReader returns false for a null column. This matches the save code, which
            // writes null whenever Inactive is false.
            _inactive = dr.GetBoolean("Inactive");
            _SecondaryDealerIDNumber = dr.GetString("SecondaryDealerIDNumber");
        }

        /// <summary>
        /// Loads child objects from the given DataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
		private void FetchChildren(SafeDataReader dr)
		{
		}


		
			
		/// <summary>
		/// Inserts a new <see cref="HinoConfigItem"/> object in the database.
		/// </summary>
		/// <param name="cn">The SqlCOnnection to use.</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
		internal void Insert(SqlConnection cn)
		{
            // An unchanged new item is never inserted, so it gets no database ID.
            if (!IsDirty) return;
			ExecuteInsert(cn);
            // The item must be marked old before child updates, so a later save goes through
            // Update rather than inserting a duplicate row.
            MarkOld();
            // update child objects
			UpdateChildren(cn);
		}
		

        /// <summary>
        /// Inserts a <see cref="HinoConfigItem"/> object in the database.
        /// </summary>
        /// <param name="cn">The SqlConnection to use.</param>
		private void ExecuteInsert(SqlConnection cn)
		{
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                
                cm.CommandText = "AddHinoConfig";
                AddInsertParameters(cm);

                cm.ExecuteNonQuery();
                // This relies on the stored procedure setting @NewDatabase_ID. If the procedure
                // leaves it null, the cast to int throws.
                _databaseId = (int) cm.Parameters["@NewDatabase_ID"].Value;
            }
		}

        /// <summary>
        /// Adds parameters to the stored procedure.
        /// </summary>
        /// <param name="cm">The SqlCommand to add the parameters to.</param>
		private void AddInsertParameters(SqlCommand cm)
		{
				
            // Value properties
            cm.Parameters.AddWithValue("@Location_ID", _locationId);

			// An empty string is saved as SQL NULL, and SafeDataReader reads NULL back as an empty
			// string, so the value round-trips.
			if (_nAVDealerNumber.Length > 0)
			{
                    cm.Parameters.AddWithValue("@NAVDealerNumber", _nAVDealerNumber);
			}
			else
			{
                    cm.Parameters.AddWithValue("@NAVDealerNumber", System.DBNull.Value);
			}
                cm.Parameters.AddWithValue("@Daily", _daily.DBValue);
                cm.Parameters.AddWithValue("@Monthly", _monthly.DBValue);

			if (_lastModifiedBy.Length > 0)
			{
                    cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
			}
			else
			{
                    cm.Parameters.AddWithValue("@Last_Modified_By", System.DBNull.Value);
			}
                cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
			// Zero is written as NULL for every counter. Zero and "not set" cannot be told apart,
			// and both load back as 0.
			if (_difbatchNumber != 0)
			{
                    cm.Parameters.AddWithValue("@DIFBatch_Number", _difbatchNumber);
			}
			else
			{
                    cm.Parameters.AddWithValue("@DIFBatch_Number", System.DBNull.Value);
			}
			if (_phfbatchNumber != 0)
			{
                    cm.Parameters.AddWithValue("@PHFBatch_Number", _phfbatchNumber);
			}
			else
			{
                    cm.Parameters.AddWithValue("@PHFBatch_Number", System.DBNull.Value);
			}
			if (_stnbatchNumber != 0)
			{
                    cm.Parameters.AddWithValue("@STNBatch_Number", _stnbatchNumber);
			}
			else
			{
                    cm.Parameters.AddWithValue("@STNBatch_Number", System.DBNull.Value);
			}
			if (_retbatchNumber != 0)
			{
                    cm.Parameters.AddWithValue("@RETBatch_Number", _retbatchNumber);
			}
			else
			{
                    cm.Parameters.AddWithValue("@RETBatch_Number", System.DBNull.Value);
			}
			if (_riabatchNumber != 0)
			{
                    cm.Parameters.AddWithValue("@RIABatch_Number", _riabatchNumber);
			}
			else
			{
                    cm.Parameters.AddWithValue("@RIABatch_Number", System.DBNull.Value);
			}
			if (_trnsCtrlSeqNumber != 0)
			{
                    cm.Parameters.AddWithValue("@TrnsCtrlSeqNumber", _trnsCtrlSeqNumber);
			}
			else
			{
                    cm.Parameters.AddWithValue("@TrnsCtrlSeqNumber", System.DBNull.Value);
			}
			// False is saved as NULL, not 0, so a database column default or the procedure decides
			// what is stored.
			if (_inactive)
			{
                    cm.Parameters.AddWithValue("@Inactive", _inactive);
			}
			else
			{
                    cm.Parameters.AddWithValue("@Inactive", System.DBNull.Value);
			}
            // The value passed in is ignored because the parameter is output only. AddWithValue
            // sets its type to int from _databaseId.
            cm.Parameters.AddWithValue("@NewDatabase_ID",_databaseId).Direction = System.Data.ParameterDirection.Output;
            // This is always sent as a string, even when empty. Unlike the fields above, it is not
            // turned into NULL.
            cm.Parameters.AddWithValue("@SecondaryDealerIDNumber", _SecondaryDealerIDNumber);
			}
		
		

        /// <summary>
        /// Updates in the database all changes made to the <see cref="HinoConfigItem"/> object.
        /// </summary>
        /// <param name="cn">The SqlConnection to use.</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
		internal void Update(SqlConnection cn)
		{
            if (!IsDirty) return;

            // base.IsDirty covers only this object's own fields. IsDirty above can also be true
            // because of child objects.
            if (base.IsDirty)
			{
                ExecuteUpdate(cn);
                MarkOld();
            }
            // update child objects
			UpdateChildren(cn);
		}


        /// <summary>
        /// Updates an existing <see cref="HinoConfigItem"/> object in the database.
        /// </summary>
        /// <param name="cn">The SqlConnection to use.</param>
		private void ExecuteUpdate(SqlConnection cn)
		{
            using (var cm = cn.CreateCommand())
            {
                // The audit fields are overwritten on every update, so any value set through
                // LastModifiedBy or LastModifiedDateString is discarded. This applies only to
                // updates; the insert saves whatever was set.
                _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
                _lastModifiedDate = new SmartDate(System.DateTime.Now);
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                
                cm.CommandText = "UpdateHinoConfig";
                AddUpdateParameters(cm);

                cm.ExecuteNonQuery();
            }
		}

        /// <summary>
        /// Adds parameters to the stored procedure
        /// </summary>
        /// <param name="cm">The SqlCommand to add the parameters to.</param>
		private void AddUpdateParameters(SqlCommand cm)
        {
            // Value properties
            cm.Parameters.AddWithValue("@Database_ID", _databaseId);
            cm.Parameters.AddWithValue("@Location_ID", _locationId);
            if (_nAVDealerNumber.Length > 0)
            {
                cm.Parameters.AddWithValue("@NAVDealerNumber", _nAVDealerNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@NAVDealerNumber", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@Daily", _daily.DBValue);
            cm.Parameters.AddWithValue("@Monthly", _monthly.DBValue);
            if (_lastModifiedBy.Length > 0)
            {
                cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            }
            else
            {
                cm.Parameters.AddWithValue("@Last_Modified_By", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            if (_difbatchNumber != 0)
            {
                cm.Parameters.AddWithValue("@DIFBatch_Number", _difbatchNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@DIFBatch_Number", System.DBNull.Value);
            }
            if (_phfbatchNumber != 0)
            {
                cm.Parameters.AddWithValue("@PHFBatch_Number", _phfbatchNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@PHFBatch_Number", System.DBNull.Value);
            }
            if (_stnbatchNumber != 0)
            {
                cm.Parameters.AddWithValue("@STNBatch_Number", _stnbatchNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@STNBatch_Number", System.DBNull.Value);
            }
            if (_retbatchNumber != 0)
            {
                cm.Parameters.AddWithValue("@RETBatch_Number", _retbatchNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@RETBatch_Number", System.DBNull.Value);
            }
            if (_riabatchNumber != 0)
            {
                cm.Parameters.AddWithValue("@RIABatch_Number", _riabatchNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@RIABatch_Number", System.DBNull.Value);
            }
            if (_trnsCtrlSeqNumber != 0)
            {
                cm.Parameters.AddWithValue("@TrnsCtrlSeqNumber", _trnsCtrlSeqNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@TrnsCtrlSeqNumber", System.DBNull.Value);
            }
            if (_inactive)
            {
                cm.Parameters.AddWithValue("@Inactive", _inactive);
            }
            else
            {
                cm.Parameters.AddWithValue("@Inactive", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@SecondaryDealerIDNumber", _SecondaryDealerIDNumber);
        }

		
		
		
		/// <summary>
		/// Updates/deletes all child objects in the database.
		/// </summary>
		/// <param name="cn">The SqlCOnnection to use.</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals")]
		private void UpdateChildren(SqlConnection cn)
		{
		}
		
		
		/// <summary>
		/// Self deletion.
		/// </summary>
		/// <param name="cn">The SqlConnection to use.</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
		internal void DeleteSelf(SqlConnection cn)
		{
            // The delete is skipped when the object is not dirty. A deleted fetched item is dirty
            // in CSLA, because deletion marks it dirty.
            if (!IsDirty) return;
               // A new item was never saved, so there is no row to delete.
               if (IsNew) return;
               ExecuteDelete(cn);
               // MarkNew resets the state so that saving again would insert this item, not update
               // it.
               MarkNew();
		}
		
        /// <summary>
        /// Deletes a <see cref="HinoConfigItem"/> object in the database.
        /// </summary>
        /// <param name="cn">The SqlConnection to use.</param>
		private void ExecuteDelete(SqlConnection cn)
		{
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                
                cm.CommandText = "DeleteHinoConfig";
                    cm.Parameters.AddWithValue("@Database_ID", _databaseId);
                cm.ExecuteNonQuery();
            }
		}

        #endregion

    }
}
