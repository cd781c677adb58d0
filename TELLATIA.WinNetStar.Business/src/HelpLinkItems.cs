/*
 * Loads the help links that match a keyword string into a read-only list. GetHelpLinkItems wraps
 * the keywords in FilterCriteria and sends them through the CSLA data portal to DataPortal_Fetch.
 * That method opens a connection, and ExecuteFetch passes the keywords to the GetHelpLinks stored
 * procedure as @HelpKeywords, adding one HelpLinkItem per returned row in the order the procedure
 * returns them.
 */
using System;
using Csla.Data;
using System.Data.SqlClient;
using System.Data;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
   [Serializable]
   public class HelpLinkItems : ReadOnlyListBase<HelpLinkItems, HelpLinkItem>
   {
      private HelpLinkItems() { /* Require use of factory methods */ }

      public static HelpLinkItems GetHelpLinkItems(string keywords)
      {
         return DataPortal.Fetch<HelpLinkItems>(new FilterCriteria(keywords));
      }

      // called to load data
      private void DataPortal_Fetch(FilterCriteria criteria)
      {
         // The list is opened for adding and its change events are muted only while rows load;
         // afterwards it is locked again.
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
            cmd.CommandText = "GetHelpLinks";
            cmd.CommandTimeout = 0;
            // The procedure does all the matching; the keyword string is passed unchanged.
            cmd.Parameters.AddWithValue("@HelpKeywords", criteria.HelpKeywords);
            using (SafeDataReader dr = new SafeDataReader(cmd.ExecuteReader()))
            {
               while (dr.Read())
               {
                  this.Add(HelpLinkItem.GetHelpLinkItem(dr));
               }
            }
         }
      }

      [Serializable]
      private class FilterCriteria
      {
         public string HelpKeywords;
         public FilterCriteria(string keywords)
         {
            HelpKeywords = keywords;
         }
      }

   }
}
