/*
 * Builds a STAR ProcessRepairOrder business document and writes it, wrapped in a SOAP envelope,
 * onto a MemoryStream the caller supplies. Callers fill the properties, add claims through
 * AddWarrantyClaim and then call GenerateXML. GenerateXML clears the stream and writes the header,
 * the application area and the repair-order header in one forward pass. It then hands the same
 * XmlWriter to WriteWarrantySectionXML once per claim, and that method calls the part, labor,
 * component and replacement writers. Required fields are checked during the write and raise
 * STARException, and serializing also stores some fallback values back into the objects, such as
 * dates, claim job fields, cause codes and component quantities.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Security;
using System.Xml;

namespace TELLATIA.WinNetStar.Business
{
   public class ProcessRepairOrderBOD: BODDocument
    {
        #region DataMembers
        /// <summary>
        /// Written as the DocumentID inside DocumentIdentification; GenerateXML does not check it
        /// for blank, unlike SecondaryReferenceNumber.
        /// </summary>
        string _documentID;
        /// <summary>
        /// Required: GenerateXML throws STARException when this is null or empty.
        /// </summary>
        string _secondaryReferenceNumber;
        /// <summary>
        /// Supplies the owner name and postal address; the constructor creates it, so it is
        /// non-null unless a caller assigns null.
        /// </summary>
        StarAddress _address;
        /// <summary>
        /// Read for the vehicle line item, the warranty start date and the in-distance; GenerateXML
        /// may overwrite its WarrantyStartDate.
        /// </summary>
        StarVehicle _vehicle;
        string _orderNotes;
        /// <summary>
        /// Required in the same way as SecondaryReferenceNumber, checked just before it is written.
        /// </summary>
        string _departmentType;
        /// <summary>
        /// Written as a USD ChargeAmount under Price in the repair-order header.
        /// </summary>
        decimal _chargeAmount;
        string _repairOrderStatus;
        bool _returnDisallowedPartsIndicator;
        /// <summary>
        /// Also serves as the fallback for the warranty start date and the completed date when
        /// either of those is unset.
        /// </summary>
        DateTime _openedDate;
        /// <summary>
        /// When unset, GenerateXML replaces it with OpenedDate, so after the call the object holds
        /// the substituted value.
        /// </summary>
        DateTime _completedDate;
        /// <summary>
        /// Each claim becomes one WarrantyClaim element inside RepairOrder, after
        /// RepairOrderHeader, in list order.
        /// </summary>
        BindingList<STARWarrantyClaim> _warrantyClaimList;
        #endregion
        #region Properties
       
        public string DocumentID
        {
            get { return _documentID; }
            set { _documentID = value; }
        }
       
        public string SecondaryReferenceNumber
        {
            get { return _secondaryReferenceNumber; }
            set { _secondaryReferenceNumber = value; }
        }
       
        public StarAddress Address
        {
            get { return _address; }
            set { _address = value; }
        }
       
        public StarVehicle Vehicle
        {
            get { return _vehicle; }
            set { _vehicle = value; }
        }
       
        public string OrderNotes
        {
            get { return _orderNotes; }
            set { _orderNotes = value; }
        }

        public string DepartmentType
        {
            get { return _departmentType; }
            set { _departmentType = value; }
        }
       
        public decimal ChargeAmount
        {
            get { return _chargeAmount; }
            set { _chargeAmount = value; }
        }
      
        public string RepairOrderStatus
        {
            get { return _repairOrderStatus; }
            set { _repairOrderStatus = value; }
        }
        
        public bool ReturnDisallowedPartsIndicator
        {
            get { return _returnDisallowedPartsIndicator; }
            set { _returnDisallowedPartsIndicator = value; }
        }
       
        public DateTime OpenedDate
        {
            get { return _openedDate; }
            set { _openedDate = value; }
        }
      
        public DateTime CompletedDate
        {
            get { return _completedDate; }
            set { _completedDate = value; }
        }
       
        public BindingList<STARWarrantyClaim> WarrantyClaimList
        {
            get { return _warrantyClaimList; }
            set { _warrantyClaimList = value; }
        } 
	    #endregion

        #region Business Methods

        /// <summary>
        /// Creating the address, the vehicle and the claim list here lets GenerateXML dereference
        /// them without null checks; MessageType is set to PutMessage, the same operation name the
        /// body element uses.
        /// </summary>
        public ProcessRepairOrderBOD()
        {
            this.MessageType = StarTypes.eStarMessageType.PutMessage;
            this.Address = new StarAddress();
            this.WarrantyClaimList = new BindingList<STARWarrantyClaim>();
            this.Vehicle = new StarVehicle();
        }
        
        /// <summary>
        /// Claims added this way get a non-null CausalItem, which WriteWarrantySectionXML reads
        /// without a check, so a claim added straight to WarrantyClaimList needs one set by hand.
        /// The claim is returned so the caller can fill it in.
        /// </summary>
        public STARWarrantyClaim AddWarrantyClaim()
        {
            STARWarrantyClaim _claim = new STARWarrantyClaim();
            _claim.CausalItem = new StarItem();
            this.WarrantyClaimList.Add(_claim);
            return _claim;
        }
        /// <summary>
        /// Replaces the whole content of ms with the envelope and leaves its position at 0.
        /// Elements are emitted strictly in order and every start must be matched by an end; the
        /// eight closes at the end unwind RepairOrder, the data area, ProcessRepairOrder, content,
        /// payload, PutMessage, Body and Envelope.
        /// </summary>
        public void GenerateXML(MemoryStream ms)
        {
            StarTypes tx = new StarTypes();
            XmlWriterSettings _settings = new XmlWriterSettings();
            _settings.Indent = true;
            _settings.IndentChars = "   ";
            _settings.NewLineOnAttributes = true;
            // Rewinding and truncating clear any earlier document; without SetLength(0), a shorter
            // document would leave the tail of a longer previous one after its end.
            ms.Seek(0, SeekOrigin.Begin);
            ms.SetLength(0);
            XmlWriter _writer = XmlWriter.Create(ms, _settings);
            _writer.WriteStartDocument();
            _writer.WriteStartElement("soapenv", "Envelope", @"http://schemas.xmlsoap.org/soap/envelope/");
            // Prefixes declared on the envelope are in scope for every descendant, including
            // whatever the security header writes.
            _writer.WriteAttributeString("xmlns", "xsi",
                    "http://www.w3.org/2000/xmlns/", "http://www.w3.org/2001/XMLSchema-instance");
            _writer.WriteAttributeString("xmlns", "xsd", "http://www.w3.org/2000/xmlns/",
                "http://www.w3.org/2001/XMLSchema");
            _writer.WriteAttributeString("xmlns", "wsu", "http://www.w3.org/2000/xmlns/",
                @"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd");
            _writer.WriteStartElement("soapenv", "Header", @"http://schemas.xmlsoap.org/soap/envelope/");
            _writer.WriteStartElement("ns1", "payloadManifest", @"http://www.starstandards.org/webservices/2005/10/transport");
            _writer.WriteStartElement("ns1", "manifest", @"http://www.starstandards.org/webservices/2005/10/transport");
            // This contentID has the same literal value as the id attribute on ns1:content in the
            // body, which ties the manifest entry to the payload; change both together.
            _writer.WriteAttributeString("contentID", "Content0");
            _writer.WriteAttributeString("namespaceURI", @"http://www.starstandards.org/STAR");
            _writer.WriteAttributeString("element", "ProcessRepairOrder");
            _writer.WriteAttributeString("version", "5.0");
            _writer.WriteEndElement();
            _writer.WriteEndElement();
            // Called after payloadManifest closes and before Header closes, so whatever it writes
            // lands inside soapenv:Header as a sibling of payloadManifest.
            WriteSecurityHeader(_writer, ms);
            _writer.WriteEndElement();
            _writer.WriteStartElement("soapenv", "Body", @"http://schemas.xmlsoap.org/soap/envelope/");
            _writer.WriteStartElement("ns1", "PutMessage", @"http://www.starstandards.org/webservices/2005/10/transport");
            _writer.WriteStartElement("ns1", "payload", @"http://www.starstandards.org/webservices/2005/10/transport");
            _writer.WriteStartElement("ns1", "content", @"http://www.starstandards.org/webservices/2005/10/transport");
            _writer.WriteAttributeString("id", "Content0");
            _writer.WriteStartElement("ProcessRepairOrder", @"http://www.starstandard.org/STAR/5");
            _writer.WriteAttributeString("versionID", "5.0");
            _writer.WriteAttributeString("releaseID", "5.0");
            _writer.WriteAttributeString("xmlns", "oagis9", "http://www.w3.org/2000/xmlns/",
                @"http://www.openapplications.org/oagis/9");
            _writer.WriteAttributeString("xmlns", "xsi",
                    "http://www.w3.org/2000/xmlns/", "http://www.w3.org/2001/XMLSchema-instance");
            _writer.WriteAttributeString("xsi", "schemaLocation", "http://www.w3.org/2001/XMLSchema-instance",
                @"http://www.starstandard.org/STAR/5 ../STAR/Rev5.2.3/BODs/Standalone/ProcessRepairOrder.xsd");
            _writer.WriteStartElement("ApplicationArea");
            _writer.WriteStartElement("Sender");
            _writer.WriteElementString("CreatorNameCode", "FSE");
            _writer.WriteElementString("SenderNameCode", "RM");
            _writer.WriteElementString("DealerNumberID", DealerID);
            _writer.WriteEndElement();
            // This date and every other date in the method are formatted through the StarTypes
            // helper created at the top.
            _writer.WriteElementString("CreationDateTime", tx.GetStarDateTime(CreationDateTime));
            _writer.WriteElementString("BODID", BodID);
            _writer.WriteStartElement("Destination");
            _writer.WriteEndElement();
            _writer.WriteEndElement();
            _writer.WriteStartElement("ProcessRepairOrderDataArea");
            _writer.WriteStartElement("Process");
            _writer.WriteEndElement();
            _writer.WriteStartElement("RepairOrder");
            _writer.WriteStartElement("RepairOrderHeader");
            _writer.WriteStartElement("DocumentIdentificationGroup");
            _writer.WriteStartElement("DocumentIdentification");
            _writer.WriteElementString("DocumentID", DocumentID);
            _writer.WriteEndElement();
            _writer.WriteEndElement();
            // These checks run after part of the document has been written, so a throw leaves ms
            // holding only the XML emitted up to that point.
            if (string.IsNullOrEmpty(this.SecondaryReferenceNumber))
            {
                throw (new STARException("SecondaryReferenceNumber Cannot Be Blank"));
            }
            _writer.WriteElementString("SecondaryReferenceNumberString", this.SecondaryReferenceNumber);
            _writer.WriteStartElement("OwnerParty");
            _writer.WriteStartElement("SpecifiedOrganization");
            // CompanyName is always written; when Name is null, WriteElementString emits an empty
            // element.
            _writer.WriteElementString("CompanyName", this.Address.Name);
            // PostalAddress is written only when the street line, state and city are all present;
            // a partial address drops the whole block while CompanyName stays.
            if (!string.IsNullOrEmpty(this.Address.Address1) && !string.IsNullOrEmpty(this.Address.State) && !string.IsNullOrEmpty(this.Address.City))
            {
                _writer.WriteStartElement("PostalAddress");
                _writer.WriteElementString("LineOne", this.Address.Address1);
                if (!string.IsNullOrEmpty(this.Address.Address2))
                {
                    _writer.WriteElementString("LineTwo", this.Address.Address2);
                }
                if (!string.IsNullOrEmpty(this.Address.City))
                {
                    _writer.WriteElementString("CityName", this.Address.City);
                }
                _writer.WriteElementString("CountryID", "US");
                if (!string.IsNullOrEmpty(this.Address.Zipcode))
                {
                    _writer.WriteElementString("Postcode", this.Address.Zipcode);
                }
                if (!string.IsNullOrEmpty(this.Address.State))
                {
                    _writer.WriteElementString("StateOrProvinceCountrySub-DivisionID", this.Address.State);
                }
                _writer.WriteEndElement();
            }
            _writer.WriteEndElement();
            _writer.WriteEndElement();
            _writer.WriteStartElement("RepairOrderVehicleLineItem");
            _writer.WriteStartElement("Vehicle");
            _writer.WriteElementString("ModelDescription", this.Vehicle.ModelDescription);
            _writer.WriteElementString("VehicleID", this.Vehicle.VehicleID);
            _writer.WriteEndElement();
            _writer.WriteStartElement("DeliveryDistanceMeasure");
            _writer.WriteAttributeString("unitCode", "mile");
            _writer.WriteValue(this.Vehicle.DeliveryDistanceMesaure);
            _writer.WriteEndElement();
            // FleetAccount is always emitted and is empty when FleetID is blank.
            _writer.WriteStartElement("FleetAccount");
            if (!string.IsNullOrEmpty(this.Vehicle.FleetID))
            {
                _writer.WriteElementString("FleetVehicleID", this.Vehicle.FleetID);
            }
            _writer.WriteEndElement();
            _writer.WriteEndElement();
            _writer.WriteStartElement("Warranty");
            // A warranty start date that formats as 0001-01-01, the date part of a default
            // DateTime, is treated as unset and replaced by OpenedDate; the replacement is stored
            // on Vehicle, not only written.
            if (tx.GetStarDate(this.Vehicle.WarrantyStartDate) == "0001-01-01")
            {
                this.Vehicle.WarrantyStartDate = this.OpenedDate;
            }
            _writer.WriteElementString("WarrantyStartDate", tx.GetStarDate(this.Vehicle.WarrantyStartDate));
            _writer.WriteEndElement();
            _writer.WriteElementString("RepairOrderOpenedDate", tx.GetStarDate(this.OpenedDate));
            // The same fallback applies here: an unset completed date is written as the opened
            // date, and the property keeps that value after the call.
            if (tx.GetStarDate(this.CompletedDate) == "0001-01-01")
            {
                this.CompletedDate = this.OpenedDate;
            }
            _writer.WriteElementString("RepairOrderCompletedDate", tx.GetStarDate(this.CompletedDate));
            _writer.WriteStartElement("InDistanceMeasure");
            _writer.WriteAttributeString("unitCode", "mile");
            _writer.WriteValue(this.Vehicle.InDistanceMeasure);
            _writer.WriteEndElement();
            // OrderNotes is optional and is left out entirely when blank.
            if (!string.IsNullOrEmpty(this.OrderNotes))
            {
                _writer.WriteElementString("OrderNotes", this.OrderNotes);
            }
            if (string.IsNullOrEmpty(this.DepartmentType))
            {
                throw (new STARException("DepartmentType Cannot Be Blank Or Null"));
            }
            _writer.WriteElementString("DepartmentType", this.DepartmentType);
            _writer.WriteStartElement("Price");
            _writer.WriteStartElement("ChargeAmount");
            _writer.WriteAttributeString("currencyID", "USD");
            // decimal.ToString() follows the current culture; under en-US, 125.5m is written as
            // 125.5.
            _writer.WriteValue(this.ChargeAmount.ToString());
            _writer.WriteEndElement();
            _writer.WriteEndElement();
            _writer.WriteStartElement("RepairOrderStatus");
            _writer.WriteElementString("StatusText", "Draft");
            _writer.WriteEndElement();
            // bool.ToString() gives True or False, and lowering it yields true or false, the
            // lexical form of xsd:boolean.
            _writer.WriteElementString("ReturnDisallowedPartsIndicator",
                this.ReturnDisallowedPartsIndicator.ToString().ToLower());
            // Closes RepairOrderHeader; the warranty claims follow it as siblings inside
            // RepairOrder.
            _writer.WriteEndElement();
            foreach (STARWarrantyClaim claim in this.WarrantyClaimList)
            {
                WriteWarrantySectionXML(claim, ms, _writer);
            }
            _writer.WriteEndElement();
            _writer.WriteEndElement();
            _writer.WriteEndElement();
            _writer.WriteEndElement();
            _writer.WriteEndElement();
            _writer.WriteEndElement();
            _writer.WriteEndElement();
            _writer.WriteEndElement();
            _writer.WriteEndDocument();
            // Flush and Close push buffered output into ms; by default XmlWriter does not close
            // the underlying stream, so the final Seek still works.
            _writer.Flush();
            _writer.Close();
            // Rewinding lets the caller read the document from its first byte.
            ms.Seek(0, SeekOrigin.Begin);
        }
        /// <summary>
        /// Writes one WarrantyClaim: claim codes first, then a Job holding codes, diagnostics,
        /// parts, labor, the technician, components and a fixed Total split of 100 percent, then
        /// replacement serial numbers after Job. The claim object is modified along the way.
        /// </summary>
        private void WriteWarrantySectionXML(STARWarrantyClaim claim, MemoryStream ms, XmlWriter writer)
        {
            // JobNumber, OperationID and OperationName are overwritten with ClaimNumber before the
            // blank check, so values set on the claim for them are never written.
            claim.JobNumber = claim.ClaimNumber;
            claim.OperationID = claim.ClaimNumber;
            claim.OperationName = claim.ClaimNumber;
            writer.WriteStartElement("WarrantyClaim");
            if (string.IsNullOrEmpty(claim.ClaimNumber))
            {
                throw (new STARException("ClaimNumber Cannot Be Blank or Null"));
            }
            writer.WriteElementString("ClaimNumberString", claim.ClaimNumber);
            writer.WriteElementString("ClaimTypeString", claim.ClaimType);
            writer.WriteElementString("AccessoryClaimTypeString", claim.AccessoryClaimType);
            // DefectCode is emitted only for claim type "59" and WarrantyProgramCode only for
            // "39"; other types leave out both elements.
            if (claim.ClaimType == "59")
            {
                writer.WriteElementString("DefectCode", claim.DefectCode);
            }
            // A causal item ID is written and also copied into the first replacement entry's
            // ItemID. This runs before the replacement loop below, so the copy can let that entry
            // pass the ItemID check there.
            if (!string.IsNullOrEmpty(claim.CausalItem.ItemID))
            {
                writer.WriteElementString("ItemID", claim.CausalItem.ItemID);
                if (claim.ReplacementItemList.Count > 0)
                {
                    claim.ReplacementItemList[0].ItemID = claim.CausalItem.ItemID;
                }
            }
            if (claim.ClaimType == "39")
            {
                writer.WriteElementString("WarrantyProgramCode", claim.WarrantyProgramCode);
            }
            writer.WriteElementString("AuthorizationNumberString", claim.AuthorizationNumber);
            writer.WriteStartElement("Job");
            writer.WriteElementString("JobNumberString", claim.JobNumber);
            writer.WriteElementString("OperationID", claim.OperationID);
            writer.WriteElementString("OperationName", claim.OperationName);
            writer.WriteStartElement("CodesAndCommentsExpanded");
            // A cause code containing a hyphen is trimmed and cut to its first character, so " A -
            // Worn" becomes "A"; trimming first keeps a leading space from being the kept
            // character, and the shortened code is stored back on the claim.
            if(claim.CauseCode.Contains("-"))
            {
                claim.CauseCode = claim.CauseCode.Trim();
                claim.CauseCode = claim.CauseCode.Substring(0, 1);
            }
            writer.WriteElementString("CauseCode", claim.CauseCode);
            writer.WriteElementString("CauseDescription", claim.CauseDescription);
            writer.WriteElementString("ComplaintDescription", claim.ComplaintDescription);
            writer.WriteElementString("CorrectionDescription", claim.CorrectionDescription);
            writer.WriteEndElement();
            writer.WriteStartElement("Diagnostics");
            writer.WriteElementString("FailureCode", claim.FailureCode);
            writer.WriteEndElement();
            // Parts and then labor lines are written inside Job, each in list order.
            foreach (StarItem item in claim.ItemList)
            {
                WritePartSectionXML(item, ms, writer);
            }
            foreach (STARLaborItem labor in claim.LaborList)
            {
                WriteLaborSectionXML(labor, ms, writer);
            }
            // The total is recomputed from LaborList on every read, so it equals the sum of the
            // ActualHours just written for each labor line.
            writer.WriteElementString("LaborActualHoursNumeric", claim.ActualLaborHoursTotal.ToString());
            writer.WriteStartElement("ServiceTechnicianParty");
            writer.WriteElementString("PartyID", claim.ServiceTechnician);
            writer.WriteEndElement();
            foreach (STARComponentItem component in claim.ComponentList)
            {
                WriteComponentSectionXML(component, ms, writer);
            }
            writer.WriteStartElement("Splits");
            writer.WriteElementString("SplitsTypeCode", "Total");
            writer.WriteElementString("SplitPercent", "100");
            writer.WriteEndElement();
            // Closes Job; the replacement serial numbers are written after it, directly inside
            // WarrantyClaim.
            writer.WriteEndElement();
            foreach (STARItemReplacement replacement in claim.ReplacementItemList)
            {
                WriteReplacementItemSectionXML(replacement, ms, writer);
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes one ServiceParts element with the ID, description, whole-number quantity and a
        /// USD unit price.
        /// </summary>
        private void WritePartSectionXML(StarItem item, MemoryStream ms, XmlWriter writer)
        {
            // decimal.ToInt32 truncates toward zero, so 2.7 is written as 2 and 0.5 as 0; a value
            // outside the Int32 range throws OverflowException.
            int partquantity = decimal.ToInt32(item.Quantity);
            writer.WriteStartElement("ServiceParts");
            writer.WriteElementString("ItemID", item.ItemID);
            writer.WriteElementString("ItemIdDescription", item.Description);
            writer.WriteElementString("ItemQuantity", partquantity.ToString());
            writer.WriteStartElement("Pricing");
            writer.WriteStartElement("Price");
            writer.WriteStartElement("ChargeAmount");
            writer.WriteAttributeString("currencyID", "USD");
            writer.WriteValue(item.UnitPrice.ToString());
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();
        }
        /// <summary>
        /// The description is optional, allowance hours appear only when AllowedHours is above
        /// zero, and actual hours are always written, zero included.
        /// </summary>
        private void WriteLaborSectionXML(STARLaborItem labor, MemoryStream ms, XmlWriter writer)
        {
            writer.WriteStartElement("ServiceLabor");
            writer.WriteElementString("LaborOperationID", labor.OperationID);
           if(!string.IsNullOrEmpty(labor.OperationDescription))
            {
                writer.WriteElementString("LaborOperationDescription", labor.OperationDescription);
            }
            if(labor.AllowedHours > 0)
            {
                writer.WriteElementString("LaborAllowanceHoursNumeric", labor.AllowedHours.ToString());
            }
            writer.WriteElementString("LaborActualHoursNumeric", labor.ActualHours.ToString());
            writer.WriteEndElement();
        }
        /// <summary>
        /// Writes one ServiceComponents element; ServiceCode is optional, while the USD charge and
        /// the quantity are always present.
        /// </summary>
        private void WriteComponentSectionXML(STARComponentItem component, MemoryStream ms, XmlWriter writer)
        {
            writer.WriteStartElement("ServiceComponents");
            writer.WriteElementString("ComponentTypeCode", component.ComponentTypeCode);
            if (!string.IsNullOrEmpty(component.ServiceCode))
            {
                writer.WriteElementString("ServiceCode", component.ServiceCode);
            }
            // Only Miscellaneous components carry a description, cut to its first 30 characters.
            if (!string.IsNullOrEmpty(component.Description) && component.ComponentTypeCode == "Miscellaneous")
            {
                string _description = component.Description;
                if (_description.Length > 30)
                {
                    _description = component.Description.Substring(0, 30);
                }
                writer.WriteElementString("ServiceDescription", _description);
            }
            writer.WriteStartElement("Pricing");
            writer.WriteStartElement("Price");
            writer.WriteStartElement("ChargeAmount");
            writer.WriteAttributeString("currencyID", "USD");
            writer.WriteValue(component.ChargeAmount.ToString());
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();
            // A zero or negative quantity is written as 1, and the component's ItemQuantity is
            // changed to 1 as well.
            if (component.ItemQuantity <= 0)
            {
                component.ItemQuantity = 1;
            }
            writer.WriteElementString("ItemQuantity", component.ItemQuantity.ToString());
            writer.WriteEndElement();

        }

        /// <summary>
        /// A replacement is written only when its item ID and both serial numbers are non-empty;
        /// otherwise it produces no element at all.
        /// </summary>
        private void WriteReplacementItemSectionXML(STARItemReplacement replacement, MemoryStream ms, XmlWriter writer)
        {
            if (string.IsNullOrEmpty(replacement.ItemID) || string.IsNullOrEmpty(replacement.OriginalSerialNumber)
                || string.IsNullOrEmpty(replacement.ReplacementSerialNumber))
            {
                return;
            }
            writer.WriteStartElement("ReplacementSerialNumbers");
            writer.WriteElementString("OriginalSerialNumberString", replacement.OriginalSerialNumber);
            writer.WriteElementString("ReplacementSerialNumberString", replacement.ReplacementSerialNumber);
            writer.WriteElementString("ItemID", replacement.ItemID);
            writer.WriteEndElement();
        }
        #endregion
    }
}
