using System;
using System.Security.Principal;
using System.Linq;
using System.Data;
using Csla;
using Csla.Data;
using System.Data.SqlClient;
using RestSharp;
using Newtonsoft.Json;
using RestSharp.Authenticators;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  /// DSPOLookup (read only list).<br />
  /// This is a generated base class of <see cref="DSPOLookup"/> business object.
  /// </summary>
  /// <remarks>
  /// This collection holds <see cref="DSPOItem"/> objects.
  /// </remarks>
  [Serializable]
  public class DSPOLookup : ReadOnlyListBase<DSPOLookup, DSPOItem>
  {
    #region Factory Methods

      /// <summary>
      /// Always returns true, so the check in GetDSPOLookup never throws.
      /// </summary>
      public static bool CanGetObject()
      {
        return true;
      }
        /// <summary>
        /// Initializes a new instance of the <see cref="DSPOLookup"/> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
      private DSPOLookup() 
		    { 
        /* require use of factory method */ 
      }
    
        /// <summary>
        /// Factory method. Loads a <see cref="DSPOLookup"/> object, based on given parameters.
        /// </summary>
        /// <param name="documentid">The document id of the DSPOLookup to fetch.</param>
        /// <param name="documenttype">The document type of the DSPOLookup to fetch.</param>
        /// <returns>A reference to the fetched <see cref="DSPOLookup"/> object.</returns>
       public static DSPOLookup GetDSPOLookup(int documentid, int documenttype)
      {
        if (!CanGetObject())
          throw new System.Security.SecurityException("User not authorized to view a DSPOLookup");
          // Document id and type travel together in the criteria to the GetDSPOLookup procedure.
          return DataPortal.Fetch<DSPOLookup>(new FilterCriteria(documentid,documenttype));
      }
    /// <summary>
    /// Criteria for loading a <see cref="DSPOLookup"/> collection from the database.
    /// </summary>
    [Serializable()]
    private class FilterCriteria
    {
        public int DocumentID;
        public int DocumentType;
       public FilterCriteria(int documentid, int documenttype)
       { 
          DocumentID = documentid;
          DocumentType = documenttype;
      }
      }
      private void DataPortal_Fetch(FilterCriteria criteria)
      {
    		this.RaiseListChangedEvents = false;
        // A read-only list rejects Add, so it is opened for loading and locked again once the
        // connection is closed.
        this.IsReadOnly = false;
        using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
        {
          cn.Open();
          this.ExecuteFetch(cn, criteria);
        }
        // If the fetch throws, these lines are skipped and the list is not set back to read-only
        // or to raising events.
        this.IsReadOnly = true;
    		this.RaiseListChangedEvents = true;
      }
    
      private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
      {
        using (var cm = cn.CreateCommand())
        {
          cm.CommandType = CommandType.StoredProcedure;
          cm.CommandText = "GetDSPOLookup";
          cm.Parameters.AddWithValue("@DocumentID", criteria.DocumentID);
          cm.Parameters.AddWithValue("@DocumentType", criteria.DocumentType);
          using (var dr = new SafeDataReader(cm.ExecuteReader()))
          {
            while (dr.Read())
            {
              // One item per purchase order line; no rows gives an empty list.
              this.Add(DSPOItem.GetDSPOItem(dr));
            }
          }
        }
      }
    
      #endregion
      
  }
}
