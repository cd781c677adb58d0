/*
 * Represents one link between an original part, identified by part number, vendor, division and
 * price book, and an associated part, as an editable CSLA child. Instances are made either new,
 * with a unique negative temporary id, or from a SafeDataReader row. The caller then persists them
 * through Insert, Update or DeleteSelf inside a SqlTransaction, each running one stored procedure.
 * Display properties such as QOH, Bin, Description, Cost and ProductId all read through
 * AssociatedProduct, which is looked up once from the Assoc* keys and LocationId and then cached.
 * Validation rules are registered in AddBusinessRules and are checked both at creation and after a
 * fetch.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// NewProductAssociation (editable child object).<br/>
	/// This class is a child object of the <see cref="Product"/> editable root object.
	/// </summary>
	[Serializable]
	public class NewProductAssociation : BusinessBase<NewProductAssociation>
	{
        /// <summary>
        /// Filter predicate that ignores filtervalue and keeps only associations that are not
        /// hidden and whose associated product id is at least 1. The cast throws if item is not a
        /// NewProductAssociation.
        /// </summary>
        public static bool FilterLookup(object item, object filtervalue)
        {
            //Only Show Non Hidden associations with Valid ProductidS
            var child = (NewProductAssociation)item;
            if (child.HideAssoc)
                return false;
            // HideAssoc is tested first, so hidden rows return before ProductId is read; reading
            // ProductId can trigger the lazy AssociatedProduct lookup.
            if (child.ProductId < 1)
                return false;
            return true;
        }

        #region Business Properties
        /// <summary>
        /// The Sel* fields and _parentid are plain fields. Setting them does not call
        /// PropertyHasChanged, so it neither marks the object dirty nor runs rules, and none of
        /// them is sent to the stored procedures.
        /// </summary>
        private string _selPartNumber = string.Empty;
        /// <summary>
        /// Gets the Part number selected by the user. This is set when the 
        /// Association Item select button has been used.
        /// </summary>
        /// <value>The sel part number.</value>
        public string SelPartNumber
        {
            get { return _selPartNumber; }
            set { _selPartNumber = value; }
        }
        private string _selOEMVendor = string.Empty;
        /// <summary>
        /// Gets the Vendor selected by the user. This is set when the 
        /// Association Item select button has been used.
        /// </summary>
        /// <value>The sel OEM vendor.</value>
        public string SelOEMVendor
        {
            get { return _selOEMVendor; }
            set { _selOEMVendor = value; }
        }
        private string _selOEMDivision = string.Empty;
        /// <summary>
        /// Gets the Division selected by the user. This is set when the 
        /// Association Item select button has been used.
        /// </summary>
        /// <value>The sel OEM division.</value>
        public string SelOEMDivision
        {
            get { return _selOEMDivision; }
            set { _selOEMDivision = value; }
        }
        private string _selPriceBook = string.Empty;
        /// <summary>
        /// Gets the Price book selected by the user. This is set when the 
        /// Association Item select button has been used.
        /// </summary>
        /// <value>The sel pricebook.</value>
        public string SelPriceBook
        {
            get { return _selPriceBook; }
            set { _selPriceBook = value; }
        }
        private int _parentid;
        /// <summary>
        /// Gets the Parent ID For SSO_Only items. This is set when the SSO Item select button has been used.
        /// </summary>
        /// <value>The parent id_ for SS o_ only.</value>
        public int ParentId_ForSSOOnly
        {
            get { return _parentid; }
            set { _parentid = value; }
        }
        /// <summary>
        /// Gets the Details about the Association.
        /// </summary>
        public string AssocDescription
        {
            get
            {
                // An empty part number means the row describes the original item itself, so no
                // association text is built.
                if (_partNumber == string.Empty)
                {
                    return "Original Item";
                }
                else
                {
                    System.Text.StringBuilder assocbuilder = new System.Text.StringBuilder();
                    // The four cases differ only in the phrase between the two parts. For example,
                    // type 2 with part "A1", vendor "V", an empty division and associated "B2",
                    // "W", "D" gives "A1-V is replaced by B2-W-D".
                    switch (_associationTypeId)
                    {
                        case 1:
                            assocbuilder.Append(_partNumber + "-" + _oEMVendor);
                            if (_oEMDivision != string.Empty)
                                assocbuilder.Append("-" + _oEMDivision);
                            assocbuilder.Append(" has supplemental item: ");
                            assocbuilder.Append(_assocPartNumber + "-" + _assocOEMVendor);
                            if (_assocOEMDivision != string.Empty)
                                assocbuilder.Append("-" + _assocOEMDivision);
                            break;
                        case 2:
                            assocbuilder.Append(_partNumber + "-" + _oEMVendor);
                            if (_oEMDivision != string.Empty)
                                assocbuilder.Append("-" + _oEMDivision);
                            assocbuilder.Append(" is replaced by ");
                            assocbuilder.Append(_assocPartNumber + "-" + _assocOEMVendor);
                            if (_assocOEMDivision != string.Empty)
                                assocbuilder.Append("-" + _assocOEMDivision);
                            break;
                        case 3:
                            assocbuilder.Append(_partNumber + "-" + _oEMVendor);
                            if (_oEMDivision != string.Empty)
                                assocbuilder.Append("-" + _oEMDivision);
                            assocbuilder.Append(" has accessory/related item: ");
                            assocbuilder.Append(_assocPartNumber + "-" + _assocOEMVendor);
                            if (_assocOEMDivision != string.Empty)
                                assocbuilder.Append("-" + _assocOEMDivision);
                            break;
                        case 4:
                            assocbuilder.Append(_partNumber + "-" + _oEMVendor);
                            if (_oEMDivision != string.Empty)
                                assocbuilder.Append("-" + _oEMDivision);
                            assocbuilder.Append(" has component item: ");
                            assocbuilder.Append(_assocPartNumber + "-" + _assocOEMVendor);
                            if (_assocOEMDivision != string.Empty)
                                assocbuilder.Append("-" + _assocOEMDivision);

                            break;
                    }
                    // A type id outside 1 to 4 matches no case, so the result is an empty string.
                    return assocbuilder.ToString();
                }
            }
        }
        /// <summary>
        /// Gets or sets the level num.
        /// </summary>
        /// <value>The level num.</value>
        public int LevelNum
        {
            // LevelNum is loaded in FetchObject but is not sent by the insert or update
            // parameters. Its setter does not mark the object dirty.
            get { return _levelNum; }
            set { _levelNum = value; }
        }
       /// <summary>
        /// Gets the location id.
        /// </summary>
        /// <value>The location id.</value>
        public int LocationId
        {
            // LocationId is read-only: it is set by the new-object constructor or by FetchObject,
            // and it is the location passed to the AssociatedProduct lookup.
            get { return _locationid; }
        }
		/// <summary>
		/// Gets the product Association.
		/// </summary>
		/// <value>The product Association.</value>
		public string ProductAssociationType
		{
			// The description is filled only by FetchObject, so a newly created object returns an
			// empty string.
			get { return _ProductAssociationtypeDesc; }
		}
        /// <summary>
        /// Gets the association Qoh.
        /// </summary>
        /// <value>The QOH.</value>
		public string QOH
		{
			get
			{
                // "N/S" is returned when the associated product is a catalog item or has id 0. The
                // check uses the associated product's IsCatalog, not this object's IsCatalog flag.
                if (AssociatedProduct.IsCatalog)
                    return "N/S";
                if (AssociatedProduct.ProductId == 0)
                    return "N/S";
                return AssociatedProduct.Qoh.ToString() ;
            }
		}
        /// <summary>
        /// Gets the product association Bin.
        /// </summary>
        /// <value>The bin.</value>
        public string Bin
        {
            get
            {
                // Bin uses the same two "N/S" cases as QOH before returning the primary bin.
                if (AssociatedProduct.IsCatalog)
                    return "N/S";
                if (AssociatedProduct.ProductId == 0)
                    return "N/S";
                
                return AssociatedProduct.PrimaryBin;
            }
        }
        /// <summary>
        /// Gets the product description.
        /// </summary>
        /// <value>The description.</value>
		public string Description
		{
			get 
			{
                // Only a non-catalog product with id 0 shows "OBSOLETE"; a catalog product with id
                // 0 still returns its own description.
                if (!AssociatedProduct.IsCatalog && AssociatedProduct.ProductId == 0)
                    return "OBSOLETE";
                return AssociatedProduct.Description;
            }
		}
		/// <summary>
		/// Gets the product cost.
		/// </summary>
		/// <value>The cost.</value>
		public decimal Cost
		{
            // Cost takes StorePriceTotal from the first entry of the associated product's Prices.
            get { return AssociatedProduct.Prices[0].StorePriceTotal; }
		}
		/// <summary>
		/// Gets the product id.
		/// </summary>
		/// <value>The product id.</value>
		public int ProductId
		{
			// ProductId comes from the associated product, not from the Product_ID column loaded
			// into _productId.
			get { return AssociatedProduct.ProductId; }
		}
		/// <summary>
		/// Gets the product detail id.
		/// </summary>
		/// <value>The product detail id.</value>
        public int ProductDetailId
		{
            get { return AssociatedProduct.ProductdetailId; }
		}
        /// <summary>
        /// Cache for the associated product; it stays null until the getter loads it or a caller
        /// assigns it.
        /// </summary>
        private ProductItem _associatedProduct;
        /// <summary>
        /// Gets the associated product.
        /// </summary>
        /// <value>The associated product.</value>
        public ProductItem AssociatedProduct
        {
            get
            {
                // The lookup runs only on the first read. Later changes to AssocPartNumber,
                // AssocPriceBook, AssocOEMVendor or AssocOEMDivision do not clear the cache, so
                // the old product keeps being returned until the setter replaces it.
                if (_associatedProduct == null)
                    _associatedProduct = ProductItem.GetProductItem(
                                             this.LocationId,
                                             _assocPartNumber,
                                             _assocPriceBook,
                                             _assocOEMVendor,
                                             _assocOEMDivision, 
                                             false,
                                             null,
	                                         null,
    	                                     null
	                                     );
                return _associatedProduct;
            }
            set
            {
                // Assigning a product here bypasses the lookup; assigning null makes the next read
                // look the product up again.
                _associatedProduct = value;
            }
        }
		#endregion

		#region Properties

		[System.ComponentModel.DataObjectField(true, true)]
		public int DatabaseId
		{
			get
			{
				// Passing true to CanReadProperty makes a denied read throw instead of returning
				// false; the same pattern is used in every checked accessor.
				CanReadProperty("DatabaseId", true);
				return _databaseId;
			}
		}

		public int ProductAssociationtypeId
		{
			get
			{
				CanReadProperty("ProductAssociationtypeId", true);
				return _associationTypeId;
			}
			set
			{
				CanWriteProperty("ProductAssociationtypeId", true);
				// Each checked setter calls PropertyHasChanged only on a real change. That call
				// marks the object dirty, reruns the rules for that property and raises change
				// notification, so assigning the current value does none of these.
				if (!_associationTypeId.Equals(value))
				{
					_associationTypeId = value;
					PropertyHasChanged("ProductAssociationtypeId");
				}
			}
		}

        public bool IsCatalog
		{
			get
			{
				CanReadProperty("IsCatalog", true);
				return _isCatalog;
			}
			set
			{
				CanWriteProperty("IsCatalog", true);
				if (!_isCatalog.Equals(value))
				{
					_isCatalog = value;
					PropertyHasChanged("IsCatalog");
				}
			}
		}

        public bool HideAssoc
		{
			get
			{
				CanReadProperty("HideAssoc", true);
				return _hideAssoc;
			}
			set
			{
				CanWriteProperty("HideAssoc", true);
				if (!_hideAssoc.Equals(value))
				{
					_hideAssoc = value;
					PropertyHasChanged("HideAssoc");
				}
			}
		}

		public decimal QuantityRequired
		{
			get
			{
				CanReadProperty("QuantityRequired", true);
				return _quantityRequired;
			}
			set
			{
				CanWriteProperty("QuantityRequired", true);
				if (!_quantityRequired.Equals(value))
				{
					_quantityRequired = value;
					PropertyHasChanged("QuantityRequired");
				}
			}
		}

		public string PriceBook
		{
			get
			{
				CanReadProperty("PriceBook", true);
				return _priceBook;
			}
			set
			{
				CanWriteProperty("PriceBook", true);
				// Null is turned into an empty string so the string fields never hold null.
				// AssocDescription's comparisons and the Length check on _lastModifiedBy in the
				// parameter builders rely on this.
				if (value == null) value = string.Empty;
				if (!_priceBook.Equals(value))
				{
					_priceBook = value;
					PropertyHasChanged("PriceBook");
				}
			}
		}

		public string PartNumber
		{
			get
			{
				CanReadProperty("PartNumber", true);
				return _partNumber;
			}
			set
			{
				CanWriteProperty("PartNumber", true);
				if (value == null) value = string.Empty;
				if (!_partNumber.Equals(value))
				{
					_partNumber = value;
					PropertyHasChanged("PartNumber");
				}
			}
		}

		public string OEMVendor
		{
			get
			{
				CanReadProperty("OEMVendor", true);
				return _oEMVendor;
			}
			set
			{
				CanWriteProperty("OEMVendor", true);
				if (value == null) value = string.Empty;
				if (!_oEMVendor.Equals(value))
				{
					_oEMVendor = value;
					PropertyHasChanged("OEMVendor");
				}
			}
		}

		public string OEMDivision
		{
			get
			{
				CanReadProperty("OEMDivision", true);
				return _oEMDivision;
			}
			set
			{
				CanWriteProperty("OEMDivision", true);
				if (value == null) value = string.Empty;
				if (!_oEMDivision.Equals(value))
				{
					_oEMDivision = value;
					PropertyHasChanged("OEMDivision");
				}
			}
		}

		public string AssocPartNumber
		{
			get
			{
				CanReadProperty("AssocPartNumber", true);
				return _assocPartNumber;
			}
			set
			{
				CanWriteProperty("AssocPartNumber", true);
				if (value == null) value = string.Empty;
				if (!_assocPartNumber.Equals(value))
				{
					_assocPartNumber = value;
					PropertyHasChanged("AssocPartNumber");
				}
			}
		}

		public string AssocOEMVendor
		{
			get
			{
				CanReadProperty("AssocOEMVendor", true);
				return _assocOEMVendor;
			}
			set
			{
				CanWriteProperty("AssocOEMVendor", true);
				if (value == null) value = string.Empty;
				if (!_assocOEMVendor.Equals(value))
				{
					_assocOEMVendor = value;
					PropertyHasChanged("AssocOEMVendor");
				}
			}
		}

		public string AssocOEMDivision
		{
			get
			{
				CanReadProperty("AssocOEMDivision", true);
				return _assocOEMDivision;
			}
			set
			{
				CanWriteProperty("AssocOEMDivision", true);
				if (value == null) value = string.Empty;
				if (!_assocOEMDivision.Equals(value))
				{
					_assocOEMDivision = value;
					PropertyHasChanged("AssocOEMDivision");
				}
			}
		}

		public string AssocPriceBook
		{
			get
			{
				CanReadProperty("AssocPriceBook", true);
				return _assocPriceBook;
			}
			set
			{
				CanWriteProperty("AssocPriceBook", true);
				if (value == null) value = string.Empty;
				if (!_assocPriceBook.Equals(value))
				{
					_assocPriceBook = value;
					PropertyHasChanged("AssocPriceBook");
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
				if (value == null) value = string.Empty;
				if (!_lastModifiedBy.Equals(value))
				{
					_lastModifiedBy = value;
					PropertyHasChanged("LastModifiedBy");
				}
			}
		}

		public DateTime LastModifiedDate
		{
			get
			{
				CanReadProperty("LastModifiedDate", true);
                // Returns the SmartDate's Date value, which is the date that insert and update
                // send as @Last_Modified_Date.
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
				if (value == null) value = string.Empty;
				// The SmartDate is compared with the incoming text, and assigning Text converts
				// the string into the stored date.
				if (!_lastModifiedDate.Equals(value))
				{
					_lastModifiedDate.Text = value;
					PropertyHasChanged("LastModifiedDateString");
				}
			}
		}

		protected override object GetIdValue()
		{
			// CSLA uses this id to identify the object. Because new objects get distinct negative
			// ids, unsaved objects are never confused with each other or with saved rows.
			return _databaseId;
		}

		#endregion

		#region Validation Rules

        /// <summary>
        /// Generic rule that reads the named property by reflection, so it only works on int
        /// properties; any other type makes the cast throw. For example, ProductAssociationtypeId 0
        /// fails with the description "Association Type is Required".
        /// </summary>
        private static bool LookupRequired(object target, RuleArgs e)
        {
            Type tType = target.GetType();
            System.Reflection.PropertyInfo oInfo = tType.GetProperty(e.PropertyName);
            int id = (int)oInfo.GetValue(target, null);
            if (id < 1)
            {
                e.Description = e.PropertyFriendlyName + " is Required";
                return false;
            }
            else
                return true;
        }

		protected override void AddBusinessRules()
		{
			// Rules are registered per property, so the order of these two calls only decides the
			// order in which rules are added.
			AddCommonRules();
			AddCustomRules();
		}

		private void AddCustomRules()
		{
			ValidationRules.AddRule(LookupRequired, new RuleArgs("ProductAssociationtypeId", "Association Type"));
        }

		private void AddCommonRules()
		{

			// PartNumber, OEMVendor, OEMDivision and PriceBook are only length-limited, not
			// required, because an empty PartNumber is the "Original Item" case. The
			// associated-part fields are required.
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PriceBook", 10));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PartNumber", 35));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("OEMVendor", 10));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("OEMDivision", 15));
			ValidationRules.AddRule(CommonRules.StringRequired, "AssocPartNumber");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("AssocPartNumber", 35));
			ValidationRules.AddRule(CommonRules.StringRequired, "AssocOEMVendor");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("AssocOEMVendor", 10));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("AssocOEMDivision", 15));
			ValidationRules.AddRule(CommonRules.StringRequired, "AssocPriceBook");
			// AssocPriceBook allows 50 characters, while PriceBook allows 10.
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("AssocPriceBook", 50));
			ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
			// The date string defaults to today in the field initializer, so this rule passes for
			// a new object unless the string is cleared.
			ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
		}

		#endregion

		#region Authorization Rules

		/// <summary>
		/// No property-level rules are registered here, so the CanReadProperty and CanWriteProperty
		/// calls find no role restrictions from this class.
		/// </summary>
		protected override void AddAuthorizationRules()
		{

		}

		#endregion

		#region Factory Methods

        internal static NewProductAssociation NewNewProductAssociation(int locationid)
        {

            // Internal factory for an unsaved association at the given location; the new object
            // starts new, dirty and with a temporary id.
            return new NewProductAssociation(locationid);
        }

        internal static NewProductAssociation GetNewProductAssociation(Csla.Data.SafeDataReader dr)
		{
			
			// Builds an existing association from the reader's current row; the caller must
			// already have positioned the reader on that row.
			return new NewProductAssociation(dr);
		}

        /// <summary>
		/// Initializes a new instance of the <see cref="NewProductAssociation"/> class.
		/// </summary>
		/// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
		private NewProductAssociation(int locationid)
		{
            _locationid = locationid;
            // Decrementing the shared static counter gives every new instance its own negative id,
            // even across threads. Starting from -2, the first new object gets -3 and the next
            // gets -4.
            _databaseId = System.Threading.Interlocked.Decrement(ref _lastId);
			// Rules run at once, so a new object is invalid until the association type and the
			// required associated-part fields are filled in.
			ValidationRules.CheckRules();
            // Marking the object as a child stops CSLA from saving it on its own, so it can only
            // be persisted through the Insert, Update and DeleteSelf methods.
            MarkAsChild();
		}

        #endregion
        #region Frame Methods
		/// <summary>
		/// Initializes a new instance of the <see cref="NewProductAssociation"/> class.
		/// </summary>
		/// <param name="dr">The dr.</param>
		/// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
		private NewProductAssociation(Csla.Data.SafeDataReader dr)
		{
            // The object is marked as a child before its data is loaded, matching the new-object
            // path.
            MarkAsChild();
			Fetch(dr);
		}

		/// <summary>
		/// Loads a <see cref="NewProductAssociation"/> object from the database.
		/// </summary>
		/// <param name="dr">The dr.</param>
		private void Fetch(Csla.Data.SafeDataReader dr)
		{
			// Fields are loaded first. MarkOld then clears the new and dirty flags, and only after
			// that are the rules checked, so the broken-rule state reflects the loaded values.
			FetchObject(dr);
			MarkOld();
			ValidationRules.CheckRules();
			FetchChildren(dr);
		}

		/// <summary>
		/// Loads the object.
		/// </summary>
		/// <param name="dr">The dr.</param>
		private void FetchObject(Csla.Data.SafeDataReader dr)
		{
			// SafeDataReader returns defaults for database nulls (empty string, 0, false), which
			// keeps the string fields non-null as the setters also require.
			_databaseId = dr.GetInt32("DatabaseID");
			_associationTypeId = dr.GetInt32("AssociationTypeID");
			_partNumber = dr.GetString("PartNumber");
			_oEMVendor = dr.GetString("OEMVendor");
			_oEMDivision = dr.GetString("OEMDivision");
			_priceBook = dr.GetString("PriceBook");
			_assocPartNumber = dr.GetString("AssocPartNumber");
			_assocOEMVendor = dr.GetString("AssocOEMVendor");
			_assocOEMDivision = dr.GetString("AssocOEMDivision");
			_assocPriceBook = dr.GetString("AssocPriceBook");
			_lastModifiedBy = dr.GetString("Last_Modified_By");
            // A null date column is read using the EmptyIsMin setting of the default SmartDate
            // built in the field initializer.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);

            _quantityRequired = dr.GetDecimal("QuantityRequired");
            _isCatalog = dr.GetBoolean("IsCatalog");
            _levelNum = dr.GetInt32("LevelNum");
            _productId = dr.GetInt32("Product_ID");
            _hideAssoc = dr.GetBoolean("HideAssoc");
            _locationid = dr.GetInt32("LocationID");
            _ProductAssociationtypeDesc = dr.GetString("ProductAssociationType_Desc");
        }
        /// <summary>
        /// Loads the object's Child objects.
        /// </summary>
        /// <param name="dr">An open <see cref="SafeDataReader"/> already positioned 
        /// at the data.</param>
		private void FetchChildren(Csla.Data.SafeDataReader dr)
		{
		
		}

		/// <summary>
		/// Inserts the specified <see cref="NewProductAssociation"/> into the database.
		/// </summary>
		/// <param name="tr">The transaction.</param>
		internal void Insert(SqlTransaction tr, Product parent)
		{
            // An object that is not dirty is skipped, so an unchanged row is never written.
            if (!IsDirty) return;
            ExecuteInsert(tr, parent);
            MarkOld();
			// MarkOld runs after the insert succeeds so the next save goes through Update.
			// UpdateChildren does nothing here.
			UpdateChildren(tr);
		}
        /// <summary>
        /// Executes the insert.
        /// </summary>
        /// <param name="tr">The transaction.</param>
        private void ExecuteInsert(SqlTransaction tr, Product parent)
        {
            // The command borrows the transaction's connection and is enlisted in that
            // transaction, so the insert commits or rolls back with the rest of the save.
            // CommandTimeout 0 removes the time limit.
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "AddNewProductAssociation";
                AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
                // The output parameter is read after execution and replaces the temporary negative
                // id with the database id.
                _databaseId = (int)cm.Parameters["@NewDatabaseID"].Value;
            }
        }
        /// <summary>
        /// Adds the insert parameters.
        /// </summary>
        /// <param name="cm">The cm.</param>
        private void AddInsertParameters(SqlCommand cm, Product parent)
        {
			// The insert sends the LastModifiedBy and date values held since construction. It does
			// not send LevelNum or Product_ID.
			cm.Parameters.AddWithValue("@AssociationTypeID", _associationTypeId);
			cm.Parameters.AddWithValue("@PartNumber", _partNumber);
			cm.Parameters.AddWithValue("@OEMVendor", _oEMVendor);
			cm.Parameters.AddWithValue("@OEMDivision", _oEMDivision);
			cm.Parameters.AddWithValue("@PriceBook", _priceBook);
			cm.Parameters.AddWithValue("@AssocPartNumber", _assocPartNumber);
			cm.Parameters.AddWithValue("@AssocOEMVendor", _assocOEMVendor);
			cm.Parameters.AddWithValue("@AssocOEMDivision", _assocOEMDivision);
			cm.Parameters.AddWithValue("@AssocPriceBook", _assocPriceBook);
            // An empty user name is sent as DBNull instead of an empty string.
            if (_lastModifiedBy.Length > 0)
            {
                cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            }
            else
            {
                cm.Parameters.AddWithValue("@Last_Modified_By", System.DBNull.Value);
            }
			// DBValue sends DBNull when the SmartDate is empty, and the date otherwise.
			cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);

            cm.Parameters.AddWithValue("@QuantityRequired", _quantityRequired);
            cm.Parameters.AddWithValue("@IsCatalog", _isCatalog);
            cm.Parameters.AddWithValue("@NewDatabaseID", _databaseId);
            cm.Parameters.AddWithValue("@HideAssoc", _hideAssoc);
            cm.Parameters.AddWithValue("@LocationID", _locationid);
            // @NewDatabaseID is added with the temporary id and then switched to Output, so the
            // stored procedure writes the new key into it.
            cm.Parameters["@NewDatabaseID"].Direction = ParameterDirection.Output;
		}

		/// <summary>
		/// Updates in the database all changes made to the <see cref="NewProductAssociation"/> object.
		/// </summary>
		/// <param name="tr">The transaction.</param>
		internal void Update(SqlTransaction tr, Product parent)
		{
            if (!IsDirty) return;
            // The update runs only for a dirty object, and MarkOld afterwards clears the dirty
            // flag. Update does not check IsNew.
            if (base.IsDirty)
            {
                ExecuteUpdate(tr, parent);
                MarkOld();
            }
            UpdateChildren(tr);
		}

		/// <summary>
		/// Executes the update.
		/// </summary>
		/// <param name="tr">The transaction.</param>
        private void ExecuteUpdate(SqlTransaction tr, Product parent)
        {
            // get last updated info
            _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
            // The user name and time are stamped before the parameters are built so they are saved
            // with the row. DateTime.Now includes the time of day, unlike the Today default at
            // construction, and no PropertyHasChanged call is made.
            _lastModifiedDate = new Csla.SmartDate(DateTime.Now);
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateNewProductAssociation";
                AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
            }
        }
		/// <summary>
		/// Adds the update parameters.
		/// </summary>
		/// <param name="cm">The cm.</param>
        private void AddUpdateParameters(SqlCommand cm, Product parent)
        {
			// @DatabaseID picks the row to update; the remaining parameters mirror the insert,
			// minus the output id.
			cm.Parameters.AddWithValue("@DatabaseID", _databaseId);
			cm.Parameters.AddWithValue("@AssociationTypeID", _associationTypeId);
			cm.Parameters.AddWithValue("@PartNumber", _partNumber);
			cm.Parameters.AddWithValue("@OEMVendor", _oEMVendor);
			cm.Parameters.AddWithValue("@OEMDivision", _oEMDivision);
			cm.Parameters.AddWithValue("@PriceBook", _priceBook);
			cm.Parameters.AddWithValue("@AssocPartNumber", _assocPartNumber);
			cm.Parameters.AddWithValue("@AssocOEMVendor", _assocOEMVendor);
			cm.Parameters.AddWithValue("@AssocOEMDivision", _assocOEMDivision);
			cm.Parameters.AddWithValue("@AssocPriceBook", _assocPriceBook);
            if (_lastModifiedBy.Length > 0)
            {
                cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            }
            else
            {
                cm.Parameters.AddWithValue("@Last_Modified_By", System.DBNull.Value);
            }

            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@QuantityRequired", _quantityRequired);
            cm.Parameters.AddWithValue("@IsCatalog", _isCatalog);
			cm.Parameters.AddWithValue("@HideAssoc", _hideAssoc);
            cm.Parameters.AddWithValue("@LocationID", _locationid);

		}

        /// <summary>
        /// Updates the child objects in the database.
        /// </summary>
        /// <param name="tr">The transaction.</param>
        private void UpdateChildren(SqlTransaction tr)
        {
        }
		/// <summary>
		/// Is invoked when the self-deleting child object is deleted from the collection.
		/// </summary>
		/// <param name="tr">The transaction.</param>
		internal void DeleteSelf(SqlTransaction tr)
		{
            // if we're not dirty then don't update the database
            if (!this.IsDirty) return;
            // if we're new then don't update the database
			if (this.IsNew) return;
            // The delete runs only for an object that is dirty and no longer new, since a new
            // object has no row to remove.
            ExecuteDelete(tr);
            // After the row is removed the object counts as new again, so saving it later would
            // take the insert path.
            MarkNew();
		}

		/// <summary>
		/// Executes the delete.
		/// </summary>
		/// <param name="tr">The transaction.</param>
        private void ExecuteDelete(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeleteNewProductAssociation";
                // The row is removed by database id alone.
                cm.Parameters.AddWithValue("@DatabaseID", _databaseId);
                cm.ExecuteNonQuery();
            }
        }

        #endregion
        #region Private Data Declarations
        /// <summary>
        /// Counter shared by all instances; new objects take ids below its seed of -2.
        /// </summary>
        private static int _lastId = -2;
        private int _databaseId;
        private int _associationTypeId;
        private string _partNumber = string.Empty;
        private string _oEMVendor = string.Empty;
        private string _oEMDivision = string.Empty;
        private string _priceBook = string.Empty;
        private string _assocPartNumber = string.Empty;
        private string _assocOEMVendor = string.Empty;
        private string _assocOEMDivision = string.Empty;
        private string _assocPriceBook = string.Empty;
        /// <summary>
        /// New objects default to the current CSLA user's identity name and today's date;
        /// FetchObject overwrites both.
        /// </summary>
        private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
        private Csla.SmartDate _lastModifiedDate = new Csla.SmartDate(System.DateTime.Today);
        private decimal _quantityRequired;
        private bool _isCatalog;
        private bool _hideAssoc;
        private int _levelNum;
        private int _locationid;
        private int _productId;
        private string _ProductAssociationtypeDesc = string.Empty;
		#endregion

    }

}
