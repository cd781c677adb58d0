using System;
using Csla.Data;
using System.Data.SqlClient;
using System.Data;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
   /// <summary>
   /// Read-only list of the workstations set up in the system.
   /// </summary>
   [Serializable]
   public class Workstations : ReadOnlyListBase<Workstations, Workstation>
   {
      private Workstations() { /* Require use of factory methods */ }

      public static Workstations GetWorkstations()
      {
         // Loads the workstations of every location. FindByCreditProgram filters the list in
         // memory.
         return DataPortal.Fetch<Workstations>(new Criteria());
      }

      /// <summary>
      /// The first workstation of the location used for the named credit program, or null.
      /// </summary>
      public Workstation FindByCreditProgram(string programName, int locationid)
      {
         foreach (Workstation item in this)
            if (item.UseType == programName && item.LocationId == locationid)
               return item;
         return null;
      }

      // called to load data
      private void DataPortal_Fetch(Criteria criteria)
      {
         this.RaiseListChangedEvents = false;
         // The list is writable only while it loads. Once IsReadOnly is set again, an Add from a
         // caller throws.
         this.IsReadOnly = false;

         using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
         {
            cn.Open();
            using (SqlCommand cmd = cn.CreateCommand())
            {
               cmd.CommandType = CommandType.StoredProcedure;
               cmd.CommandText = "GetWorkstations";
               cmd.CommandTimeout = 0;
               using (SafeDataReader dr = new SafeDataReader(cmd.ExecuteReader()))
               {
                  while (dr.Read())
                  {
                     this.Add(Workstation.GetWorkstation(dr));
                  }
               }
            }
         }

         this.IsReadOnly = true;
         this.RaiseListChangedEvents = true;
      }

      [Serializable]
      private class Criteria
      {
      }

   }
}
