using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// FinChgListItem (read only object).<br/>
	/// This is a generated base class of <see cref="FinChgListItem"/> business object.
	/// This class is an item of <see cref="FinChgList"/> collection.
	/// </summary>
	[Serializable()]
    public class FinChgListItem : ReadOnlyBase<FinChgListItem>
	{
		#region Properties
		
		private int _documentID = 0;

		/// <summary>
		/// DocumentID (key).<br/>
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
		
		private int _documentReferenceID = 0;

		/// <summary>
		/// Gets the DocumentReferenceID.
		/// </summary>
		public int DocumentReferenceID
		{
			get
			{
				CanReadProperty("DocumentReferenceID", true);
				return _documentReferenceID;
			}
		}
		
		private int _locationId = 0;

		/// <summary>
		/// Gets the LocationId.
		/// </summary>
		public int LocationId
		{
			get
			{
				CanReadProperty("LocationId", true);
				return _locationId;
			}
		}

		/// <summary>
		/// Gets the LocationName.
		/// </summary>
		public string LocationName
		{
            get
            {
                CanReadProperty("LocationName", true);
                return _locationName;
            }
		}
        
		private decimal _balance = 0;
        /// <summary>
        /// Gets the Balance.
        /// </summary>
        public decimal Balance
        {
            get
            {
                CanReadProperty("Balance", true);
                return _balance;
            }
        }

        private bool _isVoided = false;
        /// <summary>
        /// Gets the IsVoided.
        /// </summary>
        public bool IsVoided
        {
            get
            {
                CanReadProperty("IsVoided", true);
                return _isVoided;
            }
        }

        /// <summary>
        /// Getter for IsVoidedString
        /// </summary>
        public string IsVoidedString
        {
            get
            {
                // Gives the words "True" and "False" for display whatever the current culture is.
                if(_isVoided)
                    return "True";
                else 
                    return "False";
            }
            
        }

        private SmartDate _documentDate = new SmartDate(DateTime.Today);

		/// <summary>
		/// Gets the DocumentDate.
		/// </summary>
		public DateTime DocumentDate 
		{
			get 
			{ 
				CanReadProperty("DocumentDate", true);
                return _documentDate.Date;
			}
		}
		
		/// <summary>
		/// Gets the DocumentDate (as a string).
		/// </summary>
		public string DocumentDateString
		{
			get
			{
				CanReadProperty("DocumentDateString", true);
                return _documentDate.Text;
			}
		}

        private string _lastModifiedBy = string.Empty;

        /// <summary>
		/// Gets the LastModifiedBy.
		/// </summary>
		public string LastModifiedBy
		{
			get
			{
				CanReadProperty("LastModifiedBy", true);
				return _lastModifiedBy;
			}
		}
		
		private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);

		/// <summary>
		/// Gets the LastModifiedDate.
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
		/// Gets the LastModifiedDate (as a string).
		/// </summary>
		public string LastModifiedDateString
		{
			get
			{
				CanReadProperty("LastModifiedDateString", true);
                return _lastModifiedDate.Text;
			}
		}

		/// <summary>
		/// This is separate from the read-only state of the object itself; it is loaded from the
		/// ReadOnly column.
		/// </summary>
		private bool _readOnly = false;

		/// <summary>
		/// Gets the ReadOnly.
		/// </summary>
		public bool ReadOnly
		{
			get
			{
				CanReadProperty("ReadOnly", true);
				return _readOnly;
			}
		}
		
		/// <summary>
		/// Gets the ReadOnly (as a string).
		/// </summary>
		public string ReadOnlyString
		{
            get
            {
                if (_readOnly)
                    return "True";
                else
                    return "False"; 
            }
		}
		
		private int _chargedToID = 0;

		/// <summary>
		/// Gets the ChargedToID.
		/// </summary>
		public int ChargedToID
		{
			get
			{
				CanReadProperty("ChargedToID", true);
				return _chargedToID;
			}
		}
		
		private string _chargedToName = string.Empty;

		/// <summary>
		/// Gets the ChargedToName.
		/// </summary>
		public string ChargedToName
		{
			get
			{
				CanReadProperty("ChargedToName", true);
				return _chargedToName;
			}
		}
		
		private string _memo = string.Empty;

		/// <summary>
		/// Gets the Memo.
		/// </summary>
		public string Memo
		{
			get
			{
				CanReadProperty("Memo", true);
				return _memo;
			}
		}
		
        /// <summary>
        /// Backs the LocationName property above and is filled from the Location_Name column.
        /// </summary>
        private string _locationName = string.Empty ;

		private string _voidReason = string.Empty;
        /// <summary>
        /// VoidReason and VoidMemo skip CanReadProperty, unlike the other properties.
        /// </summary>
        public string VoidReason
        {
            get { return _voidReason; }
        }

		private string _voidMemo = string.Empty;
        public string VoidMemo
        {
            get { return _voidMemo; }
        }
		#endregion

		#region Business Methods

		/// <summary>
		/// Gets the ID value for this business object.
		/// </summary>
		/// <returns>The ID value.</returns>
		protected override object GetIdValue()
		{
			return _documentID;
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
		/// Factory method. Loads a <see cref="FinChgListItem"/> object from the given SafeDataReader.
		/// </summary>
		/// <param name="dr">The SafeDataReader to use.</param>
		/// <returns>A <see cref="FinChgListItem"/> object.</returns>
        internal static FinChgListItem GetFinChgListItem(SafeDataReader dr)
		{
			// Items are built only from a reader row; no other way to create one is shown.
			return new FinChgListItem(dr);
		}

		/// <summary>
		/// Loads a <see cref="FinChgListItem" /> object from the given SafeDataReader.
		/// </summary>
		/// <param name="dr">The SafeDataReader to use.</param>
        private FinChgListItem(SafeDataReader dr)
		{
		    Fetch(dr);
		}

		#endregion
		#region Fetch
		/// <summary>
		/// Loads a <see cref="FinChgListItem" /> object from the given SafeDataReader.
		/// </summary>
		/// <param name="dr">The SafeDataReader to use.</param>
        private void Fetch(SafeDataReader dr)
		{
			FetchObject(dr);
			FetchChildren(dr);
		}

        private void FetchObject(SafeDataReader dr)
        {
			_documentID = dr.GetInt32("DocumentID");
			_documentReferenceID = dr.GetInt32("DocumentReferenceID");
			_locationId = dr.GetInt32("Location_ID");
            _balance = dr.GetDecimal("Balance");
			_isVoided = dr.GetBoolean("IsVoided");
			_documentDate = dr.GetSmartDate("DocumentDate", _documentDate.EmptyIsMin);
			_lastModifiedBy = dr.GetString("Last_Modified_By");
			_lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
			_readOnly = dr.GetBoolean("ReadOnly");
			_chargedToID = dr.GetInt32("ChargedToID");
			_chargedToName = dr.GetString("ChargedToName");
			_memo = dr.GetString("Memo");
			_locationName = dr.GetString("Location_Name");
			// A result set may lack the void columns. In that case the reader throws and both
			// fields stay empty; if only VoidMemo is missing, VoidReason is still set.
			try
			{
				_voidReason = dr.GetString("VoidReason");
				_voidMemo = dr.GetString("VoidMemo");
			}
			catch { }
        }

        /// <summary>
        /// Loads children from <see cref="FinChgListItem"/> object from the given SafeDataReader.
        /// </summary>
        private void FetchChildren(SafeDataReader dr)
        {
        }
        #endregion
    }
}
