namespace TELLATIA.WinNetStar.Business
{
    using System;
    using System.Data.SqlTypes;
    using System.Linq;
    using System.Text;
    using Csla;
    using Csla.Data;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SqlClient;
    using Csla.Validation;

    [Serializable()]
    public class KubotaQuoteEvent : BusinessBase<KubotaQuoteEvent>
    {
        #region Properties

        int _id;
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get
            {
                CanReadProperty("Id", true);
                return _id;
            }
        }

        int _ikqQuoteID = 0;
        public int IkqQuoteID
        {
            get
            {
                CanReadProperty("IkqQuoteID", true);
                return _ikqQuoteID;
            }
            set
            {
                CanWriteProperty("IkqQuoteID", true);
                if (!_ikqQuoteID.Equals(value))
                {
                    _ikqQuoteID = value;
                    PropertyHasChanged("IkqQuoteID");
                }
            }
        }

        string _eventCode = string.Empty;
        public string EventCode
        {
            get
            {
                CanReadProperty("EventCode", true);
                return _eventCode;
            }
            set
            {
                CanWriteProperty("EventCode", true);
                if (value == null) value = string.Empty;
                if (!_eventCode.Equals(value))
                {
                    _eventCode = value;
                    PropertyHasChanged("EventCode");
                }
            }
        }

        string _eventDescription = string.Empty;
        public string EventDescription
        {
            get
            {
                CanReadProperty("EventDescription", true);
                return _eventDescription;
            }
            set
            {
                CanWriteProperty("EventDescription", true);
                if (value == null) value = string.Empty;
                if (!_eventDescription.Equals(value))
                {
                    _eventDescription = value;
                    PropertyHasChanged("EventDescription");
                }
            }
        }

        SmartDate _eventDate = new SmartDate(false);
        public DateTime EventDate
        {
            get
            {
                CanReadProperty("EventDate", true);
                return _eventDate.Date;
            }
        }

        public string EventDateString
        {
            get
            {
                CanReadProperty("EventDateString", true);
                return _eventDate.Text;
            }
            set
            {
                CanWriteProperty("EventDateString", true);
                if (value == null) value = string.Empty;
                if (!_eventDate.Equals(value))
                {
                    _eventDate.Text = value;
                    PropertyHasChanged("EventDateString");
                }
            }
        }

        string _followUpType = string.Empty;
        public string FollowUpType
        {
            get
            {
                CanReadProperty("FollowUpType", true);
                return _followUpType;
            }
            set
            {
                CanWriteProperty("FollowUpType", true);
                if (value == null) value = string.Empty;
                if (!_followUpType.Equals(value))
                {
                    _followUpType = value;
                    PropertyHasChanged("FollowUpType");
                }
            }
        }

        string _comment = string.Empty;
        public string Comment
        {
            get
            {
                CanReadProperty("Comment", true);
                return _comment;
            }
            set
            {
                CanWriteProperty("Comment", true);
                if (value == null) value = string.Empty;
                if (!_comment.Equals(value))
                {
                    _comment = value;
                    PropertyHasChanged("Comment");
                }
            }
        }
	#endregion

        #region Business Methods

		protected override object GetIdValue()
        {
            return _id;
        }

        #endregion

        #region Validation Rules

        private void AddCustomRules()
        {
        }

        private void AddCommonRules()
        {
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("EventCode", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("EventDescription", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("FollowUpType", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("Comment", 255));
		}

		/// <summary>
        /// Adds the business rules.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        /// <summary>
        /// Adds the authorization rules.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }

        #endregion

        #region Factory Methods

        internal static KubotaQuoteEvent NewKubotaQuoteEvent()
        {
            return new KubotaQuoteEvent();
        }

        internal static KubotaQuoteEvent GetKubotaQuoteEvent(SafeDataReader dr)
        {
            return new KubotaQuoteEvent(dr);
        }

        private KubotaQuoteEvent()
        {
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        private KubotaQuoteEvent(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        void FetchObject(SafeDataReader dr)
        {
            _id = dr.GetInt32("ID");
            _ikqQuoteID = dr.GetInt32("IkqQuoteID");
            _eventCode = dr.GetString("EventCode");
            _eventDescription = dr.GetString("EventDescription");
            _eventDate = dr.GetSmartDate("EventDate", _eventDate.EmptyIsMin);
            _followUpType = dr.GetString("FollowUpType");
            _comment = dr.GetString("Comment");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        internal void Insert(SqlConnection cn, KubotaQuote parent)
        {
            if (!IsDirty) return;
            ExecuteInsert(cn, parent);

            MarkOld();
            UpdateChildren(cn);
        }

        private void ExecuteInsert(SqlConnection cn, KubotaQuote parent)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddKubotaQuoteEvent";
                AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
                _id = (int) cm.Parameters["@NewID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm, KubotaQuote parent)
        {
            _ikqQuoteID = parent.Id;
            cm.Parameters.AddWithValue("@IkqQuoteID", _ikqQuoteID);
            if (_eventCode.Length > 0)
                cm.Parameters.AddWithValue("@EventCode", _eventCode);
            else
                cm.Parameters.AddWithValue("@EventCode", DBNull.Value);

            if (_eventDescription.Length > 0)
                cm.Parameters.AddWithValue("@EventDescription", _eventDescription);
            else
                cm.Parameters.AddWithValue("@EventDescription", DBNull.Value);

            cm.Parameters.AddWithValue("@EventDate", _eventDate.DBValue);

            if (_followUpType.Length > 0)
                cm.Parameters.AddWithValue("@FollowUpType", _followUpType);
            else
                cm.Parameters.AddWithValue("@FollowUpType", DBNull.Value);

            if (_comment.Length > 0)
                cm.Parameters.AddWithValue("@Comment", _comment);
            else
                cm.Parameters.AddWithValue("@Comment", DBNull.Value);

			cm.Parameters.AddWithValue("@NewID", _id).Direction = ParameterDirection.Output;
		}

        internal void Update(SqlConnection cn, KubotaQuote parent)
        {
            if (!IsDirty) return;
            if (base.IsDirty)
            {
                ExecuteUpdate(cn, parent);
                MarkOld();
            }
            UpdateChildren(cn);
        }

        private void ExecuteUpdate(SqlConnection cn, KubotaQuote parent)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateKubotaQuoteEvent";
                AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm, KubotaQuote parent)
        {
			cm.Parameters.AddWithValue("@ID", _id);
			cm.Parameters.AddWithValue("@IkqQuoteID", _ikqQuoteID);
            if (_eventCode.Length > 0)
                cm.Parameters.AddWithValue("@EventCode", _eventCode);
            else
                cm.Parameters.AddWithValue("@EventCode", DBNull.Value);

            if (_eventDescription.Length > 0)
                cm.Parameters.AddWithValue("@EventDescription", _eventDescription);
            else
                cm.Parameters.AddWithValue("@EventDescription", DBNull.Value);

            cm.Parameters.AddWithValue("@EventDate", _eventDate.DBValue);

            if (_followUpType.Length > 0)
                cm.Parameters.AddWithValue("@FollowUpType", _followUpType);
            else
                cm.Parameters.AddWithValue("@FollowUpType", DBNull.Value);

            if (_comment.Length > 0)
                cm.Parameters.AddWithValue("@Comment", _comment);
            else
                cm.Parameters.AddWithValue("@Comment", DBNull.Value);
		}

		private void UpdateChildren(SqlConnection cn)
        {

        }

        internal void DeleteSelf(SqlConnection cn)
        {
            if (!IsDirty)
                return;
            if (this.IsNew)
                return;

            ExecuteDelete(cn);
            MarkNew();
        }

        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteKubotaQuoteEvent";
			    cm.Parameters.AddWithValue("@ID", _id);
                cm.ExecuteNonQuery();
            }
        }

        #endregion
    }

    [Serializable()]
    public class KubotaQuoteTradeIns : BusinessListBase<KubotaQuoteTradeIns, KubotaQuoteTradeIn>
    {
        #region Business Methods

        protected override object AddNewCore()
        {
            KubotaQuoteTradeIn item = KubotaQuoteTradeIn.NewKubotaQuoteTradeIn();
            this.Add(item);
            return item;
        }

        #endregion

        #region Factory Methods

        internal static KubotaQuoteTradeIns NewKubotaQuoteTradeIns()
        {
            return new KubotaQuoteTradeIns();
        }

        internal static KubotaQuoteTradeIns GetKubotaQuoteTradeIns(SafeDataReader dr)
        {
            return new KubotaQuoteTradeIns(dr);
        }

        private KubotaQuoteTradeIns()
        {
            MarkAsChild();
        }

        private KubotaQuoteTradeIns(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        private void Fetch(SafeDataReader dr)
        {
            RaiseListChangedEvents = false;
            while (dr.Read())
            {
                this.Add(KubotaQuoteTradeIn.GetKubotaQuoteTradeIn(dr));
            }
            RaiseListChangedEvents = true;
        }

        internal void Update(SqlConnection cn, KubotaQuote parent)
        {
            RaiseListChangedEvents = false;

        	foreach (KubotaQuoteTradeIn obj in DeletedList)
                obj.DeleteSelf(cn);

            // now that they are deleted, removed them from memory too
            DeletedList.Clear();

            foreach (KubotaQuoteTradeIn obj in this)
            {
                if (obj.IsNew)
                    obj.Insert(cn, parent);
                else
                    obj.Update(cn, parent);
            }

            RaiseListChangedEvents = true;
        }

        #endregion
    }

    [Serializable]
    public class KubotaQuoteTradeIn : BusinessBase<KubotaQuoteTradeIn>
    {
        #region Properties

        private int _id;
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get
            {
                CanReadProperty("Id", true);
                return _id;
            }
        }

        private int _ikqQuoteID = 0;
        public int IkqQuoteID
        {
            get
            {
                CanReadProperty("IkqQuoteID", true);
                return _ikqQuoteID;
            }
            set
            {
                CanWriteProperty("IkqQuoteID", true);
                if (!_ikqQuoteID.Equals(value))
                {
                    _ikqQuoteID = value;
                    PropertyHasChanged("IkqQuoteID");
                }
            }
        }

        string _modelYear = string.Empty;
        public string ModelYear
        {
            get
            {
                CanReadProperty("ModelYear", true);
                return _modelYear;
            }
            set
            {
                CanWriteProperty("ModelYear", true);
                if (value == null) value = string.Empty;
                if (!_modelYear.Equals(value))
                {
                    _modelYear = value;
                    PropertyHasChanged("ModelYear");
                }
            }
        }

        string _model = string.Empty;
        public string Model
        {
            get
            {
                CanReadProperty("Model", true);
                return _model;
            }
            set
            {
                CanWriteProperty("Model", true);
                if (value == null) value = string.Empty;
                if (!_model.Equals(value))
                {
                    _model = value;
                    PropertyHasChanged("Model");
                }
            }
        }

        string _serialNumber = string.Empty;
        public string SerialNumber
        {
            get
            {
                CanReadProperty("SerialNumber", true);
                return _serialNumber;
            }
            set
            {
                CanWriteProperty("SerialNumber", true);
                if (value == null) value = string.Empty;
                if (!_serialNumber.Equals(value))
                {
                    _serialNumber = value;
                    PropertyHasChanged("SerialNumber");
                }
            }
        }

        int _hours = 0;
        public int Hours
        {
            get
            {
                CanReadProperty("Hours", true);
                return _hours;
            }
            set
            {
                CanWriteProperty("Hours", true);
                if (!_hours.Equals(value))
                {
                    _hours = value;
                    PropertyHasChanged("Hours");
                }
            }
        }

        decimal _value = 0M;
        public decimal Value
        {
            get
            {
                CanReadProperty("Value", true);
                return _value;
            }
            set
            {
                CanWriteProperty("Value", true);
                if (!_value.Equals(value))
                {
                    _value = value;
                    PropertyHasChanged("Value");
                }
            }
        }

        decimal _lienAmount = 0M;
        public decimal LienAmount
        {
            get
            {
                CanReadProperty("LienAmount", true);
                return _lienAmount;
            }
            set
            {
                CanWriteProperty("LienAmount", true);
                if (!_lienAmount.Equals(value))
                {
                    _lienAmount = value;
                    PropertyHasChanged("LienAmount");
                }
            }
        }

        string _comment1 = string.Empty;
        public string Comment1
        {
            get
            {
                CanReadProperty("Comment1", true);
                return _comment1;
            }
            set
            {
                CanWriteProperty("Comment1", true);
                if (value == null) value = string.Empty;
                if (!_comment1.Equals(value))
                {
                    _comment1 = value;
                    PropertyHasChanged("Comment1");
                }
            }
        }

        string _comment2 = string.Empty;
        public string Comment2
        {
            get
            {
                CanReadProperty("Comment2", true);
                return _comment2;
            }
            set
            {
                CanWriteProperty("Comment2", true);
                if (value == null) value = string.Empty;
                if (!_comment2.Equals(value))
                {
                    _comment2 = value;
                    PropertyHasChanged("Comment2");
                }
            }
        }

        string _manufacturer = string.Empty;
        public string Manufacturer
        {
            get
            {
                CanReadProperty("Manufacturer", true);
                return _manufacturer;
            }
            set
            {
                CanWriteProperty("Manufacturer", true);
                if (value == null) value = string.Empty;
                if (!_manufacturer.Equals(value))
                {
                    _manufacturer = value;
                    PropertyHasChanged("Manufacturer");
                }
            }
        }
        #endregion

        #region Business Methods

		protected override object GetIdValue()
        {
            return _id;
        }

        #endregion

        #region Validation Rules

        private void AddCustomRules()
        {
        }

        private void AddCommonRules()
        {
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("ModelYear", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("Model", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("SerialNumber", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("Comment1", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("Comment2", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("Manufacturer", 255));
		}

		/// <summary>
        /// Adds the business rules.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        /// <summary>
        /// Adds the authorization rules.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }

        #endregion

        #region Factory Methods

        internal static KubotaQuoteTradeIn NewKubotaQuoteTradeIn()
        {
            return new KubotaQuoteTradeIn();
        }

        internal static KubotaQuoteTradeIn GetKubotaQuoteTradeIn(SafeDataReader dr)
        {
            return new KubotaQuoteTradeIn(dr);
        }

        private KubotaQuoteTradeIn()
        {
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        private KubotaQuoteTradeIn(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        void FetchObject(SafeDataReader dr)
        {
            _id = dr.GetInt32("ID");
            _ikqQuoteID = dr.GetInt32("IkqQuoteID");
            _modelYear = dr.GetString("ModelYear");
            _model = dr.GetString("Model");
            _serialNumber = dr.GetString("SerialNumber");
            _hours = dr.GetInt32("Hours");
            _value = dr.GetDecimal("Value");
            _lienAmount = dr.GetDecimal("LienAmount");
            _comment1 = dr.GetString("Comment1");
            _comment2 = dr.GetString("Comment2");
            _manufacturer = dr.GetString("Manufacturer");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        internal void Insert(SqlConnection cn, KubotaQuote parent)
        {
            if (!IsDirty) return;
            ExecuteInsert(cn, parent);

            MarkOld();
            UpdateChildren(cn);
        }

        private void ExecuteInsert(SqlConnection cn, KubotaQuote parent)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddKubotaQuoteTradeIn";
                AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
                _id = (int) cm.Parameters["@NewID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm, KubotaQuote parent)
        {
            _ikqQuoteID = parent.Id;
            cm.Parameters.AddWithValue("@IkqQuoteID", _ikqQuoteID);
            if (_modelYear.Length > 0)
                cm.Parameters.AddWithValue("@ModelYear", _modelYear);
            else
                cm.Parameters.AddWithValue("@ModelYear", DBNull.Value);

            if (_model.Length > 0)
                cm.Parameters.AddWithValue("@Model", _model);
            else
                cm.Parameters.AddWithValue("@Model", DBNull.Value);

            if (_serialNumber.Length > 0)
                cm.Parameters.AddWithValue("@SerialNumber", _serialNumber);
            else
                cm.Parameters.AddWithValue("@SerialNumber", DBNull.Value);

            if (_hours != 0)
                cm.Parameters.AddWithValue("@Hours", _hours);
            else
                cm.Parameters.AddWithValue("@Hours", DBNull.Value);

            if (_value != 0M)
                cm.Parameters.AddWithValue("@Value", _value);
            else
                cm.Parameters.AddWithValue("@Value", DBNull.Value);

            if (_lienAmount != 0M)
                cm.Parameters.AddWithValue("@LienAmount", _lienAmount);
            else
                cm.Parameters.AddWithValue("@LienAmount", DBNull.Value);

            if (_comment1.Length > 0)
                cm.Parameters.AddWithValue("@Comment1", _comment1);
            else
                cm.Parameters.AddWithValue("@Comment1", DBNull.Value);

            if (_comment2.Length > 0)
                cm.Parameters.AddWithValue("@Comment2", _comment2);
            else
                cm.Parameters.AddWithValue("@Comment2", DBNull.Value);

            if (_manufacturer.Length > 0)
                cm.Parameters.AddWithValue("@Manufacturer", _manufacturer);
            else
                cm.Parameters.AddWithValue("@Manufacturer", DBNull.Value);

			cm.Parameters.AddWithValue("@NewID", _id).Direction = ParameterDirection.Output;
		}

        internal void Update(SqlConnection cn, KubotaQuote parent)
        {
            if (!IsDirty) return;
            if (base.IsDirty)
            {
                ExecuteUpdate(cn, parent);
                MarkOld();
            }
            UpdateChildren(cn);
        }

        private void ExecuteUpdate(SqlConnection cn, KubotaQuote parent)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateKubotaQuoteTradeIn";
                AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm, KubotaQuote parent)
        {
			cm.Parameters.AddWithValue("@ID", _id);
			cm.Parameters.AddWithValue("@IkqQuoteID", _ikqQuoteID);
            if (_modelYear.Length > 0)
                cm.Parameters.AddWithValue("@ModelYear", _modelYear);
            else
                cm.Parameters.AddWithValue("@ModelYear", DBNull.Value);

            if (_model.Length > 0)
                cm.Parameters.AddWithValue("@Model", _model);
            else
                cm.Parameters.AddWithValue("@Model", DBNull.Value);

            if (_serialNumber.Length > 0)
                cm.Parameters.AddWithValue("@SerialNumber", _serialNumber);
            else
                cm.Parameters.AddWithValue("@SerialNumber", DBNull.Value);

            if (_hours != 0)
                cm.Parameters.AddWithValue("@Hours", _hours);
            else
                cm.Parameters.AddWithValue("@Hours", DBNull.Value);

            if (_value != 0M)
                cm.Parameters.AddWithValue("@Value", _value);
            else
                cm.Parameters.AddWithValue("@Value", DBNull.Value);

            if (_lienAmount != 0M)
                cm.Parameters.AddWithValue("@LienAmount", _lienAmount);
            else
                cm.Parameters.AddWithValue("@LienAmount", DBNull.Value);

            if (_comment1.Length > 0)
                cm.Parameters.AddWithValue("@Comment1", _comment1);
            else
                cm.Parameters.AddWithValue("@Comment1", DBNull.Value);

            if (_comment2.Length > 0)
                cm.Parameters.AddWithValue("@Comment2", _comment2);
            else
                cm.Parameters.AddWithValue("@Comment2", DBNull.Value);

            if (_manufacturer.Length > 0)
                cm.Parameters.AddWithValue("@Manufacturer", _manufacturer);
            else
                cm.Parameters.AddWithValue("@Manufacturer", DBNull.Value);
		}

		private void UpdateChildren(SqlConnection cn)
        {

        }

        internal void DeleteSelf(SqlConnection cn)
        {
            if (!IsDirty)
                return;
            if (this.IsNew)
                return;

            ExecuteDelete(cn);
            MarkNew();
        }

        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteKubotaQuoteTradeIn";
			    cm.Parameters.AddWithValue("@ID", _id);
                cm.ExecuteNonQuery();
            }
        }

        #endregion
    }

    [Serializable()]
    public class KubotaQuoteTaxes : BusinessListBase<KubotaQuoteTaxes, KubotaQuoteTax>
    {
        #region Business Methods

        protected override object AddNewCore()
        {
            KubotaQuoteTax item = KubotaQuoteTax.NewKubotaQuoteTax();
            this.Add(item);
            return item;
        }

        #endregion

        #region Factory Methods

        internal static KubotaQuoteTaxes NewKubotaQuoteTaxes()
        {
            return new KubotaQuoteTaxes();
        }

        internal static KubotaQuoteTaxes GetKubotaQuoteTaxes(SafeDataReader dr)
        {
            return new KubotaQuoteTaxes(dr);
        }

        private KubotaQuoteTaxes()
        {
            MarkAsChild();
        }

        private KubotaQuoteTaxes(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        private void Fetch(SafeDataReader dr)
        {
            RaiseListChangedEvents = false;
            while (dr.Read())
            {
                this.Add(KubotaQuoteTax.GetKubotaQuoteTax(dr));
            }
            RaiseListChangedEvents = true;
        }

        internal void Update(SqlConnection cn, KubotaQuote parent)
        {
            RaiseListChangedEvents = false;

        	foreach (KubotaQuoteTax obj in DeletedList)
                obj.DeleteSelf(cn);

            // now that they are deleted, removed them from memory too
            DeletedList.Clear();

            foreach (KubotaQuoteTax obj in this)
            {
                if (obj.IsNew)
                    obj.Insert(cn, parent);
                else
                    obj.Update(cn, parent);
            }

            RaiseListChangedEvents = true;
        }

        #endregion
    }
}
