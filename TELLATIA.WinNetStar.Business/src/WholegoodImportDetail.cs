/*
 * Represents one detail line of a wholegood import as a CSLA child business object. It loads its
 * fields from a SafeDataReader row, tracks edits through property setters, and writes itself back
 * through the AddWholegoodImportDetail, UpdateWholegoodImportDetail and
 * DeleteWholegoodImportDetail stored procedures. Insert, Update and DeleteSelf are internal and
 * run on an open SqlConnection supplied by the caller; Insert also takes the header's Id as the
 * row's foreign key. Every setter goes through CanWriteProperty and PropertyHasChanged, so an edit
 * marks the object dirty and reruns that property's max-length rule. The lookup IDs, SalesStatus
 * and the Current_ fields are read from the database, but neither save command sends them.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  /// Serializable is required because CSLA copies business objects by serialization, for example
  /// when cloning them or passing them through the data portal. Every field added to this class
  /// must therefore be serializable too, as the SmartDate and Guid fields already are.
  /// </summary>
  [Serializable()]
  public class WholegoodImportDetail : BusinessBase<WholegoodImportDetail>
  {
    #region Business Properties and Methods

    private int _id = 0;
    /// <summary>
    /// Marks Id as primary key and identity for designers that use data-object binding. Id has no
    /// setter, so only FetchObject and ExecuteInsert change _id.
    /// </summary>
    [System.ComponentModel.DataObjectField(true, true)]
    public int Id
    {
      // Passing true makes CanReadProperty throw when reading is denied, rather than returning
      // false. AddAuthorizationRules adds no rules here, so the outcome depends on the framework's
      // default for properties without rules.
      get { CanReadProperty("Id", true); return _id; }
    }

    /// <summary>
    /// Foreign key to the owning header row. AddInsertParameters overwrites it with parent.Id just
    /// before an insert, so a value set through this property only reaches the database on an
    /// Update.
    /// </summary>
    private int _wholegoodimportheaderId = 0;
    public int WholegoodimportheaderId
    {
      get { CanReadProperty("WholegoodimportheaderId", true); return _wholegoodimportheaderId; }
      set
      {
        CanWriteProperty("WholegoodimportheaderId", true);
        // The value is compared first so that assigning the same value does not call
        // PropertyHasChanged. That call would mark the object dirty and make Update run the stored
        // procedure with nothing changed. Every setter below uses the same guard.
        if (!_wholegoodimportheaderId.Equals(value))
        {
          _wholegoodimportheaderId = value;
          // PropertyHasChanged marks the object dirty, reruns rules registered under this name and
          // raises change notification for binding. The string must match the property name
          // exactly, or the rules and bound controls will not pick up the change.
          PropertyHasChanged("WholegoodimportheaderId");
        }
      }
    }

    /// <summary>
    /// On save, true is sent as true but false is sent as DBNull. On fetch, SafeDataReader reads
    /// NULL back as false, so a false value survives the round trip even though the column holds
    /// NULL.
    /// </summary>
    private bool _isSelected = false;
    public bool IsSelected
    {
      get { CanReadProperty("IsSelected", true); return _isSelected; }
      set
      {
        CanWriteProperty("IsSelected", true);
        if (!_isSelected.Equals(value))
        {
          _isSelected = value;
          PropertyHasChanged("IsSelected");
        }
      }
    }

    /// <summary>
    /// Follows the same save rule as IsSelected: only true is written as a value, and false becomes
    /// NULL.
    /// </summary>
    private bool _processed = false;
    public bool Processed
    {
      get { CanReadProperty("Processed", true); return _processed; }
      set
      {
        CanWriteProperty("Processed", true);
        if (!_processed.Equals(value))
        {
          _processed = value;
          PropertyHasChanged("Processed");
        }
      }
    }

    private bool _newItem = false;
    public bool NewItem
    {
      get { CanReadProperty("NewItem", true); return _newItem; }
      set
      {
        CanWriteProperty("NewItem", true);
        if (!_newItem.Equals(value))
        {
          _newItem = value;
          PropertyHasChanged("NewItem");
        }
      }
    }

    /// <summary>
    /// Read from Has_Updates. Saving it false sends DBNull, so rows can hold NULL, 1, or whatever
    /// the stored procedure does with NULL.
    /// </summary>
    private bool _hasUpdates = false;
    public bool HasUpdates
    {
      get { CanReadProperty("HasUpdates", true); return _hasUpdates; }
      set
      {
        CanWriteProperty("HasUpdates", true);
        if (!_hasUpdates.Equals(value))
        {
          _hasUpdates = value;
          PropertyHasChanged("HasUpdates");
        }
      }
    }

    /// <summary>
    /// Maps to Ignore_Import. Only a true value is sent as a value; false is sent as DBNull.
    /// </summary>
    private bool _ignoreImport = false;
    public bool IgnoreImport
    {
      get { CanReadProperty("IgnoreImport", true); return _ignoreImport; }
      set
      {
        CanWriteProperty("IgnoreImport", true);
        if (!_ignoreImport.Equals(value))
        {
          _ignoreImport = value;
          PropertyHasChanged("IgnoreImport");
        }
      }
    }

    /// <summary>
    /// Paired with ExceptionReason, but the two are saved independently. Nothing in this class
    /// requires a reason when this flag is true, or clears the reason when it is false.
    /// </summary>
    private bool _hasException = false;
    public bool HasException
    {
      get { CanReadProperty("HasException", true); return _hasException; }
      set
      {
        CanWriteProperty("HasException", true);
        if (!_hasException.Equals(value))
        {
          _hasException = value;
          PropertyHasChanged("HasException");
        }
      }
    }

    /// <summary>
    /// Limited to 255 characters by AddCommonRules. A longer value is still stored in the field; it
    /// only shows up as a broken rule.
    /// </summary>
    private string _exceptionReason = string.Empty;
    public string ExceptionReason
    {
      get { CanReadProperty("ExceptionReason", true); return _exceptionReason; }
      set
      {
        CanWriteProperty("ExceptionReason", true);
        // Null is turned into an empty string, so string fields of this kind are never null and
        // the Length checks in the parameter builders cannot throw. An empty string is then sent
        // as DBNull, and a NULL column reads back as empty.
        if (value == null) value = string.Empty;
        if (!_exceptionReason.Equals(value))
        {
          _exceptionReason = value;
          PropertyHasChanged("ExceptionReason");
        }
      }
    }

    /// <summary>
    /// Limited to 50 characters. It is not filled in automatically on save; whatever the caller
    /// set, or what Fetch read, is what gets sent.
    /// </summary>
    private string _lastModifiedBy = string.Empty;
    public string LastModifiedBy
    {
      get { CanReadProperty("LastModifiedBy", true); return _lastModifiedBy; }
      set
      {
        CanWriteProperty("LastModifiedBy", true);
        if (value == null) value = string.Empty;
        if (!_lastModifiedBy.Equals(value))
        {
          _lastModifiedBy = value;
          PropertyHasChanged("LastModifiedBy");
        }
      }
    }

    /// <summary>
    /// SmartDate(false) makes an empty date count as the latest possible date. While it is empty,
    /// LastModifiedDate returns DateTime.MaxValue and DBValue gives DBNull, so an empty date is
    /// written as NULL.
    /// </summary>
    private SmartDate _lastModifiedDate = new SmartDate(false);
    /// <summary>
    /// Read-only DateTime view of the same SmartDate. Writes go through LastModifiedDateString,
    /// which accepts text.
    /// </summary>
    public DateTime LastModifiedDate
    {
      get { CanReadProperty("LastModifiedDate", true); return _lastModifiedDate.Date; }
    }
    public string LastModifiedDateString
    {
      get { CanReadProperty("LastModifiedDateString", true); return _lastModifiedDate.Text; }
      set
      {
        CanWriteProperty("LastModifiedDateString", true);
        if (value == null) value = string.Empty;
        // The SmartDate is compared with the incoming string, so the string is treated as a date
        // for the comparison. For example, setting "" on a date that is already empty counts as no
        // change and does not mark the object dirty.
        if (!_lastModifiedDate.Equals(value))
        {
          // Setting Text parses the string into the stored date, and an empty string leaves the
          // date empty. Because the field itself is changed in place, both LastModifiedDate and
          // LastModifiedDateString see the new value.
          _lastModifiedDate.Text = value;
          PropertyHasChanged("LastModifiedDateString");
        }
      }
    }

    /// <summary>
    /// A value of 0 is sent as DBNull on save, and SafeDataReader reads NULL back as 0. In both
    /// directions, 0 and NULL stand in for each other.
    /// </summary>
    private int _wholegoodId = 0;
    public int WholegoodId
    {
      get { CanReadProperty("WholegoodId", true); return _wholegoodId; }
      set
      {
        CanWriteProperty("WholegoodId", true);
        if (!_wholegoodId.Equals(value))
        {
          _wholegoodId = value;
          PropertyHasChanged("WholegoodId");
        }
      }
    }

    /// <summary>
    /// The imported inactive flag, distinct from CurrentInactive, which is only fetched. Saving
    /// false sends DBNull.
    /// </summary>
    private bool _inactive = false;
    public bool Inactive
    {
      get { CanReadProperty("Inactive", true); return _inactive; }
      set
      {
        CanWriteProperty("Inactive", true);
        if (!_inactive.Equals(value))
        {
          _inactive = value;
          PropertyHasChanged("Inactive");
        }
      }
    }

    /// <summary>
    /// Limited to 255 characters. An empty description is saved as NULL.
    /// </summary>
    private string _description = string.Empty;
    public string Description
    {
      get { CanReadProperty("Description", true); return _description; }
      set
      {
        CanWriteProperty("Description", true);
        if (value == null) value = string.Empty;
        if (!_description.Equals(value))
        {
          _description = value;
          PropertyHasChanged("Description");
        }
      }
    }

    /// <summary>
    /// Limited to 50 characters, tighter than most text fields here. For example, a 51-character
    /// type breaks the rule.
    /// </summary>
    private string _wholegoodType = string.Empty;
    public string WholegoodType
    {
      get { CanReadProperty("WholegoodType", true); return _wholegoodType; }
      set
      {
        CanWriteProperty("WholegoodType", true);
        if (value == null) value = string.Empty;
        if (!_wholegoodType.Equals(value))
        {
          _wholegoodType = value;
          PropertyHasChanged("WholegoodType");
        }
      }
    }

    /// <summary>
    /// Text form of a sales status, limited to 50 characters. It is saved, whereas the numeric
    /// SalesStatus further down is only read.
    /// </summary>
    private string _salesStatusDesc = string.Empty;
    public string SalesStatusDesc
    {
      get { CanReadProperty("SalesStatusDesc", true); return _salesStatusDesc; }
      set
      {
        CanWriteProperty("SalesStatusDesc", true);
        if (value == null) value = string.Empty;
        if (!_salesStatusDesc.Equals(value))
        {
          _salesStatusDesc = value;
          PropertyHasChanged("SalesStatusDesc");
        }
      }
    }

    /// <summary>
    /// Limited to 30 characters. For example, a 31-character stock number marks the object invalid
    /// but is still held in the field.
    /// </summary>
    private string _stockNumber = string.Empty;
    public string StockNumber
    {
      get { CanReadProperty("StockNumber", true); return _stockNumber; }
      set
      {
        CanWriteProperty("StockNumber", true);
        if (value == null) value = string.Empty;
        if (!_stockNumber.Equals(value))
        {
          _stockNumber = value;
          PropertyHasChanged("StockNumber");
        }
      }
    }

    /// <summary>
    /// Limited to 30 characters, like StockNumber. An empty value is sent as DBNull.
    /// </summary>
    private string _serialNumber = string.Empty;
    public string SerialNumber
    {
      get { CanReadProperty("SerialNumber", true); return _serialNumber; }
      set
      {
        CanWriteProperty("SerialNumber", true);
        if (value == null) value = string.Empty;
        if (!_serialNumber.Equals(value))
        {
          _serialNumber = value;
          PropertyHasChanged("SerialNumber");
        }
      }
    }

    /// <summary>
    /// Limited to 255 characters. An empty fleet number is saved as NULL.
    /// </summary>
    private string _fleetNumber = string.Empty;
    public string FleetNumber
    {
      get { CanReadProperty("FleetNumber", true); return _fleetNumber; }
      set
      {
        CanWriteProperty("FleetNumber", true);
        if (value == null) value = string.Empty;
        if (!_fleetNumber.Equals(value))
        {
          _fleetNumber = value;
          PropertyHasChanged("FleetNumber");
        }
      }
    }

    /// <summary>
    /// Free-text make, limited to 255 characters. MakeID is a separate field that is only fetched,
    /// so changing this text does not change MakeID.
    /// </summary>
    private string _make = string.Empty;
    public string Make
    {
      get { CanReadProperty("Make", true); return _make; }
      set
      {
        CanWriteProperty("Make", true);
        if (value == null) value = string.Empty;
        if (!_make.Equals(value))
        {
          _make = value;
          PropertyHasChanged("Make");
        }
      }
    }

    /// <summary>
    /// Free-text model, saved as sent. ModelID is read separately and is not updated from this
    /// text.
    /// </summary>
    private string _model = string.Empty;
    public string Model
    {
      get { CanReadProperty("Model", true); return _model; }
      set
      {
        CanWriteProperty("Model", true);
        if (value == null) value = string.Empty;
        if (!_model.Equals(value))
        {
          _model = value;
          PropertyHasChanged("Model");
        }
      }
    }

    /// <summary>
    /// Held as text rather than a number, so any string up to 255 characters is accepted. For
    /// example, "2019" and an empty string both pass; the empty one is saved as NULL.
    /// </summary>
    private string _year = string.Empty;
    public string Year
    {
      get { CanReadProperty("Year", true); return _year; }
      set
      {
        CanWriteProperty("Year", true);
        if (value == null) value = string.Empty;
        if (!_year.Equals(value))
        {
          _year = value;
          PropertyHasChanged("Year");
        }
      }
    }

    /// <summary>
    /// Category text, saved with the same empty-to-NULL rule. CategoryID is fetched on its own and
    /// is not sent.
    /// </summary>
    private string _category = string.Empty;
    public string Category
    {
      get { CanReadProperty("Category", true); return _category; }
      set
      {
        CanWriteProperty("Category", true);
        if (value == null) value = string.Empty;
        if (!_category.Equals(value))
        {
          _category = value;
          PropertyHasChanged("Category");
        }
      }
    }

    /// <summary>
    /// Group text, limited to 255 characters. GroupID is kept separately and is never written by
    /// this class.
    /// </summary>
    private string _group = string.Empty;
    public string Group
    {
      get { CanReadProperty("Group", true); return _group; }
      set
      {
        CanWriteProperty("Group", true);
        if (value == null) value = string.Empty;
        if (!_group.Equals(value))
        {
          _group = value;
          PropertyHasChanged("Group");
        }
      }
    }

    /// <summary>
    /// Class text, limited to 255 characters. ClassID is read but not saved.
    /// </summary>
    private string _class = string.Empty;
    public string Class
    {
      get { CanReadProperty("Class", true); return _class; }
      set
      {
        CanWriteProperty("Class", true);
        if (value == null) value = string.Empty;
        if (!_class.Equals(value))
        {
          _class = value;
          PropertyHasChanged("Class");
        }
      }
    }

    /// <summary>
    /// Limited to 50 characters, unlike the 255 used for most text here.
    /// </summary>
    private string _physicalLocation = string.Empty;
    public string PhysicalLocation
    {
      get { CanReadProperty("PhysicalLocation", true); return _physicalLocation; }
      set
      {
        CanWriteProperty("PhysicalLocation", true);
        if (value == null) value = string.Empty;
        if (!_physicalLocation.Equals(value))
        {
          _physicalLocation = value;
          PropertyHasChanged("PhysicalLocation");
        }
      }
    }

    /// <summary>
    /// On save, zero is sent as DBNull, and a NULL column reads back as 0, so the two cannot be
    /// told apart after a round trip. For example, 0 is written as NULL, while 12500.00 is written
    /// as 12500.00.
    /// </summary>
    private decimal _msrp = 0;
    public decimal Msrp
    {
      get { CanReadProperty("Msrp", true); return _msrp; }
      set
      {
        CanWriteProperty("Msrp", true);
        if (!_msrp.Equals(value))
        {
          _msrp = value;
          PropertyHasChanged("Msrp");
        }
      }
    }

    /// <summary>
    /// Same zero-to-NULL rule as Msrp. No rule compares it with MinSellingPrice or Msrp.
    /// </summary>
    private decimal _askingPrice = 0;
    public decimal AskingPrice
    {
      get { CanReadProperty("AskingPrice", true); return _askingPrice; }
      set
      {
        CanWriteProperty("AskingPrice", true);
        if (!_askingPrice.Equals(value))
        {
          _askingPrice = value;
          PropertyHasChanged("AskingPrice");
        }
      }
    }

    /// <summary>
    /// Sent as DBNull when 0. No validation rule covers decimals, so negative values are accepted.
    /// </summary>
    private decimal _minSellingPrice = 0;
    public decimal MinSellingPrice
    {
      get { CanReadProperty("MinSellingPrice", true); return _minSellingPrice; }
      set
      {
        CanWriteProperty("MinSellingPrice", true);
        if (!_minSellingPrice.Equals(value))
        {
          _minSellingPrice = value;
          PropertyHasChanged("MinSellingPrice");
        }
      }
    }

    /// <summary>
    /// Decimal cost; 0 is written as NULL and reads back as 0.
    /// </summary>
    private decimal _manufacturerCost = 0;
    public decimal ManufacturerCost
    {
      get { CanReadProperty("ManufacturerCost", true); return _manufacturerCost; }
      set
      {
        CanWriteProperty("ManufacturerCost", true);
        if (!_manufacturerCost.Equals(value))
        {
          _manufacturerCost = value;
          PropertyHasChanged("ManufacturerCost");
        }
      }
    }

    /// <summary>
    /// Decimal cost; 0 is saved as NULL, like the other amounts.
    /// </summary>
    private decimal _estimatedPDICost = 0;
    public decimal EstimatedPDICost
    {
      get { CanReadProperty("EstimatedPDICost", true); return _estimatedPDICost; }
      set
      {
        CanWriteProperty("EstimatedPDICost", true);
        if (!_estimatedPDICost.Equals(value))
        {
          _estimatedPDICost = value;
          PropertyHasChanged("EstimatedPDICost");
        }
      }
    }

    /// <summary>
    /// Account code text, limited to 255 characters. AccountCodeID is read separately and is not
    /// saved.
    /// </summary>
    private string _accountCode = string.Empty;
    public string AccountCode
    {
      get { CanReadProperty("AccountCode", true); return _accountCode; }
      set
      {
        CanWriteProperty("AccountCode", true);
        if (value == null) value = string.Empty;
        if (!_accountCode.Equals(value))
        {
          _accountCode = value;
          PropertyHasChanged("AccountCode");
        }
      }
    }

    /// <summary>
    /// Account text, limited to 255 characters. InventoryAccountID is fetched but never sent.
    /// </summary>
    private string _inventoryAccount = string.Empty;
    public string InventoryAccount
    {
      get { CanReadProperty("InventoryAccount", true); return _inventoryAccount; }
      set
      {
        CanWriteProperty("InventoryAccount", true);
        if (value == null) value = string.Empty;
        if (!_inventoryAccount.Equals(value))
        {
          _inventoryAccount = value;
          PropertyHasChanged("InventoryAccount");
        }
      }
    }

    /// <summary>
    /// Account text, saved with the empty-to-NULL rule. LiabilityAccountID is only read.
    /// </summary>
    private string _liabilityAccount = string.Empty;
    public string LiabilityAccount
    {
      get { CanReadProperty("LiabilityAccount", true); return _liabilityAccount; }
      set
      {
        CanWriteProperty("LiabilityAccount", true);
        if (value == null) value = string.Empty;
        if (!_liabilityAccount.Equals(value))
        {
          _liabilityAccount = value;
          PropertyHasChanged("LiabilityAccount");
        }
      }
    }

    /// <summary>
    /// Account text, limited to 255 characters. RevenueAccountID is only read.
    /// </summary>
    private string _revenueAccount = string.Empty;
    public string RevenueAccount
    {
      get { CanReadProperty("RevenueAccount", true); return _revenueAccount; }
      set
      {
        CanWriteProperty("RevenueAccount", true);
        if (value == null) value = string.Empty;
        if (!_revenueAccount.Equals(value))
        {
          _revenueAccount = value;
          PropertyHasChanged("RevenueAccount");
        }
      }
    }

    /// <summary>
    /// Decimal usage reading. Zero is sent as DBNull; for example, 1250.5 is sent as 1250.5.
    /// </summary>
    private decimal _miles = 0;
    public decimal Miles
    {
      get { CanReadProperty("Miles", true); return _miles; }
      set
      {
        CanWriteProperty("Miles", true);
        if (!_miles.Equals(value))
        {
          _miles = value;
          PropertyHasChanged("Miles");
        }
      }
    }

    /// <summary>
    /// Decimal usage reading. Zero is saved as NULL, the same as Miles.
    /// </summary>
    private decimal _hours = 0;
    public decimal Hours
    {
      get { CanReadProperty("Hours", true); return _hours; }
      set
      {
        CanWriteProperty("Hours", true);
        if (!_hours.Equals(value))
        {
          _hours = value;
          PropertyHasChanged("Hours");
        }
      }
    }

    /// <summary>
    /// Name half of a name/value pair, limited to 255 characters. The name and OtherTextValue are
    /// saved independently, so either one can be set without the other.
    /// </summary>
    private string _otherTextFieldname = string.Empty;
    public string OtherTextFieldname
    {
      get { CanReadProperty("OtherTextFieldname", true); return _otherTextFieldname; }
      set
      {
        CanWriteProperty("OtherTextFieldname", true);
        if (value == null) value = string.Empty;
        if (!_otherTextFieldname.Equals(value))
        {
          _otherTextFieldname = value;
          PropertyHasChanged("OtherTextFieldname");
        }
      }
    }

    /// <summary>
    /// Value half of the text pair. Empty is saved as NULL, regardless of whether
    /// OtherTextFieldname is set.
    /// </summary>
    private string _otherTextValue = string.Empty;
    public string OtherTextValue
    {
      get { CanReadProperty("OtherTextValue", true); return _otherTextValue; }
      set
      {
        CanWriteProperty("OtherTextValue", true);
        if (value == null) value = string.Empty;
        if (!_otherTextValue.Equals(value))
        {
          _otherTextValue = value;
          PropertyHasChanged("OtherTextValue");
        }
      }
    }

    /// <summary>
    /// Name for the date held in _otherDateValue. It is saved as NULL when empty, independently of
    /// the date.
    /// </summary>
    private string _otherDateFieldname = string.Empty;
    public string OtherDateFieldname
    {
      get { CanReadProperty("OtherDateFieldname", true); return _otherDateFieldname; }
      set
      {
        CanWriteProperty("OtherDateFieldname", true);
        if (value == null) value = string.Empty;
        if (!_otherDateFieldname.Equals(value))
        {
          _otherDateFieldname = value;
          PropertyHasChanged("OtherDateFieldname");
        }
      }
    }

    /// <summary>
    /// Uses the same empty-is-max SmartDate rule as _lastModifiedDate. An empty value is saved as
    /// NULL through DBValue.
    /// </summary>
    private SmartDate _otherDateValue = new SmartDate(false);
    public DateTime OtherDateValue
    {
      get { CanReadProperty("OtherDateValue", true); return _otherDateValue.Date; }
    }
    /// <summary>
    /// Text entry point for the other date. The comparison and parsing work the same way as in
    /// LastModifiedDateString.
    /// </summary>
    public string OtherDateValueString
    {
      get { CanReadProperty("OtherDateValueString", true); return _otherDateValue.Text; }
      set
      {
        CanWriteProperty("OtherDateValueString", true);
        if (value == null) value = string.Empty;
        if (!_otherDateValue.Equals(value))
        {
          _otherDateValue.Text = value;
          PropertyHasChanged("OtherDateValueString");
        }
      }
    }

    /// <summary>
    /// Name for the value in _otherNumericValue. Each of the two is saved as NULL on its own when
    /// empty or zero.
    /// </summary>
    private string _otherNumericFieldname = string.Empty;
    public string OtherNumericFieldname
    {
      get { CanReadProperty("OtherNumericFieldname", true); return _otherNumericFieldname; }
      set
      {
        CanWriteProperty("OtherNumericFieldname", true);
        if (value == null) value = string.Empty;
        if (!_otherNumericFieldname.Equals(value))
        {
          _otherNumericFieldname = value;
          PropertyHasChanged("OtherNumericFieldname");
        }
      }
    }

    /// <summary>
    /// A zero value is sent as DBNull. There is therefore no way to save an explicit 0 through this
    /// class.
    /// </summary>
    private decimal _otherNumericValue = 0;
    public decimal OtherNumericValue
    {
      get { CanReadProperty("OtherNumericValue", true); return _otherNumericValue; }
      set
      {
        CanWriteProperty("OtherNumericValue", true);
        if (!_otherNumericValue.Equals(value))
        {
          _otherNumericValue = value;
          PropertyHasChanged("OtherNumericValue");
        }
      }
    }

    /// <summary>
    /// Limited to 255 characters. An empty note is saved as NULL.
    /// </summary>
    private string _note = string.Empty;
    public string Note
    {
      get { CanReadProperty("Note", true); return _note; }
      set
      {
        CanWriteProperty("Note", true);
        if (value == null) value = string.Empty;
        if (!_note.Equals(value))
        {
          _note = value;
          PropertyHasChanged("Note");
        }
      }
    }

    /// <summary>
    /// Read from the SalesStatus column but not included in either save command's parameters.
    /// Changing it marks the object dirty without changing the stored row.
    /// </summary>
    private int _salesStatus = 0;
    public int SalesStatus
    {
      get { CanReadProperty("SalesStatus", true); return _salesStatus; }
      set
      {
        CanWriteProperty("SalesStatus", true);
        if (!_salesStatus.Equals(value))
        {
          _salesStatus = value;
          PropertyHasChanged("SalesStatus");
        }
      }
    }

    /// <summary>
    /// Fetched from CategoryID only. Neither AddInsertParameters nor AddUpdateParameters sends it,
    /// and it is not derived from Category.
    /// </summary>
    private int _categoryID = 0;
    public int CategoryID
    {
      get { CanReadProperty("CategoryID", true); return _categoryID; }
      set
      {
        CanWriteProperty("CategoryID", true);
        if (!_categoryID.Equals(value))
        {
          _categoryID = value;
          PropertyHasChanged("CategoryID");
        }
      }
    }

    /// <summary>
    /// Fetched only and not saved. GroupID is not kept in step with Group.
    /// </summary>
    private int _groupID = 0;
    public int GroupID
    {
      get { CanReadProperty("GroupID", true); return _groupID; }
      set
      {
        CanWriteProperty("GroupID", true);
        if (!_groupID.Equals(value))
        {
          _groupID = value;
          PropertyHasChanged("GroupID");
        }
      }
    }

    /// <summary>
    /// Fetched only; neither save command carries it.
    /// </summary>
    private int _classID = 0;
    public int ClassID
    {
      get { CanReadProperty("ClassID", true); return _classID; }
      set
      {
        CanWriteProperty("ClassID", true);
        if (!_classID.Equals(value))
        {
          _classID = value;
          PropertyHasChanged("ClassID");
        }
      }
    }

    /// <summary>
    /// Fetched only. A setter change is tracked as dirty but is not written back.
    /// </summary>
    private int _makeID = 0;
    public int MakeID
    {
      get { CanReadProperty("MakeID", true); return _makeID; }
      set
      {
        CanWriteProperty("MakeID", true);
        if (!_makeID.Equals(value))
        {
          _makeID = value;
          PropertyHasChanged("MakeID");
        }
      }
    }

    /// <summary>
    /// Fetched only, like the other lookup IDs.
    /// </summary>
    private int _modelID = 0;
    public int ModelID
    {
      get { CanReadProperty("ModelID", true); return _modelID; }
      set
      {
        CanWriteProperty("ModelID", true);
        if (!_modelID.Equals(value))
        {
          _modelID = value;
          PropertyHasChanged("ModelID");
        }
      }
    }

    /// <summary>
    /// Fetched only; it is not included in the save parameters.
    /// </summary>
    private int _accountCodeID = 0;
    public int AccountCodeID
    {
      get { CanReadProperty("AccountCodeID", true); return _accountCodeID; }
      set
      {
        CanWriteProperty("AccountCodeID", true);
        if (!_accountCodeID.Equals(value))
        {
          _accountCodeID = value;
          PropertyHasChanged("AccountCodeID");
        }
      }
    }

    /// <summary>
    /// Read from InventoryAccountID; not sent by Insert or Update.
    /// </summary>
    private int _inventoryAccountID = 0;
    public int InventoryAccountID
    {
      get { CanReadProperty("InventoryAccountID", true); return _inventoryAccountID; }
      set
      {
        CanWriteProperty("InventoryAccountID", true);
        if (!_inventoryAccountID.Equals(value))
        {
          _inventoryAccountID = value;
          PropertyHasChanged("InventoryAccountID");
        }
      }
    }

    /// <summary>
    /// Read from LiabilityAccountID; not sent on save.
    /// </summary>
    private int _liabilityAccountID = 0;
    public int LiabilityAccountID
    {
      get { CanReadProperty("LiabilityAccountID", true); return _liabilityAccountID; }
      set
      {
        CanWriteProperty("LiabilityAccountID", true);
        if (!_liabilityAccountID.Equals(value))
        {
          _liabilityAccountID = value;
          PropertyHasChanged("LiabilityAccountID");
        }
      }
    }

    /// <summary>
    /// Read from RevenueAccountID; not sent on save.
    /// </summary>
    private int _revenueAccountID = 0;
    public int RevenueAccountID
    {
      get { CanReadProperty("RevenueAccountID", true); return _revenueAccountID; }
      set
      {
        CanWriteProperty("RevenueAccountID", true);
        if (!_revenueAccountID.Equals(value))
        {
          _revenueAccountID = value;
          PropertyHasChanged("RevenueAccountID");
        }
      }
    }

    /// <summary>
    /// This field and the Current_ fields below are loaded from columns prefixed Current_, each
    /// matching an imported field above. None of them appear in the save parameters, so edits to
    /// them stay in memory.
    /// </summary>
    private bool _currentInactive = false;
    public bool CurrentInactive
    {
      get { CanReadProperty("CurrentInactive", true); return _currentInactive; }
      set
      {
        CanWriteProperty("CurrentInactive", true);
        if (!_currentInactive.Equals(value))
        {
          _currentInactive = value;
          PropertyHasChanged("CurrentInactive");
        }
      }
    }

    /// <summary>
    /// Counterpart of Description read from Current_Description. It has the same 255-character rule
    /// but is never saved.
    /// </summary>
    private string _currentDescription = string.Empty;
    public string CurrentDescription
    {
      get { CanReadProperty("CurrentDescription", true); return _currentDescription; }
      set
      {
        CanWriteProperty("CurrentDescription", true);
        if (value == null) value = string.Empty;
        if (!_currentDescription.Equals(value))
        {
          _currentDescription = value;
          PropertyHasChanged("CurrentDescription");
        }
      }
    }

    /// <summary>
    /// Loaded from Current_WholegoodType with the 50-character rule. It is never sent to the
    /// database.
    /// </summary>
    private string _currentWholegoodtype = string.Empty;
    public string CurrentWholegoodtype
    {
      get { CanReadProperty("CurrentWholegoodtype", true); return _currentWholegoodtype; }
      set
      {
        CanWriteProperty("CurrentWholegoodtype", true);
        if (value == null) value = string.Empty;
        if (!_currentWholegoodtype.Equals(value))
        {
          _currentWholegoodtype = value;
          PropertyHasChanged("CurrentWholegoodtype");
        }
      }
    }

    /// <summary>
    /// Loaded from Current_SalesStatusDesc, limited to 50 characters, and only fetched.
    /// </summary>
    private string _currentSalesstatusdesc = string.Empty;
    public string CurrentSalesstatusdesc
    {
      get { CanReadProperty("CurrentSalesstatusdesc", true); return _currentSalesstatusdesc; }
      set
      {
        CanWriteProperty("CurrentSalesstatusdesc", true);
        if (value == null) value = string.Empty;
        if (!_currentSalesstatusdesc.Equals(value))
        {
          _currentSalesstatusdesc = value;
          PropertyHasChanged("CurrentSalesstatusdesc");
        }
      }
    }

    /// <summary>
    /// Loaded from Current_StockNumber with the same 30-character limit as StockNumber.
    /// </summary>
    private string _currentStocknumber = string.Empty;
    public string CurrentStocknumber
    {
      get { CanReadProperty("CurrentStocknumber", true); return _currentStocknumber; }
      set
      {
        CanWriteProperty("CurrentStocknumber", true);
        if (value == null) value = string.Empty;
        if (!_currentStocknumber.Equals(value))
        {
          _currentStocknumber = value;
          PropertyHasChanged("CurrentStocknumber");
        }
      }
    }

    /// <summary>
    /// Loaded from Current_SerialNumber, limited to 30 characters, and only fetched.
    /// </summary>
    private string _currentSerialnumber = string.Empty;
    public string CurrentSerialnumber
    {
      get { CanReadProperty("CurrentSerialnumber", true); return _currentSerialnumber; }
      set
      {
        CanWriteProperty("CurrentSerialnumber", true);
        if (value == null) value = string.Empty;
        if (!_currentSerialnumber.Equals(value))
        {
          _currentSerialnumber = value;
          PropertyHasChanged("CurrentSerialnumber");
        }
      }
    }

    /// <summary>
    /// Loaded from Current_FleetNumber; only fetched.
    /// </summary>
    private string _currentFleetnumber = string.Empty;
    public string CurrentFleetnumber
    {
      get { CanReadProperty("CurrentFleetnumber", true); return _currentFleetnumber; }
      set
      {
        CanWriteProperty("CurrentFleetnumber", true);
        if (value == null) value = string.Empty;
        if (!_currentFleetnumber.Equals(value))
        {
          _currentFleetnumber = value;
          PropertyHasChanged("CurrentFleetnumber");
        }
      }
    }

    /// <summary>
    /// Loaded from Current_Make; held for reading and not saved.
    /// </summary>
    private string _currentMake = string.Empty;
    public string CurrentMake
    {
      get { CanReadProperty("CurrentMake", true); return _currentMake; }
      set
      {
        CanWriteProperty("CurrentMake", true);
        if (value == null) value = string.Empty;
        if (!_currentMake.Equals(value))
        {
          _currentMake = value;
          PropertyHasChanged("CurrentMake");
        }
      }
    }

    /// <summary>
    /// Loaded from Current_Model; only fetched.
    /// </summary>
    private string _currentModel = string.Empty;
    public string CurrentModel
    {
      get { CanReadProperty("CurrentModel", true); return _currentModel; }
      set
      {
        CanWriteProperty("CurrentModel", true);
        if (value == null) value = string.Empty;
        if (!_currentModel.Equals(value))
        {
          _currentModel = value;
          PropertyHasChanged("CurrentModel");
        }
      }
    }

    /// <summary>
    /// Loaded from Current_Year and held as text, like Year.
    /// </summary>
    private string _currentYear = string.Empty;
    public string CurrentYear
    {
      get { CanReadProperty("CurrentYear", true); return _currentYear; }
      set
      {
        CanWriteProperty("CurrentYear", true);
        if (value == null) value = string.Empty;
        if (!_currentYear.Equals(value))
        {
          _currentYear = value;
          PropertyHasChanged("CurrentYear");
        }
      }
    }

    /// <summary>
    /// Loaded from Current_Category; only fetched.
    /// </summary>
    private string _currentCategory = string.Empty;
    public string CurrentCategory
    {
      get { CanReadProperty("CurrentCategory", true); return _currentCategory; }
      set
      {
        CanWriteProperty("CurrentCategory", true);
        if (value == null) value = string.Empty;
        if (!_currentCategory.Equals(value))
        {
          _currentCategory = value;
          PropertyHasChanged("CurrentCategory");
        }
      }
    }

    /// <summary>
    /// Loaded from Current_Group; only fetched.
    /// </summary>
    private string _currentGroup = string.Empty;
    public string CurrentGroup
    {
      get { CanReadProperty("CurrentGroup", true); return _currentGroup; }
      set
      {
        CanWriteProperty("CurrentGroup", true);
        if (value == null) value = string.Empty;
        if (!_currentGroup.Equals(value))
        {
          _currentGroup = value;
          PropertyHasChanged("CurrentGroup");
        }
      }
    }

    /// <summary>
    /// Loaded from Current_Class; only fetched.
    /// </summary>
    private string _currentClass = string.Empty;
    public string CurrentClass
    {
      get { CanReadProperty("CurrentClass", true); return _currentClass; }
      set
      {
        CanWriteProperty("CurrentClass", true);
        if (value == null) value = string.Empty;
        if (!_currentClass.Equals(value))
        {
          _currentClass = value;
          PropertyHasChanged("CurrentClass");
        }
      }
    }

    /// <summary>
    /// Loaded from Current_PhysicalLocation with the same 50-character limit as PhysicalLocation.
    /// </summary>
    private string _currentPhysicallocation = string.Empty;
    public string CurrentPhysicallocation
    {
      get { CanReadProperty("CurrentPhysicallocation", true); return _currentPhysicallocation; }
      set
      {
        CanWriteProperty("CurrentPhysicallocation", true);
        if (value == null) value = string.Empty;
        if (!_currentPhysicallocation.Equals(value))
        {
          _currentPhysicallocation = value;
          PropertyHasChanged("CurrentPhysicallocation");
        }
      }
    }

    /// <summary>
    /// Loaded from Current_MSRP. A NULL column reads as 0, and the value is never written back.
    /// </summary>
    private decimal _currentMsrp = 0;
    public decimal CurrentMsrp
    {
      get { CanReadProperty("CurrentMsrp", true); return _currentMsrp; }
      set
      {
        CanWriteProperty("CurrentMsrp", true);
        if (!_currentMsrp.Equals(value))
        {
          _currentMsrp = value;
          PropertyHasChanged("CurrentMsrp");
        }
      }
    }

    /// <summary>
    /// Loaded from Current_AskingPrice; only fetched.
    /// </summary>
    private decimal _currentAskingprice = 0;
    public decimal CurrentAskingprice
    {
      get { CanReadProperty("CurrentAskingprice", true); return _currentAskingprice; }
      set
      {
        CanWriteProperty("CurrentAskingprice", true);
        if (!_currentAskingprice.Equals(value))
        {
          _currentAskingprice = value;
          PropertyHasChanged("CurrentAskingprice");
        }
      }
    }

    /// <summary>
    /// Loaded from Current_MinSellingPrice; only fetched.
    /// </summary>
    private decimal _currentMinsellingprice = 0;
    public decimal CurrentMinsellingprice
    {
      get { CanReadProperty("CurrentMinsellingprice", true); return _currentMinsellingprice; }
      set
      {
        CanWriteProperty("CurrentMinsellingprice", true);
        if (!_currentMinsellingprice.Equals(value))
        {
          _currentMinsellingprice = value;
          PropertyHasChanged("CurrentMinsellingprice");
        }
      }
    }

    /// <summary>
    /// Loaded from Current_ManufacturerCost; only fetched.
    /// </summary>
    private decimal _currentManufacturercost = 0;
    public decimal CurrentManufacturercost
    {
      get { CanReadProperty("CurrentManufacturercost", true); return _currentManufacturercost; }
      set
      {
        CanWriteProperty("CurrentManufacturercost", true);
        if (!_currentManufacturercost.Equals(value))
        {
          _currentManufacturercost = value;
          PropertyHasChanged("CurrentManufacturercost");
        }
      }
    }

    /// <summary>
    /// Loaded from Current_EstimatedPDICost; only fetched.
    /// </summary>
    private decimal _currentEstimatedpdicost = 0;
    public decimal CurrentEstimatedpdicost
    {
      get { CanReadProperty("CurrentEstimatedpdicost", true); return _currentEstimatedpdicost; }
      set
      {
        CanWriteProperty("CurrentEstimatedpdicost", true);
        if (!_currentEstimatedpdicost.Equals(value))
        {
          _currentEstimatedpdicost = value;
          PropertyHasChanged("CurrentEstimatedpdicost");
        }
      }
    }

    /// <summary>
    /// Loaded from Current_AccountCode; only fetched.
    /// </summary>
    private string _currentAccountcode = string.Empty;
    public string CurrentAccountcode
    {
      get { CanReadProperty("CurrentAccountcode", true); return _currentAccountcode; }
      set
      {
        CanWriteProperty("CurrentAccountcode", true);
        if (value == null) value = string.Empty;
        if (!_currentAccountcode.Equals(value))
        {
          _currentAccountcode = value;
          PropertyHasChanged("CurrentAccountcode");
        }
      }
    }

    /// <summary>
    /// Loaded from Current_InventoryAccount; only fetched.
    /// </summary>
    private string _currentInventoryaccount = string.Empty;
    public string CurrentInventoryaccount
    {
      get { CanReadProperty("CurrentInventoryaccount", true); return _currentInventoryaccount; }
      set
      {
        CanWriteProperty("CurrentInventoryaccount", true);
        if (value == null) value = string.Empty;
        if (!_currentInventoryaccount.Equals(value))
        {
          _currentInventoryaccount = value;
          PropertyHasChanged("CurrentInventoryaccount");
        }
      }
    }

    /// <summary>
    /// Loaded from Current_LiabilityAccount; only fetched.
    /// </summary>
    private string _currentLiabilityaccount = string.Empty;
    public string CurrentLiabilityaccount
    {
      get { CanReadProperty("CurrentLiabilityaccount", true); return _currentLiabilityaccount; }
      set
      {
        CanWriteProperty("CurrentLiabilityaccount", true);
        if (value == null) value = string.Empty;
        if (!_currentLiabilityaccount.Equals(value))
        {
          _currentLiabilityaccount = value;
          PropertyHasChanged("CurrentLiabilityaccount");
        }
      }
    }

    /// <summary>
    /// Loaded from Current_RevenueAccount; only fetched.
    /// </summary>
    private string _currentRevenueaccount = string.Empty;
    public string CurrentRevenueaccount
    {
      get { CanReadProperty("CurrentRevenueaccount", true); return _currentRevenueaccount; }
      set
      {
        CanWriteProperty("CurrentRevenueaccount", true);
        if (value == null) value = string.Empty;
        if (!_currentRevenueaccount.Equals(value))
        {
          _currentRevenueaccount = value;
          PropertyHasChanged("CurrentRevenueaccount");
        }
      }
    }

    /// <summary>
    /// Loaded from Current_Miles. NULL reads as 0.
    /// </summary>
    private decimal _currentMiles = 0;
    public decimal CurrentMiles
    {
      get { CanReadProperty("CurrentMiles", true); return _currentMiles; }
      set
      {
        CanWriteProperty("CurrentMiles", true);
        if (!_currentMiles.Equals(value))
        {
          _currentMiles = value;
          PropertyHasChanged("CurrentMiles");
        }
      }
    }

    /// <summary>
    /// Loaded from Current_Hours; only fetched.
    /// </summary>
    private decimal _currentHours = 0;
    public decimal CurrentHours
    {
      get { CanReadProperty("CurrentHours", true); return _currentHours; }
      set
      {
        CanWriteProperty("CurrentHours", true);
        if (!_currentHours.Equals(value))
        {
          _currentHours = value;
          PropertyHasChanged("CurrentHours");
        }
      }
    }

    /// <summary>
    /// Loaded from Current_Other_Text_Value. There is no Current_ counterpart for the field-name
    /// columns.
    /// </summary>
    private string _currentOtherTextValue = string.Empty;
    public string CurrentOtherTextValue
    {
      get { CanReadProperty("CurrentOtherTextValue", true); return _currentOtherTextValue; }
      set
      {
        CanWriteProperty("CurrentOtherTextValue", true);
        if (value == null) value = string.Empty;
        if (!_currentOtherTextValue.Equals(value))
        {
          _currentOtherTextValue = value;
          PropertyHasChanged("CurrentOtherTextValue");
        }
      }
    }

    /// <summary>
    /// Loaded from Current_Other_Date_Value with the same empty-is-max setting as the other dates.
    /// It is never written back.
    /// </summary>
    private SmartDate _currentOtherDateValue = new SmartDate(false);
    public DateTime CurrentOtherDateValue
    {
      get { CanReadProperty("CurrentOtherDateValue", true); return _currentOtherDateValue.Date; }
    }
    public string CurrentOtherDateValueString
    {
      get { CanReadProperty("CurrentOtherDateValueString", true); return _currentOtherDateValue.Text; }
      set
      {
        CanWriteProperty("CurrentOtherDateValueString", true);
        if (value == null) value = string.Empty;
        if (!_currentOtherDateValue.Equals(value))
        {
          _currentOtherDateValue.Text = value;
          PropertyHasChanged("CurrentOtherDateValueString");
        }
      }
    }

    /// <summary>
    /// Loaded from Current_Other_Numeric_Value; only fetched.
    /// </summary>
    private decimal _currentOtherNumericValue = 0;
    public decimal CurrentOtherNumericValue
    {
      get { CanReadProperty("CurrentOtherNumericValue", true); return _currentOtherNumericValue; }
      set
      {
        CanWriteProperty("CurrentOtherNumericValue", true);
        if (!_currentOtherNumericValue.Equals(value))
        {
          _currentOtherNumericValue = value;
          PropertyHasChanged("CurrentOtherNumericValue");
        }
      }
    }

    /// <summary>
    /// Generated once per instance, so two unsaved lines that both have _id 0 still have different
    /// identities. Once ExecuteInsert sets _id, GetIdValue stops using this value, which means the
    /// object's identity changes at that moment.
    /// </summary>
    private Guid _unsavedId = Guid.NewGuid();

    /// <summary>
    /// CSLA uses this value for object identity, so each unsaved line uses its own generated value
    /// until it is inserted.
    /// </summary>
    protected override object GetIdValue()
    {
      // For example, a new line returns its Guid. After @NewID comes back as 42, the same object
      // returns 42.
      if (_id == 0) return _unsavedId;
      return _id;
    }

    /// <summary>
    /// Adds no rules. AddBusinessRules calls it after AddCommonRules, so any rule placed here is
    /// registered after the length rules.
    /// </summary>
    private void AddCustomRules()
    {
    }

    /// <summary>
    /// Registers one StringMaxLength rule for every plain string property, keyed by the property
    /// name. PropertyHasChanged with that same name reruns just that rule. Decimals, integers,
    /// flags and dates have no rules at all.
    /// </summary>
    private void AddCommonRules()
    {
      // Each rule takes the property name and a character limit. Breaking a rule adds a broken
      // rule and makes the object invalid; it does not block the setter.
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ExceptionReason", 255));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Description", 255));
      // WholegoodType and SalesStatusDesc use 50, as do their Current_ counterparts registered
      // further down.
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("WholegoodType", 50));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("SalesStatusDesc", 50));
      // StockNumber and SerialNumber allow 30 characters, the tightest limit here.
      // CurrentStocknumber and CurrentSerialnumber below match them.
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("StockNumber", 30));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("SerialNumber", 30));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("FleetNumber", 255));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Make", 255));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Model", 255));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Year", 255));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Category", 255));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Group", 255));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Class", 255));
      // PhysicalLocation uses 50, matching CurrentPhysicallocation below.
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PhysicalLocation", 50));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("AccountCode", 255));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("InventoryAccount", 255));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LiabilityAccount", 255));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("RevenueAccount", 255));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("OtherTextFieldname", 255));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("OtherTextValue", 255));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("OtherDateFieldname", 255));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("OtherNumericFieldname", 255));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Note", 255));
      // From here on, the rules cover the fetched-only Current_ strings. Those values come from
      // the database, so a broken rule here reflects stored data rather than user input.
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CurrentDescription", 255));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CurrentWholegoodtype", 50));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CurrentSalesstatusdesc", 50));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CurrentStocknumber", 30));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CurrentSerialnumber", 30));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CurrentFleetnumber", 255));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CurrentMake", 255));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CurrentModel", 255));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CurrentYear", 255));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CurrentCategory", 255));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CurrentGroup", 255));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CurrentClass", 255));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CurrentPhysicallocation", 50));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CurrentAccountcode", 255));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CurrentInventoryaccount", 255));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CurrentLiabilityaccount", 255));
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CurrentRevenueaccount", 255));
      // This is the last string rule. The Current_ date and numeric values have none.
      ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CurrentOtherTextValue", 255));
    }
    /// <summary>
    /// The framework calls this to build the object's rule set. Common rules are added before
    /// custom ones, and CheckRules in the constructors, together with PropertyHasChanged, are what
    /// evaluate them.
    /// </summary>
    protected override void AddBusinessRules()
    {
      AddCommonRules();
      AddCustomRules();
    }

    /// <summary>
    /// Adds no authorization rules. The CanReadProperty and CanWriteProperty calls throughout the
    /// class therefore rely on the framework's default for properties without rules.
    /// </summary>
    protected override void AddAuthorizationRules()
    {
    }
    #endregion

    #region Factory Methods

    /// <summary>
    /// Internal, so only code in this assembly creates lines. The object comes from the private
    /// constructor, which checks rules and marks it as a child.
    /// </summary>
    internal static WholegoodImportDetail NewWholegoodImportDetail()
    {
      return new WholegoodImportDetail();
    }

    /// <summary>
    /// Builds a line from the reader's current row. The caller must already have advanced the
    /// reader to that row, and keeps ownership of it.
    /// </summary>
    internal static WholegoodImportDetail GetWholegoodImportDetail(SafeDataReader dr)
    {
      return new WholegoodImportDetail(dr);
    }

    private WholegoodImportDetail()
    { /* require use of factory method */
      // Checking rules right away gives a new line an up-to-date broken-rules list. Every string
      // starts empty, so all the length rules pass.
      ValidationRules.CheckRules();
      // Marks the object as a child, so it is saved through its parent's Insert, Update and
      // DeleteSelf calls rather than on its own. It is left in the framework's new, dirty state,
      // so its first Insert is not skipped.
      MarkAsChild();
    }

    private WholegoodImportDetail(SafeDataReader dr)
    {
      // Marks the object as a child before Fetch, so it already counts as one when MarkOld and the
      // rule check run.
      MarkAsChild();
      Fetch(dr);
    }

    private void Fetch(SafeDataReader dr)
    {
      // Value properties
      FetchObject(dr);
      // Fields were set directly rather than through the setters, so the object still carries the
      // framework's initial new and dirty state. MarkOld clears both, so Update skips the line
      // until something is edited.
      MarkOld();
      // Rules run after loading, so a stored value longer than its limit shows up as a broken rule
      // immediately. For example, a 40-character stock number makes the line invalid.
      ValidationRules.CheckRules();
      // check all object rules and property rules
			
      // process child objects
      FetchChildren(dr);
    }

    /// <summary>
    /// The column names must match the result set the caller's query produced. SafeDataReader turns
    /// NULL into 0, false or an empty string, so no field ends up null.
    /// </summary>
    private void FetchObject(SafeDataReader dr)
    {
      // Setting _id from the row makes GetIdValue return the database id from now on.
      _id = dr.GetInt32("ID");
      // Read as-is here, but replaced by parent.Id if the line is inserted again later.
      _wholegoodimportheaderId = dr.GetInt32("WholegoodImportHeader_ID");
      _isSelected = dr.GetBoolean("IsSelected");
      _processed = dr.GetBoolean("Processed");
      _newItem = dr.GetBoolean("New_Item");
      _hasUpdates = dr.GetBoolean("Has_Updates");
      _ignoreImport = dr.GetBoolean("Ignore_Import");
      _hasException = dr.GetBoolean("HasException");
      // NULL becomes an empty string, which the save code sends back as DBNull.
      _exceptionReason = dr.GetString("ExceptionReason");
      _lastModifiedBy = dr.GetString("Last_Modified_By");
      // Passing the field's own EmptyIsMin keeps the empty-is-max setting from the initializer. A
      // NULL date therefore reads back as an empty SmartDate with the same meaning.
      _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
      _wholegoodId = dr.GetInt32("Wholegood_ID");
      _inactive = dr.GetBoolean("Inactive");
      _description = dr.GetString("Description");
      _wholegoodType = dr.GetString("WholegoodType");
      _salesStatusDesc = dr.GetString("SalesStatusDesc");
      _stockNumber = dr.GetString("StockNumber");
      _serialNumber = dr.GetString("SerialNumber");
      _fleetNumber = dr.GetString("FleetNumber");
      _make = dr.GetString("Make");
      _model = dr.GetString("Model");
      _year = dr.GetString("Year");
      _category = dr.GetString("Category");
      _group = dr.GetString("Group");
      _class = dr.GetString("Class");
      _physicalLocation = dr.GetString("PhysicalLocation");
      // NULL reads as 0, and saving 0 writes NULL, so these amounts round-trip between 0 and NULL.
      _msrp = dr.GetDecimal("MSRP");
      _askingPrice = dr.GetDecimal("AskingPrice");
      _minSellingPrice = dr.GetDecimal("MinSellingPrice");
      _manufacturerCost = dr.GetDecimal("ManufacturerCost");
      _estimatedPDICost = dr.GetDecimal("EstimatedPDICost");
      _accountCode = dr.GetString("AccountCode");
      _inventoryAccount = dr.GetString("InventoryAccount");
      _liabilityAccount = dr.GetString("LiabilityAccount");
      _revenueAccount = dr.GetString("RevenueAccount");
      _miles = dr.GetDecimal("Miles");
      _hours = dr.GetDecimal("Hours");
      // The Other_ column names use underscores, while the property names do not. Renaming either
      // side means changing the string here.
      _otherTextFieldname = dr.GetString("Other_Text_FieldName");
      _otherTextValue = dr.GetString("Other_Text_Value");
      _otherDateFieldname = dr.GetString("Other_Date_FieldName");
      // Keeps the empty-is-max setting, like the last-modified date.
      _otherDateValue = dr.GetSmartDate("Other_Date_Value", _otherDateValue.EmptyIsMin);
      _otherNumericFieldname = dr.GetString("Other_Numeric_FieldName");
      _otherNumericValue = dr.GetDecimal("Other_Numeric_Value");
      _note = dr.GetString("Note");
      // The block from SalesStatus through the account IDs is loaded into fields that neither save
      // command sends.
      _salesStatus = dr.GetInt32("SalesStatus");
      _categoryID = dr.GetInt32("CategoryID");
      _groupID = dr.GetInt32("GroupID");
      _classID = dr.GetInt32("ClassID");
      _makeID = dr.GetInt32("MakeID");
      _modelID = dr.GetInt32("ModelID");
      _accountCodeID = dr.GetInt32("AccountCodeID");
      _inventoryAccountID = dr.GetInt32("InventoryAccountID");
      _liabilityAccountID = dr.GetInt32("LiabilityAccountID");
      _revenueAccountID = dr.GetInt32("RevenueAccountID");
      // The Current_ columns load the fetched-only counterparts. They must all be present in the
      // result set, or reading them fails.
      _currentInactive = dr.GetBoolean("Current_Inactive");
      _currentDescription = dr.GetString("Current_Description");
      _currentWholegoodtype = dr.GetString("Current_WholegoodType");
      _currentSalesstatusdesc = dr.GetString("Current_SalesStatusDesc");
      _currentStocknumber = dr.GetString("Current_StockNumber");
      _currentSerialnumber = dr.GetString("Current_SerialNumber");
      _currentFleetnumber = dr.GetString("Current_FleetNumber");
      _currentMake = dr.GetString("Current_Make");
      _currentModel = dr.GetString("Current_Model");
      _currentYear = dr.GetString("Current_Year");
      _currentCategory = dr.GetString("Current_Category");
      _currentGroup = dr.GetString("Current_Group");
      _currentClass = dr.GetString("Current_Class");
      _currentPhysicallocation = dr.GetString("Current_PhysicalLocation");
      _currentMsrp = dr.GetDecimal("Current_MSRP");
      _currentAskingprice = dr.GetDecimal("Current_AskingPrice");
      _currentMinsellingprice = dr.GetDecimal("Current_MinSellingPrice");
      _currentManufacturercost = dr.GetDecimal("Current_ManufacturerCost");
      _currentEstimatedpdicost = dr.GetDecimal("Current_EstimatedPDICost");
      _currentAccountcode = dr.GetString("Current_AccountCode");
      _currentInventoryaccount = dr.GetString("Current_InventoryAccount");
      _currentLiabilityaccount = dr.GetString("Current_LiabilityAccount");
      _currentRevenueaccount = dr.GetString("Current_RevenueAccount");
      _currentMiles = dr.GetDecimal("Current_Miles");
      _currentHours = dr.GetDecimal("Current_Hours");
      _currentOtherTextValue = dr.GetString("Current_Other_Text_Value");
      // Also keeps the empty-is-max setting from its initializer.
      _currentOtherDateValue = dr.GetSmartDate("Current_Other_Date_Value", _currentOtherDateValue.EmptyIsMin);
      _currentOtherNumericValue = dr.GetDecimal("Current_Other_Numeric_Value");
    }

    /// <summary>
    /// Has no body. Fetch calls it last with the same reader positioned on the same row.
    /// </summary>
    private void FetchChildren(SafeDataReader dr)
    {
    }

    internal void Insert(SqlConnection cn, WholegoodImportHeader parent)
    {
      // Returns without writing when the object is clean. A line built by NewWholegoodImportDetail
      // starts dirty, so it is inserted on its first save.
      if (!IsDirty) return;
			
      // ExecuteInsert runs before MarkOld. If the stored procedure call throws, the exception
      // leaves the object still new and dirty, so a later Insert tries again.
      ExecuteInsert(cn, parent);
      // After MarkOld, a later save goes through Update, which relies on the _id set by
      // ExecuteInsert.
      MarkOld();
      // update child objects
      UpdateChildren(cn);
    }

    private void ExecuteInsert(SqlConnection cn, WholegoodImportHeader parent)
    {
      // The command runs on the caller's connection, which must already be open. It is disposed
      // when the using block ends.
      using (var cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "AddWholegoodImportDetail";
        // Adds every parameter, including the @NewID output, before the call runs.
        AddInsertParameters(cm, parent);
        cm.ExecuteNonQuery();
        // Reads the id that AddInsertParameters' output parameter received. The cast to int throws
        // if the procedure leaves it NULL. Setting _id switches GetIdValue from the Guid to the
        // database id.
        _id = (int) cm.Parameters["@NewID"].Value;
      }
    }
		
    /// <summary>
    /// Builds the parameter list for AddWholegoodImportDetail using one rule for optional values:
    /// false, 0 and empty strings are sent as DBNull, and everything else is sent as itself. For
    /// example, _miles 0 sends NULL and _miles 1250.5 sends 1250.5.
    /// </summary>
    private void AddInsertParameters(SqlCommand cm, WholegoodImportHeader parent)
    {
      // The header must already hold its database Id, because whatever parent.Id returns at this
      // moment is stored in the field and sent.
      _wholegoodimportheaderId = parent.Id;
      cm.Parameters.AddWithValue("@WholegoodImportHeader_ID", _wholegoodimportheaderId);
      // Only true is sent as a value; false becomes DBNull. The same branch is repeated for each
      // flag below.
      if (_isSelected)
      {
        cm.Parameters.AddWithValue("@IsSelected", _isSelected);
      }
      else
      {
        cm.Parameters.AddWithValue("@IsSelected", DBNull.Value);
      }
      if (_processed)
      {
        cm.Parameters.AddWithValue("@Processed", _processed);
      }
      else
      {
        cm.Parameters.AddWithValue("@Processed", DBNull.Value);
      }
      if (_newItem)
      {
        cm.Parameters.AddWithValue("@New_Item", _newItem);
      }
      else
      {
        cm.Parameters.AddWithValue("@New_Item", DBNull.Value);
      }
      if (_hasUpdates)
      {
        cm.Parameters.AddWithValue("@Has_Updates", _hasUpdates);
      }
      else
      {
        cm.Parameters.AddWithValue("@Has_Updates", DBNull.Value);
      }
      if (_ignoreImport)
      {
        cm.Parameters.AddWithValue("@Ignore_Import", _ignoreImport);
      }
      else
      {
        cm.Parameters.AddWithValue("@Ignore_Import", DBNull.Value);
      }
      if (_hasException)
      {
        cm.Parameters.AddWithValue("@HasException", _hasException);
      }
      else
      {
        cm.Parameters.AddWithValue("@HasException", DBNull.Value);
      }
      // An empty string is sent as DBNull. The setters guarantee the field is never null, so
      // Length is safe to read.
      if (_exceptionReason.Length > 0)
      {
        cm.Parameters.AddWithValue("@ExceptionReason", _exceptionReason);
      }
      else
      {
        cm.Parameters.AddWithValue("@ExceptionReason", DBNull.Value);
      }
      if (_lastModifiedBy.Length > 0)
      {
        cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
      }
      else
      {
        cm.Parameters.AddWithValue("@Last_Modified_By", DBNull.Value);
      }
      // DBValue is DBNull for an empty date and the DateTime otherwise, so dates need no branch.
      cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
      // An id of 0 is sent as NULL rather than as 0.
      if (_wholegoodId != 0)
      {
        cm.Parameters.AddWithValue("@Wholegood_ID", _wholegoodId);
      }
      else
      {
        cm.Parameters.AddWithValue("@Wholegood_ID", DBNull.Value);
      }
      if (_inactive)
      {
        cm.Parameters.AddWithValue("@Inactive", _inactive);
      }
      else
      {
        cm.Parameters.AddWithValue("@Inactive", DBNull.Value);
      }
      if (_description.Length > 0)
      {
        cm.Parameters.AddWithValue("@Description", _description);
      }
      else
      {
        cm.Parameters.AddWithValue("@Description", DBNull.Value);
      }
      if (_wholegoodType.Length > 0)
      {
        cm.Parameters.AddWithValue("@WholegoodType", _wholegoodType);
      }
      else
      {
        cm.Parameters.AddWithValue("@WholegoodType", DBNull.Value);
      }
      if (_salesStatusDesc.Length > 0)
      {
        cm.Parameters.AddWithValue("@SalesStatusDesc", _salesStatusDesc);
      }
      else
      {
        cm.Parameters.AddWithValue("@SalesStatusDesc", DBNull.Value);
      }
      if (_stockNumber.Length > 0)
      {
        cm.Parameters.AddWithValue("@StockNumber", _stockNumber);
      }
      else
      {
        cm.Parameters.AddWithValue("@StockNumber", DBNull.Value);
      }
      if (_serialNumber.Length > 0)
      {
        cm.Parameters.AddWithValue("@SerialNumber", _serialNumber);
      }
      else
      {
        cm.Parameters.AddWithValue("@SerialNumber", DBNull.Value);
      }
      if (_fleetNumber.Length > 0)
      {
        cm.Parameters.AddWithValue("@FleetNumber", _fleetNumber);
      }
      else
      {
        cm.Parameters.AddWithValue("@FleetNumber", DBNull.Value);
      }
      if (_make.Length > 0)
      {
        cm.Parameters.AddWithValue("@Make", _make);
      }
      else
      {
        cm.Parameters.AddWithValue("@Make", DBNull.Value);
      }
      if (_model.Length > 0)
      {
        cm.Parameters.AddWithValue("@Model", _model);
      }
      else
      {
        cm.Parameters.AddWithValue("@Model", DBNull.Value);
      }
      if (_year.Length > 0)
      {
        cm.Parameters.AddWithValue("@Year", _year);
      }
      else
      {
        cm.Parameters.AddWithValue("@Year", DBNull.Value);
      }
      if (_category.Length > 0)
      {
        cm.Parameters.AddWithValue("@Category", _category);
      }
      else
      {
        cm.Parameters.AddWithValue("@Category", DBNull.Value);
      }
      if (_group.Length > 0)
      {
        cm.Parameters.AddWithValue("@Group", _group);
      }
      else
      {
        cm.Parameters.AddWithValue("@Group", DBNull.Value);
      }
      if (_class.Length > 0)
      {
        cm.Parameters.AddWithValue("@Class", _class);
      }
      else
      {
        cm.Parameters.AddWithValue("@Class", DBNull.Value);
      }
      if (_physicalLocation.Length > 0)
      {
        cm.Parameters.AddWithValue("@PhysicalLocation", _physicalLocation);
      }
      else
      {
        cm.Parameters.AddWithValue("@PhysicalLocation", DBNull.Value);
      }
      // A decimal of 0 is sent as NULL. The same branch follows for every amount and reading
      // below.
      if (_msrp != 0)
      {
        cm.Parameters.AddWithValue("@MSRP", _msrp);
      }
      else
      {
        cm.Parameters.AddWithValue("@MSRP", DBNull.Value);
      }
      if (_askingPrice != 0)
      {
        cm.Parameters.AddWithValue("@AskingPrice", _askingPrice);
      }
      else
      {
        cm.Parameters.AddWithValue("@AskingPrice", DBNull.Value);
      }
      if (_minSellingPrice != 0)
      {
        cm.Parameters.AddWithValue("@MinSellingPrice", _minSellingPrice);
      }
      else
      {
        cm.Parameters.AddWithValue("@MinSellingPrice", DBNull.Value);
      }
      if (_manufacturerCost != 0)
      {
        cm.Parameters.AddWithValue("@ManufacturerCost", _manufacturerCost);
      }
      else
      {
        cm.Parameters.AddWithValue("@ManufacturerCost", DBNull.Value);
      }
      if (_estimatedPDICost != 0)
      {
        cm.Parameters.AddWithValue("@EstimatedPDICost", _estimatedPDICost);
      }
      else
      {
        cm.Parameters.AddWithValue("@EstimatedPDICost", DBNull.Value);
      }
      if (_accountCode.Length > 0)
      {
        cm.Parameters.AddWithValue("@AccountCode", _accountCode);
      }
      else
      {
        cm.Parameters.AddWithValue("@AccountCode", DBNull.Value);
      }
      if (_inventoryAccount.Length > 0)
      {
        cm.Parameters.AddWithValue("@InventoryAccount", _inventoryAccount);
      }
      else
      {
        cm.Parameters.AddWithValue("@InventoryAccount", DBNull.Value);
      }
      if (_liabilityAccount.Length > 0)
      {
        cm.Parameters.AddWithValue("@LiabilityAccount", _liabilityAccount);
      }
      else
      {
        cm.Parameters.AddWithValue("@LiabilityAccount", DBNull.Value);
      }
      if (_revenueAccount.Length > 0)
      {
        cm.Parameters.AddWithValue("@RevenueAccount", _revenueAccount);
      }
      else
      {
        cm.Parameters.AddWithValue("@RevenueAccount", DBNull.Value);
      }
      if (_miles != 0)
      {
        cm.Parameters.AddWithValue("@Miles", _miles);
      }
      else
      {
        cm.Parameters.AddWithValue("@Miles", DBNull.Value);
      }
      if (_hours != 0)
      {
        cm.Parameters.AddWithValue("@Hours", _hours);
      }
      else
      {
        cm.Parameters.AddWithValue("@Hours", DBNull.Value);
      }
      if (_otherTextFieldname.Length > 0)
      {
        cm.Parameters.AddWithValue("@Other_Text_FieldName", _otherTextFieldname);
      }
      else
      {
        cm.Parameters.AddWithValue("@Other_Text_FieldName", DBNull.Value);
      }
      if (_otherTextValue.Length > 0)
      {
        cm.Parameters.AddWithValue("@Other_Text_Value", _otherTextValue);
      }
      else
      {
        cm.Parameters.AddWithValue("@Other_Text_Value", DBNull.Value);
      }
      if (_otherDateFieldname.Length > 0)
      {
        cm.Parameters.AddWithValue("@Other_Date_FieldName", _otherDateFieldname);
      }
      else
      {
        cm.Parameters.AddWithValue("@Other_Date_FieldName", DBNull.Value);
      }
      // Sent the same way as @Last_Modified_Date, through DBValue.
      cm.Parameters.AddWithValue("@Other_Date_Value", _otherDateValue.DBValue);
      if (_otherNumericFieldname.Length > 0)
      {
        cm.Parameters.AddWithValue("@Other_Numeric_FieldName", _otherNumericFieldname);
      }
      else
      {
        cm.Parameters.AddWithValue("@Other_Numeric_FieldName", DBNull.Value);
      }
      if (_otherNumericValue != 0)
      {
        cm.Parameters.AddWithValue("@Other_Numeric_Value", _otherNumericValue);
      }
      else
      {
        cm.Parameters.AddWithValue("@Other_Numeric_Value", DBNull.Value);
      }
      if (_note.Length > 0)
      {
        cm.Parameters.AddWithValue("@Note", _note);
      }
      else
      {
        cm.Parameters.AddWithValue("@Note", DBNull.Value);
      }
      // Declared as an int output so ExecuteInsert can read @NewID after ExecuteNonQuery. The
      // update command has no counterpart, because the id is already known.
      cm.Parameters.Add("@NewID", SqlDbType.Int).Direction = ParameterDirection.Output;
    }

    internal void Update(SqlConnection cn, WholegoodImportHeader parent)
    {
      // A clean line returns at once, so saving a header does not touch unchanged lines.
      if (!IsDirty) return;

      // The base class's dirty flag decides whether the row is written. ExecuteUpdate and MarkOld
      // run only when this object's own fields changed.
      if (base.IsDirty)
      {
        ExecuteUpdate(cn, parent);
        // MarkOld after a successful update clears the dirty flag, so saving again without edits
        // does nothing. If ExecuteUpdate throws, the line stays dirty.
        MarkOld();
      }
      // update child objects
      UpdateChildren(cn);
    }

    private void ExecuteUpdate(SqlConnection cn, WholegoodImportHeader parent)
    {
      // Runs on the caller's open connection. The command is disposed at the end of the block.
      using (var cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "UpdateWholegoodImportDetail";
        AddUpdateParameters(cm, parent);
        // The result of ExecuteNonQuery is not read, so an update that matches no row does not
        // raise an error here.
        cm.ExecuteNonQuery();
      }
    }
    private void AddUpdateParameters(SqlCommand cm, WholegoodImportHeader parent)
    {
      // Identifies the row to update. It comes from Fetch or from the insert's @NewID.
      cm.Parameters.AddWithValue("@ID", _id);
      cm.Parameters.AddWithValue("@WholegoodImportHeader_ID", _wholegoodimportheaderId);
      // Flags follow the same rule as on insert: clearing a flag writes NULL rather than false.
      if (_isSelected)
      {
        cm.Parameters.AddWithValue("@IsSelected", _isSelected);
      }
      else
      {
        cm.Parameters.AddWithValue("@IsSelected", DBNull.Value);
      }
      if (_processed)
      {
        cm.Parameters.AddWithValue("@Processed", _processed);
      }
      else
      {
        cm.Parameters.AddWithValue("@Processed", DBNull.Value);
      }
      if (_newItem)
      {
        cm.Parameters.AddWithValue("@New_Item", _newItem);
      }
      else
      {
        cm.Parameters.AddWithValue("@New_Item", DBNull.Value);
      }
      if (_hasUpdates)
      {
        cm.Parameters.AddWithValue("@Has_Updates", _hasUpdates);
      }
      else
      {
        cm.Parameters.AddWithValue("@Has_Updates", DBNull.Value);
      }
      if (_ignoreImport)
      {
        cm.Parameters.AddWithValue("@Ignore_Import", _ignoreImport);
      }
      else
      {
        cm.Parameters.AddWithValue("@Ignore_Import", DBNull.Value);
      }
      if (_hasException)
      {
        cm.Parameters.AddWithValue("@HasException", _hasException);
      }
      else
      {
        cm.Parameters.AddWithValue("@HasException", DBNull.Value);
      }
      // Clearing the reason to empty writes NULL to the row.
      if (_exceptionReason.Length > 0)
      {
        cm.Parameters.AddWithValue("@ExceptionReason", _exceptionReason);
      }
      else
      {
        cm.Parameters.AddWithValue("@ExceptionReason", DBNull.Value);
      }
      if (_lastModifiedBy.Length > 0)
      {
        cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
      }
      else
      {
        cm.Parameters.AddWithValue("@Last_Modified_By", DBNull.Value);
      }
      // An empty SmartDate sends DBNull, which clears the stored date.
      cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
      // Setting WholegoodId to 0 writes NULL in place of the stored id.
      if (_wholegoodId != 0)
      {
        cm.Parameters.AddWithValue("@Wholegood_ID", _wholegoodId);
      }
      else
      {
        cm.Parameters.AddWithValue("@Wholegood_ID", DBNull.Value);
      }
      if (_inactive)
      {
        cm.Parameters.AddWithValue("@Inactive", _inactive);
      }
      else
      {
        cm.Parameters.AddWithValue("@Inactive", DBNull.Value);
      }
      if (_description.Length > 0)
      {
        cm.Parameters.AddWithValue("@Description", _description);
      }
      else
      {
        cm.Parameters.AddWithValue("@Description", DBNull.Value);
      }
      if (_wholegoodType.Length > 0)
      {
        cm.Parameters.AddWithValue("@WholegoodType", _wholegoodType);
      }
      else
      {
        cm.Parameters.AddWithValue("@WholegoodType", DBNull.Value);
      }
      if (_salesStatusDesc.Length > 0)
      {
        cm.Parameters.AddWithValue("@SalesStatusDesc", _salesStatusDesc);
      }
      else
      {
        cm.Parameters.AddWithValue("@SalesStatusDesc", DBNull.Value);
      }
      if (_stockNumber.Length > 0)
      {
        cm.Parameters.AddWithValue("@StockNumber", _stockNumber);
      }
      else
      {
        cm.Parameters.AddWithValue("@StockNumber", DBNull.Value);
      }
      if (_serialNumber.Length > 0)
      {
        cm.Parameters.AddWithValue("@SerialNumber", _serialNumber);
      }
      else
      {
        cm.Parameters.AddWithValue("@SerialNumber", DBNull.Value);
      }
      if (_fleetNumber.Length > 0)
      {
        cm.Parameters.AddWithValue("@FleetNumber", _fleetNumber);
      }
      else
      {
        cm.Parameters.AddWithValue("@FleetNumber", DBNull.Value);
      }
      if (_make.Length > 0)
      {
        cm.Parameters.AddWithValue("@Make", _make);
      }
      else
      {
        cm.Parameters.AddWithValue("@Make", DBNull.Value);
      }
      if (_model.Length > 0)
      {
        cm.Parameters.AddWithValue("@Model", _model);
      }
      else
      {
        cm.Parameters.AddWithValue("@Model", DBNull.Value);
      }
      if (_year.Length > 0)
      {
        cm.Parameters.AddWithValue("@Year", _year);
      }
      else
      {
        cm.Parameters.AddWithValue("@Year", DBNull.Value);
      }
      if (_category.Length > 0)
      {
        cm.Parameters.AddWithValue("@Category", _category);
      }
      else
      {
        cm.Parameters.AddWithValue("@Category", DBNull.Value);
      }
      if (_group.Length > 0)
      {
        cm.Parameters.AddWithValue("@Group", _group);
      }
      else
      {
        cm.Parameters.AddWithValue("@Group", DBNull.Value);
      }
      if (_class.Length > 0)
      {
        cm.Parameters.AddWithValue("@Class", _class);
      }
      else
      {
        cm.Parameters.AddWithValue("@Class", DBNull.Value);
      }
      if (_physicalLocation.Length > 0)
      {
        cm.Parameters.AddWithValue("@PhysicalLocation", _physicalLocation);
      }
      else
      {
        cm.Parameters.AddWithValue("@PhysicalLocation", DBNull.Value);
      }
      // Setting an amount to 0 writes NULL, which reads back as 0 on the next fetch.
      if (_msrp != 0)
      {
        cm.Parameters.AddWithValue("@MSRP", _msrp);
      }
      else
      {
        cm.Parameters.AddWithValue("@MSRP", DBNull.Value);
      }
      if (_askingPrice != 0)
      {
        cm.Parameters.AddWithValue("@AskingPrice", _askingPrice);
      }
      else
      {
        cm.Parameters.AddWithValue("@AskingPrice", DBNull.Value);
      }
      if (_minSellingPrice != 0)
      {
        cm.Parameters.AddWithValue("@MinSellingPrice", _minSellingPrice);
      }
      else
      {
        cm.Parameters.AddWithValue("@MinSellingPrice", DBNull.Value);
      }
      if (_manufacturerCost != 0)
      {
        cm.Parameters.AddWithValue("@ManufacturerCost", _manufacturerCost);
      }
      else
      {
        cm.Parameters.AddWithValue("@ManufacturerCost", DBNull.Value);
      }
      if (_estimatedPDICost != 0)
      {
        cm.Parameters.AddWithValue("@EstimatedPDICost", _estimatedPDICost);
      }
      else
      {
        cm.Parameters.AddWithValue("@EstimatedPDICost", DBNull.Value);
      }
      if (_accountCode.Length > 0)
      {
        cm.Parameters.AddWithValue("@AccountCode", _accountCode);
      }
      else
      {
        cm.Parameters.AddWithValue("@AccountCode", DBNull.Value);
      }
      if (_inventoryAccount.Length > 0)
      {
        cm.Parameters.AddWithValue("@InventoryAccount", _inventoryAccount);
      }
      else
      {
        cm.Parameters.AddWithValue("@InventoryAccount", DBNull.Value);
      }
      if (_liabilityAccount.Length > 0)
      {
        cm.Parameters.AddWithValue("@LiabilityAccount", _liabilityAccount);
      }
      else
      {
        cm.Parameters.AddWithValue("@LiabilityAccount", DBNull.Value);
      }
      if (_revenueAccount.Length > 0)
      {
        cm.Parameters.AddWithValue("@RevenueAccount", _revenueAccount);
      }
      else
      {
        cm.Parameters.AddWithValue("@RevenueAccount", DBNull.Value);
      }
      if (_miles != 0)
      {
        cm.Parameters.AddWithValue("@Miles", _miles);
      }
      else
      {
        cm.Parameters.AddWithValue("@Miles", DBNull.Value);
      }
      if (_hours != 0)
      {
        cm.Parameters.AddWithValue("@Hours", _hours);
      }
      else
      {
        cm.Parameters.AddWithValue("@Hours", DBNull.Value);
      }
      if (_otherTextFieldname.Length > 0)
      {
        cm.Parameters.AddWithValue("@Other_Text_FieldName", _otherTextFieldname);
      }
      else
      {
        cm.Parameters.AddWithValue("@Other_Text_FieldName", DBNull.Value);
      }
      if (_otherTextValue.Length > 0)
      {
        cm.Parameters.AddWithValue("@Other_Text_Value", _otherTextValue);
      }
      else
      {
        cm.Parameters.AddWithValue("@Other_Text_Value", DBNull.Value);
      }
      if (_otherDateFieldname.Length > 0)
      {
        cm.Parameters.AddWithValue("@Other_Date_FieldName", _otherDateFieldname);
      }
      else
      {
        cm.Parameters.AddWithValue("@Other_Date_FieldName", DBNull.Value);
      }
      // Sent through DBValue, so an empty date writes NULL.
      cm.Parameters.AddWithValue("@Other_Date_Value", _otherDateValue.DBValue);
      if (_otherNumericFieldname.Length > 0)
      {
        cm.Parameters.AddWithValue("@Other_Numeric_FieldName", _otherNumericFieldname);
      }
      else
      {
        cm.Parameters.AddWithValue("@Other_Numeric_FieldName", DBNull.Value);
      }
      if (_otherNumericValue != 0)
      {
        cm.Parameters.AddWithValue("@Other_Numeric_Value", _otherNumericValue);
      }
      else
      {
        cm.Parameters.AddWithValue("@Other_Numeric_Value", DBNull.Value);
      }
      // Note is the last parameter. The fetched-only fields after it in the class have no
      // parameters.
      if (_note.Length > 0)
      {
        cm.Parameters.AddWithValue("@Note", _note);
      }
      else
      {
        cm.Parameters.AddWithValue("@Note", DBNull.Value);
      }
    }

    /// <summary>
    /// Has no body. Insert and Update both call it after their own row is written, on the same
    /// connection.
    /// </summary>
    private void UpdateChildren(SqlConnection cn)
    {
    }

    internal void DeleteSelf(SqlConnection cn)
    {
      // if we're new then don't update the database
      if (!IsDirty) return;
      // A new line has no row in the database, so no command runs.
      if (this.IsNew) return;
      // The row is deleted by _id alone; the header id is not part of the command.
      ExecuteDelete(cn);
      // MarkNew after the delete means a later save would insert the line again as a new row.
      // Until then, _id keeps the deleted row's value, so GetIdValue still returns it.
      MarkNew();
    }

    private void ExecuteDelete(SqlConnection cn)
    {
      // Runs on the caller's open connection. The command is disposed at the end of the block.
      using (var cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "DeleteWholegoodImportDetail";
        cm.Parameters.AddWithValue("@ID", _id);
        // The affected row count is not checked, so deleting a row that no longer exists does not
        // throw here.
        cm.ExecuteNonQuery();
      }
    }
    #endregion
  }
}
