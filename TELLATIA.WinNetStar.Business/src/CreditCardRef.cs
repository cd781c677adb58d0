/*
 * Holds one read-only row of the GetCreditCardRefs result, built only by the owning list through
 * GetCreditCardRef while that list reads its data reader. The object copies the three columns into
 * fields once and exposes them through getters with no setters.
 */
using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// CreditCardRef (read only object): one credit card type of a location and its GL account.
    /// </summary>
    [Serializable()]
    public class CreditCardRef : ReadOnlyBase<CreditCardRef>
    {
        #region Business Methods

        private int _id;
        private string _programName = string.Empty;
        private int _glAccountId;

        public int Id
        {
            get { return _id; }
        }

        public string ProgramName
        {
            get { return _programName; }
        }

        public int GlAccountId
        {
            get { return _glAccountId; }
        }

        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion

        #region Factory Methods

        internal static CreditCardRef GetCreditCardRef(SafeDataReader dr)
        {
            return new CreditCardRef(dr);
        }

        private CreditCardRef(SafeDataReader dr)
        {
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            // SafeDataReader returns 0 for a NULL integer column and an empty string for a NULL
            // text column, so a missing GL account reads as 0.
            _id = dr.GetInt32("ID");
            _programName = dr.GetString("ProgramName");
            _glAccountId = dr.GetInt32("GLAccount_ID");
        }

        #endregion
    }
}
