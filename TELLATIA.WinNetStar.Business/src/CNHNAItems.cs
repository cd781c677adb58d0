/*
 * Loads a read-only list of text lines for one location. GetCNHNAItems checks CanGetObject, then
 * passes the location id through the CSLA data portal to DataPortal_Fetch. DataPortal_Fetch opens
 * a connection and lets ExecuteFetch run GetSalesInventoryCNHNA, wrapping each row as a CNHNAItem
 * that holds an id and one line of text.
 */
using System;
using System.Data.SqlClient;
using System.Text;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class CNHNAItems : ReadOnlyListBase<CNHNAItems, CNHNAItem>
    {
        #region Authrization Rules
        /// <summary>
        /// Returns true with no condition, so the check in GetCNHNAItems always passes.
        /// </summary>
        public static bool CanGetObject()
        {
            return true;
        }

        #endregion

        #region Constructor/Factory Methods

        private CNHNAItems()
        { /* require use of factory methods */ }

        public static CNHNAItems GetCNHNAItems(int LocationID)
        {
            if (!CanGetObject())
            {
                throw new System.Security.SecurityException("User not authorized to view a CNHNAItems");
            }
            return DataPortal.Fetch<CNHNAItems>(new FilterCriteria(LocationID));
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Criteria for fetch
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public int LocationID = 0;

            public FilterCriteria(int locationID)
            {
                LocationID = locationID;
            }
        }
        /// <summary>
        /// Standard override for the fetch operation
        /// </summary>
        /// <param name="criteria"></param>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // This is the same load pattern as the other read-only lists. Events are paused and
            // the read-only lock is lifted so Add is allowed; both are restored after the
            // connection closes.
            this.RaiseListChangedEvents = false;
            this.IsReadOnly = false;

            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            this.IsReadOnly = true;

            this.RaiseListChangedEvents = true;
        }
        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                // Zero means the command has no timeout.
                cm.CommandTimeout = 0;
                cm.CommandText = "GetSalesInventoryCNHNA";

                cm.Parameters.AddWithValue("@LocationID", criteria.LocationID);
                
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Rows are appended in the order the procedure returns them.
                        this.Add(CNHNAItem.GetCNHNAItem(dr));
                    }
                }
            }
        }
        #endregion
    }

    [Serializable()]
    public class CNHNAItem : ReadOnlyBase<CNHNAItem>
    {
        #region Properties

        private int _id = 0;
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get
            {
                // Passing true makes CanReadProperty throw when read access is denied, instead of
                // returning false. AddAuthorizationRules registers no rules for this class.
                CanReadProperty("Id", true);
                return _id;
            }
        }

        private string _txtLine = string.Empty;
        public string TxtLine
        {
            get
            {
                CanReadProperty("TxtLine", true);
                return _txtLine;
            }
        }
        /// <summary>
        /// The identity comes from the ID column.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }




        #endregion

        #region Authorization Rules
        protected override void AddAuthorizationRules()
        {
        }

        #endregion

        #region Factory Methods

        internal static CNHNAItem GetCNHNAItem(SafeDataReader dr)
        {
            return new CNHNAItem(dr);
        }

        /// <summary>
        /// The object is filled from the reader's current row, so the caller must already have
        /// positioned the reader with Read.
        /// </summary>
        private CNHNAItem(SafeDataReader dr)
        {
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            FetchChildren(dr);
        }

        /// <summary>
        /// Both columns must be in the result set; SafeDataReader turns a null TxtLine into an
        /// empty string.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            _id = dr.GetInt32("ID");
            _txtLine = dr.GetString("TxtLine");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        #endregion
    }

  
}
