using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business {
    /// <summary>
    /// Editable child list of invalid-field records belonging to a FreewayResponse, loaded and
    /// saved through the parent's reader and connection.
    /// </summary>
    [Serializable()]
    public class FreewayRespInvalidFields : BusinessListBase<FreewayRespInvalidFields, FreewayRespInvalidField> {
        #region Factory Methods

        /// <summary>
        /// Creates a new child through the item's factory so it starts marked as a child with its
        /// rules checked.
        /// </summary>
        protected override object AddNewCore()
    {
      FreewayRespInvalidField freewayREinvalidField = FreewayRespInvalidField.NewFreewayRespInvalidField();
      Add(freewayREinvalidField);
      return freewayREinvalidField;
    }
 

        internal static FreewayRespInvalidFields NewFreewayRespInvalidFields() {
      return new FreewayRespInvalidFields();
    }

    internal static FreewayRespInvalidFields GetFreewayRespInvalidFields(SafeDataReader dr) {
      return new FreewayRespInvalidFields(dr);
    }
    
    private FreewayRespInvalidFields() {
      // Prevent direct creation
      
      // show the framework that this is a child object
      MarkAsChild();
    }
    
    private FreewayRespInvalidFields(SafeDataReader dr) {
      // Prevent direct creation
      
      // show the framework that this is a child object
      MarkAsChild();
      Fetch(dr);
    }
    
    #endregion
    

    #region Data Access
    /// <summary>
    /// Reads every remaining row, so the caller must position the reader on the invalid-field
    /// result set first.
    /// </summary>
    private void Fetch(SafeDataReader dr) {
      // Value properties
      RaiseListChangedEvents = false;
      while (dr.Read()) {
        this.Add(FreewayRespInvalidField.GetFreewayRespInvalidField(dr));
      }
      RaiseListChangedEvents = true;
    }

    /// <summary>
    /// Deletes run before inserts and updates, all on the caller's connection; clean items are
    /// skipped by the items themselves.
    /// </summary>
    internal void Update(SqlConnection cn, FreewayResponse parent) {
      RaiseListChangedEvents = false;

      // update (thus deleting) any deleted child objects
      foreach (FreewayRespInvalidField obj in DeletedList)
        obj.DeleteSelf(cn);

      // clear the list of deleted objects because they are all truly deleted now
      DeletedList.Clear();

      // add/update any current child objects
      foreach (FreewayRespInvalidField obj in this) {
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
