/*
 * Holds one service rate code as an editable CSLA child object: a code and names, a location,
 * default and inactive flags, tax and accounting ids, a rate type and amount for each of eight
 * pricing columns, six optional revenue-override id/description pairs, and last-modified audit
 * data. An owning object in the same assembly creates instances through the internal factory
 * methods. It persists them by calling Insert, Update or DeleteSelf with a SqlConnection it
 * supplies; each runs one stored procedure and then resets the object's state with MarkOld or
 * MarkNew. Property setters normalise input and report real changes through PropertyHasChanged,
 * which marks the object dirty and rechecks that property's rules. Two static predicates let combo
 * boxes hide inactive codes while still showing those already chosen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.ComponentModel;

using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Serializable so CSLA can copy the object for undo and across data portal boundaries. The
    /// type marks itself as a child in both constructors, so it is saved through its owner rather
    /// than on its own.
    /// </summary>
    [Serializable]
    public class ServiceRateCode : BusinessBase<ServiceRateCode>
    {
        #region Custom Variables
        /// <summary>  Supports filtering off inactive for ComboBoxes.  </summary>
        public static bool FilterInactive(object item, object filtervalue)
        {
            // An active code always passes. An inactive one passes only when its DatabaseId equals
            // the boxed int in filtervalue, so a record that already points at a now-inactive code
            // still shows it. Example: inactive item with id 7 passes for filtervalue 7 and fails
            // for 3. A filtervalue that is null or not a boxed int throws on the unboxing cast.
            if (!((ServiceRateCode)item).Inactive)
            {
                return true;
            }
            else
            {
                if (((ServiceRateCode)item).DatabaseId == (int)filtervalue)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>  Supports filtering off inactive for DataGridView ComboBoxes.  </summary>
        public static bool FilterInactiveList(object item, object filterlist)
        {
            // Same rule as FilterInactive, but the kept ids come from an ArrayList, for grid
            // columns where each row may hold a different selection.
            if (!((ServiceRateCode)item).Inactive)
            {
                return true;
            }
            else
            {
                // Each element is unboxed to int, so the list must contain only ints. An empty
                // list hides every inactive code.
                foreach (int i in (System.Collections.ArrayList)filterlist)
                {
                    if (((ServiceRateCode)item).DatabaseId == i)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
        #endregion Custom Variables

        #region Business Methods
        /// <summary>
        /// Assigned only by FetchObject and by the output parameter after ExecuteInsert, so it
        /// stays 0 on a new object until it is inserted.
        /// </summary>
        private int _databaseId = 0;
        /// <summary>
        /// Marks DatabaseId as the primary key and as database-generated for data-binding
        /// designers. There is no setter.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
		public int DatabaseId
		{
			get { return _databaseId; }
		}
        /// <summary>
        /// Optional tax code. It is always sent as a plain string on insert and update, never as
        /// DBNull, so an empty value is stored as an empty string.
        /// </summary>
        private string _salesTaxCode = string.Empty;
        public string SalesTaxCode
        {
            get { return _salesTaxCode; }
            set
            {
                // Null is turned into an empty string before trimming, so the field never holds
                // null and the Equals call below cannot fail.
                if (value == null)
                    value = string.Empty;
                value = value.Trim();
                // The comparison runs on the trimmed value. Setting "  AB " when the field already
                // holds "AB" is therefore no change: the object stays clean and no rules rerun.
                if (!_salesTaxCode.Equals(value)) 
                {
                    _salesTaxCode = value;
                    PropertyHasChanged("SalesTaxCode");
                }
            }
        }

        /// <summary>
        /// Zero stands for "no profile" and is written as DBNull by both parameter builders.
        /// </summary>
        private int _multiStateTaxProfileID = 0;
        public int MultiStateTaxProfileID
        {
            get { return _multiStateTaxProfileID; }
            set
            {
                if (!_multiStateTaxProfileID.Equals(value))
                {
                    _multiStateTaxProfileID = value;
                    PropertyHasChanged("MultiStateTaxProfileID");
                }
            }
        }

        /// <summary>
        /// Written as-is on insert and update. No rule checks its range.
        /// </summary>
        private int _locationId = 0;
		public int LocationId
		{
			get { return _locationId; }
			set 
            {
				if (!_locationId.Equals(value)) 
                {
					_locationId = value;
					PropertyHasChanged("LocationId");
				}
			}
		}

		/// <summary>
		/// Required and limited to 50 characters by AddCommonRules. Like ShortName and Description
		/// it is trimmed on set, unlike the rate-type and override-description strings.
		/// </summary>
		private string _code = string.Empty;
		public string Code
		{
			get { return _code; }
			set 
            {
                // Only the key text fields (SalesTaxCode, Code, ShortName, Description) trim. A
                // rate type such as " Hourly" keeps its spaces and counts toward the 10-character
                // limit.
                if (value == null)
                    value = string.Empty;
                value = value.Trim();
				if (!_code.Equals(value)) 
                {
					_code = value;
					PropertyHasChanged("Code");
				}
			}
		}

		private string _shortName = string.Empty;
		public string ShortName
		{
			get { return _shortName; }
			set 
            {
                if (value == null)
                    value = string.Empty;
                value = value.Trim();
				if (!_shortName.Equals(value)) 
                {
					_shortName = value;
					PropertyHasChanged("ShortName");
				}
			}
		}

		/// <summary>
		/// Optional and up to 255 characters. An empty value is sent to the database as DBNull.
		/// </summary>
		private string _description = string.Empty;
		public string Description
		{
			get { return _description; }
			set 
            {
                if (value == null)
                    value = string.Empty;
                value = value.Trim();
				if (!_description.Equals(value)) 
                {
					_description = value;
					PropertyHasChanged("Description");
				}
			}
		}

		/// <summary>
		/// Together with Inactive, this drives the DefaultInactive rule, which is attached to both
		/// properties. Changing either one rechecks that rule.
		/// </summary>
		private bool _isDefault = false;
		public bool IsDefault
		{
			get { return _isDefault; }
			set 
            {
				if (!_isDefault.Equals(value)) 
                {
					_isDefault = value;
					PropertyHasChanged("IsDefault");
				}
			}
		}

		/// <summary>
		/// Read directly by the static filters. An inactive code can still be bound when its id is
		/// in the filter value.
		/// </summary>
		private bool _inactive = false;
		public bool Inactive
		{
			get { return _inactive; }
			set 
            {
				if (!_inactive.Equals(value)) 
                {
					_inactive = value;
					PropertyHasChanged("Inactive");
				}
			}
		}

        /// <summary>
        /// Sent as-is. Unlike ServiceaccountingcodeId, no rule requires a positive value.
        /// </summary>
        private int _taxablestatusId;
        public int TaxablestatusId
        {
            get { return _taxablestatusId; }
            set 
            {
                if (!_taxablestatusId.Equals(value))
                {
                    _taxablestatusId = value;
                    PropertyHasChanged("TaxablestatusId");
                }
            }
        }

        /// <summary>
        /// Must be at least 1 under the IntegerMinValue rule. A new object starts at 0 and so is
        /// invalid until an accounting code is assigned.
        /// </summary>
        private int _serviceaccountingcodeId;
        public int ServiceaccountingcodeId
        {
            get { return _serviceaccountingcodeId; }
            set 
            {
                if (!_serviceaccountingcodeId.Equals(value))
                {
                    _serviceaccountingcodeId = value;
                    PropertyHasChanged("ServiceaccountingcodeId");
                }
            }
        }

		/// <summary>
		/// The "Hourly" default satisfies both the required rule and the 10-character limit, so a
		/// new object needs no rate-type input to be valid on this field.
		/// </summary>
		private string _customerCostRateType = "Hourly";
		public string CustomerCostRateType
		{
			get { return _customerCostRateType; }
			set 
            {
                // Null becomes empty, which the StringRequired rule then reports as broken instead
                // of failing later on Equals.
                if (value == null)
                    value = string.Empty;
				if (!_customerCostRateType.Equals(value)) 
                {
					_customerCostRateType = value;
					PropertyHasChanged("CustomerCostRateType");
				}
			}
		}

        /// <summary>
        /// Each amount must be 0 or more under a MinValue rule. For example, -0.01 breaks the rule
        /// and 0.00 passes.
        /// </summary>
        private decimal _customerCostAmt = 0.00M;
        public decimal CustomerCostAmt
        {
            get { return _customerCostAmt; }
            set
            {
                if (!_customerCostAmt.Equals(value))
                {
                    _customerCostAmt = value;
                    PropertyHasChanged("CustomerCostAmt");
                }
            }
        }

		private string _customerListRateType = "Hourly";
		public string CustomerListRateType
		{
			get { return _customerListRateType; }
			set 
            {
                if (value == null)
                    value = string.Empty;
				if (!_customerListRateType.Equals(value)) 
                {
					_customerListRateType = value;
					PropertyHasChanged("CustomerListRateType");
				}
			}
		}

		private decimal _customerListAmt = 0.00M;
		public decimal CustomerListAmt
		{
			get { return _customerListAmt; }
			set 
            {
				if (!_customerListAmt.Equals(value)) 
                {
					_customerListAmt = value;
					PropertyHasChanged("CustomerListAmt");
				}
			}
		}

		private string _customerTradeRateType = "Hourly";
		public string CustomerTradeRateType
		{
			get { return _customerTradeRateType; }
			set 
            {
                if (value == null)
                    value = string.Empty;
				if (!_customerTradeRateType.Equals(value)) 
                {
					_customerTradeRateType = value;
					PropertyHasChanged("CustomerTradeRateType");
				}
			}
		}

		private decimal _customerTradeAmt = 0.00M;
		public decimal CustomerTradeAmt
		{
			get { return _customerTradeAmt; }
			set 
            {
				if (!_customerTradeAmt.Equals(value)) 
                {
					_customerTradeAmt = value;
					PropertyHasChanged("CustomerTradeAmt");
				}
			}
		}

		private string _customerSpecial1RateType = "Hourly";
		public string CustomerSpecial1RateType
		{
			get { return _customerSpecial1RateType; }
			set 
            {
                if (value == null)
                    value = string.Empty;
				if (!_customerSpecial1RateType.Equals(value)) 
                {
					_customerSpecial1RateType = value;
					PropertyHasChanged("CustomerSpecial1RateType");
				}
			}
		}

		private decimal _customerSpecial1Amt = 0.00M;
		public decimal CustomerSpecial1Amt
		{
			get { return _customerSpecial1Amt; }
			set 
            {
				if (!_customerSpecial1Amt.Equals(value)) 
                {
					_customerSpecial1Amt = value;
					PropertyHasChanged("CustomerSpecial1Amt");
				}
			}
		}

		private string _customerSpecial2RateType = "Hourly";
		public string CustomerSpecial2RateType
		{
			get { return _customerSpecial2RateType; }
			set 
            {
                if (value == null)
                    value = string.Empty;
				if (!_customerSpecial2RateType.Equals(value)) 
                {
					_customerSpecial2RateType = value;
					PropertyHasChanged("CustomerSpecial2RateType");
				}
			}
		}

		private decimal _customerSpecial2Amt = 0.00M;
		public decimal CustomerSpecial2Amt
		{
			get { return _customerSpecial2Amt; }
			set 
            {
				if (!_customerSpecial2Amt.Equals(value)) 
                {
					_customerSpecial2Amt = value;
					PropertyHasChanged("CustomerSpecial2Amt");
				}
			}
		}

		private string _customerSpecial3RateType = "Hourly";
		public string CustomerSpecial3RateType
		{
			get { return _customerSpecial3RateType; }
			set 
            {
                if (value == null)
                    value = string.Empty;
				if (!_customerSpecial3RateType.Equals(value)) 
                {
					_customerSpecial3RateType = value;
					PropertyHasChanged("CustomerSpecial3RateType");
				}
			}
		}

		private decimal _customerSpecial3Amt = 0.00M;
		public decimal CustomerSpecial3Amt
		{
			get { return _customerSpecial3Amt; }
			set 
            {
				if (!_customerSpecial3Amt.Equals(value)) 
                {
					_customerSpecial3Amt = value;
					PropertyHasChanged("CustomerSpecial3Amt");
				}
			}
		}

		private string _warrantyRateType = "Hourly";
		public string WarrantyRateType
		{
			get { return _warrantyRateType; }
			set 
            {
                if (value == null)
                    value = string.Empty;
				if (!_warrantyRateType.Equals(value)) 
                {
					_warrantyRateType = value;
					PropertyHasChanged("WarrantyRateType");
				}
			}
		}

		private decimal _warrantyAmt = 0.00M;
		public decimal WarrantyAmt
		{
			get { return _warrantyAmt; }
			set 
            {
				if (!_warrantyAmt.Equals(value)) 
                {
					_warrantyAmt = value;
					PropertyHasChanged("WarrantyAmt");
				}
			}
		}

		private string _internalRateType = "Hourly";
		public string InternalRateType
		{
			get { return _internalRateType; }
			set 
            {
                if (value == null)
                    value = string.Empty;
				if (!_internalRateType.Equals(value)) 
                {
					_internalRateType = value;
					PropertyHasChanged("InternalRateType");
				}
			}
		}

		private decimal _internalAmt = 0.00M;
		public decimal InternalAmt
		{
			get { return _internalAmt; }
			set 
            {
				if (!_internalAmt.Equals(value)) 
                {
					_internalAmt = value;
					PropertyHasChanged("InternalAmt");
				}
			}
		}

        /// <summary>
        /// Override ids and descriptions come in six pairs (customer, warranty and internal, each
        /// for labor and parts). An id of 0 and an empty description each map to DBNull in both
        /// parameter builders.
        /// </summary>
        private int _customerlaborrevoverrideId = 0;
        public int CustomerlaborrevoverrideId
        {
            get { return _customerlaborrevoverrideId; }
            set
            {
                if (!_customerlaborrevoverrideId.Equals(value))
                {
                    _customerlaborrevoverrideId = value;
                    PropertyHasChanged("CustomerlaborrevoverrideId");
                }
            }
        }

        /// <summary>
        /// Not trimmed and limited to 255 characters. An empty string is stored as DBNull, and
        /// SafeDataReader reads DBNull back as empty, so the value round-trips.
        /// </summary>
        private string _customerlaborrevoverrideDesc = string.Empty;
        public string CustomerlaborrevoverrideDesc
        {
            get { return _customerlaborrevoverrideDesc; }
            set
            {
                if (value == null)
                    value = string.Empty;
                if (!_customerlaborrevoverrideDesc.Equals(value))
                {
                    _customerlaborrevoverrideDesc = value;
                    PropertyHasChanged("CustomerlaborrevoverrideDesc");
                }
            }
        }

        private int _customerpartsrevoverrideId = 0;
        public int CustomerpartsrevoverrideId
        {
            get { return _customerpartsrevoverrideId; }
            set
            {
                if (!_customerpartsrevoverrideId.Equals(value))
                {
                    _customerpartsrevoverrideId = value;
                    PropertyHasChanged("CustomerpartsrevoverrideId");
                }
            }
        }

        private string _customerpartsrevoverrideDesc = string.Empty;
        public string CustomerpartsrevoverrideDesc
        {
            get { return _customerpartsrevoverrideDesc; }
            set
            {
                if (value == null)
                    value = string.Empty;

                if (!_customerpartsrevoverrideDesc.Equals(value))
                {
                    _customerpartsrevoverrideDesc = value;
                    PropertyHasChanged("CustomerpartsrevoverrideDesc");
                }
            }
        }

        private int _warrantylaborrevoverrideId = 0;
        public int WarrantylaborrevoverrideId
        {
            get { return _warrantylaborrevoverrideId; }
            set
            {
                if (!_warrantylaborrevoverrideId.Equals(value))
                {
                    _warrantylaborrevoverrideId = value;
                    PropertyHasChanged("WarrantylaborrevoverrideId");
                }
            }
        }

        private string _warrantylaborrevoverrideDesc = string.Empty;
        public string WarrantylaborrevoverrideDesc
        {
            get { return _warrantylaborrevoverrideDesc; }
            set
            {
                if (value == null)
                    value = string.Empty;

                if (!_warrantylaborrevoverrideDesc.Equals(value))
                {
                    _warrantylaborrevoverrideDesc = value;
                    PropertyHasChanged("WarrantylaborrevoverrideDesc");
                }
            }
        }

        private int _warrantypartsrevoverrideId = 0;
        public int WarrantypartsrevoverrideId
        {
            get { return _warrantypartsrevoverrideId; }
            set
            {
                if (!_warrantypartsrevoverrideId.Equals(value))
                {
                    _warrantypartsrevoverrideId = value;
                    PropertyHasChanged("WarrantypartsrevoverrideId");
                }
            }
        }

        private string _warrantypartsrevoverrideDesc = string.Empty;
        public string WarrantypartsrevoverrideDesc
        {
            get { return _warrantypartsrevoverrideDesc; }
            set
            {
                if (value == null)
                    value = string.Empty;

                if (!_warrantypartsrevoverrideDesc.Equals(value))
                {
                    _warrantypartsrevoverrideDesc = value;
                    PropertyHasChanged("WarrantypartsrevoverrideDesc");
                }
            }
        }

        private int _internallaborrevoverrideId = 0;
        public int InternallaborrevoverrideId
        {
            get { return _internallaborrevoverrideId; }
            set
            {
                if (!_internallaborrevoverrideId.Equals(value))
                {
                    _internallaborrevoverrideId = value;
                    PropertyHasChanged("InternallaborrevoverrideId");
                }
            }
        }

        private string _internallaborrevoverrideDesc = string.Empty;
        public string InternallaborrevoverrideDesc
        {
            get { return _internallaborrevoverrideDesc; }
            set
            {
                if (value == null)
                    value = string.Empty;

                if (!_internallaborrevoverrideDesc.Equals(value))
                {
                    _internallaborrevoverrideDesc = value;
                    PropertyHasChanged("InternallaborrevoverrideDesc");
                }
            }
        }

        private int _internalpartsrevoverrideId = 0;
        public int InternalpartsrevoverrideId
        {
            get { return _internalpartsrevoverrideId; }
            set
            {
                if (!_internalpartsrevoverrideId.Equals(value))
                {
                    _internalpartsrevoverrideId = value;
                    PropertyHasChanged("InternalpartsrevoverrideId");
                }
            }
        }

        private string _internalpartsrevoverrideDesc = string.Empty;
        public string InternalpartsrevoverrideDesc
        {
            get { return _internalpartsrevoverrideDesc; }
            set
            {
                if (value == null)
                    value = string.Empty;

                if (!_internalpartsrevoverrideDesc.Equals(value))
                {
                    _internalpartsrevoverrideDesc = value;
                    PropertyHasChanged("InternalpartsrevoverrideDesc");
                }
            }
        }

		/// <summary>
		/// Initialised from the current CSLA user when the object is constructed. ExecuteUpdate
		/// overwrites it with the user at save time, but ExecuteInsert sends the value as it
		/// stands.
		/// </summary>
		private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
		public string LastModifiedBy
		{
			get { return _lastModifiedBy; }
			set 
            {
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
		/// Starts as today's date. ExecuteUpdate replaces it with today's date before writing; on
		/// insert the value set at construction or through LastModifiedDateString is sent.
		/// </summary>
		private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);
		public DateTime LastModifiedDate
		{
			get { return _lastModifiedDate.Date; }
		}

		/// <summary>
		/// String view of the SmartDate for binding. Setting it parses the text into the SmartDate,
		/// and an empty string is accepted by the setter but then breaks the StringRequired rule on
		/// this property.
		/// </summary>
		public string LastModifiedDateString
		{
			get { return _lastModifiedDate.Text; }
			set 
            {
                if (value == null)
                    value = string.Empty;
				if (!_lastModifiedDate.Equals(value)) 
                {
					_lastModifiedDate.Text = value;
					PropertyHasChanged("LastModifiedDateString");
				}
			}
		}

        /// <summary>
        /// CSLA uses this value as the object's identity. It is 0 for every object not yet
        /// inserted.
        /// </summary>
        protected override object GetIdValue()
        {
            return _databaseId;
        }

        /// <summary>
        /// Rules beyond simple string checks: the default/inactive conflict, the required
        /// accounting code and non-negative amounts.
        /// </summary>
        private void AddCustomRules()
        {
            // DefaultInactive is registered once per property so the broken rule appears against
            // whichever of the two fields the user last changed.
            ValidationRules.AddRule<ServiceRateCode>(DefaultInactive<ServiceRateCode>, "IsDefault");
            ValidationRules.AddRule<ServiceRateCode>(DefaultInactive<ServiceRateCode>, "Inactive");

            // With a minimum of 1, the default 0 breaks this rule. The rule description is
            // assembled by CommonRules from the text arguments given here.
            ValidationRules.AddRule(CommonRules.IntegerMinValue,
                new CommonRules.IntegerMinValueRuleArgs("ServiceaccountingcodeId", "Accounting Code is required, it ", 1, "the id of a valid Accounting Code"));

            // Eight non-negative rules follow, one per pricing amount. Zero is allowed, so an
            // unpriced column is valid.
            ValidationRules.AddRule(CommonRules.MinValue<decimal>,
                new CommonRules.MinValueRuleArgs<decimal>("CustomerCostAmt", "Customer Cost Amt", 0));
            ValidationRules.AddRule(CommonRules.MinValue<decimal>,
                new CommonRules.MinValueRuleArgs<decimal>("CustomerListAmt", "Customer List Amt", 0));
            ValidationRules.AddRule(CommonRules.MinValue<decimal>,
                new CommonRules.MinValueRuleArgs<decimal>("CustomerTradeAmt", "Customer Trade Amt", 0));
            ValidationRules.AddRule(CommonRules.MinValue<decimal>,
                new CommonRules.MinValueRuleArgs<decimal>("CustomerSpecial1Amt", "Customer Special1 Amt", 0));
            ValidationRules.AddRule(CommonRules.MinValue<decimal>,
                new CommonRules.MinValueRuleArgs<decimal>("CustomerSpecial2Amt", "Customer Special2 Amt", 0));
            ValidationRules.AddRule(CommonRules.MinValue<decimal>,
                new CommonRules.MinValueRuleArgs<decimal>("CustomerSpecial3Amt", "Customer Special3 Amt", 0));
            ValidationRules.AddRule(CommonRules.MinValue<decimal>,
                new CommonRules.MinValueRuleArgs<decimal>("WarrantyAmt", "Warranty Amt", 0));
            ValidationRules.AddRule(CommonRules.MinValue<decimal>,
                new CommonRules.MinValueRuleArgs<decimal>("InternalAmt", "Internal Amt", 0));
        }
        
        /// <summary>
        /// Presence and length limits for string properties, matching the stored column sizes
        /// implied by the limits: 50 for code, short name and user, 10 for rate types, 255 for
        /// descriptions.
        /// </summary>
        private void AddCommonRules()
        {
            // Because the setter trims, a value of only spaces becomes empty and breaks this rule.
            ValidationRules.AddRule(CommonRules.StringRequired, "Code");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Code", 50));

            ValidationRules.AddRule(CommonRules.StringRequired, "ShortName");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ShortName", 50));

            // Description has a length limit but no required rule, so it may be left empty.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Description", 255));


            // Each of the eight rate types is required and at most 10 characters. The "Hourly"
            // defaults satisfy both.
            ValidationRules.AddRule(CommonRules.StringRequired, "CustomerCostRateType");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CustomerCostRateType", 10));

            ValidationRules.AddRule(CommonRules.StringRequired, "CustomerListRateType");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CustomerListRateType", 10));

            ValidationRules.AddRule(CommonRules.StringRequired, "CustomerTradeRateType");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CustomerTradeRateType", 10));

            ValidationRules.AddRule(CommonRules.StringRequired, "CustomerSpecial1RateType");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CustomerSpecial1RateType", 10));

            ValidationRules.AddRule(CommonRules.StringRequired, "CustomerSpecial2RateType");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CustomerSpecial2RateType", 10));

            ValidationRules.AddRule(CommonRules.StringRequired, "CustomerSpecial3RateType");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CustomerSpecial3RateType", 10));

            ValidationRules.AddRule(CommonRules.StringRequired, "WarrantyRateType");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("WarrantyRateType", 10));

            ValidationRules.AddRule(CommonRules.StringRequired, "InternalRateType");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("InternalRateType", 10));

            // The override descriptions are optional and only length-limited. Their ids have no
            // rules.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CustomerlaborrevoverrideDesc", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CustomerpartsrevoverrideDesc", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("WarrantylaborrevoverrideDesc", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("WarrantypartsrevoverrideDesc", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("InternallaborrevoverrideDesc", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("InternalpartsrevoverrideDesc", 255));

            // Satisfied on a new object as long as the current identity name is not empty.
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));

            // Required so the audit date cannot be cleared through the string property.
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
        }


        /// <summary>
        /// Adds the business rules.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // Common rules are registered before custom ones, so for a property with several rules
            // the string checks run first.
            AddCommonRules();
            AddCustomRules();
        }

        /// <summary>
        /// Prevent a default value for a service rate code from also being inactive
        /// </summary>
        /// <typeparam name="T">Type of the target object</typeparam>
        /// <param name="target">The target object being validated.</param>
        /// <param name="e">Rule arguments</param>
        /// <returns><c>true</c> if the value is valid; otherwise <c>false</c>.</returns>
        private static bool DefaultInactive<T>(T target, RuleArgs e) where T : ServiceRateCode
        {
            // The description is set on every call, before the check, so the message is ready
            // whenever the rule fails.
            e.Description = "Cannot have a default inactive Service Rate Code";
            // Reads the backing fields directly. Only the combination IsDefault = true and
            // Inactive = true fails; each flag alone passes.
            if (target._isDefault && target._inactive)
                return false;
            else
                return true;
        }
        #endregion

        #region Factory Methods
        /// <summary>
        /// Used for new objects and lookup stubs. CheckRules runs at once, so a fresh object
        /// reports its broken rules (empty Code and ShortName, accounting code 0) before any input
        /// is entered.
        /// </summary>
        private ServiceRateCode()
        {
            /* Prevent direct creation */

            ValidationRules.CheckRules();
            // show the framework that this is a child object
            MarkAsChild();
        }

        /// <summary>
        /// CSLA objects start out new and dirty, so the result passes Insert's IsDirty check
        /// without any property being set.
        /// </summary>
        internal static ServiceRateCode NewServiceRateCode()
		{
			return new ServiceRateCode();
		}

        /// <summary>
        /// The reader must be positioned on a row that has every column FetchObject reads.
        /// </summary>
        internal static ServiceRateCode GetServiceRateCode(SafeDataReader dr)
		{
			return new ServiceRateCode(dr);
		}

        /// <summary>
        /// Builds a lightweight placeholder with only an id, location and one text used for code,
        /// short name and description. Rules were checked in the constructor before these fields
        /// were set, and direct field writes do not recheck them. The broken-rule state therefore
        /// still reflects the empty values.
        /// </summary>
        internal static ServiceRateCode GetServiceRateCode_ForLookupOnly(int id, int location_id, string description)
        {
            ServiceRateCode result = new ServiceRateCode();
            // Writing fields directly skips PropertyHasChanged, so setting these does not mark the
            // object dirty or rerun its rules.
            result._databaseId = id;
            result._locationId = location_id;
            result._code = description;
            result._shortName = description;
            result._description = description;

            return result;
        }

        #endregion

        #region Data Access
        /// <summary>
        /// Marking as child before Fetch means the state changes made by MarkOld apply to a child
        /// object.
        /// </summary>
        private ServiceRateCode(SafeDataReader dr)
        {
            // show the framework that this is a child object
            MarkAsChild();
            Fetch(dr);
        }

        /// <summary>
        /// Order matters: values are loaded first, MarkOld then clears the new and dirty flags so a
        /// fetched row is not reinserted, and the rules are checked against the loaded values.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            // Fields are assigned directly, so loading raises no change notifications and does not
            // dirty the object.
            FetchObject(dr);
            MarkOld();
            // check all object rules and property rules
            ValidationRules.CheckRules();
            // get child objects
            FetchChildren(dr);
        }

        /// <summary>
        /// Copies one reader row into the backing fields. SafeDataReader returns 0, false or an
        /// empty string for database nulls, which is how nullable override ids become 0 and
        /// nullable descriptions become empty.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            _databaseId = dr.GetInt32("Database_ID");
            _locationId = dr.GetInt32("Location_ID");
            _code = dr.GetString("Code");
            _shortName = dr.GetString("ShortName");
            _description = dr.GetString("Description");
            _isDefault = dr.GetBoolean("IsDefault");
            _inactive = dr.GetBoolean("Inactive");
            _taxablestatusId = dr.GetInt32("TaxableStatus_ID");
            _serviceaccountingcodeId = dr.GetInt32("ServiceAccountingCode_ID");
            _customerCostRateType = dr.GetString("CustomerCostRateType");
            _customerCostAmt = dr.GetDecimal("CustomerCostAmt");
            _customerListRateType = dr.GetString("CustomerListRateType");
            _customerListAmt = dr.GetDecimal("CustomerListAmt");
            _customerTradeRateType = dr.GetString("CustomerTradeRateType");
            _customerTradeAmt = dr.GetDecimal("CustomerTradeAmt");
            _customerSpecial1RateType = dr.GetString("CustomerSpecial1RateType");
            _customerSpecial1Amt = dr.GetDecimal("CustomerSpecial1Amt");
            _customerSpecial2RateType = dr.GetString("CustomerSpecial2RateType");
            _customerSpecial2Amt = dr.GetDecimal("CustomerSpecial2Amt");
            _customerSpecial3RateType = dr.GetString("CustomerSpecial3RateType");
            _customerSpecial3Amt = dr.GetDecimal("CustomerSpecial3Amt");
            _warrantyRateType = dr.GetString("WarrantyRateType");
            _warrantyAmt = dr.GetDecimal("WarrantyAmt");
            _internalRateType = dr.GetString("InternalRateType");
            _internalAmt = dr.GetDecimal("InternalAmt");
            // A DBNull override id arrives as 0, matching the 0-to-DBNull mapping used when
            // parameters are built.
            _customerlaborrevoverrideId = dr.GetInt32("CustomerLaborRevOverride_ID");
            _customerlaborrevoverrideDesc = dr.GetString("CustomerLaborRevOverride_Desc");
            _customerpartsrevoverrideId = dr.GetInt32("CustomerPartsRevOverride_ID");
            _customerpartsrevoverrideDesc = dr.GetString("CustomerPartsRevOverride_Desc");
            _warrantylaborrevoverrideId = dr.GetInt32("WarrantyLaborRevOverride_ID");
            _warrantylaborrevoverrideDesc = dr.GetString("WarrantyLaborRevOverride_Desc");
            _warrantypartsrevoverrideId = dr.GetInt32("WarrantyPartsRevOverride_ID");
            _warrantypartsrevoverrideDesc = dr.GetString("WarrantyPartsRevOverride_Desc");
            _internallaborrevoverrideId = dr.GetInt32("InternalLaborRevOverride_ID");
            _internallaborrevoverrideDesc = dr.GetString("InternalLaborRevOverride_Desc");
            _internalpartsrevoverrideId = dr.GetInt32("InternalPartsRevOverride_ID");
            _internalpartsrevoverrideDesc = dr.GetString("InternalPartsRevOverride_Desc");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // Keeps the current SmartDate's EmptyIsMin setting, so an empty stored date is read
            // the same way as the default.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);

            // If the reader has no such column or the read fails, the exception is swallowed and
            // the field keeps its earlier value (0 on a freshly constructed object).
            try 
            {
                _multiStateTaxProfileID = dr.GetInt32("MultiStateTaxProfileID");
            }
            catch (Exception) { /* Ignore exception */ }

            // Same tolerance as above: without this column SalesTaxCode stays empty.
            try
            {
                _salesTaxCode = dr.GetString("SalesTaxCode");
            }
            catch (Exception) { /* Ignore exception */ }
        }


        /// <summary>
        /// Called after loading. There are no child collections to read, so it does nothing.
        /// </summary>
        private void FetchChildren(SafeDataReader dr)
        {
        }

        /// <summary>
        /// The caller supplies an open connection and owns it. This method neither opens nor closes
        /// it.
        /// </summary>
        internal void Insert(SqlConnection cn)
        {
            // A clean object is skipped, so calling Insert again after a successful insert does
            // not add a second row.
            if (!IsDirty) return;

            ExecuteInsert(cn);
            // MarkOld runs only after the procedure succeeds. If ExecuteNonQuery throws, the
            // object stays new and dirty and can be retried.
            MarkOld();
            UpdateChildren(cn);
        }

        /// <summary>
        /// Runs the AddServiceRateCode stored procedure and then reads the generated key back into
        /// _databaseId.
        /// </summary>
        private void ExecuteInsert(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "AddServiceRateCode";

                AddInsertParameters(cm);

                // Output parameter values are available only after the command has run, so the id
                // is read afterwards.
                cm.ExecuteNonQuery();


                // The unboxing cast throws if the procedure leaves the output as DBNull.
                _databaseId = (int)cm.Parameters["@NewDatabase_ID"].Value;
            }
        }

        /// <summary>
        /// Maps every field to a named parameter. Zero ids and empty optional strings become
        /// DBNull. Code, ShortName, rate types, amounts, LastModifiedBy and SalesTaxCode are sent
        /// as they are.
        /// </summary>
        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Location_ID", _locationId);
            cm.Parameters.AddWithValue("@Code", _code);
            cm.Parameters.AddWithValue("@ShortName", _shortName);

            // An empty Description is stored as NULL rather than an empty string. SafeDataReader
            // turns it back into empty on fetch.
            if (_description.Length > 0)
                cm.Parameters.AddWithValue("@Description", _description);
            else
                cm.Parameters.AddWithValue("@Description", DBNull.Value);

            cm.Parameters.AddWithValue("@IsDefault", _isDefault);
            cm.Parameters.AddWithValue("@Inactive", _inactive);

            cm.Parameters.AddWithValue("@TaxableStatus_ID", _taxablestatusId);
            cm.Parameters.AddWithValue("@ServiceAccountingCode_ID", _serviceaccountingcodeId);

            cm.Parameters.AddWithValue("@CustomerCostRateType", _customerCostRateType);
            cm.Parameters.AddWithValue("@CustomerCostAmt", _customerCostAmt);

            cm.Parameters.AddWithValue("@CustomerListRateType", _customerListRateType);
            cm.Parameters.AddWithValue("@CustomerListAmt", _customerListAmt);

            cm.Parameters.AddWithValue("@CustomerTradeRateType", _customerTradeRateType);
            cm.Parameters.AddWithValue("@CustomerTradeAmt", _customerTradeAmt);

            cm.Parameters.AddWithValue("@CustomerSpecial1RateType", _customerSpecial1RateType);
            cm.Parameters.AddWithValue("@CustomerSpecial1Amt", _customerSpecial1Amt);

            cm.Parameters.AddWithValue("@CustomerSpecial2RateType", _customerSpecial2RateType);
            cm.Parameters.AddWithValue("@CustomerSpecial2Amt", _customerSpecial2Amt);

            cm.Parameters.AddWithValue("@CustomerSpecial3RateType", _customerSpecial3RateType);
            cm.Parameters.AddWithValue("@CustomerSpecial3Amt", _customerSpecial3Amt);

            cm.Parameters.AddWithValue("@WarrantyRateType", _warrantyRateType);
            cm.Parameters.AddWithValue("@WarrantyAmt", _warrantyAmt);

            cm.Parameters.AddWithValue("@InternalRateType", _internalRateType);
            cm.Parameters.AddWithValue("@InternalAmt", _internalAmt);

            // The six override id/description pairs below follow the same rule: id 0 or an empty
            // description is sent as DBNull.
            if (_customerlaborrevoverrideId != 0)
                cm.Parameters.AddWithValue("@CustomerLaborRevOverride_ID", _customerlaborrevoverrideId);
            else
                cm.Parameters.AddWithValue("@CustomerLaborRevOverride_ID", DBNull.Value);

            if (_customerlaborrevoverrideDesc.Length > 0)
                cm.Parameters.AddWithValue("@CustomerLaborRevOverride_Desc", _customerlaborrevoverrideDesc);
            else
                cm.Parameters.AddWithValue("@CustomerLaborRevOverride_Desc", DBNull.Value);

            if (_customerpartsrevoverrideId != 0)
                cm.Parameters.AddWithValue("@CustomerPartsRevOverride_ID", _customerpartsrevoverrideId);
            else
                cm.Parameters.AddWithValue("@CustomerPartsRevOverride_ID", DBNull.Value);

            if (_customerpartsrevoverrideDesc.Length > 0)
                cm.Parameters.AddWithValue("@CustomerPartsRevOverride_Desc", _customerpartsrevoverrideDesc);
            else
                cm.Parameters.AddWithValue("@CustomerPartsRevOverride_Desc", DBNull.Value);

            if (_warrantylaborrevoverrideId != 0)
                cm.Parameters.AddWithValue("@WarrantyLaborRevOverride_ID", _warrantylaborrevoverrideId);
            else
                cm.Parameters.AddWithValue("@WarrantyLaborRevOverride_ID", DBNull.Value);

            if (_warrantylaborrevoverrideDesc.Length > 0)
                cm.Parameters.AddWithValue("@WarrantyLaborRevOverride_Desc", _warrantylaborrevoverrideDesc);
            else
                cm.Parameters.AddWithValue("@WarrantyLaborRevOverride_Desc", DBNull.Value);

            if (_warrantypartsrevoverrideId != 0)
                cm.Parameters.AddWithValue("@WarrantyPartsRevOverride_ID", _warrantypartsrevoverrideId);
            else
                cm.Parameters.AddWithValue("@WarrantyPartsRevOverride_ID", DBNull.Value);

            if (_warrantypartsrevoverrideDesc.Length > 0)
                cm.Parameters.AddWithValue("@WarrantyPartsRevOverride_Desc", _warrantypartsrevoverrideDesc);
            else
                cm.Parameters.AddWithValue("@WarrantyPartsRevOverride_Desc", DBNull.Value);

            if (_internallaborrevoverrideId != 0)
                cm.Parameters.AddWithValue("@InternalLaborRevOverride_ID", _internallaborrevoverrideId);
            else
                cm.Parameters.AddWithValue("@InternalLaborRevOverride_ID", DBNull.Value);

            if (_internallaborrevoverrideDesc.Length > 0)
                cm.Parameters.AddWithValue("@InternalLaborRevOverride_Desc", _internallaborrevoverrideDesc);
            else
                cm.Parameters.AddWithValue("@InternalLaborRevOverride_Desc", DBNull.Value);

            if (_internalpartsrevoverrideId != 0)
                cm.Parameters.AddWithValue("@InternalPartsRevOverride_ID", _internalpartsrevoverrideId);
            else
                cm.Parameters.AddWithValue("@InternalPartsRevOverride_ID", DBNull.Value);

            if (_internalpartsrevoverrideDesc.Length > 0)
                cm.Parameters.AddWithValue("@InternalPartsRevOverride_Desc", _internalpartsrevoverrideDesc);
            else
                cm.Parameters.AddWithValue("@InternalPartsRevOverride_Desc", DBNull.Value);

            // The audit values are sent as held. On insert they come from construction, not from
            // the save time.
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            // SmartDate.DBValue supplies DBNull for an empty date and the DateTime otherwise.
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            // A profile id of 0 is treated as "none" and stored as NULL. Fetch reads NULL back as
            // 0.
            if (_multiStateTaxProfileID != 0)
                cm.Parameters.AddWithValue("@MultiStateTaxProfileID", _multiStateTaxProfileID);
            else
                cm.Parameters.AddWithValue("@MultiStateTaxProfileID", DBNull.Value);
            cm.Parameters.AddWithValue("@SalesTaxCode", _salesTaxCode);

            // Adding it with the current value (0) fixes the parameter type as int. The next line
            // makes it an output that the procedure fills with the new key.
            cm.Parameters.AddWithValue("@NewDatabase_ID", _databaseId);
            cm.Parameters["@NewDatabase_ID"].Direction = System.Data.ParameterDirection.Output;
        }

        /// <summary>
        /// Same contract as Insert: the caller owns the open connection, and a clean object is
        /// skipped.
        /// </summary>
        internal void Update(SqlConnection cn)
        {
            if (!IsDirty) return;

            if (IsDirty)
            {
                // The object is marked old only after the update succeeds, so a failed update
                // leaves it dirty.
                ExecuteUpdate(cn);
                MarkOld();
            }
            UpdateChildren(cn);
        }

        /// <summary>
        /// Stamps the current user and today's date before the parameters are built, so the stored
        /// row and the in-memory object carry the same audit values.
        /// </summary>
        private void ExecuteUpdate(SqlConnection cn)
         {
            // These assignments go to the fields directly and do not raise change notifications.
            _lastModifiedBy = ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Today);
     
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "UpdateServiceRateCode";

                AddUpdateParameters(cm);


                cm.ExecuteNonQuery();
            }
       }

        private void AddUpdateParameters(SqlCommand cm)
        {
            // The key must come from a fetched or inserted object. A new object would send 0 here.
            cm.Parameters.AddWithValue("@Database_ID", _databaseId);
            cm.Parameters.AddWithValue("@Location_ID", _locationId);
            cm.Parameters.AddWithValue("@Code", _code);
            cm.Parameters.AddWithValue("@ShortName", _shortName);

            if (_description.Length > 0)
                cm.Parameters.AddWithValue("@Description", _description);
            else
                cm.Parameters.AddWithValue("@Description", DBNull.Value);

            cm.Parameters.AddWithValue("@IsDefault", _isDefault);
            cm.Parameters.AddWithValue("@Inactive", _inactive);

            cm.Parameters.AddWithValue("@TaxableStatus_ID", _taxablestatusId);
            cm.Parameters.AddWithValue("@ServiceAccountingCode_ID", _serviceaccountingcodeId);
            
            cm.Parameters.AddWithValue("@CustomerCostRateType", _customerCostRateType);
            cm.Parameters.AddWithValue("@CustomerCostAmt", _customerCostAmt);

            cm.Parameters.AddWithValue("@CustomerListRateType", _customerListRateType);
            cm.Parameters.AddWithValue("@CustomerListAmt", _customerListAmt);

            cm.Parameters.AddWithValue("@CustomerTradeRateType", _customerTradeRateType);
            cm.Parameters.AddWithValue("@CustomerTradeAmt", _customerTradeAmt);

            cm.Parameters.AddWithValue("@CustomerSpecial1RateType", _customerSpecial1RateType);
            cm.Parameters.AddWithValue("@CustomerSpecial1Amt", _customerSpecial1Amt);

            cm.Parameters.AddWithValue("@CustomerSpecial2RateType", _customerSpecial2RateType);
            cm.Parameters.AddWithValue("@CustomerSpecial2Amt", _customerSpecial2Amt);

            cm.Parameters.AddWithValue("@CustomerSpecial3RateType", _customerSpecial3RateType);
            cm.Parameters.AddWithValue("@CustomerSpecial3Amt", _customerSpecial3Amt);

            cm.Parameters.AddWithValue("@WarrantyRateType", _warrantyRateType);
            cm.Parameters.AddWithValue("@WarrantyAmt", _warrantyAmt);

            cm.Parameters.AddWithValue("@InternalRateType", _internalRateType);
            cm.Parameters.AddWithValue("@InternalAmt", _internalAmt);

            if (_customerlaborrevoverrideId != 0)
                cm.Parameters.AddWithValue("@CustomerLaborRevOverride_ID", _customerlaborrevoverrideId);
            else
                cm.Parameters.AddWithValue("@CustomerLaborRevOverride_ID", DBNull.Value);

            if (_customerlaborrevoverrideDesc.Length > 0)
                cm.Parameters.AddWithValue("@CustomerLaborRevOverride_Desc", _customerlaborrevoverrideDesc);
            else
                cm.Parameters.AddWithValue("@CustomerLaborRevOverride_Desc", DBNull.Value);

            if (_customerpartsrevoverrideId != 0)
                cm.Parameters.AddWithValue("@CustomerPartsRevOverride_ID", _customerpartsrevoverrideId);
            else
                cm.Parameters.AddWithValue("@CustomerPartsRevOverride_ID", DBNull.Value);

            if (_customerpartsrevoverrideDesc.Length > 0)
                cm.Parameters.AddWithValue("@CustomerPartsRevOverride_Desc", _customerpartsrevoverrideDesc);
            else
                cm.Parameters.AddWithValue("@CustomerPartsRevOverride_Desc", DBNull.Value);

            if (_warrantylaborrevoverrideId != 0)
                cm.Parameters.AddWithValue("@WarrantyLaborRevOverride_ID", _warrantylaborrevoverrideId);
            else
                cm.Parameters.AddWithValue("@WarrantyLaborRevOverride_ID", DBNull.Value);

            if (_warrantylaborrevoverrideDesc.Length > 0)
                cm.Parameters.AddWithValue("@WarrantyLaborRevOverride_Desc", _warrantylaborrevoverrideDesc);
            else
                cm.Parameters.AddWithValue("@WarrantyLaborRevOverride_Desc", DBNull.Value);

            if (_warrantypartsrevoverrideId != 0)
                cm.Parameters.AddWithValue("@WarrantyPartsRevOverride_ID", _warrantypartsrevoverrideId);
            else
                cm.Parameters.AddWithValue("@WarrantyPartsRevOverride_ID", DBNull.Value);

            if (_warrantypartsrevoverrideDesc.Length > 0)
                cm.Parameters.AddWithValue("@WarrantyPartsRevOverride_Desc", _warrantypartsrevoverrideDesc);
            else
                cm.Parameters.AddWithValue("@WarrantyPartsRevOverride_Desc", DBNull.Value);

            if (_internallaborrevoverrideId != 0)
                cm.Parameters.AddWithValue("@InternalLaborRevOverride_ID", _internallaborrevoverrideId);
            else
                cm.Parameters.AddWithValue("@InternalLaborRevOverride_ID", DBNull.Value);

            if (_internallaborrevoverrideDesc.Length > 0)
                cm.Parameters.AddWithValue("@InternalLaborRevOverride_Desc", _internallaborrevoverrideDesc);
            else
                cm.Parameters.AddWithValue("@InternalLaborRevOverride_Desc", DBNull.Value);

            if (_internalpartsrevoverrideId != 0)
                cm.Parameters.AddWithValue("@InternalPartsRevOverride_ID", _internalpartsrevoverrideId);
            else
                cm.Parameters.AddWithValue("@InternalPartsRevOverride_ID", DBNull.Value);

            if (_internalpartsrevoverrideDesc.Length > 0)
                cm.Parameters.AddWithValue("@InternalPartsRevOverride_Desc", _internalpartsrevoverrideDesc);
            else
                cm.Parameters.AddWithValue("@InternalPartsRevOverride_Desc", DBNull.Value);

            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            if (_multiStateTaxProfileID != 0)
                cm.Parameters.AddWithValue("@MultiStateTaxProfileID", _multiStateTaxProfileID);
            else
                cm.Parameters.AddWithValue("@MultiStateTaxProfileID", DBNull.Value);
            cm.Parameters.AddWithValue("@SalesTaxCode", _salesTaxCode);
        }

        /// <summary>
        /// Called after insert and update. There are no child collections to save, so it does
        /// nothing.
        /// </summary>
        private void UpdateChildren(SqlConnection cn)
        {
        }

        /// <summary>
        /// Returns without touching the database when the object has no pending changes or has
        /// never been saved, since a new object has no row to remove.
        /// </summary>
        internal void DeleteSelf(SqlConnection cn)
        {
            if (!this.IsDirty) return;

            // if we're new then don't update the database
            if (this.IsNew) return;

            // After the delete succeeds, MarkNew flags the object as new, so saving it again would
            // go through Insert.
            ExecuteDelete(cn);
            MarkNew();
        }

        /// <summary>
        /// Removes the row by key only, using the DeleteServiceRateCode stored procedure. No other
        /// field is sent.
        /// </summary>
        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "DeleteServiceRateCode";
                cm.Parameters.AddWithValue("@Database_ID", _databaseId);
                cm.ExecuteNonQuery();
            }
        }
        #endregion
    }
}
