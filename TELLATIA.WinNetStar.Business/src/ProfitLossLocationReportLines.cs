/*
 * Holds the editable list of ProfitLossLocationReportLine rows for the location profit-and-loss
 * report and saves changes back through each line. GetProfitLossLocationReportLines passes its
 * filters in a FilterCriteria to DataPortal.Fetch, which calls DataPortal_Fetch. DataPortal_Fetch
 * runs ReportProfitLossLocation and adds one line per row. DataPortal_Update deletes removed lines
 * before it writes new and changed ones, all on one shared connection.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
	[Serializable()]
	public class ProfitLossLocationReportLines : BusinessListBase<ProfitLossLocationReportLines, ProfitLossLocationReportLine>
  {
		#region Client-Side Business Rules
		
		#endregion

		#region Factory Methods
		
		private ProfitLossLocationReportLines() {}
		
    /// <summary>
    /// Builds an empty list directly, with no database call and without going through the data
    /// portal.
    /// </summary>
    public static ProfitLossLocationReportLines NewProfitLossLocationReportLines()
    {
      return new ProfitLossLocationReportLines();
    }

		public static ProfitLossLocationReportLines GetProfitLossLocationReportLines(
      int companyid,
      DateTime datefrom, 
      DateTime dateto, 
      bool bincludeZeroBalances, 
      bool bgenerateRaw, 
      bool bcreateSummary, 
      string departments)
		{
			return DataPortal.Fetch<ProfitLossLocationReportLines>(new FilterCriteria(
        companyid,
        datefrom, 
        dateto, 
        bincludeZeroBalances, 
        bgenerateRaw, 
        bcreateSummary, 
        departments));
		}
		
		#endregion

		#region Data Access Portal
				
		// called to load data from a filter
		[Serializable()]
		private class FilterCriteria
		{
      public int CompanyID;
			public DateTime DateFrom;
			public DateTime DateTo;
			public bool IncludeZeroBalances;
			public bool GenerateRaw;
			public bool CreateSummary;
			public string Departments;

      public FilterCriteria(
        int companyid,
        DateTime datefrom, 
        DateTime dateto, 
        bool bincludeZeroBalances, 
        bool bgenerateRaw, 
        bool bcreateSummary, 
        string departments)
			{
        this.CompanyID = companyid;
				this.DateFrom = datefrom;
				this.DateTo = dateto;
				this.IncludeZeroBalances = bincludeZeroBalances;
				this.GenerateRaw = bgenerateRaw;
				this.CreateSummary = bcreateSummary;
				// Departments is passed to the procedure as given, with no trimming or wildcard
				// handling.
				this.Departments = departments;
			}
		}
		
		private void DataPortal_Fetch(FilterCriteria criteria)
		{
			// Events are off while the list fills, so each Add does not raise ListChanged.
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
        // A CommandTimeout of 0 makes ADO.NET wait with no time limit for the report procedure.
        cm.CommandTimeout = 0;
				cm.CommandType = CommandType.StoredProcedure;
 				
				cm.CommandText = "ReportProfitLossLocation";
 
  			cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
				cm.Parameters.AddWithValue("@CurrentPeriodFrom", criteria.DateFrom);
				cm.Parameters.AddWithValue("@CurrentPeriodTo", criteria.DateTo);
				cm.Parameters.AddWithValue("@IncludeZeroBalances", criteria.IncludeZeroBalances);
				cm.Parameters.AddWithValue("@GenerateRaw", criteria.GenerateRaw);
				cm.Parameters.AddWithValue("@CreateSummary", criteria.CreateSummary);
				cm.Parameters.AddWithValue("@Departments", criteria.Departments);

				using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
				{
					while (dr.Read())
					{
						// Each row goes through the line's own factory, which returns it as an
						// old, clean child.
						this.Add(ProfitLossLocationReportLine.GetProfitLossLocationReportLine(dr));
					}
				}
			}
		}

		protected override void DataPortal_Update()
		{
			this.RaiseListChangedEvents = false;
       
			// loop through each deleted child object and call its DeleteSelf method
			using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();
				// Deletes run before any insert or update. DeletedList is cleared only after every
				// DeleteSelf call returns, so if one throws, the list still holds the removed
				// lines.
				foreach (ProfitLossLocationReportLine item in this.DeletedList)
				{
					item.DeleteSelf(cn);
				}
				// then clear the list of deleted objects because they are truly gone now
				this.DeletedList.Clear();
        
        // loop through each non-deleted child object and call its Update() method
				foreach (ProfitLossLocationReportLine item in this)
				{
					// IsNew chooses the path: new lines are inserted and the rest are updated.
					// Each line skips itself when it is not dirty.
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
