/*
 * Holds one traded-in unit of a sales document as a child object that is only loaded from a data
 * reader and saved by its parent list on the parent's transaction. Insert runs AddWholegoodTemp
 * and reads back both the new row id and the id of the wholegood the procedure creates; Update
 * rewrites the document, link and stock number by row id; DeleteSelf removes the row. MakeNew
 * turns a loaded item back into an unsaved one, so the next save inserts it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  /// A unit traded in on a wholegood sales document, held until the document is saved; the first
  /// save creates the wholegood it stands for (NewwholegoodId). LinkId ties it to its trade-in
  /// line.
  /// </summary>
  [Serializable()]
  public class WholegoodTemp : BusinessBase<WholegoodTemp>
  {
    #region Business Properties and Methods

    private int _wholegoodtempId;
    private int _documentId;
    private Guid _linkId = Guid.Empty;
    /// <summary>
    /// Set only from the reader or by Insert; AddParameters never sends it.
    /// </summary>
    private int _newwholegoodId;
    private string _stockNumber = string.Empty;

    [System.ComponentModel.DataObjectField(true, true)]
    public int WholegoodtempId
    {
      get { return _wholegoodtempId; }
    }

    public int DocumentId
    {
      get { return _documentId; }
      set
      {
        // Only a real change marks the item dirty, so assigning the same document id again causes
        // no Update.
        if (!_documentId.Equals(value))
        {
          _documentId = value;
          PropertyHasChanged("DocumentId");
        }
      }
    }

    public Guid LinkId
    {
      get { return _linkId; }
    }

    public int NewwholegoodId
    {
      get { return _newwholegoodId; }
    }

    public string StockNumber
    {
      get { return _stockNumber; }
    }

    /// <summary>
    /// For a document copied into a new one: the trade-in is saved again as a new row, and the
    /// new document's first save creates its own wholegood.
    /// </summary>
    public void MakeNew()
    {
      _wholegoodtempId = 0;
      _newwholegoodId = 0;
      // MarkNew also marks the item dirty, so the list's next save calls Insert, and Insert does
      // not return early.
      MarkNew();
    }

    protected override object GetIdValue()
    {
      return _wholegoodtempId;
    }

    #endregion

    #region Factory Methods

    internal static WholegoodTemp GetWholegoodTemp(SafeDataReader dr)
    {
      return new WholegoodTemp(dr);
    }

    private WholegoodTemp(SafeDataReader dr)
    {
      MarkAsChild();
      _wholegoodtempId = dr.GetInt32("WholegoodTemp_ID");
      _documentId = dr.GetInt32("Document_ID");
      _linkId = dr.GetGuid("Link_ID");
      _newwholegoodId = dr.GetInt32("NewWholegood_ID");
      _stockNumber = dr.GetString("StockNumber");
      // Leaves the loaded item neither new nor dirty, so it is written again only after DocumentId
      // changes.
      MarkOld();
    }

    #endregion

    #region Data Access

    private void AddParameters(SqlCommand cm)
    {
      cm.Parameters.AddWithValue("@Document_ID", _documentId);
      cm.Parameters.AddWithValue("@Link_ID", _linkId);
      cm.Parameters.AddWithValue("@StockNumber", _stockNumber);
    }

    internal void Insert(SqlTransaction tr, IMasterDocument parent)
    {
      if (!IsDirty) return;
      using (SqlCommand cm = tr.Connection.CreateCommand())
      {
        // On a connection with a pending transaction, ADO.NET runs a command only if it carries
        // that transaction; a CommandTimeout of 0 sets no time limit.
        cm.Transaction = tr;
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandTimeout = 0;
        cm.CommandText = "AddWholegoodTemp";
        AddParameters(cm);
        cm.Parameters.AddWithValue("@NewWholegoodTemp_ID", _wholegoodtempId).Direction = ParameterDirection.Output;
        // The procedure creates the wholegood the trade-in becomes and returns its id.
        cm.Parameters.AddWithValue("@NewWholegood_ID", _newwholegoodId).Direction = ParameterDirection.Output;
        cm.ExecuteNonQuery();
        // Both outputs are cast straight to int, so a NULL from the procedure would make the cast
        // throw.
        _wholegoodtempId = (int)cm.Parameters["@NewWholegoodTemp_ID"].Value;
        _newwholegoodId = (int)cm.Parameters["@NewWholegood_ID"].Value;
      }
      // Clears new and dirty, so saving the document again updates this row instead of adding
      // another.
      MarkOld();
    }

    internal void Update(SqlTransaction tr, IMasterDocument parent)
    {
      if (!IsDirty) return;
      using (SqlCommand cm = tr.Connection.CreateCommand())
      {
        cm.Transaction = tr;
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandTimeout = 0;
        cm.CommandText = "UpdateWholegoodTemp";
        cm.Parameters.AddWithValue("@WholegoodTemp_ID", _wholegoodtempId);
        AddParameters(cm);
        cm.ExecuteNonQuery();
      }
      MarkOld();
    }

    internal void DeleteSelf(SqlTransaction tr)
    {
      // A row that was never saved has nothing to delete.
      if (IsNew) return;
      using (SqlCommand cm = tr.Connection.CreateCommand())
      {
        cm.Transaction = tr;
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandTimeout = 0;
        cm.CommandText = "DeleteWholegoodTemp";
        cm.Parameters.AddWithValue("@WholegoodTemp_ID", _wholegoodtempId);
        cm.ExecuteNonQuery();
      }
      // The row is gone, so the object counts as new again and would be inserted if saved.
      MarkNew();
    }

    #endregion
  }
}
