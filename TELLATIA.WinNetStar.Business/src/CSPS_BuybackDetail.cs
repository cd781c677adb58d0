/*
 * Holds one buyback line as a CSLA child object. It records the part and where it sits, the
 * quantity and amount submitted, and what evaluation and then inspection accepted or rejected. It
 * also holds the invoice, the credit value, and any blocking or warning text. Every setter follows
 * one pattern: strings turn null into empty, a value equal to the current one is ignored, and any
 * other value is stored and reported through PropertyHasChanged, which marks the line dirty and
 * reruns its rules. Lines are made only through the internal factory, and the owning buyback reads
 * their validity and dirtiness through its line list.
 */
using System;
using Csla;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  /// One line of a CSPS buyback: the part returned, its quantities and amounts through evaluation
  /// and inspection, and the messages the service gave for it.
  /// </summary>
  [Serializable()]
  public class CSPS_BuybackDetail : BusinessBase<CSPS_BuybackDetail>
  {
    #region BusinessBase

    protected override object GetIdValue()
    {
      return _buybackNumber.ToString() + "/" + _buybackLineNumber.ToString();
    }
    #endregion

    #region Properties

    /// <summary>
    /// Repeats the owning buyback's number; nothing here keeps it in step with the parent's
    /// BuybackNumber.
    /// </summary>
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

    private int _buybackLineNumber = 0;
    public int BuybackLineNumber
    {
      get { return _buybackLineNumber; }
      set 
      {
        if (!_buybackLineNumber.Equals(value))
        {
          _buybackLineNumber = value; 
          PropertyHasChanged("BuybackLineNumber");
        }
      }
    }

    private string _customerOrderNumber = String.Empty;
    public string CustomerOrderNumber
    {
      get { return _customerOrderNumber; }
      set 
      {
        // Null is turned into an empty string, so the following Equals never runs on null, and
        // null over empty counts as no change.
        if (value == null) value = string.Empty;
        if (!_customerOrderNumber.Equals(value))
        {
          _customerOrderNumber = value; 
          PropertyHasChanged("CustomerOrderNumber");
        }
      }
    }

    private string _partNumber = String.Empty;
    public string PartNumber
    {
      get { return _partNumber; }
      set 
      {
        if (value == null) value = string.Empty;
        if (!_partNumber.Equals(value))
        {
          _partNumber = value; 
          PropertyHasChanged("PartNumber");
        }
      }
    }

    private string _partDescription = String.Empty;
    public string PartDescription
    {
      get { return _partDescription; }
      set 
      {
        if (value == null) value = string.Empty;
        if (!_partDescription.Equals(value))
        {
          _partDescription = value; 
          PropertyHasChanged("PartDescription");
        }
      }
    }

    private string _partType = String.Empty;
    public string PartType
    {
      get { return _partType; }
      set 
      {
        if (value == null) value = string.Empty;
        if (!_partType.Equals(value))
        {
          _partType = value; 
          PropertyHasChanged("PartType");
        }
      }
    }

    private string _binLocation = String.Empty;
    public string BinLocation
    {
      get { return _binLocation; }
      set 
      {
        if (value == null) value = string.Empty;
        if (!_binLocation.Equals(value))
        {
          _binLocation = value; 
          PropertyHasChanged("BinLocation");
        }
      }
    }

    /// <summary>
    /// No rule links Quantity to the evaluation or inspection counts below, so accepted plus
    /// rejected may differ from it.
    /// </summary>
    private int _quantity = 0;
    public int Quantity
    {
      get { return _quantity; }
      set 
      {
        if (!_quantity.Equals(value))
        {
          _quantity = value; 
          PropertyHasChanged("Quantity");
        }
      }
    }

    /// <summary>
    /// Amounts are decimals compared with Equals, so assigning 10.00 over 10.0 counts as no change:
    /// the stored value keeps its old form and the line is not marked dirty.
    /// </summary>
    private decimal _submittedAmount = 0;
    public decimal SubmittedAmount
    {
      get { return _submittedAmount; }
      set 
      {
        if (!_submittedAmount.Equals(value))
        {
          _submittedAmount = value; 
          PropertyHasChanged("SubmittedAmount");
        }
      }
    }

    private int _returnDepot = 0;
    public int ReturnDepot
    {
      get { return _returnDepot; }
      set 
      {
        if (!_returnDepot.Equals(value))
        {
          _returnDepot = value; 
          PropertyHasChanged("ReturnDepot");
        }
      }
    }

    /// <summary>
    /// Evaluation values come first and inspection values follow from InspAcceptedAmount onward.
    /// Each stage keeps its own accepted amount and its accepted and rejected counts.
    /// </summary>
    private decimal _evalAcceptAmount = 0;
    public decimal EvalAcceptAmount
    {
      get { return _evalAcceptAmount; }
      set 
      {
        if (!_evalAcceptAmount.Equals(value))
        {
          _evalAcceptAmount = value; 
          PropertyHasChanged("EvalAcceptAmount");
        }
      }
    }

    private int _evalAcceptedQty = 0;
    public int EvalAcceptedQty
    {
      get { return _evalAcceptedQty; }
      set 
      {
        if (!_evalAcceptedQty.Equals(value))
        {
          _evalAcceptedQty = value; 
          PropertyHasChanged("EvalAcceptedQty");
        }
      }
    }

    private int _evalRejectedQty = 0;
    public int EvalRejectedQty
    {
      get { return _evalRejectedQty; }
      set 
      {
        if (!_evalRejectedQty.Equals(value))
        {
          _evalRejectedQty = value; 
          PropertyHasChanged("EvalRejectedQty");
        }
      }
    }

    /// <summary>
    /// Only the evaluation stage has a rejection reason; inspection has no matching text field.
    /// </summary>
    private string _evalRejectionReason = String.Empty;
    public string EvalRejectionReason
    {
      get { return _evalRejectionReason; }
      set 
      {
        if (value == null) value = string.Empty;
        if (!_evalRejectionReason.Equals(value))
        {
          _evalRejectionReason = value; 
          PropertyHasChanged("EvalRejectionReason");
        }
      }
    }

    private decimal _inspAcceptedAmount = 0;
    public decimal InspAcceptedAmount
    {
      get { return _inspAcceptedAmount; }
      set 
      {
        if (!_inspAcceptedAmount.Equals(value))
        {
          _inspAcceptedAmount = value; 
          PropertyHasChanged("InspAcceptedAmount");
        }
      }
    }

    private int _inspAcceptedQty = 0;
    public int InspAcceptedQty
    {
      get { return _inspAcceptedQty; }
      set 
      {
        if (!_inspAcceptedQty.Equals(value))
        {
          _inspAcceptedQty = value; 
          PropertyHasChanged("InspAcceptedQty");
        }
      }
    }

    private int _inspRejectedQty = 0;
    public int InspRejectedQty
    {
      get { return _inspRejectedQty; }
      set 
      {
        if (!_inspRejectedQty.Equals(value))
        {
          _inspRejectedQty = value; 
          PropertyHasChanged("InspRejectedQty");
        }
      }
    }

    private string _invoiceNumber = String.Empty;
    public string InvoiceNumber
    {
      get { return _invoiceNumber; }
      set 
      {
        if (value == null) value = string.Empty;
        if (!_invoiceNumber.Equals(value))
        {
          _invoiceNumber = value; 
          PropertyHasChanged("InvoiceNumber");
        }
      }
    }

    private decimal _creditValue = 0;
    public decimal CreditValue
    {
      get { return _creditValue; }
      set 
      {
        if (!_creditValue.Equals(value))
        {
          _creditValue = value; 
          PropertyHasChanged("CreditValue");
        }
      }
    }

    /// <summary>
    /// Blocking and warning text each hold a single string as given, and each stays empty until a
    /// message is assigned.
    /// </summary>
    private string _blockingMessage = String.Empty;
    public string BlockingMessage
    {
      get { return _blockingMessage; }
      set 
      {
        if (value == null) value = string.Empty;
        if (!_blockingMessage.Equals(value))
        {
          _blockingMessage = value; 
          PropertyHasChanged("BlockingMessage");
        }
      }
    }

    private string _warningMessage = String.Empty;
    public string WarningMessage
    {
      get { return _warningMessage; }
      set 
      {
        if (value == null) value = string.Empty;
        if (!_warningMessage.Equals(value))
        {
          _warningMessage = value; 
          PropertyHasChanged("WarningMessage");
        }
      }
    }

    #endregion //Properties

    #region Factory Methods

    /// <summary>
    /// Checks all rules first, so a new line has its rule state filled in, then marks it as a child
    /// so CSLA treats it as part of its list rather than as a standalone object.
    /// </summary>
    private CSPS_BuybackDetail()
    {
      ValidationRules.CheckRules();
      MarkAsChild();
    }

    /// <summary>
    /// Internal, so only code in this assembly, such as the line list's AddNewCore, creates lines.
    /// </summary>
    internal static CSPS_BuybackDetail NewCSPS_BuybackDetail()
    {
      return new CSPS_BuybackDetail();
    }

    #endregion

    #region Rules

    protected override void AddBusinessRules()
    {
      // The only line rule: PartNumber may hold at most 50 characters. A longer one makes this
      // line invalid and, through the parent's IsValid, its buyback too.
      ValidationRules.AddRule(
        CommonRules.StringMaxLength,
        new CommonRules.MaxLengthRuleArgs("PartNumber", 50));
    }

    #endregion
  }
}
