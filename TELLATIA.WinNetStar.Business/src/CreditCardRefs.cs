using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// CreditCardRefs (read only list of <see cref="CreditCardRef"/>): the credit card types a
    /// location takes, each with the GL account its payments post to.
    /// </summary>
    [Serializable()]
    public class CreditCardRefs : ReadOnlyListBase<CreditCardRefs, CreditCardRef>
    {
        #region Business Methods

        /// <summary>
        /// Returns the card with the given id (a document's CCType), or null if the location has none.
        /// </summary>
        public CreditCardRef GetItem(int id)
        {
            foreach (CreditCardRef item in this)
            {
                if (item.Id == id)
                    return item;
            }
            return null;
        }

        #endregion

        #region Factory Methods

        private CreditCardRefs()
        { /* require use of factory methods */
        }

        public static CreditCardRefs GetCreditCardRefs(int locationid)
        {
            return DataPortal.Fetch<CreditCardRefs>(new FilterCriteria(locationid));
        }

        #endregion

        #region Data Access

        [Serializable()]
        private class FilterCriteria
        {
            public int LocationID;

            public FilterCriteria(int locationid)
            {
                LocationID = locationid;
            }
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            RaiseListChangedEvents = false;
            IsReadOnly = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "GetCreditCardRefs";
                    cm.Parameters.AddWithValue("@Location_ID", criteria.LocationID);
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        while (dr.Read())
                        {
                            Add(CreditCardRef.GetCreditCardRef(dr));
                        }
                    }
                }
            }
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        #endregion
    }
}
