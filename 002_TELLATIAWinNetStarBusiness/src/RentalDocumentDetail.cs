using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// A line of a rental contract (editable child object). Its rates and usage rows are child lists;
	/// the usage rows price themselves from the line's charged rate.
	/// </summary>
	[Serializable()]
	public class RentalDocumentDetail : BusinessBase<RentalDocumentDetail>
	{
		#region Business Properties and Methods

		private int _rentaldocumentdetailId;
		[System.ComponentModel.DataObjectField(true, true)]
		public int RentaldocumentdetailId
		{
			get
			{
				CanReadProperty("RentaldocumentdetailId", true);
				return _rentaldocumentdetailId;
			}
		}

		private RentalDocumentDetailRates _rates = RentalDocumentDetailRates.NewRentalDocumentDetailRates();
		public RentalDocumentDetailRates Rates
		{
			get
			{
				CanReadProperty("Rates", true);
				return _rates;
			}
		}

		private RentalDocumentDetailUsages _usage = RentalDocumentDetailUsages.NewRentalDocumentDetailUsages();
		public RentalDocumentDetailUsages Usage
		{
			get
			{
				CanReadProperty("Usage", true);
				return _usage;
			}
		}

		/// <summary>
		/// The rate the line is charged at: the first rate marked as full or discount rate, or null
		/// when every rate is blank.
		/// </summary>
		private RentalDocumentDetailRate ChargedRate()
		{
			foreach (RentalDocumentDetailRate rate in _rates)
			{
				if (rate.RateType != RentalDocumentDetailRate.eRateType.eBlank)
					return rate;
			}
			return null;
		}

		/// <summary>
		/// The base charge of one rental period.
		/// </summary>
		public decimal UsageBaseCharge()
		{
			RentalDocumentDetailRate rate = ChargedRate();
			if (rate == null) return 0;
			return rate.BaseRate;
		}

		/// <summary>
		/// The amount of the given reading that one rental period includes.
		/// </summary>
		public decimal UsageAmountIncluded(RentalDocumentDetailUsage.eFieldType fieldtype)
		{
			RentalDocumentDetailRate rate = ChargedRate();
			if (rate == null) return 0;
			switch (fieldtype)
			{
				case RentalDocumentDetailUsage.eFieldType.eClockHours:
					return rate.ClockHoursIncluded;
				case RentalDocumentDetailUsage.eFieldType.eMachineHours:
					return rate.MachineHoursIncluded;
				case RentalDocumentDetailUsage.eFieldType.eMiles:
					return rate.MilesIncluded;
				case RentalDocumentDetailUsage.eFieldType.eOther:
					return rate.OtherIncluded;
				default:
					return 0;
			}
		}

		/// <summary>
		/// The price of one unit of the given reading above the included amount.
		/// </summary>
		public decimal UsageOverageRate(RentalDocumentDetailUsage.eFieldType fieldtype)
		{
			RentalDocumentDetailRate rate = ChargedRate();
			if (rate == null) return 0;
			switch (fieldtype)
			{
				case RentalDocumentDetailUsage.eFieldType.eClockHours:
					return rate.ClockHourOverage;
				case RentalDocumentDetailUsage.eFieldType.eMachineHours:
					return rate.MachineHourOverageRate;
				case RentalDocumentDetailUsage.eFieldType.eMiles:
					return rate.MileageOverageRate;
				case RentalDocumentDetailUsage.eFieldType.eOther:
					return rate.OtherOverageRate;
				default:
					return 0;
			}
		}

		public override bool IsValid
		{
			get { return base.IsValid && _rates.IsValid && _usage.IsValid; }
		}

		public override bool IsDirty
		{
			get { return base.IsDirty || _rates.IsDirty || _usage.IsDirty; }
		}

		protected override object GetIdValue()
		{
			return _rentaldocumentdetailId;
		}

		#endregion

		#region Factory Methods

		internal static RentalDocumentDetail NewRentalDocumentDetail()
		{
			return new RentalDocumentDetail();
		}

		internal static RentalDocumentDetail GetRentalDocumentDetail(SafeDataReader dr)
		{
			return new RentalDocumentDetail(dr);
		}

		private RentalDocumentDetail()
		{
			MarkAsChild();
			_usage.DetailParent = this;
		}

		private RentalDocumentDetail(SafeDataReader dr)
		{
			MarkAsChild();
			_usage.DetailParent = this;
			Fetch(dr);
		}

		#endregion

		#region Data Access

		private void Fetch(SafeDataReader dr)
		{
			_rentaldocumentdetailId = dr.GetInt32("RentalDocumentDetail_ID");
			MarkOld();
		}

		#endregion
	}
}
