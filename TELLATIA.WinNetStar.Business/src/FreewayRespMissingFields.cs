using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business {
    /// <summary>
    /// Editable child list of missing-field records belonging to a FreewayResponse; it is loaded
    /// from and saved through the parent's reader and connection rather than its own data portal
    /// calls.
    /// </summary>
    [Serializable()]
    public class FreewayRespMissingFields : BusinessListBase<FreewayRespMissingFields, FreewayRespMissingField> {
        #region Factory Methods

        /// <summary>
        /// Creates a new child through the item's factory so it starts marked as a child with its
        /// rules already checked.
        /// </summary>
        protected override object AddNewCore()
    {
      FreewayRespMissingField freewayREmissingField = FreewayRespMissingField.NewFreewayRespMissingField();
      Add(freewayREmissingField);
      return freewayREmissingField;
    }

        internal static FreewayRespMissingFields NewFreewayRespMissingFields() {
      return new FreewayRespMissingFields();
    }

    internal static FreewayRespMissingFields GetFreewayRespMissingFields(SafeDataReader dr) {
      return new FreewayRespMissingFields(dr);
    }
    
    private FreewayRespMissingFields() {
      // Prevent direct creation
      
      // show the framework that this is a child object
      MarkAsChild();
    }
    
    private FreewayRespMissingFields(SafeDataReader dr) {
      // Prevent direct creation
      
      // show the framework that this is a child object
      MarkAsChild();
      Fetch(dr);
    }
    
    #endregion
    

    #region Data Access
    /// <summary>
    /// Reads every remaining row of the reader, so the caller must position it on the missing-field
    /// result set first.
    /// </summary>
    private void Fetch(SafeDataReader dr) {
      // Value properties
      RaiseListChangedEvents = false;
      while (dr.Read()) {
        this.Add(FreewayRespMissingField.GetFreewayRespMissingField(dr));
      }
      RaiseListChangedEvents = true;
    }

    /// <summary>
    /// Deletes run before inserts and updates so removed rows are gone before current ones are
    /// written, all on the caller's connection.
    /// </summary>
    internal void Update(SqlConnection cn, FreewayResponse parent) {
      RaiseListChangedEvents = false;

      // update (thus deleting) any deleted child objects
      foreach (FreewayRespMissingField obj in DeletedList)
        obj.DeleteSelf(cn);

      // clear the list of deleted objects because they are all truly deleted now
      DeletedList.Clear();

      // add/update any current child objects
      foreach (FreewayRespMissingField obj in this) {
        // New items are inserted and existing ones updated; each item skips the database when it
        // is not dirty.
        if (obj.IsNew) {
          obj.Insert(cn, parent);
        } else {
          obj.Update(cn, parent);
        }
      }
      RaiseListChangedEvents = true;
    }
    #endregion
    }
}
