/*
 * Keeps a Wholegood's fields as a CSLA child list, with one WholegoodDetail per field. Each row
 * carries a column group, a row key, a value kind, a caption and a value. Both factories fill the
 * list from the parent's current property values through BuildCollection, with list-change
 * notifications switched off while it fills. UpdateCollection copies row values back onto the
 * parent: it looks up each row with GetDetail and casts the result to the type of the matching
 * parent property. Update then calls Update on every row in list order.
 */
using System;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// Marks the list as serializable so it can be serialized along with the rest of its parent's
	/// object graph, as CSLA business objects are expected to be.
	/// </summary>
	[Serializable()]
	public class WholegoodDetails : BusinessListBase<WholegoodDetails, WholegoodDetail>
	{
		/// <summary>
		/// Returns the value of the first row whose DetailRow equals the key, or null when no row
		/// matches. A null result can therefore mean either a missing row or a row holding null;
		/// use GetDetailObject to tell them apart. The lookup is a linear scan, so each call costs
		/// one pass over the list.
		/// </summary>
		public object GetDetail(WholegoodDetail.eDetailRow row)
		{

			foreach (WholegoodDetail det in this)
			{
				// The first match wins. BuildCollection adds each key only once, so in a list it
				// built the match is unique.
				if (det.DetailRow == row)
					return det.DetailValue;
			}
			return null;
		}

		/// <summary>
		/// Same linear first-match scan as GetDetail, but returns the row itself (or null), so
		/// callers can read or change its other members, not just its value.
		/// </summary>
		public WholegoodDetail GetDetailObject(WholegoodDetail.eDetailRow row)
		{
			foreach (WholegoodDetail det in this)
			{
				if (det.DetailRow == row)
					return det;
			}
			return null;
		}
		/// <summary>
		/// Returning null here means a new-row request through BindingList.AddNew adds no item.
		/// Rows come only from BuildCollection, so the list stays one row per known field.
		/// </summary>
		protected override object AddNewCore()
		{
			return null;
		}
		/// <summary>
		/// Copies the row values in newcol back onto parent's properties. The caller controls the
		/// copy with two flags: updateparent turns it off completely, and istradein skips a group
		/// of identifying fields. For every non-string property, the row must exist and hold a
		/// boxed value of exactly that type, because an unboxing cast of null throws
		/// NullReferenceException and a mismatched box throws InvalidCastException. String casts
		/// simply pass null through.
		/// </summary>
		internal static void UpdateCollection(Wholegood parent, WholegoodDetails newcol, bool istradein, bool updateparent)
		{
			// With updateparent false the parent is left untouched and newcol is ignored.
			if ((updateparent == false))
				return;
			// These seven fields (year, miles, hours, plate state and number, color, fleet number)
			// are copied only when istradein is false. For a trade-in they keep whatever values
			// the parent already had.
			if ((istradein == false))
			{
				parent.Year = ((string)(newcol.GetDetail(WholegoodDetail.eDetailRow.Year)));
				// Miles and Hours are built as TwoDecimal rows from decimal properties, so the
				// boxed value is a decimal and unboxes to decimal. An edit that stored a double or
				// int here would throw.
				parent.Miles = ((decimal)(newcol.GetDetail(WholegoodDetail.eDetailRow.Miles)));
				parent.Hours = ((decimal)(newcol.GetDetail(WholegoodDetail.eDetailRow.Hours)));
				parent.LicensePlateState = ((string)(newcol.GetDetail(WholegoodDetail.eDetailRow.LicensePlateState)));
				parent.LicensePlateNumber = ((string)(newcol.GetDetail(WholegoodDetail.eDetailRow.LicensePlateNumber)));
				parent.Color = ((string)(newcol.GetDetail(WholegoodDetail.eDetailRow.Color)));
				parent.FleetNumber = ((string)(newcol.GetDetail(WholegoodDetail.eDetailRow.FleetNumber)));
			}
			// Everything from here down is copied whether or not the item is a trade-in.
			parent.NewUsed = ((string)(newcol.GetDetail(WholegoodDetail.eDetailRow.NewUsed)));
			// Lookup rows such as Category hold the parent's int ID, so the unbox must be to int.
			// Group, Class, Condition, UserStatus and TradeInLink follow the same rule.
			parent.CategoryID = (int) newcol.GetDetail(WholegoodDetail.eDetailRow.Category);
			parent.GroupID = (int) newcol.GetDetail(WholegoodDetail.eDetailRow.Group);
			parent.ClassID = (int)newcol.GetDetail(WholegoodDetail.eDetailRow.Class);
			parent.Body = ((string)(newcol.GetDetail(WholegoodDetail.eDetailRow.Body)));
			// DateTime is a value type, so a null left in this row (for example, a cleared date)
			// makes the unbox throw rather than give a default date. The same holds for every
			// DateTime and decimal row below.
			parent.LicensePlateExp = ((DateTime)(newcol.GetDetail(WholegoodDetail.eDetailRow.LicensePlateExpiration)));
			parent.Doors = ((string)(newcol.GetDetail(WholegoodDetail.eDetailRow.Doors)));
			parent.Trim = ((string)(newcol.GetDetail(WholegoodDetail.eDetailRow.Trim)));
			parent.Passengers = ((string)(newcol.GetDetail(WholegoodDetail.eDetailRow.Passengers)));
			parent.ConditionID = ((int)(newcol.GetDetail((WholegoodDetail.eDetailRow.Condition))));
			parent.OrderDate = ((DateTime)(newcol.GetDetail(WholegoodDetail.eDetailRow.OrderDate)));
			parent.OrderNumber = ((string)(newcol.GetDetail(WholegoodDetail.eDetailRow.OrderNumber)));
			parent.ArrivalDate = ((DateTime)(newcol.GetDetail(WholegoodDetail.eDetailRow.ArrivalDate)));
			parent.InServiceDate = ((DateTime)(newcol.GetDetail(WholegoodDetail.eDetailRow.InServiceDate)));
			parent.SoldDate = ((DateTime)(newcol.GetDetail(WholegoodDetail.eDetailRow.SoldDate)));
			// MSRP is a TwoDecimal row built from parent.Msrp, so it unboxes to decimal like Miles
			// and Hours.
			parent.Msrp = ((decimal)(newcol.GetDetail(WholegoodDetail.eDetailRow.MSRP)));
			parent.UserStatusID = (int) newcol.GetDetail(WholegoodDetail.eDetailRow.UserStatus);
			parent.DueDate = ((DateTime)(newcol.GetDetail(WholegoodDetail.eDetailRow.DueDate)));
			// The TradeInLink row holds an int ID, which is written back as the parent's
			// TradeInID.
			parent.TradeInID = ((int)(newcol.GetDetail(WholegoodDetail.eDetailRow.TradeInLink)));
			parent.Engine = ((string)(newcol.GetDetail(WholegoodDetail.eDetailRow.Engine)));
			parent.Cylinders = ((string)(newcol.GetDetail(WholegoodDetail.eDetailRow.Cylinders)));
			parent.Horsepower = ((string)(newcol.GetDetail(WholegoodDetail.eDetailRow.Horsepower)));
			parent.Displacement = ((string)(newcol.GetDetail(WholegoodDetail.eDetailRow.Displacement)));
			parent.FuelDelivery = ((string)(newcol.GetDetail(WholegoodDetail.eDetailRow.FuelDelivery)));
			parent.CompressionRatio = ((string)(newcol.GetDetail(WholegoodDetail.eDetailRow.CompressionRatio)));
			parent.Torque = ((string)(newcol.GetDetail(WholegoodDetail.eDetailRow.Torque)));
			parent.FuelType = ((string)(newcol.GetDetail(WholegoodDetail.eDetailRow.FuelType)));
			parent.Transmission = ((string)(newcol.GetDetail(WholegoodDetail.eDetailRow.Transmission)));
			parent.GearRatio = ((string)(newcol.GetDetail(WholegoodDetail.eDetailRow.GearRatio)));
			parent.DriveType = ((string)(newcol.GetDetail(WholegoodDetail.eDetailRow.DriveType)));
			parent.RearPTORPM = ((string)(newcol.GetDetail(WholegoodDetail.eDetailRow.RearPTORPM)));
			parent.RearPTOHP = ((string)(newcol.GetDetail(WholegoodDetail.eDetailRow.RearPTOHP)));
			parent.MidPTORPM = ((string)(newcol.GetDetail(WholegoodDetail.eDetailRow.MidPTORPM)));
			parent.MidPTOHP = ((string)(newcol.GetDetail(WholegoodDetail.eDetailRow.MidPTOHP)));
			parent.NumOfRemotes = ((string)(newcol.GetDetail(WholegoodDetail.eDetailRow.NumOfRemotes)));
			parent.Length = ((string)(newcol.GetDetail(WholegoodDetail.eDetailRow.Length)));
			parent.Width = ((string)(newcol.GetDetail(WholegoodDetail.eDetailRow.Width)));
			parent.Height = ((string)(newcol.GetDetail(WholegoodDetail.eDetailRow.Height)));
			parent.DryWeight = ((string)(newcol.GetDetail(WholegoodDetail.eDetailRow.DryWeight)));
			parent.WetWeight = ((string)(newcol.GetDetail(WholegoodDetail.eDetailRow.WetWeight)));
			parent.WheelBase = ((string)(newcol.GetDetail(WholegoodDetail.eDetailRow.WheelBase)));
			parent.Rops = ((string)(newcol.GetDetail(WholegoodDetail.eDetailRow.ROPS)));
			parent.CategoryID = (int)newcol.GetDetail(WholegoodDetail.eDetailRow.Category);
			parent.HitchCategory = ((string)(newcol.GetDetail(WholegoodDetail.eDetailRow.HitchCategory)));
			parent.HitchLiftCapacity = ((string)(newcol.GetDetail(WholegoodDetail.eDetailRow.HitchLiftCapacity)));
			parent.HitchLiftCapat24 = ((string)(newcol.GetDetail(WholegoodDetail.eDetailRow.HitchLiftCapAt24)));
			parent.FrontTires = ((string)(newcol.GetDetail(WholegoodDetail.eDetailRow.FrontTires)));
			parent.RearTires = ((string)(newcol.GetDetail(WholegoodDetail.eDetailRow.RearTires)));
			parent.Brakes = ((string)(newcol.GetDetail(WholegoodDetail.eDetailRow.Brakes)));
			// User-defined fields 1 to 10 are String rows in BuildCollection, so they are cast to
			// string here. Their order matches the GetField(1..10) captions.
			parent.UserDefined1 = ((string)(newcol.GetDetail(WholegoodDetail.eDetailRow.UserDefined1)));
			parent.UserDefined2 = ((string)(newcol.GetDetail(WholegoodDetail.eDetailRow.UserDefined2)));
			parent.UserDefined3 = ((string)(newcol.GetDetail(WholegoodDetail.eDetailRow.UserDefined3)));
			parent.UserDefined4 = ((string)(newcol.GetDetail(WholegoodDetail.eDetailRow.UserDefined4)));
			parent.UserDefined5 = ((string)(newcol.GetDetail(WholegoodDetail.eDetailRow.UserDefined5)));
			parent.UserDefined6 = ((string)(newcol.GetDetail(WholegoodDetail.eDetailRow.UserDefined6)));
			parent.UserDefined7 = ((string)(newcol.GetDetail(WholegoodDetail.eDetailRow.UserDefined7)));
			parent.UserDefined8 = ((string)(newcol.GetDetail(WholegoodDetail.eDetailRow.UserDefined8)));
			parent.UserDefined9 = ((string)(newcol.GetDetail(WholegoodDetail.eDetailRow.UserDefined9)));
			parent.UserDefined10 = ((string)(newcol.GetDetail(WholegoodDetail.eDetailRow.UserDefined10)));
			// User-defined fields 11 and 12 are DateTime rows and 13 to 15 are Decimal rows. Each
			// cast here must keep matching the eDetailType chosen for that row in BuildCollection.
			parent.UserDefined11 = ((DateTime)(newcol.GetDetail(WholegoodDetail.eDetailRow.UserDefined11)));
			parent.UserDefined12 = ((DateTime)(newcol.GetDetail(WholegoodDetail.eDetailRow.UserDefined12)));
			parent.UserDefined13 = ((decimal)(newcol.GetDetail(WholegoodDetail.eDetailRow.UserDefined13)));
			parent.UserDefined14 = ((decimal)(newcol.GetDetail(WholegoodDetail.eDetailRow.UserDefined14)));
			parent.UserDefined15 = ((decimal)(newcol.GetDetail(WholegoodDetail.eDetailRow.UserDefined15)));
			// The lease/rental dates are DateTime rows from the General column and are written
			// back last. They are still copied for trade-ins.
			parent.LeaseRentalAddDate = ((DateTime)(newcol.GetDetail(WholegoodDetail.eDetailRow.LeaseRentalAddDate)));
			parent.LeaseRentalRemoveDate = ((DateTime)(newcol.GetDetail(WholegoodDetail.eDetailRow.LeaseRentalRemoveDate)));
		}
		/// <summary>
		/// Appends one row per parent field to newcol, in a fixed order: the General group first,
		/// then PowerTrain, then OtherSpecifications. That add order is the list order consumers
		/// see. Each row is created from a column, a row key, a value kind, a display caption and
		/// the parent's current value. The value kind and the parent property's type together
		/// decide what UpdateCollection must cast back to.
		/// </summary>
		private static void BuildCollection(Wholegood parent, WholegoodDetails newcol)
		{
			// Loaded once here so the fifteen user-defined rows can take their captions from
			// GetField(n).Description instead of fixed text.
			WGUserDefinedFields wguser = WGUserDefinedFields.GetWGUserDefinedFields();
			
			//general
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.General, WholegoodDetail.eDetailRow.FleetNumber, WholegoodDetail.eDetailType.String, "Fleet Number", parent.FleetNumber));
			// Lookup rows store the parent's ID values (CategoryID, GroupID, ClassID and the rest)
			// rather than display text, apart from New/Used, which holds the parent's string
			// value.
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.General, WholegoodDetail.eDetailRow.NewUsed, WholegoodDetail.eDetailType.Lookup, "New/Used", parent.NewUsed));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.General, WholegoodDetail.eDetailRow.Category, WholegoodDetail.eDetailType.Lookup, "Category", parent.CategoryID));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.General, WholegoodDetail.eDetailRow.Group, WholegoodDetail.eDetailType.Lookup, "Group", parent.GroupID));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.General, WholegoodDetail.eDetailRow.Class, WholegoodDetail.eDetailType.Lookup, "Class", parent.ClassID));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.General, WholegoodDetail.eDetailRow.Body, WholegoodDetail.eDetailType.String, "Body", parent.Body));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.General, WholegoodDetail.eDetailRow.Year, WholegoodDetail.eDetailType.String, "Year", parent.Year));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.General, WholegoodDetail.eDetailRow.Color, WholegoodDetail.eDetailType.String, "Color", parent.Color));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.General, WholegoodDetail.eDetailRow.LicensePlateState, WholegoodDetail.eDetailType.String, "License Plate State", parent.LicensePlateState));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.General, WholegoodDetail.eDetailRow.LicensePlateNumber, WholegoodDetail.eDetailType.String, "License Plate Number", parent.LicensePlateNumber));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.General, WholegoodDetail.eDetailRow.LicensePlateExpiration, WholegoodDetail.eDetailType.DateTime, "License Plate Expiration", parent.LicensePlateExp));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.General, WholegoodDetail.eDetailRow.Doors, WholegoodDetail.eDetailType.String, "Doors", parent.Doors));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.General, WholegoodDetail.eDetailRow.Trim, WholegoodDetail.eDetailType.String, "Trim", parent.Trim));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.General, WholegoodDetail.eDetailRow.Passengers, WholegoodDetail.eDetailType.String, "Passengers", parent.Passengers));
			// TwoDecimal rows wrap decimal properties; Miles, Hours and MSRP use this kind.
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.General, WholegoodDetail.eDetailRow.Miles, WholegoodDetail.eDetailType.TwoDecimal, "Miles", parent.Miles));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.General, WholegoodDetail.eDetailRow.Hours, WholegoodDetail.eDetailType.TwoDecimal, "Hours", parent.Hours));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.General, WholegoodDetail.eDetailRow.Condition, WholegoodDetail.eDetailType.Lookup, "Condition", parent.ConditionID));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.General, WholegoodDetail.eDetailRow.OrderDate, WholegoodDetail.eDetailType.DateTime, "Order Date", parent.OrderDate));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.General, WholegoodDetail.eDetailRow.OrderNumber, WholegoodDetail.eDetailType.String, "Order Number", parent.OrderNumber));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.General, WholegoodDetail.eDetailRow.ArrivalDate, WholegoodDetail.eDetailType.DateTime, "Arrival Date", parent.ArrivalDate));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.General, WholegoodDetail.eDetailRow.InServiceDate, WholegoodDetail.eDetailType.DateTime, "In Service Date", parent.InServiceDate));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.General, WholegoodDetail.eDetailRow.SoldDate, WholegoodDetail.eDetailType.DateTime, "Sold Date", parent.SoldDate));
            // Both lease/rental dates sit in the General column, after Sold Date and before MSRP.
            newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.General, WholegoodDetail.eDetailRow.LeaseRentalAddDate, WholegoodDetail.eDetailType.DateTime, "Lease/Rental Added Date", parent.LeaseRentalAddDate));
            newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.General, WholegoodDetail.eDetailRow.LeaseRentalRemoveDate, WholegoodDetail.eDetailType.DateTime, "Lease/Rental Removed Date", parent.LeaseRentalRemoveDate));
            newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.General, WholegoodDetail.eDetailRow.MSRP, WholegoodDetail.eDetailType.TwoDecimal, "MSRP", parent.Msrp));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.General, WholegoodDetail.eDetailRow.UserStatus, WholegoodDetail.eDetailType.Lookup, "User Status", parent.UserStatusID));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.General, WholegoodDetail.eDetailRow.DueDate, WholegoodDetail.eDetailType.DateTime, "Due Date", parent.DueDate));
			// The trade-in link is stored as the parent's TradeInID and typed as a Lookup row.
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.General, WholegoodDetail.eDetailRow.TradeInLink, WholegoodDetail.eDetailType.Lookup, "Trade In Link", parent.TradeInID));
			//power train
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.PowerTrain, WholegoodDetail.eDetailRow.Engine, WholegoodDetail.eDetailType.String, "Engine", parent.Engine));
			// Every PowerTrain row is a String row, matching the string casts in UpdateCollection.
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.PowerTrain, WholegoodDetail.eDetailRow.Cylinders, WholegoodDetail.eDetailType.String, "Cylinders", parent.Cylinders));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.PowerTrain, WholegoodDetail.eDetailRow.Horsepower, WholegoodDetail.eDetailType.String, "Horsepower", parent.Horsepower));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.PowerTrain, WholegoodDetail.eDetailRow.Displacement, WholegoodDetail.eDetailType.String, "Displacement", parent.Displacement));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.PowerTrain, WholegoodDetail.eDetailRow.FuelDelivery, WholegoodDetail.eDetailType.String, "Fuel Delivery", parent.FuelDelivery));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.PowerTrain, WholegoodDetail.eDetailRow.CompressionRatio, WholegoodDetail.eDetailType.String, "Compression Ratio", parent.CompressionRatio));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.PowerTrain, WholegoodDetail.eDetailRow.Torque, WholegoodDetail.eDetailType.String, "Torque", parent.Torque));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.PowerTrain, WholegoodDetail.eDetailRow.FuelType, WholegoodDetail.eDetailType.String, "Fuel Type", parent.FuelType));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.PowerTrain, WholegoodDetail.eDetailRow.Transmission, WholegoodDetail.eDetailType.String, "Transmission", parent.Transmission));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.PowerTrain, WholegoodDetail.eDetailRow.GearRatio, WholegoodDetail.eDetailType.String, "Gear Ratio", parent.GearRatio));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.PowerTrain, WholegoodDetail.eDetailRow.DriveType, WholegoodDetail.eDetailType.String, "Drive Type", parent.DriveType));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.PowerTrain, WholegoodDetail.eDetailRow.RearPTORPM, WholegoodDetail.eDetailType.String, "Rear PTO RPM", parent.RearPTORPM));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.PowerTrain, WholegoodDetail.eDetailRow.RearPTOHP, WholegoodDetail.eDetailType.String, "Rear PTO HP", parent.RearPTOHP));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.PowerTrain, WholegoodDetail.eDetailRow.MidPTORPM, WholegoodDetail.eDetailType.String, "Mid PTO RPM", parent.MidPTORPM));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.PowerTrain, WholegoodDetail.eDetailRow.MidPTOHP, WholegoodDetail.eDetailType.String, "Mid PTO HP", parent.MidPTOHP));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.PowerTrain, WholegoodDetail.eDetailRow.NumOfRemotes, WholegoodDetail.eDetailType.String, "# of Remotes", parent.NumOfRemotes));
			 //other specifications
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.OtherSpecifications, WholegoodDetail.eDetailRow.Length, WholegoodDetail.eDetailType.String, "Length", parent.Length));
			// The fixed OtherSpecifications rows are all String rows and come before the
			// user-defined ones.
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.OtherSpecifications, WholegoodDetail.eDetailRow.Width, WholegoodDetail.eDetailType.String, "Width", parent.Width));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.OtherSpecifications, WholegoodDetail.eDetailRow.Height, WholegoodDetail.eDetailType.String, "Height", parent.Height));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.OtherSpecifications, WholegoodDetail.eDetailRow.DryWeight, WholegoodDetail.eDetailType.String, "Dry Weight", parent.DryWeight));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.OtherSpecifications, WholegoodDetail.eDetailRow.WetWeight, WholegoodDetail.eDetailType.String, "Wet Weight", parent.WetWeight));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.OtherSpecifications, WholegoodDetail.eDetailRow.WheelBase, WholegoodDetail.eDetailType.String, "Wheel Base", parent.WheelBase));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.OtherSpecifications, WholegoodDetail.eDetailRow.ROPS, WholegoodDetail.eDetailType.String, "ROPS", parent.Rops));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.OtherSpecifications, WholegoodDetail.eDetailRow.HitchCategory, WholegoodDetail.eDetailType.String, "Hitch Category", parent.HitchCategory));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.OtherSpecifications, WholegoodDetail.eDetailRow.HitchLiftCapacity, WholegoodDetail.eDetailType.String, "Hitch Lift Capacity", parent.HitchLiftCapacity));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.OtherSpecifications, WholegoodDetail.eDetailRow.HitchLiftCapAt24, WholegoodDetail.eDetailType.String, "Hitch Lift Cap. at 24", parent.HitchLiftCapat24));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.OtherSpecifications, WholegoodDetail.eDetailRow.FrontTires, WholegoodDetail.eDetailType.String, "Front Tires", parent.FrontTires));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.OtherSpecifications, WholegoodDetail.eDetailRow.RearTires, WholegoodDetail.eDetailType.String, "Rear Tires", parent.RearTires));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.OtherSpecifications, WholegoodDetail.eDetailRow.Brakes, WholegoodDetail.eDetailType.String, "Brakes", parent.Brakes));
			// For user-defined rows the caption is the description stored for field n. For
			// example, row UserDefined1 takes GetField(1).Description, and the value comes from
			// parent.UserDefined1.
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.OtherSpecifications, WholegoodDetail.eDetailRow.UserDefined1, WholegoodDetail.eDetailType.String, wguser.GetField(1).Description, parent.UserDefined1));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.OtherSpecifications, WholegoodDetail.eDetailRow.UserDefined2, WholegoodDetail.eDetailType.String, wguser.GetField(2).Description, parent.UserDefined2));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.OtherSpecifications, WholegoodDetail.eDetailRow.UserDefined3, WholegoodDetail.eDetailType.String, wguser.GetField(3).Description, parent.UserDefined3));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.OtherSpecifications, WholegoodDetail.eDetailRow.UserDefined4, WholegoodDetail.eDetailType.String, wguser.GetField(4).Description, parent.UserDefined4));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.OtherSpecifications, WholegoodDetail.eDetailRow.UserDefined5, WholegoodDetail.eDetailType.String, wguser.GetField(5).Description, parent.UserDefined5));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.OtherSpecifications, WholegoodDetail.eDetailRow.UserDefined6, WholegoodDetail.eDetailType.String, wguser.GetField(6).Description, parent.UserDefined6));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.OtherSpecifications, WholegoodDetail.eDetailRow.UserDefined7, WholegoodDetail.eDetailType.String, wguser.GetField(7).Description, parent.UserDefined7));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.OtherSpecifications, WholegoodDetail.eDetailRow.UserDefined8, WholegoodDetail.eDetailType.String, wguser.GetField(8).Description, parent.UserDefined8));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.OtherSpecifications, WholegoodDetail.eDetailRow.UserDefined9, WholegoodDetail.eDetailType.String, wguser.GetField(9).Description, parent.UserDefined9));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.OtherSpecifications, WholegoodDetail.eDetailRow.UserDefined10, WholegoodDetail.eDetailType.String, wguser.GetField(10).Description, parent.UserDefined10));
			// Fields 11 and 12 switch to DateTime rows, fed from DateTime properties on the
			// parent.
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.OtherSpecifications, WholegoodDetail.eDetailRow.UserDefined11, WholegoodDetail.eDetailType.DateTime, wguser.GetField(11).Description, parent.UserDefined11));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.OtherSpecifications, WholegoodDetail.eDetailRow.UserDefined12, WholegoodDetail.eDetailType.DateTime, wguser.GetField(12).Description, parent.UserDefined12));
			// Fields 13 to 15 are Decimal rows, not TwoDecimal, and are fed from decimal
			// properties on the parent.
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.OtherSpecifications, WholegoodDetail.eDetailRow.UserDefined13, WholegoodDetail.eDetailType.Decimal, wguser.GetField(13).Description, parent.UserDefined13));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.OtherSpecifications, WholegoodDetail.eDetailRow.UserDefined14, WholegoodDetail.eDetailType.Decimal, wguser.GetField(14).Description, parent.UserDefined14));
			newcol.Add(WholegoodDetail.GetWholegoodDetail(WholegoodDetail.eDetailColumn.OtherSpecifications, WholegoodDetail.eDetailRow.UserDefined15, WholegoodDetail.eDetailType.Decimal, wguser.GetField(15).Description, parent.UserDefined15));
		}
		//static methods
		internal static WholegoodDetails NewWholegoodDetails(Wholegood parent)
		{
			// Goes through the private constructor, so the new list is already marked as a CSLA
			// child.
			WholegoodDetails newcol = new WholegoodDetails();
			// Turning notifications off stops BuildCollection's many Add calls from raising a
			// ListChanged event for each row.
			newcol.RaiseListChangedEvents = false;
			// Fills the list from parent's current property values.
			BuildCollection(parent, newcol);

			// Notifications are switched back on only after every row is in place.
			newcol.RaiseListChangedEvents = true;

			// The returned list holds one row per field that BuildCollection adds.
			return newcol;
		}
		/// <summary>
		/// Builds the list the same way NewWholegoodDetails does: from parent's current values,
		/// with notifications off while filling.
		/// </summary>
		internal static WholegoodDetails GetWholegoodDetails(Wholegood parent)
		{
			// Created through the private constructor, so it is a child list.
			WholegoodDetails newcol = new WholegoodDetails();
			// Off during the build so the adds raise no ListChanged events.
			newcol.RaiseListChangedEvents = false;
			// Rows are created in BuildCollection's fixed order.
			BuildCollection(parent, newcol);
			// Restored once the list is complete.
			newcol.RaiseListChangedEvents = true;

			// The caller receives the filled child list.
			return newcol;
		}
		/// <summary>
		/// Private, so lists can only be made by the two factory methods, which always fill them.
		/// </summary>
		private WholegoodDetails()
		{			
			// Marks the list as a CSLA child, so it is saved as part of its parent rather than on
			// its own.
			MarkAsChild();
		}
		//update
		internal void Update()
		{
			// Walks the current rows in list order and calls Update on each one, passing nothing
			// from the list itself.
			foreach(WholegoodDetail det in this)
				det.Update();
		}
	}
}
