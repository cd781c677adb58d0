/*
 * Holds one promotion's pricing values, read from a database row; nothing in the class writes them
 * back or lets a caller change them. The list class creates each item through
 * GetPromotionalPricingItem with a reader on the current row. Fetch then copies seven columns into
 * fields that only have getters: an id, a description, a flag, two decimal amounts and two integer
 * overrides. How these values are combined into a price is left to the callers.
 */
using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// A promotion that prices a product on a document (read only).
	/// This class is an item of <see cref="PromotionalPricingItems"/> collection.
	/// </summary>
	[Serializable()]
	public class PromotionalPricingItem : ReadOnlyBase<PromotionalPricingItem>
	{
		#region Properties

		private int _databaseID = default(Int32);
		[System.ComponentModel.DataObjectField(true, true)]
		public int DatabaseID
		{
			get
			{
				return _databaseID;
			}
		}

		private string _description = string.Empty;
		public string Description
		{
			get
			{
				return _description;
			}
		}

		private bool _applyToServiceInvoice = default(Boolean);
		public bool ApplyToServiceInvoice
		{
			get
			{
				return _applyToServiceInvoice;
			}
		}

		private decimal _serviceInvoiceDiscountOverride = default(Decimal);
		public decimal ServiceInvoiceDiscountOverride
		{
			get
			{
				return _serviceInvoiceDiscountOverride;
			}
		}

		private decimal _serviceInvoiceFixedPrice = default(Decimal);
		public decimal ServiceInvoiceFixedPrice
		{
			get
			{
				return _serviceInvoiceFixedPrice;
			}
		}

		private int _serviceInvoicePriceLevelOverride = default(Int32);
		public int ServiceInvoicePriceLevelOverride
		{
			get
			{
				return _serviceInvoicePriceLevelOverride;
			}
		}

		private int _serviceInvoicePricingSourceOverride = default(Int32);
		public int ServiceInvoicePricingSourceOverride
		{
			get
			{
				return _serviceInvoicePricingSourceOverride;
			}
		}

		#endregion

		#region Factory Methods

		internal static PromotionalPricingItem GetPromotionalPricingItem(SafeDataReader dr)
		{
			return new PromotionalPricingItem(dr);
		}

		/// <summary>
		/// There is no parameterless constructor, so an item exists only as a copy of a fetched
		/// row.
		/// </summary>
		private PromotionalPricingItem(SafeDataReader dr)
		{
			Fetch(dr);
		}

		#endregion

		#region Data Access

		private void Fetch(SafeDataReader dr)
		{
			// SafeDataReader turns database nulls into 0, an empty string or false, so a null
			// override reads here as zero and cannot be told apart from a stored zero.
			_databaseID = dr.GetInt32("DatabaseID");
			_description = dr.GetString("Description");
			_applyToServiceInvoice = dr.GetBoolean("ApplyToServiceInvoice");
			_serviceInvoiceDiscountOverride = dr.GetDecimal("ServiceInvoiceDiscountOverride");
			_serviceInvoiceFixedPrice = dr.GetDecimal("ServiceInvoiceFixedPrice");
			_serviceInvoicePriceLevelOverride = dr.GetInt32("ServiceInvoicePriceLevelOverride");
			_serviceInvoicePricingSourceOverride = dr.GetInt32("ServiceInvoicePricingSourceOverride");
		}

		/// <summary>
		/// CSLA compares items by this value, so two items with the same DatabaseID count as equal.
		/// </summary>
		protected override object GetIdValue()
		{
			return _databaseID;
		}

		#endregion
	}
}
