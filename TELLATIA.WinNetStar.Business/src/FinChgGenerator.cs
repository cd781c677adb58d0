using System;
using System.ComponentModel;
using System.Data;
using Csla;
using Csla.Data;
using Csla.Validation;
using System.Data.SqlClient;
using System.Security.Principal;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// FinChgGenerator (editable child object).<br/>
	/// This is a generated base class of <see cref="FinChgGenerator"/> business object.
	/// </summary>
	/// <remarks>This class is an editable class.</remarks>
	[Serializable()]
	public class FinChgGenerator : BusinessBase<FinChgGenerator>
	{
        #region Variable Declarations

        /// <summary>
        /// Field values stay at their defaults until set or loaded by FetchObject; a new object
        /// sends zeros for every ID unless the caller sets them.
        /// </summary>
        private int _documentTypeID = 0;
		private int _documentReferenceID = 0;
        private int _locationId = 0;
        private decimal _financeChargeAmount = 0;
        #endregion

		#region Properties
		
		/// <summary>
		/// Returns or sets the DocumentTypeID.
		/// </summary>
		public int DocumentTypeID
		{
			get
			{
				CanReadProperty("DocumentTypeID", true);
				return _documentTypeID;
			}
			set
			{
				CanWriteProperty("DocumentTypeID", true);
				if (!_documentTypeID.Equals(value)) 
					{
					_documentTypeID = value;
					PropertyHasChanged("DocumentTypeID");
					}
			}
		}
		
		/// <summary>
		/// Returns or sets the DocumentReferenceID.
		/// </summary>
		public int DocumentReferenceID
		{
			get
			{
				CanReadProperty("DocumentReferenceID", true);
				return _documentReferenceID;
			}
			set
			{
				CanWriteProperty("DocumentReferenceID", true);
				if (!_documentReferenceID.Equals(value)) 
					{
					_documentReferenceID = value;
					PropertyHasChanged("DocumentReferenceID");
					}
			}
		}
		
		/// <summary>
		/// Returns or sets the LocationId.
		/// </summary>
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
		/// Returns or sets the FinanceChargeAmount.
		/// </summary>
		public decimal FinanceChargeAmount
		{
			get
			{
				CanReadProperty("FinanceChargeAmount", true);
				return _financeChargeAmount;
			}
			set
			{
				CanWriteProperty("FinanceChargeAmount", true);
				if (!_financeChargeAmount.Equals(value)) 
					{
					_financeChargeAmount = value;
					PropertyHasChanged("FinanceChargeAmount");
					}
			}
		}

		/// <summary>
		/// Defaults to today so a newly created document has a date and passes the required-string
		/// rule on DocumentDateString.
		/// </summary>
		private SmartDate _documentDate = new SmartDate(DateTime.Today);

		/// <summary>
		/// Returns or sets the DocumentDate.
		/// </summary>
		public DateTime DocumentDate 
		{
			get 
			{ 
				CanReadProperty("DocumentDate", true);
                return _documentDate.Date;
			}
			set 
			{ 
				CanWriteProperty("DocumentDate", true);
                if (!_documentDate.Date.Equals(value))
				{
                    // Builds a fresh SmartDate instead of changing the old one, so no other
                    // reference to the previous value is affected.
                    _documentDate = new SmartDate(value);

                    PropertyHasChanged("DocumentDate");
				}
			}
		}
		
		/// <summary>
		/// Returns or sets the DocumentDate (as a string).
		/// </summary>
		public string DocumentDateString
		{
			get
			{
				CanReadProperty("DocumentDateString", true);
                return _documentDate.Text;
			}
			set
			{
				CanWriteProperty("DocumentDateString", true);
				if (value == null) value = string.Empty;
				// This compares the SmartDate with the raw string, so a text whose value matches
				// the stored date still sets it again and raises PropertyHasChanged.
				if (!_documentDate.Equals(value)) 
				{
                    _documentDate.Text = value;
                    PropertyHasChanged("DocumentDateString");
				}
			}
		}
		
		/// <summary>
		/// CreatedBy and LastModifiedBy take the current principal's name when the object is built,
		/// so they are already filled in before the first save.
		/// </summary>
		private string _createdBy = Csla.ApplicationContext.User.Identity.Name;

		/// <summary>
		/// Returns or sets the CreatedBy.
		/// </summary>
		public string CreatedBy
		{
			get
			{
				CanReadProperty("CreatedBy", true);
				return _createdBy;
			}
			set
			{
				CanWriteProperty("CreatedBy", true);
				if (value == null) value = string.Empty;
				if (!_createdBy.Equals(value)) 
				{
					_createdBy = value;
					PropertyHasChanged("CreatedBy");
				}
			}
		}
		
		/// <summary>
		/// There is no DateTime setter; the created timestamp can only be changed through
		/// CreatedDateTimeString or loaded from the reader.
		/// </summary>
		private SmartDate _createdDateTime = new SmartDate(DateTime.Today);

		/// <summary>
		/// Returns the CreatedDateTime.
		/// </summary>
		public DateTime CreatedDateTime 
		{
			get 
			{ 
				CanReadProperty("CreatedDateTime", true);
                return _createdDateTime.Date;
			}
		}
		
		/// <summary>
		/// Returns or sets the CreatedDateTime (as a string).
		/// </summary>
		public string CreatedDateTimeString
		{
			get
			{
				CanReadProperty("CreatedDateTimeString", true);
                return _createdDateTime.Text;
			}
			set
			{
				CanWriteProperty("CreatedDateTimeString", true);
				if (value == null) value = string.Empty;
				if (!_createdDateTime.Equals(value)) 
				{
                    _createdDateTime.Text = value;
                    PropertyHasChanged("CreatedDateTimeString");
				}
			}
		}
		
		private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;

		/// <summary>
		/// Returns or sets the LastModifiedBy.
		/// </summary>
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
		
		private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);

		/// <summary>
		/// Returns the LastModifiedDate.
		/// </summary>
		public DateTime LastModifiedDate 
		{
			get 
			{ 
				CanReadProperty("LastModifiedDate", true);
                return _lastModifiedDate.Date;
			}
		}
		
		/// <summary>
		/// Returns or sets the LastModifiedDate (as a string).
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
		
		private int _customerID = 0;

		/// <summary>
		/// Returns or sets the CustomerID.
		/// </summary>
		public int CustomerID
		{
			get
			{
				CanReadProperty("CustomerID", true);
				return _customerID;
			}
			set
			{
				CanWriteProperty("CustomerID", true);
				if (!_customerID.Equals(value)) 
				{
					_customerID = value;
					PropertyHasChanged("CustomerID");
				}
			}
		}

		private string _customerName = string.Empty;

		/// <summary>
		/// Returns or sets the CustomerName.
		/// </summary>
		public string CustomerName
		{
			get
			{
				CanReadProperty("CustomerName", true);
				return _customerName;
			}
			set
			{
				CanWriteProperty("CustomerName", true);
				if (value == null) value = string.Empty;
				if (!_customerName.Equals(value)) 
				{
					_customerName = value;
					PropertyHasChanged("CustomerName");
				}
			}
		}

		private string _memo = string.Empty;

		/// <summary>
		/// Returns or sets the Memo.
		/// </summary>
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
				if (value == null) value = string.Empty;
				if (!_memo.Equals(value)) 
				{
					_memo = value;
					PropertyHasChanged("Memo");
				}
			}
		}
		
		private int _debitAccountID = 0;

		/// <summary>
		/// Returns or sets the DebitAccountID.
		/// </summary>
		public int DebitAccountID
		{
			get
			{
				CanReadProperty("DebitAccountID", true);
				return _debitAccountID;
			}
			set
			{
				CanWriteProperty("DebitAccountID", true);
				if (!_debitAccountID.Equals(value)) 
				{
					_debitAccountID = value;
					PropertyHasChanged("DebitAccountID");
				}
			}
		}

		private string _debitAccountDesc = string.Empty;

		/// <summary>
		/// Returns or sets the DebitAccountDesc.
		/// </summary>
		public string DebitAccountDesc
		{
			get
			{
				CanReadProperty("DebitAccountDesc", true);
				return _debitAccountDesc;
			}
			set
			{
				CanWriteProperty("DebitAccountDesc", true);
				if (value == null) value = string.Empty;
				if (!_debitAccountDesc.Equals(value)) 
				{
					_debitAccountDesc = value;
					PropertyHasChanged("DebitAccountDesc");
				}
			}
		}
		
		private int _creditAccountID = 0;

		/// <summary>
		/// Returns or sets the CreditAccountID.
		/// </summary>
		public int CreditAccountID
		{
			get
			{
				CanReadProperty("CreditAccountID", true);
				return _creditAccountID;
			}
			set
			{
				CanWriteProperty("CreditAccountID", true);
				if (!_creditAccountID.Equals(value)) 
				{
					_creditAccountID = value;
					PropertyHasChanged("CreditAccountID");
				}
			}
		}

		private string _creditAccountDesc = string.Empty;

		/// <summary>
		/// Returns or sets the CreditAccountDesc.
		/// </summary>
		public string CreditAccountDesc
		{
			get
			{
				CanReadProperty("CreditAccountDesc", true);
				return _creditAccountDesc;
			}
			set
			{
				CanWriteProperty("CreditAccountDesc", true);
				if (value == null) value = string.Empty;
				if (!_creditAccountDesc.Equals(value)) 
				{
					_creditAccountDesc = value;
					PropertyHasChanged("CreditAccountDesc");
				}
			}
		}
		
		private int _documentID = 0;

		/// <summary>
		/// Returns the DocumentID.
		/// </summary>
		[global::System.ComponentModel.DataObjectField(true, false)]
		public int DocumentID
		{
			get
			{
				CanReadProperty("DocumentID", true);
				return _documentID;
			}
		}
		
		#endregion

		#region Validation Rules

		/// <summary>
		/// Gets the ID value for this business object.
		/// </summary>
		/// <returns>The ID value.</returns>
        protected override object GetIdValue()
        {
            // The DocumentID stays 0 until a fetched row or an insert supplies it, so every new instance shares
            // the same ID value.
            return _documentID;
        }

        /// <summary>
		/// Allows the set up of custom rules to be run on a save.
		/// </summary>
        private void AddCustomRules()
        {
        }

        /// <summary>
		/// Allows the set up of simple property rules (such as maximum lenghts).
		/// </summary>
		private void AddCommonRules()
		{
			#region DocumentDateString

			// The date strings are required here, so clearing any of them through its string
			// property makes the object invalid.
			ValidationRules.AddRule(
				CommonRules.StringRequired, 
				"DocumentDateString");

			#endregion

			#region CreatedBy

			ValidationRules.AddRule(
				CommonRules.StringRequired, 
				"CreatedBy");
			// The 50-character limit on the user names and the 255 limits below are checked in
			// memory only, before the stored procedure sees the values.
			ValidationRules.AddRule(
				CommonRules.StringMaxLength, 
				new CommonRules.MaxLengthRuleArgs("CreatedBy", 50));

			#endregion

			#region CreatedDateTimeString

			ValidationRules.AddRule(
				CommonRules.StringRequired, 
				"CreatedDateTimeString");

			#endregion

			#region LastModifiedBy

			ValidationRules.AddRule(
				CommonRules.StringRequired, 
				"LastModifiedBy");
			ValidationRules.AddRule(
				CommonRules.StringMaxLength, 
				new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));

			#endregion

			#region LastModifiedDateString

			ValidationRules.AddRule(
				CommonRules.StringRequired, 
				"LastModifiedDateString");

			#endregion
			
			#region CustomerName

			ValidationRules.AddRule(
				CommonRules.StringMaxLength, 
				new CommonRules.MaxLengthRuleArgs("CustomerName", 50));

			#endregion

			#region Memo

			ValidationRules.AddRule(
				CommonRules.StringMaxLength, 
				new CommonRules.MaxLengthRuleArgs("Memo", 255));

			#endregion

			#region DebitAccountDesc

			// DebitAccountDesc is required, yet it defaults to empty, so a new object stays
			// invalid until the caller sets it.
			ValidationRules.AddRule(
				CommonRules.StringRequired, 
				"DebitAccountDesc");
			ValidationRules.AddRule(
				CommonRules.StringMaxLength, 
				new CommonRules.MaxLengthRuleArgs("DebitAccountDesc", 255));

			#endregion

        }

		/// <summary>
		/// Sets up the common and custom validation rules.
		/// </summary>
		protected override void AddBusinessRules()
		{
			// Common rules are registered before the custom rules, so they run first when rules
			// are checked.
			AddCommonRules();
			AddCustomRules();
		}
		
		/// <summary>
		/// Allows the setup of authorization rules for this class.
		/// </summary>
		protected override void AddAuthorizationRules()
		{
		}

		#endregion
		#region Factory Methods

		/// <summary>
		/// Creates a new object.
		/// </summary>
		internal static FinChgGenerator NewFinChgGenerator()
		{
			// Used by parent objects within the assembly; the private constructor checks rules and
			// marks the object as a child.
			return new FinChgGenerator();
		}

		/// <summary>
		/// Creates an object from the given DataReader.
		/// </summary>
		internal static FinChgGenerator GetFinChgGenerator(SafeDataReader dr)
		{
			return new FinChgGenerator(dr);
		}

		/// <summary>
		/// Creates a new object.
		/// </summary>
		private FinChgGenerator()
		{ 
			/* Require use of factory methods */
			ValidationRules.CheckRules();
			// As a child this object is saved only through its parent's transaction, through
			// Insert, Update and DeleteSelf, and never on its own.
			MarkAsChild();
		}

		/// <summary>
		/// Loads an object from a DataReader.
		/// </summary>
		private FinChgGenerator (SafeDataReader dr)
		{ 
			// The object is marked as a child before Fetch, so the MarkOld call in Fetch applies
			// to a child that is already set up.
			MarkAsChild();
			Fetch(dr);
		}

		#endregion
		#region Fetch, Update, ExecuteInsert, ExecuteUpdate
		
		private void Fetch(SafeDataReader dr)
		{
			FetchObject(dr);
			// MarkOld runs after the fields are loaded and before CheckRules, so the loaded row
			// counts as clean and as existing.
			MarkOld();
			ValidationRules.CheckRules();
			// load child objects
			FetchChildren(dr);
		}

		private void FetchObject(SafeDataReader dr)
		{
			_documentTypeID = dr.GetInt32("DocumentTypeID");
			_documentReferenceID = dr.GetInt32("DocumentReferenceID");
			_locationId = dr.GetInt32("Location_ID");
			_financeChargeAmount = dr.GetDecimal("FinanceChargeAmount");
			// EmptyIsMin is taken from the field's current default, so a null date column loads
			// with the same empty-date handling as a new object.
			_documentDate = dr.GetSmartDate("DocumentDate", _documentDate.EmptyIsMin);
			_createdBy = dr.GetString("CreatedBy");
			_createdDateTime = dr.GetSmartDate("CreatedDateTime", _createdDateTime.EmptyIsMin);
			// The column names in the reader do not always match the property names: Location_ID
			// and Last_Modified_By/Date use underscores.
			_lastModifiedBy = dr.GetString("Last_Modified_By");
			_lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
			_customerID = dr.GetInt32("CustomerID");
			_customerName = dr.GetString("CustomerName");
			_memo = dr.GetString("Memo");
			_debitAccountID = dr.GetInt32("DebitAccountID");
			_debitAccountDesc = dr.GetString("DebitAccountDesc");
			_creditAccountID = dr.GetInt32("CreditAccountID");
			_creditAccountDesc = dr.GetString("CreditAccountDesc");
			_documentID = dr.GetInt32("DocumentID");
		}

		private void FetchChildren(SafeDataReader dr)
		{
		}

		/// <summary>
		/// Inserts a new <see cref="FinChgGenerator" /> object in the database.
		/// </summary>
        /// <param name="tr">The SqlTransaction.</param>
        internal void Insert(SqlTransaction tr)
		{
			// A new object that was never changed is not inserted at all.
			if (!IsDirty) return;
			
			ExecuteInsert(tr);
			// MarkOld follows the insert, so a later save on the same object runs Update instead
			// of inserting again.
			MarkOld();
			UpdateChildren(tr);
		}

        /// <summary>
        /// Inserts a new <see cref="FinChgGenerator" /> object in the database.
        /// </summary>
        /// <param name="tr">The SqlTransaction.</param>
        private void ExecuteInsert(SqlTransaction tr)
        {
			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
                cm.Transaction = tr;
				cm.CommandType = CommandType.StoredProcedure;
                // A timeout of 0 means the command waits without a time limit. The same applies to
                // every command below.
                cm.CommandTimeout = 0;
                cm.CommandText = "AddFinanceChargeDocument";
				AddInsertParameters(cm);
				cm.ExecuteNonQuery();
				_documentID = (int)cm.Parameters["@NewDocumentID"].Value;
			}

        }

        /// <summary>
        /// Adds the parameters for inserting a new <see cref="FinChgGenerator" /> object.
        /// </summary>
        /// <param name="cm">The SqlCommand.</param>
        private void AddInsertParameters(SqlCommand cm)
        {
			cm.Parameters.AddWithValue("@DocumentTypeID", _documentTypeID);
			cm.Parameters.AddWithValue("@DocumentReferenceID", _documentReferenceID);
			cm.Parameters.AddWithValue("@Location_ID", _locationId);
			cm.Parameters.AddWithValue("@FinanceChargeAmount", _financeChargeAmount);
			// SmartDate.DBValue sends DBNull for an empty date rather than a minimum date.
			cm.Parameters.AddWithValue("@DocumentDate", _documentDate.DBValue);
			cm.Parameters.AddWithValue("@CreatedBy", _createdBy);
            cm.Parameters.AddWithValue("@CreatedDateTime", _createdDateTime.DBValue);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@CustomerID", _customerID);
			// An empty CustomerName or Memo is sent as DBNull, so it is stored as NULL rather than
			// as an empty string.
			if (_customerName.Length > 0) 
				cm.Parameters.AddWithValue("@CustomerName", _customerName); 
			else 
				cm.Parameters.AddWithValue("@CustomerName", DBNull.Value); 
			if (_memo.Length > 0) 
				cm.Parameters.AddWithValue("@Memo", _memo); 
			else 
				cm.Parameters.AddWithValue("@Memo", DBNull.Value); 
			cm.Parameters.AddWithValue("@DebitAccountID", _debitAccountID);
			cm.Parameters.AddWithValue("@DebitAccountDesc", _debitAccountDesc);
			cm.Parameters.AddWithValue("@CreditAccountID", _creditAccountID);
			cm.Parameters.AddWithValue("@CreditAccountDesc", _creditAccountDesc);
			// @NewDocumentID is sent in and read back into _documentID after the insert.
			cm.Parameters.AddWithValue("@NewDocumentID", _documentID).Direction = ParameterDirection.InputOutput;
		}
		
		/// <summary>
		/// Updates in the database all changes made to the <see cref="FinChgGenerator"/> object.
		/// </summary>
        /// <param name="tr">The SqlTransaction.</param>
        internal void Update(SqlTransaction tr)
		{
			// The first check returns early when nothing changed; base.IsDirty then covers this
			// object's own fields apart from its children.
			if (!IsDirty) 
				return;
            if (base.IsDirty)
            {
                ExecuteUpdate(tr);
                MarkOld();
            }
            UpdateChildren(tr);
		}

        /// <summary>
        /// Updates in the database all changes made to the <see cref="FinChgGenerator"/> object.
        /// </summary>
        /// <param name="tr">The SqlTransaction.</param>
        private void ExecuteUpdate(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
			{
                cm.Transaction = tr;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "UpdateFinChgGenerator";
		        cm.CommandTimeout = 0;
                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
			}
        }

        /// <summary>
        /// Adds the parameters for updating the <see cref="FinChgGenerator"/> object.
        /// </summary>
        /// <param name="cm">The SqlCommand.</param>
        private void AddUpdateParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@DocumentTypeID", _documentTypeID);
			cm.Parameters.AddWithValue("@DocumentReferenceID", _documentReferenceID);
			cm.Parameters.AddWithValue("@Location_ID", _locationId);
			cm.Parameters.AddWithValue("@FinanceChargeAmount", _financeChargeAmount);
			cm.Parameters.AddWithValue("@DocumentDate", _documentDate.DBValue);
			cm.Parameters.AddWithValue("@CreatedBy", _createdBy);
			cm.Parameters.AddWithValue("@CreatedDateTime", _createdDateTime.DBValue);
			cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
			cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
			cm.Parameters.AddWithValue("@CustomerID", _customerID);
			if (_customerName.Length > 0) 
				cm.Parameters.AddWithValue("@CustomerName", _customerName); 
			else 
				cm.Parameters.AddWithValue("@CustomerName", DBNull.Value); 
			if (_memo.Length > 0) 
				cm.Parameters.AddWithValue("@Memo", _memo); 
			else 
				cm.Parameters.AddWithValue("@Memo", DBNull.Value); 
			cm.Parameters.AddWithValue("@DebitAccountID", _debitAccountID);
			cm.Parameters.AddWithValue("@DebitAccountDesc", _debitAccountDesc);
			cm.Parameters.AddWithValue("@CreditAccountID", _creditAccountID);
			cm.Parameters.AddWithValue("@CreditAccountDesc", _creditAccountDesc);
			cm.Parameters.AddWithValue("@DocumentID", _documentID);
		}

		/// <summary>
		/// Updates all changes to the child collections.
		/// </summary>
        /// <param name="tr">The SqlTransaction.</param>
        private void UpdateChildren(SqlTransaction tr)
		{
		}
		

		/// <summary>
		/// Self deletes the <see cref="FinChgGenerator"/> object from database.
		/// </summary>
		/// <param name="tr">The SqlTransaction.</param>
		internal void DeleteSelf(SqlTransaction tr)
		{
			// if we're not dirty then don't update the database
			if (!IsDirty) return;
			
			// A new object was never stored, so there is nothing to delete.
			if (IsNew) return;

			// do the delete
			ExecuteDelete(tr);
			// After deletion the object is marked new again, so saving it later would insert it
			// rather than update it.
			MarkNew();
		}
		
		private void ExecuteDelete(SqlTransaction tr)
		{
			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
                cm.Transaction = tr;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "DeleteFinChgGenerator";
		        cm.CommandTimeout = 0;
		        cm.Parameters.AddWithValue("@DocumentID", _documentID);
				cm.ExecuteNonQuery();
			}
		}
		

		#endregion
	}
}
