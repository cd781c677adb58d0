using System;
using System.Text;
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
using System.ComponentModel;

namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  /// DSPOItem (read only object).<br />
  /// This is a generated base class of <see cref="DSPOItem"/> business object.
  /// This class is a child of <see cref="DSPOLookup"/>
  /// </summary>
  /// <remarks>
  /// This class is an item of <see cref="DSPOLookup"/> collection.
  /// </remarks>
  [Serializable]
  public class DSPOItem : ReadOnlyBase<DSPOItem>
  {
    #region Business Properties
      private int _pODocumentID;
      private int _pOLocationID;
      private int _pOLineID;
      /// <summary>
      /// Defaults to Guid.Empty until fetched; the read uses the CustomerOrder_ID column, with an
      /// underscore unlike the property name.
      /// </summary>
      private Guid _customerOrderID = Guid.Empty;
      private decimal _pOLQuantity;
      private decimal _pOLQuantityReceived;
      private string _pOLStatus = string.Empty;

    /// <summary>
    /// Marked as the key for data binding, though several lines of one document share the same
    /// PODocumentID.
    /// </summary>
    [System.ComponentModel.DataObjectField(true, true)]
    public int PODocumentID
    {
      get
      {
        CanReadProperty("PODocumentID", true);
        return _pODocumentID;
      }
    }
    public int POLocationID
    {
      get
      {
        CanReadProperty("POLocationID", true);
        return _pOLocationID;
      }
    }
    public int POLineID
    {
      get
      {
        CanReadProperty("POLineID", true);
        return _pOLineID;
      }
    }
    public Guid CustomerOrderID
    {
      get
      {
        CanReadProperty("CustomerOrderID", true);
        return _customerOrderID;
      }
    }
          public decimal POLQuantity
      {
        get
        {
        // The permission name checked here is POQuantity, which differs from the property name
        // POLQuantity.
        CanReadProperty("POQuantity", true);
          return _pOLQuantity;
        }
      }
          public decimal POLQuantityReceived
      {
        get
        {
        // The permission name checked is POQuantityReceived, not the property name.
        CanReadProperty("POQuantityReceived", true);
          return _pOLQuantityReceived;
        }
      }
    public string POLStatus
    {
      get
      {
        CanReadProperty("POLStatus", true);
        return _pOLStatus;
      }
    }

    /// <summary>
    /// Returns the primary identity value for this object.
    /// </summary>
    /// <returns></returns>
    protected override object GetIdValue()
      {
          // Identity combines the document, location and line ids, so each line of a document is distinct.
          return string.Format("{0}:{1}:{2}", _pODocumentID, _pOLocationID, _pOLineID);
      }


      #endregion
    
      #region Authorization Rules
    
      /// <summary>
      /// Add user authorization rules.
      /// </summary>
      protected override void AddAuthorizationRules()
      {
      }
      #endregion
    
    #region Factory Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="DSPOItem"/> class.
        /// </summary>
        /// <param name="dr">The SafeDataReader to used by Child Fetch method.</param>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private DSPOItem(SafeDataReader dr)
        {
          // No MarkAsChild call is needed because read-only objects are not saved.
          Fetch(dr);
        }

      /// <summary>
      /// Factory method. Loads a <see cref="DSPOItem"/> object from the given SafeDataReader.
      /// </summary>
      /// <param name="dr">The SafeDataReader to use.</param>
    /// <returns>A reference to the fetched <see cref="DSPOItem"/> object.</returns>
           internal static DSPOItem GetDSPOItem(SafeDataReader dr)
      {
        return new DSPOItem(dr);
      }
    #endregion

    #region Data Access

        /// <summary>
        /// Loads a <see cref="DSPOItem"/> object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
            FetchChildren(dr);
        }

        /// <summary>
        /// Loads a <see cref="DSPOItem"/> object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchObject(SafeDataReader dr)
        {
          _pODocumentID = dr.GetInt32("PODocumentID");
          _pOLocationID = dr.GetInt32("POLocationID");
          _pOLineID = dr.GetInt32("POLineID");
          _customerOrderID = dr.GetGuid("CustomerOrder_ID");
          // Quantities are read as decimal, so fractional amounts are kept.
          _pOLQuantity = dr.GetDecimal("POLQuantity");
          _pOLQuantityReceived = dr.GetDecimal("POLQuantityReceived");
          _pOLStatus = dr.GetString("POLStatus");
        }


        /// <summary>
        /// Loads a <see cref="DSPOItem"/> object's child objects from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchChildren(SafeDataReader dr)
        {
        }
    #endregion
        }
}
