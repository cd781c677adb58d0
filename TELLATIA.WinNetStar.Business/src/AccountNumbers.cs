using System;
using System.Data;
#if !CSLA_NETCORE
using System.Data.SqlClient;
#endif
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// AccountNumbers (editable root list).<br/>
    /// The stored account and card numbers of one parent (for example a customer).
    /// </summary>
    /// <remarks>
    /// The items of the collection are <see cref="AccountNumber"/> objects.
    /// </remarks>
    [Serializable]
    public class AccountNumbers : BusinessListBase<AccountNumbers, AccountNumber>
    {
        /// <summary>
        /// The kind of record the numbers belong to; stored by name in the ParentType column.
        /// </summary>
        public enum ParentTypeEnum
        {
            Customer
        }

        #region Business Methods

        /// <summary>
        /// The number whose stored card token is the given one, or null.
        /// </summary>
        public AccountNumber GetByTokenID(string token)
        {
            foreach (AccountNumber item in this)
            {
                if (item.CreditCardToken == token)
                    return item;
            }
            return null;
        }

        protected override object AddNewCore()
        {
            AccountNumber item = AccountNumber.NewAccountNumber();
            Add(item);
            return item;
        }

        #endregion

        #region Factory Methods

        private AccountNumbers()
        { /* require use of factory methods */ }

        /// <summary>
        /// Loads the numbers of the given parent.
        /// </summary>
        public static AccountNumbers GetAccountNumbers(ParentTypeEnum parentType, int parentID)
        {
            return DataPortal.Fetch<AccountNumbers>(new Criteria(parentType, parentID));
        }

        #endregion

        #region Data Access

        [Serializable]
        private class Criteria
        {
            public ParentTypeEnum ParentType;
            public int ParentID;

            public Criteria(ParentTypeEnum parentType, int parentID)
            {
                ParentType = parentType;
                ParentID = parentID;
            }
        }

        private void DataPortal_Fetch(Criteria criteria)
        {
            RaiseListChangedEvents = false;
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (var cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "GetAccountNumbers";
                    cm.Parameters.AddWithValue("@ParentType", criteria.ParentType.ToString());
                    cm.Parameters.AddWithValue("@ParentID", criteria.ParentID);
                    using (var dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        while (dr.Read())
                            Add(AccountNumber.GetAccountNumber(dr));
                    }
                }
            }
            RaiseListChangedEvents = true;
        }

        protected override void DataPortal_Update()
        {
            RaiseListChangedEvents = false;
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (var tr = cn.BeginTransaction())
                {
                    try
                    {
                        foreach (AccountNumber item in DeletedList)
                            item.DeleteSelf(tr);
                        DeletedList.Clear();

                        foreach (AccountNumber item in this)
                        {
                            if (item.IsNew)
                                item.Insert(tr, this);
                            else
                                item.Update(tr, this);
                        }
                        tr.Commit();
                    }
                    catch
                    {
                        tr.Rollback();
                        throw;
                    }
                }
            }
            RaiseListChangedEvents = true;
        }

        #endregion
    }
}
