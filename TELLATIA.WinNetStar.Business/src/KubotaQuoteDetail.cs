/*
 * Holds one quote detail row as a CSLA child object. Its properties check read and write
 * authorization and record changes, and their values are loaded from a SafeDataReader and saved
 * through stored procedures on a connection the caller supplies. A new object takes a temporary
 * negative ID from a shared counter until an insert replaces it with the value of the @NewID
 * output parameter. Insert copies the parent header's Id into HeaderID before sending its
 * parameters. Zero numbers and empty strings go to the database as NULL for most columns.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;
using SD = System.Data;
using CSLA = Csla;

namespace TELLATIA.WinNetStar.Business
{
	[Serializable]
	public class KubotaQuoteDetail : BusinessBase<KubotaQuoteDetail>
	{
		#region Declarations

		/// <summary>
		/// Shared by all instances. Each parameterless construction decrements it atomically, so
		/// unsaved objects get unique IDs -1, -2, -3 and so on, even across threads.
		/// </summary>
		private static int _lastId;

		private int _id;
		/// <summary>
		/// Marks Id as the primary key and an identity column for designers and data-bound
		/// controls.
		/// </summary>
		[System.ComponentModel.DataObjectField(true, true)]
		public int Id
		{
			// Passing true makes CanReadProperty throw instead of returning false when reading is
			// not allowed.
			get { CanReadProperty("Id", true); return _id; }
		}

		private int _headerID = 0;
		public int HeaderID
		{
			get { CanReadProperty("HeaderID", true); return _headerID; }
			set
			{
				CanWriteProperty("HeaderID", true);
				// PropertyHasChanged runs only on a real change; it marks the object dirty and
				// re-checks that property's rules. Assigning the current value leaves IsDirty as
				// it is.
				if (!_headerID.Equals(value))
				{
					_headerID = value;
					PropertyHasChanged("HeaderID");
				}
			}
		}

		private int _ikqid = 0;
		public int Ikqid
		{
			get { CanReadProperty("Ikqid", true); return _ikqid; }
			set
			{
				CanWriteProperty("Ikqid", true);
				if (!_ikqid.Equals(value))
				{
					_ikqid = value;
					PropertyHasChanged("Ikqid");
				}
			}
		}

		private int _dbsid = 0;
		public int Dbsid
		{
			get { CanReadProperty("Dbsid", true); return _dbsid; }
			set
			{
				CanWriteProperty("Dbsid", true);
				if (!_dbsid.Equals(value))
				{
					_dbsid = value;
					PropertyHasChanged("Dbsid");
				}
			}
		}

		private string _iKQType = string.Empty;
		public string IKQType
		{
			get { CanReadProperty("IKQType", true); return _iKQType; }
			set
			{
				CanWriteProperty("IKQType", true);
				// Null is stored as an empty string, so Equals here and the Length checks in the
				// parameter code never meet null.
				if (value == null) value = string.Empty;
				if (!_iKQType.Equals(value))
				{
					_iKQType = value;
					PropertyHasChanged("IKQType");
				}
			}
		}

		private string _itemType = string.Empty;
		public string ItemType
		{
			get { CanReadProperty("ItemType", true); return _itemType; }
			set
			{
				CanWriteProperty("ItemType", true);
				if (value == null) value = string.Empty;
				if (!_itemType.Equals(value))
				{
					_itemType = value;
					PropertyHasChanged("ItemType");
				}
			}
		}

		private string _itemNumber = string.Empty;
		public string ItemNumber
		{
			get { CanReadProperty("ItemNumber", true); return _itemNumber; }
			set
			{
				CanWriteProperty("ItemNumber", true);
				if (value == null) value = string.Empty;
				if (!_itemNumber.Equals(value))
				{
					_itemNumber = value;
					PropertyHasChanged("ItemNumber");
				}
			}
		}

		private string _itemDescription = string.Empty;
		public string ItemDescription
		{
			get { CanReadProperty("ItemDescription", true); return _itemDescription; }
			set
			{
				CanWriteProperty("ItemDescription", true);
				if (value == null) value = string.Empty;
				if (!_itemDescription.Equals(value))
				{
					_itemDescription = value;
					PropertyHasChanged("ItemDescription");
				}
			}
		}

		private decimal _quantity = 0;
		public decimal Quantity
		{
			get { CanReadProperty("Quantity", true); return _quantity; }
			set
			{
				CanWriteProperty("Quantity", true);
				// Decimal equality ignores scale: 1.0 and 1.00 are equal, so changing only the
				// scale does not mark the object dirty.
				if (!_quantity.Equals(value))
				{
					_quantity = value;
					PropertyHasChanged("Quantity");
				}
			}
		}

		private decimal _listPrice = 0;
		public decimal ListPrice
		{
			get { CanReadProperty("ListPrice", true); return _listPrice; }
			set
			{
				CanWriteProperty("ListPrice", true);
				if (!_listPrice.Equals(value))
				{
					_listPrice = value;
					PropertyHasChanged("ListPrice");
				}
			}
		}

		private decimal _price = 0;
		public decimal Price
		{
			get { CanReadProperty("Price", true); return _price; }
			set
			{
				CanWriteProperty("Price", true);
				if (!_price.Equals(value))
				{
					_price = value;
					PropertyHasChanged("Price");
				}
			}
		}

		private decimal _subTotal = 0;
		public decimal SubTotal
		{
			get { CanReadProperty("SubTotal", true); return _subTotal; }
			set
			{
				CanWriteProperty("SubTotal", true);
				if (!_subTotal.Equals(value))
				{
					_subTotal = value;
					PropertyHasChanged("SubTotal");
				}
			}
		}

		private decimal _total = 0;
		public decimal Total
		{
			get { CanReadProperty("Total", true); return _total; }
			set
			{
				CanWriteProperty("Total", true);
				if (!_total.Equals(value))
				{
					_total = value;
					PropertyHasChanged("Total");
				}
			}
		}

		private decimal _cost = 0;
		public decimal Cost
		{
			get { CanReadProperty("Cost", true); return _cost; }
			set
			{
				CanWriteProperty("Cost", true);
				if (!_cost.Equals(value))
				{
					_cost = value;
					PropertyHasChanged("Cost");
				}
			}
		}

		private bool _includeInWholegood = false;
		public bool IncludeInWholegood
		{
			get { CanReadProperty("IncludeInWholegood", true); return _includeInWholegood; }
			set
			{
				CanWriteProperty("IncludeInWholegood", true);
				if (!_includeInWholegood.Equals(value))
				{
					_includeInWholegood = value;
					PropertyHasChanged("IncludeInWholegood");
				}
			}
		}

		private int _wholegoodID = 0;
		public int WholegoodID
		{
			get { CanReadProperty("WholegoodID", true); return _wholegoodID; }
			set
			{
				CanWriteProperty("WholegoodID", true);
				if (!_wholegoodID.Equals(value))
				{
					_wholegoodID = value;
					PropertyHasChanged("WholegoodID");
				}
			}
		}
		#endregion

		#region Factory Methods

		/// <summary>
		/// CSLA uses this value as the object's identity. Distinct negative IDs keep two unsaved
		/// details from matching each other.
		/// </summary>
		protected override object GetIdValue()
		{
			return _id;
		}

		private void AddCustomRules()
		{
		}

		// This method adds the rules that are common for the .NET application and SQL.
		private void AddCommonRules()
		{
			// A string longer than its limit (255, or 8000 for ItemDescription) becomes a broken
			// rule that makes IsValid false; the setter does not throw.
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("IKQType", 255));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ItemType", 255));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ItemNumber", 255));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ItemDescription", 8000));
		}

		/// <summary>
		/// Adds the business rules.
		/// </summary>
		protected override void AddBusinessRules()
		{
			// Add Common Rules
			AddCommonRules();
			// Add Custom Rules Start
			AddCustomRules();
			// Add Custom Rules End
		}

		/// <summary>
		/// Adds the object authorization rules.
		/// </summary>
		protected override void AddAuthorizationRules()
		{
		}

		/// <summary>
		/// Internal, so only code in this assembly, such as the parent, can create details.
		/// </summary>
		internal static KubotaQuoteDetail NewKubotaQuoteDetail()
		{
			return new KubotaQuoteDetail();
		}

		internal static KubotaQuoteDetail GetKubotaQuoteDetail(SafeDataReader dr)
		{
			return new KubotaQuoteDetail(dr);
		}

		#endregion

		#region Constructors

		private KubotaQuoteDetail()
		{
			// Prevent direct creation
			_id = System.Threading.Interlocked.Decrement(ref KubotaQuoteDetail._lastId);

			// Runs every rule against the defaults; empty strings pass the length rules.
			this.ValidationRules.CheckRules();
			// As a child, the object is saved by its parent and not on its own.
			MarkAsChild();
		}

		private KubotaQuoteDetail(SafeDataReader dr)
		{
			// Prevent direct creation
			MarkAsChild();
			// The reader must already be positioned on a row.
			Fetch(dr);
		}

		private void Fetch(SafeDataReader dr)
		{
			// Value properties
			FetchObject(dr);

			// mark old
			MarkOld();

			// MarkOld comes first, so a freshly loaded object is neither new nor dirty when its
			// rules are checked.
			ValidationRules.CheckRules();

			// set any object references
			FetchChildren(dr);
		}

		/// <summary>
		/// Loads an object from the database.
		/// </summary>
		private void FetchObject(SafeDataReader dr)
		{
			// Column names must match the fetch result. SafeDataReader turns database NULL into 0,
			// an empty string or false. Combined with the NULL mapping on save, a stored NULL
			// Price reads back as 0, and 0 is written back as NULL.
			_id = dr.GetInt32("ID");
			_headerID = dr.GetInt32("HeaderID");
			_ikqid = dr.GetInt32("IKQID");
			_dbsid = dr.GetInt32("DBSID");
			_iKQType = dr.GetString("IKQType");
			_itemType = dr.GetString("ItemType");
			_itemNumber = dr.GetString("ItemNumber");
			_itemDescription = dr.GetString("ItemDescription");
			_quantity = dr.GetDecimal("Quantity");
			_listPrice = dr.GetDecimal("ListPrice");
			_price = dr.GetDecimal("Price");
			_subTotal = dr.GetDecimal("SubTotal");
			_total = dr.GetDecimal("Total");
			_cost = dr.GetDecimal("Cost");
			_includeInWholegood = dr.GetBoolean("IncludeInWholegood");
			_wholegoodID = dr.GetInt32("WholegoodID");
		}

		private void FetchChildren(SafeDataReader dr)
		{
		}

		#endregion

		#region Insert / Update / Delete

		/// <summary>
		/// Inserts a new KubotaQuoteDetail object in the database.
		/// </summary>
		internal void Insert(SqlConnection cn, KubotaQuoteHeader parent)
		{
			// Returns without touching the database when the object has no changes.
			if (!IsDirty) return;

			// MarkOld after the insert sends later saves of this object to Update. If the insert
			// throws, the object stays new.
			ExecuteInsert(cn, parent);
			MarkOld();
			UpdateChildren(cn);
		}

		private void ExecuteInsert(SqlConnection cn, KubotaQuoteHeader parent)
		{
			// Insert new Kubota Quote Detail
			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandType = SD.CommandType.StoredProcedure;
				cm.CommandText = "AddKubotaQuoteDetail";
				AddInsertParameters(cm, parent);

				// Update fields which are set in procedure
				cm.ExecuteNonQuery();
				// The output value replaces the temporary negative ID; for example, -3 becomes the
				// key the procedure assigned.
				_id = (int)cm.Parameters["@NewID"].Value;
			}
		}

		private void AddInsertParameters(SqlCommand cm, KubotaQuoteHeader parent)
		{
			// Written straight to the field, so PropertyHasChanged does not run. The parent must
			// already hold its database Id when details are inserted.
			_headerID = parent.Id;
			cm.Parameters.AddWithValue("@HeaderID", HeaderID);
			cm.Parameters.AddWithValue("@IKQID", Ikqid);
			// For example, Dbsid 0 is sent as NULL and 42 is sent as 42. IKQID and HeaderID are
			// always sent as they are.
			if (this.Dbsid != 0)
				cm.Parameters.AddWithValue("@DBSID", Dbsid);
			else
				cm.Parameters.AddWithValue("@DBSID", DBNull.Value);
			if (this.IKQType.Length > 0)
				cm.Parameters.AddWithValue("@IKQType", IKQType);
			else
				cm.Parameters.AddWithValue("@IKQType", DBNull.Value);
			if (this.ItemType.Length > 0)
				cm.Parameters.AddWithValue("@ItemType", ItemType);
			else
				cm.Parameters.AddWithValue("@ItemType", DBNull.Value);
			if (this.ItemNumber.Length > 0)
				cm.Parameters.AddWithValue("@ItemNumber", ItemNumber);
			else
				cm.Parameters.AddWithValue("@ItemNumber", DBNull.Value);
			if (this.ItemDescription.Length > 0)
				cm.Parameters.AddWithValue("@ItemDescription", ItemDescription);
			else
				cm.Parameters.AddWithValue("@ItemDescription", DBNull.Value);
			// A quantity or amount of exactly 0 is sent as NULL; nonzero values, negatives
			// included, are sent as they are.
			if (this.Quantity != 0)
				cm.Parameters.AddWithValue("@Quantity", Quantity);
			else
				cm.Parameters.AddWithValue("@Quantity", DBNull.Value);
			if (this.ListPrice != 0)
				cm.Parameters.AddWithValue("@ListPrice", ListPrice);
			else
				cm.Parameters.AddWithValue("@ListPrice", DBNull.Value);
			if (this.Price != 0)
				cm.Parameters.AddWithValue("@Price", Price);
			else
				cm.Parameters.AddWithValue("@Price", DBNull.Value);
			if (this.SubTotal != 0)
				cm.Parameters.AddWithValue("@SubTotal", SubTotal);
			else
				cm.Parameters.AddWithValue("@SubTotal", DBNull.Value);
			if (this.Total != 0)
				cm.Parameters.AddWithValue("@Total", Total);
			else
				cm.Parameters.AddWithValue("@Total", DBNull.Value);
			if (this.Cost != 0)
				cm.Parameters.AddWithValue("@Cost", Cost);
			else
				cm.Parameters.AddWithValue("@Cost", DBNull.Value);
			// The flag and WholegoodID are sent unchanged, so false and 0 reach the database as
			// values, not NULL.
			cm.Parameters.AddWithValue("@IncludeInWholegood", IncludeInWholegood);
			cm.Parameters.AddWithValue("@WholegoodID", WholegoodID);
			// Add Output Parameters
			cm.Parameters.AddWithValue("@NewID", _id);
			cm.Parameters["@NewID"].Direction = SD.ParameterDirection.Output;
		}

		/// <summary>
		/// Updates in the database all changes made to the KubotaQuoteDetail object.
		/// </summary>
		internal void Update(SqlConnection cn, KubotaQuoteHeader parent)
		{
			// A clean object skips the database. After a successful update, MarkOld clears the
			// dirty flag.
			if (!IsDirty) return;

			if (IsDirty)
			{
				ExecuteUpdate(cn, parent);
				MarkOld();
			}
			UpdateChildren(cn);
		}

		private void ExecuteUpdate(SqlConnection cn, KubotaQuoteHeader parent)
		{
			// Update current Kubota Quote Detail
			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandType = SD.CommandType.StoredProcedure;
				cm.CommandText = "UpdateKubotaQuoteDetail";
				AddUpdateParameters(cm, parent);

				cm.ExecuteNonQuery();
			}
		}

		private void AddUpdateParameters(SqlCommand cm, KubotaQuoteHeader parent)
		{
			// The stored Id picks the row to change; HeaderID is sent as stored, not re-read from
			// the parent.
			cm.Parameters.AddWithValue("@ID", Id);
			cm.Parameters.AddWithValue("@HeaderID", HeaderID);
			cm.Parameters.AddWithValue("@IKQID", Ikqid);
			if (this.Dbsid != 0)
				cm.Parameters.AddWithValue("@DBSID", Dbsid);
			else
				cm.Parameters.AddWithValue("@DBSID", DBNull.Value);
			if (this.IKQType.Length > 0)
				cm.Parameters.AddWithValue("@IKQType", IKQType);
			else
				cm.Parameters.AddWithValue("@IKQType", DBNull.Value);
			if (this.ItemType.Length > 0)
				cm.Parameters.AddWithValue("@ItemType", ItemType);
			else
				cm.Parameters.AddWithValue("@ItemType", DBNull.Value);
			if (this.ItemNumber.Length > 0)
				cm.Parameters.AddWithValue("@ItemNumber", ItemNumber);
			else
				cm.Parameters.AddWithValue("@ItemNumber", DBNull.Value);
			if (this.ItemDescription.Length > 0)
				cm.Parameters.AddWithValue("@ItemDescription", ItemDescription);
			else
				cm.Parameters.AddWithValue("@ItemDescription", DBNull.Value);
			if (this.Quantity != 0)
				cm.Parameters.AddWithValue("@Quantity", Quantity);
			else
				cm.Parameters.AddWithValue("@Quantity", DBNull.Value);
			if (this.ListPrice != 0)
				cm.Parameters.AddWithValue("@ListPrice", ListPrice);
			else
				cm.Parameters.AddWithValue("@ListPrice", DBNull.Value);
			if (this.Price != 0)
				cm.Parameters.AddWithValue("@Price", Price);
			else
				cm.Parameters.AddWithValue("@Price", DBNull.Value);
			if (this.SubTotal != 0)
				cm.Parameters.AddWithValue("@SubTotal", SubTotal);
			else
				cm.Parameters.AddWithValue("@SubTotal", DBNull.Value);
			if (this.Total != 0)
				cm.Parameters.AddWithValue("@Total", Total);
			else
				cm.Parameters.AddWithValue("@Total", DBNull.Value);
			if (this.Cost != 0)
				cm.Parameters.AddWithValue("@Cost", Cost);
			else
				cm.Parameters.AddWithValue("@Cost", DBNull.Value);
			cm.Parameters.AddWithValue("@IncludeInWholegood", IncludeInWholegood);
			cm.Parameters.AddWithValue("@WholegoodID", WholegoodID);
		}

		private void UpdateChildren(SqlConnection cn)
		{
		}

		/// <summary>
		/// Self deletes the KubotaQuoteDetail object from database.
		/// </summary>
		internal void DeleteSelf(SqlConnection cn)
		{
			// if we're not dirty then don't update the database
			if (!IsDirty) return;

			// if we're new then don't update the database
			if (IsNew) return;

			// Deletion happens only for a dirty object that already exists in the database; a
			// never-saved object skips the call.
			ExecuteDelete(cn);
			// After the delete the object counts as new again, so saving it later would insert it.
			MarkNew();
		}

		private void ExecuteDelete(SqlConnection cn)
		{
			// Delete KubotaQuoteDetail
			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandType = SD.CommandType.StoredProcedure;
				cm.CommandText = "DeleteKubotaQuoteDetail";
				// Rows are deleted by Id alone.
				cm.Parameters.AddWithValue("@ID", Id);
				cm.ExecuteNonQuery();
			}
		}
		#endregion
	}
}
