/*
 * Computes the money totals of a service document by complaint type (customer, warranty and
 * internal), pushes customer and warranty settings down to the detail lines, and exposes the
 * document header as permission-checked properties. Every line-based total walks _complaints,
 * picks complaints of one type, and matches _items and _labor lines to them by ComplaintId. The
 * "Special Order Info" totals instead read stored _total_* fields, so the two families can
 * disagree. SetCustomerInformation and SetWarrantyInformation set header values first and then
 * call the Set*DetailItems methods, which call SetGlobalDiscount, SetGlobalPriceLevel and
 * SetGlobalTaxGroupOverride for each matching complaint. Setting PricelevelId also reprices
 * customer complaint lines.
 */
namespace TELLATIA.WinNetStar.Business
{
   using System;
   using System.Collections;
   using System.Data.Common;
   using System.Data.SqlClient;

   using Csla;
   using Csla.Core;
   using Csla.Serialization;


   /// <summary>
   ///   This is a generated <see cref = "ServiceDocument" /> business object.
   /// </summary>
   /// <remarks>
   ///   The items collection is a <see cref = "ServiceDocumentDetailList" /> 
   ///   of <see cref = "ServiceDocumentDetail" /> objects.
   /// </remarks>
   public partial class ServiceDocument : BusinessBase<ServiceDocument>,
                                          IFarmPlanMasterDocument,
                                          IDeletedLinesParent,
                                          IAPIItemDocument
   {
      #region Private Methods

      /// <summary>
      /// Sums RoundTax over every item and labor line that belongs to a complaint of the given
      /// type. Example: customer complaint 5 has one item line taxed 1.20 and one labor line taxed
      /// 0.80, so the customer result is 2.00. A line whose ComplaintId matches no complaint of
      /// this type adds nothing. With no complaints or no lines the result is zero.
      /// </summary>
      private decimal TaxTotals(ServiceComplaint.eComplaintType complainttype)
      {
         // A default-constructed decimal is zero, which is the starting point of the sum.
         var temptotal = new decimal();

         // The outer loop is over complaints, so if two complaints of the type share an id, their
         // matching lines are counted once per complaint.
         foreach (ServiceComplaint complaint in _complaints)
         {
            if (complaint.ComplaintType == complainttype)
            {
               // Item lines are matched by ComplaintId against the complaint's ServicecomplaintId,
               // not by line type, so every item line of the complaint counts.
               foreach (ServiceDocumentDetail line in _items)
               {
                  if (line.ComplaintId == complaint.ServicecomplaintId)
                  {
                     temptotal += line.RoundTax;
                  }
               }
               // Labor lines are kept in a separate collection and need their own pass to enter
               // the tax total.
               foreach (ServiceDocumentDetail line in _labor)
               {
                  if (line.ComplaintId == complaint.ServicecomplaintId)
                  {
                     temptotal += line.RoundTax;
                  }
               }
            }
         }
         return temptotal;
      }

      /// <summary>
      /// Adds WarrantyDeduct from each complaint of the given type; detail lines are not read.
      /// Example: two warranty complaints with deducts 50 and 25 give 75, and no matching
      /// complaints give zero.
      /// </summary>
      private decimal DeductibleTotals(ServiceComplaint.eComplaintType complainttype)
      {
         var temptotal = new decimal();

         foreach (ServiceComplaint complaint in _complaints)
         {
            if (complaint.ComplaintType == complainttype)
            {
               temptotal += complaint.WarrantyDeduct;
            }
         }
         return temptotal;
      }

      #endregion Private Methods

      #region Properties and Methods

      #region Customer

      /// <summary>
      /// Passes the customer type, the item line category and _items to the three-argument
      /// ComplaintTotals, so the result covers only item-category lines of customer complaints.
      /// </summary>
      public decimal CustomerItemsOnlyAmount
      {
         get
         {
            return ComplaintTotals(
               ServiceComplaint.eComplaintType.eCustomer,
               ServiceMaster.eLineCategory.eItem,
               _items);
         }
      }

      /// <summary>
      /// Same call as CustomerItemsOnlyAmount, but with the misc line category.
      /// </summary>
      public decimal CustomerMiscOnlyAmount
      {
         get
         {
            return ComplaintTotals(
               ServiceComplaint.eComplaintType.eCustomer,
               ServiceMaster.eLineCategory.eMisc,
               _items);
         }
      }

      /// <summary>
      /// Uses the two-argument ComplaintTotals overload, which takes no line category, over _items
      /// for customer complaints.
      /// </summary>
      public decimal CustomerItemsAmount
      {
         get
         {
            return ComplaintTotals(ServiceComplaint.eComplaintType.eCustomer, _items);
         }
      }

      /// <summary>
      /// Labor lines come from _labor, so labor never mixes into the item figures above.
      /// </summary>
      public decimal CustomerLaborAmount
      {
         get
         {
            return ComplaintTotals(ServiceComplaint.eComplaintType.eCustomer, _labor);
         }
      }

      /// <summary>
      /// The pre-tax amount is items plus labor only; tax and the deductible are added in
      /// CustomerTotalAmount.
      /// </summary>
      public decimal CustomerPreTaxAmount
      {
         get
         {
            return CustomerItemsAmount + CustomerLaborAmount;
         }
      }

      /// <summary>
      /// Tax comes from TaxTotals, which sums RoundTax over both items and labor for customer
      /// complaints.
      /// </summary>
      public decimal CustomerTaxAmount
      {
         get
         {
            return TaxTotals(ServiceComplaint.eComplaintType.eCustomer);
         }
      }

      /// <summary>
      /// Reads TotalCustomerDeduct rather than computing a sum here with DeductibleTotals.
      /// </summary>
      public decimal CustomerDeductibleAmount
      {
         get
         {
            return TotalCustomerDeduct;
         }
      }

      /// <summary>
      /// Adds the deductible to the pre-tax amount and tax. Example: items 100, labor 50, tax 9 and
      /// deductible 25 give 184. Any sign on the deductible comes from TotalCustomerDeduct.
      /// </summary>
      public decimal CustomerTotalAmount
      {
         get
         {
            return CustomerItemsAmount + CustomerLaborAmount + CustomerTaxAmount + CustomerDeductibleAmount;
         }
      }

      #endregion Customer

      #region Warranty

      /// <summary>
      /// Warranty counterpart of CustomerItemsOnlyAmount: item-category lines in _items that belong
      /// to warranty complaints.
      /// </summary>
      public decimal WarrantyItemsOnlyAmount
      {
         get
         {
            return ComplaintTotals(
               ServiceComplaint.eComplaintType.eWarranty,
               ServiceMaster.eLineCategory.eItem,
               _items);
         }
      }

      /// <summary>
      /// Misc-category lines in _items that belong to warranty complaints.
      /// </summary>
      public decimal WarrantyMiscOnlyAmount
      {
         get
         {
            return ComplaintTotals(
               ServiceComplaint.eComplaintType.eWarranty,
               ServiceMaster.eLineCategory.eMisc,
               _items);
         }
      }

      /// <summary>
      /// All _items lines of warranty complaints, through the ComplaintTotals overload that has no
      /// category.
      /// </summary>
      public decimal WarrantyItemsAmount
      {
         get
         {
            return ComplaintTotals(ServiceComplaint.eComplaintType.eWarranty, _items);
         }
      }

      /// <summary>
      /// All _labor lines of warranty complaints.
      /// </summary>
      public decimal WarrantyLaborAmount
      {
         get
         {
            return ComplaintTotals(ServiceComplaint.eComplaintType.eWarranty, _labor);
         }
      }

      /// <summary>
      /// Warranty items plus labor, before tax and deductible.
      /// </summary>
      public decimal WarrantyPreTaxAmount
      {
         get
         {
            return WarrantyItemsAmount + WarrantyLaborAmount;
         }
      }

      /// <summary>
      /// RoundTax of warranty complaint lines across both collections.
      /// </summary>
      public decimal WarrantyTaxAmount
      {
         get
         {
            return TaxTotals(ServiceComplaint.eComplaintType.eWarranty);
         }
      }

      /// <summary>
      /// Reads TotalWarrantyDeduct rather than computing a sum here with DeductibleTotals.
      /// </summary>
      public decimal WarrantyDeductibleAmount
      {
         get
         {
            return TotalWarrantyDeduct;
         }
      }

      /// <summary>
      /// Same formula as CustomerTotalAmount, applied to warranty values.
      /// </summary>
      public decimal WarrantyTotalAmount
      {
         get
         {
            return WarrantyItemsAmount + WarrantyLaborAmount + WarrantyTaxAmount + WarrantyDeductibleAmount;
         }
      }

      #endregion Warranty

      #region Internal

      /// <summary>
      /// Item-category lines in _items that belong to internal complaints.
      /// </summary>
      public decimal InternalItemsOnlyAmount
      {
         get
         {
            return ComplaintTotals(
               ServiceComplaint.eComplaintType.eInternal,
               ServiceMaster.eLineCategory.eItem,
               _items);
         }
      }

      /// <summary>
      /// Misc-category lines in _items that belong to internal complaints.
      /// </summary>
      public decimal InternalMiscOnlyAmount
      {
         get
         {
            return ComplaintTotals(
               ServiceComplaint.eComplaintType.eInternal,
               ServiceMaster.eLineCategory.eMisc,
               _items);
         }
      }

      /// <summary>
      /// All _items lines of internal complaints.
      /// </summary>
      public decimal InternalItemsAmount
      {
         get
         {
            return ComplaintTotals(ServiceComplaint.eComplaintType.eInternal, _items);
         }
      }

      /// <summary>
      /// All _labor lines of internal complaints.
      /// </summary>
      public decimal InternalLaborAmount
      {
         get
         {
            return ComplaintTotals(ServiceComplaint.eComplaintType.eInternal, _labor);
         }
      }

      /// <summary>
      /// Internal items plus labor, before tax.
      /// </summary>
      public decimal InternalPreTaxAmount
      {
         get
         {
            return InternalItemsAmount + InternalLaborAmount;
         }
      }

      /// <summary>
      /// RoundTax of internal complaint lines across both collections.
      /// </summary>
      public decimal InternalTaxAmount
      {
         get
         {
            return TaxTotals(ServiceComplaint.eComplaintType.eInternal);
         }
      }

      /// <summary>
      /// Internal work has no deductible, so this is always zero and InternalTotalAmount is pre-tax
      /// plus tax.
      /// </summary>
      public decimal InternalDeductibleAmount
      {
         get
         {
            return decimal.Zero;
         }
      }

      public decimal InternalTotalAmount
      {
         get
         {
            return InternalItemsAmount + InternalLaborAmount + InternalTaxAmount + InternalDeductibleAmount;
         }
      }

      #endregion Internal

      #region Total

      /// <summary>
      /// Each grand total below adds the matching customer, warranty and internal figures.
      /// </summary>
      public decimal TotalItemsAmount
      {
         get
         {
            return CustomerItemsAmount + WarrantyItemsAmount + InternalItemsAmount;
         }
      }

      public decimal TotalLaborAmount
      {
         get
         {
            return CustomerLaborAmount + WarrantyLaborAmount + InternalLaborAmount;
         }
      }

      public decimal TotalPreTaxAmount
      {
         get
         {
            return CustomerPreTaxAmount + WarrantyPreTaxAmount + InternalPreTaxAmount;
         }
      }

      public decimal TotalTaxAmount
      {
         get
         {
            return CustomerTaxAmount + WarrantyTaxAmount + InternalTaxAmount;
         }
      }

      /// <summary>
      /// Only customer and warranty deducts are added, because the internal deductible is fixed at
      /// zero.
      /// </summary>
      public decimal TotalDeductibleAmount
      {
         get
         {
            return TotalCustomerDeduct + TotalWarrantyDeduct;
         }
      }

      /// <summary>
      /// Because each type's total is items + labor + tax + deductible, this equals
      /// TotalPreTaxAmount + TotalTaxAmount + TotalDeductibleAmount.
      /// </summary>
      public decimal TotalTotalAmount
      {
         get
         {
            return CustomerTotalAmount + WarrantyTotalAmount + InternalTotalAmount;
         }
      }

      #endregion Total

      #region Special Order Info

      /// <summary>
      /// The properties in this region read stored _total_* fields instead of walking lines, so
      /// they show whatever last filled those fields and can differ from the ComplaintTotals-based
      /// figures above.
      /// </summary>
      public decimal CustomerTaxable
      {
         get
         {
            return _total_customer_taxable;
         }
      }

      public decimal CustomerNonTaxable
      {
         get
         {
            return _total_customer_non;
         }
      }

      /// <summary>
      /// Customer taxable plus non-taxable stored amounts. Example: 100 taxable and 20 non-taxable
      /// give 120.
      /// </summary>
      public decimal CustomerPreTax
      {
         get
         {
            return _total_customer_taxable + _total_customer_non;
         }
      }

      public decimal WarrantyTaxable
      {
         get
         {
            return _total_warranty_taxable;
         }
      }

      public decimal WarrantyNonTaxable
      {
         get
         {
            return _total_warranty_non;
         }
      }

      /// <summary>
      /// Warranty taxable plus non-taxable stored amounts.
      /// </summary>
      public decimal WarrantyPreTax
      {
         get
         {
            return _total_warranty_taxable + _total_warranty_non;
         }
      }

      public decimal InternalTaxable
      {
         get
         {
            return _total_internal_taxable;
         }
      }

      public decimal InternalNonTaxable
      {
         get
         {
            return _total_internal_non;
         }
      }

      /// <summary>
      /// Internal taxable plus non-taxable stored amounts.
      /// </summary>
      public decimal InternalPreTax
      {
         get
         {
            return _total_internal_taxable + _total_internal_non;
         }
      }

      /// <summary>
      /// The "s" totals add the stored taxable or non-taxable fields across all three complaint
      /// types.
      /// </summary>
      public decimal sTotalTaxable
      {
         get
         {
            return _total_customer_taxable + _total_internal_taxable + _total_warranty_taxable;
         }
      }

      public decimal sTotalNonTaxable
      {
         get
         {
            return _total_customer_non + _total_internal_non + _total_warranty_non;
         }
      }

      /// <summary>
      /// Sum of the two cross-type stored totals above, which is the pre-tax amount for the whole
      /// document.
      /// </summary>
      public decimal sTotalPreTax
      {
         get
         {
            return sTotalTaxable + sTotalNonTaxable;
         }
      }

      /// <summary>
      /// The SubTotal properties cover only the customer portion, not warranty or internal.
      /// </summary>
      public decimal SubTotalNonTaxable
      {
         get
         {
            return _total_customer_non;
         }
      }

      public decimal SubTotalTaxable
      {
         get
         {
            return _total_customer_taxable;
         }
      }

      public decimal SubTotalTotal
      {
         get
         {
            return SubTotalNonTaxable + SubTotalTaxable;
         }
      }

      /// <summary>
      /// A single stored tax field, _total_tax. TaxTotal returns the same value.
      /// </summary>
      public decimal TaxTaxable
      {
         get
         {
            return _total_tax;
         }
      }

      public decimal TaxTotal
      {
         get
         {
            return TaxTaxable;
         }
      }

      /// <summary>
      /// Customer taxable subtotal plus tax. Example: 100 + 7 gives 107, and with 20 non-taxable
      /// TotalTotal is 127.
      /// </summary>
      public decimal TotalTaxable
      {
         get
         {
            return SubTotalTaxable + TaxTaxable;
         }
      }

      public decimal TotalNonTaxable
      {
         get
         {
            return SubTotalNonTaxable;
         }
      }

      public decimal TotalTotal
      {
         get
         {
            return TotalTaxable + TotalNonTaxable;
         }
      }

      /// <summary>
      /// Total maps to the line-based TotalTotalAmount, not to the stored-field TotalTotal, so the
      /// two can differ.
      /// </summary>
      public decimal Total
      {
         get
         {
            return TotalTotalAmount;
         }
      }

      #endregion Special Order Info

      #region Dates

      /// <summary>
      /// Reads and writes the date wrapper's Date member directly. There is no permission check and
      /// no PropertyHasChanged call, so a change here does not by itself mark the object dirty or
      /// rerun validation.
      /// </summary>
      public DateTime DocumentDate
      {
         get
         {
            return _documentDate.Date;
         }

         set
         {
            _documentDate.Date = value;
         }
      }

      #endregion Dates

      #endregion Properties and Methods

      #region Sets

      /// <summary>
      /// Stores the warranty party id straight into the field without a change notification, sets
      /// WarrantyTaxStatusId through its property, and then applies the warranty's discounts, price
      /// levels and tax group override to lines of warranty complaints.
      /// </summary>
      public void SetWarrantyInformation(Customer warranty, DateTime duedate)
      {
         _warrantyId = warranty.PartyId;
         WarrantyTaxStatusId = warranty.CTaxStatusId;

         SetWarrantyDetailItems(warranty);
      }

      #region Customer

      /// <summary>
      /// Order matters here. Header values are set first, then ProcessCustomerChange drops
      /// core-return lines and clears drop-ship data, and only then are customer discounts and
      /// prices pushed to the remaining lines. The salesman is replaced only when the customer has
      /// one (id &gt; 0); otherwise the current salesman stays. Setting PricelevelId already
      /// reprices customer lines when the level changes, and SetCustomerDetailItems applies the
      /// same level again.
      /// </summary>
      public void SetCustomerInformation(Customer customer, decimal availablecredit, int dayspastdue, DateTime duedate)
      {
         _customerId = customer.PartyId;
         PaymenttermsId = customer.PaymentTermTypeId;
         TaxStatusId = customer.CTaxStatusId;
         CustomerTypeId = customer.CCustomerTypeId;
         if (customer.LSalespersonId > 0)
         {
            SalesmanId = customer.LSalespersonId;
         }

         DueDate = duedate;
         PricelevelId = customer.PriceLevelId;

         ProcessCustomerChange();

         SetCustomerDetailItems(customer);
      }

      /// <summary>
      /// Core-return lines are first collected in removelist and removed after the loop, because
      /// changing a collection while a foreach enumerates it typically throws. Drop-ship and
      /// back-order fields are blanked on every line, including the ones about to be removed.
      /// </summary>
      private void ProcessCustomerChange()
      {
         var removelist = new ArrayList();

         foreach (ServiceDocumentDetail detail in Items)
         {
            if (detail.LineTypeId == ServiceMaster.eLineType.eCoreReturn)
            {
               removelist.Add(detail);
            }

            //Clear out Dropship information on all detail items
            detail.DropShipAddress1 = string.Empty;
            detail.DropShipAddress2 = string.Empty;
            detail.DropShipCity = string.Empty;
            detail.DropShipState = string.Empty;
            detail.DropShipZip = string.Empty;
            detail.DropShipName = string.Empty;
            detail.BackOrderContact = string.Empty;
            detail.BackOrderPhone = string.Empty;
         }

         // Removal goes through the Items property, the same collection that was enumerated above.
         foreach (ServiceDocumentDetail detail in removelist)
         {
            Items.Remove(detail);
         }
      }

      /// <summary>
      /// For each customer complaint, applies the customer's repair-order parts and labor
      /// discounts, then its price level for both item and labor pricing. Warranty and internal
      /// complaint lines are not touched.
      /// </summary>
      public void SetCustomerDetailItems(Customer customer)
      {
         foreach (ServiceComplaint complaint in _complaints)
         {
            if (complaint.ComplaintType == ServiceComplaint.eComplaintType.eCustomer)
            {
               SetGlobalDiscount(
                  customer.LDiscountPartsRepairOrder,
                  customer.LDiscountLaborRepairOrder,
                  complaint.ServicecomplaintId);
               SetGlobalPriceLevel(customer.PriceLevelId, customer.PriceLevelId, complaint.ServicecomplaintId);
            }
         }
      }

      #endregion Customer

      #region Warranty

      /// <summary>
      /// For each warranty complaint, applies the warranty party's discounts. Item pricing uses the
      /// party's own price level, but labor pricing is forced to the application's warranty price
      /// level.
      /// </summary>
      public void SetWarrantyDetailItems(Customer warranty)
      {
         foreach (ServiceComplaint complaint in _complaints)
         {
            if (complaint.ComplaintType == ServiceComplaint.eComplaintType.eWarranty)
            {
               SetGlobalDiscount(
                  warranty.LDiscountPartsRepairOrder,
                  warranty.LDiscountLaborRepairOrder,
                  complaint.ServicecomplaintId);
               SetGlobalPriceLevel(
                  warranty.PriceLevelId,
                  (int)TELLATIAApplication_Manager.ePriceLevel.eWarranty,
                  complaint.ServicecomplaintId);

               // A zero override id means no override, so the lines keep their current tax groups.
               if (warranty.LTaxGroupOverrideID != 0)
               {
                  SetGlobalTaxGroupOverride(warranty.LTaxGroupOverrideID, complaint.ServicecomplaintId);
               }
            }
         }
      }

      #endregion Warranty

      #region All

      /// <summary>
      /// Overwrites TaxStatusId on every item and labor line of the given complaint. Lines of other
      /// complaints are unchanged.
      /// </summary>
      public void SetGlobalTaxStatus(int taxstatusid, int complaintid)
      {
         foreach (ServiceDocumentDetail detail in _items)
         {
            if (detail.ComplaintId == complaintid)
            {
               detail.TaxStatusId = taxstatusid;
            }
         }

         foreach (ServiceDocumentDetail detail in _labor)
         {
            if (detail.ComplaintId == complaintid)
            {
               detail.TaxStatusId = taxstatusid;
            }
         }
      }

      /// <summary>
      /// The parts discount goes only to item-type lines in _items, so misc and core-return lines
      /// keep their own discount. The labor discount goes to every labor line of the complaint.
      /// </summary>
      public void SetGlobalDiscount(decimal partsdiscount, decimal labordiscount, int complaintid)
      {
         foreach (ServiceDocumentDetail detail in _items)
         {
            if (detail.LineTypeId == ServiceMaster.eLineType.eItem && detail.ComplaintId == complaintid)
            {
               detail.Discount = partsdiscount;
            }
         }

         foreach (ServiceDocumentDetail detail in _labor)
         {
            if (detail.ComplaintId == complaintid)
            {
               detail.Discount = labordiscount;
            }
         }
      }

      /// <summary>
      /// Walks only _items. Each matching line gets both the item and the labor price level through
      /// its own setters. Lines in _labor are not repriced here.
      /// </summary>
      public void SetGlobalPriceLevel(int itempricelevelid, int laborpricelevelid, int complaintid)
      {
         foreach (ServiceDocumentDetail detail in _items)
         {
            if (detail.ComplaintId == complaintid)
            {
               detail.SetPriceLevelItem(itempricelevelid);
               detail.SetPriceLevelLabor(laborpricelevelid);
            }
         }
      }

      /// <summary>
      /// Replaces TaxGroupId on every item and labor line of the complaint, regardless of line
      /// type.
      /// </summary>
      public void SetGlobalTaxGroupOverride(int taxgroupid, int complaintid)
      {
         foreach (ServiceDocumentDetail detail in _items)
         {
            if (detail.ComplaintId == complaintid)
            {
               detail.TaxGroupId = taxgroupid;
            }
         }

         foreach (ServiceDocumentDetail detail in _labor)
         {
            if (detail.ComplaintId == complaintid)
            {
               detail.TaxGroupId = taxgroupid;
            }
         }
      }

      #endregion All

      #endregion Sets

      #region Business Methods

      #region VisualBin What Is This ID?!

      /// <summary>
      /// DataObjectField(true, true) marks this as the primary key and an identity field for
      /// data-binding tools. The value is _servicedocumentId exposed under the name PosdocumentId,
      /// and it is read-only.
      /// </summary>
      [System.ComponentModel.DataObjectField(true, true)]
      public int PosdocumentId
      {
         get
         {
            CanReadProperty("PosdocumentId", true);
            return _servicedocumentId;
         }
      }

      #endregion VisualBin What Is This ID?!

      #region CustomerPayment Any Of This Stuff?

      /// <summary>
      /// Like the other header properties, the getter and setter first call CanReadProperty or
      /// CanWriteProperty with throwOnFalse true, so a caller without rights gets an exception. The
      /// Equals guard makes PropertyHasChanged run only on a real change, so assigning the same
      /// value does not mark the object dirty.
      /// </summary>
      public ServiceMaster.eInvoiceStatus CompletionStatus
      {
         get
         {
            CanReadProperty("CompletionStatus", true);
            return _completionStatus;
         }

         set
         {
            CanWriteProperty("CompletionStatus", true);
            if (!_completionStatus.Equals(value))
            {
               _completionStatus = value;
               PropertyHasChanged("CompletionStatus");
            }
         }
      }

      /// <summary>
      /// Maps the completion status to a label. Any status not listed, such as ePartial or eNA,
      /// shows as "Open". There is no read-permission check here.
      /// </summary>
      public string CompletionStatusString
      {
         get
         {
            switch (_completionStatus)
            {
               case ServiceMaster.eInvoiceStatus.eOpen:
                  return "Open";
               case ServiceMaster.eInvoiceStatus.eClosed:
                  return "Closed";
               case ServiceMaster.eInvoiceStatus.eScheduled:
                  return "Scheduled";
               case ServiceMaster.eInvoiceStatus.eEstimate:
                  return "Estimate";
               default:
                  return "Open";
            }
         }
      }

      /// <summary>
      /// Guarded property for the customer portion's invoice status. The Equals guard lets
      /// PropertyHasChanged run only when the status really changes.
      /// </summary>
      public ServiceMaster.eInvoiceStatus CustomerInvoiceStatus
      {
         get
         {
            CanReadProperty("CustomerInvoiceStatus", true);
            return _customerInvoiceStatus;
         }

         set
         {
            CanWriteProperty("CustomerInvoiceStatus", true);
            if (!_customerInvoiceStatus.Equals(value))
            {
               _customerInvoiceStatus = value;
               PropertyHasChanged("CustomerInvoiceStatus");
            }
         }
      }

      /// <summary>
      /// Returns an empty label when the customer portion is zero. Example: TotalCustomerNon 0 and
      /// TotalCustomerTaxable 0 give "" even when the status is eOpen. Unlike
      /// CompletionStatusString, statuses not listed here map to "" rather than "Open".
      /// </summary>
      public string CustomerInvoiceStatusString
      {
         get
         {
            if (TotalCustomerNon + TotalCustomerTaxable == 0)
            {
               return "";
               //this is only to prevent "Open" showing up on $0.00 customer portions of orders
            }
            switch (_customerInvoiceStatus)
            {
               case ServiceMaster.eInvoiceStatus.eNA:
                  return "";
               case ServiceMaster.eInvoiceStatus.eOpen:
                  return "Open";
               case ServiceMaster.eInvoiceStatus.ePartial:
                  return "Partial";
               case ServiceMaster.eInvoiceStatus.eClosed:
                  return "Closed";
               case ServiceMaster.eInvoiceStatus.eEstimate:
                  return "Estimate";
               default:
                  return "";
            }
         }
      }

      /// <summary>
      /// Guarded property for the warranty portion's invoice status, with the same change guard as
      /// the other status properties.
      /// </summary>
      public ServiceMaster.eInvoiceStatus WarrantyInvoiceStatus
      {
         get
         {
            CanReadProperty("WarrantyInvoiceStatus", true);
            return _warrantyInvoiceStatus;
         }

         set
         {
            CanWriteProperty("WarrantyInvoiceStatus", true);
            if (!_warrantyInvoiceStatus.Equals(value))
            {
               _warrantyInvoiceStatus = value;
               PropertyHasChanged("WarrantyInvoiceStatus");
            }
         }
      }

      /// <summary>
      /// Shows a label only when the document has at least one warranty complaint and _isSettled is
      /// true. The status does not depend on which complaint matched, so the first warranty
      /// complaint decides. The switch has no default, so an unlisted status such as eScheduled
      /// lets the loop run on and the method ends with "".
      /// </summary>
      public string WarrantyInvoiceStatusString
      {
         get
         {
            foreach (ServiceComplaint complaint in _complaints)
            {
               if (complaint.ComplaintType == ServiceComplaint.eComplaintType.eWarranty)
               {
                  if (_isSettled)
                  {
                     switch (_warrantyInvoiceStatus)
                     {
                        case ServiceMaster.eInvoiceStatus.eNA:
                           return "";
                        case ServiceMaster.eInvoiceStatus.eOpen:
                           return "Open";
                        case ServiceMaster.eInvoiceStatus.ePartial:
                           return "Partial";
                        case ServiceMaster.eInvoiceStatus.eClosed:
                           return "Closed";
                        case ServiceMaster.eInvoiceStatus.eEstimate:
                           return "Estimate";
                     }
                  }
               }
            }
            return "";
         }
      }

      /// <summary>
      /// Guarded property for the wholegood id, changed only when the new value differs.
      /// </summary>
      public int WholegoodId
      {
         get
         {
            CanReadProperty("WholegoodId", true);
            return _wholegoodId;
         }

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
      /// Stored value only. Nothing here derives it from the totals or checks it against
      /// NetAmountDue.
      /// </summary>
      public decimal AmountTendered
      {
         get
         {
            CanReadProperty("AmountTendered", true);
            return _amountTendered;
         }

         set
         {
            CanWriteProperty("AmountTendered", true);
            if (!_amountTendered.Equals(value))
            {
               _amountTendered = value;
               PropertyHasChanged("AmountTendered");
            }
         }
      }

      /// <summary>
      /// Uses the stored-field TotalTotal, not TotalTotalAmount. Example: 127 - 30 unused deposit
      /// gives 97. A deposit larger than the total makes the result negative.
      /// </summary>
      public decimal NetAmountDue
      {
         get
         {
            return TotalTotal - DepositUnusedAmount;
         }
      }

      /// <summary>
      /// Stored value only. Change is not computed from AmountTendered and NetAmountDue here.
      /// </summary>
      public decimal AmountChange
      {
         get
         {
            CanReadProperty("AmountChange", true);
            return _amountChange;
         }

         set
         {
            CanWriteProperty("AmountChange", true);
            if (!_amountChange.Equals(value))
            {
               _amountChange = value;
               PropertyHasChanged("AmountChange");
            }
         }
      }

      /// <summary>
      /// Stored taxable amount, separate from the computed TotalTaxable and sTotalTaxable.
      /// </summary>
      public decimal TaxableAmount
      {
         get
         {
            CanReadProperty("TaxableAmount", true);
            return _taxableAmount;
         }

         set
         {
            CanWriteProperty("TaxableAmount", true);
            if (!_taxableAmount.Equals(value))
            {
               _taxableAmount = value;
               PropertyHasChanged("TaxableAmount");
            }
         }
      }

      /// <summary>
      /// Stored non-taxable amount, separate from the computed non-taxable totals.
      /// </summary>
      public decimal NonTaxableAmount
      {
         get
         {
            CanReadProperty("NonTaxableAmount", true);
            return _nonTaxableAmount;
         }

         set
         {
            CanWriteProperty("NonTaxableAmount", true);
            if (!_nonTaxableAmount.Equals(value))
            {
               _nonTaxableAmount = value;
               PropertyHasChanged("NonTaxableAmount");
            }
         }
      }

      #endregion CustomerPayment Any Of This Stuff?

      #region Header

      #region Not Ever...

      /// <summary>
      /// DocumentID, DocumentType and ReferenceNumber follow the same pattern: check permissions,
      /// then store and notify only on a real change.
      /// </summary>
      public int DocumentID
      {
         get
         {
            CanReadProperty("DocumentID", true);
            return _documentId;
         }

         set
         {
            CanWriteProperty("DocumentID", true);
            if (!_documentId.Equals(value))
            {
               _documentId = value;
               PropertyHasChanged("DocumentID");
            }
         }
      }

      public ServiceMaster.eDocumentType DocumentType
      {
         get
         {
            CanReadProperty("DocumentType", true);
            return _documentType;
         }

         set
         {
            CanWriteProperty("DocumentType", true);
            if (!_documentType.Equals(value))
            {
               _documentType = value;
               PropertyHasChanged("DocumentType");
            }
         }
      }

      public int ReferenceNumber
      {
         get
         {
            CanReadProperty("ReferenceNumber", true);
            return _referenceNumber;
         }

         set
         {
            CanWriteProperty("ReferenceNumber", true);
            if (!_referenceNumber.Equals(value))
            {
               _referenceNumber = value;
               PropertyHasChanged("ReferenceNumber");
            }
         }
      }

      #endregion Not Ever...

      #region Save Offs, No Changing, Ever

      /// <summary>
      /// The value is read and written through the date wrapper's Date member, so the getter
      /// returns the wrapper's current date.
      /// </summary>
      public DateTime InitiationDate
      {
         get
         {
            CanReadProperty("InitiationDate", true);
            return _initiationDate.Date;
         }

         set
         {
            CanWriteProperty("InitiationDate", true);
            if (!_initiationDate.Equals(value))
            {
               _initiationDate.Date = value;
               PropertyHasChanged("InitiationDate");
            }
         }
      }

      /// <summary>
      /// Settlement date is stored through the same kind of date wrapper. SettlementDateString
      /// exposes its text form.
      /// </summary>
      public DateTime SettlementDate
      {
         get
         {
            CanReadProperty("SettlementDate", true);
            return _settlementDate.Date;
         }

         set
         {
            CanWriteProperty("SettlementDate", true);
            if (!_settlementDate.Equals(value))
            {
               _settlementDate.Date = value;
               PropertyHasChanged("SettlementDate");
            }
         }
      }

      /// <summary>
      /// Read-only text form of the settlement date, taken from the wrapper's Text member.
      /// </summary>
      public string SettlementDateString
      {
         get
         {
            CanReadProperty("SettlementDateString", true);
            return _settlementDate.Text;
         }
      }

      #endregion Save Offs, No Changing, Ever

      #region Customer Billing Address

      /// <summary>
      /// Each string setter in the address regions turns null into an empty string before
      /// comparing, so assigning null and assigning "" count as the same value and the field never
      /// receives null.
      /// </summary>
      public string CustomerName
      {
         get
         {
            CanReadProperty("CustomerName", true);
            return _customerName;
         }

         set
         {
            CanWriteProperty("CustomerName", true);
            if (value == null)
            {
               value = string.Empty;
            }

            if (!_customerName.Equals(value))
            {
               _customerName = value;
               PropertyHasChanged("CustomerName");
            }
         }
      }

      public string CustomerAddress1
      {
         get
         {
            CanReadProperty("CustomerAddress1", true);
            return _customerAddress1;
         }

         set
         {
            CanWriteProperty("CustomerAddress1", true);
            if (value == null)
            {
               value = string.Empty;
            }

            if (!_customerAddress1.Equals(value))
            {
               _customerAddress1 = value;
               PropertyHasChanged("CustomerAddress1");
            }
         }
      }

      public string CustomerAddress2
      {
         get
         {
            CanReadProperty("CustomerAddress2", true);
            return _customerAddress2;
         }

         set
         {
            CanWriteProperty("CustomerAddress2", true);
            if (value == null)
            {
               value = string.Empty;
            }

            if (!_customerAddress2.Equals(value))
            {
               _customerAddress2 = value;
               PropertyHasChanged("CustomerAddress2");
            }
         }
      }

      /// <summary>
      /// Billing city, with the same rules.
      /// </summary>
      public string CustomerCity
      {
         get
         {
            CanReadProperty("CustomerCity", true);
            return _customerCity;
         }

         set
         {
            CanWriteProperty("CustomerCity", true);
            if (value == null)
            {
               value = string.Empty;
            }

            if (!_customerCity.Equals(value))
            {
               _customerCity = value;
               PropertyHasChanged("CustomerCity");
            }
         }
      }

      /// <summary>
      /// Billing state, with the same rules.
      /// </summary>
      public string CustomerState
      {
         get
         {
            CanReadProperty("CustomerState", true);
            return _customerState;
         }

         set
         {
            CanWriteProperty("CustomerState", true);
            if (value == null)
            {
               value = string.Empty;
            }

            if (!_customerState.Equals(value))
            {
               _customerState = value;
               PropertyHasChanged("CustomerState");
            }
         }
      }

      /// <summary>
      /// Billing zip, with the same rules.
      /// </summary>
      public string CustomerZip
      {
         get
         {
            CanReadProperty("CustomerZip", true);
            return _customerZip;
         }

         set
         {
            CanWriteProperty("CustomerZip", true);
            if (value == null)
            {
               value = string.Empty;
            }

            if (!_customerZip.Equals(value))
            {
               _customerZip = value;
               PropertyHasChanged("CustomerZip");
            }
         }
      }

      /// <summary>
      /// Billing contact, with the same rules.
      /// </summary>
      public string CustomerContact
      {
         get
         {
            CanReadProperty("CustomerContact", true);
            return _customerContact;
         }

         set
         {
            CanWriteProperty("CustomerContact", true);
            if (value == null)
            {
               value = string.Empty;
            }

            if (!_customerContact.Equals(value))
            {
               _customerContact = value;
               PropertyHasChanged("CustomerContact");
            }
         }
      }

      #endregion Customer Billing Address

      #region Shipping Address

      /// <summary>
      /// When the flag flips, validation rules for the shipping address, city, zip, state and
      /// shipping method are rerun, so their broken-rule state follows the new flag. Turning
      /// shipping on sets ShippingDate to today through its property, which is itself a change.
      /// Turning it off leaves the date as it is.
      /// </summary>
      public bool ShipTo
      {
         get
         {
            CanReadProperty("ShipTo", true);
            return _shipTo;
         }

         set
         {
            CanWriteProperty("ShipTo", true);
            if (!_shipTo.Equals(value))
            {
               _shipTo = value;
               PropertyHasChanged("ShipTo");

               ValidationRules.CheckRules("ShipAddress1");
               ValidationRules.CheckRules("ShipCity");
               ValidationRules.CheckRules("ShipZip");
               ValidationRules.CheckRules("ShipState");
               ValidationRules.CheckRules("ShippingMethodId");

               if (_shipTo)
               {
                  ShippingDate = DateTime.Today;
               }
            }
         }
      }

      public string ShipAddress1
      {
         get
         {
            CanReadProperty("ShipAddress1", true);
            return _shipAddress1;
         }

         set
         {
            CanWriteProperty("ShipAddress1", true);
            if (value == null)
            {
               value = string.Empty;
            }

            if (!_shipAddress1.Equals(value))
            {
               _shipAddress1 = value;
               PropertyHasChanged("ShipAddress1");
            }
         }
      }

      public string ShipAddress2
      {
         get
         {
            CanReadProperty("ShipAddress2", true);
            return _shipAddress2;
         }

         set
         {
            CanWriteProperty("ShipAddress2", true);
            if (value == null)
            {
               value = string.Empty;
            }

            if (!_shipAddress2.Equals(value))
            {
               _shipAddress2 = value;
               PropertyHasChanged("ShipAddress2");
            }
         }
      }

      /// <summary>
      /// Shipping city, rechecked by ShipTo as well as on its own change.
      /// </summary>
      public string ShipCity
      {
         get
         {
            CanReadProperty("ShipCity", true);
            return _shipCity;
         }

         set
         {
            CanWriteProperty("ShipCity", true);
            if (value == null)
            {
               value = string.Empty;
            }

            if (!_shipCity.Equals(value))
            {
               _shipCity = value;
               PropertyHasChanged("ShipCity");
            }
         }
      }

      /// <summary>
      /// Shipping state, rechecked by ShipTo as well as on its own change.
      /// </summary>
      public string ShipState
      {
         get
         {
            CanReadProperty("ShipState", true);
            return _shipState;
         }

         set
         {
            CanWriteProperty("ShipState", true);
            if (value == null)
            {
               value = string.Empty;
            }

            if (!_shipState.Equals(value))
            {
               _shipState = value;
               PropertyHasChanged("ShipState");
            }
         }
      }

      /// <summary>
      /// Shipping zip, rechecked by ShipTo as well as on its own change.
      /// </summary>
      public string ShipZip
      {
         get
         {
            CanReadProperty("ShipZip", true);
            return _shipZip;
         }

         set
         {
            CanWriteProperty("ShipZip", true);
            if (value == null)
            {
               value = string.Empty;
            }

            if (!_shipZip.Equals(value))
            {
               _shipZip = value;
               PropertyHasChanged("ShipZip");
            }
         }
      }

      /// <summary>
      /// Shipping method id, also rechecked when ShipTo changes.
      /// </summary>
      public int ShippingMethodId
      {
         get
         {
            CanReadProperty("ShippingMethodId", true);
            return _shippingmethodId;
         }

         set
         {
            CanWriteProperty("ShippingMethodId", true);
            if (!_shippingmethodId.Equals(value))
            {
               _shippingmethodId = value;
               PropertyHasChanged("ShippingMethodId");
            }
         }
      }

      /// <summary>
      /// ShippingDate and ShippingDateString share _shippingDate, so setting either one changes
      /// what the other returns.
      /// </summary>
      public DateTime ShippingDate
      {
         get
         {
            CanReadProperty("ShippingDate", true);
            return _shippingDate.Date;
         }

         set
         {
            CanWriteProperty("ShippingDateString", true);
            if (!_shippingDate.Equals(value))
            {
               _shippingDate.Date = value;
               PropertyHasChanged("ShippingDate");
            }
         }
      }


      /// <summary>
      /// Setting the text stores it through the wrapper's Text member, which turns the text into a
      /// date. Null becomes an empty string first.
      /// </summary>
      public string ShippingDateString
      {
         get
         {
            CanReadProperty("ShippingDateString", true);
            return _shippingDate.Text;
         }

         set
         {
            CanWriteProperty("ShippingDateString", true);
            if (value == null)
            {
               value = string.Empty;
            }

            if (!_shippingDate.Equals(value))
            {
               _shippingDate.Text = value;
               PropertyHasChanged("ShippingDateString");
            }
         }
      }

      #endregion Shipping Address

      #region CustomerPO...

      /// <summary>
      /// Set from the customer's payment term type in SetCustomerInformation.
      /// </summary>
      public int PaymenttermsId
      {
         get
         {
            CanReadProperty("PaymenttermsId", true);
            return _paymenttermsId;
         }

         set
         {
            CanWriteProperty("PaymenttermsId", true);
            if (!_paymenttermsId.Equals(value))
            {
               _paymenttermsId = value;
               PropertyHasChanged("PaymenttermsId");
            }
         }
      }

      /// <summary>
      /// A changed level is pushed to every customer complaint and used for both item and labor
      /// pricing of those item lines. Warranty and internal complaint lines keep their price
      /// levels. Assigning the current value does not reprice anything.
      /// </summary>
      public int PricelevelId
      {
         get
         {
            CanReadProperty("PricelevelId", true);
            return _pricelevelId;
         }

         set
         {
            CanWriteProperty("PricelevelId", true);
            if (!_pricelevelId.Equals(value))
            {
               _pricelevelId = value;
               PropertyHasChanged("PricelevelId");

               //change all the complaints customer pricing
               foreach (ServiceComplaint complaint in _complaints)
               {
                  if (complaint.ComplaintType == ServiceComplaint.eComplaintType.eCustomer)
                  {
                     SetGlobalPriceLevel(_pricelevelId, _pricelevelId, complaint.ServicecomplaintId);
                  }
               }
            }
         }
      }

      #endregion CustomerPO...

      #region CustomerPO...

      /// <summary>
      /// Free-text purchase order number. Null is stored as an empty string.
      /// </summary>
      public string CustomerPO
      {
         get
         {
            CanReadProperty("CustomerPO", true);
            return _customerPO;
         }

         set
         {
            CanWriteProperty("CustomerPO", true);
            if (value == null)
            {
               value = string.Empty;
            }

            if (!_customerPO.Equals(value))
            {
               _customerPO = value;
               PropertyHasChanged("CustomerPO");
            }
         }
      }

      /// <summary>
      /// Numeric purchase order id, kept separately from the CustomerPO text.
      /// </summary>
      public int CustomerPO_ID
      {
         get
         {
            CanReadProperty("CustomerPO_ID", true);
            return _customerPOId;
         }

         set
         {
            CanWriteProperty("CustomerPO_ID", true);
            if (!_customerPOId.Equals(value))
            {
               _customerPOId = value;
               PropertyHasChanged("CustomerPO_ID");
            }
         }
      }

      #endregion CustomerPO...

      #region Memo

      /// <summary>
      /// Free-text memo. Null is stored as an empty string.
      /// </summary>
      public string Memo
      {
         get
         {
            CanReadProperty("Memo", true);
            return _memo;
         }

         set
         {
            CanWriteProperty("Memo", true);
            if (value == null)
            {
               value = string.Empty;
            }

            if (!_memo.Equals(value))
            {
               _memo = value;
               PropertyHasChanged("Memo");
            }
         }
      }

      #endregion Memo

      #region Service Type

      /// <summary>
      /// Text name of the service type, kept separately from ServiceTypeId. Setting one does not
      /// update the other.
      /// </summary>
      public string ServiceType
      {
         get
         {
            CanReadProperty("ServiceType", true);
            return _serviceType;
         }

         set
         {
            CanWriteProperty("ServiceType", true);
            if (value == null)
            {
               value = string.Empty;
            }

            if (!_serviceType.Equals(value))
            {
               _serviceType = value;
               PropertyHasChanged("ServiceType");
            }
         }
      }

      /// <summary>
      /// Numeric service type id. It is not kept in step with ServiceType here.
      /// </summary>
      public int ServiceTypeId
      {
         get
         {
            CanReadProperty("ServiceTypeId", true);
            return _serviceTypeId;
         }

         set
         {
            CanWriteProperty("ServiceTypeId", true);
            if (!_serviceTypeId.Equals(value))
            {
               _serviceTypeId = value;
               PropertyHasChanged("ServiceTypeId");
            }
         }
      }

      #endregion Service Type

      #region Not Handled As Documents Are Fed To BankDeposit And Settled

      /// <summary>
      /// Payment amounts split by tender type. Each is a plain guarded value. Nothing here adds
      /// them up or checks them against the document totals.
      /// </summary>
      public decimal AmountAccount
      {
         get
         {
            CanReadProperty("AmountAccount", true);
            return _amountAccount;
         }

         set
         {
            CanWriteProperty("AmountAccount", true);
            if (!_amountAccount.Equals(value))
            {
               _amountAccount = value;
               PropertyHasChanged("AmountAccount");
            }
         }
      }

      /// <summary>
      /// Cash portion of the payment split, stored as given.
      /// </summary>
      public decimal AmountCash
      {
         get
         {
            CanReadProperty("AmountCash", true);
            return _amountCash;
         }

         set
         {
            CanWriteProperty("AmountCash", true);
            if (!_amountCash.Equals(value))
            {
               _amountCash = value;
               PropertyHasChanged("AmountCash");
            }
         }
      }

      /// <summary>
      /// Check portion of the payment split, stored as given.
      /// </summary>
      public decimal AmountCheck
      {
         get
         {
            CanReadProperty("AmountCheck", true);
            return _amountCheck;
         }

         set
         {
            CanWriteProperty("AmountCheck", true);
            if (!_amountCheck.Equals(value))
            {
               _amountCheck = value;
               PropertyHasChanged("AmountCheck");
            }
         }
      }

      /// <summary>
      /// Credit card portion of the payment split, stored as given.
      /// </summary>
      public decimal AmountCreditCard
      {
         get
         {
            CanReadProperty("AmountCreditCard", true);
            return _amountCreditCard;
         }

         set
         {
            CanWriteProperty("AmountCreditCard", true);
            if (!_amountCreditCard.Equals(value))
            {
               _amountCreditCard = value;
               PropertyHasChanged("AmountCreditCard");
            }
         }
      }

      /// <summary>
      /// Contract portion of the payment split, stored as given.
      /// </summary>
      public decimal AmountContract
      {
         get
         {
            CanReadProperty("AmountContract", true);
            return _amountContract;
         }

         set
         {
            CanWriteProperty("AmountContract", true);
            if (!_amountContract.Equals(value))
            {
               _amountContract = value;
               PropertyHasChanged("AmountContract");
            }
         }
      }

      #endregion Not Handled As Documents Are Fed To BankDeposit And Settled

      #endregion Header
      #endregion Business Methods
   }
}
// namespace Business
