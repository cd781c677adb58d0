/*
 * Read-only lists for wholegood maintenance: a make/model lookup list and a list of PM rows. Each
 * list is loaded through the CSLA data portal, which opens a connection, runs one stored procedure
 * and turns every result row into an item through that item's reader constructor. WholegoodPMs has
 * four factory overloads that differ only in which criteria fields they fill and which command
 * number they pass; ExecuteFetch maps that number to a procedure and its parameters. Each
 * WholegoodPM derives next-due miles, hours and date, remaining amounts and an overdue flag from
 * its fetched interval, last-performed values and current readings. Callers can overwrite those
 * readings through UpdateMiles and UpdateHours.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using System.Security.Principal;
using System.Web;

#region WholegoodPMDatabases

namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  /// Lookup list of every make/model row the GetWholegoodMakeModels procedure returns; it takes no
  /// filter and is only created through GetMakeModelItems.
  /// </summary>
  [Serializable()]
  public class MakeModelItems : ReadOnlyListBase<MakeModelItems, MakeModelItem>
  {
    private MakeModelItems()
    {
    }

    public static MakeModelItems GetMakeModelItems()
    {
      return DataPortal.Fetch<MakeModelItems>(new FilterCriteria());
    }


    #region DataAccess

    /// <summary>
    /// Empty criteria object; the data portal uses its type to route the fetch to DataPortal_Fetch.
    /// </summary>
    [Serializable()]
    private class FilterCriteria
    {
      public FilterCriteria()
      {

      }
    }

    private void DataPortal_Fetch(FilterCriteria criteria)
    {
      // List-changed events are suppressed and the read-only flag is lifted only while rows are
      // added; both are restored after the connection closes, so callers receive a read-only list.
      this.RaiseListChangedEvents = false;
      IsReadOnly = false;
      using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
      {
        cn.Open();
        ExecuteFetch(cn, criteria);
      }
      IsReadOnly = true;
      this.RaiseListChangedEvents = true;
    }

    private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
    {
      using (var cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "GetWholegoodMakeModels";
        using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
        {
          while (dr.Read())
          {
            this.Add(MakeModelItem.GetMakeModelItem(dr));
          }
        }
      }
    }

    #endregion
  }

  /// <summary>
  /// One make/model row; every value is set once from the reader and is exposed only through
  /// getters.
  /// </summary>
  [Serializable()]
  public class MakeModelItem : ReadOnlyBase<MakeModelItem>
  {

    #region Business Properties

    private int _id = 0;
    [System.ComponentModel.DataObjectField(true, true)]
    public int Id
    {
      get { return _id; }
    }

    private int _makeID = 0;
    public int MakeID
    {
      get { return _makeID; }
    }

    private string _make = string.Empty;
    public string Make
    {
      get { return _make; }
    }

    private int _modelID = 0;
    public int ModelID
    {
      get { return _modelID; }
    }

    private string _model = string.Empty;
    public string Model
    {
      get { return _model; }
    }
    #endregion

    #region Object Authorization

    /// <summary>
    /// The row's ID is the identity CSLA uses for equality and hashing of this object.
    /// </summary>
    protected override object GetIdValue()
    {
      return _id;
    }

    #endregion

    #region Factory Methods

    internal static MakeModelItem GetMakeModelItem(SafeDataReader dr)
    {
      return new MakeModelItem(dr);
    }

    private MakeModelItem(SafeDataReader dr)
    {
      Fetch(dr);
    }
    #endregion

    #region Data Access

    private void Fetch(SafeDataReader dr)
    {
      FetchObject(dr);
      FetchChildren(dr);
    }

    private void FetchObject(SafeDataReader dr)
    {
      // Column names must match the procedure's result set; a missing column makes the reader
      // throw and the whole fetch fails.
      _id = dr.GetInt32("ID");
      _makeID = dr.GetInt32("MakeID");
      _make = dr.GetString("Make");
      _modelID = dr.GetInt32("ModelID");
      _model = dr.GetString("Model");
    }

    private void FetchChildren(SafeDataReader dr)
    {

    }
    #endregion
  }
  
  /// <summary>
  /// List of PM rows. The collection is read-only, but the current mileage and hours of its items
  /// can still be changed in place.
  /// </summary>
  [Serializable()]
  public class WholegoodPMs : ReadOnlyListBase<WholegoodPMs, WholegoodPM>
  {
   
    /// <summary>
    /// Overwrites CurrentMiles on every item with one reading, which shifts MilesRemaining and
    /// HasPMOverdue for items measured in miles without refetching.
    /// </summary>
    public void UpdateMiles(Decimal miles)
    {
      foreach (WholegoodPM pm in this)
      {
        pm.CurrentMiles = miles;
      }
    }

    /// <summary>
    /// Same as UpdateMiles for hour readings, affecting HoursRemaining and HasPMOverdue for items
    /// measured in hours.
    /// </summary>
    public void UpdateHours(Decimal hours)
    {
      foreach (WholegoodPM pm in this)
      {
        pm.CurrentHours = hours;
      }
    }

    /// <summary>
    /// Returns true unconditionally, so the checks in the factory methods below always pass.
    /// </summary>
    public static bool CanGetObject()
    {
      return true;
    }

    private WholegoodPMs()
    {

    }

    /// <summary>
    /// Command 1: PMs for a single wholegood within a company; every other criterion stays empty or
    /// zero.
    /// </summary>
    public static WholegoodPMs GetWholegoodPMs(Int32 wholegoodid, Int32 companyid)
    {
      if (!CanGetObject())
        throw new System.Security.SecurityException("User not authorized to view a WholegoodPMs");
      return DataPortal.Fetch<WholegoodPMs>(new FilterCriteria(wholegoodid, string.Empty, string.Empty, 0, string.Empty, string.Empty, string.Empty, 0, 0, 0, string.Empty, companyid, 1, string.Empty));
    }

    /// <summary>
    /// Command 2: like command 1, plus the added group and item ID strings, which are passed as
    /// text to GetWholegoodPMsWithAdds.
    /// </summary>
    public static WholegoodPMs GetWholegoodPMs(Int32 wholegoodid, String addedgroupids, string addeditemids, Int32 companyid)
    {
      if (!CanGetObject())
        throw new System.Security.SecurityException("User not authorized to view a WholegoodPMs");
      return DataPortal.Fetch<WholegoodPMs>(new FilterCriteria(wholegoodid, addedgroupids, addeditemids, 0, string.Empty, string.Empty, string.Empty, 0, 0, 0, string.Empty, companyid, 2, string.Empty));  
    }

    /// <summary>
    /// Command 3: search across wholegoods by system, customer, serial, stock number,
    /// group/category/class and PM item name, with Wholegood_ID left at 0. The argument order
    /// differs from FilterCriteria's, so customername is moved into the customer slot here.
    /// </summary>
    public static WholegoodPMs GetWholegoodPMs(Int32 systemid, String customername, string serialnumber, String stocknumber, Int32 wggroupid, Int32 wgcategoryid, Int32 wgclassid, Int32 companyid, string itemname)
    {
      if (!CanGetObject())
        throw new System.Security.SecurityException("User not authorized to view a WholegoodPMs");
      return DataPortal.Fetch<WholegoodPMs>(new FilterCriteria(0, string.Empty, string.Empty, systemid, serialnumber, stocknumber, customername, wggroupid, wgcategoryid, wgclassid, string.Empty, companyid, 3, itemname)); 
    }

    /// <summary>
    /// Command 4: PMs for several wholegoods whose IDs arrive as one string, passed unchanged to
    /// GetWholegoodPMsByIDList.
    /// </summary>
    public static WholegoodPMs GetWholegoodPMs(String wholegoodidlist, Int32 companyid)
    {
      if (!CanGetObject())
        throw new System.Security.SecurityException("User not authorized to view a WholegoodPMs");
      return DataPortal.Fetch<WholegoodPMs>(new FilterCriteria(0, string.Empty, string.Empty, 0, string.Empty, string.Empty, string.Empty, 0, 0, 0, wholegoodidlist, companyid, 4, string.Empty));
    }

    #region DataAccess

    /// <summary>
    /// Carries every possible filter for the four fetch variants. Command selects which subset
    /// ExecuteFetch sends; the rest is ignored.
    /// </summary>
    [Serializable()]
    private class FilterCriteria
    {
      public Int32 Wholegood_ID;
      public string AddedGroupIDs;
      public string AddedItemIDs;
      public Int32 Command;
      public Int32 CompanyID;
      public Int32 SystemID;
      public string SerialNumber = string.Empty;
      public string StockNumber = string.Empty;
      public string Customer = string.Empty;
      public Int32 WGGroupID;
      public Int32 WGCategoryID;
      public Int32 WGClassID;
      public string ItemName = string.Empty;
      public string WholegoodIDList = string.Empty;

      public FilterCriteria(Int32 wholegoodid, string addedgroupids, string addeditemids, Int32 systemid, String serialnumber, string stocknumber, string customer, Int32 wggroupid, Int32 wgcategoryid, Int32 wgclassid, string wholegoodidlist, Int32 companyid, Int32 command, string itemname)
      {
        Wholegood_ID = wholegoodid;
        AddedGroupIDs = addedgroupids;
        AddedItemIDs = addeditemids;
        SystemID = systemid;
        SerialNumber = serialnumber;
        StockNumber = stocknumber;
        Customer = customer;
        WGGroupID = wggroupid;
        WGCategoryID = wgcategoryid;
        WGClassID = wgclassid;
        WholegoodIDList = wholegoodidlist;
        CompanyID = companyid;
        Command = command;
        ItemName = itemname;
      }
    }

    private void DataPortal_Fetch(FilterCriteria criteria)
    {
      // Same pattern as the make/model list: events off and the list writable only while rows are
      // added, then read-only again.
      this.RaiseListChangedEvents = false;
      IsReadOnly = false;
      using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
      {
        cn.Open();
        ExecuteFetch(cn, criteria);
      }
      IsReadOnly = true;
      this.RaiseListChangedEvents = true;
    }

    private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
    {
      using (var cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        // A timeout of 0 makes ADO.NET wait indefinitely for the procedure to finish.
        cm.CommandTimeout = 0;
        // Each command value picks one stored procedure and only the parameters that procedure
        // takes. The factory overloads only ever pass 1 through 4.
        if (criteria.Command == 1)
        {
          cm.CommandText = "GetWholegoodPMs";
          cm.Parameters.AddWithValue("@Wholegood_ID", criteria.Wholegood_ID);
          cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
        }
        else if (criteria.Command == 2)
        {
          cm.CommandText = "GetWholegoodPMsWithAdds";
          cm.Parameters.AddWithValue("@GroupIDs", criteria.AddedGroupIDs);
          cm.Parameters.AddWithValue("@ItemIDs", criteria.AddedItemIDs);
          cm.Parameters.AddWithValue("@Wholegood_ID", criteria.Wholegood_ID);
          cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
        }
        else if (criteria.Command == 3)
        {
          cm.CommandText = "GetWholegoodPMsAll";
          cm.Parameters.AddWithValue("@SystemID", criteria.SystemID);
          cm.Parameters.AddWithValue("@SerialNumber", criteria.SerialNumber);
          cm.Parameters.AddWithValue("@StockNumber", criteria.StockNumber);
          cm.Parameters.AddWithValue("@Customer", criteria.Customer);
          cm.Parameters.AddWithValue("@WGGroupID", criteria.WGGroupID);
          cm.Parameters.AddWithValue("@WGCategoryID", criteria.WGCategoryID);
          cm.Parameters.AddWithValue("@WGClassID", criteria.WGClassID);
          cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
          cm.Parameters.AddWithValue("@ItemName", criteria.ItemName);
        }
        else if (criteria.Command == 4)
        {
          cm.CommandText = "GetWholegoodPMsByIDList";
          cm.Parameters.AddWithValue("@WholegoodIDList", criteria.WholegoodIDList);
          cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
        }
        // Every returned row becomes one WholegoodPM, kept in the order the procedure returns
        // them.
        using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
        {
          while (dr.Read())
          {
            this.Add(WholegoodPM.GetWholegoodPM(dr));
          }
        }
      }
    }

    #endregion

  }

  /// <summary>
  /// One PM schedule row for one wholegood. It holds the interval values (Miles, Hours, Months,
  /// Frequency, Measure), the last time the PM was done, the unit's current readings and
  /// descriptive unit data. The next, remaining and overdue properties are recomputed from these
  /// values on every read.
  /// </summary>
  [Serializable()]
  public class WholegoodPM : ReadOnlyBase<WholegoodPM>
  {

    #region Business Properties

    //fields
    private Int32 _databaseId = 0;
    /// <summary>
    /// Key for data binding; GetIdValue also returns it as the object's identity.
    /// </summary>
    [System.ComponentModel.DataObjectField(true, true)]
    public Int32 DatabaseId
    {
      get
      {
        CanReadProperty("DatabaseId", true);
        return _databaseId;
      }
    }

    private String _groupName = string.Empty;
    private String _groupDescription = string.Empty;
    private Int32 _pmgroupId;
    private Int32 _pmitemId;
    private String _itemName = string.Empty;
    private String _itemDescription = string.Empty;
    private String _issueDescription = string.Empty;
    private String _fixDescription = string.Empty;
    private Int32 _wholegoodId;
    private String _make = string.Empty;
    private String _model = string.Empty;
    private String _year = string.Empty;
    private String _frequency = string.Empty;
    private String _measure = string.Empty;
    private Decimal _miles;
    private Decimal _hours;
    private Int32 _months;
    private Boolean _hasOpCodes;
    private Boolean _hasInventory;
    /// <summary>
    /// _dateLastPerformed and _soldDate treat an empty date as DateTime.MinValue, while _nextDate
    /// treats empty as DateTime.MaxValue. The next-date logic below compares against MinValue.
    /// </summary>
    private SmartDate _dateLastPerformed = new SmartDate(true);
    private Decimal _hoursLastPerformed;
    private Decimal _milesLastPerformed;
    /// <summary>
    /// _monthsSincePerformed, _nextMiles, _nextHours and _nextDate are never loaded from the
    /// reader; they only hold values written by the computed getters.
    /// </summary>
    private string _monthsSincePerformed = string.Empty;
    private Decimal _nextMiles;
    private Decimal _nextHours;
    private SmartDate _nextDate = new SmartDate(false);
    private Decimal _currentMiles;
    private Decimal _currentHours;
    private String _serialNumber = string.Empty;
    private String _fleetNumber = string.Empty;
    private String _stockNumber = string.Empty;
    private String _description = string.Empty;
    private String _customerName = string.Empty;
    private SmartDate _soldDate = new SmartDate(true);
    private String _location = string.Empty;
    private String _userDefined1 = string.Empty;
    private String _userDefined2 = string.Empty;
    private String _userDefined3 = string.Empty;
    private String _userDefined4 = string.Empty;
    private String _userDefined5 = string.Empty;
    private String _userDefined6 = string.Empty;
    private String _userDefined7 = string.Empty;
    private String _userDefined8 = string.Empty;
    private String _userDefined9 = string.Empty;
    private String _userDefined10 = string.Empty;
    private String _wgGroup = string.Empty;
    private String _wgCategory = string.Empty;
    private String _wgClass = string.Empty;
    private String _billingCustomerName = string.Empty;

    //properties
    public Decimal CurrentMiles
    {
      get { return _currentMiles; }
      set { _currentMiles = value; }
    }
    /// <summary>
    /// The current readings are filled from the reader but are writable, so UpdateMiles and
    /// UpdateHours can apply a newer reading to a fetched list.
    /// </summary>
    public Decimal CurrentHours
    {
      get { return _currentHours; }
      set { _currentHours = value; }
    }
    /// <summary>
    /// Reads and writes go through the SmartDate, so an empty sold date reads as DateTime.MinValue.
    /// </summary>
    public DateTime SoldDate
    {
      get
      {
        return _soldDate.Date;
      }
      set
      {
        _soldDate.Date = value;
      }
    }
    public String WGGroup
    {
      get { return _wgGroup; }
    }
    public String WGCategory
    {
      get { return _wgCategory; }
    }
    public String WGClass
    {
      get { return _wgClass; }
    }
    public string BillingCustomerName
    {
      get { return _billingCustomerName; }
    }
    public String UserDefined1
    {
      get { return _userDefined1; }
    }
    public String UserDefined2
    {
      get { return _userDefined2; }
    }
    public String UserDefined3
    {
      get { return _userDefined3; }
    }
    public String UserDefined4
    {
      get { return _userDefined4; }
    }
    public String UserDefined5
    {
      get { return _userDefined5; }
    }
    public String UserDefined6
    {
      get { return _userDefined6; }
    }
    public String UserDefined7
    {
      get { return _userDefined7; }
    }
    public String UserDefined8
    {
      get { return _userDefined8; }
    }
    public String UserDefined9
    {
      get { return _userDefined9; }
    }
    public String UserDefined10
    {
      get { return _userDefined10; }
    }
    public String Location
    {
      get { return _location; }
    }
    public string CustomerName
    {
      // Getters that call CanReadProperty with throwOnFalse set to true throw when the user may
      // not read that property; the getters above without the call skip the check.
      get { CanReadProperty("CustomerName", true); return _customerName; }
    }
    public string SerialNumber
    {
      get { CanReadProperty("SerialNumber", true); return _serialNumber; }
    }
    public string FleetNumber
    {
      get { CanReadProperty("FleetNumber", true); return _fleetNumber; }
    }
    public string StockNumber
    {
      get { CanReadProperty("StockNumber", true); return _stockNumber; }
    }
    public string Description
    {
      get { CanReadProperty("Description", true); return _description; }
    }
    public Int32 PmgroupId
    {
      get { CanReadProperty("PmgroupId", true); return _pmgroupId; }
    }
    public Int32 PmitemId
    {
      get { CanReadProperty("PmitemId", true); return _pmitemId; }
    }
    public Int32 WholegoodId
    {
      get { CanReadProperty("WholegoodId", true); return _wholegoodId; }
    }
    public string GroupName
    {
      get { CanReadProperty("GroupName", true); return _groupName; }
    }
    public string GroupDescription
    {
      get { CanReadProperty("GroupDescription", true); return _groupDescription; }
    }
    public string ItemName
    {
      get { CanReadProperty("ItemName", true); return _itemName; }
    }
    public string ItemDescription
    {
      get { CanReadProperty("ItemDescription", true); return _itemDescription; }
    }
    public string IssueDescription
    {
      get { CanReadProperty("IssueDescription", true); return _issueDescription; }
    }
    public string FixDescription
    {
      get { CanReadProperty("FixDescription", true); return _fixDescription; }
    }
    public string Make
    {
      get { CanReadProperty("Make", true); return _make; }
    }
    public string Model
    {
      get { CanReadProperty("Model", true); return _model; }
    }
    public string Year
    {
      get { CanReadProperty("Year", true); return _year; }
    }
    public string Frequency
    {
      get { CanReadProperty("Frequency", true); return _frequency; }
    }
    public string Measure
    {
      get { CanReadProperty("Measure", true); return _measure; }
    }
    public Decimal Miles
    {
      get { CanReadProperty("Miles", true); return _miles; }
    }
    public Decimal Hours
    {
      get { CanReadProperty("Hours", true); return _hours; }
    }
    public Int32 Months
    {
      get { CanReadProperty("Months", true); return _months; }
    }
    public Boolean HasOpCodes
    {
      get { CanReadProperty("HasOpCodes", true); return _hasOpCodes; }
    }
    public Boolean HasInventory
    {
      get { CanReadProperty("HasInventory", true); return _hasInventory; }
    }
    public DateTime DateLastPerformed
    {
      get { CanReadProperty("DateLastPerformed", true); return _dateLastPerformed.Date; }
    }
    public string DateLastPerformedString
    {
      get { CanReadProperty("DateLastPerformedString", true); return _dateLastPerformed.Text; }
    }
    public Decimal MilesLastPerformed
    {
      get { CanReadProperty("MilesLastPerformed", true); return _milesLastPerformed; }
    }
    /// <summary>
    /// Empty unless the PM is measured in miles and a last-performed mileage exists. For example,
    /// 12345.5 formats as "12,345.50" under an English culture.
    /// </summary>
    public string MilesLastPerformedString
    {
      get 
      {
        if (Measure == "Miles" && MilesLastPerformed != 0)
          return MilesLastPerformed.ToString("N2");
        else
          return string.Empty;
      }
    }
    public Decimal HoursLastPerformed
    {
      get { CanReadProperty("HoursLastPerformed", true); return _hoursLastPerformed; }
    }
    /// <summary>
    /// Hours counterpart of MilesLastPerformedString: empty unless the PM is measured in hours and
    /// the last-performed hours are nonzero.
    /// </summary>
    public string HoursLastPerformedString
    { 
      get 
      {
        if (Measure == "Hours" && HoursLastPerformed != 0)
          return HoursLastPerformed.ToString("N2");
        else
          return string.Empty;
      }
    }

    /// <summary>
    /// Calendar-month difference between today and the last-performed date, ignoring the day of the
    /// month. Last done in November and today in February of the next year gives (1 × 12) + (2 −
    /// 11) = 3. Empty when the PM has no month interval or was never performed.
    /// </summary>
    public string MonthsSincePerformed
    {
      get 
      {
        CanReadProperty("MonthsSincePerformed", true);

        if (Months == 0)
          return string.Empty;

        if (DateLastPerformed == DateTime.MinValue)
          _monthsSincePerformed = string.Empty;
        else
          _monthsSincePerformed = ((DateTime.Today.Year - DateLastPerformed.Year) * 12 + (DateTime.Today.Month - DateLastPerformed.Month)).ToString();

        return _monthsSincePerformed;
      }
    }
    public Decimal NextMiles
    {
      get
      {
        CanReadProperty("NextMiles", true);

        // An "Initial" PM that has already been done once is not due again, so it has no next
        // mileage.
        if (Frequency == "Initial" && DateLastPerformed != DateTime.MinValue)
        {
          return _nextMiles = 0;
        }

        // Last performed at 1,000 with a 250-mile interval gives 1,250; any Measure other than
        // "Miles" yields 0.
        if (Measure == "Miles")
        {
          _nextMiles = MilesLastPerformed + Miles;                             
          return _nextMiles;
        }
        return 0;      
      }
    }
    public Decimal NextHours
    {
      get 
      {
        CanReadProperty("NextHours", true);
        
        if (Frequency == "Initial" && DateLastPerformed != DateTime.MinValue)
        {
          return _nextMiles = 0;
        }

        // Hours-measured PMs get last hours plus the interval, e.g. 480 + 50 = 530; otherwise the
        // result is 0.
        if (Measure == "Hours")
        {
          _nextHours = HoursLastPerformed + Hours;
          return _nextHours;
        }
        return 0;                
      }
    }

    /// <summary>
    /// Display text for NextMiles: empty in the cases where NextMiles returns 0 by rule, otherwise
    /// the value with two decimals. It checks the NextMiles permission name.
    /// </summary>
    public string NextMilesString
    {
      get
      {
        CanReadProperty("NextMiles", true);

        if (Frequency == "Initial" && DateLastPerformed != DateTime.MinValue)
        {
          return string.Empty;
        }

        if (Measure == "Miles")
        {
          return NextMiles.ToString("N2");
        }
        return string.Empty;       
      }
    }

    /// <summary>
    /// Hours counterpart of NextMilesString, checked under the NextHours permission name.
    /// </summary>
    public string NextHoursString
    {
      get
      {
        CanReadProperty("NextHours", true);

        if (Frequency == "Initial" && DateLastPerformed != DateTime.MinValue)
        {
          return string.Empty;
        }

        if (Measure == "Hours")
        {
          return NextHours.ToString("N2");
        }
        return string.Empty;
      }
    }

    /// <summary>
    /// Next due date by month interval, counted from the last-performed date, or from the sold date
    /// if the PM was never performed. It is DateTime.MinValue when neither date exists or an
    /// "Initial" PM is already done.
    /// </summary>
    public DateTime NextDate
    {
      get
      {
        CanReadProperty("NextDate", true);

        if (DateLastPerformed == DateTime.MinValue)            
        {
          if (SoldDate == DateTime.MinValue)                        
          {
            _nextDate.Date = DateTime.MinValue;            
          }
          else
          {
            // If adding the months overflows the DateTime range, the exception is swallowed and
            // _nextDate keeps whatever value it held before.
            try
            {              
              _nextDate.Date = SoldDate.AddMonths(Months);              
            }
            catch
            { 
              //Ignored         
            }     
          }
        }
        else if (Frequency == "Initial" && DateLastPerformed != DateTime.MinValue)
        {
          _nextDate.Date = DateTime.MinValue;          
        }
        else
        {
          _nextDate.Date = DateLastPerformed.AddMonths(Months);          
        }
        return _nextDate.Date;                
      }
    }
    /// <summary>
    /// Display form of NextDate. It is empty when there is no month interval or an "Initial" PM is
    /// done, and shows "No In Service Date" when the PM was never done and the sold date is empty
    /// or DateTime.MaxValue. Otherwise it sets _nextDate the way NextDate does and returns the
    /// SmartDate text.
    /// </summary>
    public string NextDateString
    {
      get
      {
        CanReadProperty("NextDateString", true);

        if (Months == 0)
          return string.Empty;

        if (Frequency == "Initial" && DateLastPerformed != DateTime.MinValue)
          return string.Empty;

        if (DateLastPerformed == DateTime.MinValue)
        {          
          if (SoldDate == DateTime.MinValue || SoldDate == DateTime.MaxValue)
          {
            return "No In Service Date";                        
          }
          else
          {
            _nextDate.Date = SoldDate.AddMonths(Months);            
          }
        }
        else
        {            
          _nextDate.Date = DateLastPerformed.AddMonths(Months);            
        }
        return _nextDate.Text;              
      }
    }

    /// <summary>
    /// Overdue when any applicable threshold is reached: current hours at or past NextHours for
    /// hours-measured PMs, current miles at or past NextMiles for mile-measured ones, or today at
    /// or past NextDate when a month interval is set. For example, 1,300 current miles against a
    /// NextMiles of 1,250 is overdue. With Months set and no last-performed or sold date, NextDate
    /// is DateTime.MinValue, so the date test reports overdue.
    /// </summary>
    public Boolean HasPMOverdue
    {
      get
      {
        if (Frequency == "Initial" && DateLastPerformed != DateTime.MinValue)
        {
          return false;
        }

        if (Measure == "Hours" && CurrentHours >= NextHours)
          return true;
        
        if (Measure == "Miles" && CurrentMiles >= NextMiles)
          return true;
        
        if(Months != 0 && DateTime.Today >= NextDate)
          return true;

        return false;
      }
    }

    /// <summary>
    /// Remaining amounts turn negative once past due. For a PM not measured in that unit, NextMiles
    /// or NextHours is 0, so the result is minus the current reading.
    /// </summary>
    public Decimal MilesRemaining
    {
      get { return NextMiles - CurrentMiles; }
    }
    public Decimal HoursRemaining
    {
      get { return NextHours - CurrentHours; }
    }
    /// <summary>
    /// Whole days from today to NextDate. The value is negative when past due, and a very large
    /// negative number when NextDate is DateTime.MinValue.
    /// </summary>
    public Int32 DaysRemaining
    {
      get 
      {
        return NextDate.Subtract(DateTime.Today).Days;        
      }
    }

    #endregion

    #region Object Authorization

    protected override object GetIdValue()
    {
      return _databaseId;
    }

    /// <summary>
    /// No rules are registered, so the CanReadProperty calls above rely on CSLA's default
    /// authorization behavior.
    /// </summary>
    protected override void AddAuthorizationRules()
    {
    }

    #endregion

    #region Factory Methods
    internal static WholegoodPM GetWholegoodPM(SafeDataReader dr)
    {
      return new WholegoodPM(dr);
    }

    private WholegoodPM(SafeDataReader dr)
    {
      Fetch(dr);
    }
    #endregion

    #region Data Access

    /// <summary>
    /// Reads only the reader's current row; the owning list advances the reader.
    /// </summary>
    private void Fetch(SafeDataReader dr)
    {
      FetchObject(dr);
      FetchChildren(dr);
    }

    private void FetchObject(SafeDataReader dr)
    {
      Int32 count = 0;     
      try
      {              
        _databaseId = dr.GetInt32("Database_ID");       
        _pmgroupId = dr.GetInt32("PMGroup_ID");
        _pmitemId = dr.GetInt32("PMItem_ID");
        _wholegoodId = dr.GetInt32("Wholegood_ID");
        _groupName = dr.GetString("GroupName");
        _groupDescription = dr.GetString("GroupDescription");
        _itemName = dr.GetString("ItemName");
        _itemDescription = dr.GetString("ItemDescription");
        _issueDescription = dr.GetString("IssueDescription");
        _fixDescription = dr.GetString("FixDescription");
        _make = dr.GetString("Make");
        _model = dr.GetString("Model");
        _year = dr.GetString("Year");
        _frequency = dr.GetString("Frequency");
        _measure = dr.GetString("Measure");
        _miles = dr.GetDecimal("Miles");
        _hours = dr.GetDecimal("Hours");
        _months = dr.GetInt32("Months");
        _hasOpCodes = dr.GetBoolean("HasOpCodes");
        _hasInventory = dr.GetBoolean("HasInventory");
        // Passing the field's own EmptyIsMin keeps a NULL date mapped to DateTime.MinValue, which
        // the next-date and months-since logic depend on.
        _dateLastPerformed = dr.GetSmartDate("DateLastPerformed", _dateLastPerformed.EmptyIsMin);
        _milesLastPerformed = dr.GetDecimal("MilesLastPerformed");
        _hoursLastPerformed = dr.GetDecimal("HoursLastPerformed");
        _currentHours = dr.GetDecimal("CurrentHours");
        _currentMiles = dr.GetDecimal("CurrentMiles");
        _soldDate = dr.GetSmartDate("SoldDate", _soldDate.EmptyIsMin);
        _serialNumber = dr.GetString("SerialNumber");
        _fleetNumber = dr.GetString("FleetNumber");
        _description = dr.GetString("Description");
        _stockNumber = dr.GetString("StockNumber");
        _customerName = dr.GetString("CustomerName");
        _userDefined1 = dr.GetString("UserDefined1");
        _userDefined2 = dr.GetString("UserDefined2");
        _userDefined3 = dr.GetString("UserDefined3");
        _userDefined4 = dr.GetString("UserDefined4");
        _userDefined5 = dr.GetString("UserDefined5");
        _userDefined6 = dr.GetString("UserDefined6");
        _userDefined7 = dr.GetString("UserDefined7");
        _userDefined8 = dr.GetString("UserDefined8");
        _userDefined9 = dr.GetString("UserDefined9");
        _userDefined10 = dr.GetString("UserDefined10");
        _location = dr.GetString("Location");
        _wgGroup = dr.GetString("WGGroup");
        _wgCategory = dr.GetString("WGCategory");
        _wgClass = dr.GetString("WGClass");
        _billingCustomerName = dr.GetString("BillingCustomerName");        
      }
      catch (Exception ex)
      {
        // Any reader failure, such as a missing or mistyped column, is rethrown as a general
        // Exception that keeps the original as its inner exception.
        throw new Exception(count.ToString(), ex); 
      }
    }

    private void FetchChildren(SafeDataReader dr)
    {

    }
    #endregion
  }

}
#endregion
