/*
 * Holds one help link row (ID, title, document link and keywords) as a read-only CSLA object that
 * can only be built from a data reader positioned on a row. HelpLinkItems calls GetHelpLinkItem
 * once for each row returned by its stored procedure, and the private constructor runs Fetch,
 * which copies the columns into the fields through FetchObject. SafeDataReader returns an empty
 * string or zero for NULL columns, so the properties do not hold null after a fetch.
 */
using System;
using System.Text;
using System.ComponentModel;
using Csla;
using Csla.Data;
using System.Data.SqlClient;
using System.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
   [Serializable()]
   public class HelpLinkItem : ReadOnlyBase<HelpLinkItem>
   {

      #region Attributes

      private int _id = 0;
      private string _helpTitle = string.Empty;
      private string _helpDocumentLink = string.Empty;
      private string _helpKeywords = string.Empty;


      #endregion

      #region Properties

      /// <summary>
      /// Marks Id for data-binding designers as the primary key, not an identity column.
      /// </summary>
      [System.ComponentModel.DataObjectField(true, false)]
      public int Id
      {
         get { return _id; }
      }

      public string HelpTitle
      {
         get
         {
            return _helpTitle;
         }
      }

      public string HelpDocumentLink
      {
         get
         {
            return _helpDocumentLink;
         }
      }

      public string HelpKeywords
      {
         get
         {
            return _helpKeywords;
         }
      }

      #endregion

      #region BusinessBase overrides
      /// <summary>
      /// CSLA uses the returned ID as this object's identity when it compares items.
      /// </summary>
      protected override object GetIdValue()
      {
         return _id;
      }
      #endregion

      #region Common Factory Methods

      internal static HelpLinkItem GetHelpLinkItem(SafeDataReader dr)
      {
         return new HelpLinkItem(dr);
      }

      #endregion


      #region Constructor
      private HelpLinkItem(SafeDataReader dr)
      {
         Fetch(dr);
      }
      #endregion

      #region Data Access

      private void Fetch(SafeDataReader dr)
      {
         // Loads a HelpLinkItem object from the data reader.
         FetchObject(dr);

         FetchChildren(dr);
      }

      private void FetchObject(SafeDataReader dr)
      {
         // These column names must match the result set of the procedure that produced the reader.
         _id = dr.GetInt32("ID");
         _helpTitle = dr.GetString("HelpTitle");
         _helpDocumentLink = dr.GetString("HelpDocumentLink");
         _helpKeywords = dr.GetString("HelpKeywords");
      }

      private void FetchChildren(SafeDataReader dr)
      {
      }



      #endregion

   }
}
