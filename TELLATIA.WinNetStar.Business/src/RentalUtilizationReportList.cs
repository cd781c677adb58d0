using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.Services;
using Csla;
using Csla.Data;
using System.Security;
using System.Windows.Forms;

namespace TELLATIA.WinNetStar.Business
{
[Serializable()]
public class RentalUtilizationReportList : ReadOnlyListBase<RentalUtilizationReportList, RentalUtilizationReportItem>
{


        public static bool CanGetObject()
        {
            return true;
        }

        private RentalUtilizationReportList()
        {
        }
 
                public static RentalUtilizationReportList GetRentalUtilizationReportList(int wholegoodid, string stocknumber, string description, int wgcategory, int wggroup, int wgclass, string serialnumber, int makeid, int modelid, int locationid, int pldept, DateTime startdate, DateTime enddate, int companyid)
                {
                    if (!CanGetObject())
                    {
                        throw new SecurityException("User not authorized to view a RentalUtilizationReportList");
                    }
                    return DataPortal.Fetch<RentalUtilizationReportList>(new FilterCriteria(wholegoodid, stocknumber, description, wgcategory, wggroup, wgclass, serialnumber, makeid, modelid, locationid, pldept, startdate, enddate, companyid));
                }
	
 
 
 
#if !SILVERLIGHT 
            private void DataPortal_Fetch(FilterCriteria criteria)
            {
                this.RaiseListChangedEvents = false;
                this.IsReadOnly = false;
                using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
                {
                    cn.Open();
                    this.ExecuteFetch(cn, criteria);
                }
                this.IsReadOnly = true;
                this.RaiseListChangedEvents = true;
            }
 
            private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
            {
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                   	cm.CommandText = "GetRentalUtilizationReportList";
                    cm.CommandTimeout = 0;
				cm.Parameters.AddWithValue("@Wholegood_ID", criteria.WholegoodID);
				cm.Parameters.AddWithValue("@StockNumber", criteria.StockNumber);
				cm.Parameters.AddWithValue("@Description", criteria.Description);
				cm.Parameters.AddWithValue("@WGCategory", criteria.WGCategory);
				cm.Parameters.AddWithValue("@WGGroup", criteria.WGGroup);
				cm.Parameters.AddWithValue("@WGClass", criteria.WGClass);
				cm.Parameters.AddWithValue("@SerialNumber", criteria.SerialNumber);
				cm.Parameters.AddWithValue("@MakeID", criteria.MakeID);
				cm.Parameters.AddWithValue("@ModelID", criteria.ModelID);
				cm.Parameters.AddWithValue("@LocationID", criteria.LocationID);
				cm.Parameters.AddWithValue("@PLDept", criteria.PLDept);
				cm.Parameters.AddWithValue("@StartDate", criteria.StartDate.Date);
				cm.Parameters.AddWithValue("@EndDate", criteria.EndDate.Date);
				cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
 
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        while (dr.Read())
                        {
                            this.Add(RentalUtilizationReportItem.GetRentalUtilizationReportItem(dr));
                        }
                    }
                }
            }

#endif 
#region  Inner Classes 
[Serializable()]
   private class FilterCriteria
   {
	public int WholegoodID = 0;
	public string StockNumber = string.Empty;
	public string Description = string.Empty;
	public int WGCategory = 0;
	public int WGGroup = 0;
	public int WGClass = 0;
	public string SerialNumber = string.Empty;
	public int MakeID = 0;
	public int ModelID = 0;
	public int LocationID = 0;
	public int PLDept = 0;
	public SmartDate StartDate = new SmartDate("01/01/1900");
	public SmartDate EndDate = new SmartDate("01/01/3000");
	public int CompanyID = 0;
   public FilterCriteria(int wholegoodid, string stocknumber, string description, int wgcategory, int wggroup, int wgclass, string serialnumber, int makeid, int modelid, int locationid, int pldept, DateTime startdate, DateTime enddate, int companyid)
   {
	WholegoodID = wholegoodid;
	StockNumber = stocknumber.Replace('*', '%').Trim() + "%";
	Description = description.Replace('*', '%').Trim() + "%";
	WGCategory = wgcategory;
	WGGroup = wggroup;
	WGClass = wgclass;
	SerialNumber = serialnumber.Replace('*', '%').Trim() + "%";
	MakeID = makeid;
	ModelID = modelid;
	LocationID = locationid;
	PLDept = pldept;
	StartDate = startdate;
	EndDate = enddate;
	CompanyID = companyid;
   }
 }
 
#endregion 
 
}
}
