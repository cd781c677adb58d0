/*
 * Holds one read-only application message, built from a data reader row by the internal factory.
 * Fetch copies the AppMessage_ID and Message columns, and the id also serves as the object's
 * identity through GetIdValue.
 */
using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
   /// <summary>
   /// One application message (read only object), keyed by its id.
   /// </summary>
   [Serializable]
   public class AppMessage : ReadOnlyBase<AppMessage>
   {
      #region Business Methods

      private int _id;
      [System.ComponentModel.DataObjectField(true, false)]
      public int Id
      {
         get { return _id; }
      }

      private string _message = string.Empty;
      public string Message
      {
         get { return _message; }
      }

      protected override object GetIdValue()
      {
         return _id;
      }

      #endregion

      #region Factory Methods

      internal static AppMessage GetAppMessage(SafeDataReader dr)
      {
         return new AppMessage(dr);
      }

      private AppMessage(SafeDataReader dr)
      {
         Fetch(dr);
      }

      #endregion

      #region Data Access

      private void Fetch(SafeDataReader dr)
      {
         _id = dr.GetInt32("AppMessage_ID");
         _message = dr.GetString("Message");
      }

      #endregion
   }
}
