/*
 * Builds, checks and saves one customer as a bundle: the party, its enterprise, company and
 * location customer records, and its addresses, phones, emails, web addresses, ship-tos, person
 * contacts and user defined field values. GetQuickAdd loads these for an existing party, and
 * InitializeQuickAdd creates new ones seeded from the company's CRM preferences. One of the two
 * must run before IsValid, BrokenRules or SaveQuickAdd, because those read every field without a
 * null check. SaveQuickAdd writes the party first, then stamps its Id onto each dependent record
 * before saving that record.
 */
using System;

namespace TELLATIA.WinNetStar.Business
{
    public class CustomerQuickAdd
    {
 
        /// <summary>
        /// Public fields shared by the caller and the save steps. Each save replaces its field with
        /// the object Save returns, so a reference taken before SaveQuickAdd keeps pointing at the
        /// pre-save object.
        /// </summary>
        public Party _party;
        public CustomerEnterprise _customerenterprise;
        public CustomerCompany _customercompany;
        public CustomerLocation _customerlocation;
        public CompanyPrefsCRM _companyPrefsCRM;
        public PaymentTermTypes _paymentterms;
        public UserDefinedFieldValues _userdefinedfieldvalues;
        public Addresses _addresses;
        public Phones _phones;
        public Emails _emails;
        public WebAddresses _webaddresses;
        public ShipTos _shiptos;
        public PersonContacts _personcontacts;

        /// <summary>
        /// Id of the saved party, set only by SaveParty. On a fresh instance it still holds 0 when
        /// InitializeQuickAdd reads it.
        /// </summary>
        private int _PartyID;
        /// <summary>
        /// Display name composed by SaveParty from the saved party.
        /// </summary>
        private string _PartyName;

        public bool IsValid
        {
            // True only when all eleven records and collections pass their own checks. The CRM
            // preferences and payment terms are not part of this check.
            get {
                if (_party.IsValid && _customerlocation.IsValid && _customercompany.IsValid &&  _customerenterprise.IsValid && _userdefinedfieldvalues.IsValid && _addresses.IsValid && _phones.IsValid && _emails.IsValid && _webaddresses.IsValid && _shiptos.IsValid && _personcontacts.IsValid)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        public string BrokenRules
        {
            // Joins every member's broken rules text into one string, in the same member order
            // IsValid checks, with no separator between them.
            get { return _party.BrokenRules +  _customerlocation.BrokenRules + _customercompany.BrokenRules + _customerenterprise.BrokenRules + _userdefinedfieldvalues.BrokenRules + _addresses.BrokenRules + _phones.BrokenRules + _emails.BrokenRules + _webaddresses.BrokenRules + _shiptos.BrokenRules + _personcontacts.BrokenRules; }
        }
        /// <summary>
        /// Loads an existing customer. The child collections are keyed by partyid alone, and each
        /// scope record by enterpriseid, companyid or locationid paired with partyid. It also loads
        /// the company's CRM preferences and every payment term type.
        /// </summary>
        public void GetQuickAdd(int enterpriseid, int companyid, int locationid, int partyid)
        {
            try
            {
                _companyPrefsCRM = CompanyPrefsCRM.GetCompanyPrefsCRM(companyid);
                _paymentterms = PaymentTermTypes.GetPaymentTermTypes(CustomFilterCriteria.SearchTypesEnum.GetAll);
                _party = Party.GetParty(partyid);
                _customerenterprise = CustomerEnterprise.GetCustomerEnterprise(enterpriseid, partyid);
                _customercompany = CustomerCompany.GetCustomerCompany(companyid, partyid);
                _customerlocation = CustomerLocation.GetCustomerLocation(locationid, partyid);
                _webaddresses = WebAddresses.GetWebAddresses(partyid);
                _addresses = Addresses.GetAddresses(partyid);
                _phones = Phones.GetPhones(partyid);
                _emails = Emails.GetEmails(partyid);
                _shiptos = ShipTos.GetShipTos(partyid);
                _personcontacts = PersonContacts.GetPersonContacts(partyid);
                _userdefinedfieldvalues = UserDefinedFieldValues.GetUserDefinedFieldValues(partyid, UserDefinedFields.MasterType.eCustomer);

            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        /// <summary>
        /// Prepares an unsaved customer for entry at the given enterprise, company and location,
        /// applying the company's CRM preferences as defaults.
        /// </summary>
        public void InitializeQuickAdd(int enterpriseid, int companyid, int locationid)
        {
            try
            {
                _companyPrefsCRM = CompanyPrefsCRM.GetCompanyPrefsCRM(companyid);
                _paymentterms = PaymentTermTypes.GetPaymentTermTypes(CustomFilterCriteria.SearchTypesEnum.GetAll);
                _party = Party.NewParty();
                _customerenterprise = CustomerEnterprise.NewCustomerEnterprise(enterpriseid, 0);
                // The location the quick add runs at becomes the enterprise record's
                // EHomeLocation.
                _customerenterprise.EHomeLocation = locationid;
                _customercompany = CustomerCompany.NewCustomerCompany(companyid, 0);
                _customerlocation = CustomerLocation.NewCustomerLocation(locationid, 0);
                // A preference of 0 counts as unset, so the new record keeps its factory default.
                // For example, a PriceLevelID of 5 is copied to the location, but 0 is skipped.
                // The same rule applies to the customer type and tax status below.
                if (_companyPrefsCRM.PriceLevelID != 0)
                {
                    _customerlocation.LPriceLevelId = _companyPrefsCRM.PriceLevelID;
                }
                if (_companyPrefsCRM.CustomerTypeID != 0)
                {
                    _customercompany.CCustomerTypeId = _companyPrefsCRM.CustomerTypeID;
                }
                if (_companyPrefsCRM.TaxStatusID != 0)
                {
                    _customercompany.CTaxStatusId = _companyPrefsCRM.TaxStatusID;
                }
             
                // Takes the first payment term whose name equals "COD" exactly, which is a
                // case-sensitive match. If none matches, LPaymentTermsTypeId keeps its factory
                // value.
                foreach (PaymentTermType p in _paymentterms)
                {
                    if (p.PaymentTerm == "COD")
                    {
                        _customerlocation.LPaymentTermsTypeId = p.PaymentTermsTypeId;
                        break;
                    }
                }

                // On a fresh instance _PartyID is still 0, so these two loads run with party id 0.
                // The other child collections start empty.
                _webaddresses = WebAddresses.GetWebAddresses(_PartyID);
                _addresses = Addresses.NewAddresses();
                _phones = Phones.NewPhones();
                _emails = Emails.NewEmails();
                _shiptos = ShipTos.NewShipTos();
                _personcontacts = PersonContacts.NewPersonContacts();
                _userdefinedfieldvalues = UserDefinedFieldValues.GetUserDefinedFieldValues(_PartyID, UserDefinedFields.MasterType.eCustomer);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Saves in dependency order. SaveParty must come first, because it obtains the party Id
        /// that every later step writes into its records. If any step throws, the steps after it do
        /// not run and the exception reaches the caller.
        /// </summary>
        public void SaveQuickAdd(int locationid)
        {
            try
            {
                SaveParty();
                SaveCustomerEnterpriseRecord();
                SaveCustomerCompanyRecord();
                SaveCustomerLocationRecord();
                // Runs after the three scope records are saved, passing the new party Id and
                // locationid to CustomerRecords.AddRemainingCustomerRecords.
                SaveCustomerRecords(locationid);
                SaveAddresses();
                SavePhones();
                SaveEmails();
                SaveWebAddresses();
                SavePersonContacts();
                SaveShipTos();
                SaveUserDefinedValues();


            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void GenerateFilterData(int locationid)
        {
            try
            {
                EntityFilterItems.GenerateFilterData(locationid, EntityFilterItems.EntityFilterType.Customer, 0);
               
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Saves a clone and keeps the object Save returns, so _party changes only once Save
        /// succeeds. The saved Id is then copied to _PartyID for the later steps.
        /// </summary>
        private void SaveParty()
        {
            try
            {
                Party _newparty;
                _newparty = _party.Clone();
                _party = _newparty.Save();
                _PartyID = _party.Id;
                // TypeId 1 uses the organization name. Any other type gets "Last, First Middle":
                // for example Smith, Ann and Lee give "Smith, Ann Lee", and an empty middle name
                // leaves a trailing space.
                if (_party.TypeId == 1)
                {
                    _PartyName = _party.OrganizationName;
                }
                else
                {
                    _PartyName = _party.LastName + ", " + _party.FirstName + " " + _party.MiddleName;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns without saving when there are no ship-tos. Otherwise it stamps each one with the
        /// saved party Id and saves a clone.
        /// </summary>
        private void SaveShipTos()
        {
            try
            {
                if (_shiptos.Count == 0)
                {
                    return;
                }
                foreach(ShipTo s in _shiptos)
                {
                    s.PartyId = _PartyID;
                }
                ShipTos _newshiptos;
                _newshiptos = _shiptos.Clone();
                _shiptos = _newshiptos.Save();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        private void SaveCustomerRecords(int locationid)
        {
            try
            {
                bool success = CustomerRecords.AddRemainingCustomerRecords(_party.Id, locationid);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Links the enterprise record to the saved party through PartyIdTo, which needs SaveParty
        /// to have run, then saves a clone.
        /// </summary>
        private void SaveCustomerEnterpriseRecord()
        {
             _customerenterprise.PartyIdTo= _party.Id;
             try
             {
                 CustomerEnterprise _newcustomerenterprise;
                 _newcustomerenterprise = _customerenterprise.Clone();
                 _customerenterprise = _newcustomerenterprise.Save();
             }
             catch (Exception ex)
             {
                 throw ex;
             }
        }
        private void SaveCustomerCompanyRecord()
        {
            _customercompany.PartyIdTo = _party.Id;
            // The party Id is also stored as text in CReferenceId, so a party Id of 1024 gives
            // "1024".
            _customercompany.CReferenceId = _party.Id.ToString();
            try
            {
                CustomerCompany _newcustomercompany;
                _newcustomercompany = _customercompany.Clone();
                _customercompany = _newcustomercompany.Save();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        private void SaveCustomerLocationRecord()
        {
            // Links the location record to the saved party before saving a clone; the field is
            // replaced only when Save returns.
            _customerlocation.PartyIdTo = _party.Id;
            try
            {
                CustomerLocation _newcustomerlocation;
                _newcustomerlocation = _customerlocation.Clone();
                _customerlocation = _newcustomerlocation.Save();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Unlike the other collection saves, there is no empty-collection check here, so Save runs
        /// on the clone even when no values were entered.
        /// </summary>
        private void SaveUserDefinedValues()
        {
            //Associate the Party ID with the User Defined Field Values just entered.

            foreach (UserDefinedFieldValue udfv in _userdefinedfieldvalues)
            {
                udfv.PartyId = _party.Id;
            }

            try
            {
                UserDefinedFieldValues _newuserdefinedfieldvalues;
                _newuserdefinedfieldvalues = _userdefinedfieldvalues.Clone();
                _userdefinedfieldvalues = _newuserdefinedfieldvalues.Save();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void SavePersonContacts()
        {
            try
            {
                // An empty contact list is left unsaved; otherwise each contact gets _PartyID,
                // which equals _party.Id once SaveParty has run.
                if (_personcontacts.Count == 0)
                {
                    return;
                }
                foreach (PersonContact ppc in _personcontacts)
                {
                    ppc.PartyId = _PartyID;
                }
                PersonContacts _newpersoncontacts;
                _newpersoncontacts = _personcontacts.Clone();
                _personcontacts = _newpersoncontacts.Save();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        private void SaveEmails()
        {
            // Emails, addresses and phones index into their collections and read _party.Id, while
            // the other savers read _PartyID. Both hold the same value after SaveParty.
            if (_emails.Count == 0)
            {
                return;
            }
            for (int c = 0; c < _emails.Count; c++)
            {
                _emails[c].PartyId = _party.Id;
            }
            try
            {
                Emails _newemails;
                _newemails = _emails.Clone();
                _emails = _newemails.Save();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        private void SaveWebAddresses()
        {
            // An empty collection is skipped. This includes one loaded for party id 0 that
            // returned nothing.
            if (_webaddresses.Count == 0)
            {
                return;
            }
            foreach (WebAddress pwa in _webaddresses)
            {
                pwa.PartyId = _PartyID;
            }
            try
            {
                WebAddresses _newweb;
                _newweb = _webaddresses.Clone();
                _webaddresses = _newweb.Save();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        private void SaveAddresses()
        {
            if (_addresses.Count == 0)
            {
                return;
            }
            for (int  a = 0; a < _addresses.Count; a++)
            {
                _addresses[a].PartyId = _party.Id;
            }      
            try
            {
                Addresses _newaddress;
                _newaddress = _addresses.Clone();
                _addresses = _newaddress.Save();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        private void SavePhones()
        {
            if (_phones.Count == 0)
            {
                return;
            }
            for (int d = 0; d < _phones.Count; d++)
            {
                _phones[d].PartyId = _party.Id;
            }        
            try
            {
                Phones _newphone;
                _newphone = _phones.Clone();
                _phones = _newphone.Save();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
