using System;
using System.Text;
using System.Data;
using Csla;
using Csla.Data;
#if !CSLA_NETCORE
using System.Data.SqlClient;
#endif

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// AccountType Name-Value list.<br/>
    /// </summary>
    [Serializable]
    public class AccountTypes : NameValueListBase<int, string>
    {
        #region Static Fields

        private static AccountTypes _list;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="AccountTypes"/> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private AccountTypes()
        { /* require use of factory methods */ }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Factory method. Loads a <see cref="AccountTypes"/> collection.
        /// </summary>
        /// <returns>A reference to the fetched <see cref="AccountTypes"/> object.</returns>
        public static AccountTypes GetAccountTypes()
        {
            if (_list == null)
                _list = DataPortal.Fetch<AccountTypes>(new Criteria(typeof(AccountTypes)));

            return _list;
        }

        /// <summary>
        /// static method. Loads a <see cref="AccountTypes"/> collection based on whether or not we're fetching manufacturer cards
        /// to prevent the addition of non-manufacturer cards to a Dealership account.
        /// </summary>
        /// <param name="locationid">The location ID of the dealership to check manufacturer cards for.</param>
        /// <param name="bManufacturerCardsOnly">whether or not to fetch manufacturer cards exclusively.</param>
        /// <returns>A reference to the fetched <see cref="AccountTypes"/> object.</returns>
        public static AccountTypes GetAccountTypes(int locationid, bool bManufacturerCardsOnly)
        {
            AccountTypes types = DataPortal.Fetch<AccountTypes>(new Criteria(typeof(AccountTypes)));

            MfgCreditPrograms mcps = MfgCreditPrograms.GetMfgCreditPrograms(locationid);
            if (mcps != null)
            {
                for (int index = types.Count-1; index > -1; index--)
                {
                    bool keep = false;
                    foreach (MfgCreditProgram mcp in mcps)
                    {
                        if (types[index].Value == mcp.ProgramName)
                        {
                            if (bManufacturerCardsOnly && (types[index].Value == "DOT Number" || types[index].Value == "American Express" || types[index].Value == "Visa" || types[index].Value == "MasterCard" || types[index].Value == "Discover"))
                            {
                                keep = false;
                                break;
                            }
                            else if(!(bManufacturerCardsOnly || (types[index].Value == "DOT Number" || types[index].Value == "American Express" || types[index].Value == "Visa" || types[index].Value == "MasterCard" || types[index].Value == "Discover")))
                            {
                                keep = false;
                                break;
                            }
                            keep = true;
                            break;
                        }
                    }
                    if (!keep)
                    {
                        try
                        {
                            types.RemoveAt(index);
                        }
                        catch
                        {
                            //keeps the error from occuring when we try to delete an existing record
                        }
                    }
                }
            }
            return types;
        }

        /// <summary>
        /// Clears the in-memory <see cref="AccountTypes"/> list so it is reloaded on the next request.
        /// </summary>
        public static void InvalidateCache()
        {
            _list = null;
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Loads a <see cref="AccountTypes"/> collection from the database.
        /// </summary>
        protected override void DataPortal_Fetch(object criteria)
        {
            RaiseListChangedEvents = false;
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                using (var cm = cn.CreateCommand())
                {
                    cn.Open();
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "GetAccountTypes";
                    using (var dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        IsReadOnly = false;
                        while (dr.Read())
                        {
                            Add(new NameValuePair(
                                dr.GetInt32("ID"),
                                dr.GetString("Account_Type_Name")));
                        }
                    }
                }
            }
            RaiseListChangedEvents = true;
        }

        #endregion
    }
}
