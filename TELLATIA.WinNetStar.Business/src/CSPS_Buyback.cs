/*
 * Holds one buyback's header values and its list of lines as an editable CSLA object. Each setter
 * ignores a value equal to the current one; otherwise it stores the value and calls
 * PropertyHasChanged, which reruns that property's rules and marks the object dirty. The line list
 * is created with the buyback, and IsValid and IsDirty fold the list's state into the buyback's
 * own, so a change or a broken rule on any line shows on the header. New instances come only from
 * NewCSPS_Buyback, whose constructor checks all rules once.
 */
using System;
using Csla;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  /// A CSPS buyback as the buyback management web service reports it: its header values and its
  /// lines. It is built from the service's replies and is not stored in the database.
  /// </summary>
  [Serializable()]
  public class CSPS_Buyback : BusinessBase<CSPS_Buyback>
  {
    #region BusinessBase

    /// <summary>
    /// The buyback number alone is the identity value handed to the CSLA base class, and every new
    /// buyback shares 0 until BuybackNumber is set.
    /// </summary>
    protected override object GetIdValue()
    {
      return _buybackNumber;
    }
    #endregion

    #region Properties

    private int _buybackNumber = 0;
    public int BuybackNumber
    {
      get { return _buybackNumber; }
      set 
      {
        if (!_buybackNumber.Equals(value))
        {
          _buybackNumber = value; 
          PropertyHasChanged("BuybackNumber");
        }
      }
    }

    private string _customerOrderNumber = String.Empty;
    public string CustomerOrderNumber
    {
      get { return _customerOrderNumber; }
      set 
      {
        // Null becomes an empty string, so the Equals call below never runs on null, and setting
        // null over an empty value does not mark the buyback dirty.
        if (value == null) value = string.Empty;
        if (!_customerOrderNumber.Equals(value))
        {
          _customerOrderNumber = value; 
          PropertyHasChanged("CustomerOrderNumber");
        }
      }
    }

    private string _buybackTypeCode = String.Empty;
    public string BuybackTypeCode
    {
      get { return _buybackTypeCode; }
      set 
      {
        if (value == null) value = string.Empty;
        if (!_buybackTypeCode.Equals(value))
        {
          _buybackTypeCode = value; 
          PropertyHasChanged("BuybackTypeCode");
        }
      }
    }

    private string _buybackType = String.Empty;
    public string BuybackType
    {
      get { return _buybackType; }
      set 
      {
        if (value == null) value = string.Empty;
        if (!_buybackType.Equals(value))
        {
          _buybackType = value; 
          PropertyHasChanged("BuybackType");
        }
      }
    }

    private string _buybackStatusCode = String.Empty;
    public string BuybackStatusCode
    {
      get { return _buybackStatusCode; }
      set 
      {
        if (value == null) value = string.Empty;
        if (!_buybackStatusCode.Equals(value))
        {
          _buybackStatusCode = value; 
          PropertyHasChanged("BuybackStatusCode");
        }
      }
    }

    private string _buybackStatus = String.Empty;
    public string BuybackStatus
    {
      get { return _buybackStatus; }
      set 
      {
        if (value == null) value = string.Empty;
        if (!_buybackStatus.Equals(value))
        {
          _buybackStatus = value; 
          PropertyHasChanged("BuybackStatus");
        }
      }
    }

    private bool _buybackSimulation = false;
    public bool BuybackSimulation
    {
      get { return _buybackSimulation; }
      set 
      {
        if (!_buybackSimulation.Equals(value))
        {
          _buybackSimulation = value; 
          PropertyHasChanged("BuybackSimulation");
        }
      }
    }

    /// <summary>
    /// Stays at DateTime.MinValue until a date is assigned.
    /// </summary>
    private DateTime _buybackCreationDate = DateTime.MinValue;
    public DateTime BuybackCreationDate
    {
      get { return _buybackCreationDate; }
      set 
      {
        if (!_buybackCreationDate.Equals(value))
        {
          _buybackCreationDate = value; 
          PropertyHasChanged("BuybackCreationDate");
        }
      }
    }

    private bool _rejectedStock = false;
    public bool RejectedStock
    {
      get { return _rejectedStock; }
      set 
      {
        if (!_rejectedStock.Equals(value))
        {
          _rejectedStock = value; 
          PropertyHasChanged("RejectedStock");
        }
      }
    }

    /// <summary>
    /// The line list is built with the buyback through its internal factory, which marks it as a
    /// child. The property has no setter, so callers fill this same list.
    /// </summary>
    private CSPS_BuybackDetails _details = CSPS_BuybackDetails.NewCSPS_BuybackDetails();
    public CSPS_BuybackDetails Details
    {
      get { return _details; }
    }

    public override bool IsValid
    {
      // Example: a line whose part number is 51 characters long makes the buyback invalid even
      // though every header field passes.
      get { return base.IsValid && _details.IsValid; }
    }

    public override bool IsDirty
    {
      get { return base.IsDirty || _details.IsDirty; }
    }

    #endregion //Properties

    #region Factory Methods

    private CSPS_Buyback()
    {
      // Runs every registered rule once, so a new buyback starts with its broken-rule state filled
      // in. With an empty CustomerOrderNumber, the 50-character limit passes.
      ValidationRules.CheckRules();
    }

    public static CSPS_Buyback NewCSPS_Buyback()
    {
      return new CSPS_Buyback();
    }

    #endregion

    #region Rules

    protected override void AddBusinessRules()
    {
      // The only header rule: CustomerOrderNumber may hold at most 50 characters, checked again
      // whenever that property changes.
      ValidationRules.AddRule(
        CommonRules.StringMaxLength,
        new CommonRules.MaxLengthRuleArgs("CustomerOrderNumber", 50));
    }

    #endregion
  }
}
