/*
 * Holds one read-only inventory row for a product at a location. ProductAsOfList builds one of
 * these for each row its stored procedure returns. The private constructor runs Fetch, which
 * copies each column into a field through FetchObject. After that the class never changes its
 * fields, and each property getter checks read permission before returning its field. AverageCost
 * is the only value worked out when it is read rather than loaded.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;

using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
	[Serializable()]
	public class ProductAsOfItem : ReadOnlyBase<ProductAsOfItem>
	{
        /// <summary>
        /// Empty when FetchObject cannot read the matching tax profile column.
        /// </summary>
        public string MultiStateTaxProfileName
        {
            get { return _MultiStateTaxProfileName; }
        }
        public string MultiStateTaxProfileDescription
        {
            get { return _MultiStateTaxProfileDescription; }
        }

		#region Attributes
		
		private int _id = 0;
		private int _productId = 0;
		private int _productdetailId = 0;
		private int _locationId = 0;
		private string _locationName = string.Empty;
		private string _partNumber = string.Empty;
		private string _priceBook = string.Empty;
		private string _oEMVendor = string.Empty;
		private string _oEMDivision = string.Empty;
		private string _description = string.Empty;
		private decimal _quantity = 0;
		private decimal _averageCost = 0;
		private decimal _dollarValue = 0;
		private bool _inactive = false;
		
        private string _MultiStateTaxProfileName = string.Empty;
        private string _MultiStateTaxProfileDescription = string.Empty;
		#endregion
		
		#region Business Properties and Methods

		[System.ComponentModel.DataObjectField(true, true)]
		public int Id
		{
			get
			{
				// With the second argument true, CSLA throws instead of returning false when the
				// read is denied. AddAuthorizationRules registers no rules here.
				CanReadProperty("Id", true);
				return _id;
			}
		}

		public int ProductId
		{
			get
			{
				CanReadProperty("ProductId", true);
				return _productId;
			}
		}

		public int ProductdetailId
		{
			get
			{
				CanReadProperty("ProductdetailId", true);
				return _productdetailId;
			}

		}

		public int LocationId
		{
			get
			{
				CanReadProperty("LocationId", true);
				return _locationId;
			}

		}

		public string LocationName
		{
			get
			{
				CanReadProperty("LocationName", true);
				return _locationName;
			}

		}

		public string PartNumber
		{
			get
			{
				CanReadProperty("PartNumber", true);
				return _partNumber;
			}

		}

		public string PriceBook
		{
			get
			{
				CanReadProperty("PriceBook", true);
				return _priceBook;
			}

		}

		public string OEMVendor
		{
			get
			{
				CanReadProperty("OEMVendor", true);
				return _oEMVendor;
			}

		}

		public string OEMDivision
		{
			get
			{
				CanReadProperty("OEMDivision", true);
				return _oEMDivision;
			}

		}

		public string Description
		{
			get
			{
				CanReadProperty("Description", true);
				return _description;
			}

		}

		public decimal Quantity
		{
			get
			{
				CanReadProperty("Quantity", true);
				return _quantity;
			}

		}

		public decimal AverageCost
		{
			get
			{
				CanReadProperty("AverageCost", true);
				// A zero Quantity returns 0, which avoids a DivideByZeroException. Otherwise the
				// value is DollarValue divided by Quantity, rounded to four places. Example:
				// DollarValue 100 and Quantity 3 give 33.3333.
				if (this.Quantity == 0)
					return 0;
				return Math.Round(this.DollarValue / this.Quantity, 4);
			}

		}
 
		public decimal DollarValue
		{
			get
			{
				CanReadProperty("DollarValue", true);
				return _dollarValue;
			}

		}

		public bool Inactive
        {
            get
            {
                CanReadProperty("Inactive", true);
                return _inactive;
            }

        }

        /// <summary>
        /// CSLA uses this value as the object's identity for equality and hashing, so two items
        /// with the same ID compare equal.
        /// </summary>
        protected override object GetIdValue()
		{
			return _id;
		}
		
		protected override void AddAuthorizationRules()
		{
		}
		
		#endregion
		
		#region Factory Methods

		internal static ProductAsOfItem GetProductAsOfItem(SafeDataReader dr)
		{
			return new ProductAsOfItem(dr);
		}

		private ProductAsOfItem(SafeDataReader dr)
		{
			Fetch(dr);
		}
		
		/// <summary>
		/// Loads all of the item's data.
		/// </summary>
		private void Fetch(SafeDataReader dr)
		{
			// Value properties
			this.FetchObject(dr);
			// load child objects
			this.FetchChildren(dr);
			
		}
		
		/// <summary>
		/// Loads all of the ReadOnlyBase properties.
		/// </summary>
		private void FetchObject(SafeDataReader dr)
		{
			// Column names must match the result set of the GetProductAsOfList procedure.
			// SafeDataReader returns 0, an empty string or false for null columns, so no null
			// checks are needed here.
			_id = dr.GetInt32("ID");
			_productId = dr.GetInt32("Product_ID");
			_productdetailId = dr.GetInt32("ProductDetail_ID");
			_locationId = dr.GetInt32("Location_ID");
			_locationName = dr.GetString("LocationName");
			_partNumber = dr.GetString("PartNumber");
			_priceBook = dr.GetString("PriceBook");
			_oEMVendor = dr.GetString("OEMVendor");
			_oEMDivision = dr.GetString("OEMDivision");
			_description = dr.GetString("Description");
			_quantity = dr.GetDecimal("Quantity");
			_dollarValue = dr.GetDecimal("DollarValue");
			_inactive = dr.GetBoolean("Inactive");
            // These two columns are read inside a try, so a result set without them leaves the
            // fields at their empty defaults instead of failing the whole load. If only the
            // description column is missing, the name is kept and the description stays empty.
            try
            {
                _MultiStateTaxProfileName = dr.GetString("MultiStateTaxProfileName");
                _MultiStateTaxProfileDescription = dr.GetString("MultiStateTaxProfileDescription");
            }
            catch { }
		}

		private void FetchChildren(SafeDataReader dr)
		{
		}
		
		#endregion
	}
}
