/*
 * Holds one rental period as read-only data, filled once by the internal factory from the current
 * row of a SafeDataReader. DatabaseID serves both as the data key and as the identity returned by
 * GetIdValue.
 */
using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// A rental period (read only). This class is an item of <see cref="RentalPeriodList"/> collection.
	/// </summary>
	[Serializable()]
	public class RentalPeriod : ReadOnlyBase<RentalPeriod>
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

		private string _periodName = string.Empty;
		public string PeriodName
		{
			get
			{
				return _periodName;
			}
		}

		private decimal _clockHoursIncluded = default(Decimal);
		public decimal ClockHoursIncluded
		{
			get
			{
				return _clockHoursIncluded;
			}
		}

		private bool _inactive = default(Boolean);
		public bool Inactive
		{
			get
			{
				return _inactive;
			}
		}

		#endregion

		#region Factory Methods

		internal static RentalPeriod GetRentalPeriod(SafeDataReader dr)
		{
			return new RentalPeriod(dr);
		}

		private RentalPeriod(SafeDataReader dr)
		{
			Fetch(dr);
		}

		#endregion

		#region Data Access

		private void Fetch(SafeDataReader dr)
		{
			// NULL columns come back from SafeDataReader as defaults: 0 hours, an empty name, and
			// false for Inactive, so a period with no flag counts as active.
			_databaseID = dr.GetInt32("DatabaseID");
			_periodName = dr.GetString("PeriodName");
			_clockHoursIncluded = dr.GetDecimal("ClockHoursIncluded");
			_inactive = dr.GetBoolean("Inactive");
		}

		protected override object GetIdValue()
		{
			return _databaseID;
		}

		#endregion
	}
}
