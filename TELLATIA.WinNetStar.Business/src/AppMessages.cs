/*
 * Loads the full set of application messages from the GetAppMessages stored procedure into a
 * read-only list and lets callers look one up by Id. GetAppMessages sends an empty criteria object
 * through the CSLA data portal to DataPortal_Fetch, and ExecuteFetch builds one AppMessage per
 * reader row.
 */
using System;
using Csla.Data;
using System.Data.SqlClient;
using System.Data;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
   [Serializable]
   public class AppMessages : ReadOnlyListBase<AppMessages, AppMessage>
   {
      #region Methods
      /// <summary>
      /// Scans the list in order and returns the first message whose Id matches, or null when none
      /// does or the list is empty.
      /// </summary>
      public AppMessage FindById(int id)
      {
         foreach (AppMessage msg in this)
         {
            if (msg.Id == id)
               return msg;
         }
         return null;
      }


      #endregion

      #region Factory Methods


      private AppMessages() { /* Require use of factory methods */ }

      public static AppMessages GetAppMessages()
      {
         return DataPortal.Fetch<AppMessages>(new FilterCriteria());
      }

      // called to load data
      private void DataPortal_Fetch(FilterCriteria criteria)
      {
         // Add is allowed only while IsReadOnly is false, and list-change events are muted so
         // bound controls are not notified once per row.
         this.RaiseListChangedEvents = false;
         this.IsReadOnly = false;

         using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
         {
            cn.Open();
            ExecuteFetch(cn, criteria);
         }

         this.IsReadOnly = true;
         this.RaiseListChangedEvents = true;
      }

      private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
      {
         using (SqlCommand cmd = cn.CreateCommand())
         {
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "GetAppMessages";
            cmd.CommandTimeout = 0;
            using (SafeDataReader dr = new SafeDataReader(cmd.ExecuteReader()))
            {
               while (dr.Read())
               {
                  this.Add(AppMessage.GetAppMessage(dr));
               }
            }
         }
      }
      #endregion



      #region Internal Factory Methods
      [Serializable]
      private class FilterCriteria
      {
         public FilterCriteria()
         {
         }
      }
      #endregion


   }
}
