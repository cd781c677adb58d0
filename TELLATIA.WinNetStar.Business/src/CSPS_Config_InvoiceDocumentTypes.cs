using System;
using System.ComponentModel;
using System.Data.SqlClient;
using Csla;
using Csla.Data;


namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// CSPS_Config_InvoiceDocumentTypes.cs
    /// Collection class
    /// <para>Encapuslates object database code</para>
    /// </summary>  
    [Serializable()]
    public class CSPS_Config_InvoiceDocumentTypes : BusinessListBase<CSPS_Config_InvoiceDocumentTypes, CSPS_Config_InvoiceDocumentType>
    {
        #region Business Methods
        #endregion

        #region cslaEvents

        /// <summary>
        /// Called by data binding when a new row is added. It creates a child in the new state and
        /// adds it to the list.
        /// </summary>
        protected override object AddNewCore()
		{
            CSPS_Config_InvoiceDocumentType obj = CSPS_Config_InvoiceDocumentType.NewCSPS_Config_InvoiceDocumentType();
            Add(obj);
            return obj;
		}

        #endregion

        #region Constructor
        /// <summary>
        /// The constructor is private so lists are created only through the factory methods.
        /// </summary>
        private CSPS_Config_InvoiceDocumentTypes() { /* require use of factory method */ }
        #endregion

        #region Factory Methods

        public static CSPS_Config_InvoiceDocumentTypes NewCSPS_Config_InvoiceDocumentTypes()
        {
            return new CSPS_Config_InvoiceDocumentTypes();
        }
        

        public static CSPS_Config_InvoiceDocumentTypes GetCSPS_Config_InvoiceDocumentTypes()
        {
            // The criteria class carries no filter, so this always loads every row the procedure
            // returns.
            return DataPortal.Fetch<CSPS_Config_InvoiceDocumentTypes>(new FilterCriteria());
        }

        /// <summary>
        /// This will fetch the default CSPS Doc Types, and add a Blank Option
        /// </summary>
        /// <returns></returns>
        public static CSPS_Config_InvoiceDocumentTypes GetCSPS_Config_InvoiceDocumentTypesWithBlank()
        {
            // The blank entry is added after the fetch, so it always appears last in the list.
            CSPS_Config_InvoiceDocumentTypes DocTypes = DataPortal.Fetch<CSPS_Config_InvoiceDocumentTypes>(new FilterCriteria());
            CSPS_Config_InvoiceDocumentType BlankOption = CSPS_Config_InvoiceDocumentType.NewCSPS_Config_InvoiceDocumentType();
            // Code is set to empty, so this entry's identity is the empty string.
            BlankOption.Code = "";
            // The space is trimmed to empty by the setter. That empty value is unequal to the
            // prior empty description only because the comparison happens before trimming, so the
            // entry stays new and dirty but fails the required rule.
            BlankOption.Description = " "; //The Selection box shows the description, and can't have it be blank, so this is the space required to show an actual blank with a space
            // The blank entry is a new child. If this list is saved, the update loop will try to
            // insert it.
            DocTypes.Add(BlankOption);
            return DocTypes;
        }
        #endregion

        #region Data Access Portal
        void DataPortal_Fetch(FilterCriteria criteria)
        {
            // List-changed events are muted during the bulk load so bound controls do not refresh
            // once per row. The flag is not restored if the fetch throws.
            RaiseListChangedEvents = false;

            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }

            RaiseListChangedEvents = true;
        }
		#endregion


		#region Data Access

		void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandTimeout = 0;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "GetCSPS_InvoiceDocumentTypes";

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                        Add(CSPS_Config_InvoiceDocumentType.GetCSPS_Config_InvoiceDocumentType(dr));
                }
            }
        }

        /// <summary>
        /// This deletes removed items first, then saves new and changed items, one command at a
        /// time on one connection, with no transaction. A failure partway through leaves earlier
        /// rows already saved.
        /// </summary>
        protected override void DataPortal_Update()
        {
            RaiseListChangedEvents = false;

            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();

                foreach (CSPS_Config_InvoiceDocumentType objCSPS_Config_InvoiceDocumentType in DeletedList)
                    objCSPS_Config_InvoiceDocumentType.DeleteSelf(cn);
                DeletedList.Clear();

                // The loop covers the items still in the list; removed items were deleted above.
                foreach (CSPS_Config_InvoiceDocumentType objCSPS_Config_InvoiceDocumentType in this)
                {
                    if (objCSPS_Config_InvoiceDocumentType.IsNew)
                        objCSPS_Config_InvoiceDocumentType.Insert(cn, this);
                    else
                        objCSPS_Config_InvoiceDocumentType.Update(cn, this);

                }
            }

            RaiseListChangedEvents = true;
        }

		#endregion

        #region Nested Class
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
