/*
 * Holds a list of CSPS_ShipmentDetail objects that is loaded in one pass from a stored procedure
 * and saved back as a unit. GetCSPS_ShipmentDetails goes through the CSLA data portal with an
 * empty FilterCriteria, which lands in DataPortal_Fetch; that method opens a connection and adds
 * one child per reader row. On save, DataPortal_Update opens a single connection, deletes removed
 * items first, then inserts new items and updates the rest. List-change events are switched off
 * during both load and save, so bound controls are not notified once per item.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Xml.Serialization;
using Csla;
using Csla.Data;

using TELLATIA.WinNetStar.Business;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// This class was programmatically generated from the CSPS_ShipmentDetails.
    /// </summary>
    /// <remarks> Parent Table
    /// </remarks>
    
    [Serializable]
    public class CSPS_ShipmentDetails : BusinessListBase<CSPS_ShipmentDetails, CSPS_ShipmentDetail>
    {
        #region "FilterCriteria nested class of CSPS_ShipmentDetails"
        /// <summary>
        /// Carries no values, so every fetch calls the procedure with no parameters and gets the
        /// same set of rows.
        /// </summary>
        [Serializable]
        private class FilterCriteria
        {
            #region "Private Local Variables"
            #endregion

            #region "Public Properties"

            #endregion

            #region "Methods"
            public FilterCriteria()
            {
              
            }

            
            #endregion
        }

        #endregion
        #region Properties

       
        #endregion
        #region Collection Methods

        /// <summary>
        /// Supports adding rows through data binding. The child comes from its own factory as a new
        /// object and is added to the list before it is returned to the caller.
        /// </summary>
        protected override object AddNewCore()
        {
            CSPS_ShipmentDetail newCSPS_ShipmentDetail = CSPS_ShipmentDetail.NewCSPS_ShipmentDetail();
            this.Add(newCSPS_ShipmentDetail);
            return newCSPS_ShipmentDetail;
        }

        #endregion
        #region Factory Methods

        private CSPS_ShipmentDetails()
        { /* require use of factory method */ }

        public static CSPS_ShipmentDetails NewCSPS_ShipmentDetails()
        {
            return new CSPS_ShipmentDetails();
        }

        public static CSPS_ShipmentDetails GetCSPS_ShipmentDetails()
        {
            return Csla.DataPortal.Fetch<CSPS_ShipmentDetails>(new FilterCriteria());
        }

        #endregion
        #region Data Access

        private void DataPortal_Fetch(CSPS_ShipmentDetails.FilterCriteria criteria)
        {
            RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, CSPS_ShipmentDetails.FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "GetCSPS_ShipmentDetails";

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        this.Add(CSPS_ShipmentDetail.GetCSPS_ShipmentDetail(dr));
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

                // Removed items are deleted before the remaining items are written. The deleted
                // list is then cleared so that a second save does not try to delete them again.
                foreach (CSPS_ShipmentDetail item in base.DeletedList)
                    item.DeleteSelf(cn);
                base.DeletedList.Clear();

                
                foreach (CSPS_ShipmentDetail item in this)
                {
                    // IsNew chooses the call for each item: items that were never saved are
                    // inserted and loaded items are updated.
                    if (item.IsNew)
                        item.Insert(cn, this);
                    else
                        item.Update(cn, this);
                }
            }
            RaiseListChangedEvents = true;
        }
        #endregion 
    }
}
