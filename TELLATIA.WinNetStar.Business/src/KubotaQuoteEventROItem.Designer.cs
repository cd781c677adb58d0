using System;
using System.Text;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
  [Serializable()]
  public class KubotaQuoteEventROItem : ReadOnlyBase<KubotaQuoteEventROItem>
  {
    #region Fields

    private int _id;
    private int _ikqQuoteID;
    private string _eventCode = string.Empty;
    private string _eventDescription = string.Empty;
    private SmartDate _eventDate = new SmartDate(false);
    private string _followUpType = string.Empty;
    private string _comment = string.Empty;

    #endregion

    #region Properties

    [System.ComponentModel.DataObjectField(true, true)]
    public int Id
    {
      get { CanReadProperty("Id", true); return this._id; }
    }

    public int IkqQuoteID
    {
      get { CanReadProperty("IkqQuoteID", true); return this._ikqQuoteID; }
    }

    public string EventCode
    {
      get { CanReadProperty("EventCode", true); return this._eventCode; }
    }

    public string EventDescription
    {
      get { CanReadProperty("EventDescription", true); return this._eventDescription; }
    }

    public DateTime EventDate
    {
      get { CanReadProperty("EventDate", true); return this._eventDate.Date; }
    }

    public string EventDateString
    {
      get { CanReadProperty("EventDateString", true); return this._eventDate.Text; }
    }

    public string FollowUpType
    {
      get { CanReadProperty("FollowUpType", true); return this._followUpType; }
    }

    public string Comment
    {
      get { CanReadProperty("Comment", true); return this._comment; }
    }

    protected override object GetIdValue()
    {
      return this._id;
    }

    #endregion

    #region Authorization Rules

    protected override void AddAuthorizationRules()
    {
    }

    #endregion

    #region Factory Methods

    internal static KubotaQuoteEventROItem GetKubotaQuoteEventROItem(SafeDataReader dr)
    {
      return new KubotaQuoteEventROItem(dr);
    }

    #endregion

    #region Constructor

    private KubotaQuoteEventROItem(SafeDataReader dr)
    {
      Fetch(dr);
    }
    #endregion

    #region Data Access

    private void Fetch(SafeDataReader dr)
    {
      this.FetchObject(dr); // only fetching single object, no children
      this.FetchChildren(dr);
    }

    private void FetchObject(SafeDataReader dr)
    {
      _id = dr.GetInt32("ID");
      _ikqQuoteID = dr.GetInt32("IkqQuoteID");
      _eventCode = dr.GetString("EventCode");
      _eventDescription = dr.GetString("EventDescription");
      _eventDate = dr.GetSmartDate("EventDate", _eventDate.EmptyIsMin);
      _followUpType = dr.GetString("FollowUpType");
      _comment = dr.GetString("Comment");
    }

    private void FetchChildren(SafeDataReader dr)
    {
    }

    #endregion
  }
}
