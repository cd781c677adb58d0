using System;
using System.Data;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Represents a collection of <see cref="TaxLimitType" /> objects.
    /// </summary>
    [Serializable()]
    public class TaxLimitTypes : Csla.BusinessListBase<TaxLimitTypes, TaxLimitType>
    {
        #region Factory Methods

        /// <summary>
        /// Used by data binding when a grid adds a row; the new child joins the list at once.
        /// </summary>
        protected override object AddNewCore()
        {
            TaxLimitType taxLimitType = TaxLimitType.NewTaxLimitType();
            this.Add(taxLimitType);
            return taxLimitType;
        }

        /// <summary>
        /// Factory method. Creates a new <see cref="TaxLimitTypes" /> collection.
        /// </summary>
        /// <returns>A reference to the created <see cref="TaxLimitTypes" /> collection.</returns>
        private TaxLimitTypes() { }

        public static TaxLimitTypes NewTaxLimitTypes()
        {
            return new TaxLimitTypes();
        }

        /// <summary>
        /// Factory method. Loads a <see cref="TaxLimitTypes" /> collection.
        /// </summary>
        /// <returns>A reference to the fetched <see cref="TaxLimitTypes" /> collection.</returns>
        public static TaxLimitTypes GetTaxLimitTypes()
        {
            return Csla.DataPortal.Fetch<TaxLimitTypes>(new FilterCriteria());
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Loads a <see cref="TaxLimitTypes" /> collection.
        /// </summary>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Notifications are turned off during the bulk load and turned back on after; an
            // exception skips the re-enable.
            this.RaiseListChangedEvents = false;
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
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
                cm.CommandText = "GetTaxLimitTypes";
                cm.CommandTimeout = 0;
                using (Csla.Data.SafeDataReader dr = new Csla.Data.SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        this.Add(TaxLimitType.GetTaxLimitType(dr));
                    }
                }
            }
        }

        /// <summary>
        /// Updates in the database all changes made to the <see cref="TaxLimitTypes" /> collection.
        /// </summary>
        protected override void DataPortal_Update()
        {
            // All saves share one connection with no transaction, so a failure partway leaves the
            // earlier deletes and saves committed.
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();

                // loop through list of deleted objects and call self-delete (not immediate-delete)
                foreach (TaxLimitType taxLimitType in DeletedList)
                    taxLimitType.DeleteSelf(cn);

                // all deletions completed so now clear the list of deleted objects
                DeletedList.Clear();

                #region SaveVerbose
                foreach (TaxLimitType taxLimitType in this)
                {
                    // New rows are inserted and the rest updated; each child skips the call when
                    // it has no changes.
                    if (taxLimitType.IsNew)
                    {
                        taxLimitType.Insert(cn);
                    }
                    else
                    {
                        taxLimitType.Update(cn);
                    }
                }
                #endregion
            }
            this.RaiseListChangedEvents = true;
        }

        #endregion

        #region Nested types
        [Serializable()]
        private class FilterCriteria
        {
            public FilterCriteria()
            {
               
            }
        }
        #endregion

    }
}
