/*
 * Date helpers that return midnight boundaries of weeks and months relative to a given date.
 */
using System;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// Static Class DateTimeEXtension
	/// </summary>
	public static class DateTimeExtensions
	{
		/// <summary>
		/// Steps back to the nearest startOfWeek day on or before dt. It does not go into the
		/// previous week when dt already falls on that day.
		/// </summary>
		public static DateTime StartOfLastWeek(this DateTime dt, DayOfWeek startOfWeek)
		{
			int diff = dt.DayOfWeek - startOfWeek;
			// DayOfWeek counts Sunday as 0. With a Monday start and dt on a Sunday, diff is 0 − 1
			// = −1, and adding 7 steps back 6 days to Monday.
			if (diff < 0)
			{
				diff += 7;
			}

			DateTime lastWeek = dt.AddDays(-1 * diff).Date;
			return lastWeek;
		}

		public static DateTime EndOfLastWeek(this DateTime dt, DayOfWeek startOfWeek)
		{
			DateTime lastWeek = StartOfLastWeek(dt, startOfWeek);
			// One day before the day StartOfLastWeek returns, at midnight.
			return lastWeek.AddDays(-1).Date;
		}
		/// <summary>
		/// Not an extension method. The result keeps midnight because it starts from day 1 of dt's
		/// month.
		/// </summary>
		public static DateTime StartOfLastMonth(DateTime dt)
		{
			DateTime firstMonth = new DateTime(dt.Year, dt.Month, 1);
			DateTime lastMonth = firstMonth.AddMonths(-1);
			return lastMonth;
		}
		public static DateTime EndOfLastMonth(DateTime dt)
		{
			DateTime lastMonth = StartOfLastMonth(dt);
			lastMonth = lastMonth.AddMonths(1);
			// One month forward from the previous month's first day lands on the first day of dt's
			// month. One day back from there gives the last day of the previous month.
			return lastMonth.AddDays(-1);
		}


	}
}
