/*
 * Declares the STAR message and ship-type choices and turns DateTime values into the fixed text
 * layouts written into outgoing STAR and Heritage fields.
 */
using System;
using System.Globalization;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// STAR message kinds and the date/time formats the BOD writers put into their messages.
    /// </summary>
    public class StarTypes
    {
        public enum eStarMessageType
        {
            PutMessage,
            ProcessMessage
        }

        public enum eStarOrderShipType
        {
            Dealer,
            Customer
        }

        #region Business Methods
        public string GetStarDateTime(DateTime value)
        {
            // The invariant culture keeps ASCII digits and the Gregorian calendar whatever the
            // thread culture is, and HH is 24-hour, so 2:05:09 p.m. is written as 14:05:09.
            return value.ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture);
        }
        public string GetStarDate(DateTime value)
        {
            return value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }
        public string GetHeritageDate(DateTime value)
        {
            // Same date as GetStarDate, but with no separators, so every value is exactly eight
            // digits.
            return value.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
        }
        public string GetHeritageTime(DateTime value)
        {
            return value.ToString("HHmmss", CultureInfo.InvariantCulture);
        }
        #endregion
    }
}
