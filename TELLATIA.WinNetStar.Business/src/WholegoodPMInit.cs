/*
 * Records when a PM was last done for a wholegood, along with the miles and hours at that time.
 * The static method packs the values into an instance, and the data portal runs it. One stored
 * procedure call then executes inside a transaction that is committed on success and rolled back
 * on any exception.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using System.Security.Principal;
using System.Web;

#region WholegoodPMInit

namespace TELLATIA.WinNetStar.Business
{
  [Serializable()]
  public class WholegoodPMInit : CommandBase
  {
    private Int32 WholegoodID;
    private Int32 PMID;
    private DateTime LastDate = DateTime.Today;     
    private decimal LastMiles;
    private decimal LastHours;
    public static void SetLastDateMilesHours(Int32 wholegoodid, Int32 pmid, DateTime lastdate, decimal lastmiles, decimal lasthours)
    {    
      DataPortal.Execute<WholegoodPMInit>(new WholegoodPMInit(wholegoodid, pmid, lastdate, lastmiles, lasthours));
    }
    private WholegoodPMInit(Int32 wholegoodid, Int32 pmid, DateTime lastdate, decimal lastmiles, decimal lasthours)
    {      
      WholegoodID = wholegoodid;
      PMID = pmid;    
      LastDate = lastdate;
      LastMiles = lastmiles;
      LastHours = lasthours;
    }

    #region DataAccess

    protected override void DataPortal_Execute()
    {
      SqlTransaction tr;
      using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
      {
        cn.Open();
        tr = cn.BeginTransaction();
        try
        {     
          ExecuteCommand(tr);         
          tr.Commit();
        }
        catch
        {
          // The rollback comes before the rethrow, so the transaction is undone and the caller
          // still receives the original exception.
          tr.Rollback();
          throw;
        }
      }
    }

    private void ExecuteCommand(SqlTransaction tr)
    {
      using (var cm = tr.Connection.CreateCommand())
      {
        cm.Transaction = tr;
        cm.CommandType = System.Data.CommandType.StoredProcedure;
        cm.CommandTimeout = 0;
        
        cm.CommandText = "ExecuteUpdateWholegoodPMInit";
        cm.Parameters.AddWithValue("@WholegoodID", WholegoodID);
        cm.Parameters.AddWithValue("@PMID", PMID);
        cm.Parameters.AddWithValue("@LastDate", LastDate);
        cm.Parameters.AddWithValue("@LastMiles", LastMiles);
        cm.Parameters.AddWithValue("@LastHours", LastHours);
        // The modifying user and timestamp are taken when the command runs, from the current CSLA
        // principal and the clock of the machine executing it.
        cm.Parameters.AddWithValue("@LastModifiedBy", ApplicationContext.User.Identity.Name);
        cm.Parameters.AddWithValue("@LastModifiedDate", DateTime.Now);
        cm.ExecuteNonQuery();
      }
    }

    #endregion
  }
}
#endregion
