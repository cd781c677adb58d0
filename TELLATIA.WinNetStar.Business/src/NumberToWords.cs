using System;
using System.Globalization;
using System.Text;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Writes a check amount in words, for example 1234.56 as
    /// "One Thousand Two Hundred Thirty-Four and 56/100 Dollars".
    /// </summary>
    public class NumberToWords
    {
        private static readonly string[] _ones = { "Zero", "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine", "Ten",
            "Eleven", "Twelve", "Thirteen", "Fourteen", "Fifteen", "Sixteen", "Seventeen", "Eighteen", "Nineteen" };
        private static readonly string[] _tens = { "", "", "Twenty", "Thirty", "Forty", "Fifty", "Sixty", "Seventy", "Eighty", "Ninety" };
        private static readonly string[] _scales = { "", " Thousand", " Million", " Billion", " Trillion" };

        /// <summary>
        /// Only English words are held, so every culture gets them; disregardlanguage asks for the
        /// fixed text, which is the same. The amount is rounded to cents and its sign dropped.
        /// </summary>
        public string ConvertDollarsToWords(decimal amount, CultureInfo culture, bool disregardlanguage)
        {
            amount = Math.Abs(Math.Round(amount, 2, MidpointRounding.AwayFromZero));
            long dollars = (long)decimal.Truncate(amount);
            int cents = (int)((amount - dollars) * 100);
            return WholeNumberToWords(dollars) + " and " + cents.ToString("00", CultureInfo.InvariantCulture) + "/100 Dollars";
        }

        private static string WholeNumberToWords(long number)
        {
            if (number == 0)
                return _ones[0];
            StringBuilder words = new StringBuilder();
            // Groups of three digits, from the highest scale down; empty groups are skipped.
            for (int scale = _scales.Length - 1; scale >= 0; scale--)
            {
                long divisor = (long)Math.Pow(1000, scale);
                int group = (int)(number / divisor % 1000);
                if (group == 0)
                    continue;
                if (words.Length > 0)
                    words.Append(' ');
                words.Append(HundredsToWords(group)).Append(_scales[scale]);
            }
            return words.ToString();
        }

        private static string HundredsToWords(int number)
        {
            StringBuilder words = new StringBuilder();
            if (number >= 100)
            {
                words.Append(_ones[number / 100]).Append(" Hundred");
                number %= 100;
                if (number > 0)
                    words.Append(' ');
            }
            if (number >= 20)
            {
                words.Append(_tens[number / 10]);
                if (number % 10 > 0)
                    words.Append('-').Append(_ones[number % 10]);
            }
            else if (number > 0)
            {
                words.Append(_ones[number]);
            }
            return words.ToString();
        }
    }
}
