/*
 * Builds one read-only workstation row from a data reader. Workstations.DataPortal_Fetch calls the
 * internal GetWorkstation factory once for each row of the GetWorkstations procedure. The private
 * constructor's Fetch copies five columns into fields, which the getter-only properties then
 * expose.
 */
using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
   /// <summary>
   /// One read-only workstation row: the machine name, what it is used for (a credit program name
   /// such as "Farm Plan") and the reference (terminal number) it carries for that use.
   /// </summary>
   [Serializable()]
   public class Workstation : ReadOnlyBase<Workstation>
   {

      #region Attributes

      private int _id = 0;
      private int _locationId = 0;
      private string _name = string.Empty;
      private string _useType = string.Empty;
      private string _reference = string.Empty;

      #endregion

      #region Properties

      /// <summary>
      /// Marks Id as the primary key, and not an identity column, for data-bound controls that read
      /// DataObjectField.
      /// </summary>
      [System.ComponentModel.DataObjectField(true, false)]
      public int Id
      {
         get { return _id; }
      }

      public int LocationId
      {
         get { return _locationId; }
      }

      public string Name
      {
         get { return _name; }
      }

      public string UseType
      {
         get { return _useType; }
      }

      public string Reference
      {
         get { return _reference; }
      }

      #endregion

      #region BusinessBase overrides
      protected override object GetIdValue()
      {
         return _id;
      }
      #endregion

      #region Common Factory Methods

      /// <summary>
      /// The reader must already be positioned on a row, as after a Read() that returned true;
      /// nothing here advances it.
      /// </summary>
      internal static Workstation GetWorkstation(SafeDataReader dr)
      {
         return new Workstation(dr);
      }

      #endregion

      #region Constructor
      private Workstation(SafeDataReader dr)
      {
         Fetch(dr);
      }
      #endregion

      #region Data Access

      private void Fetch(SafeDataReader dr)
      {
         // A column name missing from the result set makes the reader throw, so the procedure has
         // to return all five names.
         _id = dr.GetInt32("Database_ID");
         _locationId = dr.GetInt32("Location_ID");
         _name = dr.GetString("Name");
         _useType = dr.GetString("UseType");
         _reference = dr.GetString("Reference");
      }

      #endregion

   }
}
