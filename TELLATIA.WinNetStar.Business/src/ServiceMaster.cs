/*
 * Keeps one service document together as a single editable unit. The parts are a generic Document
 * header, the ServiceDocument with complaints, part Items and Labor lines, its time slips, product
 * cores, sales tax details and a GL Transaction. Time slips are grouped by employee, opcode and
 * complaint into labor lines, and then CalculateTax rebuilds the tax details and the customer,
 * warranty and internal amounts. GenerateCores and PostServiceDocument build the core records and
 * posting lines that a settled save writes. Save runs UpdateChildren inside one SQL transaction
 * and writes the header first, so later parts can take its ID and pick up line IDs through shared
 * surrogate keys.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Csla;
using Csla.Data;
using Csla.Validation;
using System.Collections;
using System.ComponentModel;
using System.Security;
using System.Security.Principal;
using System.Data;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Serializable because CSLA's data portal and Clone both serialize the whole object, and the
    /// copy methods below depend on Clone.
    /// </summary>
    [Serializable()]
    public class ServiceMaster : Csla.BusinessBase<ServiceMaster>, IMasterDocument
    {
        #region Business Methods

        #region Init
        /// <summary>
        /// Holds the complaints, the part Items and the Labor lines, so every labor, tax and
        /// posting method below works on this object. A fetch replaces it with the instance read
        /// from the database.
        /// </summary>
        private ServiceDocument _posDocument = ServiceDocument.NewServiceDocument();
        /// <summary>
        /// Generic header. Its ID is what GetIdValue, Id and DocumentID return, and ExecuteFetch
        /// uses it as the key for every read after the header.
        /// </summary>
        private Document _document = Document.NewDocument();
        /// <summary>
        /// Core records that GenerateCores rebuilds from the item lines. UpdateChildren writes them
        /// only when the service document is settled.
        /// </summary>
        private ProductCores _cores = ProductCores.NewProductCores();
        /// <summary>
        /// Time slips for this document. UpdateSingleLaborLine sums hours from this in-memory list,
        /// while RegenerateLaborLines and GenerateNewLaborLines read slips through
        /// TimeSlips.GetTimeSlipsForDocument instead.
        /// </summary>
        private ServiceTimeSlips _slips = ServiceTimeSlips.NewServiceTimeSlips();
        /// <summary>
        /// Tax group cache passed to every GenericSalesTaxCalculator that the labor methods create.
        /// It stays null until InitializeCachedTax sets it or a caller assigns the public field.
        /// </summary>
        public colSTG _cachedSTG = null;
        /// <summary>
        /// Due date cache passed to the same calculators together with _cachedSTG.
        /// </summary>
        public PaymentDueDates _cachedDueDates = null;
        /// <summary>
        /// Replaced with a fresh empty list at the start of CalculateTax, MakeNew, CopyNew and
        /// ResetTax, and replaced again by a fetch. UpdateChildren writes it only for settled
        /// documents with SaveTax set.
        /// </summary>
        private DocumentSalesTaxPayableDetails _taxDetails = DocumentSalesTaxPayableDetails.NewDocumentSalesTaxPayableDetails();
        /// <summary>
        /// Caller-imposed read-only flag. It is one of the four conditions that ReadOnly combines
        /// with OR.
        /// </summary>
        private bool _readOnly = false;
        /// <summary>
        /// When true, ExecuteFetch skips loading the transaction and the tax details, so a template
        /// keeps a null _transaction and an empty tax list.
        /// </summary>
        private bool _isTemplate = false;
        private bool _saveTax = false;
        /// <summary>
        /// GL posting. It is null until FetchTransaction finds a row or PostServiceDocument or
        /// CopyNew creates one, and UpdateChildren sets it back to null whenever an unsettled
        /// document is saved.
        /// </summary>
        private Transaction _transaction = null;
        /// <summary>
        /// Loaded on demand by PostServiceDocument when a wholegood amount has to be posted. Its
        /// SalesStatus decides whether that amount goes to the cost line or the inventory line.
        /// </summary>
        private Wholegood _wholegood = null;
        private WholegoodListUDF _wgListUDF = null;
        /// <summary>
        /// Static, so every ServiceMaster in the process shares it. Each of the four reset methods
        /// sets it to zero for all instances at once.
        /// </summary>
        private static int SessionRefInvoiceID;

        public bool IsTemplate
        {
            get { return _isTemplate; }
            set { _isTemplate = value; }
        }

        /// <summary>
        /// Sums credits minus debits over all transaction details, and any nonzero result counts as
        /// out of balance. Example: debits of 150 against credits of 100 and 50 give 0, so the
        /// property returns false. A missing transaction counts as balanced.
        /// </summary>
        public bool OutOfBalance
        {
            get {
                if (_transaction == null)
                    return false;

                decimal out_of_balance = 0;
                foreach (TransactionDetail td in _transaction.Details)
                {
                    out_of_balance -= td.AmountDebit;
                    out_of_balance += td.AmountCredit;
                }

                return out_of_balance != 0;
            }
        }

        /// <summary>
        /// Must run before UpdateSingleLaborLine, RegenerateLaborLines or GenerateNewLaborLines,
        /// because each of them builds its tax calculator from these two fields.
        /// </summary>
        public void InitializeCachedTax(colSTG cachedTaxGroups, PaymentDueDates cachedDueDates)
        {
            _cachedSTG = cachedTaxGroups;
            _cachedDueDates = cachedDueDates;
        }

        public bool QuickSaved
        {
            set { }
        }

        /// <summary>
        /// Sets only this object's flag. The header and service document states that ReadOnly also
        /// checks are not changed.
        /// </summary>
        public void SetReadOnly(bool isreadonly)
        {
            _readOnly = isreadonly;
        }

        /// <summary>
        /// Write-only switch read by UpdateChildren. Tax details reach the database only when this
        /// is true and the document is settled.
        /// </summary>
        public bool SaveTax
        {
            set { _saveTax = value; }
        }
        #endregion

        #region IMasterDocument Interface
        public int DocumentID
        {
            get { return this._document.ID; }
        }

        /// <summary>
        /// Reads come from the header. A write pushes the date to the header, the service document
        /// and the transaction if one exists, then reruns the NoFutureDate rule for this property.
        /// </summary>
        public DateTime DocumentDate
        {
            get { return this._document.Date; }
            set
            {
                _document.Date = value;
                _posDocument.DocumentDate = value;
                if (_transaction != null)
                    _transaction.DocumentDate = value;
                // Runs the rule after all copies are updated, so a broken rule leaves the future
                // date stored everywhere while IsValid turns false.
                ValidationRules.CheckRules("DocumentDate");
            }
        }

        /// <summary>
        /// Keeps the header and service document locations equal. The transaction is not touched;
        /// line locations are restamped from the header by SetDocumentInformation during Save.
        /// </summary>
        public int LocationID
        {
            get { return this._document.LocationId; }
            set
            {
                _document.LocationId = value;
                _posDocument.LocationId = value;
            }
        }

        /// <summary>
        /// The document can be voided only when the header, the service document and the time slips
        /// all allow it.
        /// </summary>
        public bool Voidable
        {
            get { return _document.Voidable && _posDocument.Voidable && _slips.Voidable; }
        }

        /// <summary>
        /// True if any one of these holds: the header has associations, the header is voided, the
        /// service document is read-only, or SetReadOnly(true) was called.
        /// </summary>
        public bool ReadOnly
        {
            get { return _document.HasAssociations || _document.IsVoided || _posDocument.ReadOnly || _readOnly; }
        }
        #endregion

        #region Properties
        /// <summary>
        /// DataObjectField(true, false) marks Id as the primary key, not an identity column, for
        /// data-bound controls. The value is the header's ID.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public int Id
        {
            get
            {
                // With throwOnFalse set, CSLA throws if reading is denied. No authorization rules
                // are registered in AddAuthorizationRules, so every caller passes.
                CanReadProperty("Id", true);
                return this._document.ID;
            }
        }

        /// <summary>
        /// Builds one string: first this object's broken rules, each prefixed with the class name
        /// and ending in a newline, then the header's, the service document's and, if present, the
        /// transaction's strings appended as they come.
        /// </summary>
        public string BrokenRules
        {
            get
            {
                System.Text.StringBuilder brokenrules = new System.Text.StringBuilder();

                foreach (BrokenRule brokenrule in BrokenRulesCollection)
                    brokenrules.Append("ServiceMaster:" + brokenrule.Description + Environment.NewLine);

                brokenrules.Append(_document.BrokenRules);
                brokenrules.Append(_posDocument.BrokenRules);

                if (_transaction != null)
                    brokenrules.Append(_transaction.BrokenRules);

                return brokenrules.ToString();
            }
        }

        public Transaction Transaction
        {
            get
            {
                CanReadProperty("Transaction", true);
                return _transaction;
            }
        }

        public ServiceDocument ServiceDocument
        {
            get
            {
                CanReadProperty("ServiceDocument", true);

                return _posDocument;
            }
        }

        public Document Document
        {
            get
            {
                CanReadProperty("Document", true);

                return _document;
            }
        }

        public ServiceTimeSlips Slips
        {
            get
            {
                CanReadProperty("Slips", true);

                return _slips;
            }
        }

        public WholegoodListUDF ListUDF
        {
            get { return _wgListUDF; }
            set { _wgListUDF = value; }
        }

        public Wholegood Wholegood
        {
            get { return _wholegood; }
            set { _wholegood = value; }
        }

        /// <summary>
        /// Also requires the tax details and time slips to be valid, and the transaction when one
        /// exists. _cores is not part of the check.
        /// </summary>
        public override bool IsValid
        {
            get 
            {
                bool valid = base.IsValid && _posDocument.IsValid && _document.IsValid && _taxDetails.IsValid && _slips.IsValid;

                if (_transaction != null)
                    valid = valid && _transaction.IsValid;

                return valid;
            }
        }

        /// <summary>
        /// Only this object, the service document, the header and the slips count here. A change
        /// made only to tax details, cores or the transaction leaves IsDirty false, so Save skips
        /// SetDocumentInformation in that case.
        /// </summary>
        public override bool IsDirty
        {
            get { return base.IsDirty || _posDocument.IsDirty || _document.IsDirty || _slips.IsDirty; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// CSLA uses this value for object identity and equality, so two instances holding the same
        /// header ID compare as equal.
        /// </summary>
        protected override object GetIdValue()
        {
            return _document.ID;
        }     
   
        /// <summary>
        /// Adds a labor line for a slip group that has no line yet. The complaint type comes from
        /// the first complaint whose id matches. With no match it stays eNA, and AddLabor then sets
        /// no discount or standard hours and uses the document's price level.
        /// </summary>
        private void CreateNewTimeSlipLaborLine(TimeSlipTemp tempslip, bool defaultbilledtozero)
        {
            ServiceComplaint.eComplaintType complainttype = ServiceComplaint.eComplaintType.eNA;

            // The inner break stops at the first complaint with the slip's id. Only the customer,
            // warranty and internal cases change complainttype.
            foreach (ServiceComplaint complaint in ServiceDocument.Complaints)
            {
                if (tempslip.ComplaintID == complaint.ServicecomplaintId)
                {
                    switch (complaint.ComplaintType)
                    {
                        case ServiceComplaint.eComplaintType.eCustomer:
                            complainttype = complaint.ComplaintType;
                            break;
                        case ServiceComplaint.eComplaintType.eWarranty:
                            complainttype = complaint.ComplaintType;
                            break;
                        case ServiceComplaint.eComplaintType.eInternal:
                            complainttype = complaint.ComplaintType;
                            break;
                    }
                    break;
                }
            }

            // AddNew puts the line into Labor before the database lookup below runs. If
            // LaborLineDataCommand throws, the partly filled line is already in the list.
            ServiceDocumentDetail newdetail = ServiceDocument.Labor.AddNew();

            newdetail.TechnicianId = tempslip.EmployeeID;
            newdetail.ComplaintId = tempslip.ComplaintID;
            newdetail.OpcodeId = tempslip.OpCodeID;
            newdetail.ActualHours = tempslip.Total;
            // Marks the line as owned by slips, so TimeSlipLaborLineGenerated finds it next time
            // and CleanLaborLines can remove it once its slips are gone.
            newdetail.TimeSlipGenerated = true;

            // One round trip returns the opcode, rate code, accounting codes, discounts and
            // technician cost that AddLabor copies onto the line.
            LaborLineDataCommand command = DataPortal.Execute<LaborLineDataCommand>(new LaborLineDataCommand(tempslip.OpCodeID, tempslip.ComplaintID, ServiceDocument.LocationId, ServiceDocument.CustomerID, ServiceDocument.WarrantyId, tempslip.EmployeeID));
            AddLabor(newdetail, command, complainttype);
        }

        /// <summary>
        /// Finds the slip-generated labor line with the same employee, complaint and opcode. The
        /// loop does not stop at a match, so when two lines match the last one is returned. Exists
        /// on the temp slip is set whenever any line matches.
        /// </summary>
        private ServiceDocumentDetail TimeSlipLaborLineGenerated(TimeSlipTemp tempslip)
        {
            ServiceDocumentDetail labordetail = null;

            foreach (ServiceDocumentDetail detail in ServiceDocument.Labor)
            {
                if (tempslip.EmployeeID == detail.TechnicianId
                    && tempslip.ComplaintID == detail.ComplaintId
                    && detail.TimeSlipGenerated
                    && tempslip.OpCodeID == detail.OpcodeId)
                {
                    tempslip.Exists = true;
                    labordetail = detail;
                }
            }

            return labordetail;
        }

        /// <summary>
        /// Fallback search over every labor line with the same key, whatever its flags, so a
        /// manually entered line can be taken over by the slips. The first match is marked
        /// generated and converted, and its ActualHours become the slip total.
        /// </summary>
        private ServiceDocumentDetail TimeSlipLaborLineConverted(TimeSlipTemp tempslip, bool defaultbilledtozero)
        {
            foreach (ServiceDocumentDetail detail in ServiceDocument.Labor)
            {
                if (tempslip.EmployeeID == detail.TechnicianId
                    && tempslip.ComplaintID == detail.ComplaintId
                    && tempslip.OpCodeID == detail.OpcodeId)
                {
                    detail.TimeSlipGenerated = true;
                    detail.TimeSlipConverted = true;
                    detail.ActualHours = tempslip.Total;
                    return detail;
                }
            }

            return null;
        }

        /// <summary>
        /// Builds the grouping key and the starting hours for one slip. The caller then adds the
        /// hours of the other live slips with the same key to reach the group total.
        /// </summary>
        private TimeSlipTemp CreateTempTimeSlip(ITimeSlip updatedslip, bool original)
        {
            TimeSlipTemp tempslip = null;

            if (updatedslip.IsVoid)
            {
                // A voided slip keeps its current key but contributes 0 hours, so its group total
                // is rebuilt from the remaining live slips only. If none remain, the total stays
                // 0.
                tempslip = new TimeSlipTemp(0, updatedslip.EmployeeID, updatedslip.OpCodeID, updatedslip.ServiceIssueID);
            }
            else if (original)
            {
                // Uses the slip's previous employee, opcode and complaint with 0 hours, which lets
                // the caller recompute the labor line that the slip used to belong to.
                tempslip = new TimeSlipTemp(0, updatedslip.OriginalEmployeeId, updatedslip.OriginalOpcodeId, updatedslip.OriginalComplaintId);
            }
            else
            {
                // A normal slip starts its group at its own TotalHours.
                tempslip = new TimeSlipTemp(updatedslip.TotalHours, updatedslip.EmployeeID, updatedslip.OpCodeID, updatedslip.ServiceIssueID);
            }

            return tempslip;
        }

        /// <summary>
        /// Applies a recomputed group total to a matched labor line. A total of 0 either returns a
        /// converted line to manual use or deletes a purely generated line; any other total becomes
        /// ActualHours.
        /// </summary>
        private void UpdateExistingLaborLine(TimeSlipTemp tempslip, ServiceDocumentDetail labor, bool defaultbilledtozero)
        {
            if (tempslip.Total == 0)
            {
                // A converted line existed before the slips took it over, so it is kept and only
                // unflagged. Its ActualHours are left as they were, unlike the revert in
                // CleanLaborLines, which sets them to 0.
                if (labor.TimeSlipConverted)
                {
                    labor.TimeSlipConverted = false;
                    labor.TimeSlipGenerated = false;
                }
                else
                {
                    // A line that the slips created has no manual origin to return to, so it is
                    // deleted.
                    ServiceDocument.Labor.Remove(labor);
                }
            }
            else
            {
                
                // Takes over a line that is not slip-generated yet. Marking it both generated and
                // converted means a later zero total reverts it instead of deleting it.
                if (!labor.TimeSlipGenerated)
                {
                    labor.TimeSlipGenerated = true;
                    labor.TimeSlipConverted = true;
                }

                labor.ActualHours = tempslip.Total;
            }
        }

        /// <summary>
        /// Fills a new labor line from the lookup command. Discount, standard hours and price level
        /// depend on the complaint type. Each revenue account takes the rate code override when it
        /// is nonzero, otherwise the accounting code chosen by GetLaborRevAccount.
        /// </summary>
        private void AddLabor(ServiceDocumentDetail newdetail, LaborLineDataCommand command, ServiceComplaint.eComplaintType complainttype)
        {
            // Every line built here is a labor line with quantity 1, the document's location and
            // the document's tax group. The hours worked go into ActualHours, set by the caller.
            newdetail.LineTypeId = eLineType.eLabor;
            newdetail.Quantity = 1;
            newdetail.LocationId = ServiceDocument.LocationId;
            newdetail.TaxGroupId = ServiceDocument.TaxgroupId;

            // Customer and warranty complaints each take their own labor discount from the lookup.
            // Internal and eNA complaints leave Discount at whatever AddNew gave the line.
            if (complainttype == ServiceComplaint.eComplaintType.eCustomer)
                newdetail.Discount = command.Customer_LDiscountLaborRepairOrder;

            if (complainttype == ServiceComplaint.eComplaintType.eWarranty)
                newdetail.Discount = command.Warranty_LDiscountLaborRepairOrder;

            // The opcode also serves as the line's item: its code fills both OpcodeDesc and
            // ItemNumber, and its id fills ItemId.
            newdetail.OpcodeId = command.OpCodeID;
            newdetail.OpcodeDesc = command.Opcode_Code;
            newdetail.ItemNumber = command.Opcode_Code;
            newdetail.ItemId = command.OpCodeID;
            newdetail.Description = command.Opcode_ShortName;
            newdetail.CustomerStandardHours = command.Opcode_CustomerStdHours;
            newdetail.WarrantyStandardHours = command.Opcode_WarrantyStdHours;
            newdetail.InternalStandardHours = command.Opcode_InternalStdHours;

            // All three standard hour figures are stored, then one is chosen. Example: a warranty
            // complaint with customer 2.0 and warranty 1.5 standard hours gets StandardHours 1.5.
            // An eNA complaint sets none.
            if (complainttype == ServiceComplaint.eComplaintType.eCustomer)
            {
                newdetail.StandardHours = newdetail.CustomerStandardHours;
            }
            if (complainttype == ServiceComplaint.eComplaintType.eWarranty)
            {
                newdetail.StandardHours = newdetail.WarrantyStandardHours;
            }
            if (complainttype == ServiceComplaint.eComplaintType.eInternal)
            {
                newdetail.StandardHours = newdetail.InternalStandardHours;
            }

            // Every price and rate type from the rate code is copied whatever the complaint type.
            // SetPriceLevelLabor at the end decides which one applies.
            newdetail.TaxStatusId = command.Ratecode_TaxablestatusId;

            newdetail.RatecodeId = command.Ratecode_ID;
            newdetail.CostPrice = command.Ratecode_CustomerCostAmt;
            newdetail.CostRateType = command.Ratecode_CustomerCostRateType;
            newdetail.ListPrice = command.Ratecode_CustomerListAmt;
            newdetail.ReportListPrice = command.Ratecode_CustomerListAmt;
            newdetail.ListRateType = command.Ratecode_CustomerListRateType;
            newdetail.TradePrice = command.Ratecode_CustomerTradeAmt;
            newdetail.TradeRateType = command.Ratecode_CustomerTradeRateType;
            newdetail.Special1Price = command.Ratecode_CustomerSpecial1Amt;
            newdetail.Special1RateType = command.Ratecode_CustomerSpecial1RateType;
            newdetail.Special2Price = command.Ratecode_CustomerSpecial2Amt;
            newdetail.Special2RateType = command.Ratecode_CustomerSpecial2RateType;
            newdetail.Special3Price = command.Ratecode_CustomerSpecial3Amt;
            newdetail.Special3RateType = command.Ratecode_CustomerSpecial3RateType;
            newdetail.WarrantyPrice = command.Ratecode_WarrantyAmt;
            newdetail.WarrantyRateType = command.Ratecode_WarrantyRateType;
            newdetail.InternalPrice = command.Ratecode_InternalAmt;
            newdetail.InternalRateType = command.Ratecode_InternalRateType;
           
            // Line cost is the technician's estimated hourly cost from the lookup.
            newdetail.Cost = command.Technician_EstHourlyCost;

            // Each of the three revenue accounts is resolved on its own. Example: a customer
            // override of 0 with customer type 4 gives the accounting code field named for fleet,
            // while a nonzero warranty override is used as it is.
            if (command.Ratecode_CustomerlaborrevoverrideId != 0)
                newdetail.CustomerRevaccountId = command.Ratecode_CustomerlaborrevoverrideId;
            else
                newdetail.CustomerRevaccountId = GetLaborRevAccount(command.Customer_CustomerTypeId, command, false, false);

            if (command.Ratecode_WarrantylaborrevoverrideId != 0)
                newdetail.WarrantyRevaccountId = command.Ratecode_WarrantylaborrevoverrideId;
            else
                newdetail.WarrantyRevaccountId = GetLaborRevAccount(command.Customer_CustomerTypeId, command, true, false);

            if (command.Ratecode_InternallaborrevoverrideId != 0)
                newdetail.InternalRevaccountId = command.Ratecode_InternallaborrevoverrideId;
            else
                newdetail.InternalRevaccountId = GetLaborRevAccount(command.Customer_CustomerTypeId, command, false, true);

            // Warranty and internal complaints use the fixed levels 7 and 8. Customer and eNA
            // complaints use the service document's PricelevelId.
            if (complainttype == ServiceComplaint.eComplaintType.eWarranty)
                newdetail.SetPriceLevelLabor(7);
            else if (complainttype == ServiceComplaint.eComplaintType.eInternal)
                newdetail.SetPriceLevelLabor(8);
            else
                newdetail.SetPriceLevelLabor(ServiceDocument.PricelevelId);
        }

        /// <summary>
        /// Picks a labor revenue account id from the lookup results. The warranty flag is tested
        /// before the internal flag. Otherwise customer types 1 through 12 each map to their own
        /// field, and any other type returns 0.
        /// </summary>
        private int GetLaborRevAccount(int customertype, LaborLineDataCommand command, bool iswarranty, bool isinternal)
        {
            if (iswarranty)
                return command.Accountingcode_WarrantyCompLaborRevAcctID;
            if (isinternal)
                return command.Accountingcode_InternalCompLaborRevAcctID;

            // Example: customertype 6 returns the field named for contract, while customertype 0
            // or 13 falls through the switch and returns 0.
            switch (customertype)
            {
                case 1:
                    return command.Accountingcode_CustCompRetailLaborRevAcctID;
                case 2:
                    return command.Accountingcode_CustCompInternalLaborRevAcctID;
                case 3:
                    return command.Accountingcode_CustCompWarrantyLaborRevAcctID;
                case 4:
                    return command.Accountingcode_CustCompFleetLaborRevAcctID;
                case 5:
                    return command.Accountingcode_CustCompGovernmentLaborRevAcctID;
                case 6:
                    return command.Accountingcode_CustCompContractLaborRevAcctID;
                case 7:
                    return command.Accountingcode_CustCompOther1LaborRevAcctID;
                case 8:
                    return command.Accountingcode_CustCompOther2LaborRevAcctID;
                case 9:
                    return command.Accountingcode_CustCompOther3LaborRevAcctID;
                case 10:
                    return command.Accountingcode_CustCompOther4LaborRevAcctID;
                case 11:
                    return command.Accountingcode_CustCompOther5LaborRevAcctID;
                case 12:
                    return command.Accountingcode_CustCompOther6LaborRevAcctID;
            }

            return 0;
        }

        /// <summary>
        /// Reconciles slip-generated labor lines with the given slips. A generated line survives
        /// only if some non-void slip with nonzero hours has its employee, opcode and complaint.
        /// Otherwise a converted line is unflagged with its hours set to 0, and a generated-only
        /// line is removed.
        /// </summary>
        private void CleanLaborLines(IList slips)
        {
            // Lines to delete are collected here and removed only after the scan.
            ArrayList newlines = new ArrayList();
            // Lines already kept. A second generated line with the same key counts as unmatched,
            // so duplicates collapse. Example: two generated lines for one key and one live slip
            // keep the first line and remove or revert the second.
            ArrayList handled = new ArrayList();

            foreach (ServiceDocumentDetail detail in ServiceDocument.Labor)
            {
                bool exists = false;
                foreach (ITimeSlip slip in slips)
                {
                    // A slip with zero hours or a void slip never keeps a line alive, even when
                    // its key matches.
                    if (slip.EmployeeID == detail.TechnicianId
                        && slip.OpCodeID == detail.OpcodeId
                        && slip.ServiceIssueID == detail.ComplaintId
                        && slip.TotalHours != 0
                        && slip.IsVoid == false
                        && detail.TimeSlipGenerated)
                    {
                        bool alreadyhandled = false;
                        foreach (ServiceDocumentDetail item in handled)
                        {
                            if (item.TechnicianId == detail.TechnicianId
                                && item.OpcodeId == detail.OpcodeId
                                && item.ComplaintId == detail.ComplaintId)
                            {
                                alreadyhandled = true;
                                break;
                            }
                        }

                        // Leaves the slip loop with exists still false, so this duplicate line
                        // falls into the remove-or-revert branch below.
                        if (alreadyhandled)
                            break;

                        exists = true;
                        handled.Add(detail);
                        break;
                    }
                }

                // Lines the slips never generated are left alone, whatever the slips contain.
                if (!exists && detail.TimeSlipGenerated)
                {
                    if (detail.TimeSlipConverted)
                    {
                        detail.TimeSlipConverted = false;
                        detail.TimeSlipGenerated = false;
                        detail.ActualHours = 0;
                    }
                    else
                        newlines.Add(detail);
                }
            }

            // Removal waits until after the scan because removing from Labor while enumerating it
            // would break the foreach.
            foreach (ServiceDocumentDetail item in newlines)
                this.ServiceDocument.Labor.Remove(item);
        }

        /// <summary>
        /// Recomputes the labor line for one edited slip using the in-memory Slips list. The group
        /// total is the edited slip's starting hours plus every other non-void slip with the same
        /// key. Example: an edited slip of 1.5 hours and other slips of 2.0 and 0.5 give 4.0. The
        /// caller supplies companyid for the tax calculation.
        /// </summary>
        public void UpdateSingleLaborLine(ITimeSlip updatedslip, int companyid, int oldopcode, bool original, bool defaultbilledtozero)
        {
            // With original true, the starting key is the slip's previous one, so this call
            // rebuilds the group the slip left rather than the one it joined.
            TimeSlipTemp tempslip = CreateTempTimeSlip(updatedslip, original);

            foreach (ITimeSlip slip in Slips)
            {
                // The edited slip is excluded by Id so its hours are not counted twice; its
                // contribution is already in the starting total.
                if (slip.EmployeeID == tempslip.EmployeeID
                    && slip.OpCodeID == tempslip.OpCodeID
                    && slip.ServiceIssueID == tempslip.ComplaintID
                    && slip.Id != updatedslip.Id
                    && !slip.IsVoid)
                {
                    tempslip.Total += slip.TotalHours;
                }
            }

            // Three outcomes, tried in this order: update a slip-generated line, else take over a
            // matching manual line, else create a new line.
            ServiceDocumentDetail labor = TimeSlipLaborLineGenerated(tempslip);
            if (labor != null)
                UpdateExistingLaborLine(tempslip, labor, defaultbilledtozero); // labor line already converted
            else
            {
                labor = TimeSlipLaborLineConverted(tempslip, defaultbilledtozero); // labor line exists, need to convert to time slip
                if (labor == null)
                    CreateNewTimeSlipLaborLine(tempslip, defaultbilledtozero); // no labor line exists, need to create
            }

            // Runs after the update so that lines whose groups lost all their slips are removed or
            // reverted.
            CleanLaborLines(Slips);

            // Tax is recomputed because labor totals may have changed. CalculateTax rebuilds the
            // tax details from an empty list.
            GenericSalesTaxCalculator Calculator = new GenericSalesTaxCalculator(_cachedSTG, _cachedDueDates);
            CalculateTax(Calculator, companyid, ServiceDocument.TaxStatusId, ServiceDocument.WarrantyTaxStatusId, false);
        }

        /// <summary>
        /// Rebuilds every slip-driven labor line from the document's slips. It groups live slips by
        /// employee, opcode and complaint, applies each group total, reconciles leftover lines and
        /// recalculates tax. The company for tax comes from the location list.
        /// </summary>
        public void RegenerateLaborLines()
        {
            // companyid stays 0 if no location in the list matches LocationID, and that 0 is
            // passed on to CalculateTax.
            int companyid = 0;
            bool defaultbilledtozero = false;

            EnterpriseCompanyLocations locations = EnterpriseCompanyLocations.GetEnterpriseCompanyLocations(CustomFilterCriteria.LocationSearchTypes.GetForLocation, this.LocationID);
            foreach (EnterpriseCompanyLocation location in locations)
            {
                // The first matching location decides the company. If its CRM preferences are
                // missing, defaultbilledtozero stays false and the search still ends.
                if (location.LocationId == this.LocationID)
                {
                    companyid = location.CompanyId;

                    CompanyPrefsCRM pref = CompanyPrefsCRM.GetCompanyPrefsCRM(location.CompanyId);
                    if (pref == null)
                        break;

                    defaultbilledtozero = pref.DefaultBilledToZero;
                    break;
                }
            }

            // Slips come from TimeSlips.GetTimeSlipsForDocument rather than from the in-memory
            // Slips collection, and the same list is used for CleanLaborLines below.
            TimeSlips slips = TimeSlips.GetTimeSlipsForDocument(DocumentID, true);

            // Holds one TimeSlipTemp per distinct employee, opcode and complaint. A linear search
            // finds the existing temp for each key.
            ArrayList templist = new ArrayList();

            foreach (ITimeSlip slip in slips)
            {
                // Voided slips are skipped entirely, so their groups get totals from live slips
                // only.
                if (slip.IsVoid == false)
                {
                    bool exists = false;

                    // search
                    foreach (TimeSlipTemp temp in templist)
                    {
                        if (slip.EmployeeID == temp.EmployeeID
                            && slip.OpCodeID == temp.OpCodeID
                            && slip.ServiceIssueID == temp.ComplaintID
                            && slip.IsVoid == false)
                        {
                            // Example: slips of 1.0 and 2.5 hours with the same key merge into one
                            // temp whose Total is 3.5.
                            temp.Total += slip.TotalHours;
                            exists = true;
                            break;
                        }
                    }

                    // else add
                    if (!exists)
                    {
                        // The slip is not void, so the new temp starts with the slip's own hours.
                        TimeSlipTemp tempslip = CreateTempTimeSlip(slip, false);
                        templist.Add(tempslip);
                    }
                }
            }

            // Each group goes through the same three-way match as the single-slip methods.
            foreach (TimeSlipTemp tempslip in templist)
            {
                ServiceDocumentDetail labor = TimeSlipLaborLineGenerated(tempslip);
                if (labor != null)
                {
                    // An existing generated line is changed only when its hours differ from the
                    // group total. Because every group here contains live slips, its total is 0
                    // only if their hours sum to 0.
                    if (tempslip.Total != labor.ActualHours)
                        UpdateExistingLaborLine(tempslip, labor, defaultbilledtozero); // labor line already converted
                }
                else
                {
                    labor = TimeSlipLaborLineConverted(tempslip, defaultbilledtozero); // labor line exists, need to convert to time slip
                    if (labor == null)
                        CreateNewTimeSlipLaborLine(tempslip, defaultbilledtozero); // no labor line exists, need to create
                }
            }

            // CleanLaborLines receives the same slip list, so lines whose key appears in no live
            // slip with hours are removed or reverted.
            CleanLaborLines(slips);

            GenericSalesTaxCalculator Calculator = new GenericSalesTaxCalculator(_cachedSTG, _cachedDueDates);
            CalculateTax(Calculator, companyid, ServiceDocument.TaxStatusId, ServiceDocument.WarrantyTaxStatusId, false);
        }

        /// <summary>
        /// Works like UpdateSingleLaborLine but for a newly added slip. It looks up the company
        /// itself and sums the other slips from TimeSlips.GetTimeSlipsForDocument rather than from
        /// Slips.
        /// </summary>
        public void GenerateNewLaborLines(ITimeSlip newslip, bool original)
        {
            int companyid = 0;
            bool defaultbilledtozero = false;

            EnterpriseCompanyLocations locations = EnterpriseCompanyLocations.GetEnterpriseCompanyLocations(CustomFilterCriteria.LocationSearchTypes.GetForLocation, this.LocationID);
            foreach (EnterpriseCompanyLocation location in locations)
            {
                if (location.LocationId == this.LocationID)
                {
                    companyid = location.CompanyId;

                    CompanyPrefsCRM pref = CompanyPrefsCRM.GetCompanyPrefsCRM(location.CompanyId);
                    if (pref == null)
                        break;

                    defaultbilledtozero = pref.DefaultBilledToZero;
                    break;
                }
            }

            // The same slip list later feeds CleanLaborLines, so the new slip must be among these
            // results or its line may be removed again.
            TimeSlips slips = TimeSlips.GetTimeSlipsForDocument(DocumentID, true);

            // With original true, this recomputes the group that the slip's previous key pointed
            // to.
            TimeSlipTemp tempslip = CreateTempTimeSlip(newslip, original);

            // The foreach casts each element to TimeSlip; an element of another type would throw
            // InvalidCastException. The new slip is skipped by Id so its hours are not counted
            // twice.
            foreach (TimeSlip slip in slips)
            {
                if (slip.EmployeeID == tempslip.EmployeeID
                    && slip.OpCodeID == tempslip.OpCodeID
                    && slip.ServiceIssueID == tempslip.ComplaintID
                    && slip.Id != newslip.Id
                    && !slip.IsVoid)
                {
                    tempslip.Total += slip.TotalHours;
                }
            }

            ServiceDocumentDetail labor = TimeSlipLaborLineGenerated(tempslip);
            if (labor != null)
                UpdateExistingLaborLine(tempslip, labor, defaultbilledtozero); // labor line already converted
            else
            {
                labor = TimeSlipLaborLineConverted(tempslip, defaultbilledtozero); // labor line exists, need to convert to time slip
                if (labor == null)
                    CreateNewTimeSlipLaborLine(tempslip, defaultbilledtozero); // no labor line exists, need to create
            }

            CleanLaborLines(slips);

            GenericSalesTaxCalculator Calculator = new GenericSalesTaxCalculator(_cachedSTG, _cachedDueDates);
            CalculateTax(Calculator, companyid, ServiceDocument.TaxStatusId, ServiceDocument.WarrantyTaxStatusId, false);
        }

        /// <summary>
        /// CalculateTax and ResetTax assign a new list, so a reference taken before either call no
        /// longer reflects the document.
        /// </summary>
        public DocumentSalesTaxPayableDetails TaxDetails
        {
            get { return _taxDetails; }
        }

        public void ResetTax()
        {
            _taxDetails = DocumentSalesTaxPayableDetails.NewDocumentSalesTaxPayableDetails();
        }

        /// <summary>
        /// Runs the tax calculator for one line, then classifies the line as taxed or untaxed. A
        /// line counts as taxed when any tax entry for its ServiceDocumentDetailId has nonzero
        /// TaxableSales. Its SubTotal then goes to total_tax and its RoundTax into tax; otherwise
        /// its SubTotal goes to total_non.
        /// </summary>
        private void CalculateTaxOnDetail(GenericSalesTaxCalculator _taxCalculator, ServiceDocumentDetail detail, int companyId, int TaxStatus,
            ref decimal total_tax, ref decimal total_non, ref decimal tax, bool usesettlementdate)
        {
            try
            {
                // A line without a tax group stops the whole calculation, and the exception
                // reaches the caller of CalculateTax.
                if (detail.TaxGroupId == 0)
                    throw new ValidationException("You must have a Tax Group for each line item.");

                DateTime taxdate;

                // The settlement date is used only when the caller asks for it; otherwise the
                // header date applies.
                if (usesettlementdate)
                    taxdate = _posDocument.SettlementDate;
                else
                    taxdate = _document.Date;

                // SmartDate(true) is an empty date whose value is the minimum date. A date of
                // DateTime.MinValue, which TrueCopyServiceDocument gives the settlement date,
                // therefore falls back to today.
                SmartDate emptydate = new SmartDate(true);
                if (taxdate == emptydate.Date)
                    taxdate = DateTime.Today;

                // Adds this line's tax entries to _taxDetails. Any DropShip quantity above 0 marks
                // the line as drop-shipped for the calculator.
                _taxCalculator.CalcSalesTax(_taxDetails, detail, (detail.DropShip > 0 ? true : false), TaxStatus, _posDocument.CustomerTypeId, _document.ID, _posDocument.ReferenceNumber,
                    taxdate, _document.LocationId, companyId, _document.TypeID);

                decimal taxTotal = 0;
                // Scans every entry in the list, including those from earlier lines, matching on
                // this line's id.
                foreach (DocumentSalesTaxPayableDetail taxDetail in _taxDetails)
                {
                    if (taxDetail.LineitemId == detail.ServiceDocumentDetailId)
                    {
                        // Once any entry for the line has taxable sales, the whole SubTotal counts
                        // as taxed, not only the taxable part.
                        if (taxDetail.TaxableSales != 0)
                            taxTotal = detail.SubTotal;
                    }
                }

                if (taxTotal == 0)
                    total_non = total_non + detail.SubTotal;
                else
                {
                    total_tax = total_tax + detail.SubTotal;
                    // tax is assigned rather than added, so callers reset their variable to 0
                    // before each line and add it to their own running sum.
                    tax = detail.RoundTax;
                }
            }
            catch (Exception ex)
            {
                throw ex; 
            }
        }

        /// <summary>
        /// Recomputes sales tax and the customer, warranty and internal amounts. Each complaint's
        /// items and labor lines are taxed with the customer or the warranty tax status according
        /// to its type, and internal lines get zero tax. Lines whose ComplaintId matches no
        /// complaint, or that belong to an eNA complaint, are neither taxed nor counted.
        /// </summary>
        public void CalculateTax(GenericSalesTaxCalculator _taxCalculator, int companyId, int customerTaxStatus, int warrantyTaxStatus, bool usesettlementdate)
        {
            try
            {
                decimal customer_taxed = 0;
                decimal customer_non = 0;
                decimal warranty_taxed = 0;
                decimal warranty_non = 0;

                // Warranty deductibles move money from the warranty amount to the customer amount.
                // customerdeduct runs negative and warrantydeduct positive by the same total.
                decimal customerdeduct = 0;
                decimal warrantydeduct = 0;

                // Collects only customer-line tax; it is passed to SetTotalValues with the other
                // totals.
                decimal updateamountcustomer = 0;

                decimal customertax;
                decimal warrantytax;

                // Starting from an empty list means entries from a previous run never remain in
                // the result.
                _taxDetails = DocumentSalesTaxPayableDetails.NewDocumentSalesTaxPayableDetails();

                // The three amounts are rebuilt below from the line totals, so they start at 0.
                _posDocument.AmountWarranty = 0;
                _posDocument.AmountInternal = 0;
                _posDocument.AmountCustomer = 0;

                // Complaints are processed in order, and each pass scans all items and all labor
                // lines for that complaint's id.
                foreach (ServiceComplaint complaint in _posDocument.Complaints)
                {
                    switch (complaint.ComplaintType)
                    {
                        case ServiceComplaint.eComplaintType.eCustomer:
                            foreach (ServiceDocumentDetail detail in _posDocument.Items)
                            {
                                // Reset per line because CalculateTaxOnDetail assigns the tax only
                                // when the line is taxed.
                                customertax = 0;
                                if (detail.ComplaintId == complaint.ServicecomplaintId)
                                {
                                    CalculateTaxOnDetail(_taxCalculator, detail, companyId, customerTaxStatus, ref customer_taxed, ref customer_non, ref customertax, usesettlementdate);

                                    updateamountcustomer += customertax;
                                    _posDocument.AmountCustomer += detail.Total;
                                }
                            }

                            foreach (ServiceDocumentDetail detail in _posDocument.Labor)
                            {
                                customertax = 0;
                                if (detail.ComplaintId == complaint.ServicecomplaintId)
                                {
                                    CalculateTaxOnDetail(_taxCalculator, detail, companyId, customerTaxStatus, ref customer_taxed, ref customer_non, ref customertax, usesettlementdate);

                                    updateamountcustomer += customertax;
                                    _posDocument.AmountCustomer += detail.Total;
                                }
                            }

                            break;
                        case ServiceComplaint.eComplaintType.eWarranty:
                            // Example: a warranty complaint whose lines total 500, with a
                            // deductible of 50, ends with AmountWarranty 450 and 50 added to
                            // AmountCustomer after the adjustments below.
                            warrantydeduct += complaint.WarrantyDeduct;
                            customerdeduct -= complaint.WarrantyDeduct;

                            // Warranty lines are taxed with warrantyTaxStatus, and their taxed and
                            // untaxed subtotals go to separate warranty totals.
                            foreach (ServiceDocumentDetail detail in _posDocument.Items)
                            {
                                warrantytax = 0;
                                if (detail.ComplaintId == complaint.ServicecomplaintId)
                                {
                                    CalculateTaxOnDetail(_taxCalculator, detail, companyId, warrantyTaxStatus, ref warranty_taxed, ref warranty_non, ref warrantytax, usesettlementdate);
                                    _posDocument.AmountWarranty += detail.Total;
                                }
                            }

                            foreach (ServiceDocumentDetail detail in _posDocument.Labor)
                            {
                                warrantytax = 0;
                                if (detail.ComplaintId == complaint.ServicecomplaintId)
                                {
                                    CalculateTaxOnDetail(_taxCalculator, detail, companyId, warrantyTaxStatus, ref warranty_taxed, ref warranty_non, ref warrantytax, usesettlementdate);
                                    _posDocument.AmountWarranty += detail.Total;
                                }
                            }

                            break;
                        case ServiceComplaint.eComplaintType.eInternal:

                            // Internal lines skip the calculator: Tax is forced to 0 and they add
                            // only to AmountInternal, so they create no tax entries.
                            foreach (ServiceDocumentDetail detail in _posDocument.Items)
                            {
                                if (detail.ComplaintId == complaint.ServicecomplaintId)
                                {
                                    detail.Tax = 0;
                                    _posDocument.AmountInternal += detail.Total;
                                }
                            }

                            foreach (ServiceDocumentDetail detail in _posDocument.Labor)
                            {
                                if (detail.ComplaintId == complaint.ServicecomplaintId)
                                {
                                    detail.Tax = 0;
                                    _posDocument.AmountInternal += detail.Total;
                                }
                            }
                            break;
                    }
                }

                // customerdeduct is negative, so this lowers the warranty amount. The next line
                // raises the customer amount by the same deductible.
                _posDocument.AmountWarranty += customerdeduct;
                _posDocument.AmountCustomer += warrantydeduct;

                // All totals go to the service document in one call. The taxed and untaxed
                // subtotals come from CalculateTaxOnDetail through its ref arguments.
                _posDocument.SetTotalValues(customer_taxed, customer_non, warranty_taxed, warranty_non, 0, 0, updateamountcustomer, warrantydeduct, customerdeduct);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Copy/Move
        /// <summary>
        /// Builds an unsaved service estimate from an existing document. It resets dates, statuses,
        /// numbers and deposits, drops core returns unless the source is voided, strips slip
        /// ownership from labor lines and points core charges back at their parts. The source
        /// object is not modified.
        /// </summary>
        public static ServiceMaster TrueCopyServiceDocument(ServiceMaster pos, bool erasetimesliplabor)
        {
            // CSLA Clone serializes and deserializes the object, so every edit below lands on the
            // copy only.
            ServiceMaster newpos = pos.Clone();

            // CopyNew gives the copy an empty slip list, a new transaction and a new tax list.
            newpos.CopyNew();

            newpos.ServiceDocument.DocumentType = eDocumentType.eServiceEstimate;
            newpos.DocumentDate = DateTime.Today;
            // The header is unvoided even when the source was voided.
            newpos.Document.IsVoided = false;
            newpos.ServiceDocument.DepositId = Guid.NewGuid();

            //other
            newpos.ServiceDocument.CustomerInvoiceStatus = eInvoiceStatus.eNA;
            newpos.ServiceDocument.WarrantyInvoiceStatus = eInvoiceStatus.eNA;
            newpos.ServiceDocument.DocumentType = eDocumentType.eServiceEstimate;
            // A reference number of 0 leaves numbering to later steps such as SetInvoiceNumber.
            newpos.ServiceDocument.ReferenceNumber = 0;
            newpos.ServiceDocument.InitiationDate = DateTime.Today;
            // MinValue is what CalculateTaxOnDetail treats as an empty date, so settlement-date
            // tax on the copy uses today.
            newpos.ServiceDocument.SettlementDate = DateTime.MinValue;

            ArrayList newlines = new ArrayList();
            foreach (ServiceDocumentDetail line in newpos.ServiceDocument.Items)
            {
                // Back-order and drop-ship quantities never carry over to the copy.
                line.BackOrder = 0;
                line.DropShip = 0;
                line.IsDropShip = false;

                // Core return lines are removed only when the source is not voided; a copy of a
                // voided source keeps them.
                if (pos.Document.IsVoided == false)
                {
                    if (line.LineTypeId == eLineType.eCoreReturn)
                        newlines.Add(line);
                }
            }
            // Removal happens after the scan so that Items is not modified while it is being
            // enumerated.
            foreach (ServiceDocumentDetail line in newlines)
                newpos.ServiceDocument.Items.Remove(line);

            newlines = new ArrayList();
            foreach (ServiceDocumentDetail line in newpos.ServiceDocument.Labor)
            {
                // Converted lines become plain manual lines again.
                if (line.TimeSlipConverted)
                {
                    line.TimeSlipConverted = false;
                    line.TimeSlipGenerated = false;
                }
                else if (line.TimeSlipGenerated)
                {
                    // Generated-only lines are collected for possible removal and unflagged as
                    // well. When erasetimesliplabor is false they therefore stay in the estimate
                    // as ordinary manual lines.
                    newlines.Add(line);
                    line.TimeSlipConverted = false;
                    line.TimeSlipGenerated = false;
                }
                // The type was set to estimate above, so every labor line is marked as an
                // estimate.
                line.IsEstimate = newpos.ServiceDocument.DocumentType == eDocumentType.eServiceEstimate ? true : false;
            }

            // When true, labor that existed only because of time slips is dropped, since the copy
            // has no slips.
            if (erasetimesliplabor)
            {
                foreach (ServiceDocumentDetail line in newlines)
                    newpos.ServiceDocument.Labor.Remove(line);
            }

            // The deposit is given a new id and cleared, so the copy starts with nothing applied
            // from the source.
            newpos.ServiceDocument.DepositId = Guid.NewGuid();
            newpos.ServiceDocument.DepositAppliedAmount = 0;
            newpos.ServiceDocument.DepositOriginalAmount = 0;
            // The copy is also no longer settled to a wholegood and carries no wholegood amount.
            newpos.ServiceDocument.SettledToWholegood = false;
            newpos.ServiceDocument.AmountWholegood = 0;

            //assign core charges link ids to item ids
            ArrayList corecharges = new ArrayList();
            // At settlement UpdateChildren overwrites core line ItemIds with saved core ids. This
            // loop makes each core charge take again the ItemId of the eItem line that shares its
            // LinkId.
            foreach (ServiceDocumentDetail line in newpos.ServiceDocument.Items)
            {
                if (line.LineTypeId == eLineType.eCoreCharge)
                    corecharges.Add(line);
            }

            foreach (ServiceDocumentDetail corecharge in corecharges)
            {
                foreach (ServiceDocumentDetail item in newpos.ServiceDocument.Items)
                {
                    // If several eItem lines share one LinkId, the last one in Items wins. A core
                    // charge with no such item keeps its current ItemId.
                    if (corecharge.LinkId == item.LinkId && item.LineTypeId == eLineType.eItem)
                        corecharge.ItemId = item.ItemId;
                }
            }

            return newpos;
        }

        /// <summary>
        /// Builds an unsaved copy that keeps only the complaints whose positions appear in indexes.
        /// Every other complaint is removed with its items, labor lines and notes. Example: with
        /// three complaints and indexes {1}, complaints 0 and 2 go with their lines while complaint
        /// 1 stays.
        /// </summary>
        public static ServiceMaster CopyServiceDocument(ServiceMaster pos, int[] indexes, bool breakidchain)
        {
            ServiceMaster newpos = pos.Clone();

            // MakeNew marks the copy new and gives it today's date, a zero reference id and a new
            // deposit id before any lines are removed.
            newpos.MakeNew(breakidchain);

            ArrayList complaintlist = new ArrayList();
            // Positions refer to the complaint order in the clone, which is the same as the
            // source's because Clone copies the list as it is.
            for (int i = 0; i < newpos.ServiceDocument.Complaints.Count; i++)
            {
                // A complaint is listed for removal when its position is absent from indexes.
                // Entries of indexes beyond the list's end match nothing and are ignored.
                bool copy = true;
                for (int j = 0; j < indexes.Length; j++)
                {
                    if (i == indexes[j])
                    {
                        copy = false;
                        break;
                    }
                }

                if (copy)
                    complaintlist.Add(newpos.ServiceDocument.Complaints[i]);
            }

            // The copy gets no time slips, so slipslist below always stays empty.
            newpos.Slips.Clear();

            //for each incident
            foreach (ServiceComplaint complaint in complaintlist)
            {
                // Matches are gathered into lists first and removed afterwards, so no collection
                // is modified while it is being enumerated.
                ArrayList itemlist = new ArrayList();
                ArrayList labordetaillist = new ArrayList();
                ArrayList notelist = new ArrayList();
                ArrayList slipslist = new ArrayList();

                //new gather data
                foreach (ServiceDocumentDetail detail in newpos.ServiceDocument.Items)
                {
                    if (detail.ComplaintId == complaint.ServicecomplaintId)
                        itemlist.Add(detail);
                }

                foreach (ServiceDocumentDetail detail in newpos.ServiceDocument.Labor)
                {
                    if (detail.ComplaintId == complaint.ServicecomplaintId)
                        labordetaillist.Add(detail);
                    // Labor lines are marked as estimates only if the copy's document type is an
                    // estimate. This runs for every labor line on each pass.
                    detail.IsEstimate = newpos.ServiceDocument.DocumentType == eDocumentType.eServiceEstimate ? true : false;
                }

                // Notes tied to a removed complaint go with it.
                foreach (ServiceNote note in newpos.ServiceDocument.Notes)
                {
                    if (note.ComplaintId == complaint.ServicecomplaintId)
                        notelist.Add(note);
                }

                foreach (ServiceTimeSlip slip in newpos.Slips)
                {
                    if (slip.ServiceIssueID == complaint.ServicecomplaintId)
                        slipslist.Add(slip);
                }

                //delete from original
                foreach (ServiceDocumentDetail detail in itemlist)
                    newpos.ServiceDocument.Items.Remove(detail);

                foreach (ServiceDocumentDetail detail in labordetaillist)
                    newpos.ServiceDocument.Labor.Remove(detail);

                foreach (ServiceNote note in notelist)
                    newpos.ServiceDocument.Notes.Remove(note);

                foreach (ServiceTimeSlip slip in slipslist)
                    newpos.Slips.Remove(slip);

                // Removes every complaint in complaintlist, not just the current one. Later passes
                // find them already gone, and Remove of a missing item leaves the list unchanged.
                foreach (ServiceComplaint complaint1 in complaintlist)
                    newpos.ServiceDocument.Complaints.Remove(complaint1);
            }

            // The deposit gets a new id and zero amounts, so the copy does not carry the source's
            // deposit.
            newpos.ServiceDocument.DepositId = Guid.NewGuid();
            newpos.ServiceDocument.DepositAppliedAmount = 0;
            newpos.ServiceDocument.DepositOriginalAmount = 0;
            return newpos;
        }

        /// <summary>
        /// Produces an unsaved document of another type from an existing one and records the source
        /// number and type. Slips are dropped, item lines with a nonzero ToPosDocumentDetailId are
        /// removed, and for a wholegood invoice target the back-order and drop-ship quantities of
        /// the remaining lines are cleared.
        /// </summary>
        public static ServiceMaster ConvertServiceDocument(ServiceMaster pos, eDocumentType type, bool breakidchain)
        {
            ServiceMaster newpos = pos.Clone();

            // MakeNew runs before the type changes, so its DocumentDate update and child resets
            // apply to the copy before conversion.
            newpos.MakeNew(breakidchain);

            newpos._posDocument.DocumentType = type;
            // Read from the original pos, because MakeNew has already set the copy's ReferenceID
            // to 0.
            newpos._posDocument.SourceDocumentNumber = pos.Document.ReferenceID;
            newpos._posDocument.SourceDocumentType = pos.ServiceDocument.DocumentType;

            // The converted document starts without time slips.
            newpos.Slips.Clear();

            //remove detail/record
            ArrayList newlines = new ArrayList();
            foreach (ServiceDocumentDetail line in newpos.ServiceDocument.Items)
            {
                // Lines are collected here and removed after the scan, so Items is not modified
                // during enumeration.
                if (line.ToPosDocumentDetailId != 0)
                    newlines.Add(line);
                else
                {
                    if (type == eDocumentType.eWholegoodInvoice)
                    {
                        line.BackOrder = 0;
                        line.DropShip = 0;
                        line.IsDropShip = false;
                    }
                }
            }
            foreach (ServiceDocumentDetail detail in newpos.ServiceDocument.Labor)
            {
                // Labor is marked as estimate only when the target type is eServiceEstimate.
                detail.IsEstimate = newpos.ServiceDocument.DocumentType == eDocumentType.eServiceEstimate ? true : false;
            }
            foreach (ServiceDocumentDetail line in newlines)
                newpos.ServiceDocument.Items.Remove(line);

            return newpos;
        }

        /// <summary>
        /// Turns the object into an unsaved new document while keeping its contents: CSLA MarkNew,
        /// today's date, each child's MakeNew, an empty tax list, a new deposit id and a zero
        /// ReferenceID. Unlike CopyNew, it keeps the existing transaction and slip objects.
        /// </summary>
        public void MakeNew(bool breakidchain)
        {
            // MarkNew makes the next Save go to DataPortal_Insert.
            MarkNew();

            // Goes through the DocumentDate setter, so the service document and any transaction
            // also get today and the date rule is rechecked.
            DocumentDate = DateTime.Today;

            // breakidchain is passed only to the service document's MakeNew; the header and slips
            // take no option.
            _document.MakeNew();
            _posDocument.MakeNew(breakidchain);
            _slips.MakeNew();

            // Tax entries belong to the old document, so the new one starts empty.
            _taxDetails = DocumentSalesTaxPayableDetails.NewDocumentSalesTaxPayableDetails();
            _posDocument.DepositId = Guid.NewGuid();
            // Clears the static counter for every instance, not just this one.
            ResetInvoiceNumber();
            // Set after the children's MakeNew, so a later ConvertServiceDocument must read the
            // source number from the original object.
            _document.ReferenceID = 0;
        }

        /// <summary>
        /// Variant of MakeNew used for full copies. It also unvoids the header, replaces the slips
        /// and transaction with new empty ones and resets the static session counter.
        /// </summary>
        public void CopyNew()
        {
            MarkNew();

            DocumentDate = DateTime.Today;

            _document.CopyNew();
            _document.IsVoided = false;
            _posDocument.CopyNew();
            // A new empty collection, not the existing one marked new, so none of the source's
            // slips carry over.
            _slips = ServiceTimeSlips.NewServiceTimeSlips();
            
            // A new transaction means the copy has nothing posted until PostServiceDocument runs.
            _transaction = Transaction.NewTransaction();
            _taxDetails = DocumentSalesTaxPayableDetails.NewDocumentSalesTaxPayableDetails();
            _posDocument.DepositId = Guid.NewGuid();
            // Both resets clear the same static field.
            ResetSessionRefID();
            ResetInvoiceNumber();
            _document.ReferenceID = 0;
        }
        #endregion

        #region Cores
        /// <summary>
        /// Rebuilds _cores from the item lines. It creates one core per unit of each core charge
        /// line, then matches core return lines against those charges or against the customer's
        /// stored active cores. Negative document ids are placeholders that UpdateChildren replaces
        /// with real ids once the lines are saved.
        /// </summary>
        public void GenerateCores(int companyid)
        {
            // Starting from an empty list means each call reflects only the current lines.
            _cores = ProductCores.NewProductCores();
            // Active cores already on file for this customer and company. They are used for
            // returns whose ItemId points at a stored core.
            ProductCores existingactivecores = ProductCores.GetProductCores(_posDocument.CustomerId, companyid);

            foreach (ServiceDocumentDetail line in _posDocument.Items)
            {
                if (line.LineTypeId == eLineType.eCoreCharge)
                {
                    // Example: a core charge with Quantity 2 and CoreDays 30 yields two cores.
                    // Each has a SaleAmount of minus the line price and expires 30 days after
                    // DocumentDate.
                    for (int i = 0; i < line.Quantity; i++)
                    {
                        ProductCore pc = _cores.AddNew();
                        pc.gSellSurrogateKey = line.gSurrogateKey;
                        // The core's description is the line's description without its core charge
                        // suffix.
                        pc.Description = line.Description.Replace(" (Core Charge)", string.Empty);
                        pc.ItemNumber = line.ItemNumber;
                        pc.Cost = line.Cost;
                        pc.CustomerId = _posDocument.CustomerId;
                        pc.ProductId = line.ProductId;
                        pc.SaleAmount = -1 * line.Price;
                        pc.TaxStatusId = line.TaxStatusId;
                        pc.ExpDate = DocumentDate.Add(new TimeSpan(line.CoreDays, 0, 0, 0));
                        pc.Status = "Charged";
                        pc.LinkID = line.LinkId;
                        // -1 marks the sale side as not yet linked. UpdateChildren fills it from
                        // the saved line whenever SaleposdocumentId is below 0.
                        pc.SaleposdocumentId = -1;
                        pc.SalePOSDocumentType = ProductCore.eCoreDocumentType.eService;
                    }
                }
            }

            // Runs after all charges exist, so a return on this document can pair with a charge
            // made on it.
            foreach (ServiceDocumentDetail line in _posDocument.Items)
            {
                if (line.LineTypeId == eLineType.eCoreReturn)
                {
                    bool found = false;

                    // A negative ItemId pairs the return with a core charged on this same document
                    // by LinkId. A nonnegative ItemId is taken as the DatabaseId of a stored core.
                    if (line.ItemId < 0)
                    {
                        foreach (ProductCore pc in _cores)
                        {
                            // Takes the first charged core with the same LinkId that has no buy
                            // side yet, and only one core, whatever the return line's quantity.
                            if (pc.LinkID == line.LinkId && pc.BuyposdocumentId == 0)
                            {
                                pc.gBuySurrogateKey = line.gSurrogateKey;
                                pc.Status = "Returned";
                                pc.BuyposdocumentId = -1;
                                pc.BuyPOSDocumentType = ProductCore.eCoreDocumentType.eService;
                                found = true;

                                ProductCore.SetCoreID(pc, _document.LocationId);
                                break;
                            }
                        }

                        // With no charge to pair, one standalone returned core per unit is
                        // created. Both sides point at this line, and cost and price are negated.
                        if (!found)
                        {
                            for (int i = 0; i < line.Quantity; i++)
                            {
                                ProductCore pc = _cores.AddNew();
                                pc.BuyposdocumentId = -1;
                                pc.SaleposdocumentId = -1;
                                pc.gBuySurrogateKey = line.gSurrogateKey;
                                pc.gSellSurrogateKey = line.gSurrogateKey;
                                pc.Cost = -1 * line.Cost;
                                pc.CustomerId = _posDocument.CustomerId;
                                pc.Description = line.Description.Replace(" (Core Charge)", string.Empty);
                                pc.ExpDate = DocumentDate;
                                pc.ItemNumber = line.ItemNumber;
                                pc.Price = -1 * line.Price;
                                pc.TaxStatusId = line.TaxStatusId;
                                pc.Status = "Returned";
                                pc.BuyPOSDocumentType = ProductCore.eCoreDocumentType.eService;

                                ProductCore.SetCoreID(pc, _document.LocationId);
                            }
                        }
                    }
                    else
                    {
                        // If no stored core has this DatabaseId, nothing is added for the line.
                        foreach (ProductCore pc in existingactivecores)
                        {
                            if (pc.DatabaseId == line.ItemId)
                            {
                                pc.BuyposdocumentId = -1;
                                pc.Status = "Returned";
                                pc.gBuySurrogateKey = line.gSurrogateKey;
                                pc.BuyPOSDocumentType = ProductCore.eCoreDocumentType.eService;
                                ProductCore.SetCoreID(pc, _document.LocationId);

                                // The stored core joins _cores so UpdateChildren saves its
                                // returned state together with the new cores.
                                _cores.Add(pc);
                                break;
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Posting
        /// <summary>
        /// Fetches the location's other account id and what it is referenced to, and returns both
        /// through the ref arguments.
        /// </summary>
        public void GetOtherAccount(ref int otheraccountid, ref string otheraccountrefto)
        {
            OtherAccountCommand command = DataPortal.Execute<OtherAccountCommand>(new OtherAccountCommand(_posDocument.LocationId));

            otheraccountid = command.OtherAccountID;
            otheraccountrefto = command.OtherAccountReferencedTo;
        }

        /// <summary>
        /// Rebuilds the GL transaction for settlement. It reuses or creates _transaction, clears
        /// its details, adds a tax line and a payment line for each nonzero tender, builds
        /// internal, warranty, suspense and wholegood lines as needed, then calls ProcessDetails to
        /// post every item and labor line. Balance is the sum of the payment lines, except for
        /// internal work settled to a wholegood or suspense, where it becomes that line's amount.
        /// </summary>
        public void PostServiceDocument(int companyid, string customerrefid, int inventorysuspensereferenceid, string inventorysuspensereference, FreewayInvoice fwInvoice)
        {
            // The posted date is the header's date at the time this runs.
            _document.PostedDate = _document.Date;

            ArrayList olddetails = new ArrayList();

            if (_transaction == null)
            {
                _transaction = Transaction.NewTransaction();
                _transaction.PostedDate = _document.PostedDate;
                _transaction.DocumentDate = _document.Date;
                _transaction.IsPosted = true;
            }
            else
            {
                // An existing transaction keeps its identity, but its dates and posted flag are
                // refreshed.
                _transaction.PostedDate = _document.Date;
                _transaction.DocumentDate = _document.Date;
                _transaction.IsPosted = true;
            }

            // Details are copied to a list first, because removing them while enumerating the
            // collection would break the foreach.
            foreach (TransactionDetail detail in _transaction.Details)
                olddetails.Add(detail);

            foreach (TransactionDetail detail in olddetails)
                _transaction.Details.Remove(detail);

            // Lookups are done once up front: the company's GL accounts, the location's default
            // accounts for this customer type and credit type, and the credit card references.
            GLAccounts glaccounts = GLAccounts.GetGLAccountsCompany(companyid);
            AccountCommand accounts = DataPortal.Execute<AccountCommand>(new AccountCommand(_posDocument.LocationId, _posDocument.CustomerTypeId, (int)Document.DocumentTypeInfo.eServiceSold, _posDocument.MfgCreditTypeId));
            CreditCardRefs creditcards = CreditCardRefs.GetCreditCardRefs(_posDocument.LocationId);

            // The suspense and wholegood account lookups run only when the document is settled to
            // that target. The lines that use them are built further down.
            InventorySuspenseAccountCommand suspenseaccount = null;
            if (_posDocument.SettledToInventorySuspense)
                suspenseaccount = DataPortal.Execute<InventorySuspenseAccountCommand>(new InventorySuspenseAccountCommand(_posDocument.LocationId));

            AccountWholegoodCommand wholegoodaccount = null;
            if (_posDocument.SettledToWholegood)
                wholegoodaccount = DataPortal.Execute<AccountWholegoodCommand>(new AccountWholegoodCommand(_posDocument.WholegoodId, 0));

            TransactionDetail taxdetail = null;
            TransactionDetail creditcarddetail = null;
            TransactionDetail cashdetail = null;
            TransactionDetail checkdetail = null;
            TransactionDetail accountdetail = null;
            TransactionDetail contractdetail = null;
            TransactionDetail depositdetail = null;
            TransactionDetail otherdetail = null;
            TransactionDetail internaldetail = null;
            TransactionDetail warrantydetail = null;
            TransactionDetail suspensedetail = null;
            TransactionDetail wholegoodinvdetail = null;
            TransactionDetail wholegoodcogsdetail = null;

            // Summary lines are identified by negative DocumentLineID values: -2 tax, -3 credit
            // card, -4 cash, -11 check, -5 account, -6 contract, -7 deposit, -8 other, -9
            // internal, -10 warranty, -12 suspense, -13 wholegood inventory, -14 wholegood cost.
            foreach (TransactionDetail detail in _transaction.Details)
            {
                switch (detail.DocumentLineID)
                {
                    case -2:
                        taxdetail = detail;
                        break;
                    case -3:
                        creditcarddetail = detail;
                        break;
                    case -4:
                        cashdetail = detail;
                        break;
                    case -11:
                        checkdetail = detail;
                        break;
                    case -5:
                        accountdetail = detail;
                        break;
                    case -6:
                        contractdetail = detail;
                        break;
                    case -7:
                        depositdetail = detail;
                        break;
                    case -8:
                        otherdetail = detail;
                        break;
                    case -9:
                        internaldetail = detail;
                        break;
                    case -10:
                        warrantydetail = detail;
                        break;
                    case -12:
                        suspensedetail = detail;
                        break;
                    case -13:
                        wholegoodinvdetail = detail;
                        break;
                    case -14:
                        wholegoodcogsdetail = detail;
                        break;
                }
            }

            // Balance is rebuilt from the payment lines below, each of which adds its debit plus
            // its credit.
            _document.Balance = 0;

            // The tax line is created even when there is no tax, because every posting routine
            // credits tax into it.
            if (taxdetail == null)
            {
                taxdetail = _transaction.Details.AddNew();
                taxdetail.PostedDate = _document.PostedDate;
                taxdetail.DueDate = _posDocument.DueDate;
                taxdetail.DocumentLineID = -2;
                taxdetail.GlAccountDescription = accounts.TaxAccount;
                taxdetail.GLAccountID = accounts.TaxAccountID;
                taxdetail.ReferencedAccountDescription = "Tax";
            }

            if (creditcarddetail == null && _posDocument.AmountCreditCard != 0)
            {
                creditcarddetail = _transaction.Details.AddNew();
                creditcarddetail.PostedDate = _document.PostedDate;
                creditcarddetail.DueDate = _posDocument.DueDate;
                creditcarddetail.DocumentLineID = -3;

                // The card's GL account comes from the credit card reference for the document's
                // card type, then is looked up in the company's accounts for its id and
                // description.
                GLAccount cardaccount = glaccounts.GetItem(creditcards.GetItem(_posDocument.CreditCardTypeId).GlAccountId);
                creditcarddetail.GLAccountID = cardaccount.DatabaseId;
                creditcarddetail.GlAccountDescription = cardaccount.AccountDescription;

                // MfgCreditTypeId picks the description. Types 1 to 4 use a fixed label with the
                // customer name and reference, type 7 works out a card type, and any other value
                // shows the card reference.
                switch (_posDocument.MfgCreditTypeId)
                {
                    case 1:
                        creditcarddetail.ReferencedAccountDescription = "Farm Plan (" + _posDocument.CustomerName + ") (" + customerrefid.ToString() + ")";
                        break;
                    case 2:
                        creditcarddetail.ReferencedAccountDescription = "IXRAREX (" + _posDocument.CustomerName + ") (" + customerrefid.ToString() + ")";
                        break;
                    case 3:
                        creditcarddetail.ReferencedAccountDescription = "AGCO (" + _posDocument.CustomerName + ") (" + customerrefid.ToString() + ")";
                        break;
                    case 4:
                        creditcarddetail.ReferencedAccountDescription = "Fleet Charge (" + _posDocument.CustomerName + ") (" + customerrefid.ToString() + ")";
                        break;
                    case 7:
                        ValidateCreditCardCommand validator = new ValidateCreditCardCommand();
                        string cardtype = string.Empty;
                        string accountnumber = string.Empty;

                        // The invoice's account number is preferred. The document's
                        // MfgCreditAccount is used when fwInvoice is null or its number is empty.
                        if (fwInvoice != null)
                            accountnumber = fwInvoice.AccountNumber;

                        if (string.IsNullOrEmpty(accountnumber))
                            accountnumber = _posDocument.MfgCreditAccount;

                        cardtype = validator.CreditCardType(accountnumber);
                        // An Unknown result leads to a search of the customer's stored account
                        // numbers by token id, and the stored number is classified instead. If the
                        // customer has no stored numbers, the value stays Unknown.
                        if (cardtype == "Unknown")
                        {
                            AccountNumbers numbers = AccountNumbers.GetAccountNumbers(AccountNumbers.ParentTypeEnum.Customer, _posDocument.CustomerID);
                            if (numbers != null)
                            {
                                AccountNumber number = numbers.GetByTokenID(accountnumber);
                                if (number != null)
                                    cardtype = validator.CreditCardType(number.AccountNum);
                                else
                                    cardtype = "Unknown";
                            }
                        }

                        creditcarddetail.ReferencedAccountDescription = "Freeway (" + cardtype + ") (" + customerrefid.ToString() + ")";
                        break;
                    default:
                        creditcarddetail.ReferencedAccountDescription = "Credit Card (" + _posDocument.CreditCardRef + ")";
                        break;
                }

                // A positive tender amount becomes a debit. Example: a card payment of 100 gives a
                // debit of 100 and adds 100 to Balance.
                AdjustTransactionDetail(creditcarddetail, _posDocument.AmountCreditCard, false);
                _document.Balance += creditcarddetail.AmountDebit + creditcarddetail.AmountCredit;
            }

            // The cash line is added when either the cash or the change amount is nonzero.
            if (cashdetail == null && (_posDocument.AmountCash != 0 || _posDocument.AmountChange != 0))
            {
                cashdetail = _transaction.Details.AddNew();
                cashdetail.PostedDate = _document.PostedDate;
                cashdetail.DueDate = _posDocument.DueDate;
                cashdetail.DocumentLineID = -4;
                cashdetail.GLAccountID = accounts.CashAccountID;
                cashdetail.GlAccountDescription = accounts.CashAccount;
                cashdetail.ReferencedAccountDescription = "Cash";
                AdjustTransactionDetail(cashdetail, _posDocument.AmountCash, false);
                // Change given is applied reversed. Example: cash 120 and change 20 give a debit
                // of 120, then minus 20, leaving a debit of 100.
                AdjustTransactionDetail(cashdetail, _posDocument.AmountChange, true);
                _document.Balance += cashdetail.AmountDebit + cashdetail.AmountCredit;
            }

            // The check reference goes into the description, and the amount follows the same debit
            // rule as the other tenders.
            if (checkdetail == null && _posDocument.AmountCheck != 0)
            {
                checkdetail = _transaction.Details.AddNew();
                checkdetail.PostedDate = _document.PostedDate;
                checkdetail.DueDate = _posDocument.DueDate;
                checkdetail.DocumentLineID = -11;
                checkdetail.GLAccountID = accounts.CheckAccountID;
                checkdetail.GlAccountDescription = accounts.CheckAccount;
                checkdetail.ReferencedAccountDescription = "Check (" + _posDocument.RefCheck + ")";
                AdjustTransactionDetail(checkdetail, _posDocument.AmountCheck, false);
                _document.Balance += checkdetail.AmountDebit + checkdetail.AmountCredit;
            }

            if (accountdetail == null && _posDocument.AmountAccount != 0)
            {
                accountdetail = _transaction.Details.AddNew();
                accountdetail.PostedDate = _document.PostedDate;
                accountdetail.DueDate = _posDocument.DueDate;
                accountdetail.DocumentLineID = -5;
                // Account and deposit lines reference the customer by id and name with
                // ReferenceType eCustomer.
                accountdetail.ReferencedAccountId = _posDocument.CustomerId;
                accountdetail.ReferencedAccountDescription = _posDocument.CustomerName + " (" + customerrefid.ToString() + ")";
                accountdetail.ReferenceType = Transaction.ReferenceType.eCustomer;
                accountdetail.GLAccountID = accounts.CustomerAccountID;
                accountdetail.GlAccountDescription = accounts.CustomerAccount;
                AdjustTransactionDetail(accountdetail, _posDocument.AmountAccount, false);
                _document.Balance += accountdetail.AmountDebit + accountdetail.AmountCredit;
            }

            if (contractdetail == null && _posDocument.AmountContract != 0)
            {
                contractdetail = _transaction.Details.AddNew();
                contractdetail.PostedDate = _document.PostedDate;
                contractdetail.DueDate = _posDocument.DueDate;
                contractdetail.ReferencedAccountDescription = _posDocument.ContractRef;
                contractdetail.ReferencedAccountId = _posDocument.ContractRefID;
                // The contract line references the contract as a supplier.
                contractdetail.ReferenceType = Transaction.ReferenceType.eSupplier;
                contractdetail.DocumentLineID = -6;
                contractdetail.GLAccountID = accounts.ContractAccountID;
                contractdetail.GlAccountDescription = accounts.ContractAccount;
                AdjustTransactionDetail(contractdetail, _posDocument.AmountContract, false);
                _document.Balance += contractdetail.AmountDebit + contractdetail.AmountCredit;
            }

            if (depositdetail == null && _posDocument.AmountDeposit != 0)
            {
                depositdetail = _transaction.Details.AddNew();
                depositdetail.PostedDate = _document.PostedDate;
                depositdetail.DueDate = _posDocument.DueDate;
                depositdetail.DocumentLineID = -7;
                depositdetail.ReferencedAccountId = _posDocument.CustomerId;
                depositdetail.ReferencedAccountDescription = _posDocument.CustomerName + " (" + customerrefid.ToString() + ")";
                depositdetail.ReferenceType = Transaction.ReferenceType.eCustomer;
                depositdetail.GLAccountID = accounts.DepositAccountID;
                depositdetail.GlAccountDescription = accounts.DepositAccount;
                AdjustTransactionDetail(depositdetail, _posDocument.AmountDeposit, false);
                _document.Balance += depositdetail.AmountDebit + depositdetail.AmountCredit;
            }

            // The other line takes its reference type and id from the service document, so it can
            // point at any kind of account.
            if (otherdetail == null && _posDocument.AmountOther != 0)
            {
                otherdetail = _transaction.Details.AddNew();
                otherdetail.PostedDate = _document.PostedDate;
                otherdetail.DueDate = _posDocument.DueDate;
                otherdetail.DocumentLineID = -8;
                otherdetail.GLAccountID = accounts.OtherAccountID;
                otherdetail.GlAccountDescription = accounts.OtherAccount;
                otherdetail.ReferencedAccountDescription = _posDocument.OtherRef;
                otherdetail.ReferencedAccountId = _posDocument.OtherRefID;
                otherdetail.ReferenceType = _posDocument.OtherReferenceType;
                AdjustTransactionDetail(otherdetail, _posDocument.AmountOther, false);
                _document.Balance += otherdetail.AmountDebit + otherdetail.AmountCredit;
            }

            // The internal line is built only when nothing is settled to suspense or wholegood; in
            // those cases the suspense or wholegood line takes its role below. One line serves all
            // internal complaints, and ProcessDetails gives it its amount.
            if (internaldetail == null && !ServiceDocument.SettledToInventorySuspense && !ServiceDocument.SettledToWholegood)
            {
                foreach (ServiceComplaint complaint in _posDocument.Complaints)
                {
                    // A customer of the internal type makes every complaint count as internal.
                    if (complaint.ComplaintType == ServiceComplaint.eComplaintType.eInternal || _posDocument.CustomerTypeId == (int)Customer.LCustomerType.Internal)
                    {
                        internaldetail = _transaction.Details.AddNew();
                        internaldetail.PostedDate = _document.PostedDate;
                        internaldetail.DocumentLineID = -9;

                        GLAccount internalaccount = glaccounts.GetItem(accounts.InternalAccountID);
                        internaldetail.GLAccountID = internalaccount.DatabaseId;
                        internaldetail.GlAccountDescription = internalaccount.AccountDescription;
                        break;
                    }
                }
            }

            // Only the first warranty complaint is used. Its warranty customer is the referenced
            // account, and the line carries the whole AmountWarranty, after deductibles, as
            // CalculateTax left it.
            if (warrantydetail == null)
            {
                foreach (ServiceComplaint complaint in _posDocument.Complaints)
                {
                    if (complaint.ComplaintType == ServiceComplaint.eComplaintType.eWarranty)
                    {
                        warrantydetail = _transaction.Details.AddNew();
                        warrantydetail.PostedDate = _document.PostedDate;
                        warrantydetail.DocumentLineID = -10;
                        warrantydetail.ReferencedAccountId = complaint.WarrantyCustomer;
                        warrantydetail.ReferencedAccountDescription = complaint.WarrantyCustomerName;
                        warrantydetail.ReferenceType = Transaction.ReferenceType.eCustomer;
                        warrantydetail.GLAccountID = accounts.CustomerAccountID;
                        warrantydetail.GlAccountDescription = accounts.CustomerAccount;
                        // The warranty line does not add to Balance, which sums only the tenders.
                        AdjustTransactionDetail(warrantydetail, _posDocument.AmountWarranty, false);
                        break;
                    }
                }
            }

            // The suspense line references the part passed in by the caller, and its amount adds
            // to Balance like a tender.
            if (suspensedetail == null && _posDocument.AmountInventorySuspense != 0)
            {
                suspensedetail = _transaction.Details.AddNew();
                suspensedetail.PostedDate = _document.PostedDate;
                suspensedetail.DueDate = _posDocument.DueDate;
                suspensedetail.DocumentLineID = -12;
                suspensedetail.GLAccountID = suspenseaccount.InventorySuspenseAccountID;
                suspensedetail.GlAccountDescription = suspenseaccount.InventorySuspenseAccount;
                suspensedetail.ReferencedAccountDescription = inventorysuspensereference;
                suspensedetail.ReferencedAccountId = inventorysuspensereferenceid;
                suspensedetail.ReferenceType = Transaction.ReferenceType.ePart;
                AdjustTransactionDetail(suspensedetail, _posDocument.AmountInventorySuspense, false);
                _document.Balance += suspensedetail.AmountDebit + suspensedetail.AmountCredit;
            }

            // Two lines are created. The wholegood amount goes to the cost line when the wholegood
            // is sold and to the inventory line otherwise, so the other line stays at zero.
            if (wholegoodinvdetail == null && _posDocument.AmountWholegood != 0)
            {
                if (_wholegood == null)
                    _wholegood = Wholegood.GetWholegood(_posDocument.WholegoodId);

                wholegoodinvdetail = _transaction.Details.AddNew();
                wholegoodinvdetail.PostedDate = _document.PostedDate;
                wholegoodinvdetail.DueDate = _posDocument.DueDate;
                wholegoodinvdetail.DocumentLineID = -13;

                wholegoodcogsdetail = _transaction.Details.AddNew();
                wholegoodcogsdetail.PostedDate = _document.PostedDate;
                wholegoodcogsdetail.DueDate = _posDocument.DueDate;
                wholegoodcogsdetail.DocumentLineID = -14;
                wholegoodcogsdetail.GLAccountID = wholegoodaccount.CogsAccountID;
                wholegoodcogsdetail.GlAccountDescription = wholegoodaccount.CogsDesc;

                wholegoodinvdetail.GLAccountID = wholegoodaccount.InvAccountID;
                wholegoodinvdetail.GlAccountDescription = wholegoodaccount.InvDesc;
                wholegoodinvdetail.ReferencedAccountDescription = inventorysuspensereference;
                wholegoodinvdetail.ReferencedAccountId = inventorysuspensereferenceid;
                wholegoodinvdetail.ReferenceType = Transaction.ReferenceType.eWholegood;

                wholegoodcogsdetail.ReferencedAccountDescription = inventorysuspensereference;
                wholegoodcogsdetail.ReferencedAccountId = inventorysuspensereferenceid;
                wholegoodcogsdetail.ReferenceType = Transaction.ReferenceType.eWholegood;

                if (_wholegood.SalesStatus == Wholegood.eSalesStatus.eSold)
                    AdjustTransactionDetail(wholegoodcogsdetail, _posDocument.AmountWholegood, false);
                else
                    AdjustTransactionDetail(wholegoodinvdetail, _posDocument.AmountWholegood, false);

                // Both wholegood lines are added to Balance, one of them being zero.
                _document.Balance += wholegoodinvdetail.AmountDebit + wholegoodinvdetail.AmountCredit + wholegoodcogsdetail.AmountDebit + wholegoodcogsdetail.AmountCredit;
            }

            // Same internal test as above, used here to decide where internal costs are collected.
            bool hasinternal = false;
            foreach (ServiceComplaint complaint in _posDocument.Complaints)
            {
                if (complaint.ComplaintType == ServiceComplaint.eComplaintType.eInternal || _posDocument.CustomerTypeId == (int)Customer.LCustomerType.Internal)
                {
                    hasinternal = true;
                    break;
                }
            }

            // For internal work on a wholegood, both wholegood lines are zeroed and ProcessDetails
            // posts the internal costs into the cost or inventory line. That line's total then
            // replaces both AmountWholegood and Balance.
            if (hasinternal && wholegoodinvdetail != null)
            {
                wholegoodinvdetail.AmountCredit = 0;
                wholegoodinvdetail.AmountDebit = 0;
                wholegoodcogsdetail.AmountCredit = 0;
                wholegoodcogsdetail.AmountDebit = 0;

                if (_wholegood.SalesStatus == Wholegood.eSalesStatus.eSold)
                {
                    ProcessDetails(glaccounts, accounts, taxdetail, _posDocument.CustomerTypeId == (int)Customer.LCustomerType.Internal, wholegoodcogsdetail);
                    ServiceDocument.AmountWholegood = _document.Balance = wholegoodcogsdetail.AmountDebit + wholegoodcogsdetail.AmountCredit;
                }
                else
                {
                    ProcessDetails(glaccounts, accounts, taxdetail, _posDocument.CustomerTypeId == (int)Customer.LCustomerType.Internal, wholegoodinvdetail);
                    ServiceDocument.AmountWholegood = _document.Balance = wholegoodinvdetail.AmountDebit + wholegoodinvdetail.AmountCredit;
                }
            }
            else if (hasinternal && suspensedetail != null)
            {
                // The same pattern applies to inventory suspense: the line is zeroed, collects the
                // internal costs, and its total becomes AmountInventorySuspense and Balance.
                suspensedetail.AmountCredit = 0;
                suspensedetail.AmountDebit = 0;
                ProcessDetails(glaccounts, accounts, taxdetail, _posDocument.CustomerTypeId == (int)Customer.LCustomerType.Internal, suspensedetail);
                ServiceDocument.AmountInventorySuspense = _document.Balance = suspensedetail.AmountDebit + suspensedetail.AmountCredit;
            }
            else
            {
                // In every other case items post against internaldetail, which stays null when no
                // complaint is internal.
                ProcessDetails(glaccounts, accounts, taxdetail, _posDocument.CustomerTypeId == (int)Customer.LCustomerType.Internal, internaldetail);
            }
        }

        /// <summary>
        /// Nets an amount into one detail so that it keeps a single side. A positive amount adds to
        /// the debit, or eats into an existing credit and flips to a debit once it exceeds it. A
        /// negative amount does the mirror image. reverse flips the sign first.
        /// </summary>
        private void AdjustTransactionDetail(TransactionDetail item, decimal amount, bool reverse)
        {
            if (reverse)
                amount *= -1;

            if (amount > 0)
            {
                if (item.AmountDebit > 0)
                    item.AmountDebit += amount;
                else if (item.AmountCredit > 0)
                {
                    // Example: credit 30 and amount 50 give debit 20 and credit 0; credit 80 and
                    // amount 50 leave credit 30; credit 50 and amount 50 leave both sides at 0.
                    if (item.AmountCredit > amount)
                        item.AmountCredit -= amount;
                    else
                    {
                        item.AmountDebit = amount - item.AmountCredit;
                        item.AmountCredit = 0;
                    }
                }
                else
                    item.AmountDebit += amount;
            }
            else
            {
                // A zero amount also lands here and changes nothing, since only 0 is added or
                // subtracted.
                amount = Math.Abs(amount);

                if (item.AmountCredit > 0)
                    item.AmountCredit += amount;
                else if (item.AmountDebit > 0)
                {
                    if (item.AmountDebit > amount)
                        item.AmountDebit -= amount;
                    else
                    {
                        item.AmountCredit = amount - item.AmountDebit;
                        item.AmountDebit = 0;
                    }
                }
                else
                    item.AmountCredit += amount;
            }
        }

        /// <summary>
        /// Reuses the detail already posted for this line and the account being posted when the line
        /// is saved. Otherwise it adds a new one. Both sides are then cleared, so calling this
        /// again replaces the amount rather than adding to it.
        /// </summary>
        private TransactionDetail NewTransactionDetail(ServiceDocumentDetail item, int accountid, string accountdesc, decimal amount, string referencename, int referenceid, Transaction.ReferenceType reftype, bool reverse, decimal quantity)
        {
            TransactionDetail detail = null;

            // Only lines that already have a database id can match an earlier detail; new lines
            // always get a new detail.
            if (item.ServiceDocumentDetailId > 0)
                detail = _transaction.Details.FindDetailByDocumentLineAccountID(item.ServiceDocumentDetailId, accountid);

            if (detail == null)
            {
                detail = _transaction.Details.AddNew();
                detail.PostedDate = _transaction.PostedDate;
            }

            // Account and both sides are reset every time, which is what makes repeated calls
            // replace the amount rather than add to it.
            detail.GLAccountID = accountid;
            detail.GlAccountDescription = accountdesc;
            detail.AmountCredit = 0;
            detail.AmountDebit = 0;

            // The sign decides the side: after reverse, a positive amount is a debit and anything
            // else a credit. Example: SubTotal 200 with reverse true becomes -200 and posts as a
            // credit of 200, while 0 leaves both sides at 0.
            if (reverse)
                amount *= -1;

            if (amount > 0)
                detail.AmountDebit = Math.Abs(amount);
            else
                detail.AmountCredit = Math.Abs(amount);

            // The final posted date is the header date, whichever branch created the detail.
            detail.PostedDate = _document.Date;
            detail.Quantity = quantity;
            detail.ReferencedAccountDescription = referencename;
            detail.ReferencedAccountId = referenceid;
            detail.ReferenceType = reftype;
            // The line's surrogate key lets UpdateChildren set DocumentLineID on this detail once
            // the line has a database id.
            detail.gSurrogateKey = item.gSurrogateKey;
            detail.IgnoreSalesHistory = item.IgnoreSalesHistory;

            return detail;
        }

        /// <summary>
        /// Posts a part line, with accounts from a per-part lookup that are also stored on the
        /// line. Internal work debits the internal line and credits inventory at average cost.
        /// Other work credits revenue with SubTotal, debits cost of goods, credits inventory at
        /// average cost and credits tax.
        /// </summary>
        private void ProcessItemPost(ServiceDocumentDetail item, bool isInternal, TransactionDetail TaxAccount, GLAccounts glAccts, TransactionDetail InternalDetail, int customertypeid)
        {
            // The lookup key is the line's ItemId, and the customer type is the one ProcessDetails
            // passes, which it changes for warranty complaints.
            AccountPartCommand accounts = DataPortal.Execute<AccountPartCommand>(new AccountPartCommand(item.ItemId, customertypeid, (int)Document.DocumentTypeInfo.eServiceSold));

            item.InvAccountId = accounts.InvAccountID;
            item.CustomerRevaccountId = accounts.RevAccountID;
            item.CosAccountId = accounts.CogsAccountID;

            // Average cost times quantity, rounded to 2 places. Example: AvgCost 3.3333 with
            // Quantity 3 gives 9.9999, rounded to 10.00.
            decimal avgcost = (decimal)System.Data.SqlTypes.SqlDecimal.Round(accounts.AvgCost * item.Quantity, 2);
            // A zero result, such as a part with no recorded average cost, falls back to the
            // line's RoundTotalAvgCost.
            if (avgcost == 0)
                avgcost = item.RoundTotalAvgCost;

            if (isInternal)
            {
                AdjustTransactionDetail(InternalDetail, avgcost, false);
                // The inventory detail carries minus the quantity and the cost detail plus the
                // quantity, so their quantity columns have opposite signs.
                NewTransactionDetail(item, accounts.InvAccountID, accounts.InvDesc, avgcost, item.ItemNumber, item.ItemId, Transaction.ReferenceType.ePart, true, -1 * item.Quantity);
            }
            else
            {
                NewTransactionDetail(item, accounts.RevAccountID, accounts.RevDesc, item.SubTotal, item.ItemNumber, item.ItemId, Transaction.ReferenceType.ePart, true, 0);
                NewTransactionDetail(item, accounts.CogsAccountID, accounts.CogsDesc, avgcost, item.ItemNumber, item.ItemId, Transaction.ReferenceType.ePart, false, item.Quantity);
                NewTransactionDetail(item, accounts.InvAccountID, accounts.InvDesc, avgcost, item.ItemNumber, item.ItemId, Transaction.ReferenceType.ePart, true, -1 * item.Quantity);
                // reverse true turns RoundTax into a credit on the tax line.
                AdjustTransactionDetail(TaxAccount, item.RoundTax, true);
            }
        }

        /// <summary>
        /// Core charges only move revenue and tax; no cost or inventory is posted. Internal work
        /// posts nothing, although the accounts are still stored on the line.
        /// </summary>
        private void ProcessCoreChargePost(ServiceDocumentDetail item, bool isInternal, TransactionDetail TaxAccount, GLAccounts glAccts, TransactionDetail InternalDetail, int customertypeid)
        {
            AccountPartCommand accounts = DataPortal.Execute<AccountPartCommand>(new AccountPartCommand(item.ItemId, customertypeid, (int)Document.DocumentTypeInfo.eServiceSold));

            item.InvAccountId = accounts.InvAccountID;
            item.CustomerRevaccountId = accounts.RevAccountID;
            item.CosAccountId = accounts.CogsAccountID;

            if (!isInternal)
            {
                NewTransactionDetail(item, accounts.RevAccountID, accounts.RevDesc, item.SubTotal, item.ItemNumber, item.ItemId, Transaction.ReferenceType.eCoreCharge, true, 0);
                AdjustTransactionDetail(TaxAccount, item.RoundTax, true);
            }
        }

        /// <summary>
        /// Posts a core return. Internal work moves SubTotal from the internal line to the dirty
        /// core account. Other work credits revenue and debits cost using the looked-up accounts
        /// when both are nonzero, else the defaults from AccountCommand, then credits the dirty
        /// core account at cost along with tax.
        /// </summary>
        private void ProcessCoreReturnPost(ServiceDocumentDetail item, bool isInternal, TransactionDetail TaxAccount, GLAccount dirtycoreaccount, GLAccount revenueaccount, GLAccount cogsaccount, TransactionDetail InternalDetail, int customertypeid)
        {
            // Unlike parts, this lookup uses the four-argument constructor, keyed by ProductId and
            // the line's location.
            AccountPartCommand accounts = DataPortal.Execute<AccountPartCommand>(new AccountPartCommand(item.ProductId, item.LocationId, customertypeid, (int)Document.DocumentTypeInfo.eServiceSold));

            if (isInternal)
            {
                AdjustTransactionDetail(InternalDetail, item.SubTotal, false);
                // The return skips the postings below and leaves the line's stored account ids
                // untouched.
                NewTransactionDetail(item, dirtycoreaccount.DatabaseId, dirtycoreaccount.AccountDescription, item.SubTotal, item.ItemNumber, item.ItemId, Transaction.ReferenceType.eCoreReturn, true, 0);
                return;
            }

            // Both accounts must be found. If either is 0, revenue and cost fall back to the
            // defaults together.
            if (accounts.RevAccountID != 0 && accounts.CogsAccountID != 0)
            {
                NewTransactionDetail(item, accounts.RevAccountID, accounts.RevDesc, item.SubTotal, item.ItemNumber, item.ItemID, Transaction.ReferenceType.eCoreReturn, true, 0);
                NewTransactionDetail(item, accounts.CogsAccountID, accounts.CogsDesc, item.RoundTotalCost, item.ItemNumber, item.ItemID, Transaction.ReferenceType.eCoreReturn, false, 0);
                item.CustomerRevaccountId = accounts.RevAccountID;
                item.CosAccountId = accounts.CogsAccountID;
            }
            else
            {
                NewTransactionDetail(item, revenueaccount.DatabaseId, revenueaccount.AccountDescription, item.SubTotal, item.ItemNumber, item.ItemID, Transaction.ReferenceType.eCoreReturn, true, 0);
                NewTransactionDetail(item, cogsaccount.DatabaseId, cogsaccount.AccountDescription, item.RoundTotalCost, item.ItemNumber, item.ItemID, Transaction.ReferenceType.eCoreReturn, false, 0);
                item.CustomerRevaccountId = revenueaccount.DatabaseId;
                item.CosAccountId = cogsaccount.DatabaseId;
            }

            // The dirty core account is credited at the line's cost and recorded as the line's
            // inventory account.
            NewTransactionDetail(item, dirtycoreaccount.DatabaseId, dirtycoreaccount.AccountDescription, item.RoundTotalCost, item.ItemNumber, item.ItemId, Transaction.ReferenceType.eCoreReturn, true, 0);
            AdjustTransactionDetail(TaxAccount, item.RoundTax, true);
            item.InvAccountId = dirtycoreaccount.DatabaseId;
        }

        /// <summary>
        /// Posts a misc line. Which accounts apply depends on whether the line already carries a
        /// revenue account and whether the work is internal. The line's account ids are resolved
        /// through the company accounts and written back.
        /// </summary>
        private void ProcessMiscPost(ServiceDocumentDetail item, bool isInternal, TransactionDetail TaxAccount, GLAccounts glAccts, TransactionDetail InternalDetail)
        {
            // With a revenue account, customer work credits revenue with SubTotal, debits cost and
            // credits inventory at cost with a supplier reference. Internal work moves cost from
            // the internal line to inventory.
            if (item.CustomerRevaccountId != 0)
            {
                if (isInternal)
                {
                    GLAccount invaccount = glAccts.GetItem(item.InvAccountId);
                    item.InvAccountId = invaccount.DatabaseId;

                    AdjustTransactionDetail(InternalDetail, item.RoundTotalCost, false);
                    NewTransactionDetail(item, invaccount.DatabaseId, invaccount.AccountDescription, item.RoundTotalCost, "(" + item.SupplierId.ToString() + ") " + item.SupplierReference, item.SupplierId, Transaction.ReferenceType.eSupplier, true, 0);
                }
                else
                {
                    GLAccount revaccount = glAccts.GetItem(item.CustomerRevaccountId);
                    GLAccount cogsaccount = glAccts.GetItem(item.CosAccountId);
                    GLAccount invaccount = glAccts.GetItem(item.InvAccountId);

                    item.InvAccountId = invaccount.DatabaseId;
                    item.CustomerRevaccountId = revaccount.DatabaseId;
                    item.CosAccountId = cogsaccount.DatabaseId;

                    // Revenue and cost details carry no reference; only the inventory detail
                    // references the supplier.
                    NewTransactionDetail(item, revaccount.DatabaseId, revaccount.AccountDescription, item.SubTotal, "", 0, Transaction.ReferenceType.eNA, true, 0);
                    NewTransactionDetail(item, cogsaccount.DatabaseId, cogsaccount.AccountDescription, item.RoundTotalCost, "", 0, Transaction.ReferenceType.eNA, false, 0);
                    NewTransactionDetail(item, invaccount.DatabaseId, invaccount.AccountDescription, item.RoundTotalCost, "(" + item.SupplierId.ToString() + ") " + item.SupplierReference, item.SupplierId, Transaction.ReferenceType.eSupplier, true, 0);
                    AdjustTransactionDetail(TaxAccount, item.RoundTax, true);
                }
            }
            else if (isInternal)
            {
                // Without a revenue account only the inventory account is used, at SubTotal rather
                // than cost.
                GLAccount invaccount = glAccts.GetItem(item.InvAccountId);
                item.InvAccountId = invaccount.DatabaseId;

                AdjustTransactionDetail(InternalDetail, item.SubTotal, false);
                NewTransactionDetail(item, invaccount.DatabaseId, invaccount.AccountDescription, item.SubTotal, "", 0, Transaction.ReferenceType.eNA, true, 0);
            }
            else
            {
                GLAccount invaccount = glAccts.GetItem(item.InvAccountId);
                item.InvAccountId = invaccount.DatabaseId;

                // A line whose ItemNumber is exactly Customer Deposit references the customer
                // instead of nothing.
                if (item.ItemNumber == "Customer Deposit")
                    NewTransactionDetail(item, invaccount.DatabaseId, invaccount.AccountDescription, item.SubTotal, "(" + ServiceDocument.CustomerId.ToString() + ") " + ServiceDocument.CustomerName, ServiceDocument.CustomerId, Transaction.ReferenceType.eCustomer, true, 0);
                else
                    NewTransactionDetail(item, invaccount.DatabaseId, invaccount.AccountDescription, item.SubTotal, "", 0, Transaction.ReferenceType.eNA, true, 0);

                AdjustTransactionDetail(TaxAccount, item.RoundTax, true);
            }
        }

        /// <summary>
        /// Finds the revenue account's description and its LinkedTo account, which serves as the
        /// labor cost account, then that account's description. If the revenue id is not in the
        /// list, the ref values stay as passed in.
        /// </summary>
        private void GetLaborAccounts(GLAccounts accounts, int revaccountid, ref string revaccountdesc, ref int cosaccountid, ref string cosaccountdesc)
        {
            foreach (GLAccount account in accounts)
            {
                if (account.DatabaseId == revaccountid)
                {
                    revaccountdesc = account.AccountDescription;
                    cosaccountid = account.LinkedTo;
                    break;
                }
            }

            foreach (GLAccount account in accounts)
            {
                if (cosaccountid == account.DatabaseId)
                {
                    cosaccountdesc = account.AccountDescription;
                    break;
                }
            }
        }

        /// <summary>
        /// Posts a labor line. The revenue account is the one for the complaint type, the cost
        /// account is that account's LinkedTo, and costs recovered takes the place inventory has
        /// for parts. Example: SubTotal 300, labor cost 120 and tax 18 give credits of 300 revenue,
        /// 120 costs recovered and 18 tax, against a 120 debit to cost.
        /// </summary>
        private void ProcessLaborPost(ServiceDocumentDetail item, ServiceComplaint.eComplaintType complainttype, bool isInternal, TransactionDetail TaxAccount, GLAccounts glAccts, TransactionDetail InternalDetail, string CostsRecoveredAccount, int CostsRecoveredAccountID)
        {
            int revaccountid = 0;
            int cosaccountid = 0;
            string revaccountdesc = string.Empty;
            string cosaccountdesc = string.Empty;

            // An eNA complaint type leaves revaccountid at 0.
            switch (complainttype)
            {
                case ServiceComplaint.eComplaintType.eCustomer:
                    revaccountid = item.CustomerRevaccountId;
                    break;
                case ServiceComplaint.eComplaintType.eWarranty:
                    revaccountid = item.WarrantyRevaccountId;
                    break;
                case ServiceComplaint.eComplaintType.eInternal:
                    revaccountid = item.InternalRevaccountId;
                    break;
            }

            GetLaborAccounts(glAccts, revaccountid, ref revaccountdesc, ref cosaccountid, ref cosaccountdesc);

            // The costs recovered account is stored as the line's inventory account, next to the
            // revenue and cost ids.
            item.InvAccountId = CostsRecoveredAccountID;
            item.CustomerRevaccountId = revaccountid;
            item.CosAccountId = cosaccountid;

            // Internal labor only shifts labor cost from the internal line to costs recovered.
            if (isInternal)
            {
                AdjustTransactionDetail(InternalDetail, item.RoundTotalLaborCost, false);
                NewTransactionDetail(item, CostsRecoveredAccountID, CostsRecoveredAccount, item.RoundTotalLaborCost, "", 0, Transaction.ReferenceType.eNA, true, 0);
            }
            else
            {
                NewTransactionDetail(item, revaccountid, revaccountdesc, item.SubTotal, "", 0, Transaction.ReferenceType.eNA, true, 0);
                NewTransactionDetail(item, cosaccountid, cosaccountdesc, item.RoundTotalLaborCost, "", 0, Transaction.ReferenceType.eNA, false, 0);
                NewTransactionDetail(item, CostsRecoveredAccountID, CostsRecoveredAccount, item.RoundTotalLaborCost, "", 0, Transaction.ReferenceType.eNA, true, 0);
                AdjustTransactionDetail(TaxAccount, item.RoundTax, true);
            }
        }

        /// <summary>
        /// Walks complaints in order, posting each complaint's labor lines and then its item lines
        /// by line type. A line is internal if the whole document is internal or its complaint is.
        /// Items of other line types, and lines belonging to no complaint, are not posted.
        /// </summary>
        private void ProcessDetails(GLAccounts glAccts, AccountCommand defaultAccounts, TransactionDetail TaxAccount, bool isInternal, TransactionDetail InternalDetail)
        {
            // The default revenue, cost and dirty core accounts are resolved once and used only by
            // core returns.
            GLAccount revenueaccount = glAccts.GetItem(defaultAccounts.DefaultRevenueAccountID);
            GLAccount cogsaccount = glAccts.GetItem(defaultAccounts.DefaultCOGSAccountID);
            GLAccount dirtycoreaccount = glAccts.GetItem(defaultAccounts.DirtyCoreAccountID);

            foreach (ServiceComplaint complaint in _posDocument.Complaints)
            {
                bool internalcomplaint = complaint.ComplaintType == ServiceComplaint.eComplaintType.eInternal;

                // Labor is posted before items for each complaint, and both credit the same tax
                // line.
                foreach (ServiceDocumentDetail labor in _posDocument.Labor)
                {
                    if (labor.ComplaintId == complaint.ServicecomplaintId)
                        ProcessLaborPost(labor, complaint.ComplaintType, isInternal || internalcomplaint, TaxAccount, glAccts, InternalDetail, defaultAccounts.CostsRecoveredAccount, defaultAccounts.CostsRecoveredAccountID);
                }

                // Warranty complaints look up part accounts with customer type 3 instead of the
                // document's customer type.
                int customertypeid = _posDocument.CustomerTypeId;
                if (complaint.ComplaintType == ServiceComplaint.eComplaintType.eWarranty)
                    customertypeid = 3;

                foreach (ServiceDocumentDetail item in _posDocument.Items)
                {
                    if (item.ComplaintId == complaint.ServicecomplaintId)
                    {
                        switch (item.LineTypeId)
                        {
                            case eLineType.eItem:
                                ProcessItemPost(item, isInternal || internalcomplaint, TaxAccount, glAccts, InternalDetail, customertypeid);
                                break;
                            case eLineType.eCoreCharge:
                                ProcessCoreChargePost(item, isInternal || internalcomplaint, TaxAccount, glAccts, InternalDetail, customertypeid);
                                break;
                            case eLineType.eCoreReturn:
                                ProcessCoreReturnPost(item, isInternal || internalcomplaint, TaxAccount, dirtycoreaccount, revenueaccount, cogsaccount, InternalDetail, customertypeid);
                                break;
                            case eLineType.eMisc:
                                ProcessMiscPost(item, isInternal || internalcomplaint, TaxAccount, glAccts, InternalDetail);
                                break;
                        }
                    }
                }
            }
        }
        #endregion
        #endregion

        #region Validation Rules
        /// <summary>
        /// Both rules are keyed by property name and read the value back by reflection when
        /// CheckRules runs.
        /// </summary>
        private void AddCustomRules()
        {
            ValidationRules.AddRule(LookupRequired, new RuleArgs("DocumentType", "Document Type"));
            ValidationRules.AddRule(NoFutureDate, new RuleArgs("DocumentDate", "Document Date"));

            return;
        }

        /// <summary>
        /// Fails for any value from the start of tomorrow onward, so any time today passes.
        /// Reflection reads the named property, and the cast requires it to be a DateTime.
        /// </summary>
        private static bool NoFutureDate(object target, RuleArgs e)
        {
            Type targetType = target.GetType();
            System.Reflection.PropertyInfo propertyInfo = targetType.GetProperty(e.PropertyName);
            DateTime value = (DateTime)propertyInfo.GetValue(target, null);
            if (value >= DateTime.Today.AddDays(1))
            {
                e.Description = e.PropertyFriendlyName + " cannot be a future date";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fails for values below 1, so 0 and negative values count as missing. The named property
        /// must be an int, or the cast throws.
        /// </summary>
        private static bool LookupRequired(object target, RuleArgs e)
        {
            Type targetType = target.GetType();
            System.Reflection.PropertyInfo propertyInfo = targetType.GetProperty(e.PropertyName);
            int value = (int)propertyInfo.GetValue(target, null);
            if (value < 1)
            {
                e.Description = e.PropertyFriendlyName + " is Required";
                return false;
            }
            return true;
        }

        void AddCommonRules()
        { }

        /// <summary>
        /// CSLA calls this to register the rules. The common rule set adds nothing, so only the two
        /// custom rules apply.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }
        #endregion

        #region Authorization Rules
        /// <summary>
        /// No roles are registered, so the CanReadProperty checks in the getters let every caller
        /// through.
        /// </summary>
        protected override void AddAuthorizationRules()
        { }
        #endregion

        #region Factory Methods
        /// <summary>
        /// All four permission checks return true, so the SecurityException branches in the
        /// factories and in Save never run.
        /// </summary>
        public static bool CanGetObject()
        {
            return true;
        }

        public static bool CanAddObject()
        {
            return true;
        }

        public static bool CanEditObject()
        {
            return true;
        }

        public static bool CanDeleteObject()
        {
            return true;
        }

        /// <summary>
        /// Private so that objects come only from the factories through the data portal.
        /// NewServiceMaster overwrites the type id set here.
        /// </summary>
        private ServiceMaster()
        {
            _document.TypeID = 23;
        }

        /// <summary>
        /// DataPortal_Create does nothing, so the object starts from the field initializers. The
        /// factory then sets today's date, the service-sold header type and a wholegood invoice
        /// document type, and clears the static counter.
        /// </summary>
        public static ServiceMaster NewServiceMaster()
        {
            if (!CanAddObject())
                throw new SecurityException("User not authorized to add a MasterDocument");

            var result = DataPortal.Create<ServiceMaster>(new Criteria(0, 0, 0, 0));
            result.DocumentDate = DateTime.Today;
            result._document.TypeID = (int)Document.DocumentTypeInfo.eServiceSold;
            result._posDocument.DocumentType = eDocumentType.eWholegoodInvoice;
            result.ResetInvoiceNumber();
            return result;
        }

        public static ServiceMaster GetServiceMaster(int id)
        {
            ServiceComplaint.eComplaintType complainttype = ServiceComplaint.eComplaintType.eNA;
            if (!CanGetObject())
                throw new SecurityException("User not authorized to view a ServiceMaster");

            // ExecuteFetch overwrites criteria.Id with the header's ID, so the service document,
            // transaction, tax details and slips are all read by that ID.
            var result = DataPortal.Fetch<ServiceMaster>(new Criteria(id, 0, 0, 0));

            foreach (ServiceDocumentDetail detail in result.ServiceDocument.Items)
            {
                // Every eItem line is registered with the header through AddProductForUpdate with
                // its current cost.
                if (detail.LineTypeId == eLineType.eItem)
                    result.Document.AddProductForUpdate(detail.ItemId, detail.Cost);

                //complaint type
                foreach (ServiceComplaint complaint in result.ServiceDocument.Complaints)
                {
                    // Each line takes a text label for its complaint's type from the first
                    // complaint whose id matches. Lines with no matching complaint, or with an eNA
                    // complaint, keep their existing label.
                    if (detail.ComplaintId == complaint.ServicecomplaintId)
                    {
                        switch (complaint.ComplaintType)
                        {
                            case ServiceComplaint.eComplaintType.eCustomer:
                                detail.ServiceIssueType = "Customer";
                                break;
                            case ServiceComplaint.eComplaintType.eWarranty:
                                detail.ServiceIssueType = "Warranty";
                                break;
                            case ServiceComplaint.eComplaintType.eInternal:
                                detail.ServiceIssueType = "Internal";
                                break;
                        }
                        break;
                    }
                }
            }

            return result;
        }
        #endregion

        #region Data Access
        /// <summary>
        /// When dirty, lines are restamped with the header location and, if settled, the header
        /// date becomes the settlement date before anything is written. Non-warranty complaints
        /// lose their warranty customer and deductible, and WarrantyId is cleared when no complaint
        /// is warranty. After CSLA saves, time slips tied to this document are passed to
        /// TimeSlip.IsProcessed.
        /// </summary>
        public override ServiceMaster Save()
        {
            if (IsDirty)
            {
                SetDocumentInformation();
                // The settlement branch writes the header date field directly, so DocumentDate's
                // other targets and the date rule are not rerun.
                if (_posDocument.IsSettled)
                    SetDocumentInformationForSettlement();
                else
                    SetDocumentInformationForNonSettlement();
            }

            if (this.IsDeleted && !CanDeleteObject())
                throw new SecurityException("User not authorized to remove a JEDocument");

            if (this.IsNew && !CanAddObject())
                throw new SecurityException("User not authorized to add a JEDocument");

            if (!CanEditObject())
                throw new SecurityException("User not authorized to update a JEDocument");

            bool haswarranty = false;

            // This warranty cleanup runs on every Save, dirty or not.
            foreach (ServiceComplaint complaint in this.ServiceDocument.Complaints)
            {
                if (complaint.ComplaintType == ServiceComplaint.eComplaintType.eWarranty)
                {
                    haswarranty = true;
                }
                else
                {
                    complaint.WarrantyCustomer = 0;
                    complaint.WarrantyCustomerName = string.Empty;
                    complaint.WarrantyDeduct = 0;
                }
            }

            if (!haswarranty)
                this.ServiceDocument.WarrantyId = 0;

            // base.Save validates and sends the object to DataPortal_Insert or DataPortal_Update,
            // then returns the saved object, which is what callers should use afterwards.
            var result = base.Save();

            // temporary fix until all slips are properly linked
            foreach (ServiceTimeSlip slip in Slips)
            {
                // Uses this object's Slips rather than result's, and runs after the save
                // transaction has committed, outside it.
                if (slip.RepairOrderDocumentID == DocumentID)
                    TimeSlip.IsProcessed(slip.Id);
            }

            return result;
        }

        /// <summary>
        /// Returns the integer that the ExistsServiceDocument procedure puts in its output
        /// parameter for the two ids.
        /// </summary>
        public static int Exists(int poid, int pdid)
        {
            ExistsCommand result = DataPortal.Execute<ExistsCommand>(new ExistsCommand(poid, pdid));

            return result.Exists;
        }

        #region Data Portal calls

        /// <summary>
        /// RunLocal keeps creation on the client. Nothing is read, so a new object has only its
        /// field initializer values.
        /// </summary>
        [RunLocal]
        private void DataPortal_Create(Criteria criteria)
        {

        }

        /// <summary>
        /// All reads share one connection and one SQL transaction. Any failure rolls back and
        /// rethrows the original exception.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();         
                
                SqlTransaction tr = cn.BeginTransaction();
                try
                {
                    ExecuteFetch(tr, criteria);
                    tr.Commit();
                }
                catch
                {
                    tr.Rollback();
                    throw;
                }
            }
        }

        /// <summary>
        /// The header is read first and its ID replaces criteria.Id, so every later read uses the
        /// header's ID. Templates skip the transaction and tax details.
        /// </summary>
        private void ExecuteFetch(SqlTransaction tr, Criteria criteria)
        {
            FetchDocument(tr, criteria);

            if (_document == null)
                return;

            criteria.Id = _document.ID;
            
            FetchServiceDocument(tr, criteria);

            if (!_isTemplate)
                FetchTransaction(tr, criteria);

            if (!_isTemplate)
                FetchTaxDetails(tr, criteria);

            FetchTimeSlips(tr, criteria);
        }

        /// <summary>
        /// Only CommandNumber 0 sets a procedure. When the reader returns no row, _document keeps
        /// its current instance.
        /// </summary>
        private void FetchDocument(SqlTransaction tr, Criteria criteria)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                // A CommandTimeout of 0 tells ADO.NET to wait without a limit; every command in
                // this class uses it.
                cm.CommandTimeout = 0;

                switch (criteria.CommandNumber)
                {
                    case 0:  //GetDocument
                        cm.CommandText = "GetDocument";
                        cm.Parameters.AddWithValue("@DocumentID", criteria.Id);
                        break;
                }

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    if (dr.Read())
                        _document = Document.GetDocument(dr);
                }
            }
        }

        /// <summary>
        /// Reads only the first row. With no row, _transaction stays as it was, null for a newly
        /// created object.
        /// </summary>
        private void FetchTransaction(SqlTransaction tr, Criteria criteria)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "GetTransactionByDocID";
                cm.Parameters.AddWithValue("@DocumentID", criteria.Id);

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    if (dr.Read())
                        _transaction = Transaction.GetTransaction(dr, true);
                }
            }
        }

        /// <summary>
        /// Reads only the first row. With no row, _posDocument keeps the blank instance from the
        /// field initializer.
        /// </summary>
        private void FetchServiceDocument(SqlTransaction tr, Criteria criteria)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "GetServiceDocumentByDoc";
                cm.Parameters.AddWithValue("@DocumentID", criteria.Id);

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    if (dr.Read())
                        _posDocument = ServiceDocument.GetServiceDocument(dr);
                }
            }
        }

        /// <summary>
        /// The factory consumes the whole reader, so the tax list is always replaced, possibly by
        /// an empty one.
        /// </summary>
        private void FetchTaxDetails(SqlTransaction tr, Criteria criteria)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "GetSalesTaxPayableDetailsByDoc";
                cm.Parameters.AddWithValue("@DocumentID", criteria.Id);

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    _taxDetails = DocumentSalesTaxPayableDetails.GetDocumentSalesTaxPayableDetails(dr);
                }
            }
        }

        /// <summary>
        /// The slip collection is likewise replaced even when the procedure returns no rows.
        /// </summary>
        private void FetchTimeSlips(SqlTransaction tr, Criteria criteria)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "GetServiceTimeSlipsByDoc";
                cm.Parameters.AddWithValue("@DocumentID", criteria.Id);

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    _slips = ServiceTimeSlips.GetServiceTimeSlips(dr);
                }
            }
        }

        /// <summary>
        /// Insert and update both delegate to UpdateChildren inside one SQL transaction, so the
        /// header, service document, cores, slips, transaction and tax details commit or roll back
        /// together.
        /// </summary>
        protected override void DataPortal_Insert()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();

                SqlTransaction tr = cn.BeginTransaction();
                try
                {
                    UpdateChildren(tr);
                    tr.Commit();
                }
                catch
                {
                    tr.Rollback();
                    throw;
                }
            }
        }

        protected override void DataPortal_Update()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();

                SqlTransaction tr = cn.BeginTransaction();
                try
                {
                    UpdateChildren(tr);
                    tr.Commit();
                }
                catch
                {
                    tr.Rollback();
                    throw;
                }
            }
        }

        /// <summary>
        /// Saves the parts in dependency order. The header comes first so its ID can go to the
        /// service document. Settled cores are saved before and after the service document so lines
        /// and cores can take each other's new ids. The transaction and tax details, written only
        /// when settled, are then linked to saved lines through shared surrogate keys.
        /// </summary>
        private void UpdateChildren(SqlTransaction tr)
        {
            if (_document.IsNew)
                _document.Insert(tr, this);
            else
                _document.Update(tr, this);

            // Cores are saved before the lines so that each core charge or return line can take
            // its core's DatabaseId as ItemId.
            if (_posDocument.IsSettled)
            {
                _cores.Update(tr);
                foreach (ServiceDocumentDetail item in _posDocument.Items)
                {
                    if (item.LineTypeId == eLineType.eCoreReturn || item.LineTypeId == eLineType.eCoreCharge)
                    {
                        foreach (ProductCore core in _cores)
                        {
                            // A line matches a core through either its buy or its sell surrogate
                            // key; when several cores match, the last one sets ItemId.
                            if (core.gBuySurrogateKey == item.gSurrogateKey || core.gSellSurrogateKey == item.gSurrogateKey)
                            {
                                item.ItemId = core.DatabaseId;//udpated when cores saved
                            }
                        }
                    }
                }
            }

            // The header's ID is known here because the header was saved above.
            _posDocument.DocumentID = _document.ID;
            if (_posDocument.IsNew)
                _posDocument.Insert(tr, this);
            else
                _posDocument.Update(tr, this);

            // Slips being moved are left as they are. The others take the id of the complaint that
            // shares their surrogate key, known now that the service document is saved, together
            // with the header's ReferenceID.
            foreach (ServiceTimeSlip slip in _slips)
            {
                if (!slip.IsBeingMoved)
                {
                    foreach (ServiceComplaint complaint in _posDocument.Complaints)
                    {
                        if (slip.gSurrogateKey == complaint.gSurrogateKey)
                        {
                            slip.ServiceIssueID = complaint.ServicecomplaintId;
                        }
                    }

                    if (_posDocument.IsSettled)
                        slip.ROSettled = true;

                    slip.RepairOrderDocumentNumber = _document.ReferenceID;
                }
            }
            _slips.Update(tr, this);

            // Second core pass: the negative placeholders from GenerateCores are replaced with the
            // saved line's document and detail ids, and the cores are written again.
            if (_posDocument.IsSettled)
            {
                foreach (ProductCore core in _cores)
                {
                    foreach (ServiceDocumentDetail item in _posDocument.Items)
                    {
                        if (item.LineTypeId == eLineType.eCoreReturn && core.gBuySurrogateKey == item.gSurrogateKey && core.BuyposdocumentId < 0)
                        {
                            core.BuyposdocumentId = item.PosdocumentId;
                            core.BuyposdocumentdetailId = item.ServiceDocumentDetailId;
                        }

                        if (item.LineTypeId == eLineType.eCoreCharge && core.gSellSurrogateKey == item.gSurrogateKey && core.SaleposdocumentId < 0)
                        {
                            core.SaleposdocumentId = item.PosdocumentId;
                            core.SaleposdocumentdetailId = item.ServiceDocumentDetailId;
                        }
                    }
                }
                _cores.Update(tr);
            }

            // Requires _transaction to be set, either by PostServiceDocument or by the fetch.
            if (_posDocument.IsSettled)
            {
                _transaction.DocumentID = _document.ID;
                foreach (ServiceDocumentDetail item in _posDocument.Items)
                {
                    foreach (TransactionDetail transdetail in _transaction.Details)
                    {
                        if (item.gSurrogateKey == transdetail.gSurrogateKey)
                        {
                            transdetail.DocumentLineID = item.ServiceDocumentDetailId;
                            // A negative ReferencedAccountId is replaced with the line's ItemId,
                            // which for core lines is now the saved core id.
                            if (transdetail.ReferencedAccountId < 0)
                                transdetail.ReferencedAccountId = item.ItemId;
                        }
                    }
                }

                // Labor lines are linked to their transaction details in the same way as items.
                foreach (ServiceDocumentDetail item in _posDocument.Labor)
                {
                    foreach (TransactionDetail transdetail in _transaction.Details)
                    {
                        if (item.gSurrogateKey == transdetail.gSurrogateKey)
                        {
                            transdetail.DocumentLineID = item.ServiceDocumentDetailId;
                            if (transdetail.ReferencedAccountId < 0)
                                transdetail.ReferencedAccountId = item.ItemId;
                        }
                    }
                }

                if (_transaction.IsNew)
                    _transaction.Insert(tr, this);
                else
                    _transaction.Update(tr, this);

                //try to find DocumentLineID in TaxDetail
                foreach (ServiceDocumentDetail item in _posDocument.Items)
                {
                    foreach (DocumentSalesTaxPayableDetail taxdetail in _taxDetails)
                    {
                        if (item.gSurrogateKey == taxdetail.gSurrogateKey)
                        {
                            // Each tax entry takes the saved line id and the document's invoice
                            // number through the shared surrogate key.
                            taxdetail.LineitemId = item.ServiceDocumentDetailId;
                            taxdetail.InvoiceId = _posDocument.ReferenceNumber;
                        }
                    }
                }

                foreach (ServiceDocumentDetail item in _posDocument.Labor)
                {
                    foreach (DocumentSalesTaxPayableDetail taxdetail in _taxDetails)
                    {
                        if (item.gSurrogateKey == taxdetail.gSurrogateKey)
                        {
                            taxdetail.LineitemId = item.ServiceDocumentDetailId;
                            taxdetail.InvoiceId = _posDocument.ReferenceNumber;
                        }
                    }
                }

                // Tax details are written only when SaveTax was set true, even though their ids
                // were updated above.
                if (_saveTax)
                    _taxDetails.Update(tr, this);
            }
            else
            {
                // An unsettled save drops the in-memory transaction; nothing about it is written
                // here.
                _transaction = null;
            }

            // Repair orders update inventory for every eItem line on each save, and sales history
            // only once settled.
            if (_posDocument.DocumentType == eDocumentType.eServiceRepairOrder)
            {
                foreach (ServiceDocumentDetail detail in _posDocument.Items)
                {
                    if (detail.LineTypeId == eLineType.eItem)
                        _document.AddProductForUpdate(detail.ItemId, detail.Cost);
                }

                _document.UpdateInventoryNew(tr);

                if (_posDocument.IsSettled)
                    _document.UpdateSalesHistoryNew(tr);
            }
        }

        private void DataPortal_Delete(Criteria criteria)
        {
        }

        /// <summary>
        /// Output-parameter command. A NULL output arrives as DBNull, and the casts after
        /// ExecuteNonQuery would then throw, so the procedure has to set every output.
        /// </summary>
        [Serializable()]
        private class OtherAccountCommand : CommandBase
        {
            private int _locationId;
            public OtherAccountCommand(int locationid)
            {
                _locationId = locationid;
            }

            public int OtherAccountID = 0;
            public string OtherAccount = string.Empty;
            public string OtherAccountReferencedTo = string.Empty;

            protected override void DataPortal_Execute()
            {
                using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
                {
                    cn.Open();

                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cm.CommandType = System.Data.CommandType.StoredProcedure;
                        cm.CommandTimeout = 0;
                        cm.CommandText = "GetWholegoodOtherAccount";

                        cm.Parameters.AddWithValue("@LocationID", _locationId);

                        // AddWithValue only seeds the output parameter. String outputs also need a
                        // Size, 255 here, or ADO.NET rejects the command.
                        cm.Parameters.AddWithValue("@OtherAccountID", OtherAccountID);
                        cm.Parameters["@OtherAccountID"].Direction = System.Data.ParameterDirection.Output;
                        cm.Parameters["@OtherAccountID"].DbType = System.Data.DbType.Int32;

                        cm.Parameters.AddWithValue("@OtherAccount", OtherAccount);
                        cm.Parameters["@OtherAccount"].Direction = System.Data.ParameterDirection.Output;
                        cm.Parameters["@OtherAccount"].Size = 255;
                        cm.Parameters["@OtherAccount"].DbType = System.Data.DbType.String;

                        cm.Parameters.AddWithValue("@OtherAccountReferencedTo", OtherAccountReferencedTo);
                        cm.Parameters["@OtherAccountReferencedTo"].Direction = System.Data.ParameterDirection.Output;
                        cm.Parameters["@OtherAccountReferencedTo"].Size = 255;
                        cm.Parameters["@OtherAccountReferencedTo"].DbType = System.Data.DbType.String;

                        cm.ExecuteNonQuery();

                        OtherAccountID = (int)cm.Parameters["@OtherAccountID"].Value;
                        OtherAccount = (string)cm.Parameters["@OtherAccount"].Value;
                        OtherAccountReferencedTo = (string)cm.Parameters["@OtherAccountReferencedTo"].Value;
                    }
                }
            }
        }

        /// <summary>
        /// Carries the opcode, complaint, location, customer, warranty and technician ids in, and
        /// brings back in one row the opcode, rate code, accounting code, discount and technician
        /// cost values that AddLabor uses.
        /// </summary>
        [Serializable()]
        private class LaborLineDataCommand : CommandBase
        {
            public int OpCodeID;
            public int ComplaintID;
            private int LocationID;
            private int CustomerID;
            private int WarrantyID;
            private int TechnicianID;
            public int CompanyID;
            public string Opcode_ShortName = string.Empty;
            public string Opcode_Code = string.Empty;
            public decimal Opcode_CustomerStdHours = 0;
            public decimal Opcode_WarrantyStdHours = 0;
            public decimal Opcode_InternalStdHours = 0;
            public int Ratecode_ID = 0;
            public int Ratecode_TaxablestatusId = 0;
            public decimal Ratecode_CustomerCostAmt = 0;
            public string Ratecode_CustomerCostRateType = string.Empty;
            public decimal Ratecode_CustomerListAmt = 0;
            public string Ratecode_CustomerListRateType = string.Empty;
            public decimal Ratecode_CustomerTradeAmt = 0;
            public string Ratecode_CustomerTradeRateType = string.Empty;
            public decimal Ratecode_CustomerSpecial1Amt = 0;
            public string Ratecode_CustomerSpecial1RateType = string.Empty;
            public decimal Ratecode_CustomerSpecial2Amt = 0;
            public string Ratecode_CustomerSpecial2RateType = string.Empty;
            public decimal Ratecode_CustomerSpecial3Amt = 0;
            public string Ratecode_CustomerSpecial3RateType = string.Empty;
            public decimal Ratecode_WarrantyAmt = 0;
            public string Ratecode_WarrantyRateType = string.Empty;
            public decimal Ratecode_InternalAmt = 0;
            public string Ratecode_InternalRateType = string.Empty;
            public int Ratecode_CustomerlaborrevoverrideId = 0;
            public int Ratecode_WarrantylaborrevoverrideId = 0;
            public int Ratecode_InternallaborrevoverrideId = 0;
            public int Accountingcode_WarrantyCompLaborRevAcctID = 0;
            public int Accountingcode_InternalCompLaborRevAcctID = 0;
            public int Accountingcode_CustCompRetailLaborRevAcctID = 0;
            public int Accountingcode_CustCompInternalLaborRevAcctID = 0;
            public int Accountingcode_CustCompWarrantyLaborRevAcctID = 0;
            public int Accountingcode_CustCompFleetLaborRevAcctID = 0;
            public int Accountingcode_CustCompGovernmentLaborRevAcctID = 0;
            public int Accountingcode_CustCompContractLaborRevAcctID = 0;
            public int Accountingcode_CustCompOther1LaborRevAcctID = 0;
            public int Accountingcode_CustCompOther2LaborRevAcctID = 0;
            public int Accountingcode_CustCompOther3LaborRevAcctID = 0;
            public int Accountingcode_CustCompOther4LaborRevAcctID = 0;
            public int Accountingcode_CustCompOther5LaborRevAcctID = 0;
            public int Accountingcode_CustCompOther6LaborRevAcctID = 0;
            public int Customer_CustomerTypeId = 0;
            public decimal Customer_LDiscountLaborRepairOrder = 0;
            public decimal Warranty_LDiscountLaborRepairOrder = 0;
            public decimal Technician_EstHourlyCost = 0;

            public LaborLineDataCommand(int opcodeid, int complaintid, int locationid, int customerid, int warrantyid, int technicianid)
            {
                OpCodeID = opcodeid;
                ComplaintID = complaintid;
                LocationID = locationid;
                CustomerID = customerid;
                WarrantyID = warrantyid;
                TechnicianID = technicianid;
            }

            protected override void DataPortal_Execute()
            {
                using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
                {
                    cn.Open();

                    // One connection per lookup; the read is not part of any caller's transaction.
                    ExecuteFetch(cn);
                }
            }

            private void ExecuteFetch(SqlConnection cn)
            {
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = System.Data.CommandType.StoredProcedure;
                    cm.CommandTimeout = 0;
                    cm.CommandText = "ExecuteGetLaborCodes";

                    cm.Parameters.AddWithValue("@OpCodeID", OpCodeID);
                    cm.Parameters.AddWithValue("@ComplaintID", ComplaintID);
                    cm.Parameters.AddWithValue("@LocationID", LocationID);
                    cm.Parameters.AddWithValue("@CustomerID", CustomerID);
                    cm.Parameters.AddWithValue("@WarrantyID", WarrantyID);
                    cm.Parameters.AddWithValue("@TechnicianID", TechnicianID);

                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        FetchObject(dr);
                    }
                }
            }

            /// <summary>
            /// Reads one row without checking what Read returned, so an empty result makes the
            /// first Get call throw.
            /// </summary>
            private void FetchObject(SafeDataReader dr)
            {
                dr.Read();

                Opcode_ShortName = dr.GetString("Opcode_ShortName");
                Opcode_Code = dr.GetString("Opcode_Code");
                Opcode_CustomerStdHours = dr.GetDecimal("Opcode_CustomerStdHours");
                Opcode_WarrantyStdHours = dr.GetDecimal("Opcode_WarrantyStdHours");
                Opcode_InternalStdHours = dr.GetDecimal("Opcode_InternalStdHours");
                Ratecode_TaxablestatusId = dr.GetInt32("Ratecode_TaxablestatusId");
                Ratecode_ID = dr.GetInt32("Ratecode_ID");
                Ratecode_CustomerCostAmt = dr.GetDecimal("Ratecode_CustomerCostAmt");
                Ratecode_CustomerCostRateType = dr.GetString("Ratecode_CustomerCostRateType");
                Ratecode_CustomerListAmt = dr.GetDecimal("Ratecode_CustomerListAmt");
                Ratecode_CustomerListRateType = dr.GetString("Ratecode_CustomerListRateType");
                Ratecode_CustomerTradeAmt = dr.GetDecimal("Ratecode_CustomerTradeAmt");
                Ratecode_CustomerTradeRateType = dr.GetString("Ratecode_CustomerTradeRateType");
                Ratecode_CustomerSpecial1Amt = dr.GetDecimal("Ratecode_CustomerSpecial1Amt");
                Ratecode_CustomerSpecial1RateType = dr.GetString("Ratecode_CustomerSpecial1RateType");
                Ratecode_CustomerSpecial2Amt = dr.GetDecimal("Ratecode_CustomerSpecial2Amt");
                Ratecode_CustomerSpecial2RateType = dr.GetString("Ratecode_CustomerSpecial2RateType");
                Ratecode_CustomerSpecial3Amt = dr.GetDecimal("Ratecode_CustomerSpecial3Amt");
                Ratecode_CustomerSpecial3RateType = dr.GetString("Ratecode_CustomerSpecial3RateType");
                Ratecode_WarrantyAmt = dr.GetDecimal("Ratecode_WarrantyAmt");
                Ratecode_WarrantyRateType = dr.GetString("Ratecode_WarrantyRateType");
                Ratecode_InternalAmt = dr.GetDecimal("Ratecode_InternalAmt");
                Ratecode_InternalRateType = dr.GetString("Ratecode_InternalRateType");
                Ratecode_CustomerlaborrevoverrideId = dr.GetInt32("Ratecode_CustomerlaborrevoverrideId");
                Ratecode_WarrantylaborrevoverrideId = dr.GetInt32("Ratecode_WarrantylaborrevoverrideId");
                Ratecode_InternallaborrevoverrideId = dr.GetInt32("Ratecode_InternallaborrevoverrideId");
                Accountingcode_WarrantyCompLaborRevAcctID = dr.GetInt32("Accountingcode_WarrantyCompLaborRevAcctID");
                Accountingcode_InternalCompLaborRevAcctID = dr.GetInt32("Accountingcode_InternalCompLaborRevAcctID");
                Accountingcode_CustCompRetailLaborRevAcctID = dr.GetInt32("Accountingcode_CustCompRetailLaborRevAcctID");
                Accountingcode_CustCompInternalLaborRevAcctID = dr.GetInt32("Accountingcode_CustCompInternalLaborRevAcctID");
                Accountingcode_CustCompWarrantyLaborRevAcctID = dr.GetInt32("Accountingcode_CustCompWarrantyLaborRevAcctID");
                Accountingcode_CustCompFleetLaborRevAcctID = dr.GetInt32("Accountingcode_CustCompFleetLaborRevAcctID");
                Accountingcode_CustCompGovernmentLaborRevAcctID = dr.GetInt32("Accountingcode_CustCompGovernmentLaborRevAcctID");
                Accountingcode_CustCompContractLaborRevAcctID = dr.GetInt32("Accountingcode_CustCompContractLaborRevAcctID");
                Accountingcode_CustCompOther1LaborRevAcctID = dr.GetInt32("Accountingcode_CustCompOther1LaborRevAcctID");
                Accountingcode_CustCompOther2LaborRevAcctID = dr.GetInt32("Accountingcode_CustCompOther2LaborRevAcctID");
                Accountingcode_CustCompOther3LaborRevAcctID = dr.GetInt32("Accountingcode_CustCompOther3LaborRevAcctID");
                Accountingcode_CustCompOther4LaborRevAcctID = dr.GetInt32("Accountingcode_CustCompOther4LaborRevAcctID");
                Accountingcode_CustCompOther5LaborRevAcctID = dr.GetInt32("Accountingcode_CustCompOther5LaborRevAcctID");
                Accountingcode_CustCompOther6LaborRevAcctID = dr.GetInt32("Accountingcode_CustCompOther6LaborRevAcctID");
                Customer_CustomerTypeId = dr.GetInt32("Customer_CustomerTypeId");
                Customer_LDiscountLaborRepairOrder = dr.GetDecimal("Customer_LDiscountLaborRepairOrder");
                Warranty_LDiscountLaborRepairOrder = dr.GetDecimal("Warranty_LDiscountLaborRepairOrder");
                Technician_EstHourlyCost = dr.GetDecimal("Technician_EstHourlyCost");
                CompanyID = dr.GetInt32("CompanyID");
            }
        }

        /// <summary>
        /// Working total for one employee, opcode and complaint group while labor lines are
        /// reconciled. Exists is set when a slip-generated line matches the group.
        /// </summary>
        private class TimeSlipTemp
        {
            public decimal Total;
            public int EmployeeID;
            public int OpCodeID;
            public int ComplaintID;
            public bool Exists;

            public TimeSlipTemp(decimal total, int employeeid, int opcodeid, int complaintid)
            {
                Total = total;
                EmployeeID = employeeid;
                OpCodeID = opcodeid;
                ComplaintID = complaintid;
            }
        }

        /// <summary>
        /// Runs one of two procedures: the three-argument constructor looks up by product detail
        /// id, and the four-argument one by product id and location.
        /// </summary>
        [Serializable()]
        private class AccountPartCommand : CommandBase
        {
            private int _command;
            private int _productid;
            private int _locationid;
            private int _productdetailid;
            private int _custtype;
            private int _doctype;
            public int CogsAccountID = 0;
            public int RevAccountID = 0;
            public int InvAccountID = 0;
            public string CogsDesc = string.Empty;
            public string RevDesc = string.Empty;
            public string InvDesc = string.Empty;
            public decimal AvgCost = 0;

            public AccountPartCommand(int productdetailid, int custtype, int doctype)
            {
                _productdetailid = productdetailid;
                _custtype = custtype;
                _doctype = doctype;
                _command = 0; //getservicepartaccounts
            }

            public AccountPartCommand(int productid, int locationid, int custtype, int doctype)
            {
                _productid = productid;
                _locationid = locationid;
                _custtype = custtype;
                _doctype = doctype;
                _command = 1; //getservicepartaccountsbylocation
            }

            protected override void DataPortal_Execute()
            {
                using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
                {
                    cn.Open();

                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cm.CommandType = System.Data.CommandType.StoredProcedure;
                        cm.CommandTimeout = 0;

                        if (_command == 1)
                        {
                            cm.CommandText = "GetServicePartAccountsByLocation";
                            cm.Parameters.AddWithValue("@ProductID", _productid);
                            cm.Parameters.AddWithValue("@LocationID", _locationid);
                            cm.Parameters.AddWithValue("@CustType", _custtype);
                            cm.Parameters.AddWithValue("@DocType", _doctype);
                        }
                        else
                        {
                            cm.CommandText = "GetServicePartAccounts";
                            cm.Parameters.AddWithValue("@ProductDetailID", _productdetailid);
                            cm.Parameters.AddWithValue("@CustType", _custtype);
                            cm.Parameters.AddWithValue("@DocType", _doctype);
                        }
                        
                        cm.Parameters.AddWithValue("@CogsAccountID", CogsAccountID);
                        cm.Parameters["@CogsAccountID"].Direction = System.Data.ParameterDirection.Output;

                        cm.Parameters.AddWithValue("@RevAccountID", RevAccountID);
                        cm.Parameters["@RevAccountID"].Direction = System.Data.ParameterDirection.Output;

                        cm.Parameters.AddWithValue("@InvAccountID", InvAccountID);
                        cm.Parameters["@InvAccountID"].Direction = System.Data.ParameterDirection.Output;

                        cm.Parameters.AddWithValue("@CogsDesc", CogsDesc);
                        cm.Parameters["@CogsDesc"].Direction = System.Data.ParameterDirection.Output;
                        cm.Parameters["@CogsDesc"].Size = 255;
                        cm.Parameters["@CogsDesc"].DbType = System.Data.DbType.String;

                        cm.Parameters.AddWithValue("@RevDesc", RevDesc);
                        cm.Parameters["@RevDesc"].Direction = System.Data.ParameterDirection.Output;
                        cm.Parameters["@RevDesc"].Size = 255;
                        cm.Parameters["@RevDesc"].DbType = System.Data.DbType.String;

                        cm.Parameters.AddWithValue("@InvDesc", InvDesc);
                        cm.Parameters["@InvDesc"].Direction = System.Data.ParameterDirection.Output;
                        cm.Parameters["@InvDesc"].DbType = System.Data.DbType.String;
                        cm.Parameters["@InvDesc"].Size = 255;

                        // Precision 18 and scale 4 let the average cost come back with four
                        // decimal places, which ProcessItemPost then rounds to two.
                        cm.Parameters.AddWithValue("@AvgCost", AvgCost);
                        cm.Parameters["@AvgCost"].Direction = System.Data.ParameterDirection.Output;
                        cm.Parameters["@AvgCost"].Precision = 18;
                        cm.Parameters["@AvgCost"].Scale = 4;

                        cm.ExecuteNonQuery();

                        CogsAccountID = (int)cm.Parameters["@CogsAccountID"].Value;
                        RevAccountID = (int)cm.Parameters["@RevAccountID"].Value;
                        InvAccountID = (int)cm.Parameters["@InvAccountID"].Value;
                        CogsDesc = (string)cm.Parameters["@CogsDesc"].Value;
                        RevDesc = (string)cm.Parameters["@RevDesc"].Value;
                        InvDesc = (string)cm.Parameters["@InvDesc"].Value;
                        AvgCost = (decimal)cm.Parameters["@AvgCost"].Value;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the wholegood's inventory and cost accounts with descriptions.
        /// PostServiceDocument passes 0 as the document id.
        /// </summary>
        [Serializable()]
        private class AccountWholegoodCommand : CommandBase
        {
            private int WholegoodId;
            private int DocumentId;
            public int CogsAccountID = 0;
            public int RevAccountID = 0;
            public int InvAccountID = 0;
            public string CogsDesc = string.Empty;
            public string RevDesc = string.Empty;
            public string InvDesc = string.Empty;
            public decimal CogsAmount = 0;
            public decimal InvAmount = 0;

            public AccountWholegoodCommand(int wholegoodid, int documentid)
            {
                WholegoodId = wholegoodid;
                DocumentId = documentid;
            }

            protected override void DataPortal_Execute()
            {
                using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
                {
                    cn.Open();

                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cm.CommandType = System.Data.CommandType.StoredProcedure;
                        cm.CommandTimeout = 0;
                        cm.CommandText = "GetWholegoodPOSAmounts";

                        cm.Parameters.AddWithValue("@WholegoodID", WholegoodId);
                        cm.Parameters.AddWithValue("@DocumentID", DocumentId);

                        cm.Parameters.AddWithValue("@CogsAccountID", CogsAccountID);
                        cm.Parameters["@CogsAccountID"].Direction = System.Data.ParameterDirection.Output;

                        cm.Parameters.AddWithValue("@RevAccountID", RevAccountID);
                        cm.Parameters["@RevAccountID"].Direction = System.Data.ParameterDirection.Output;

                        cm.Parameters.AddWithValue("@InvAccountID", InvAccountID);
                        cm.Parameters["@InvAccountID"].Direction = System.Data.ParameterDirection.Output;

                        cm.Parameters.AddWithValue("@CogsDesc", CogsDesc);
                        cm.Parameters["@CogsDesc"].Direction = System.Data.ParameterDirection.Output;
                        cm.Parameters["@CogsDesc"].Size = 255;
                        cm.Parameters["@CogsDesc"].DbType = System.Data.DbType.String;

                        cm.Parameters.AddWithValue("@RevDesc", RevDesc);
                        cm.Parameters["@RevDesc"].Direction = System.Data.ParameterDirection.Output;
                        cm.Parameters["@RevDesc"].Size = 255;
                        cm.Parameters["@RevDesc"].DbType = System.Data.DbType.String;

                        cm.Parameters.AddWithValue("@InvDesc", InvDesc);
                        cm.Parameters["@InvDesc"].Direction = System.Data.ParameterDirection.Output;
                        cm.Parameters["@InvDesc"].DbType = System.Data.DbType.String;
                        cm.Parameters["@InvDesc"].Size = 255;

                        cm.Parameters.AddWithValue("@CogsAmount", CogsAmount);
                        cm.Parameters["@CogsAmount"].Direction = System.Data.ParameterDirection.Output;

                        cm.Parameters.AddWithValue("@InvAmount", InvAmount);
                        cm.Parameters["@InvAmount"].Direction = System.Data.ParameterDirection.Output;

                        cm.ExecuteNonQuery();

                        CogsAccountID = (int)cm.Parameters["@CogsAccountID"].Value;
                        RevAccountID = (int)cm.Parameters["@RevAccountID"].Value;
                        InvAccountID = (int)cm.Parameters["@InvAccountID"].Value;
                        CogsDesc = (string)cm.Parameters["@CogsDesc"].Value;
                        RevDesc = (string)cm.Parameters["@RevDesc"].Value;
                        InvDesc = (string)cm.Parameters["@InvDesc"].Value;
                        CogsAmount = (decimal)cm.Parameters["@CogsAmount"].Value;
                        InvAmount = (decimal)cm.Parameters["@InvAmount"].Value;
                    }
                }
            }
        }

        /// <summary>
        /// Default account set for one location, customer type, document type and credit type.
        /// Descriptions start as Default Account and are overwritten by the procedure's outputs.
        /// </summary>
        [Serializable()]
        private class AccountCommand : CommandBase
        {
            private int _customerTypeId = 0;
            private int _locationId = 0;
            private int _documentTypeId = 0;
            private int _MfgCreditTypeId = 0;

            public AccountCommand(int locationid, int customertypeid, int documenttypeid, int mfgcredittypeid)
            {
                _locationId = locationid;
                _customerTypeId = customertypeid;
                _documentTypeId = documenttypeid;
                _MfgCreditTypeId = mfgcredittypeid;
            }

            public int CashAccountID = 0;
            public string CashAccount = "Default Account";

            public int CustomerAccountID = 0;
            public string CustomerAccount = "Default Account";

            public int ContractAccountID = 0;
            public string ContractAccount = "Default Account";

            public int DepositAccountID = 0;
            public string DepositAccount = "Default Account";

            public int OtherAccountID = 0;
            public string OtherAccount = "Default Account";

            public int CostsRecoveredAccountID = 0;
            public string CostsRecoveredAccount = "Default Account";

            public int DefaultRevenueAccountID = 0;
            public int DefaultCOGSAccountID = 0;
            public int InternalAccountID = 0;
            public int WarrantyAccountID = 0;
            public int DirtyCoreAccountID = 0;
            public int TaxAccountID = 0;
            public string TaxAccount = "Default Account";
            public int CheckAccountID = 0;
            public string CheckAccount = "Default Account";
            public int MfgCreditFarmPlanAccountID = 0;
            public string MfgCreditFarmPlanAccount = "Default Account";

            /// <summary>
            /// All fourteen account ids and nine descriptions come back as output parameters from a
            /// single call.
            /// </summary>
            protected override void DataPortal_Execute()
            {
                using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
                {
                    cn.Open();

                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cm.CommandType = System.Data.CommandType.StoredProcedure;
                        cm.CommandTimeout = 0;
                        cm.CommandText = "GetServicePOSAccounts";

                        cm.Parameters.AddWithValue("@LocationID", _locationId);
                        cm.Parameters.AddWithValue("@CustomerTypeID", _customerTypeId);
                        cm.Parameters.AddWithValue("@DocumentTypeID", _documentTypeId);
                        cm.Parameters.AddWithValue("@MfgCreditTypeID", _MfgCreditTypeId);

                        cm.Parameters.AddWithValue("@CashAccountID", CashAccountID);
                        cm.Parameters["@CashAccountID"].Direction = System.Data.ParameterDirection.Output;

                        cm.Parameters.AddWithValue("@CustomerAccountID", CustomerAccountID);
                        cm.Parameters["@CustomerAccountID"].Direction = System.Data.ParameterDirection.Output;

                        cm.Parameters.AddWithValue("@DefaultRevenueAccountID", DefaultRevenueAccountID);
                        cm.Parameters["@DefaultRevenueAccountID"].Direction = System.Data.ParameterDirection.Output;

                        cm.Parameters.AddWithValue("@DefaultCOGSAccountID", DefaultCOGSAccountID);
                        cm.Parameters["@DefaultCOGSAccountID"].Direction = System.Data.ParameterDirection.Output;

                        cm.Parameters.AddWithValue("@InternalAccountID", InternalAccountID);
                        cm.Parameters["@InternalAccountID"].Direction = System.Data.ParameterDirection.Output;

                        cm.Parameters.AddWithValue("@WarrantyAccountID", WarrantyAccountID);
                        cm.Parameters["@WarrantyAccountID"].Direction = System.Data.ParameterDirection.Output;

                        cm.Parameters.AddWithValue("@DirtyCoreAccountID", DirtyCoreAccountID);
                        cm.Parameters["@DirtyCoreAccountID"].Direction = System.Data.ParameterDirection.Output;

                        cm.Parameters.AddWithValue("@TaxAccountID", TaxAccountID);
                        cm.Parameters["@TaxAccountID"].Direction = System.Data.ParameterDirection.Output;

                        cm.Parameters.AddWithValue("@CheckAccountID", CheckAccountID);
                        cm.Parameters["@CheckAccountID"].Direction = System.Data.ParameterDirection.Output;

                        cm.Parameters.AddWithValue("@MfgCreditFarmPlanAccountID", MfgCreditFarmPlanAccountID);
                        cm.Parameters["@MfgCreditFarmPlanAccountID"].Direction = System.Data.ParameterDirection.Output;

                        cm.Parameters.AddWithValue("@ContractAccountID", ContractAccountID);
                        cm.Parameters["@ContractAccountID"].Direction = System.Data.ParameterDirection.Output;

                        cm.Parameters.AddWithValue("@DepositAccountID", DepositAccountID);
                        cm.Parameters["@DepositAccountID"].Direction = System.Data.ParameterDirection.Output;

                        cm.Parameters.AddWithValue("@OtherAccountID", OtherAccountID);
                        cm.Parameters["@OtherAccountID"].Direction = System.Data.ParameterDirection.Output;

                        cm.Parameters.AddWithValue("@CostsRecoveredAccountID", CostsRecoveredAccountID);
                        cm.Parameters["@CostsRecoveredAccountID"].Direction = System.Data.ParameterDirection.Output;

                        cm.Parameters.AddWithValue("@CashAccount", CashAccount);
                        cm.Parameters["@CashAccount"].Direction = System.Data.ParameterDirection.Output;
                        cm.Parameters["@CashAccount"].Size = 255;
                        cm.Parameters["@CashAccount"].DbType = System.Data.DbType.String;

                        cm.Parameters.AddWithValue("@CheckAccount", CheckAccount);
                        cm.Parameters["@CheckAccount"].Direction = System.Data.ParameterDirection.Output;
                        cm.Parameters["@CheckAccount"].Size = 255;
                        cm.Parameters["@CheckAccount"].DbType = System.Data.DbType.String;

                        cm.Parameters.AddWithValue("@CustomerAccount", CustomerAccount);
                        cm.Parameters["@CustomerAccount"].Direction = System.Data.ParameterDirection.Output;
                        cm.Parameters["@CustomerAccount"].Size = 255;
                        cm.Parameters["@CustomerAccount"].DbType = System.Data.DbType.String;

                        cm.Parameters.AddWithValue("@TaxAccount", TaxAccount);
                        cm.Parameters["@TaxAccount"].Direction = System.Data.ParameterDirection.Output;
                        cm.Parameters["@TaxAccount"].DbType = System.Data.DbType.String;
                        cm.Parameters["@TaxAccount"].Size = 255;

                        cm.Parameters.AddWithValue("@DepositAccount", DepositAccount);
                        cm.Parameters["@DepositAccount"].Direction = System.Data.ParameterDirection.Output;
                        cm.Parameters["@DepositAccount"].Size = 255;
                        cm.Parameters["@DepositAccount"].DbType = System.Data.DbType.String;

                        cm.Parameters.AddWithValue("@ContractAccount", ContractAccount);
                        cm.Parameters["@ContractAccount"].Direction = System.Data.ParameterDirection.Output;
                        cm.Parameters["@ContractAccount"].Size = 255;
                        cm.Parameters["@ContractAccount"].DbType = System.Data.DbType.String;

                        cm.Parameters.AddWithValue("@OtherAccount", OtherAccount);
                        cm.Parameters["@OtherAccount"].Direction = System.Data.ParameterDirection.Output;
                        cm.Parameters["@OtherAccount"].Size = 255;
                        cm.Parameters["@OtherAccount"].DbType = System.Data.DbType.String;

                        cm.Parameters.AddWithValue("@CostsRecoveredAccount", CostsRecoveredAccount);
                        cm.Parameters["@CostsRecoveredAccount"].Direction = System.Data.ParameterDirection.Output;
                        cm.Parameters["@CostsRecoveredAccount"].Size = 255;
                        cm.Parameters["@CostsRecoveredAccount"].DbType = System.Data.DbType.String;

                        cm.Parameters.AddWithValue("@MfgCreditFarmPlanAccount", MfgCreditFarmPlanAccount);
                        cm.Parameters["@MfgCreditFarmPlanAccount"].Direction = System.Data.ParameterDirection.Output;
                        cm.Parameters["@MfgCreditFarmPlanAccount"].DbType = System.Data.DbType.String;
                        cm.Parameters["@MfgCreditFarmPlanAccount"].Size = 255;

                        cm.ExecuteNonQuery();

                        CashAccountID = (int)cm.Parameters["@CashAccountID"].Value;
                        CustomerAccountID = (int)cm.Parameters["@CustomerAccountID"].Value;
                        DefaultRevenueAccountID = (int)cm.Parameters["@DefaultRevenueAccountID"].Value;
                        DefaultCOGSAccountID = (int)cm.Parameters["@DefaultCOGSAccountID"].Value;
                        InternalAccountID = (int)cm.Parameters["@InternalAccountID"].Value;
                        WarrantyAccountID = (int)cm.Parameters["@WarrantyAccountID"].Value;
                        DirtyCoreAccountID = (int)cm.Parameters["@DirtyCoreAccountID"].Value;
                        TaxAccountID = (int)cm.Parameters["@TaxAccountID"].Value;
                        CheckAccountID = (int)cm.Parameters["@CheckAccountID"].Value;
                        MfgCreditFarmPlanAccountID = (int)cm.Parameters["@MfgCreditFarmPlanAccountID"].Value;
                        ContractAccountID = (int)cm.Parameters["@ContractAccountID"].Value;
                        DepositAccountID = (int)cm.Parameters["@DepositAccountID"].Value;
                        OtherAccountID = (int)cm.Parameters["@OtherAccountID"].Value;
                        CostsRecoveredAccountID = (int)cm.Parameters["@CostsRecoveredAccountID"].Value;

                        CashAccount = (string)cm.Parameters["@CashAccount"].Value;
                        CustomerAccount = (string)cm.Parameters["@CustomerAccount"].Value;
                        TaxAccount = (string)cm.Parameters["@TaxAccount"].Value;
                        CheckAccount = (string)cm.Parameters["@CheckAccount"].Value;
                        ContractAccount = (string)cm.Parameters["@ContractAccount"].Value;
                        DepositAccount = (string)cm.Parameters["@DepositAccount"].Value;
                        OtherAccount = (string)cm.Parameters["@OtherAccount"].Value;
                        CostsRecoveredAccount = (string)cm.Parameters["@CostsRecoveredAccount"].Value;
                        MfgCreditFarmPlanAccount = (string)cm.Parameters["@MfgCreditFarmPlanAccount"].Value;
                    }
                }
            }
        }

        /// <summary>
        /// Public, unlike the other commands. It returns the location's inventory suspense account
        /// id and description.
        /// </summary>
        [Serializable()]
        public class InventorySuspenseAccountCommand : CommandBase
        {
            private int _locationId = 0;

            public InventorySuspenseAccountCommand(int locationid) { _locationId = locationid; }

            public int InventorySuspenseAccountID = 0;
            public string InventorySuspenseAccount = "Default Account";

            protected override void DataPortal_Execute()
            {
                using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
                {
                    cn.Open();

                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cm.CommandType = System.Data.CommandType.StoredProcedure;
                        cm.CommandTimeout = 0;
                        cm.CommandText = "GetServiceInventorySuspenseAccount";

                        cm.Parameters.AddWithValue("@LocationID", _locationId);

                        cm.Parameters.AddWithValue("@InventorySuspenseAccountID", InventorySuspenseAccountID);
                        cm.Parameters["@InventorySuspenseAccountID"].Direction = System.Data.ParameterDirection.Output;

                        cm.Parameters.AddWithValue("@InventorySuspenseAccount", InventorySuspenseAccount);
                        cm.Parameters["@InventorySuspenseAccount"].Direction = System.Data.ParameterDirection.Output;
                        cm.Parameters["@InventorySuspenseAccount"].Size = 255;
                        cm.Parameters["@InventorySuspenseAccount"].DbType = System.Data.DbType.String;

                        cm.ExecuteNonQuery();

                        InventorySuspenseAccountID = (int)cm.Parameters["@InventorySuspenseAccountID"].Value;
                        InventorySuspenseAccount = (string)cm.Parameters["@InventorySuspenseAccount"].Value;
                    }
                }
            }
        }

        /// <summary>
        /// The procedure reports existence as an int, which Exists passes through unchanged.
        /// </summary>
        [Serializable()]
        private class ExistsCommand : CommandBase
        {
            int _poid;
            int _pdid;
            int _exists;

            public int Exists
            {
                get { return _exists; }
            }

            public ExistsCommand(int poid, int pdid)
            {
                _poid = poid;
                _pdid = pdid;
            }

            protected override void DataPortal_Execute()
            {
                using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
                {
                    cn.Open();

                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cm.CommandType = System.Data.CommandType.StoredProcedure;
                        cm.CommandTimeout = 0;
                        cm.CommandText = "ExistsServiceDocument";

                        cm.Parameters.AddWithValue("@POID", _poid);
                        cm.Parameters.AddWithValue("@PDID", _pdid);
                        cm.Parameters.AddWithValue("@Exists", _exists);
                        cm.Parameters["@Exists"].Direction = System.Data.ParameterDirection.Output;

                        cm.ExecuteNonQuery();

                        _exists = (int)cm.Parameters["@Exists"].Value;
                    }
                }
            }
        }

        /// <summary>
        /// Fetch key. ExecuteFetch overwrites Id with the header's ID, and CommandNumber selects
        /// the header procedure, where only 0 is handled.
        /// </summary>
        [Serializable()]
        private class Criteria
        {
            public int Id;
            public int DocType;
            public int CompanyId;

            public int CommandNumber;

            public Criteria(int id, int doctype, int companyid, int commandnumber)
            {
                Id = id;
                DocType = doctype;
                CompanyId = companyid;
                CommandNumber = commandnumber;
            }
        }
        #endregion
        #endregion

        #region Other Code
        /// <summary>
        /// Drops transaction details that have not been saved yet and keeps the persisted ones.
        /// _transaction must not be null.
        /// </summary>
        public void ResetTransactions()
        {
            ArrayList newdetails = new ArrayList();

            foreach (TransactionDetail item in _transaction.Details)
            {
                if (item.IsNew)
                    newdetails.Add(item);
            }

            // Removal happens after the scan so that the detail collection is not modified while
            // it is enumerated.
            foreach (TransactionDetail item in newdetails)
                _transaction.Details.Remove(item);
        }

        public void CreateToBeOrdered()
        {
        }

        /// <summary>
        /// All four reset methods do the same thing to the static field, so one call affects every
        /// instance.
        /// </summary>
        public void ResetSessionRefID()
        {
            SessionRefInvoiceID = 0;
        }

        public static void StaticResetSessionRefID()
        {
            SessionRefInvoiceID = 0;
        }

        public void ResetInvoiceNumber()
        {
            SessionRefInvoiceID = 0;
        }

        public static void StaticResetInvoiceNumber()
        {
            SessionRefInvoiceID = 0;
        }

        /// <summary>
        /// Only repair orders get a number. The header's GetInvoiceNumber receives the current
        /// number and the constant 26.
        /// </summary>
        public void SetInvoiceNumber()
        {
            if (_posDocument.DocumentType == eDocumentType.eServiceRepairOrder)
                _posDocument.ReferenceNumber = _document.GetInvoiceNumber(_posDocument.ReferenceNumber, 26);
        }

        /// <summary>
        /// Sets the header field directly, so unlike the DocumentDate setter it does not update the
        /// service document or transaction dates or rerun NoFutureDate.
        /// </summary>
        private void SetDocumentInformationForSettlement()
        {
            _document.Date = _posDocument.SettlementDate;
        }

        private void SetDocumentInformationForNonSettlement()
        {
        }

        /// <summary>
        /// Flags the header as changed and stamps every item and labor line with the header's
        /// location.
        /// </summary>
        private void SetDocumentInformation()
        {
            _document.DocumentHasChanged();

            foreach (ServiceDocumentDetail detail in _posDocument.Items)
                detail.LocationId = Document.LocationId;

            foreach (ServiceDocumentDetail detail in _posDocument.Labor)
                detail.LocationId = Document.LocationId;
        }
        #endregion

        #region Enums
        /// <summary> The zero amount reported by lines that carry no quantity or price. </summary>
        public const decimal Zero = 0M;

        /// <summary>
        /// NewServiceMaster starts with eWholegoodInvoice, TrueCopyServiceDocument produces
        /// eServiceEstimate, and eServiceRepairOrder drives inventory updates and invoice
        /// numbering.
        /// </summary>
        public enum eDocumentType : int
        {
            eNA = 0,
            eInvoice = 1,
            eSalesOrder = 2,
            eEstimate = 3,
            eWholegoodInvoice = 4,
            eWholegoodSalesOrder = 5,
            eWholegoodEstimate = 6,
            eServiceEstimate = 7,
            eServiceRepairOrder = 8,
        }

        public enum eInvoiceStatus : int
        {
            eNA = 0,
            eOpen = 1,
            ePartial = 2,
            eClosed = 3,
            eVoid = 4,
            eSettled = 5,
            eScheduled = 6,
            eEstimate = 7,
        }

        public enum eLineCategory : int
        {
            eNA = 0,
            eItem = 1,
            eMisc = 2,
            eLabor = 3,
        }

        public enum eLineStatus : int
        {
            eNA = 0,
            eOpen = 1,
            eOrdered = 2,
            eClosed = 3,
        }

        /// <summary>
        /// ProcessDetails posts only eItem, eCoreCharge, eCoreReturn and eMisc lines from Items;
        /// labor is posted from the Labor list. GenerateCores reads only core charges and core
        /// returns.
        /// </summary>
        public enum eLineType : int
        {
            eNA = 0,
            eItem = 1,
            eCoreCharge = 2,
            eCoreReturn = 3,
            eMisc = 4,
            eWholegood = 5,
            eTradeIn = 6,
            eLabor = 7,
            eComplaint = 8,
        }

        public enum eOrderStatus : int
        {
            eNA = 0,
            eToBeShipped = 1,
            eShipped = 2,
        }

        public enum ePaymentType : int
        {
            eNA = 0,
            eAccount = 1,
            eCash = 2,
            eCredit = 3,
        }

        /// <summary>
        /// eNA and eHourly share the value 0, so they compare equal.
        /// </summary>
        public enum eRateType : int
        {
            eNA = 0,
            eHourly = 0,
            eFixed = 1,
        }

        public enum eStatus : int
        {
            eNA = 0,
            eOpen = 1,
            ePartial = 2,
            eClosed = 3,
            eVoided = 4,
            eEstimate = 5,
        }
        #endregion
    }
}
