/*
 * Combines a document header, an inventory transfer and its accounting transaction into one
 * editable object that is loaded and saved as a unit. PostTransaction rebuilds the transaction
 * lines from the transfer lines, with one credit for the source item and one debit for the
 * destination item per transfer line, tied by a shared surrogate key. The balance properties
 * compare the two sides. Fetch reads the document first and uses its ID to read the transfer and
 * then the transaction. Save writes document, transfer and transaction in that order inside one
 * SQL transaction.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Csla;
using Csla.Data;
using TELLATIA.WinNetStar.Business;
using System.Collections;

namespace TELLATIA.WinNetStar.Business
{

    /// <summary>
    /// ITDocument Business Class
    /// </summary>
    [Serializable()]
    public class ITDocument : BusinessBase<ITDocument>, IMasterDocument
    {

        #region Business Methods

        //declare members
        private Transaction _transaction = Transaction.NewTransaction();
        /// <summary>
        /// Each part starts as a new, empty object. A fetch replaces a part only when its stored
        /// procedure returns a row, so a part with no stored row stays new.
        /// </summary>
        private InventoryTransfer _inventoryTransfer = InventoryTransfer.NewInventoryTransfer();
        private Document _document = Document.NewDocument();

        /// <summary>
        /// When set, fetch skips reading the transaction, and save skips the transaction and the
        /// inventory and average-cost updates.
        /// </summary>
        private bool _isTemplate;

        //declare the IMasterDocument properties

        public int LocationID
        {
            get
            {

                return _document.LocationId;
            }
            // Writes the location to both the document and the transfer so the two agree. The
            // getter reads only the document.
            set
            {
                _document.LocationId = value;
                _inventoryTransfer.LocationId = value;
            }

        }

        public bool IsTemplate
        {
            get { return _isTemplate; }
            set { _isTemplate = value; }
        }

        public int DocumentID
        {
            get
            {
                return _document.ID;
            }
        }

        public bool ReadOnly
        {
            get
            {
                // True once the transfer is no longer new, that is after it has been saved or
                // fetched. Also true when any of the three parts reports read-only. A stored
                // transfer therefore always reports read-only.
                return _document.ReadOnly || _transaction.ReadOnly || _inventoryTransfer.ReadOnly || !_inventoryTransfer.IsNew;
            }
        }

        [System.ComponentModel.DataObjectField(true, false)]
        public int Id
        {
            get
            {
                // With the second argument true, CSLA throws instead of returning false when
                // reading the property is not allowed.
                CanReadProperty("Id", true);
                return _document.ID;
            }
        }

        public string BrokenRules
        {
            get
            {
                // Lists this object's own rule descriptions one per line, then appends the
                // broken-rule text supplied by the document, the transfer and the transaction, in
                // that order.
                StringBuilder sb = new StringBuilder();
                foreach (Csla.Validation.BrokenRule rule in this.BrokenRulesCollection)
                {
                    sb.Append(rule.Description + Environment.NewLine);
                }
                sb.Append(_document.BrokenRules);
                sb.Append(_inventoryTransfer.BrokenRules);
                sb.Append(_transaction.BrokenRules);
                return sb.ToString();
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

        public Transaction Transaction
        {
            get
            {
                CanReadProperty("Transaction", true);
                return _transaction;
            }
        }

        public InventoryTransfer InventoryTransfer
        {
            get
            {
                CanReadProperty("InventoryTransfer", true);
                return _inventoryTransfer;
            }
        }

        public override bool IsValid
        {
            get
            {
                // Valid only when this object and all three parts are valid, so a broken rule in
                // any part blocks Save.
                return base.IsValid && _transaction.IsValid && _inventoryTransfer.IsValid && _document.IsValid;
            }
        }

        public override bool IsDirty
        {
            get
            {
                // Dirty when this object or any part has changed, so Save still sees an edit made
                // only inside one part.
                return base.IsDirty || _transaction.IsDirty || _inventoryTransfer.IsDirty || _document.IsDirty;
            }
        }

        protected override object GetIdValue()
        {
            // The document ID serves as this object's identity, so two unsaved documents, both
            // with the default ID, share one identity value.
            return _document.ID;
        }

        //declare non IMaterDocumentProperties
        public bool OutOfBalance
        {
            get
            {
                // Out of balance when credits and debits differ, or when the transfer total
                // differs from the debit total. Example: one transfer line of 12.347 posts a 12.35
                // credit and a 12.35 debit, so TransBalance is 0 and ITBalance equals TransDebit
                // at 12.35. A line of -12.347 instead posts the 12.35 debit on the from item and
                // the 12.35 credit on the to item. That leaves ITBalance at -12.35 against
                // TransDebit 12.35, so the document reads out of balance.
                if (this.TransBalance != 0.00M || this.ITBalance != this.TransDebit)
                {
                    return true;
                }
                return false;

            }
        }

        public decimal ITBalance
        {
            get
            {
                // Each amount is rounded to two places before summing, the same rounding
                // PostTransaction posts with, so the totals can be compared exactly. Example:
                // 1.004 and 2.006 add 1.00 and 2.01 for 3.01.
                decimal sum = 0;


                foreach (InventoryTransferDetail detail in _inventoryTransfer.Details)
                {           
                    //for now balance is amount only
                    sum += (decimal)SqlDecimal.Round(detail.Amount, 2);
                }

                return sum;
            }
        }

        public decimal TransDebit
        {
            get
            {

                // Sums only the debit column across all transaction lines, including lines whose
                // amounts PostTransaction zeroed.
                decimal sum = 0;


                foreach (TransactionDetail detail in _transaction.Details)
                {
                    sum += detail.AmountDebit;
                }
                return sum;
            }
        }

        public decimal TransBalance
        {
            get
            {

                // Credits minus debits, zero when the sides match. Example: debits of 12.35 and
                // credits of 12.35 give 0, and one extra 1.00 credit gives 1.00.
                decimal sum = 0;
                foreach (TransactionDetail detail in _transaction.Details)
                {

                    sum = sum - detail.AmountDebit;
                    sum = sum + detail.AmountCredit;
                }
                return sum;
            }
        }



        //transaction management

        public void PostTransaction()
        {

            //similar to a customer receipt
            //create the transaction, if blank, one doesn't exist yet.

            ArrayList removedtrans = new ArrayList();

            // Lines never saved are collected for removal, and every line's amounts are zeroed. A
            // stored line that is not reused below is therefore kept but carries no amount.
            foreach (TransactionDetail detail in _transaction.Details)
            {
                //make a note/remove any details that are new so they don't conflict in the postback
                if (detail.IsNew)
                {
                    removedtrans.Add(detail);
                }

                detail.AmountCredit = 0.00M;
                detail.AmountDebit = 0.00M;

            }

            // Removal runs after the loop because removing from the collection while enumerating
            // it would break the enumeration.
            foreach (TransactionDetail detail in removedtrans)
            {
                _transaction.Details.Remove(detail);
            }


            //pass down the necessary info
            _document.PostedDate = _document.Date;
            // The transfer and the transaction take their dates from the document, so all parts
            // share one posting date equal to the document date.
            _inventoryTransfer.PostedDate = _document.PostedDate;
            _inventoryTransfer.DocumentDate = _document.Date;

            // The transaction is flagged as posted every time lines are rebuilt, whatever its
            // earlier state.
            _transaction.IsPosted = true;
            _transaction.PostedDate = _document.PostedDate;
            _transaction.DocumentDate = _document.PostedDate;

            //now reposition all items to reflect the credits and debits of the transfer
            int surrogateKey = 1;

            // Each transfer line yields a credit line for the from item and a debit line for the
            // to item, sharing one surrogate key (1, 2, 3, ...).
            foreach (InventoryTransferDetail detail in this._inventoryTransfer.Details)
            {
                // Each transfer line receives the shared dates and the surrogate key its two
                // transaction lines will carry. Example: three transfer lines use keys 1, 2 and 3
                // and yield six transaction lines, new or reused.
                detail.DocumentDate = this._inventoryTransfer.DocumentDate;
                detail.PostedDate = this._inventoryTransfer.PostedDate;
                detail.SurrogateKey = surrogateKey;

                // The credit call for the from item runs before the debit call for the to item.
                // The merge logic in NewTransactionDetail relies on this order when both sides use
                // the same GL account.
                NewTransactionDetail(detail, detail.ItemNumberFrom, detail.ItemNumberFromConcat, detail.GLAccountIDFrom, detail.GLAccountDescFrom, (decimal)SqlDecimal.Round(detail.Amount, 2), detail.QuantityFrom, surrogateKey, true);//show up as crediting the from item (it is going down) 
                NewTransactionDetail(detail, detail.ItemNumberTo, detail.ItemNumberToConcat, detail.GLAccountIDTo, detail.GLAccountDescTo, (decimal)SqlDecimal.Round(detail.Amount, 2), detail.QuantityTo, surrogateKey, false); //show up as debiting the to item (it is going up)   
                surrogateKey++;  // up the surrogate key        
            }


        }

        /// <summary>
        /// Reuses or adds one transaction line for one side of a transfer line and fills it in.
        /// When reverse is set, amount and quantity are negated; a positive result then goes to
        /// AmountDebit and anything else, zero included, to AmountCredit. Example: amount 12.35 and
        /// quantity 4 with reverse true become -12.35 and -4, giving AmountCredit 12.35 and
        /// quantity -4. With reverse false the same values give AmountDebit 12.35 and quantity 4.
        /// </summary>
        private TransactionDetail NewTransactionDetail(InventoryTransferDetail item, int referenceid, string referencename, int glaccountid, string glaccountdesc, decimal amount, decimal quantity, int surrogatekey, bool reverse)
        {


            TransactionDetail newdetail = null;

            //attempt to merge with an existing line for the same detail and account
            if (item.ITDetailID > 0)
            {
                // Only a transfer line already saved, with an ITDetailID above zero, can match
                // stored transaction lines. Those lines carry the ITDetailID as their
                // DocumentLineID once UpdateChildren has run.
                newdetail = this._transaction.Details.FindDetailByDocumentLineAccountID(item.ITDetailID, glaccountid);
                // On the debit side, when the from and to GL accounts are equal, the lookup would
                // return the line the credit call just filled for this transfer line. A different
                // line with the same line ID and account is sought instead, and a new one is added
                // below if none exists.
                if (!reverse && newdetail != null && item.GLAccountIDFrom == glaccountid)
                {
                    newdetail = FindOtherTransactionDetail(item.ITDetailID, glaccountid, newdetail);
                }
            }

            //if not, create a new one
            if (newdetail == null)
            {
                newdetail = this._transaction.Details.AddNew();

            }

            // Both amounts are cleared before one side is set, so a reused line never keeps both a
            // debit and a credit.
            newdetail.GLAccountID = glaccountid;
            newdetail.GlAccountDescription = glaccountdesc;
            newdetail.AmountCredit = 0.00M;
            newdetail.AmountDebit = 0.00M;

            //if the detail is structured for crediting, reverse
            if (reverse)
            {
                amount = 0 - amount;
                quantity = 0 - quantity;
            }

            //commit the quantity in
            newdetail.Quantity = quantity;

            if (amount > 0.00M)
            {
                newdetail.AmountDebit = Math.Abs(amount);
            }
            else
            {
                newdetail.AmountCredit = Math.Abs(amount);
            }
            // Each line is stamped with the document date, its surrogate key, and a part reference
            // naming the item it moves.
            newdetail.PostedDate = this._document.Date;
            newdetail.SurrogateKey = surrogatekey;
            newdetail.ReferencedAccountDescription = referencename;
            newdetail.ReferencedAccountId = referenceid;
            newdetail.ReferenceType = Transaction.ReferenceType.ePart;

            return newdetail;
        }

        private TransactionDetail FindOtherTransactionDetail(int documentlineid, int glaccountid, TransactionDetail taken)
        {
            // Linear scan returning the first line, other than taken by reference, with the given
            // document line ID and account, or null when no such line exists.
            foreach (TransactionDetail detail in this._transaction.Details)
            {
                if (!object.ReferenceEquals(detail, taken) && detail.DocumentLineID == documentlineid && detail.GLAccountID == glaccountid)
                {
                    return detail;
                }
            }
            return null;
        }



        private void AddCustomRules()
        {

        }

       

        private void AddCommonRules()
        {

        }

        #endregion

        #region Validation Rules

        protected override void AddBusinessRules()
        {
            
            AddCommonRules();
            AddCustomRules();
        }

        #endregion

        #region Authorization Rules

        protected override void AddAuthorizationRules()
        {
           
        }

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

        #region Factory Methods
        // factory methods only allow creation through factory 
        // methods in the parent class, prevent other from creating this type

        private ITDocument()
        { /* require use of factory methods */

        }

        //Add Session Reference ID Functions
        static int SessionRefID = 0;

        public void ResetSessionRefID()
        {
            // The counter is static, so clearing it affects every ITDocument in the application
            // domain, not only this instance.
            SessionRefID = 0;
        }

        /// <summary>
        /// Query method that creates a new ITDocument.  This method asserts security.
        /// </summary>
        /// <returns></returns>
        public static ITDocument NewITDocument()
        {
            if (!CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a MasterDocument");

            // An ID of 0 marks that no stored document is wanted. The RunLocal DataPortal_Create
            // has an empty body, so the new object keeps its field-initialized parts.
            ITDocument obj = DataPortal.Create<ITDocument>(new Criteria(0, 0, 0, 0));
            obj.ResetSessionRefID();
            return obj;
        }

        /// <summary>
        /// Builds a new, unsaved copy of another transfer. It copies header fields, and for each
        /// line copies item, description, pricing-unit, quantity and GL account fields into a
        /// freshly added line. The transaction is not copied, so the copy has no transaction lines
        /// until PostTransaction builds them.
        /// </summary>
        public static ITDocument NewITDocument(ITDocument baseIT)
        {
            if (!CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a MasterDocument");

            ITDocument newitdocument = DataPortal.Create<ITDocument>(new Criteria(0, 0, 0, 0));

            newitdocument.Document.TypeID = baseIT.Document.TypeID;
            newitdocument.Document.LocationId = baseIT.Document.LocationId;
            newitdocument.Document.Balance = baseIT.Document.Balance;

            newitdocument.InventoryTransfer.Memo = baseIT.InventoryTransfer.Memo;
            newitdocument.InventoryTransfer.LocationId = baseIT.InventoryTransfer.LocationId;
            newitdocument.InventoryTransfer.FromLocationID = baseIT.InventoryTransfer.FromLocationID;
            newitdocument.InventoryTransfer.ToLocationID = baseIT.InventoryTransfer.ToLocationID;

            foreach (InventoryTransferDetail detail in baseIT.InventoryTransfer.Details)
            {
                InventoryTransferDetail newdetail = newitdocument.InventoryTransfer.Details.AddNew();

                newdetail.ItemNumberFrom = detail.ItemNumberFrom;
                newdetail.ItemDescriptionFrom = detail.ItemDescriptionFrom;
                newdetail.NumOfPricingUnitsIncludedInCostFrom = detail.NumOfPricingUnitsIncludedInCostFrom;
                newdetail.QuantityFrom = detail.QuantityFrom;
                newdetail.UnitCostFrom = detail.UnitCostFrom;
                newdetail.ItemNumberFromConcat = detail.ItemNumberFromConcat;
                newdetail.GLAccountIDFrom = detail.GLAccountIDFrom;
                newdetail.GLAccountDescFrom = detail.GLAccountDescFrom;
                newdetail.ItemNumberTo = detail.ItemNumberTo;
                newdetail.ItemDescriptionTo = detail.ItemDescriptionTo;
                newdetail.NumOfPricingUnitsIncludedInCostTo = detail.NumOfPricingUnitsIncludedInCostTo;
                newdetail.QuantityTo = detail.QuantityTo;
                newdetail.ItemNumberToConcat = detail.ItemNumberToConcat;
                newdetail.GLAccountIDTo = detail.GLAccountIDTo;
                newdetail.GLAccountDescTo = detail.GLAccountDescTo;
            }

            //return the new IT
            return newitdocument;
        }

        /// <summary>
        /// Query method that gets an ITDocument when provided with its ID.  This method asserts security.
        /// </summary>
        /// <param name="id">ID of the ITDocument to fetch</param>
        /// <returns></returns>
        public static ITDocument GetITDocument(int id)
        {
            // Criteria command number 0 selects the GetDocument procedure, and the ID is passed as
            // @DocumentID.
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a ITDocument");

            return DataPortal.Fetch<ITDocument>(new Criteria(id, 0, 0, 0));
        }


        #endregion

        #region Save Override

        #endregion

        #region Data Access
        public override ITDocument Save()
        {
            // Every save copies the document date into the posted date before the permission
            // checks run. base.Save then routes to DataPortal_Insert or DataPortal_Update
            // depending on IsNew.
            if (IsDirty)
                _document.DocumentHasChanged();

            _document.PostedDate = _document.Date;
            if (IsDeleted && !CanDeleteObject())
                throw new System.Security.SecurityException("User not authorized to remove a ITDocument");

            if (IsNew && !CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a ITDocument");
            if (!CanEditObject())
                throw new System.Security.SecurityException("User not authorized to update a ITDocument");


            return base.Save();
        }

        #endregion

        #region DataPortalHooks

        /// <summary>
        /// RunLocal has CSLA run this create on the calling side without a server round trip, and
        /// nothing is read from the database.
        /// </summary>
        [RunLocal()]
        private void DataPortal_Create(Criteria criteria)
        {

        }

        /// <summary>
        /// All three reads share one connection and one SQL transaction. Any exception rolls back
        /// and is rethrown unchanged to the caller.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {

            //not a read only object, simple data reader and clsd line_data reader

            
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
        /// Reads the document first, because both later lookups key on the document ID it holds. It
        /// then reads the transfer and, unless the template flag is set, the transaction.
        /// </summary>
        private void ExecuteFetch(SqlTransaction tr, Criteria criteria)
        {
            //basictransactions provides the blueprints to fetch these objects
            //first fetch the document

            FetchDocument(tr, criteria);
            //exit out of no document exist
            if (_document == null)
                return;

            //apply new id, to fetch sequel objects
            criteria.Id = _document.ID;

            FetchInventoryTransfer(tr, criteria);

            //exit out of the method, it is a template, doesn't need transaction and meta data
            if (_isTemplate)
                return;

            FetchTransaction(tr, criteria);

        }

        private void FetchDocument(SqlTransaction tr, Criteria criteria)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                // A timeout of 0 lets the command wait without limit.
                cm.CommandTimeout = 0;

                int cmlevel = criteria.CommandNumber;

                
                // Command number 0 is the only case that sets a command, namely GetDocument keyed
                // by the criteria ID.
                if (cmlevel == 0)
                {
                    cm.CommandText = "GetDocument";
                    cm.Parameters.AddWithValue("@DocumentID", criteria.Id);
                }

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    // Only the first returned row is used. With no row, _document keeps the empty
                    // document from its initializer.
                    if (dr.Read())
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

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    // Only the first row is used. With no row, the transaction stays the new one
                    // from the field initializer, so a later save inserts it.
                    if (dr.Read())
                    {
                        _transaction = Transaction.GetTransaction(dr, true);
                    }
                }
            }
        }

        private void FetchInventoryTransfer(SqlTransaction tr, Criteria criteria)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;

                cm.CommandText = "GetInventoryTransferByDoc";

                cm.Parameters.AddWithValue("@DocumentID", criteria.Id);

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    // Only the first row is used. With no row, the transfer stays new, which also
                    // makes ReadOnly false.
                    if (dr.Read())
                    {
                        _inventoryTransfer = InventoryTransfer.GetInventoryTransfer(dr, true);
                    }
                }
            }
        }


        /// <summary>
        /// Insert and update do the same work. UpdateChildren runs inside one connection and SQL
        /// transaction, which is committed on success and rolled back with the exception rethrown
        /// on failure.
        /// </summary>
        protected override void DataPortal_Insert()
        {
            //objects are the same here, update and insert the same.
            //begin transaction
           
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

            //done update the children
        }

        protected override void DataPortal_Update()
        {
           

            // Same flow as DataPortal_Insert; UpdateChildren picks insert or update for each part
            // by its own IsNew flag.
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
        /// Writes the parts in dependency order. The document goes first so its ID exists, then the
        /// transfer tagged with that ID, then, for non-templates, the transaction followed by the
        /// inventory and average-cost updates, all through the same SQL transaction.
        /// </summary>
        private void UpdateChildren(SqlTransaction tr)
        {
            //update the document first to get document.id
            if (this._document.IsNew)
            {
                _document.Insert(tr, this);
            }
            else
            {
                _document.Update(tr, this);
            }

            //insert/update the IT w/document id
            _inventoryTransfer.DocumentID = this._document.ID;

            if (this._inventoryTransfer.IsNew)
            {
                _inventoryTransfer.Insert(tr, this);
            }
            else
            {
                _inventoryTransfer.Update(tr, this);

            }

            // Templates stop after the transfer, so no transaction, inventory or average-cost
            // write happens for them.
            if (!_isTemplate)
            {

                _transaction.DocumentID = _document.ID;

                //updating line details ids will help grab the exact line to edit in case there is more than one account assigned for the same detail
                foreach (InventoryTransferDetail itdetail in _inventoryTransfer.Details)
                {
                    // Each transfer line's surrogate key matches its two transaction lines, which
                    // take the transfer line's ITDetailID as DocumentLineID. This runs after the
                    // transfer is written. Example: a transfer line with key 2 and ITDetailID 57
                    // gives both its credit and its debit line DocumentLineID 57, the value
                    // NewTransactionDetail later matches on.
                    foreach (TransactionDetail trndetail in _transaction.Details)
                    {
                        if (itdetail.SurrogateKey == trndetail.SurrogateKey)
                        {
                            trndetail.DocumentLineID = itdetail.ITDetailID;
                        }
                    }
                }

                //insert/update the transaction w/id
                if (_transaction.IsNew)
                {
                    _transaction.Insert(tr, this);
                }
                else
                {
                    _transaction.Update(tr, this);
                }

                //update the inventory quantities based on posted/unposted etc
                _document.UpdateInventory(tr);
                // Both run after the transaction lines are written and inside the same SQL
                // transaction, so a failure here also rolls back the earlier writes.
                _document.UpdateAverageCost(tr);
            }


        }

        private void DataPortal_Delete(Criteria criteria)
        {

        }



        #endregion

        #region Criteria

        /// <summary>
        /// Serializable so the data portal can pass it to the fetch. Id starts as the requested
        /// document ID and is overwritten with the loaded document's ID during the fetch.
        /// </summary>
        [Serializable()]
        private class Criteria
        {
            /// <summary>
            /// ID value of the ITDocument to fetch
            /// </summary>
            public int Id;
            public int DocType;
            public int CompanyId;
            public int CommandNumber;

            public Criteria(int id, int doctype, int companyid, int commandnumber)
            {
                this.Id = id;
                this.DocType = doctype;
                this.CompanyId = companyid;
                this.CommandNumber = commandnumber;
            }

        }
        #endregion
    }
}
