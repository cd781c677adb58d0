/*
 * Loads all rows from GetCSPS_BuyBackTypes into a CSLA editable list of CSPS_Config_BuyBackType
 * children, looks them up by code, and writes pending changes back in one pass.
 * GetCSPS_Config_BuyBackTypes goes through the data portal to DataPortal_Fetch. Saving reaches
 * DataPortal_Update, which shares one open connection across each child's DeleteSelf, Insert or
 * Update.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class CSPS_Config_BuyBackTypes : BusinessListBase<CSPS_Config_BuyBackTypes, CSPS_Config_BuyBackType>
    {

        /// <summary>
        /// Scans the list in order and returns the first item whose Code equals code under
        /// case-sensitive string equality, or null when none matches. Codes set through the
        /// property are trimmed but the argument is not, so " A" does not find "A".
        /// </summary>
        public CSPS_Config_BuyBackType FindByCode(string code)
        {
            foreach (CSPS_Config_BuyBackType item in this)
            {
                if (item.Code == code)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Runs when a bound control adds a row; the new item starts empty, with its Description
        /// rule already broken.
        /// </summary>
        protected override object AddNewCore()
        {
            CSPS_Config_BuyBackType item = CSPS_Config_BuyBackType.NewCSPS_Config_BuyBackType();
            Add(item);
            return item;
        }

        #region " Factory Methods "

        private CSPS_Config_BuyBackTypes()
        { /* require use of factory methods */ }

        public static CSPS_Config_BuyBackTypes NewCSPS_Config_BuyBackTypes()
        {
            return new CSPS_Config_BuyBackTypes();
        }

        public static CSPS_Config_BuyBackTypes GetCSPS_Config_BuyBackTypes()
        {
            // The empty criteria mean the whole table is always loaded; the criteria type is what
            // routes the data portal to DataPortal_Fetch.
            return DataPortal.Fetch<CSPS_Config_BuyBackTypes>(new FilterCriteria());
        }
        #endregion

        #region " Data Access "

        [Serializable()]
        private class FilterCriteria
        {
            public FilterCriteria()
            {
            }
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Bound controls are not told about each added row while events are off; they are
            // switched back on after the connection is closed.
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                this.ExecuteFetch(cn, criteria);
            }
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandTimeout = 0;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "GetCSPS_BuyBackTypes";
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        Add(CSPS_Config_BuyBackType.GetCSPS_Config_BuyBackType(dr));
                    }
                }

            }
        }

        /// <summary>
        /// Removed rows are deleted first, then new rows are inserted and changed rows updated.
        /// </summary>
        protected override void DataPortal_Update()
        {
            this.RaiseListChangedEvents = false;
            // delete each removed child object, then call Insert() or Update() on the others
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // Deleting first matters because rows are keyed by Code: a removed "A" is deleted
                // before a newly added "A" is inserted, so the new row survives.
                foreach (CSPS_Config_BuyBackType obj in DeletedList)
                    obj.DeleteSelf(cn);
                // Clearing keeps a later save from deleting these rows again.
                DeletedList.Clear();
                foreach (CSPS_Config_BuyBackType obj in this)
                {
                    // Unchanged children return immediately from Insert or Update, so only edited
                    // or added rows reach the database.
                    if (obj.IsNew)
                        obj.Insert(cn, this);
                    else
                        obj.Update(cn, this);
                }
            }

            this.RaiseListChangedEvents = true;

        }

        #endregion

    }
}
