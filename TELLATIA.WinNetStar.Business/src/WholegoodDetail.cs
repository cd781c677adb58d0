using System;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// One row of the detail grid of a <see cref="Wholegood"/>: which field of the unit it shows
	/// (DetailRow), under which heading (DetailColumn), how it is edited (DetailType), its label and
	/// its value. Rows are built in memory from the unit and copied back onto it when it is saved.
	/// </summary>
	[Serializable()]
	public class WholegoodDetail : BusinessBase<WholegoodDetail>
	{
		public enum eDetailColumn
		{
			General,
			PowerTrain,
			OtherSpecifications
		}

		/// <summary>
		/// Lookup rows hold an id (New/Used its text); TwoDecimal and Decimal rows a decimal.
		/// </summary>
		public enum eDetailType
		{
			String,
			Lookup,
			DateTime,
			TwoDecimal,
			Decimal
		}

		public enum eDetailRow
		{
			FleetNumber,
			NewUsed,
			Category,
			Group,
			Class,
			Body,
			Year,
			Color,
			LicensePlateState,
			LicensePlateNumber,
			LicensePlateExpiration,
			Doors,
			Trim,
			Passengers,
			Miles,
			Hours,
			Condition,
			OrderDate,
			OrderNumber,
			ArrivalDate,
			InServiceDate,
			SoldDate,
			LeaseRentalAddDate,
			LeaseRentalRemoveDate,
			MSRP,
			UserStatus,
			DueDate,
			TradeInLink,
			Engine,
			Cylinders,
			Horsepower,
			Displacement,
			FuelDelivery,
			CompressionRatio,
			Torque,
			FuelType,
			Transmission,
			GearRatio,
			DriveType,
			RearPTORPM,
			RearPTOHP,
			MidPTORPM,
			MidPTOHP,
			NumOfRemotes,
			Length,
			Width,
			Height,
			DryWeight,
			WetWeight,
			WheelBase,
			ROPS,
			HitchCategory,
			HitchLiftCapacity,
			HitchLiftCapAt24,
			FrontTires,
			RearTires,
			Brakes,
			UserDefined1,
			UserDefined2,
			UserDefined3,
			UserDefined4,
			UserDefined5,
			UserDefined6,
			UserDefined7,
			UserDefined8,
			UserDefined9,
			UserDefined10,
			UserDefined11,
			UserDefined12,
			UserDefined13,
			UserDefined14,
			UserDefined15
		}

		#region Business Methods

		private eDetailColumn _detailColumn;
		private eDetailRow _detailRow;
		private eDetailType _detailType;
		private string _description = string.Empty;
		private object _detailValue;

		public eDetailColumn DetailColumn
		{
			get { return _detailColumn; }
		}

		[System.ComponentModel.DataObjectField(true, false)]
		public eDetailRow DetailRow
		{
			get { return _detailRow; }
		}

		public eDetailType DetailType
		{
			get { return _detailType; }
		}

		public string Description
		{
			get { return _description; }
		}

		public object DetailValue
		{
			get { return _detailValue; }
			set
			{
				if (!object.Equals(_detailValue, value))
				{
					_detailValue = value;
					PropertyHasChanged("DetailValue");
				}
			}
		}

		protected override object GetIdValue()
		{
			return _detailRow;
		}

		#endregion

		#region Factory Methods

		internal static WholegoodDetail GetWholegoodDetail(eDetailColumn column, eDetailRow row, eDetailType type, string description, object value)
		{
			return new WholegoodDetail(column, row, type, description, value);
		}

		private WholegoodDetail(eDetailColumn column, eDetailRow row, eDetailType type, string description, object value)
		{
			_detailColumn = column;
			_detailRow = row;
			_detailType = type;
			_description = description;
			_detailValue = value;
			MarkAsChild();
			MarkOld();
		}

		#endregion

		#region Data Access

		/// <summary>
		/// The values were written with the unit, so the row is clean again.
		/// </summary>
		internal void Update()
		{
			MarkOld();
		}

		#endregion
	}
}
