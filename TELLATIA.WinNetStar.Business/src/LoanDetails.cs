using System;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  /// LoanDetails (editable collection).<br />
  /// This is a generated <see cref="LoanDetails"/> business object.
  /// </summary>
  /// <remarks>
  /// The items of the collection are <see cref="LoanDetail"/> objects.
  /// </remarks>
  [Serializable]
  public partial class LoanDetails : BusinessListBase<LoanDetails, LoanDetail>
  {
      /// <summary>
      /// Returns the line with the highest StatementID. An empty list makes the index below throw
      /// instead of returning null. Ties keep whatever order the sort leaves them in.
      /// </summary>
      public LoanDetail GetMostRecentlyBilled()
      {
          SortedBindingList<LoanDetail> sortedDetails = new SortedBindingList<LoanDetail>(this);
          sortedDetails.ApplySort("StatementID", System.ComponentModel.ListSortDirection.Descending);
          return sortedDetails[0];
      }

      /// <summary>
      /// Linear scan that returns the first line with a matching PaymentNumber, or null if none
      /// matches.
      /// </summary>
      public LoanDetail FindByPaymentNumber(int paymentNumber)
      {
          foreach (LoanDetail detail in this)
          {
              if (detail.PaymentNumber == paymentNumber)
              {
                  return detail;
              }
          }
          return null;
      }

      /// <summary>
      /// Walks the lines in DueDate order and returns the last one due on or before the date. A
      /// date before the first due date returns a copy of that first line with its balances, payment
      /// amount and payment number zeroed; the line in the list is left unchanged.
      /// </summary>
      public LoanDetail FindPaymentNumberBasedOnDueDate(DateTime date)
      {

          SortedBindingList<LoanDetail> sortedDetails = new SortedBindingList<LoanDetail>(this);
          sortedDetails.ApplySort("DueDate", System.ComponentModel.ListSortDirection.Ascending);
          LoanDetail result = null;
          bool firstRecord = true;

          foreach (LoanDetail detail in sortedDetails)
          {
              if (firstRecord)
              {
                  firstRecord = false;
                  //if the days past statement date.. there is lost interest
                  if (date < detail.DueDate)
                  {
                      result = detail.Clone();
                      result.BalanceAfter = 0;
                      result.PaymentAmount = 0;
                      result.PaymentNumber = 0;
                      result.BalanceBefore = 0;
                      break;
                  }
              }
              // Keeps overwriting, so the result ends up as the latest line due on or before the
              // date. Example: due dates Jan 1, Feb 1 and Mar 1 with a date of Feb 15 returns the
              // Feb 1 line.
              if (date >= detail.DueDate)
              {
                  result = detail;
              }
          }

          // Null only when the list is empty.
          return result;

      }

    #region Factory Methods

    protected override object AddNewCore()
    {
        LoanDetail item = LoanDetail.NewLoanDetail();
        this.Add(item);
        return item;
    }
    internal static LoanDetails NewLoanDetails()
    {
      return new LoanDetails();
    }

    internal static LoanDetails GetLoanDetails(SafeDataReader dr)
    {
      return new LoanDetails(dr);
    }

    #endregion

    #region Constructor

    private LoanDetails()
    {
      /* require use of factory methods */
      MarkAsChild();
    }

    private LoanDetails(SafeDataReader dr)
    {
      MarkAsChild();
      Fetch(dr);
    }

    #endregion

    #region Data Access

    /// <summary>
    /// List change events are switched off while loading, so bound controls are not refreshed once
    /// per row.
    /// </summary>
    private void Fetch(SafeDataReader dr)
    {
      RaiseListChangedEvents = false;
      while (dr.Read())
        Add(LoanDetail.GetLoanDetail(dr));
      RaiseListChangedEvents = true;
    }
    
    /// <summary>
    /// Deleted lines are removed before inserts and updates run, all in the caller's transaction.
    /// New lines are inserted and existing ones updated, and each line skips itself when it is not
    /// dirty.
    /// </summary>
    internal void Update(SqlTransaction tr, Loan parent)
    {
      RaiseListChangedEvents = false;
      // update (thus deleting) any deleted child objects
        foreach (LoanDetail obj in DeletedList)
            obj.DeleteSelf(tr);

      // now that they are deleted, remove them from memory too
      DeletedList.Clear();

      // add/update any current child objects
        foreach (LoanDetail obj in this)
        {
            if (obj.IsNew)
                obj.Insert(tr,this);
            else          
                obj.Update(tr,this);
        }
      RaiseListChangedEvents = true;
    }

    #endregion
  }
}
