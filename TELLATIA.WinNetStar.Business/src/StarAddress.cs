/*
 * Holds the owner's name and postal address fields, which ProcessRepairOrderBOD reads when it
 * writes OwnerParty. There, PostalAddress is emitted only when Address1, City and State are all
 * non-empty, Address2 and Zipcode are optional, and CountryID is written as the literal US.
 */
namespace TELLATIA.WinNetStar.Business
{
    public class StarAddress
    {
        #region Data Members
        /// <summary>
        /// Written as CompanyName even when the postal address block is left out.
        /// </summary>
        string _name;
        string _address1;
        string _address2;
        string _city;
        string _state;
        string _zipcode;
        string _country;
        #endregion
        #region Properties
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public string Address1
        {
            get { return _address1; }
            set { _address1 = value; }
        }
        public string Address2
        {
            get { return _address2; }
            set { _address2 = value; }
        }
        public string City
        {
            get { return _city; }
            set { _city = value; }
        }
        public string State
        {
            get { return _state; }
            set { _state = value; }
        }
        public string Zipcode
        {
            get { return _zipcode; }
            set { _zipcode = value; }
        }
        public string Country
        {
            get { return _country; }
            set { _country = value; }
        }
        #endregion
    }
}
