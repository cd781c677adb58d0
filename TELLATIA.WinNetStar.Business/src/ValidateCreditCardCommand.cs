using System;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Works out a card brand from its prefix and checks the Luhn checksum.
    /// </summary>
    public class ValidateCreditCardCommand
    {
        #region math functions

        /// <summary>
        /// Checks the credit card type based on its format.
        /// </summary>
        /// <param name="sCreditCardNumber">The credit card number.</param>
        /// <returns>the search string verification.</returns>
        public string CreditCardType(string sCreditCardNumber)
        {
            string wsTmp = sCreditCardNumber;
            double lRet = 0;
            //remove spaces and dashes from the string
            wsTmp = wsTmp.Replace(" ", "").Replace("-", "");
            // X padding becomes 0 so padded numbers still parse as numeric. Throws if the input is
            // null.
            wsTmp = wsTmp.Replace("x", "0").Replace("X", "0");
            //returns false if it contains anything other than only numbers.
            //we can use the return to tell if we have a Farm Plan or Rabo AgriFinance, both begin with numbers
            //however if we find that the characters that are in there are X, which for both are use as padding,
            //they can go through with the rest of the logic, which will do the correct work
            if (double.TryParse(wsTmp, out lRet) == false)
                return "Unknown";

            if (wsTmp.Length < 5)
            {
                return "Unknown";
            }

            // Any 10-digit number is returned as Farm Plan before any prefix is checked.
            if (wsTmp.Length == 10)
            {
                return "Farm Plan";
            }

            // Checks the raw input length, before spaces, dashes and X are removed.
            if (sCreditCardNumber.Length == 5 | sCreditCardNumber.Length == 6)
            {
                return "RaboAgri-Finance";
            }
            // The order matters: two-digit prefixes, then four-digit, then three-digit, then
            // one-digit. A 3 that matches nothing earlier falls through to JCB.
            switch (wsTmp.Substring(0, 2))
            {
                case "34":
                case "37":
                    return "American Express";
                case "36":
                    return "Diners Club";
                case "38":
                    return "Carte Blanche";

                case "51":
                case "52":
                case "53":
                case "54":
                case "55":
                    return "Master Card";
            }
            switch (wsTmp.Substring(0, 4))
            {
                case "2014":
                case "2149":
                    return "EnRoute";
                case "2131":
                case "1800":
                    return "JCB";
                case "6011":
                    return "Discover";
            }
            switch (wsTmp.Substring(0, 3))
            {
                case "300":
                case "301":
                case "302":
                case "303":
                case "304":
                case "305":
                    return "American Diners Club";
            }
            switch (wsTmp.Substring(0, 1))
            {
                case "3":
                    return "JCB";
                case "4":
                    return "Visa";
                default:
                    return "Unknown";
            }
        }

        /// <summary>
        /// tests the number in the credit card certificate to see if the follow the formula
        /// </summary>
        /// <param name="cardNumber">The card number.</param>
        /// <returns>true if it passes the formula or false if it does not</returns>
        public bool PassesLuhnTest(string cardNumber)
        {
            // remove all dashes and spaces
            cardNumber = cardNumber.Replace("-", "").Replace(" ", "");

            // Numbers shorter than 10 digits always fail. Any character that is not a digit makes
            // int.Parse throw.
            if (cardNumber.Length < 10)
                return false;

            // get digits
            int[] digits = new int[cardNumber.Length];
            for (int i = 0; i < cardNumber.Length; i++)
            {
                digits[i] = int.Parse(cardNumber.Substring(i, 1));
            }

            int sum = 0;
            bool doublethis = false;
            // Starting from the rightmost digit, every second digit is doubled, and a doubled
            // result above 9 has 9 taken off. Example: 7 doubled is 14, which becomes 5.
            for (int i = digits.Length - 1; i >= 0; i--)
            {
                int thisDigit = digits[i];

                if (doublethis)
                {
                    thisDigit *= 2;
                    if (thisDigit > 9) { thisDigit -= 9; }
                }

                sum += thisDigit;

                // double every odd digit and flip flop doublethis
                doublethis = !doublethis;
            }

            // Passes only when the total is a multiple of 10. Example: 79927398713 adds up to 70
            // and passes.
            return (sum % 10 == 0);
        }

        #endregion
    }
}
