using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// ServiceLaborReportList (read only list).<br/>
    /// This is a generated <see cref="ServiceLaborReportList"/> business object.
    /// An ancestor class is <see cref="ReadOnlyListBase{T, C}"/>.
    /// The items of the collection are <see cref="ServiceLaborReportItem"/> objects.
    /// </summary>
    [Serializable]
    public class ServiceLaborReportList : ReadOnlyListBase<ServiceLaborReportList, ServiceLaborReportItem>
    {
        #region Constructor
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceLaborReportList"/> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private ServiceLaborReportList() 
        { 
            // Prevent direct creation
        } 
       
        #endregion 
        
        #region Factory Methods

        /// <summary>
        /// Factory method. Loads a <see cref="ServiceLaborReportList"/> collection.
        /// </summary>
        public static ServiceLaborReportList GetServiceLaborReportList(int companyid, int locationid, int servicewriterid, int technicianid, int opcodeid, string datefiltertype, DateTime datefrom, DateTime dateto)
        {
          // The criteria object carries the filters through the DataPortal to DataPortal_Fetch.
          // Its fields must be serializable when the portal runs remotely.
          var criteria = new FilterCriteria(companyid, locationid, servicewriterid, technicianid, opcodeid, datefiltertype, datefrom, dateto);
          // The DataPortal creates the list and calls DataPortal_Fetch with this criteria type.
          // The criteria type selects which fetch overload runs.
          var result = Csla.DataPortal.Fetch<ServiceLaborReportList>(criteria);
          return result;
        }
        
        #endregion

        #region Criteria
        
        /// <summary>
        /// This class is used to send user specified search criteria information to the relational database method in the middle tier
        /// that will populate the list with the result set returned from the database query.
        /// </summary>
        [Serializable]
        private class FilterCriteria 
        {
            public int CompanyID;
            public int LocationID;
            public int ServiceWriterID;
            public int TechnicianID;
            public int OpCodeID;
            public string DateFilterType;
            public DateTime DateFrom;
            public DateTime DateTo;
            
            /// <summary>
            /// Initializes a new instance of the <see cref="FilterCriteria"/> class.
            /// </summary>
            public FilterCriteria(int companyid, int locationid, int servicewriterid, int technicianid, int opcodeid, string datefiltertype, DateTime datefrom, DateTime dateto)
            {
              CompanyID = companyid;
              LocationID = locationid;
              ServiceWriterID = servicewriterid;
              TechnicianID = technicianid;
              OpCodeID = opcodeid;
              DateFilterType = datefiltertype;
              DateFrom = datefrom;
              DateTo = dateto;
            }
        }
        
        #endregion
        
        #region Data Access
        
        /// <summary>
        /// Loads a <see cref="ServiceLaborReportList"/> collection from the database.
        /// </summary>
        /// <param name="criteria">The filter criteria.</param>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {            
            // Change events are switched off during the bulk load, so bound controls do not
            // refresh once for every added row.
            this.RaiseListChangedEvents = false;
            // The list must be writable while rows are added. It is locked again afterwards.
            IsReadOnly = false;
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            // These two lines run only when the fetch succeeds. An exception leaves the list
            // writable and silent, but the DataPortal does not return that instance to the caller.
            IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Retrieves the data via the stored procedure and loads the collection
        /// </summary>
        /// <param name="cn">The cn.</param>
        /// <param name="criteria">The filter criteria.</param>
        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (var cmd = cn.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "GetServiceLaborReportList";
                // Zero means no command timeout. A large report waits for the server as long as it
                // takes instead of failing after the default 30 seconds.
                cmd.CommandTimeout = 0;
                cmd.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                cmd.Parameters.AddWithValue("@LocationID", criteria.LocationID);
                cmd.Parameters.AddWithValue("@ServiceWriterID", criteria.ServiceWriterID);
                cmd.Parameters.AddWithValue("@TechnicianID", criteria.TechnicianID);
                cmd.Parameters.AddWithValue("@OpCodeID", criteria.OpCodeID);
                // The date range is sent in full. The meaning of the bounds depends on the stored
                // procedure.
                cmd.Parameters.AddWithValue("@DateFilterType", criteria.DateFilterType);
                cmd.Parameters.AddWithValue("@DateFrom", criteria.DateFrom);
                cmd.Parameters.AddWithValue("@DateTo", criteria.DateTo);
                
                // SafeDataReader turns DBNull into empty strings, zeros and false, so item loading
                // does not need null checks.
                using (var dr = new SafeDataReader(cmd.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Each row becomes one item, in the order the procedure returns them. No
                        // rows gives an empty list.
                        this.Add(ServiceLaborReportItem.GetServiceLaborReportItem(dr));
                    }
                }
            }
        }  
        
        #endregion
    }
}
