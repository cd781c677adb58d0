/*
 * Builds, posts and saves inventory transfer documents between two locations, as a dispatch (goods
 * leaving) or as a receipt (goods arriving). Each master object holds three children: a Document
 * header, a dispatch with its detail lines, and a general-ledger Transaction. The static factories
 * either build a new dispatch or append the parts to a transfer that is already open.
 * PostTransaction turns every detail into a pair of debit and credit ledger lines. On save,
 * UpdateChildren writes the header, the dispatch, the ledger and the inventory updates in that
 * order inside one SQL transaction.
 */
namespace TELLATIA.WinNetStar.Business
{    
    using System;
    using System.Collections;
    using System.Data.SqlClient;
    using Csla;
    using Csla.Data;
    using Csla.Validation;
    using System.ComponentModel;
    using System.Text;
    using System.Data.SqlTypes;

    [Serializable()]
    public class InventoryTransferDispatchMaster : BusinessBase<InventoryTransferDispatchMaster>, IMasterDocument
    {
        /// <summary>
        /// Status held by the dispatch child: dispatches are set to Shipped before posting, and
        /// receipts are set to Received. ManualDocumentReadOnly reads Open and Shipped to decide
        /// whether a closed-period document can still be edited.
        /// </summary>
        public enum eStatus
        {
            Invalid = 0,
            Open = 1,
            Shipped = 2,
            Received = 3

        }
        /// <summary>
        /// The three children start as fresh objects, so a created master can be filled in at once.
        /// Fetch replaces each one whose stored procedure returns a row, and CopyNew replaces the
        /// transaction.
        /// </summary>
        private Transaction _transaction = Transaction.NewTransaction();
        private Document _document = Document.NewDocument();
        private InventoryTransferDispatch _dispatch = InventoryTransferDispatch.NewInventoryTransferDispatch();

        /// <summary>
        /// When true, ExecuteFetch skips loading the ledger transaction, so the master keeps the
        /// empty one from its initializer.
        /// </summary>
        private bool _isTemplate = false;

        #region Static factory methods
        
        /// <summary>
        /// Creates a dispatch document and posts its transaction.
        /// </summary>
        /// <param name="CompanyID"></param>
        /// <param name="FromLocationID"></param>
        /// <param name="ToLocationID"></param>
        /// <param name="TransferParts"></param>
        /// <param name="Memo"></param>
        /// <returns></returns>
        public static InventoryTransferDispatchMaster CreateDispatch(int CompanyID, 
                                                                        int FromLocationID,
                                                                        int ToLocationID,
                                                                        ArrayList TransferParts,
                                                                        string Memo,
                                                                        ref string ErrorMessage,bool createNew,
                                                                        bool systemGenerated,bool isTransferRequest)
        {
            //Hardcoded to convert unit of cost to false.
            InventoryTransferDispatchMaster dispatch = CreateInventoryTransfer(CompanyID, FromLocationID, ToLocationID, TransferParts, Memo, false,createNew,systemGenerated,isTransferRequest,ref ErrorMessage);
            // Null means no new object was built, either because every part was appended to a
            // transfer that was already open or because the build gave nothing back; nothing is
            // posted then.
            if (dispatch == null)
            {
                return null;
            }
            // The status is set before posting so the dispatch is marked Shipped whenever it
            // already has ledger lines.
            dispatch.Dispatch.Status = InventoryTransferDispatchMaster.eStatus.Shipped;
            // Posting only fills the in-memory transaction; nothing reaches the database until
            // Save is called.
            dispatch.PostTransaction(CompanyID);

            return dispatch;
        }

        /// <summary>
        /// Creates an inventory transfer receipt document.  The receipt is placed at the
        /// tolocationid of the inventory transfer dispatch.
        /// </summary>
        /// <param name="dispatch"></param>
        /// <param name="CompanyID"></param>
        /// <returns></returns>
        public static InventoryTransferDispatchMaster CreateReceipt(InventoryTransferDispatchMaster dispatch,
                                                                        int CompanyID,
                                                                        ref string ErrorMessage)
        {
            InventoryTransferDispatchMaster receipt = null;
            
            try
            {
                
                // Each source detail gets a fresh LinkId before the copy is taken, which changes
                // the dispatch passed in even if a later step throws.
                foreach (InventoryTransferDispatchDetail d in dispatch.Dispatch.Details)
                {
                    d.LinkId = System.Guid.NewGuid();
                }

                // CopyDocument marks the clone as new and gives it an empty transaction, so the
                // receipt posts its own lines.
                receipt = CopyDocument(dispatch);
                receipt.Dispatch.IsReceipt = true;
                // Points the receipt back at the dispatch record it settles.
                receipt.Dispatch.DispatchdocumentId = dispatch.Dispatch.InventorytransferdispatchId;

                // The receipt lives at the destination location; FromlocationId is left as copied,
                // so PostTransaction still finds the clearing account of the sending location.
                receipt.Document.ChangeLocationId(dispatch.Dispatch.TolocationId);
                receipt.Document.Date = System.DateTime.Today;
                receipt.Dispatch.Status = eStatus.Received;
                // Replaces the type 46 set by the constructor, which is how receipts and
                // dispatches carry different document types.
                receipt.Document.TypeID = 47;
                receipt.PostTransaction(CompanyID);
            }
            catch (Exception e)
            {
                // Any failure in copying or posting is reported only through ErrorMessage together
                // with a null result; the exception is not rethrown.
                ErrorMessage = e.Message;
				return null;
            }
            return receipt;
        }

        /// <summary>
        /// Builds an unsaved master from a list of InventoryTransferPartList items without touching
        /// any open transfer. Every part becomes one dispatch detail, priced and accounted through
        /// AddPart.
        /// </summary>
        private static InventoryTransferDispatchMaster CreateInventoryTransferObject(int companyid,
                                                                                        int fromlocationid,
                                                                                        int tolocationid,
                                                                                        ArrayList transferparts,
                                                                                        string memo,
                                                                                        bool convertUnitOfCost,
                                                                                        bool systemGenerated,
                                                                                        bool isTransferRequest)
        {

            // Goes through the factory, so the CanAddObject check and DataPortal_Create both run.
            InventoryTransferDispatchMaster dispatch = InventoryTransferDispatchMaster.NewInventoryTransferDispatchMaster();

            dispatch.Dispatch.IsReceipt = false;
            dispatch.Dispatch.SystemGenerated = systemGenerated;
            dispatch.Dispatch.IsTransferRequest = isTransferRequest;

            // A chained assignment: the header location and the dispatch's source location both
            // get fromlocationid.
            dispatch.Document.LocationId = dispatch.Dispatch.FromlocationId = fromlocationid;
            dispatch.Dispatch.TolocationId = tolocationid;
            dispatch.Dispatch.Memo = memo;

            foreach (InventoryTransferPartList part in transferparts)
            {
                ProductItem fromProduct = ProductItem.GetProductItem(part.FromProductDetail_ID, fromlocationid, false, null, null, null);
                ProductItem toProduct = null;
                // The bool result is not checked. If no item is found at the destination,
                // toProduct keeps whatever the lookup returned, and its ProductdetailId (0 when
                // not found) becomes the destination id.
                SelectToPart(fromProduct, tolocationid, ref toProduct);

                // The inventory GL account comes from the source item's AccountSource, matched
                // against the company's source accountings; 0 when nothing matches.
                InventoryTransferDispatchDetail det = dispatch.Dispatch.AddPart(fromProduct, part.Quantity, GetInventoryAccount(fromProduct.AccountSource, companyid), convertUnitOfCost);
                det.ProductdetailToid = toProduct.ProductdetailId;
                det.CustomerorderId = part.CustomerOrderId;
                det.TransferOverrideId = part.TransferOverrideId;
                det.Memo = part.Memo;
                det.SourceSalesman = part.SourceSalesman;
                det.SourceDocumentNumber = part.SourceDocumentNumber;
                det.SourceDocumentDate = part.SourceDocumentDate;
                det.SourceDocumentType = part.SourceDocumentType;
                det.SourceReference = part.SourceReference;
                det.CustomerOrderIRLink = part.CustomerOrderIRLink;
                det.IRBillDetailId = part.IRBillDetailId;
                // Copied even when it is Guid.Empty, unlike CreateInventoryTransferDetail, which
                // copies it only when it is set.
                det.QuantityCommittedId = part.QuantityCommitted_ID;
            }
           
            return dispatch;
        }

        /// <summary>
        /// Returns a master only when a new object had to be built. When createNew is false and
        /// CheckStatus reports an open transfer for the same from/to pair and request kind, the
        /// parts are appended to that stored transfer and the result can be null.
        /// </summary>
        public static InventoryTransferDispatchMaster CreateInventoryTransfer(int companyid,
                                                                                        int fromlocationid,
                                                                                        int tolocationid,
                                                                                        ArrayList transferparts,
                                                                                        string memo,
                                                                                        bool convertUnitOfCost,bool createNew,
                                                                                        bool systemGenerated,
                                                                                        bool isTransferRequest,ref string ErrorMessage)
        {
            InventoryTransferDispatchMaster dispatch = null;
            
            try
            {
                if (createNew)
                {
                    // createNew skips the open-transfer lookup entirely.
                    return CreateInventoryTransferObject(companyid, fromlocationid, tolocationid, transferparts, memo, convertUnitOfCost, systemGenerated, isTransferRequest);
                }


                int id = 0;
                // CheckStatus fills id with the open transfer that AddDetail appends to.
                InventoryTransferDispatchUpdate.eStatus status = InventoryTransferDispatchUpdate.CheckStatus(fromlocationid, tolocationid,isTransferRequest, ref id);

                if (status == InventoryTransferDispatchUpdate.eStatus.Open)
                {
                    int added = 0;
                    foreach (InventoryTransferPartList transferpart in transferparts)
                    {
                        // Details for appending are always built without unit-of-cost conversion,
                        // whatever convertUnitOfCost says.
                        InventoryTransferDispatchDetail detail = CreateInventoryTransferDetail(companyid, fromlocationid, tolocationid, transferpart, false);
                        // Each part is appended to the already open transfer identified by id; a
                        // result of 0 stops the appends and builds a separate new transfer
                        // object from the parts not yet added.
                        int resstatus = InventoryTransferDispatchUpdate.AddDetail(detail, id, fromlocationid);
                        
                        if (resstatus == 0)
                        {
                            // GetRange starts at the part that failed. Example: with 5 parts, if
                            // AddDetail returns 0 on the third, added is 2 and GetRange(2, 3)
                            // takes parts three to five into the new object.
                            dispatch = CreateInventoryTransferObject(companyid, fromlocationid, tolocationid, transferparts.GetRange(added, transferparts.Count - added), memo, convertUnitOfCost, systemGenerated, isTransferRequest);
                            break;
                        }
                        // Counts only the parts that were appended, so it is also the index of the
                        // first part not yet handled.
                        added++;
                    }
                }
                else
                {
                    // No open transfer: all parts go into a new object.
                    dispatch = CreateInventoryTransferObject(companyid, fromlocationid, tolocationid, transferparts, memo, convertUnitOfCost, systemGenerated, isTransferRequest);
                }
            }
            catch (Exception e)
            {
                // Every exception leaves here; no error text is written to ErrorMessage in this
                // method.
                throw e;
            }

            return dispatch;
        }

        /// <summary>
        /// Builds a standalone detail, not attached to any dispatch, for AddDetail to append to an
        /// open transfer. It fills by hand the price, account and quantity that AddPart fills for
        /// new objects.
        /// </summary>
        protected static InventoryTransferDispatchDetail CreateInventoryTransferDetail(int companyid,
                                                int fromlocationid,
                                                int tolocationid,
                                                InventoryTransferPartList transferpart,
                                                bool convertUnitOfCost)
        {
			ProductItem fromProduct = ProductItem.GetProductItem(transferpart.FromProductDetail_ID, fromlocationid, false, null, null, null);
            ProductItem toProduct = null;

            InventoryTransferDispatchDetail det = InventoryTransferDispatchDetail.NewInventoryTransferDispatchDetail();

            SelectToPart(fromProduct, tolocationid, ref toProduct);

            det.ProductdetailFromid = fromProduct.ProductdetailId;
            // Example: part "A100" from vendor "XY" gives "A100-XY", and with division "D2" it
            // becomes "A100-XY-D2".
            det.ItemNumber = fromProduct.PartNumber + "-" + fromProduct.OemVendorCode;
            if (fromProduct.OemDivision != String.Empty)
            {
                det.ItemNumber += "-" + fromProduct.OemDivision;
            }

            det.ItemDescription = fromProduct.Description;
            det.BinLocation = fromProduct.PrimaryBin;
            det.GLAccountID = GetInventoryAccount(fromProduct.AccountSource, companyid);
            // UnitCost is set from the source location's average cost.
            det.UnitCost = fromProduct.AverageCost;

            // When converting, the part quantity is counted in cost units and scaled to single
            // units. Example: quantity 3 with NumOfUnitsInCost 12 gives 36. A NumOfUnitsInCost of
            // 0 is treated as 1, so the quantity stays 3 and no multiplication by zero happens.
            if (convertUnitOfCost)
            {
                decimal divideTo = 0;
                if (fromProduct.NumOfUnitsInCost == 0)
                {
                    divideTo = 1;
                }
                else
                {
                    divideTo = fromProduct.NumOfUnitsInCost;
                }

                det.Quantity = transferpart.Quantity*divideTo;

            }
            else
            {
                det.Quantity = transferpart.Quantity;
            }
            // The amount uses the quantity after conversion. Example: a unit cost of 2.50 and a
            // quantity of 36 give 90.00.
            det.Amount = det.UnitCost * det.Quantity;

            det.ProductdetailToid = toProduct.ProductdetailId;
            det.CustomerorderId = transferpart.CustomerOrderId;
            det.TransferOverrideId = transferpart.TransferOverrideId;
            det.Memo = transferpart.Memo;
            det.SourceSalesman = transferpart.SourceSalesman;
            det.SourceDocumentNumber = transferpart.SourceDocumentNumber;
            det.SourceDocumentDate = transferpart.SourceDocumentDate;
            det.SourceDocumentType = transferpart.SourceDocumentType;
            det.SourceReference = transferpart.SourceReference;
            det.CustomerOrderIRLink = transferpart.CustomerOrderIRLink;
            det.IRBillDetailId = transferpart.IRBillDetailId;

            // An empty Guid leaves the detail's own QuantityCommittedId untouched.
            if (transferpart.QuantityCommitted_ID != Guid.Empty)
            {
                det.QuantityCommittedId = transferpart.QuantityCommitted_ID;

            }

            return det;
       }

        /// <summary>
        /// This will try and get a corresponding item at the transfer location
        /// </summary>
        /// <param name="pi"></param>
        /// <param name="transferlocationid"></param>
        /// <param name="toProduct"></param>
        /// <returns>bool if found or not</returns>
        private static bool SelectToPart(ProductItem pi, int transferlocationid, ref ProductItem toProduct)
        {
            // Looks up the item with the same ProductId at the destination location.
            try
            {
                toProduct = ProductItem.GetProductItemByProductID(pi.ProductId, transferlocationid, false, null, null, null);
            }
            catch (Exception e)
            {
                // A failed lookup is written to the console and swallowed; toProduct keeps the
                // value the caller passed in, which is null for both callers here.
                System.Console.WriteLine(e.Message);
                return false;
            }

            // An id of 0 means the lookup returned no item at the destination.
            if (toProduct.ProductdetailId == 0)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Scans the company's source accountings and returns the InventoryAccountID of the first
        /// entry whose DatabaseID equals accountsourceid. Returns 0 when none match.
        /// </summary>
        private static int GetInventoryAccount(int accountsourceid, int companyid)
        {
            SourceAccountings coll = SourceAccountings.GetSourceAccountingsByCompanyID(companyid);
            int _acctId = 0;

            foreach (SourceAccounting s in coll)
            {
                if (s.DatabaseID == accountsourceid)
                {
                    _acctId = s.InventoryAccountID;
                    break;
                }
            }
            return _acctId;

        }

        #endregion

        /// <summary>
        /// Removes a detail item and the corresponding transaction detail line.
        /// </summary>
        /// <param name="detail"></param>
        public void RemoveDetail(InventoryTransferDispatchDetail detail)
        {
            // The ledger still holds this detail's lines until the loop below removes them;
            // TransBalance and Save see the change only after both steps.
            _dispatch.Details.Remove(detail);
            // Every transaction line whose DocumentLineID matches is removed, since posting
            // writes two lines per detail.
            ArrayList removeLines = new ArrayList();
            foreach (TransactionDetail t in _transaction.Details)
            {
                if (detail.InventorytransferdispatchdetailId == t.DocumentLineID)
                {
                    removeLines.Add(t);
                }
            }
            foreach (TransactionDetail t in removeLines)
            {
                _transaction.Details.Remove(t);
            }
        }

        #region Busniess Methods

        /// <summary>
        /// Makes it possible to change the locationid on a dispatch, convenient for inventory transfer
        /// receipt, because it is easier to create a "dispatch" document to create the receipt, and then
        /// change the locationid.
        /// </summary>
        public int LocationID
        {
            // Writes the header location directly, unlike CreateReceipt, which goes through
            // Document.ChangeLocationId.
            get { return _document.LocationId; }
            set { _document.LocationId = value; }
        }

        public bool IsTemplate
        {
            get { return _isTemplate; }
            set { _isTemplate = value; }
        }

        public int DocumentID
        {
            get { return _document.ID; }
        }

        /// <summary>
        /// True for any nonzero TransBalance, however small.
        /// </summary>
        public bool OutOfBalance
        {
            get
            {
                if (TransBalance == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
		/// <summary>
		/// Sums credits minus debits over every ledger line. Each posted detail adds one debit and
		/// one credit of the same amount, so a fully posted document gives 0; example: a debit of
		/// 90 and a credit of 90 give 0.
		/// </summary>
		public decimal TransBalance
		{
        	get
        	{
        		decimal balance = 0;
				foreach( TransactionDetail td in _transaction.Details)
				{
					balance -= td.AmountDebit;
					balance += td.AmountCredit;
				}
				return balance;
        	}
		}

        public bool ReadOnly
        {
            get
            {

                // Any one of the three parts being read-only makes the whole document read-only.
                return ManualDocumentReadOnly || _transaction.ReadOnly || _dispatch.ReadOnly;
            }
        }
        /// <summary>
        /// A voided document is always read-only. A document in a closed period stays editable
        /// while its dispatch is Open, or is a receipt whose status is Shipped; in every other case
        /// the header's own ReadOnly flag decides.
        /// </summary>
        private bool ManualDocumentReadOnly
        {
            get
            {
                if (_document.IsVoided)
                {
                    return true;
                }

                if (_document.InClosedPeriod)
                {
                    if (_dispatch.Status == eStatus.Open || (_dispatch.Status == eStatus.Shipped && _dispatch.IsReceipt))
                    {
                        return false;
                    }
                }

                return _document.ReadOnly;
            }
        }

        /// <summary>
        /// Voiding needs all three: the header allows it, the header has been saved, and the
        /// dispatch allows it.
        /// </summary>
        public bool Voidable
        {
            get
            {
                if( (_document.Voidable
                    && !_document.IsNew
                    && _dispatch.Voidable)

                    )
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Lists this object's broken-rule descriptions, one per line, then appends the text that
        /// each child reports, in the order header, dispatch, transaction.
        /// </summary>
        public string BrokenRules
        {
            get
            {
                StringBuilder br = new StringBuilder();

                foreach (BrokenRule br2 in BrokenRulesCollection)
                {
                    br.Append(br2.Description + Environment.NewLine);
                }
                br.Append(_document.BrokenRules);
                br.Append(_dispatch.BrokenRules);
                br.Append(_transaction.BrokenRules);

                return br.ToString();
            }
        }

        #endregion

        #region Business Properties and Methods

        public Document Document
        {
            get
            {
                // CanReadProperty with true throws instead of returning false when read access is
                // denied.
                CanReadProperty("Document", true);
                return _document;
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

        public InventoryTransferDispatch Dispatch
        {
            get
            {
                CanReadProperty("Dispatch", true);
                return _dispatch;
            }
        }
        
        /// <summary>
        /// The children are held in plain fields, so validity and dirtiness are combined here by
        /// hand; otherwise an edit to a child alone would leave the master looking clean or valid.
        /// </summary>
        public override bool IsValid
        {
            get { return base.IsValid && _document.IsValid && _dispatch.IsValid && _transaction.IsValid; }
        }

        public override bool IsDirty
        {
            get { return base.IsDirty || _document.IsDirty || _dispatch.IsDirty || _transaction.IsDirty; }
        }

        /// <summary>
        /// The document id is the identity CSLA uses for equality.
        /// </summary>
        protected override object GetIdValue()
        {
            return _document.ID;
        }

        /// <summary>
        /// PostedDate must be set from Date before the transaction copies it, or the transaction
        /// would get the old posted date. The document is flagged as changed and the transaction is
        /// marked as posted.
        /// </summary>
        private void SetDocumentInformation()
        {
            _document.DocumentHasChanged();
            _document.PostedDate = _document.Date;
            _transaction.PostedDate = _document.PostedDate;
            _transaction.DocumentDate = _document.Date;
            _transaction.IsPosted = true;
        }

        /// <summary>
        /// Posts a transaction to be used in the general ledger file.
        /// </summary>
        /// <param name="companyid"></param>
        public void PostTransaction(int companyid)
        {
            try
            {
                decimal totalAmountInventory = 0;
                ArrayList removeTransactions = new ArrayList();

                //Removes new transaction details and zeroes out the remaining ones.
                //this will prevent the duplication of GL entries.

                foreach (TransactionDetail td in _transaction.Details)
                {
                    // Lines not yet saved are dropped. Saved ones are kept but zeroed, so
                    // NewTransactionDetail can find them again by detail id and account.
                    if (td.IsNew)
                    {
                        removeTransactions.Add(td);
                    }
                    td.AmountCredit = 0.00m;
                    td.AmountDebit = 0.00m;
                }
                foreach (TransactionDetail td in removeTransactions)
                {
                    _transaction.Details.Remove(td);
                }

                GLAccounts glaccts = GLAccounts.GetGLAccountsCompany(companyid);

                SetDocumentInformation();

                GLAccount inventoryAccount = null;
                foreach (GLAccount glacc in glaccts)
                {
                    // The clearing account is the system-generated "Inventory Transfer Clearing"
                    // account of the sending location, matched without regard to case. When none
                    // exists and there is at least one detail, reading inventoryAccount throws,
                    // and the exception reaches the caller.
                    if (glacc.AccountDescription.ToUpper() == "INVENTORY TRANSFER CLEARING" && glacc.S1Location == Dispatch.FromlocationId && glacc.SystemGenerated == true)
                    {
                        inventoryAccount = glacc;
                        break;
                    }
                }

                // Receipt: credit the clearing account, then debit the destination item's
                // inventory account. Example: a detail of 90.00 gives a 90.00 credit to clearing
                // and a 90.00 debit to inventory.
                if (_dispatch.IsReceipt)
                {
                    foreach (InventoryTransferDispatchDetail detail in _dispatch.Details)
                    {
                        // Custtype 1 with a product detail id selects the GetPOSPartAccounts
                        // procedure; only InvAccountID and InvDesc are used here.
                        AccountPartCommand toCommand = DataPortal.Execute<AccountPartCommand>(new AccountPartCommand(detail.ProductdetailToid, 1));

                        NewTransactionDetail(detail, detail.ProductdetailFromid, detail.ItemNumber, inventoryAccount.DatabaseId,
                            inventoryAccount.AccountDescription, detail.Amount, (decimal)SqlDecimal.Round(detail.Quantity, 2), true);

                        NewTransactionDetail(detail, detail.ProductdetailToid, detail.ItemNumber, toCommand.InvAccountID,
                            toCommand.InvDesc, detail.Amount, (decimal)SqlDecimal.Round(detail.Quantity, 2), false);

                        totalAmountInventory += detail.Amount;
                    }
                }
                else
                {

                    // Dispatch: credit the source item's inventory account, then debit the
                    // clearing account for the same amount, the mirror image of the receipt
                    // branch.
                    foreach (InventoryTransferDispatchDetail detail in _dispatch.Details)
                    {
                        AccountPartCommand fromCommand = DataPortal.Execute<AccountPartCommand>(new AccountPartCommand(detail.ProductdetailFromid, 1));
                        // Inventory Credit

                        NewTransactionDetail(detail, detail.ProductdetailFromid, detail.ItemNumber,
                            fromCommand.InvAccountID, fromCommand.InvDesc, detail.Amount, (decimal)SqlDecimal.Round(detail.Quantity, 2), true);

                        // Inventory Transfer Clearing

                        NewTransactionDetail(detail, detail.ProductdetailFromid, detail.ItemNumber, inventoryAccount.DatabaseId,
                            inventoryAccount.AccountDescription, detail.Amount, (decimal)SqlDecimal.Round(detail.Quantity, 2), false);

                        totalAmountInventory += detail.Amount;
                    }
                }                
                // The header balance is the total of the detail amounts, not the sum of both sides
                // of the ledger.
                Document.Balance = totalAmountInventory;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Finds or creates the ledger line for one side of a detail and sets its amount on the
        /// debit or credit side. Reuse needs a saved detail (id above 0) and a line already posted
        /// to the same GL account; otherwise a new line is added.
        /// </summary>
        private TransactionDetail NewTransactionDetail(InventoryTransferDispatchDetail item, int referenceid,
                                                        string referencedesc, int glacctid, string glacctdesc, 
                                                        decimal amount, decimal quantity, bool reverse)
        {
            TransactionDetail td = null;
            if (item.InventorytransferdispatchdetailId > 0)
            {
                // An existing line is reused only for a saved detail, matched by detail id and the
                // account being posted.
                td = _transaction.Details.FindDetailByDocumentLineAccountID(item.InventorytransferdispatchdetailId, glacctid);
            }

            if (td == null)
            {
                td = _transaction.Details.AddNew();
            }
            
            td.GLAccountID = glacctid;
            td.GlAccountDescription = glacctdesc;
            // Both sides are cleared first, so a reused line never keeps an old amount on its
            // other side.
            td.AmountCredit = 0;
            td.AmountDebit = 0;

            // A reversed entry flips the sign: 90 becomes -90 and is written as a credit of 90. A
            // zero amount also falls through to the credit side, as 0.
            if (reverse)
            {
                amount *= -1;
                quantity *= -1;
            }

            td.Quantity = quantity;

            if (amount > 0)
            {
                td.AmountDebit = Math.Abs(amount);
            }
            else
            {
                td.AmountCredit = Math.Abs(amount);
            }

            td.PostedDate = _document.Date;
            // The shared surrogate key is what UpdateChildren later uses to give this line the
            // saved detail's id.
            td.gSurrogateKey = item.gSurrogateKey;
            td.ReferencedAccountDescription = referencedesc;
            td.ReferencedAccountId = referenceid;
            td.ReferenceType = Transaction.ReferenceType.ePart;

            return td;
        }

        /// <summary>
        /// Copies a document.
        /// </summary>
        /// <param name="itd"></param>
        /// <returns></returns>
        public static InventoryTransferDispatchMaster CopyDocument(InventoryTransferDispatchMaster itd)
        {
            // Clone gives a deep copy of the master and its children; CopyNew then makes that copy
            // insert as a new document.
            InventoryTransferDispatchMaster clone = itd.Clone();
            clone.CopyNew();
            return clone;
        }

        public void CopyNew()
        {
            // The master, header and dispatch are all marked new. The voided flag is cleared, and
            // the ledger is swapped for an empty one, so no old GL lines carry over.
            this.MarkNew();
            _document.CopyNew();
            _document.IsVoided = false;
            _dispatch.CopyNew();
            _transaction = Transaction.NewTransaction();
        }
        #endregion

        #region Validation Rules

        private void AddCustomRules()
        {
        }

        private void AddCommonRules()
        {
        }

        /// <summary>
        /// The constructor is private, so instances come only from the DataPortal factories. 46 is
        /// the type every new master starts with; CreateReceipt changes it.
        /// </summary>
        private InventoryTransferDispatchMaster()
        {
            _document.TypeID = 46;
        }

        /// <summary>
        /// Gets a new <see cref="InventoryTransferDispatchMaster"/>.
        /// </summary>
        public static InventoryTransferDispatchMaster NewInventoryTransferDispatchMaster()
        {
            if (!CanAddObject()) throw new System.Security.SecurityException("User not authorized to add a MasterDocument");
            // DataPortal_Create does nothing, so the new object holds only the defaults from the
            // field initializers and the constructor.
            return DataPortal.Create<InventoryTransferDispatchMaster>(new Criteria(0));
        }

        /// <summary>
        /// Gets the <see cref="InventoryTransferDispatchMaster"/> for a document.
        /// </summary>
        public static InventoryTransferDispatchMaster GetInventoryTransferDispatchMaster(int documentid)
        {
            if (!CanGetObject()) throw new System.Security.SecurityException("User not authorized to view a MasterDocument");
            
            InventoryTransferDispatchMaster itdm = DataPortal.Fetch<InventoryTransferDispatchMaster>(new Criteria(documentid));

            // Both the source and the destination item are registered with the header at the
            // line's unit cost, so a save can update inventory and average cost at both locations.
            foreach (InventoryTransferDispatchDetail det in itdm.Dispatch.Details)
            {
                itdm.Document.AddProductForUpdate(det.ProductdetailFromid, det.UnitCost);
                itdm.Document.AddProductForUpdate(det.ProductdetailToid, det.UnitCost);
            }

            return itdm;
        }

        #endregion

        #region Business Methods

        public override InventoryTransferDispatchMaster Save()
        {
            // The header is flagged as changed whenever any part is dirty, before the permission
            // checks and before the base save.
            if (IsDirty) _document.DocumentHasChanged();

            // The delete, add and edit checks run in that order; with the Can* methods below
            // returning true, none of them throws.
            if (IsDeleted && !CanDeleteObject()) throw new System.Security.SecurityException("CAN'T TOUCH THIS!");
            if (IsNew && !CanAddObject()) throw new System.Security.SecurityException("CAN'T TOUCH THIS!");
            if (!CanEditObject()) throw new System.Security.SecurityException("CAN'T TOUCH THIS!");

            return base.Save();
        }
 
        #endregion

        #region Authorization Rules

        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        protected override void AddAuthorizationRules()
        {
         
        }

        /// <summary>
        /// Each of the four permission checks returns true unconditionally.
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

        #endregion

        #region Stored Procedures
        #region Data Access

        /// <summary>
        /// The Id starts as the requested document id; ExecuteFetch overwrites it with the loaded
        /// document's id before the dispatch and transaction fetches.
        /// </summary>
        [Serializable()]
        class Criteria
        {
            public int Id;

            public Criteria(int id)
            {
                this.Id = id;
            }
        }

        [RunLocal()]
        private void DataPortal_Create(Criteria criteria)
        {
        }

        private void DataPortal_Fetch(Criteria criteria)
        {
            // All three reads share one connection and one SQL transaction; any failure rolls it
            // back and rethrows.
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlTransaction tr = cn.BeginTransaction())
                {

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
        }

        /// <summary>
        /// The header is loaded first because its id keys the other two reads. The transaction read
        /// is skipped for templates.
        /// </summary>
        private void ExecuteFetch(SqlTransaction tr, Criteria criteria)
        {
            FetchDocument(tr, criteria);

            if (_document == null)
            {
                return;
            }

            criteria.Id = _document.ID;

            FetchDispatch(tr, criteria);

            if (!_isTemplate)
            {
                FetchTransaction(tr, criteria);
            }

        }

        private void FetchDocument(SqlTransaction tr, Criteria criteria)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                // A timeout of 0 lets the command wait indefinitely.
                cm.CommandTimeout = 0;
                cm.CommandText = "GetDocument";

                cm.Parameters.AddWithValue("@DocumentID", criteria.Id);

                // Fetch document information
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    // Only the first row is read. With no row, the header keeps its initializer
                    // value instead of becoming null.
                    if ( dr.Read() )
                    {
                        _document = Document.GetDocument(dr);
                    }
                }
            }
        }

        private void FetchTransaction(SqlTransaction tr, Criteria criteria)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "GetTransactionByDocID";
                cm.Parameters.AddWithValue("@DocumentID", criteria.Id);

                // Fetch transaction
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    if (dr.Read())
                    {
                        // With no row, the empty transaction from the initializer or from CopyNew
                        // stays in place.
                        _transaction = Transaction.GetTransaction(dr, true);
                    }
                }
            }

        }

        private void FetchDispatch(SqlTransaction tr, Criteria criteria)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "GetInventoryTransferDispatchByDoc";
                cm.Parameters.AddWithValue("@DocumentID", criteria.Id);

                // Fetch dispatch
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    if (dr.Read())
                    {
                        // With no row, the dispatch stays as the empty one created by the
                        // initializer.
                        _dispatch = InventoryTransferDispatch.GetInventoryTransferDispatch(dr);
                    }
                }
            }

        }

        /// <summary>
        /// Insert and update run the same child-saving routine; each child decides for itself
        /// whether to insert or update.
        /// </summary>
        protected override void DataPortal_Insert()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlTransaction tr = cn.BeginTransaction())
                {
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

        }

        protected override void DataPortal_Update()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlTransaction tr = cn.BeginTransaction())
                {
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
        }

        /// <summary>
        /// The order matters. The header is saved first so its ID exists for the dispatch and the
        /// ledger. The dispatch is saved next so its details have ids for the ledger lines.
        /// Inventory and cost updates run last, inside the same SQL transaction.
        /// </summary>
        private void UpdateChildren(SqlTransaction tr)
        {
            if (this._document.IsNew)
            {
                this._document.Insert(tr, this);
            }
            else
            {
                this._document.Update(tr, this);
            }

            // Information Tables
            _dispatch.DocumentId = _document.ID;

            if (this._dispatch.IsNew)
            {
                this._dispatch.Insert(tr, this);
            }
            else
            {
                this._dispatch.Update(tr, this);
            }


            // Accounting Tables
            _transaction.DocumentID = _document.ID;

            // Each ledger line takes the id of the detail with the same surrogate key. The details
            // are saved by now, so new details carry their database ids. Every line is checked
            // against every detail.
            foreach (InventoryTransferDispatchDetail litd in this._dispatch.Details)
            {
                foreach (TransactionDetail td in this._transaction.Details)
                {
                    if (litd.gSurrogateKey == td.gSurrogateKey)
                    {
                        td.DocumentLineID = litd.InventorytransferdispatchdetailId;
                    }
                }
            }

            if (this._transaction.IsNew)
            {
                this._transaction.Insert(tr, this);
            }
            else
            {
                this._transaction.Update(tr, this);
            }


            // Runs after everything else is written, on the same SQL transaction, so a failure
            // here rolls back the whole save.
            _document.UpdateInventory(tr);
            _document.UpdateAverageCost(tr);
        }

        private void DataPortal_Delete(Criteria criteria)
        {
        }

        #endregion


        #region AccountPartCommand

        /// <summary>
        /// Looks up a part's account ids, their descriptions and its average cost through a stored
        /// procedure with output parameters. The two constructors choose the lookup key; this file
        /// uses only the one that takes a product detail id.
        /// </summary>
        [Serializable]
        class AccountPartCommand : CommandBase
        {
            private int _command;  // 0 - ProductDetailID
                                   // 1 - ProductID and LocationID
            private int _productid;
            private int _locationid;
            private int _productdetailid;
            private int _custtype;

            public int CogsAccountID;
            public int RevAccountID;
            public int InvAccountID;

            public String CogsDesc = string.Empty;
            public String RevDesc = string.Empty;
            public String InvDesc = string.Empty;

            public decimal AvgCost;


            public AccountPartCommand(int productdetailid, int custtype)
            {
                _productdetailid = productdetailid;
                _custtype = custtype;

                // Mode 0 makes DataPortal_Execute call GetPOSPartAccounts with the product detail
                // id.
                _command = 0;
            }

            public AccountPartCommand(int productid, int locationid, int custtype)
            {
                _productid = productid;
                _locationid = locationid;
                _custtype = custtype;

                // Mode 1 calls GetPOSPartAccountsByLocationID with a product and location pair.
                _command = 1;
            }
            
            protected override void DataPortal_Execute()
            {
                // Fetch document information
                using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
                {
                    cn.Open();

                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cm.CommandType = System.Data.CommandType.StoredProcedure;
                        cm.CommandTimeout = 0;
                        if (_command == 1)
                        {
                            cm.CommandText = "GetPOSPartAccountsByLocationID";
                            cm.Parameters.AddWithValue("@ProductID", _productid);
                            cm.Parameters.AddWithValue("@LocationID", _locationid);
                        }
                        else
                        {
                            cm.CommandText = "GetPOSPartAccounts";
                            cm.Parameters.AddWithValue("@ProductDetailID", _productdetailid);
                        }

                        // Every output parameter is registered with its field's current value; the
                        // string outputs need an explicit size of 255 so their returned values are
                        // not cut short.
                        cm.Parameters.AddWithValue("@CustType", _custtype);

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

                        cm.Parameters.AddWithValue("@AvgCost", AvgCost);
                        cm.Parameters["@AvgCost"].Direction = System.Data.ParameterDirection.Output;
                        // AvgCost is declared as decimal(18,4) to match the procedure's output.
                        cm.Parameters["@AvgCost"].Precision = 18;
                        cm.Parameters["@AvgCost"].Scale = 4;


                        cm.ExecuteNonQuery();

                        // The results are cast directly, so every output must come back non-null;
                        // a DBNull value would throw InvalidCastException.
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

        #endregion

        #endregion

    
    }
}
