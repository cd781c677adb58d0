/*
 * Editable list of order types for one customer code. It is loaded by the GetCSPS_OrderTypes
 * procedure and saved row by row on one connection through the children's Insert, Update and
 * DeleteSelf. GetCSPS_Config_OrderTypesWithBlank appends an extra unsaved entry with code 0 to a
 * fetched list, and FindByCode looks entries up by Code.
 */
using System;
using System.Data.SqlTypes;
using Csla;
using Csla.Validation;
using Csla.Data;
using Csla.DataPortalClient;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class CSPS_Config_OrderTypes : BusinessListBase<CSPS_Config_OrderTypes, CSPS_Config_OrderType>
    {
        /// <summary>
        /// The key also includes the contract code, so two entries can share a Code; in that case
        /// the first one in list order is returned. Returns null when nothing matches.
        /// </summary>
        public CSPS_Config_OrderType FindByCode(int code)
        {
            foreach (CSPS_Config_OrderType item in this)
            {
                if (item.Code == code) { return item; }
            }
            return null;
        }

        #region Factory Methods

        override protected object AddNewCore()
        {
            CSPS_Config_OrderType item = CSPS_Config_OrderType.NewCSPS_Config_OrderType();
            Add(item);
            return item;
        }

        private CSPS_Config_OrderTypes() {  }

        public static CSPS_Config_OrderTypes NewCSPS_Config_OrderTypes()
        { return new CSPS_Config_OrderTypes(); }

        public static CSPS_Config_OrderTypes GetCSPS_Config_OrderTypes(string customerCode)
        {
            // The customer code travels in FilterCriteria and becomes the procedure's
            // @CustomerCode parameter.
            CSPS_Config_OrderTypes typesList = DataPortal.Fetch<CSPS_Config_OrderTypes>(new FilterCriteria(customerCode));
            return typesList;
        }

        public static CSPS_Config_OrderTypes GetCSPS_Config_OrderTypesWithBlank(string customerCode)
        {
            CSPS_Config_OrderTypes typesList = CSPS_Config_OrderTypes.GetCSPS_Config_OrderTypes(customerCode);
            // The entry is built locally rather than fetched, and it is added after the stored
            // rows, so it sits at the end of the list.
            CSPS_Config_OrderType blankType = CSPS_Config_OrderType.NewCSPS_Config_OrderType();
            blankType.Code = 0;
            // The Description setter trims " " to an empty string, so this entry ends up with an
            // empty description and its StringRequired rule stays broken.
            blankType.Description = " ";
            typesList.Add(blankType);

            return typesList;
        }

        #endregion

        #region Data Access

        #region Criteria

        [Serializable()]
        private class FilterCriteria
        {
            public string CustomerCode;
            public FilterCriteria(string customercode)
            { 
                CustomerCode = customercode;
            }
        }

        #endregion

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Change events are off while fetched rows are added, so bindings see the filled list
            // once.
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
                cm.CommandTimeout = 0;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "GetCSPS_OrderTypes";

                cm.Parameters.AddWithValue("@CustomerCode", criteria.CustomerCode);

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        Add(CSPS_Config_OrderType.GetCSPS_Config_OrderType(dr));
                    }
                }
            }
        }

        /// <summary>
        /// Rows are saved one by one on one connection with no transaction; removed rows are
        /// deleted first.
        /// </summary>
        protected override void DataPortal_Update()
        {
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                foreach (CSPS_Config_OrderType obj in DeletedList)
                    obj.DeleteSelf(cn);
                // The list is cleared only after every removed row has been deleted, so those rows
                // are not sent again on a later save.
                DeletedList.Clear();
                foreach (CSPS_Config_OrderType item in this)
                {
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
