/*
 * Holds the shared header of an accounting document and saves it as a CSLA child object. An owning
 * IMasterDocument passes its SqlTransaction to Insert, Update or DeleteSelf, which call stored
 * procedures, read back the new id, reference id and check stamp, and then save the outgoing
 * associations. GetDocument builds an instance from a reader on the header row, and the two result
 * sets after that row fill the association lists. Product ids gathered by AddProductForUpdate feed
 * the inventory, average-cost, sales-history and quantity-on-order routines. Those routines run
 * each item in its own transaction, run in the caller's transaction, or post JSON over HTTP.
 * Static helpers run void, extract-date and deposit checks through the CSLA data portal.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Data;

using System.Net;
using System.IO;
using System.Text;

using Newtonsoft;
using Newtonsoft.Json;

using RestSharp;

using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// The constructors call MarkAsChild, so CSLA refuses a direct Save and the owner must persist
	/// the document through Insert, Update or DeleteSelf inside its own transaction.
	/// </summary>
	[Serializable]
	public class Document : BusinessBase<Document>
	{
		/// <summary>
		/// Document type ids (TypeID) that the library sets itself. POS invoices are 8 and wholegood
		/// invoices 23, as the tax calculator labels them; the other ids must match the DocumentTypes
		/// rows of the database.
		/// </summary>
		public enum DocumentTypeInfo
		{
			ePaymentCheck = 3,
			ePOS = 8,
			// No file stores a credit or a wholegood journal with its id; these two values were chosen.
			eProductCredit = 9,
			// Service invoices are 14 (ServiceMaster, FarmPlanTransaction).
			eServiceSold = 14,
			eDepreciationJournalEntry = 16,
			eWholegoodsPOS = 23,
			eWholegoods = 28
		}

        /// <summary>
        /// Plain auto-property with no dirty tracking. FetchObject fills it from an optional
        /// column, and neither insert nor update sends it back.
        /// </summary>
        public string PrintDocumentNumber { get; set; } = string.Empty;

		private int _id; 
		private int _typeID; 
		private int _referenceID; 
		private int _locationId; 
		private decimal _balance; 
		private bool _isVoided; 
		/// <summary>
		/// The default is today's date with no time part, matching the date-only comparisons in the
		/// Date setter and ValidateDocumentDate.
		/// </summary>
		private SmartDate _date = new SmartDate(DateTime.Today);
		/// <summary>
		/// The principal's name is read when the object is constructed. If the name is empty, the
		/// StringRequired rule on CreatedBy is broken from the start.
		/// </summary>
		private string _createdBy = ApplicationContext.User.Identity.Name;
		private SmartDate _createdDateTime = new SmartDate(DateTime.Now);
		private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
		private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);
		/// <summary>
		/// SmartDate(false) makes an empty posted date report DateTime.MaxValue and save as DBNull
		/// through DBValue.
		/// </summary>
		private SmartDate _postedDate = new SmartDate(false);
		private string _lastModifiedMachinename = System.Environment.MachineName;
		private bool _readOnly = false;
		private int _reconID = 0;
		private string _memo = string.Empty;
		private string _subType = string.Empty;
        public bool isTemplate = false;
		private int _AppoinmentID = 0;
		/// <summary>
		/// Unlike the other strings this starts as null, and it stays null when the
		/// SecondaryIdentifier column is absent from the reader.
		/// </summary>
		private string _secondaryIdentifier = null;
		/// <summary>
		/// Loaded from the reader and never saved. It feeds ReadOnly and Voidable.
		/// </summary>
		private bool _inClosedPeriod = false;
		private int _ProjectID = 0;
		private string _SubProjectID = string.Empty;
		/// <summary>
		/// Project number and description are loaded from optional columns only. Insert and update
		/// send ProjectID and SubProjectID but not these two.
		/// </summary>
		private string _ProjectNumber = string.Empty;
		private string _ProjectDescription = string.Empty;
		private SmartDate _ExtractDate = new SmartDate(false);
		private string _voidReason = string.Empty;
		private string _voidMemo = string.Empty;

		[NotUndoable]
		private byte[] _checkStamp = new byte[8];

		/// <summary>
		/// _associations are links this document holds to other documents. They are built by
		/// AssociateDocument and saved by UpdateChildren, which passes this object as their parent.
		/// </summary>
		private DocumentAssociations _associations = DocumentAssociations.NewDocumentAssociations();
		/// <summary>
		/// Filled from the first association result set and never saved here. Only its count is
		/// used, and any entry makes the document read-only and not voidable.
		/// </summary>
		private DocumentAssociations _fromassociations = DocumentAssociations.NewDocumentAssociations();

		/// <summary>
		/// The 8-byte timestamp from the last fetch, insert or update. Another document can record
		/// it through AssociateDocument.
		/// </summary>
		public byte[] CheckStamp
		{
			get { return _checkStamp; }
		}

		public bool HasAssociations
		{
			get { return _fromassociations.Count > 0; }
		}

		public bool TransactionsReconciled
		{
			get { return (_reconID != 0); }
		}

		/// <summary>
		/// The getter ORs five conditions: voided, the stored ReadOnly flag, any incoming
		/// association, a reconciliation id and a closed period. The setter changes only the stored
		/// flag, so after ReadOnly = false a voided document still reports true.
		/// </summary>
		public bool ReadOnly
		{
			get 
			{
				if (_isVoided)
					return true;
				if (_readOnly)
					return true;
				if (_fromassociations.Count > 0)
					return true;
				if (_reconID != 0)
					return true;
				if (_inClosedPeriod)
					return true;
				return false;
			}
			set 
			{
				_readOnly = value;
			}
		}

		/// <summary>
		/// A nonzero number comes back unchanged. For zero, the method loads the number list for
		/// LocationId, takes Next from the first entry whose type matches, post-increments it and
		/// saves the list. For example, Next 1005 returns 1005 and stores 1006. If no entry matches
		/// the type, the result is still 0.
		/// </summary>
		public int GetInvoiceNumber(int invoicenumber, int documenttypeid)
		{
			if (invoicenumber == 0)
			{
				DocumentNumbers list = DocumentNumbers.GetDocumentNumbers(LocationId);
				for (int i = 0; i < list.Count; i++)
				{
					if (list[i].DocumentTypeId == documenttypeid)
					{
						invoicenumber = list[i].Next++;
						list.Save();
						break;
					}
				}
			}

			return invoicenumber;
		}

		/// <summary>
		/// Marks the object dirty only when the text changes. Unlike Memo, it has no
		/// CanWriteProperty check and no null substitution.
		/// </summary>
		public string VoidReason 
		{
			get 
			{ 
				return _voidReason; 
			}
			set 
			{ 
				if (!_voidReason.Equals(value)) 
				{ 
					_voidReason = value; 
					PropertyHasChanged("VoidReason"); 
				} 
			} 
		} 

		public string VoidMemo 
		{
			get 
			{ 
				return _voidMemo; 
			}
			set 
			{ 
				if (!_voidMemo.Equals(value)) 
				{ 
					_voidMemo = value; 
					PropertyHasChanged("VoidMemo"); 
				} 
			} 
		} 

		/// <summary>
		/// The setter marks nothing dirty, and the value is not saved by insert or update; it is
		/// only loaded from an optional column.
		/// </summary>
		public int AppointmentID 
		{
			get 
			{ 
				return _AppoinmentID; 
			}
			set 
			{ 
				_AppoinmentID = value; 
			} 
		} 

		public string SecondaryIdentifer 
		{
			get 
			{ 
				return _secondaryIdentifier; 
			}
			set 
			{ 
				_secondaryIdentifier = value; 
			} 
		} 

		/// <summary>
		/// Setting this changes ReadOnly and Voidable at once, but it does not dirty the object and
		/// is never written back.
		/// </summary>
		public bool InClosedPeriod 
		{
			get 
			{ 
				return _inClosedPeriod; 
			}
			set 
			{ 
				_inClosedPeriod = value; 
			} 
		} 

		public int ProjectID 
		{
			get 
			{ 
				return _ProjectID; 
			}
			set 
			{ 
				if (!_ProjectID.Equals(value)) 
				{ 
					_ProjectID = value; 
					PropertyHasChanged("ProjectID"); 
				} 
			} 
		} 

		public string SubProjectID 
		{
			get 
			{ 
				return _SubProjectID; 
			}
			set 
			{ 
				if (!_SubProjectID.Equals(value)) 
				{ 
					_SubProjectID = value; 
					PropertyHasChanged("SubProjectID"); 
				} 
			} 
		} 

		/// <summary>
		/// Not dirty-tracked and not saved.
		/// </summary>
		public string ProjectNumber 
		{
			get 
			{ 
				return _ProjectNumber; 
			}
			set 
			{ 
				_ProjectNumber = value; 
			} 
		} 

		public string ProjectDescription 
		{
			get 
			{ 
				return _ProjectDescription; 
			}
			set 
			{ 
				_ProjectDescription = value; 
			} 
		} 

		/// <summary>
		/// With an empty extract date this returns DateTime.MaxValue, because the field was built
		/// with SmartDate(false).
		/// </summary>
		public DateTime ExtractDate 
		{
			get 
			{ 
				return _ExtractDate.Date; 
			}
		} 

		public string ExtractDateString 
		{
			get 
			{ 
				return _ExtractDate.Text; 
			}
			// A null value becomes empty text, which SmartDate treats as an empty date and DBValue
			// later saves as DBNull.
			set 
			{ 
				if (value == null) value = string.Empty;
				if (!_ExtractDate.Equals(value)) 
				{ 
					_ExtractDate.Text = value; 
					PropertyHasChanged("ExtractDateString"); 
				} 
			} 
		} 

		#region Properties

		/// <summary>
		/// Flags ID as the key and identity column for data-bound designers. The value is set only
		/// by FetchObject and ExecuteInsert, and MakeNew and CopyNew reset it to 0.
		/// </summary>
		[System.ComponentModel.DataObjectField(true, true)]
		public int ID	
		{
			get
			{
				CanReadProperty("ID", true);
				return _id;
			}
		}

		/// <summary>
		/// Writes one line per broken rule, each prefixed with "Document:" so the text can be
		/// merged with messages from other objects and still show where it came from.
		/// </summary>
		public string BrokenRules
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				foreach (BrokenRule rule in this.BrokenRulesCollection)
				{
					sb.Append("Document:" + rule.Description + System.Environment.NewLine);
				}
				return sb.ToString();
			}
		}

		/// <summary>
		/// Applies the same tests as ReadOnly except the stored _readOnly flag. A row saved with
		/// ReadOnly set can therefore still be voidable when it has no incoming associations, no
		/// recon id, no void and no closed period.
		/// </summary>
		public bool Voidable
		{
			get
			{
				if ((_fromassociations.Count == 0) && (_reconID == 0) && (!_isVoided) && (!_inClosedPeriod))
					return true;
				else
					return false;
			}
		}

		/// <summary>
		/// A value of 0 means not reconciled. IsReconciled and TransactionsReconciled both test
		/// exactly this.
		/// </summary>
		public int ReconID
		{
			get
			{
				return _reconID;
			}
		}

		public bool IsReconciled
		{
			get
			{
				return _reconID != 0;
			}
		}

		/// <summary>
		/// AddAuthorizationRules registers no rules, so under CSLA's defaults these CanReadProperty
		/// and CanWriteProperty checks allow access.
		/// </summary>
		public int TypeID
		{
			get 
			{ 
				CanReadProperty("TypeID", true);
				return _typeID; 
			}
			set 
			{ 
				CanWriteProperty("TypeID", true);
				if (!_typeID.Equals(value)) 
				{ 
					_typeID = value; 
					PropertyHasChanged("TypeID"); 
				} 
			}
		} 

		public int ReferenceID
		{
			get 
			{ 
				CanReadProperty("ReferenceID", true);
				return _referenceID; 
			}
			set 
			{ 
				CanWriteProperty("ReferenceID", true);
				if (!_referenceID.Equals(value)) 
				{ 
					_referenceID = value; 
					PropertyHasChanged("ReferenceID"); 
				} 
			}
		} 

		/// <summary>
		/// Bypasses every guard in the LocationId setter and does not mark the object dirty. The
		/// new location reaches the database only when something else makes the document dirty
		/// before the next Update.
		/// </summary>
		public void ChangeLocationId(int locationid)
		{
			_locationId = locationid;
		}

		public int LocationId
		{
			get 
			{ 
				CanReadProperty("LocationId", true);
				return _locationId; 
			}
			// Two silent guards apply. The stored read-only flag blocks any change, and once the
			// location is nonzero further assignments are ignored. Setting 5 on a new document and
			// then 7 leaves 5, so ChangeLocationId is the only way to move it.
			set 
			{ 
				CanWriteProperty("LocationId", true);
				if (_readOnly) return;
				if (_locationId != 0) return;
				if (!_locationId.Equals(value)) 
				{ 
					_locationId = value; 
					PropertyHasChanged("LocationId"); 
				} 
			}
		} 

		public decimal Balance
		{
			get 
			{ 
				CanReadProperty("Balance", true);
				return _balance; 
			}
			set 
			{ 
				CanWriteProperty("Balance", true);
				if (!_balance.Equals(value)) 
				{ 
					_balance = value; 
					PropertyHasChanged("Balance"); 
				} 
			}
		} 

		public bool IsVoided
		{
			get 
			{ 
				CanReadProperty("IsVoided", true);
				return _isVoided; 
			}
			set 
			{ 
				CanWriteProperty("IsVoided", true);
				if (!_isVoided.Equals(value)) 
				{ 
					_isVoided = value; 
					PropertyHasChanged("IsVoided"); 
				} 
			}
		} 

		public DateTime Date
		{
			get 
			{ 
				CanReadProperty("Date", true);
				return _date.Date; 
			}
			// Only the date part is kept and compared. Setting a time later on the same day counts
			// as no change and raises no PropertyHasChanged.
			set 
			{ 
				CanWriteProperty("Date", true);
				if (!_date.Date.Equals(value.Date)) 
				{ 
					_date = new SmartDate(value.Date); 
					PropertyHasChanged("Date"); 
				} 
			}
		} 

		public string DateString
		{
			get 
			{ 
				CanReadProperty("DateString", true);
				return _date.Text; 
			}
			// The text is parsed by SmartDate. Empty text gives an empty date, which breaks the
			// StringRequired rule on DateString.
			set 
			{ 
				CanWriteProperty("DateString", true);
				if (value == null)
					value = string.Empty;
				if (!_date.Equals(value)) 
				{ 
					_date.Text = value; 
					PropertyHasChanged("DateString"); 
				} 
			}
		} 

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
				if (value == null)
					value = string.Empty;
				if (!_createdBy.Equals(value)) 
				{ 
					_createdBy = value; 
					PropertyHasChanged("CreatedBy"); 
				} 
			}
		} 

		/// <summary>
		/// No setter. The value comes from construction, FetchObject or CreatedDateTimeString.
		/// </summary>
		public DateTime CreatedDateTime
		{
			get 
			{ 
				CanReadProperty("CreatedDateTime", true);
				return _createdDateTime.Date; 
			}
		} 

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
				if (value == null)
					value = string.Empty;
				if (!_createdDateTime.Equals(value)) 
				{ 
					_createdDateTime.Text = value; 
					PropertyHasChanged("CreatedDateTimeString"); 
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
		/// ExecuteUpdate overwrites this, LastModifiedBy and LastModifiedMachinename just before
		/// each save, so values set by callers do not survive an update.
		/// </summary>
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

		public string LastModifiedMachinename
		{
			get 
			{ 
				CanReadProperty("LastModifiedMachinename", true);
				return _lastModifiedMachinename; 
			}
			set 
			{ 
				CanWriteProperty("LastModifiedMachinename", true);
				if (value == null)
					value = string.Empty;
				if (!value.Equals(_lastModifiedMachinename)) 
				{ 
					_lastModifiedMachinename = value; 
					PropertyHasChanged("LastModifiedMachinename"); 
				} 
			}
		} 

		public DateTime PostedDate
		{
			get 
			{ 
				CanReadProperty("PostedDate", true);
				return _postedDate.Date; 
			}
			// Only the date part is stored. An unset posted date reads back as DateTime.MaxValue.
			set 
			{ 
				CanWriteProperty("PostedDate", true);
				if (!_postedDate.Date.Equals(value.Date)) 
				{ 
					_postedDate = new SmartDate(value.Date); 
					PropertyHasChanged("PostedDate"); 
				} 
			}
		} 

		public string PostedDateString
		{
			get 
			{ 
				CanReadProperty("PostedDateString", true);
				return _postedDate.Text; 
			}
			set 
			{ 
				CanWriteProperty("PostedDateString", true);
				if (value == null) value = string.Empty;
				if (!_postedDate.Equals(value)) 
				{ 
					_postedDate.Text = value; 
					PropertyHasChanged("PostedDateString"); 
				} 
			}
		} 

		public string Memo
		{
			get 
			{ 
				CanReadProperty("Memo", true);
				return _memo; 
			}
			// AddCommonRules caps Memo at 255 characters. Empty text is saved as DBNull on insert
			// and update.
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

		public string SubType
		{
			get 
			{ 
				CanReadProperty("SubType", true);
				return _subType; 
			}
			// Saved as @DocumentSubType, with the same 255-character cap and the same
			// empty-to-DBNull mapping as Memo.
			set 
			{ 
				CanWriteProperty("SubType", true);
				if (value == null) value = string.Empty;
				if (!_subType.Equals(value)) 
				{ 
					_subType = value; 
					PropertyHasChanged("SubType"); 
				} 
			}
		} 

		#endregion

		#region Business Methods

		protected override object GetIdValue()
		{
			return _id;
		}

		/// <summary>
		/// Raising a change for CheckStamp marks the object dirty, so the next Update calls
		/// UpdateDocument and refreshes the stamp even when no field changed. Each outgoing
		/// association is then notified as well.
		/// </summary>
		public void DocumentHasChanged()
		{
			PropertyHasChanged("CheckStamp");

			foreach (DocumentAssociation item in _associations)
				item.DocumentHasChanged();
		}

		/// <summary>
		/// After MarkNew the object is new and dirty with id 0 and both association lists empty, so
		/// the next Insert writes a fresh row. Clearing the incoming list also removes that cause
		/// of ReadOnly. ReferenceID and the old check stamp are kept.
		/// </summary>
		public void MakeNew()
		{
			this.MarkNew();
			_associations = DocumentAssociations.NewDocumentAssociations();
			_fromassociations = DocumentAssociations.NewDocumentAssociations();
			_id = 0;
		}

		public void CopyNew()
		{
			this.MarkNew();
			_associations = DocumentAssociations.NewDocumentAssociations();
			_fromassociations = DocumentAssociations.NewDocumentAssociations();
			_id = 0;
			ReferenceID = 0;
		}

		/// <summary>
		/// Returns 1, 2 or 0. The result is 1 when the user lacks soft-close editing and Date is on
		/// or before the soft-close-through date. It is 2 when Date is on or before the day before
		/// the accounting start, and 0 otherwise. The soft-close test runs first, so a date inside
		/// both periods returns 1 for such a user.
		/// </summary>
		public int ValidateDocumentDate(int CompanyID, bool UserHasSoftCloseEditing)
		{
			AccountingCloses dt = AccountingCloses.NewAccountingCloses();

			DateTime accountingstart = dt.GetAccountingStartDate(CompanyID);
			// The closed-through date is one day before the start. With a start on the 10th, a
			// document dated the 9th is closed and one dated the 10th is open.
			DateTime accountingclosethrough = accountingstart.AddDays(-1);

			DateTime softclosethrough = dt.GetAccountingSoftCloseThruDate(CompanyID);

			if (!UserHasSoftCloseEditing)
			{
				if (Date <= softclosethrough)
					return 1;
			}

			if (Date <= accountingclosethrough)
				return 2;

			return 0;
		}

        /// <summary>
        /// Throws ValidationException instead of returning codes. A date that passes returns 1, or
        /// 2 when it falls in the soft-closed period and the user may edit there. Date has no time
        /// part, so a document dated today is never later than DateTime.Now and passes the noFuture
        /// test.
        /// </summary>
        public int ValidateDocumentDate(int CompanyID, bool UserHasSoftCloseEditing, bool noFuture)
        {
            int result = 0;

            AccountingCloses dt = AccountingCloses.NewAccountingCloses();

            DateTime accountingstart = dt.GetAccountingStartDate(CompanyID);
            DateTime accountingclosethrough = accountingstart.AddDays(-1);

            DateTime softclosethrough = dt.GetAccountingSoftCloseThruDate(CompanyID);

            if (Date > DateTime.Now & noFuture)
                throw new ValidationException("The date you are attempting to enter is in the future");

                result = 1;
                if (Date <= softclosethrough) 
                {
                    if (!UserHasSoftCloseEditing)
					    throw new ValidationException(string.Format("The date you are attempting to enter is during a soft closed accounting period. Please select a date within an open period. Accounting periods have been closed through {0}", softclosethrough));
                    result = 2;
                }

                if (Date <= accountingclosethrough)
                    throw new ValidationException(string.Format("The date you are attempting to enter is during a closed accounting period. Please select a date within an open period. Accounting periods have been closed through {0}", accountingclosethrough));

            return result;
		}

		/// <summary>
		/// Returns without change if a link to the same target id already exists. The new link
		/// copies FromDocumentid from _id at call time and keeps the target's check stamp.
		/// </summary>
		public void AssociateDocument(int documentid, byte[] documentcheckstamp)
		{
			foreach (DocumentAssociation item in _associations)
			{
				if (item.ToDocumentid == documentid)
					return;
			}

			DocumentAssociation assoc = _associations.AddNew();
			assoc.ToDocumentid = documentid;
			assoc.FromDocumentid = _id;
			assoc.ToDocumentCheckStamp = documentcheckstamp;
		}

		/// <summary>
		/// Removes only the first link to the id. The immediate return matters, because continuing
		/// a foreach after Remove would fail on the modified collection. An unknown id does
		/// nothing.
		/// </summary>
		public void DisassociateDocument(int documentid)
		{
			foreach (DocumentAssociation item in _associations)
			{
				if (item.ToDocumentid == documentid)
				{
					_associations.Remove(item);
					return;
				}
			}
		}

		/// <summary>
		/// Shared input for every Update* routine below. AddProductForUpdate is the only method
		/// here that adds to it, and it skips duplicate ids.
		/// </summary>
		public ArrayList _productUpdates = new ArrayList();
		 
		/// <summary>
		/// IsDirty starts false and nothing in this class sets it. The Bulk and Atomic routines
		/// skip items whose flag a caller has not set, while the New routines process every item.
		/// </summary>
		[Serializable]
		public class ProductUpdateItem
		{
			public int ProductDetailID = 0;
			public decimal ProductCost = 0.00M;
			public bool IsDirty = false;

			public ProductUpdateItem(int productdetailid, decimal cost)
			{
				ProductDetailID = productdetailid;
				ProductCost = cost;
			}
		}

        /// <summary>
        /// Shape of the JSON body that UpdateInventoryNewAsync posts. ProcessQuantityOnOrder is
        /// never assigned there, so it is sent as false.
        /// </summary>
        [Serializable]
        public class UpdateInventoryCommandList
        {
            public Boolean ProcessAvgCost { get; set; }
            public Boolean ProcessBalances { get; set; }
            public Boolean ProcessSalesHistory { get; set; }
            public Boolean ProcessQuantityOnOrder { get; set; }

            public List<UpdateInventoryCommandItem> List { get; set; }
        }

        /// <summary>
        /// One entry per product, stamped with the document's location and date-only document date.
        /// </summary>
        [Serializable]
        public class UpdateInventoryCommandItem
        {
            public int ProductDetailID { get; set; }
            public DateTime DocumentDate { get; set; }
            public decimal ProductCost { get; set; }
            public int LocationID { get; set; }
        }

		/// <summary>
		/// The first cost for a product id wins. For example, adding id 42 at 10.00 and then at
		/// 12.00 keeps 10.00.
		/// </summary>
		public void AddProductForUpdate(int productdetailid, decimal cost)
		{
			foreach (ProductUpdateItem item in _productUpdates)
			{
				if (item.ProductDetailID == productdetailid)
					return;
			}

			_productUpdates.Add(new ProductUpdateItem(productdetailid, cost));
		}

        /// <summary>
        /// Posts the product updates to the local inventory service; the reply is read and ignored.
        /// </summary>
        internal void UpdateInventoryNewAsync(bool avgcost, bool saleshistory, bool inventory)
        {
            // Runs synchronously: it blocks on GetRequestStream and GetResponse, and GetResponse
            // throws WebException for an error status. Every queued product is sent, whether or
            // not its IsDirty flag is set.
            HttpWebRequest httpWebRequest = null;
            HttpWebResponse httpWebResponse = null;
            string url = "http://localhost/InventoryAPI/api/UpdateInventory";

            UpdateInventoryCommandList obj = new UpdateInventoryCommandList();
            obj.List = new List<UpdateInventoryCommandItem>();

            // The parameter order is avgcost, saleshistory, inventory. inventory maps to
            // ProcessBalances, not to the third property listed in the class.
            obj.ProcessAvgCost = avgcost;
            obj.ProcessBalances = inventory;
            obj.ProcessSalesHistory = saleshistory;

            foreach (ProductUpdateItem item in this._productUpdates)
            {
                UpdateInventoryCommandItem commandItem = new UpdateInventoryCommandItem();
                commandItem.LocationID = this._locationId;
                commandItem.ProductDetailID = item.ProductDetailID;
                commandItem.ProductCost = item.ProductCost;
                commandItem.DocumentDate = this._date.Date;

                obj.List.Add(commandItem);
            }

            // put the string together
            string json = JsonConvert.SerializeObject(obj);

            // get the bytes from the content
            var jsonDataBytes = System.Text.Encoding.ASCII.GetBytes(json);

            // set the request
            httpWebRequest = (HttpWebRequest)HttpWebRequest.Create(url);
            httpWebRequest.Method = "POST";
            httpWebRequest.ContentType = "application/json";

            // set the length
            httpWebRequest.ContentLength = json.Length;

            // write the data
            Stream stream = httpWebRequest.GetRequestStream();
            stream.Write(jsonDataBytes, 0, jsonDataBytes.Length);
            stream.Close();

            // get the reply
            httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
            var encoding = System.Text.Encoding.GetEncoding(1252);

            StreamReader loResponseStream = new StreamReader(httpWebResponse.GetResponseStream(), encoding);
            string reply = loResponseStream.ReadToEnd();

            // close the response stream
            loResponseStream.Close();

            // close the response
            httpWebResponse.Close();
        }

        internal void UpdateAverageCostNewAsync()
        {
        }

        internal void UpdateSalesHistoryNewAsync() {}

		/// <summary>
		/// Builds a comma-separated list of flagged ids and drops the trailing comma, so ids 5 and
		/// 9 give "5,9". With none flagged it returns before opening a connection.
		/// </summary>
		public void UpdateQuantityOnOrderBulk()
			{
				StringBuilder items = new StringBuilder();

				foreach (ProductUpdateItem item in _productUpdates)
				{
					if (item.IsDirty)
						items.Append(item.ProductDetailID.ToString() + ",");
				}

				if (items.Length == 0)
					return;

				string bulkitems = items.ToString().Substring(0, items.Length - 1);

				using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
				{
					cn.Open();

					// The connection and transaction are opened here, not taken from a caller, so
					// this work commits apart from any save of the document.
					SqlTransaction tr = cn.BeginTransaction();

					try
					{
						ExecuteQuantityOnOrderCommandBulk(tr, bulkitems);

						tr.Commit();
					}
					catch
					{
						try
						{
							ExecuteQuantityOnOrderCommandBulk(tr, bulkitems);
							tr.Commit();
						}
						catch
						{
							tr.Rollback();
						}
					}
				}
			}

        /// <summary>
        /// Each flagged item gets its own connection and transaction, so an item committed earlier
        /// stays committed when a later one fails.
        /// </summary>
        public void UpdateQuantityOnOrderAtomic()
        {
            foreach (ProductUpdateItem item in _productUpdates)
            {
                if (item.IsDirty)
                {
                    using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
                    {
                        cn.Open();

                        SqlTransaction tr = cn.BeginTransaction();

                        try
                        {
                            ExecuteQuantityOnOrderCommandAtomic(tr, item);

                            tr.Commit();
                        }
                        catch
                        {
                            try
                            {
                                ExecuteQuantityOnOrderCommandAtomic(tr, item);
                                tr.Commit();
                            }
                            catch
                            {
                                tr.Rollback();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Per-item balance update with the same pattern: a new connection and transaction for each
        /// flagged item.
        /// </summary>
        public void UpdateInventoryAtomic()
        {
            foreach (ProductUpdateItem item in this._productUpdates)
            {
                if (item.IsDirty)
                {
                    using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
                    {
                        cn.Open();

                        SqlTransaction tr = cn.BeginTransaction();

                        try
                        {
                            ExecuteInventoryCommandAtomic(tr, item);

                            tr.Commit();
                        }
                        catch
                        {
                            try
                            {
                                ExecuteInventoryCommandAtomic(tr, item);
                                tr.Commit();
                            }
                            catch
                            {
                                tr.Rollback();
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs inside the caller's transaction. CommandTimeout 0 makes ADO.NET wait without limit,
        /// as in every command in this class.
        /// </summary>
        public void UpdatePurchaseOrderStatusesByIRBill(SqlTransaction tr, int irbillid)
		{
			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandTimeout = 0;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "UpdatePurchaseOrderStatusesByIRBill";
				cm.Parameters.AddWithValue("@IRBillID", irbillid);

				cm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// The procedure receives the whole comma-separated id list built by
		/// UpdateQuantityOnOrderBulk as one string.
		/// </summary>
		private void ExecuteQuantityOnOrderCommandBulk(SqlTransaction tr, string items)
		{
			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandTimeout = 0;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "UpdateInventoryQuantityOnOrderBulk";
				cm.Parameters.AddWithValue("@Items", items);

				cm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// The item is identified by this document's location, the product detail id and the
		/// date-only document date.
		/// </summary>
		private void ExecuteQuantityOnOrderCommandAtomic(SqlTransaction tr, ProductUpdateItem item)
		{
			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandTimeout = 0;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "UpdateInventoryQuantityOnOrderNew";
				cm.Parameters.AddWithValue("@LocationID", _locationId);
				cm.Parameters.AddWithValue("@ItemID", item.ProductDetailID);
				cm.Parameters.AddWithValue("@DocumentDate", _date.Date);

				cm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Same parameters as the quantity-on-order call, sent to the balance procedure.
		/// </summary>
		private void ExecuteInventoryCommandAtomic(SqlTransaction tr, ProductUpdateItem item)
		{
			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandTimeout = 0;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "UpdateInventoryBalancesNew";
				cm.Parameters.AddWithValue("@LocationID", _locationId);
				cm.Parameters.AddWithValue("@ItemID", item.ProductDetailID);
				cm.Parameters.AddWithValue("@DocumentDate", _date.Date);

				cm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Per-item average-cost update, with one connection and transaction for each flagged item.
		/// </summary>
		public void UpdateAverageCostAtomic()
		{
			foreach (ProductUpdateItem item in _productUpdates)
			{
				if (item.IsDirty)
				{
					using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
					{
						cn.Open();

						SqlTransaction tr = cn.BeginTransaction();

						try
						{
							ExecuteInventoryAverageCostCommandAtomic(tr, item);

							tr.Commit();
						}
						catch
						{
							try
							{
								ExecuteInventoryAverageCostCommandAtomic(tr, item);
								tr.Commit();
							}
							catch
							{
								tr.Rollback();
							}

						}
					}
				}
			}
		}

		/// <summary>
		/// Reuses the bulk average-cost procedure with a one-id list, so product 42 is sent as
		/// "42".
		/// </summary>
		private void ExecuteInventoryAverageCostCommandAtomic(SqlTransaction tr, ProductUpdateItem item)
		{
			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandTimeout = 0;
				cm.CommandText = "UpdateInventoryAverageCostBulk";
				cm.Parameters.AddWithValue("@ITEMS", item.ProductDetailID.ToString());
				cm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Unlike the other Atomic routines, a failure rolls back and rethrows. The loop stops
		/// there: earlier items stay committed and later items are not processed.
		/// </summary>
		public void UpdateSalesHistoryAtomic()
		{
			foreach (ProductUpdateItem item in _productUpdates)
			{
				if (item.IsDirty)
				{
					using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
					{
						cn.Open();

						SqlTransaction tr = cn.BeginTransaction();

						try
						{
							using (SqlCommand cm = tr.Connection.CreateCommand())
							{
								cm.Transaction = tr;
								cm.CommandType = CommandType.StoredProcedure;
								cm.CommandTimeout = 0;
								cm.CommandText = "UpdateSalesHistory";
								cm.Parameters.AddWithValue("@location_id", _locationId);
								cm.Parameters.AddWithValue("@productdetail_id", item.ProductDetailID);
								cm.Parameters.AddWithValue("@date", _date.Date);

								cm.ExecuteNonQuery();
							}

							tr.Commit();
						}
						catch
						{
							tr.Rollback();
							throw;
						}
					}
				}
			}
		}

        /// <summary>
        /// Runs every queued item in the caller's transaction, whatever its IsDirty flag. An
        /// exception reaches the caller, who can roll back the whole save.
        /// </summary>
        internal void UpdateInventoryNew(SqlTransaction tr)
        {
            foreach (ProductUpdateItem item in _productUpdates)
            {
                using (SqlCommand cm = tr.Connection.CreateCommand())
                {
                    cm.Transaction = tr;
                    cm.CommandTimeout = 0;
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "UpdateInventoryBalancesNew";
                    cm.Parameters.AddWithValue("@LocationID", _locationId);
                    cm.Parameters.AddWithValue("@ItemID", item.ProductDetailID);
                    cm.Parameters.AddWithValue("@DocumentDate", _date.Date);

                    cm.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Joins all queued ids into one list. For ids 5 and 9, ToString(0, Length - 1) gives
        /// "5,9". With an empty queue, itemids stays empty and no command runs.
        /// </summary>
        internal void UpdateAverageCostNew(SqlTransaction tr)
        {
            StringBuilder sb = new StringBuilder();
            string itemids = string.Empty;

            foreach (ProductUpdateItem item in this._productUpdates)
            {
                sb.Append(item.ProductDetailID.ToString());
                sb.Append(",");
            }

            if (sb.Length > 0)
                itemids = sb.ToString(0, sb.Length - 1);

            if (itemids.Length == 0)
                return;

            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateInventoryAverageCostBulk";
                cm.Parameters.AddWithValue("@ITEMS", itemids);

                cm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// One UpdateSalesHistory call per queued item in the caller's transaction, with the same
        /// location, product and date parameters as UpdateSalesHistoryAtomic.
        /// </summary>
        internal void UpdateSalesHistoryNew(SqlTransaction tr)
        {
            foreach (ProductUpdateItem item in this._productUpdates)
            {
                using (SqlCommand cm = tr.Connection.CreateCommand())
                {
                    cm.Transaction = tr;
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandTimeout = 0;
                    cm.CommandText = "UpdateSalesHistory";
                    cm.Parameters.AddWithValue("@location_id", _locationId);
                    cm.Parameters.AddWithValue("@productdetail_id", item.ProductDetailID);
                    cm.Parameters.AddWithValue("@date", _date.Date);
                    cm.ExecuteNonQuery();
                }
            }
        }

		#endregion

		#region Validation Rules

		private void AddCustomRules()
		{
		}

		/// <summary>
		/// The rules run in the constructor and after each fetch. The required date strings fail
		/// when their SmartDate is empty, and the two user names are limited to 50 characters.
		/// </summary>
		private void AddCommonRules()
		{
			ValidationRules.AddRule(CommonRules.StringRequired, "DateString");
			ValidationRules.AddRule(CommonRules.StringRequired, "CreatedBy");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CreatedBy", 50));
			ValidationRules.AddRule(CommonRules.StringRequired, "CreatedDateTimeString");
			ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
			ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Memo", 255));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("SubType", 255));
		}

		protected override void AddBusinessRules()
		{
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
		/// Rules are checked before MarkAsChild. CSLA starts the object new and dirty, so the
		/// owner's first Insert does not skip it.
		/// </summary>
		private Document() 
		{
			ValidationRules.CheckRules();
            MarkAsChild();
		}

		/// <summary>
		/// Child objects are fetched by their parent, so the reader is passed in rather than opened
		/// here.
		/// </summary>
		private Document(SafeDataReader dr)
		{
            MarkAsChild();
            Fetch(dr);
		}

		internal static Document NewDocument()
		{
			return new Document();
		}

		/// <summary>
		/// The reader must be on the header row, and the next two result sets must be the incoming
		/// and outgoing associations in that order.
		/// </summary>
		internal static Document GetDocument(SafeDataReader dr)
		{
			return new Document(dr);
		}

		#endregion

		#region Data Access

		/// <summary>
		/// Runs on its own connection through the data portal, outside any save transaction, and
		/// returns the procedure's boolean output.
		/// </summary>
		[Serializable]
		private class CheckDepositCommand : CommandBase
		{
			private int _DocumentID;
			internal bool _HasBeenDeposited;
			internal bool HasBeenDeposited
			{
				get { return _HasBeenDeposited; }
			}

			internal CheckDepositCommand(int DocumentID)
			{
				_DocumentID = DocumentID;
			}

			protected override void DataPortal_Execute()
			{
				using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
				{
					cn.Open();
					using (SqlCommand cm = cn.CreateCommand())
					{
						cm.CommandType = CommandType.StoredProcedure;
						cm.CommandTimeout = 0;
						cm.CommandText = "ExecuteCheckForDeposit";
						cm.Parameters.AddWithValue("@DocumentID", _DocumentID);
						// The initial false only types the parameter. Direction Output makes the
						// procedure's value the one read back after execution.
						cm.Parameters.AddWithValue("@Result", _HasBeenDeposited);
						cm.Parameters["@Result"].DbType = System.Data.DbType.Boolean;
						cm.Parameters["@Result"].Direction = System.Data.ParameterDirection.Output;

						cm.ExecuteNonQuery();

						_HasBeenDeposited = (bool)cm.Parameters["@Result"].Value;
					}
				}
			}
		}

		/// <summary>
		/// DataPortal.Execute may run the command where CSLA's portal is configured to run it. The
		/// returned copy carries the flag back to the caller.
		/// </summary>
		public static bool HasBeenDeposited(int documentid)
		{
			CheckDepositCommand cmd = DataPortal.Execute<CheckDepositCommand>(new CheckDepositCommand(documentid));
			return cmd.HasBeenDeposited;
		}

		[Serializable]
		private class VoidDocument : CommandBase
		{
			private int _DocumentID;
			private int _DocumentTypeID;
			private string _CurrentUser;
			private string _CurrentMachine;
			internal bool _PerformDocumentVoid;
			private string _VoidReason = string.Empty;
			
			private string _VoidMemo = string.Empty;

			internal bool PerformDocumentVoid
			{
				get { return _PerformDocumentVoid; }
			}

			internal VoidDocument(int DocumentID, int DocumentTypeID, string CurrentUser, string VoidReason, string VoidMemo)
			{
				_DocumentID = DocumentID;
				_DocumentTypeID = DocumentTypeID;
				_CurrentUser = CurrentUser;
				// The machine name is captured in the constructor, which runs on the caller's side
				// before the portal serializes the command, so the caller's machine is sent even
				// if execution happens elsewhere.
				_CurrentMachine = Environment.MachineName;
				_VoidReason = VoidReason;
				_VoidMemo = VoidMemo;
			}

			protected override void DataPortal_Execute()
			{
				using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
				{
					cn.Open();

					using (SqlCommand cm = cn.CreateCommand())
					{
						cm.CommandType = CommandType.StoredProcedure;
						cm.CommandTimeout = 0;
						cm.CommandText = "VoidDocument";
						cm.Parameters.AddWithValue("@DocumentID", _DocumentID);
						cm.Parameters.AddWithValue("@DocumentTypeID", _DocumentTypeID);
						cm.Parameters.AddWithValue("@CurrentUser", _CurrentUser);
						cm.Parameters.AddWithValue("@CurrentMachine", _CurrentMachine);
						cm.Parameters.AddWithValue("@VoidReason", _VoidReason);
						cm.Parameters.AddWithValue("@VoidMemo", _VoidMemo);

						cm.ExecuteNonQuery();

						// Set only after ExecuteNonQuery returns. A failing procedure throws
						// before this line and the exception reaches DocumentVoid's caller.
						_PerformDocumentVoid = true;
					}
				}
			}
		}

		[Serializable]
		private class ExtractDateUpdate : CommandBase
		{
			private int _DocumentID;
			private string _CurrentUser;
			private SmartDate _ExtractDate;
			internal bool _PerformExtractDateUpdate;

			internal bool PerformExtractDateUpdate
			{
				get { return _PerformExtractDateUpdate; }
			}

			internal ExtractDateUpdate(int DocumentID, string CurrentUser, SmartDate ExtractDate)
			{
				_DocumentID = DocumentID;
				_CurrentUser = CurrentUser;
				_ExtractDate = ExtractDate;
			}

			protected override void DataPortal_Execute()
			{
				using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
				{
					cn.Open();

					using (SqlCommand cm = cn.CreateCommand())
					{
						cm.CommandType = CommandType.StoredProcedure;
						cm.CommandTimeout = 0;
						cm.CommandText = "ExtractDateUpdate";
						cm.Parameters.AddWithValue("@DocumentID", _DocumentID);
						cm.Parameters.AddWithValue("@CurrentUser", _CurrentUser);
						// DBValue sends DBNull for an empty extract date, so passing an empty
						// SmartDate clears the stored value.
						cm.Parameters.AddWithValue("@ExtractDate", _ExtractDate.DBValue);

						cm.ExecuteNonQuery();

						_PerformExtractDateUpdate = true;
					}
				}
			}
		}

		/// <summary>
		/// Runs against the database only. A Document already in memory keeps its old IsVoided,
		/// VoidReason and VoidMemo until it is fetched again.
		/// </summary>
		public static void DocumentVoid(int documentid, int documenttypeid, string currentuser, string voidreason, string voidmemo)
		{
			VoidDocument cmd = DataPortal.Execute<VoidDocument>(new VoidDocument(documentid, documenttypeid, currentuser, voidreason, voidmemo));
		}

		/// <summary>
		/// As with DocumentVoid, in-memory instances are not updated.
		/// </summary>
		public static void DocumentExtractDate(int documentid, string currentuser, SmartDate extractdate)
		{
			ExtractDateUpdate cmd = DataPortal.Execute<ExtractDateUpdate>(new ExtractDateUpdate(documentid, currentuser, extractdate));
		}

		#region Processing
		/// <summary>
		/// These four procedures work from the saved document id, so they are meant to run after
		/// Insert has set _id and inside the same transaction.
		/// </summary>
		internal void UpdateSalesHistory(SqlTransaction tr)
		{
			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandTimeout = 0;
				cm.CommandText = "UpdateSalesHistoryForDocument";
				cm.Parameters.AddWithValue("@DocumentID", _id);
				cm.ExecuteNonQuery();
			}
		}

        internal void UpdateFixedAssetBalances(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateFixedAssetsForDocument";
                cm.Parameters.AddWithValue("@DocumentID", _id);
                cm.ExecuteNonQuery();
            }
        }

        internal void UpdateInventory(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandTimeout = 0;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateInventoryBalancesForDocument";
                cm.Parameters.AddWithValue("@DocumentID", _id);
                cm.ExecuteNonQuery();
            }
        }

        internal void UpdateAverageCost(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandTimeout = 0;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateInventoryAverageCostDocument";
                cm.Parameters.AddWithValue("@DocumentID", _id);
                cm.ExecuteNonQuery();
            }
        }

		#endregion

		#region Fetching

		/// <summary>
		/// MarkOld comes after the fields are loaded so the object starts clean and not new. Rules
		/// are then checked on the loaded values before the reader moves on to the association
		/// result sets.
		/// </summary>
		private void Fetch(SafeDataReader dr)
		{
			FetchObject(dr);
			MarkOld();
			ValidationRules.CheckRules();
			FetchChildren(dr);
		}

		/// <summary>
		/// Columns read outside a try block must exist in the result set. Each column read inside a
		/// try may be missing, and its field then keeps its default.
		/// </summary>
		private void FetchObject(SafeDataReader dr)
		{
			_id = dr.GetInt32("DocumentID");
			_typeID = dr.GetInt32("DocumentTypeID");
			_referenceID = dr.GetInt32("DocumentReferenceID");
			_locationId = dr.GetInt32("Location_ID");
			_balance = dr.GetDecimal("Balance");
			_isVoided = dr.GetBoolean("IsVoided");
			// Passing the field's current EmptyIsMin keeps each date's empty convention. A NULL
			// PostedDate therefore still reads back as an empty date that reports MaxValue.
			_date = dr.GetSmartDate("DocumentDate", _date.EmptyIsMin);
			_createdBy = dr.GetString("CreatedBy");
			_createdDateTime = dr.GetSmartDate("CreatedDateTime", _createdDateTime.EmptyIsMin);
			_lastModifiedBy = dr.GetString("Last_Modified_By");
			_lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
			_lastModifiedMachinename = dr.GetString("Last_Modified_Machinename");
			_postedDate = dr.GetSmartDate("PostedDate", _postedDate.EmptyIsMin);
			_readOnly = dr.GetBoolean("ReadOnly");
			try
			{
				_reconID = dr.GetInt32("ReconID");
			}
			catch
			{
			}
			_memo = dr.GetString("Memo");
			_subType = dr.GetString("DocumentSubType");

			try
			{
				// The indexer returns the raw value. If the cast fails, for example on DBNull, the
				// catch keeps the zeroed 8-byte array.
				_checkStamp = (byte[])dr["CheckStamp"];
			}
			catch
			{
			}

			try
			{
				_ExtractDate = dr.GetSmartDate("ExtractDate", _ExtractDate.EmptyIsMin); 
			}
			catch
			{
			}

			try
			{
				_AppoinmentID = dr.GetInt32("AppointmentID"); 
			}
			catch
			{
			}

			try
			{
				_secondaryIdentifier = dr.GetString("SecondaryIdentifier"); 
			}
			catch
			{
			}

			// The column must hold text that bool.Parse accepts, "True" or "False" in any case;
			// other text throws and stops the fetch.
			_inClosedPeriod = bool.Parse(dr.GetString("InClosedPeriod"));

			try
			{
				_ProjectID = dr.GetInt32("ProjectID"); 
			}
			catch
			{
			}

			try
			{
				_ProjectNumber = dr.GetString("ProjectNumber"); 
			}
			catch
			{
			}

			try
			{
				_ProjectDescription = dr.GetString("ProjectDescription"); 
			}
			catch
			{
			}

			try
			{
				_SubProjectID = dr.GetString("SubProjectID"); 
			}
			catch
			{
			}

			try
			{
				// Both fields share one try block. If VoidMemo is missing, VoidReason has already
				// been set and the memo keeps its default.
				_voidReason = dr.GetString("VoidReason");
				_voidMemo = dr.GetString("VoidMemo");
			}
			catch
			{
			}

            try
            {
                PrintDocumentNumber = dr.GetString("PrintDocumentNumber");
            }
            catch
            {
            }
		}

		/// <summary>
		/// The order of the stored procedure's result sets decides the roles: the first goes to the
		/// incoming list that only locks the document, the second to the outgoing list that
		/// UpdateChildren saves.
		/// </summary>
		private void FetchChildren(SafeDataReader dr)
		{
			dr.NextResult();
			_fromassociations = DocumentAssociations.GetDocumentAssociations(dr);
			dr.NextResult();
			_associations = DocumentAssociations.GetDocumentAssociations(dr);
		}

		#endregion

		#region Inserting

		/// <summary>
		/// A new object is dirty, so this skips only a document that is both unchanged and clean.
		/// The id is read back before UpdateChildren, so the associations are saved with the real
		/// document available as their parent.
		/// </summary>
		internal void Insert(SqlTransaction tr, IMasterDocument parent)
		{
			if (!IsDirty)
				return;

			ExecuteInsert(tr, parent);
			MarkOld();
			UpdateChildren(tr);
		}

		private void ExecuteInsert(SqlTransaction tr, IMasterDocument parent)
		{
			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandTimeout = 0;
				cm.CommandText = "AddDocument";

				// parameters and their values
				AddInsertParameters(cm, parent);

				cm.ExecuteNonQuery();

				// The procedure supplies the new id, the reference id and a fresh timestamp, and
				// all three replace the in-memory values.
				_id = (int)cm.Parameters["@NewDocumentID"].Value;
				_referenceID = (int)cm.Parameters["@DocumentReferenceID"].Value;
				_checkStamp = (byte[])cm.Parameters["@NewCheckStamp"].Value;
			}
		}

		private void AddInsertParameters(SqlCommand cm, IMasterDocument parent)
		{
			cm.Parameters.AddWithValue("@DocumentTypeID", _typeID);
			cm.Parameters.AddWithValue("@DocumentReferenceID", _referenceID);
			cm.Parameters["@DocumentReferenceID"].Direction = System.Data.ParameterDirection.Output;
			cm.Parameters.AddWithValue("@Location_ID", _locationId);
			cm.Parameters.AddWithValue("@Balance", _balance);
			cm.Parameters.AddWithValue("@IsVoided", _isVoided);
			cm.Parameters.AddWithValue("@DocumentDate", _date.DBValue);
			cm.Parameters.AddWithValue("@CreatedBy", _createdBy);
			cm.Parameters.AddWithValue("@CreatedDateTime", _createdDateTime.DBValue);
			cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
			cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
			cm.Parameters.AddWithValue("@Last_Modified_Machinename", _lastModifiedMachinename);
			cm.Parameters.AddWithValue("@PostedDate", _postedDate.DBValue);
			cm.Parameters.AddWithValue("@ReadOnly", _readOnly);
			cm.Parameters.AddWithValue("@NewDocumentID", _id);
			cm.Parameters["@NewDocumentID"].Direction = System.Data.ParameterDirection.Output;

			if (_memo.Length > 0)
				cm.Parameters.AddWithValue("@Memo", _memo);
			else
				cm.Parameters.AddWithValue("@Memo", DBNull.Value);
			if (_subType.Length > 0)
				cm.Parameters.AddWithValue("@DocumentSubType", _subType);
			else
				cm.Parameters.AddWithValue("@DocumentSubType", DBNull.Value);

			// The 8-byte array sets the size of the Timestamp output parameter.
			cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
			cm.Parameters["@NewCheckStamp"].SqlDbType = System.Data.SqlDbType.Timestamp;
			cm.Parameters["@NewCheckStamp"].Direction = System.Data.ParameterDirection.Output;
			cm.Parameters.AddWithValue("@IsTemplate", isTemplate);
			cm.Parameters.AddWithValue("@ExtractDate", _ExtractDate.DBValue);
			cm.Parameters.AddWithValue("@ProjectID", _ProjectID);
			cm.Parameters.AddWithValue("@SubProjectID", _SubProjectID);
			cm.Parameters.AddWithValue("@VoidReason", _voidReason);
			cm.Parameters.AddWithValue("@VoidMemo", _voidMemo);
		}

		#endregion

		#region Updating

		/// <summary>
		/// Nothing is written for a clean document. When the guard passes, UpdateDocument runs and
		/// the outgoing associations are saved in the same transaction.
		/// </summary>
		internal void Update(SqlTransaction tr, IMasterDocument parent)
		{
			if (!IsDirty)
				return;

			if (base.IsDirty)
			{
            ExecuteUpdate(tr, parent);
				MarkOld();
			}
			UpdateChildren(tr);
		}

        private void ExecuteUpdate(SqlTransaction tr, IMasterDocument parent)
		{
			// The audit fields are assigned directly, not through their setters, so they bypass
			// dirty tracking and rule checks but are included in the parameters built next.
			_lastModifiedBy = ApplicationContext.User.Identity.Name;
			_lastModifiedDate = new SmartDate(DateTime.Now);
			_lastModifiedMachinename = Environment.MachineName;

			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandTimeout = 0;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "UpdateDocument";
				
				AddUpdateParameters(cm, parent);
			cm.ExecuteNonQuery();
                // Keeping the returned stamp means the next update sends the current value as
                // @CheckStamp, not the one from the original fetch.
                _checkStamp = (byte[])cm.Parameters["@NewCheckStamp"].Value;
			}
		}

		private void AddUpdateParameters(SqlCommand cm, IMasterDocument parent)
		{
			cm.Parameters.AddWithValue("@DocumentID", _id);
			cm.Parameters.AddWithValue("@DocumentTypeID", _typeID);
			cm.Parameters.AddWithValue("@DocumentReferenceID", _referenceID);
			cm.Parameters.AddWithValue("@Location_ID", _locationId);
			cm.Parameters.AddWithValue("@Balance", _balance);
			cm.Parameters.AddWithValue("@IsVoided", _isVoided);
			cm.Parameters.AddWithValue("@DocumentDate", _date.DBValue);
			cm.Parameters.AddWithValue("@CreatedBy", _createdBy);
			cm.Parameters.AddWithValue("@CreatedDateTime", _createdDateTime.DBValue);
			cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
			cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
			cm.Parameters.AddWithValue("@Last_Modified_Machinename", _lastModifiedMachinename);
			cm.Parameters.AddWithValue("@PostedDate", _postedDate.DBValue);
			cm.Parameters.AddWithValue("@ReadOnly", _readOnly);

			if (_memo.Length > 0)
				cm.Parameters.AddWithValue("@Memo", _memo);
			else
				cm.Parameters.AddWithValue("@Memo", DBNull.Value);
			if (_subType.Length > 0)
				cm.Parameters.AddWithValue("@DocumentSubType", _subType);
			else
				cm.Parameters.AddWithValue("@DocumentSubType", DBNull.Value);

			cm.Parameters.AddWithValue("@ExtractDate", _ExtractDate.DBValue);
			cm.Parameters.AddWithValue("@ProjectID", _ProjectID);
			cm.Parameters.AddWithValue("@SubProjectID", _SubProjectID);
			cm.Parameters.AddWithValue("@VoidReason", _voidReason);
			cm.Parameters.AddWithValue("@VoidMemo", _voidMemo);
			// @CheckStamp carries the stamp held since the last fetch or save. @NewCheckStamp, of
			// the same type, returns the stamp after the update.
			cm.Parameters.AddWithValue("@CheckStamp", _checkStamp);
			cm.Parameters["@CheckStamp"].SqlDbType = System.Data.SqlDbType.Timestamp;
			cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
			cm.Parameters["@NewCheckStamp"].SqlDbType = System.Data.SqlDbType.Timestamp;
			cm.Parameters["@NewCheckStamp"].Direction = System.Data.ParameterDirection.Output;
		}

		/// <summary>
		/// Only the outgoing list is saved. The incoming list is read-only here.
		/// </summary>
		private void UpdateChildren(SqlTransaction tr)
		{
			_associations.Update(tr, this);
		}

		#endregion

		#region Deleting

		/// <summary>
		/// DeleteSelf calls DeleteDocument only for an object that is both dirty and already saved.
		/// A new object has no row to delete, and a clean one is left alone.
		/// </summary>
		internal void DeleteSelf(SqlTransaction tr)
		{
			// if we're not dirty then don't update the database
			if (!IsDirty)
				return;

			// if we're new then don't update the database
			if (this.IsNew)
				return;

			ExecuteDelete(tr);
			// After the row is gone the object is marked new, so a later Insert would add it again
			// as a fresh row.
			MarkNew();
		}

		private void ExecuteDelete(SqlTransaction tr)
		{
			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandTimeout = 0;
				cm.CommandText = "DeleteDocument";

				cm.Parameters.AddWithValue("@DocumentID", _id);

				cm.ExecuteNonQuery();
			}
		}

		#endregion

		#endregion
	}
}
