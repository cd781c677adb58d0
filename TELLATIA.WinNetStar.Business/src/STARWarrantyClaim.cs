/*
 * Holds one warranty claim's codes and descriptions plus four child lists of parts, labor lines,
 * components and replacement serial numbers, which ProcessRepairOrderBOD writes into a
 * WarrantyClaim element. The constructor creates all four lists so serialization can iterate them
 * without null checks, while CausalItem stays null until AddWarrantyClaim or the caller sets it.
 * ActualLaborHoursTotal is derived from LaborList on every read.
 */
using System.ComponentModel;

namespace TELLATIA.WinNetStar.Business
{
    public class STARWarrantyClaim
    {
        #region Data Members
        /// <summary>
        /// Required when serialized; it is also copied over JobNumber, OperationID and
        /// OperationName.
        /// </summary>
        string _claimNumber;
        string _claimType;
        string _accessoryClaimType;
        string _defectCode;
        /// <summary>
        /// Dereferenced during serialization, so it must be set before GenerateXML runs.
        /// </summary>
        StarItem _causalItem;
        string _warrantyProgramCode;
        string _authorizationNumber;
        /// <summary>
        /// When it contains a hyphen, serialization trims it and keeps only its first character,
        /// storing the result back here.
        /// </summary>
        string _causeCode;
        string _causeDescription;
        string _complaintDescription;
        string _correctionDescription;
        string _failureCode;
        string _serviceTechnician;
        string _jobNumber;
        string _operationID;
        string _operationName;
        string _serviceIssue;
        string _status;
        BindingList<StarItem> _itemList;
        BindingList<STARLaborItem> _laborList;
        BindingList<STARComponentItem> _componentList;
        /// <summary>
        /// During serialization, the first entry's ItemID is overwritten with the causal item's ID
        /// when that ID is present.
        /// </summary>
        BindingList<STARItemReplacement> _replacmentItemList;
        #endregion
        #region Properties

        public string ClaimNumber
        {
            get { return _claimNumber; }
            set { _claimNumber = value; }
        }
        public string ClaimType
        {
            get { return _claimType; }
            set { _claimType = value; }
        }
        public string AccessoryClaimType
        {
            get { return _accessoryClaimType; }
            set { _accessoryClaimType = value; }
        }
        public string DefectCode
        {
            get { return _defectCode; }
            set { _defectCode = value; }
        }
        public string WarrantyProgramCode
        {
            get { return _warrantyProgramCode; }
            set { _warrantyProgramCode = value; }
        }
        public string AuthorizationNumber
        {
            get { return _authorizationNumber; }
            set { _authorizationNumber = value; }
        }
        public StarItem CausalItem
        {
            get { return _causalItem; }
            set { _causalItem = value; }
        }
        public string CauseCode
        {
            get { return _causeCode; }
            set { _causeCode = value; }
        }
        public string CauseDescription
        {
            get { return _causeDescription; }
            set { _causeDescription = value; }
        }
        public string ComplaintDescription
        {
            get { return _complaintDescription; }
            set { _complaintDescription = value; }
        }
        public string CorrectionDescription
        {
            get { return _correctionDescription; }
            set { _correctionDescription = value; }
        }
        public string FailureCode
        {
            get { return _failureCode; }
            set { _failureCode = value; }
        }
        /// <summary>
        /// Read-only and recomputed on each access, so it always reflects the current LaborList.
        /// </summary>
        public decimal ActualLaborHoursTotal 
        {
            get { return  GetActualLaborHours(); }
        }
        public string ServiceTechnician
        {
            get { return _serviceTechnician; }
            set { _serviceTechnician = value; }
        }
        public string JobNumber
        {
            get { return _jobNumber; }
            set { _jobNumber = value; }
        }
        public string OperationID
        {
            get { return _operationID; }
            set { _operationID = value; }
        }
        public string OperationName
        {
            get { return _operationName; }
            set { _operationName = value; }
        }
        public string ServiceIssue
        {
            get { return _serviceIssue; }
            set { _serviceIssue = value; }
        }
        public string Status
        {
            get { return _status; }
            set { _status = value; }
        } 
        public BindingList<StarItem> ItemList
        {
            get { return _itemList; }
            set { _itemList = value; }
        }
        public BindingList<STARLaborItem> LaborList
        {
            get { return _laborList; }
            set { _laborList = value; }
        }
        public BindingList<STARComponentItem> ComponentList
        {
            get { return _componentList; }
            set { _componentList = value; }
        }
        public BindingList<STARItemReplacement> ReplacementItemList
        {
            get { return _replacmentItemList; }
            set { _replacmentItemList = value; }
        }
        #endregion
        #region Business Methods

        /// <summary>
        /// Every list starts empty but non-null; assigning null to any of them later breaks the
        /// foreach loops used in serialization.
        /// </summary>
        public STARWarrantyClaim()
        {
            this.ItemList = new BindingList<StarItem>();
            this.LaborList = new BindingList<STARLaborItem>();
            this.ComponentList = new BindingList<STARComponentItem>();
            this.ReplacementItemList = new BindingList<STARItemReplacement>();
        }

        /// <summary>
        /// Sums ActualHours over all labor lines, so 1.5 and 2.25 give 3.75; an empty list gives 0.
        /// </summary>
        private decimal GetActualLaborHours()
        {
            decimal _hours = 0.0M;
            foreach (STARLaborItem labor in this.LaborList)
            {
                _hours = _hours + labor.ActualHours;
            }     
            return _hours;
        }
        #endregion

    }
}
