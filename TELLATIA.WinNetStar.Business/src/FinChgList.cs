using System;
using System.Security.Principal;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;


namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// FinChgList (read only list).<br/>
	/// This is a generated base class of <see cref="FinChgList"/> business object.
	/// This class is a collection of <see cref="FinChgListItem"/> objects.
	///</summary>
	[Serializable()]
    public class FinChgList : ReadOnlyListBase<FinChgList, FinChgListItem>
    {
        #region Static Methods

        /// <summary>
		/// Determines whether the current user can retrieve an object of this type.
		/// </summary>
		/// <returns>true, if it is possible to retrieve objects of this type; otherwise, false.</returns>
		public static bool CanGetObject()
		{
			// There is always permission, so the SecurityException in GetFinChgList is never
			// thrown.
			return true;
		}

        #endregion

        #region Constructor

        private FinChgList()
		{ /* Require use of factory methods */ }

        #endregion

        #region Factory Methods

        /// <summary>
		/// Factory method. Loads a <see cref="FinChgList"/> object.
		/// </summary>
        public static FinChgList GetFinChgList(int CompanyID, DateTime From, DateTime To)
		{
			if (!CanGetObject())
			  throw new System.Security.SecurityException("User not authorized to view a FinChgList");
            // The criteria carry CompanyID and the From/To dates, which are passed unchanged as
            // @StartDate and @EndDate; any rounding to whole days happens in the procedure.
            FilterCriteria crit = new FilterCriteria(CompanyID, From, To);
            return DataPortal.Fetch<FinChgList>(crit);
		}

        /// <summary>
        /// The criteria class must be serializable because the DataPortal may carry it across a
        /// process boundary.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public int ID;
            public DateTime StartDate;
            public DateTime EndDate;
            public FilterCriteria(int companyID, DateTime startDate, DateTime endDate )
            {
                ID = companyID;
                StartDate = startDate;
                EndDate = endDate;
            }
        }

		private void DataPortal_Fetch(FilterCriteria criteria)
		{
			// The list is opened for writing and list change events are held back while rows are
			// added, so bound controls do not refresh once per row.
			this.RaiseListChangedEvents = false;
			IsReadOnly = false;
			
			using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();
				ExecuteFetch(cn, criteria);
			}
			// If the fetch throws, these two lines are skipped and the list is left writable with
			// its events still off.
			IsReadOnly = true;
			this.RaiseListChangedEvents = true;
		}

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandType = CommandType.StoredProcedure;
		        cm.CommandTimeout = 0;
                cm.CommandText = "GetFinChgList";
				cm.Parameters.AddWithValue("@CompanyID", criteria.ID);
				cm.Parameters.AddWithValue("@StartDate", criteria.StartDate);
				cm.Parameters.AddWithValue("@EndDate", criteria.EndDate);
				using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
				{
					while (dr.Read())
					{
				// Each row becomes one item in reader order; an empty result gives an empty list.
				Add(FinChgListItem.GetFinChgListItem(dr));
					}
				}
			}
        }
        #endregion
    }
}
