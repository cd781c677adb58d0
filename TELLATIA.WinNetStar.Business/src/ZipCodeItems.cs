/*
 * Editable list of ZipCodeItem children that loads from and saves to the zip code stored
 * procedures. NewZipCodeItems returns an empty list without touching the database. The two
 * GetZipCodeItems overloads go through the data portal with a FilterCriteria whose ZipCode selects
 * either every row or the rows for one zip code. Saving the list reaches DataPortal_Update, which
 * deletes removed items first and then inserts new items or updates existing ones over one open
 * connection.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;
using System.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class ZipCodeItems : BusinessListBase<ZipCodeItems, ZipCodeItem>
    {
        #region Factory Methods

        private ZipCodeItems()
        { /* require use of factory methods */ }

        public static ZipCodeItems NewZipCodeItems()
        {
            return new ZipCodeItems();
        }

        /// <summary>
        /// An empty criteria zip code makes ExecuteFetch run the unfiltered procedure and load
        /// every zip code row.
        /// </summary>
        public static ZipCodeItems GetZipCodeItems()
        {
            return DataPortal.Fetch<ZipCodeItems>(new FilterCriteria());
        }

        public static ZipCodeItems GetZipCodeItems(string zipCode)
        {
            return DataPortal.Fetch<ZipCodeItems>(new FilterCriteria(zipCode));
        }

        #endregion

        #region Data Access
        /// <summary>
        /// Public so callers can see the criteria type. ZipCode defaults to empty, which means no
        /// filter.
        /// </summary>
        [Serializable]
        public class FilterCriteria
        {
            public string ZipCode = string.Empty;

            public FilterCriteria()
            {
                ZipCode = string.Empty;
            }

            public FilterCriteria(string zipcode)
            {
                ZipCode = zipcode;
            }
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Silences ListChanged while rows are added, then turns it back on. The list itself
            // stays editable, unlike the read-only lists.
            RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                // Zero disables the command timeout, so loading the full zip code table waits for
                // as long as it takes.
                cm.CommandTimeout = 0;
                // Null and "" both choose the unfiltered procedure. A value such as "78701" runs
                // GetZipCodeItemsByZipCode with that parameter.
                if (string.IsNullOrEmpty(criteria.ZipCode))
                {
                    cm.CommandText = "GetZipCodeItems";
                }
                else
                {
                    cm.CommandText = "GetZipCodeItemsByZipCode";
                    cm.Parameters.AddWithValue("@ZipCode", criteria.ZipCode);
                }

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Each row becomes a fetched child that is clean and not new, so an
                        // unedited list saves nothing.
                        Add(ZipCodeItem.GetZipCodeItem(dr));
                    }
                }
            }
        }

        protected override void DataPortal_Update()
        {
            RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // Deletes run before any insert, so removing a zip code and adding it again in one
                // save deletes the old row before the new one is written.
                foreach (ZipCodeItem obj in DeletedList)
                    obj.DeleteSelf(cn);
                // Clearing the deleted list keeps the next save from issuing the same deletes
                // again.
                DeletedList.Clear();

                foreach (ZipCodeItem obj in this)
                {
                    // IsNew chooses between insert and update. Clean items return early inside
                    // either method, so only changed rows reach the database.
                    if (obj.IsNew)
                        obj.Insert(cn, this);
                    else
                        obj.Update(cn, this);
                }
            }
            RaiseListChangedEvents = true;
        }




        #endregion
    }
}
