/*
 * Holds one read-only equipment row of a rental document, built only from a SafeDataReader already
 * positioned on a row. RentalContractEquipmentLookup creates one item per row through
 * GetRentalContractEquipmentItem. That factory runs the private constructor, which calls Fetch,
 * and FetchObject copies the named columns into the fields. Every property getter first calls
 * CanReadProperty with throwOnFalse set. Nothing changes the fields after construction.
 */
using System;
using System.Web;
using Csla;
using Csla.Data;
using Csla.Validation;
using System.Data.SqlClient;
using System.Security.Principal;

namespace TELLATIA.WinNetStar.Business
{
	#region Business  Class
	
	/// <summary> 
	/// This is a generated <see cref="RentalContractEquipmentItem"/> business object.
	/// This class is an item of <see cref="RentalContractEquipmentLookup"/> collection.
	/// </summary>
	[Serializable()]
	public class RentalContractEquipmentItem : ReadOnlyBase<RentalContractEquipmentItem>
	{		
		#region Business  Properties and Methods

		
		#region Properties
		
		/// <summary>
		/// Database key of the detail row, read from RentalDocumentDetail_ID. GetIdValue returns it
		/// as the object's identity.
		/// </summary>
		private int _rentaldocumentdetailId = default(Int32);
		/// <summary>
		/// Gets the RentaldocumentdetailID value.
		/// </summary>
		[System.ComponentModel.DataObjectField(true, true)]
		public int RentaldocumentdetailId
		{
			get
			{
				// Passing true makes CanReadProperty throw when the read is not allowed instead of
				// returning false. Every getter below follows the same pattern.
				CanReadProperty("RentaldocumentdetailId", true);
				return _rentaldocumentdetailId;
			}
		}

        private int _rentaldocumentId = default(Int32);
        /// <summary>
        /// Gets the RentaldocumentId value.
        /// </summary>
        public int RentaldocumentId
		{
			get
			{
				CanReadProperty("RentaldocumentId", true);
                return _rentaldocumentId;
			}
		}

		private int _linetypeId = default(Int32);
		/// <summary>
		/// Gets the LinetypeId value.
		/// </summary>
		public int LinetypeId
		{
			get
			{
				CanReadProperty("LinetypeId", true);
				return _linetypeId;
			}
		}

		private int _itemId = default(Int32);
		/// <summary>
		/// Gets the ItemId value.
		/// </summary>
		public int ItemId
		{
			get
			{
				CanReadProperty("ItemId", true);
				return _itemId;
			}
		}

		private string _itemNumber = string.Empty;
		/// <summary>
		/// Gets the ItemNumber value.
		/// </summary>
		public string ItemNumber
		{
			get
			{
				CanReadProperty("ItemNumber", true);
				return _itemNumber;
			}
		}

		private string _description = string.Empty;
		/// <summary>
		/// Gets the Description value.
		/// </summary>
		public string Description
		{
			get
			{
				CanReadProperty("Description", true);
				return _description;
			}
		}

		private int _status = default(Int32);
		/// <summary>
		/// Gets the Status value.
		/// </summary>
		public int Status
		{
			get
			{
				CanReadProperty("Status", true);
				return _status;
			}
		}

		private string _wholegoodMake = string.Empty;
		/// <summary>
		/// Gets the WholegoodMake value.
		/// </summary>
		public string WholegoodMake
		{
			get
			{
				CanReadProperty("WholegoodMake", true);
				return _wholegoodMake;
			}
		}

		private string _wholegoodModel = string.Empty;
		/// <summary>
		/// Gets the WholegoodModel value.
		/// </summary>
		public string WholegoodModel
		{
			get
			{
				CanReadProperty("WholegoodModel", true);
				return _wholegoodModel;
			}
		}

		private string _wholegoodSerialNumber = string.Empty;
		/// <summary>
		/// Gets the WholegoodSerialNumber value.
		/// </summary>
		public string WholegoodSerialNumber
		{
			get
			{
				CanReadProperty("WholegoodSerialNumber", true);
				return _wholegoodSerialNumber;
			}
		}

        /// <summary>
        /// SafeDataReader turns a null price into 0, so 0 here can mean either a zero price or no
        /// price.
        /// </summary>
        private decimal _wholegoodAskingPrice = default(decimal);
        /// <summary>
        /// Gets the WholegoodAskingPrice value.
        /// </summary>
        public decimal WholegoodAskingPrice
        {
            get
            {
                CanReadProperty("WholegoodAskingPrice", true);
                return _wholegoodAskingPrice;
            }
        }

        private string _wholegoodStockNumber = string.Empty;
        /// <summary>
        /// Gets the WholegoodStockNumber value.
        /// </summary>
        public string WholegoodStockNumber
        {
            get
            {
                CanReadProperty("WholegoodStockNumber", true);
                return _wholegoodStockNumber;
            }
        }

        
        /// <summary>
        /// The four meter readings below have no initializer and are set only inside the guarded
        /// block of FetchObject.
        /// </summary>
        private decimal _wg_Master_Hours;
        public decimal WG_Master_Hours
        {
            get
            {
                CanReadProperty("WG_Master_Hours", true);
                return _wg_Master_Hours;
            }
        }

        private decimal _wg_Master_Miles;
        public decimal WG_Master_Miles
        {
            get
            {
                CanReadProperty("WG_Master_Miles", true);
                return _wg_Master_Miles;
            }
        }

        private decimal _contract_Hours_Out;
        public decimal Contract_Hours_Out
        {
            get
            {
                CanReadProperty("Contract_Hours_Out", true);
                return _contract_Hours_Out;
            }
        }

        private decimal _contract_Miles_Out;
        public decimal Contract_Miles_Out
        {
            get
            {
                CanReadProperty("Contract_Miles_Out", true);
                return _contract_Miles_Out;
            }
        }


        #endregion
		
		#region Factory Methods

		/// <summary>
		/// Internal, so only code in this assembly, such as
		/// RentalContractEquipmentLookup.ExecuteFetch, creates items. Nothing here calls Read, so
		/// the caller must already have the reader on a row.
		/// </summary>
		internal static RentalContractEquipmentItem GetRentalContractEquipmentItem(SafeDataReader dr)
		{
			return new RentalContractEquipmentItem(dr);
		}
		private RentalContractEquipmentItem(SafeDataReader dr)
		{
			Fetch(dr);
		}
		#endregion

		#region Data Access
		private void Fetch(SafeDataReader dr)
		{
			FetchObject(dr);
			FetchChildren(dr);
	    }
	
		private void FetchObject(SafeDataReader dr)
		{
			// Column names must match the result set of the procedure the caller ran.
			// SafeDataReader turns nulls into 0 or an empty string, but a missing column throws
			// and stops the whole load.
			_rentaldocumentdetailId = dr.GetInt32("RentalDocumentDetail_ID");
            _rentaldocumentId = dr.GetInt32("RentalDocument_ID");
			_linetypeId = dr.GetInt32("LineType_ID");
			_itemId = dr.GetInt32("Item_ID");
			_itemNumber = dr.GetString("ItemNumber");
			_description = dr.GetString("Description");
			_status = dr.GetInt32("Status");
			_wholegoodMake = dr.GetString("WholegoodMake");
			_wholegoodModel = dr.GetString("WholegoodModel");
			_wholegoodSerialNumber = dr.GetString("WholegoodSerialNumber");
            _wholegoodAskingPrice = dr.GetDecimal("WholegoodAskingPrice");
            _wholegoodStockNumber = dr.GetString("WholegoodStockNumber");

            // The meter columns are read inside a try so a result set without them still loads.
            // All four are first reset to 0. If one column is missing, its exception message goes
            // to the console, and that field and the ones after it stay 0. For example, if only
            // Contract_Hours_Out is absent, the two master readings keep their values and both
            // contract readings stay 0.
            try
            {
                _wg_Master_Hours = default(decimal);
                _wg_Master_Miles = default(decimal);
                _contract_Hours_Out = default(decimal);
                _contract_Miles_Out = default(decimal);

                _wg_Master_Hours = dr.GetDecimal("WG_Master_Hours");
                _wg_Master_Miles = dr.GetDecimal("WG_Master_Miles");
                _contract_Hours_Out = dr.GetDecimal("Contract_Hours_Out");
                _contract_Miles_Out = dr.GetDecimal("Contract_Miles_Out");
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }

		}

		private void FetchChildren(SafeDataReader dr)
		{
		}
    #endregion

    #region Object Authorization
    /// <summary>
    /// The detail id is the identity that CSLA's ReadOnlyBase uses for equality between items.
    /// </summary>
    protected override object GetIdValue()
    {
        return _rentaldocumentdetailId;
    }
    /// <summary>
    /// Registers no per-property rules, so each CanReadProperty call falls back on CSLA's handling
    /// for properties that have no rules.
    /// </summary>
    protected override void AddAuthorizationRules()
    {
      
    }

    #endregion
     #endregion
    
  
	}
	#endregion
}
