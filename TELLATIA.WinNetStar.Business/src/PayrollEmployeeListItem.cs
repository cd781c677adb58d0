/*
 * Holds one read-only row of a company's payroll employee list: the party id, the person's name,
 * and the direct deposit account type, routing number, account number and ACH individual id. The
 * private constructor reads every value once from the current reader row. Only getters are
 * exposed, so an item can be built only through GetPayrollEmployeeListItem, which the list's fetch
 * calls.
 */
using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// One payroll employee of a company list, with the data a direct deposit entry needs.
    /// </summary>
    [Serializable()]
    public class PayrollEmployeeListItem : ReadOnlyBase<PayrollEmployeeListItem>
    {
        /// <summary>
        /// The row id is not exposed as a property; it serves only as the identity returned by
        /// GetIdValue.
        /// </summary>
        private int _id;
        private int _partyID;
        private string _personName = string.Empty;
        private string _directDepositAcctType = string.Empty;
        private string _directDepositBankRouting = string.Empty;
        private string _directDepositBankAcctNumber = string.Empty;
        private string _aCHIndividualIDNumber = string.Empty;

        public int PartyID
        {
            get { return _partyID; }
        }

        public string PersonName
        {
            get { return _personName; }
        }

        /// <summary>
        /// Checking or Savings.
        /// </summary>
        public string DirectDepositAcctType
        {
            get { return _directDepositAcctType; }
        }

        public string DirectDepositBankRouting
        {
            get { return _directDepositBankRouting; }
        }

        public string DirectDepositBankAcctNumber
        {
            get { return _directDepositBankAcctNumber; }
        }

        public string ACHIndividualIDNumber
        {
            get { return _aCHIndividualIDNumber; }
        }

        /// <summary>
        /// CSLA uses this value as the object's identity.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        internal static PayrollEmployeeListItem GetPayrollEmployeeListItem(SafeDataReader dr)
        {
            return new PayrollEmployeeListItem(dr);
        }

        /// <summary>
        /// Reads only the current row, and the caller advances the reader. SafeDataReader returns
        /// empty strings or zero for null columns, so no field is left null.
        /// </summary>
        private PayrollEmployeeListItem(SafeDataReader dr)
        {
            _id = dr.GetInt32("ID");
            _partyID = dr.GetInt32("Party_ID");
            _personName = dr.GetString("PersonName");
            _directDepositAcctType = dr.GetString("DirectDepositAcctType");
            _directDepositBankRouting = dr.GetString("DirectDepositBankRouting");
            _directDepositBankAcctNumber = dr.GetString("DirectDepositBankAcctNumber");
            _aCHIndividualIDNumber = dr.GetString("ACHIndividualIDNumber");
        }
    }
}
