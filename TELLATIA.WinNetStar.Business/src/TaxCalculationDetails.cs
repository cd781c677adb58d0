/*
 * Holds an editable list of TaxCalculationDetail children and loads and saves it through the CSLA
 * data portal. GetTaxCalculationDetails fetches every row the GetTaxCalculationDetails procedure
 * returns. Saving deletes removed children and then inserts new ones and updates existing ones,
 * all on one connection.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class TaxCalculationDetails : BusinessListBase<TaxCalculationDetails, TaxCalculationDetail>
    {

        #region Business Methods

        /// <summary>
        /// Lets data binding add a blank child; it starts new, so the next save inserts it.
        /// </summary>
        protected override object AddNewCore()
        {
            TaxCalculationDetail item = TaxCalculationDetail.NewTaxCalculationDetail();
            Add(item);
            return item;
        }
        #endregion

        #region Constructor

        private TaxCalculationDetails()
        { /* require use of factory method */ }

        #endregion

        #region Factory Methods

        public static TaxCalculationDetails NewTaxCalculationDetails()
        {
            return new TaxCalculationDetails();
        }

        public static TaxCalculationDetails GetTaxCalculationDetails()
        {
            // The empty FilterCriteria only selects which DataPortal_Fetch runs; no filter value
            // is passed to the procedure.
            return DataPortal.Fetch<TaxCalculationDetails>(new FilterCriteria());
        }
        #endregion

        #region Data Access

        [Serializable()]
        private class FilterCriteria
        {


            public FilterCriteria()
            {

            }
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Events are suspended while loading and turned back on after the connection is
            // closed.
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {

            using (SqlCommand cm = cn.CreateCommand())
            {

                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "GetTaxCalculationDetails";
                // A CommandTimeout of 0 means the call never times out on the client side.
                cm.CommandTimeout = 0;

                // SafeDataReader wraps the raw reader, and each row becomes one child through the
                // child type's factory.
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                        Add(TaxCalculationDetail.GetTaxCalculationDetail(dr));
                }

            }
        }

        protected override void DataPortal_Update()
        {
            this.RaiseListChangedEvents = false;

            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();

                // Removed children are deleted first, and the deleted list is then emptied so they
                // are not sent twice.
                foreach (TaxCalculationDetail deleted in DeletedList)
                    deleted.DeleteSelf(cn);

                DeletedList.Clear();

                foreach (TaxCalculationDetail item in this)
                {
                    // IsNew decides whether each remaining child is inserted or updated.
                    if (item.IsNew)
                        item.Insert(cn, this);
                    else
                        item.Update(cn, this);
                }

            }

            this.RaiseListChangedEvents = true;
        }

        #endregion
    }
}
