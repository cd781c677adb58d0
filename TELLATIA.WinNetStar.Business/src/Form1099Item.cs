/*
 * Holds one recipient's 1099 amounts as an editable child business object and moves it between a
 * SQL row and stored procedures. A parent collection creates items through NewForm1099Item, or
 * through GetForm1099Item with a reader positioned on a row. It later calls Insert, Update or
 * DeleteSelf inside the caller's SqlTransaction, and each of these runs one stored procedure keyed
 * by RecipientID. Property setters mark the object dirty and re-run validation, and CheckTotal
 * requires the twelve income items to add up exactly to TotalAmount. The filer, contact and
 * Selected values are never written back; only the fields passed to the insert and update
 * procedures are saved.
 */
using System;

using Csla;
using Csla.Data;
using Csla.Validation;
using System.Data;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Form1099Item (editable child object).
    /// </summary>
    /// <remarks>
    /// This class is an item of <see cref="Form1099Items"/> collection.
    /// </remarks>
    [Serializable]
	public class Form1099Item : BusinessBase<Form1099Item>
    {
        #region State Fields

        private int _recipientID;
        private string _payer = string.Empty;
        private string _payerEIN = string.Empty;
        private string _recipientFederalTaxID = string.Empty;
        private string _recipientName = string.Empty;
        private string _recipientAddress = string.Empty;
        private string _recipientCity = string.Empty;
        /// <summary>
        /// SmartDate(false) starts as an empty date whose Text is an empty string and whose DBValue
        /// is DBNull. With EmptyIsMin false, an empty value is treated as the maximum date rather
        /// than the minimum when it is compared or read through Date.
        /// </summary>
        private SmartDate _firstPaymentMade = new SmartDate(false);
        private SmartDate _lastPaymentMade = new SmartDate(false);
        private int _totalNumberofPayments;
        /// <summary>
        /// Must equal the sum of the twelve income fields for CheckTotal to pass. Federal
        /// withholding, the direct-sales flag and the state lines are not part of that sum.
        /// </summary>
        private decimal _totalAmount;
        private decimal _rents;
        private decimal _royalties;
        private decimal _otherIncome;
        private decimal _federalIncomeTaxWithheld;
        private decimal _fishingBoatProceeds;
        private decimal _medicalHealthCarePayments;
        private decimal _nonEmployeeCompensation;
        private decimal _substitutePayments;
        /// <summary>
        /// Stored as null rather than false by the insert and update parameter builders.
        /// SafeDataReader reads a null back as false, so the value survives a round trip.
        /// </summary>
        private bool _payerMadeDirectSales;
        private decimal _cropInsuranceProceeds;
        private decimal _excessGoldenParachute;
        private decimal _grossProceedsToAttorney;
        private decimal _section409ADeferrals;
        private decimal _section409AIncome;
        /// <summary>
        /// Two independent state lines, each with tax withheld, a payer state number and income.
        /// None of them take part in the total check. The state numbers are capped at 20 characters
        /// by AddCommonRules.
        /// </summary>
        private decimal _stateTaxWithheldLine1;
        private string _statePayerStateNumberLine1 = string.Empty;
        private decimal _stateIncomeLine1;
        private decimal _stateTaxWithheldLine2;
        private string _statePayerStateNumberLine2 = string.Empty;
        private decimal _stateIncomeLine2;

        #endregion


        #region Extra Fields
        /// <summary>
        /// These fields are read-only after load: FetchObject fills them, and neither insert nor
        /// update sends them. Editing them in code would change nothing in the database.
        /// </summary>
        private string _FilerName = string.Empty;
        private string _FilerAddress = string.Empty;
        private string _FilerCityStateZip = string.Empty;
        private string _FilerContact = string.Empty;
        private string _FilerPhoneNumber = string.Empty;
        private string _FilerEmail = string.Empty;
        private string _FilerFax = string.Empty;
        /// <summary>
        /// These three fields are read inside the try block of FetchObject. If the reader cannot
        /// supply one of them, it and any later ones keep the defaults shown here (false or empty).
        /// </summary>
        private bool _SupplierIs1099;
        private string _RecipientEmail = string.Empty;
        private string _RecipientPhone = string.Empty;
        private bool _selected;
        #endregion

        #region Properties

        /// <summary>
        /// In-memory selection flag. The setter does not call PropertyHasChanged, so toggling it
        /// neither marks the object dirty nor runs rules, and it is never persisted.
        /// </summary>
        public bool Selected
        {
            get { return _selected; }
            set { _selected = value; }
        }
        /// <summary>
        /// Filer details come from the loaded row and are exposed read-only. A new item created
        /// through NewForm1099Item returns empty strings here.
        /// </summary>
        public string FilerName
        {
            get { return _FilerName; }
        }
        public string FilerAddress
        {
            get { return _FilerAddress; }
        }
        public string FilerCityStateZip
        {
            get { return _FilerCityStateZip; }
        }
        public string FilerContact
        {
            get { return _FilerContact; }
        }
        public string FilerPhoneNumber
        {
            get { return _FilerPhoneNumber; }
        }
        public string FilerEmail
        {
            get { return _FilerEmail; }
        }
        public string FilerFax
        {
            get { return _FilerFax; }
        }
        public bool SupplierIs1099
        {
            get { return _SupplierIs1099; }
        }
        /// <summary>
        /// RecipientEmail and RecipientPhone are empty unless the fetched row supplied them inside
        /// the guarded block of FetchObject.
        /// </summary>
        public string RecipientEmail
        {
            get { return _RecipientEmail; }
        }
        public string RecipientPhone
        {
            get { return _RecipientPhone; }
        }

        /// <summary>
        /// Marks RecipientID as the primary key and not an identity column for data-binding
        /// designers. The value is supplied by the caller or the reader, not generated here.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public int RecipientID
        {
            get { return _recipientID; }
        }

        /// <summary>
        /// Shared setter pattern: a null becomes an empty string, and only a real change calls
        /// PropertyHasChanged. That call marks the object dirty, runs the rules attached to "Payer"
        /// (max 500 characters) and raises change notification. Assigning the current value leaves
        /// IsDirty untouched.
        /// </summary>
        public string Payer
        {
            get { return _payer; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_payer.Equals(value))
                {
                    _payer = value;
                    PropertyHasChanged("Payer");
                }
            }
        }

        /// <summary>
        /// PayerEIN carries both a required rule and a 10-character limit. Setting it to null or an
        /// empty string stores an empty value and makes the object invalid until a value is
        /// entered.
        /// </summary>
        public string PayerEIN
        {
            get { return _payerEIN; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_payerEIN.Equals(value))
                {
                    _payerEIN = value;
                    PropertyHasChanged("PayerEIN");
                }
            }
        }

        /// <summary>
        /// Limited to 11 characters by AddCommonRules. An empty value is sent to the database as
        /// null rather than as an empty string.
        /// </summary>
        public string RecipientFederalTaxID
        {
            get { return _recipientFederalTaxID; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_recipientFederalTaxID.Equals(value))
                {
                    _recipientFederalTaxID = value;
                    PropertyHasChanged("RecipientFederalTaxID");
                }
            }
        }

        public string RecipientName
        {
            get { return _recipientName; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_recipientName.Equals(value))
                {
                    _recipientName = value;
                    PropertyHasChanged("RecipientName");
                }
            }
        }

        public string RecipientAddress
        {
            get { return _recipientAddress; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_recipientAddress.Equals(value))
                {
                    _recipientAddress = value;
                    PropertyHasChanged("RecipientAddress");
                }
            }
        }

        public string RecipientCity
        {
            get { return _recipientCity; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_recipientCity.Equals(value))
                {
                    _recipientCity = value;
                    PropertyHasChanged("RecipientCity");
                }
            }
        }

        /// <summary>
        /// Returns the underlying date. Because the field was built with EmptyIsMin false, an empty
        /// payment date reads as DateTime.MaxValue here, not DateTime.MinValue.
        /// </summary>
        public DateTime FirstPaymentMade
        {
            get { return _firstPaymentMade.Date; }
        }
        /// <summary>
        /// Text-based editing of the first payment date. SmartDate parses the text, and an empty or
        /// null string leaves the date empty, which is later saved as DBNull. The comparison
        /// against the current SmartDate decides whether a change notification is raised.
        /// </summary>
        public string FirstPaymentMadeString
        {
            get { return _firstPaymentMade.Text; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_firstPaymentMade.Equals(value))
                {
                    _firstPaymentMade.Text = value;
                    PropertyHasChanged("FirstPaymentMadeString");
                }
            }
        }

        /// <summary>
        /// Same semantics as FirstPaymentMade: an empty last-payment date reads as the maximum date
        /// because EmptyIsMin is false.
        /// </summary>
        public DateTime LastPaymentMade
        {
            get { return _lastPaymentMade.Date; }
        }
        /// <summary>
        /// Mirrors FirstPaymentMadeString for the last payment. Parsing and emptiness follow the
        /// same SmartDate rules, and the change is reported under "LastPaymentMadeString".
        /// </summary>
        public string LastPaymentMadeString
        {
            get { return _lastPaymentMade.Text; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_lastPaymentMade.Equals(value))
                {
                    _lastPaymentMade.Text = value;
                    PropertyHasChanged("LastPaymentMadeString");
                }
            }
        }

        /// <summary>
        /// No validation rule is attached. A value of 0 is saved as null by the parameter builders.
        /// </summary>
        public int TotalNumberofPayments
        {
            get { return _totalNumberofPayments; }
            set
            {
                if (!_totalNumberofPayments.Equals(value))
                {
                    _totalNumberofPayments = value;
                    PropertyHasChanged("TotalNumberofPayments");
                }
            }
        }

        /// <summary>
        /// Changing the total notifies all thirteen totalled properties, not just TotalAmount.
        /// CheckTotal is registered on each of them, so every one gets its broken-rule state
        /// re-evaluated. Otherwise an error shown earlier on, say, Rents would stay visible after
        /// the total was corrected.
        /// </summary>
        public decimal TotalAmount
        {
            get { return _totalAmount; }
            set
            {
                if (!_totalAmount.Equals(value))
                {
                    _totalAmount = value;
                    PropertyHasChanged("Rents");
                    PropertyHasChanged("Royalties");
                    PropertyHasChanged("OtherIncome");
                    PropertyHasChanged("FishingBoatProceeds");
                    PropertyHasChanged("MedicalHealthCarePayments");
                    PropertyHasChanged("NonEmployeeCompensation");
                    PropertyHasChanged("SubstitutePayments");
                    PropertyHasChanged("CropInsuranceProceeds");
                    PropertyHasChanged("ExcessGoldenParachute");
                    PropertyHasChanged("GrossProceedsToAttorney");
                    PropertyHasChanged("Section409ADeferrals");
                    PropertyHasChanged("Section409AIncome");
                    PropertyHasChanged("TotalAmount");
                }
            }
        }

        /// <summary>
        /// Every income item setter raises notifications for all twelve items plus TotalAmount, for
        /// the same reason as the TotalAmount setter. Example: Rents 100 with TotalAmount 150
        /// leaves every totalled property broken until Royalties is set to 50. That final change
        /// clears all thirteen properties together.
        /// </summary>
        public decimal Rents
        {
            get { return _rents; }
            set
            {
                if (!_rents.Equals(value))
                {
                    _rents = value;
                    PropertyHasChanged("Rents");
                    PropertyHasChanged("Royalties");
                    PropertyHasChanged("OtherIncome");
                    PropertyHasChanged("FishingBoatProceeds");
                    PropertyHasChanged("MedicalHealthCarePayments");
                    PropertyHasChanged("NonEmployeeCompensation");
                    PropertyHasChanged("SubstitutePayments");
                    PropertyHasChanged("CropInsuranceProceeds");
                    PropertyHasChanged("ExcessGoldenParachute");
                    PropertyHasChanged("GrossProceedsToAttorney");
                    PropertyHasChanged("Section409ADeferrals");
                    PropertyHasChanged("Section409AIncome");
                    PropertyHasChanged("TotalAmount");
                }
            }
        }

        /// <summary>
        /// Same notification fan-out as Rents. Any new item added to the CheckTotal sum needs its
        /// own entry in each of these setter lists and in AddCustomRules.
        /// </summary>
        public decimal Royalties
        {
            get { return _royalties; }
            set
            {
                if (!_royalties.Equals(value))
                {
                    _royalties = value;
                    PropertyHasChanged("Rents");
                    PropertyHasChanged("Royalties");
                    PropertyHasChanged("OtherIncome");
                    PropertyHasChanged("FishingBoatProceeds");
                    PropertyHasChanged("MedicalHealthCarePayments");
                    PropertyHasChanged("NonEmployeeCompensation");
                    PropertyHasChanged("SubstitutePayments");
                    PropertyHasChanged("CropInsuranceProceeds");
                    PropertyHasChanged("ExcessGoldenParachute");
                    PropertyHasChanged("GrossProceedsToAttorney");
                    PropertyHasChanged("Section409ADeferrals");
                    PropertyHasChanged("Section409AIncome");
                    PropertyHasChanged("TotalAmount");
                }
            }
        }

        public decimal OtherIncome
        {
            get { return _otherIncome; }
            set
            {
                if (!_otherIncome.Equals(value))
                {
                    _otherIncome = value;
                    PropertyHasChanged("Rents");
                    PropertyHasChanged("Royalties");
                    PropertyHasChanged("OtherIncome");
                    PropertyHasChanged("FishingBoatProceeds");
                    PropertyHasChanged("MedicalHealthCarePayments");
                    PropertyHasChanged("NonEmployeeCompensation");
                    PropertyHasChanged("SubstitutePayments");
                    PropertyHasChanged("CropInsuranceProceeds");
                    PropertyHasChanged("ExcessGoldenParachute");
                    PropertyHasChanged("GrossProceedsToAttorney");
                    PropertyHasChanged("Section409ADeferrals");
                    PropertyHasChanged("Section409AIncome");
                    PropertyHasChanged("TotalAmount");
                }
            }
        }

        /// <summary>
        /// Not part of the CheckTotal sum, so only its own property is notified. Changing it never
        /// affects the total-mismatch error.
        /// </summary>
        public decimal FederalIncomeTaxWithheld
        {
            get { return _federalIncomeTaxWithheld; }
            set
            {
                if (!_federalIncomeTaxWithheld.Equals(value))
                {
                    _federalIncomeTaxWithheld = value;
                    PropertyHasChanged("FederalIncomeTaxWithheld");
                }
            }
        }

        public decimal FishingBoatProceeds
        {
            get { return _fishingBoatProceeds; }
            set
            {
                if (!_fishingBoatProceeds.Equals(value))
                {
                    _fishingBoatProceeds = value;
                    PropertyHasChanged("Rents");
                    PropertyHasChanged("Royalties");
                    PropertyHasChanged("OtherIncome");
                    PropertyHasChanged("FishingBoatProceeds");
                    PropertyHasChanged("MedicalHealthCarePayments");
                    PropertyHasChanged("NonEmployeeCompensation");
                    PropertyHasChanged("SubstitutePayments");
                    PropertyHasChanged("CropInsuranceProceeds");
                    PropertyHasChanged("ExcessGoldenParachute");
                    PropertyHasChanged("GrossProceedsToAttorney");
                    PropertyHasChanged("Section409ADeferrals");
                    PropertyHasChanged("Section409AIncome");
                    PropertyHasChanged("TotalAmount");
                }
            }
        }

        /// <summary>
        /// Included in the CheckTotal sum, so this setter uses the full notification list like the
        /// other income items.
        /// </summary>
        public decimal MedicalHealthCarePayments
        {
            get { return _medicalHealthCarePayments; }
            set
            {
                if (!_medicalHealthCarePayments.Equals(value))
                {
                    _medicalHealthCarePayments = value;
                    PropertyHasChanged("Rents");
                    PropertyHasChanged("Royalties");
                    PropertyHasChanged("OtherIncome");
                    PropertyHasChanged("FishingBoatProceeds");
                    PropertyHasChanged("MedicalHealthCarePayments");
                    PropertyHasChanged("NonEmployeeCompensation");
                    PropertyHasChanged("SubstitutePayments");
                    PropertyHasChanged("CropInsuranceProceeds");
                    PropertyHasChanged("ExcessGoldenParachute");
                    PropertyHasChanged("GrossProceedsToAttorney");
                    PropertyHasChanged("Section409ADeferrals");
                    PropertyHasChanged("Section409AIncome");
                    PropertyHasChanged("TotalAmount");
                }
            }
        }

        public decimal NonEmployeeCompensation
        {
            get { return _nonEmployeeCompensation; }
            set
            {
                if (!_nonEmployeeCompensation.Equals(value))
                {
                    _nonEmployeeCompensation = value;
                    PropertyHasChanged("Rents");
                    PropertyHasChanged("Royalties");
                    PropertyHasChanged("OtherIncome");
                    PropertyHasChanged("FishingBoatProceeds");
                    PropertyHasChanged("MedicalHealthCarePayments");
                    PropertyHasChanged("NonEmployeeCompensation");
                    PropertyHasChanged("SubstitutePayments");
                    PropertyHasChanged("CropInsuranceProceeds");
                    PropertyHasChanged("ExcessGoldenParachute");
                    PropertyHasChanged("GrossProceedsToAttorney");
                    PropertyHasChanged("Section409ADeferrals");
                    PropertyHasChanged("Section409AIncome");
                    PropertyHasChanged("TotalAmount");
                }
            }
        }

        public decimal SubstitutePayments
        {
            get { return _substitutePayments; }
            set
            {
                if (!_substitutePayments.Equals(value))
                {
                    _substitutePayments = value;
                    PropertyHasChanged("Rents");
                    PropertyHasChanged("Royalties");
                    PropertyHasChanged("OtherIncome");
                    PropertyHasChanged("FishingBoatProceeds");
                    PropertyHasChanged("MedicalHealthCarePayments");
                    PropertyHasChanged("NonEmployeeCompensation");
                    PropertyHasChanged("SubstitutePayments");
                    PropertyHasChanged("CropInsuranceProceeds");
                    PropertyHasChanged("ExcessGoldenParachute");
                    PropertyHasChanged("GrossProceedsToAttorney");
                    PropertyHasChanged("Section409ADeferrals");
                    PropertyHasChanged("Section409AIncome");
                    PropertyHasChanged("TotalAmount");
                }
            }
        }

        /// <summary>
        /// The direct-sales flag is outside the total. Its setter notifies only itself, and a false
        /// value is saved as null.
        /// </summary>
        public bool PayerMadeDirectSales
        {
            get { return _payerMadeDirectSales; }
            set
            {
                if (!_payerMadeDirectSales.Equals(value))
                {
                    _payerMadeDirectSales = value;
                    PropertyHasChanged("PayerMadeDirectSales");
                }
            }
        }

        /// <summary>
        /// Like every totalled item, a zero value is sent as DBNull but still counts as 0 in
        /// CheckTotal.
        /// </summary>
        public decimal CropInsuranceProceeds
        {
            get { return _cropInsuranceProceeds; }
            set
            {
                if (!_cropInsuranceProceeds.Equals(value))
                {
                    _cropInsuranceProceeds = value;
                    PropertyHasChanged("Rents");
                    PropertyHasChanged("Royalties");
                    PropertyHasChanged("OtherIncome");
                    PropertyHasChanged("FishingBoatProceeds");
                    PropertyHasChanged("MedicalHealthCarePayments");
                    PropertyHasChanged("NonEmployeeCompensation");
                    PropertyHasChanged("SubstitutePayments");
                    PropertyHasChanged("CropInsuranceProceeds");
                    PropertyHasChanged("ExcessGoldenParachute");
                    PropertyHasChanged("GrossProceedsToAttorney");
                    PropertyHasChanged("Section409ADeferrals");
                    PropertyHasChanged("Section409AIncome");
                    PropertyHasChanged("TotalAmount");
                }
            }
        }

        public decimal ExcessGoldenParachute
        {
            get { return _excessGoldenParachute; }
            set
            {
                if (!_excessGoldenParachute.Equals(value))
                {
                    _excessGoldenParachute = value;
                    PropertyHasChanged("Rents");
                    PropertyHasChanged("Royalties");
                    PropertyHasChanged("OtherIncome");
                    PropertyHasChanged("FishingBoatProceeds");
                    PropertyHasChanged("MedicalHealthCarePayments");
                    PropertyHasChanged("NonEmployeeCompensation");
                    PropertyHasChanged("SubstitutePayments");
                    PropertyHasChanged("CropInsuranceProceeds");
                    PropertyHasChanged("ExcessGoldenParachute");
                    PropertyHasChanged("GrossProceedsToAttorney");
                    PropertyHasChanged("Section409ADeferrals");
                    PropertyHasChanged("Section409AIncome");
                    PropertyHasChanged("TotalAmount");
                }
            }
        }

        public decimal GrossProceedsToAttorney
        {
            get { return _grossProceedsToAttorney; }
            set
            {
                if (!_grossProceedsToAttorney.Equals(value))
                {
                    _grossProceedsToAttorney = value;
                    PropertyHasChanged("Rents");
                    PropertyHasChanged("Royalties");
                    PropertyHasChanged("OtherIncome");
                    PropertyHasChanged("FishingBoatProceeds");
                    PropertyHasChanged("MedicalHealthCarePayments");
                    PropertyHasChanged("NonEmployeeCompensation");
                    PropertyHasChanged("SubstitutePayments");
                    PropertyHasChanged("CropInsuranceProceeds");
                    PropertyHasChanged("ExcessGoldenParachute");
                    PropertyHasChanged("GrossProceedsToAttorney");
                    PropertyHasChanged("Section409ADeferrals");
                    PropertyHasChanged("Section409AIncome");
                    PropertyHasChanged("TotalAmount");
                }
            }
        }

        /// <summary>
        /// The two Section 409A fields are both included in the CheckTotal sum, unlike the federal
        /// and state withholding fields.
        /// </summary>
        public decimal Section409ADeferrals
        {
            get { return _section409ADeferrals; }
            set
            {
                if (!_section409ADeferrals.Equals(value))
                {
                    _section409ADeferrals = value;
                    PropertyHasChanged("Rents");
                    PropertyHasChanged("Royalties");
                    PropertyHasChanged("OtherIncome");
                    PropertyHasChanged("FishingBoatProceeds");
                    PropertyHasChanged("MedicalHealthCarePayments");
                    PropertyHasChanged("NonEmployeeCompensation");
                    PropertyHasChanged("SubstitutePayments");
                    PropertyHasChanged("CropInsuranceProceeds");
                    PropertyHasChanged("ExcessGoldenParachute");
                    PropertyHasChanged("GrossProceedsToAttorney");
                    PropertyHasChanged("Section409ADeferrals");
                    PropertyHasChanged("Section409AIncome");
                    PropertyHasChanged("TotalAmount");
                }
            }
        }

        public decimal Section409AIncome
        {
            get { return _section409AIncome; }
            set
            {
                if (!_section409AIncome.Equals(value))
                {
                    _section409AIncome = value;
                    PropertyHasChanged("Rents");
                    PropertyHasChanged("Royalties");
                    PropertyHasChanged("OtherIncome");
                    PropertyHasChanged("FishingBoatProceeds");
                    PropertyHasChanged("MedicalHealthCarePayments");
                    PropertyHasChanged("NonEmployeeCompensation");
                    PropertyHasChanged("SubstitutePayments");
                    PropertyHasChanged("CropInsuranceProceeds");
                    PropertyHasChanged("ExcessGoldenParachute");
                    PropertyHasChanged("GrossProceedsToAttorney");
                    PropertyHasChanged("Section409ADeferrals");
                    PropertyHasChanged("Section409AIncome");
                    PropertyHasChanged("TotalAmount");
                }
            }
        }


        /// <summary>
        /// State line fields notify only themselves and have no numeric rules. Only the two state
        /// number strings carry a length limit.
        /// </summary>
        public decimal StateTaxWithheldLine1
        {
            get { return _stateTaxWithheldLine1; }
            set
            {
                if (!_stateTaxWithheldLine1.Equals(value))
                {
                    _stateTaxWithheldLine1 = value;
                    PropertyHasChanged("StateTaxWithheldLine1");
                }
            }
        }

        public string StatePayerStateNumberLine1
        {
            get { return _statePayerStateNumberLine1; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_statePayerStateNumberLine1.Equals(value))
                {
                    _statePayerStateNumberLine1 = value;
                    PropertyHasChanged("StatePayerStateNumberLine1");
                }
            }
        }

        public decimal StateIncomeLine1
        {
            get { return _stateIncomeLine1; }
            set
            {
                if (!_stateIncomeLine1.Equals(value))
                {
                    _stateIncomeLine1 = value;
                    PropertyHasChanged("StateIncomeLine1");
                }
            }
        }

        public decimal StateTaxWithheldLine2
        {
            get { return _stateTaxWithheldLine2; }
            set
            {
                if (!_stateTaxWithheldLine2.Equals(value))
                {
                    _stateTaxWithheldLine2 = value;
                    PropertyHasChanged("StateTaxWithheldLine2");
                }
            }
        }

        /// <summary>
        /// Second state number, limited to 20 characters. An empty value is stored as null on save.
        /// </summary>
        public string StatePayerStateNumberLine2
        {
            get { return _statePayerStateNumberLine2; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_statePayerStateNumberLine2.Equals(value))
                {
                    _statePayerStateNumberLine2 = value;
                    PropertyHasChanged("StatePayerStateNumberLine2");
                }
            }
        }

        public decimal StateIncomeLine2
        {
            get { return _stateIncomeLine2; }
            set
            {
                if (!_stateIncomeLine2.Equals(value))
                {
                    _stateIncomeLine2 = value;
                    PropertyHasChanged("StateIncomeLine2");
                }
            }
        }

        /// <summary>
        /// CSLA uses this value for object equality and hashing. Two items with the same
        /// RecipientID therefore compare equal, even if their amounts differ.
        /// </summary>
        protected override object GetIdValue()
        {
            return _recipientID;
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Used by the parent collection to add a blank item. The new object is new and dirty, so
        /// the next save routes it to Insert.
        /// </summary>
        internal static Form1099Item NewForm1099Item(int recipientID)
        {
            return new Form1099Item(recipientID);
        }

        /// <summary>
        /// Builds an item from the reader's current row. The reader is not advanced here, so the
        /// caller controls Read() and the row-by-row iteration.
        /// </summary>
        internal static Form1099Item GetForm1099Item(SafeDataReader dr)
        {
            return new Form1099Item(dr);
        }

        /// <summary>
        /// Rules run right away so the UI sees the starting state. With all amounts at 0,
        /// CheckTotal passes (0 = 0), but the empty PayerEIN already breaks the required rule.
        /// MarkAsChild keeps the item from being saved on its own outside its collection.
        /// </summary>
        private Form1099Item(int recipientID)
        {
            _recipientID = recipientID;
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        /// <summary>
        /// The item is marked as a child before loading, so it is never treated as a standalone
        /// root while its fields are being filled.
        /// </summary>
        private Form1099Item(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Loads the fields, then calls MarkOld so a freshly read item is neither new nor dirty.
        /// The next save will then skip it unless it is edited. Rules are checked after the fields
        /// are filled, so stored data is validated as loaded. For example, a row with items summing
        /// to 90 and a TotalAmount of 100 arrives already invalid.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);

            MarkOld();
            ValidationRules.CheckRules();

            // child objects
            FetchChildren(dr);
        }

        /// <summary>
        /// Assigns fields directly instead of going through the setters, so no PropertyHasChanged
        /// runs and the object is not marked dirty during load. SafeDataReader turns database nulls
        /// into an empty string, 0 or false. This mirrors the save side, where those values are
        /// written as nulls.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            _recipientID = dr.GetInt32("RecipientID");
            _payer = dr.GetString("Payer");
            _payerEIN = dr.GetString("PayerEIN");
            _recipientFederalTaxID = dr.GetString("RecipientFederalTaxID");
            _recipientName = dr.GetString("RecipientName");
            _recipientAddress = dr.GetString("RecipientAddress");
            _recipientCity = dr.GetString("RecipientCity");
            // Passing the current EmptyIsMin setting keeps the same empty-date semantics after
            // load. A null column yields an empty SmartDate rather than a concrete date.
            _firstPaymentMade = dr.GetSmartDate("FirstPaymentMade", _firstPaymentMade.EmptyIsMin);
            _lastPaymentMade = dr.GetSmartDate("LastPaymentMade", _lastPaymentMade.EmptyIsMin);
            _totalNumberofPayments = dr.GetInt32("TotalNumberofPayments");
            _totalAmount = dr.GetDecimal("TotalAmount");
            _rents = dr.GetDecimal("Rents");
            _royalties = dr.GetDecimal("Royalties");
            _otherIncome = dr.GetDecimal("OtherIncome");
            _federalIncomeTaxWithheld = dr.GetDecimal("FederalIncomeTaxWithheld");
            _fishingBoatProceeds = dr.GetDecimal("FishingBoatProceeds");
            _medicalHealthCarePayments = dr.GetDecimal("MedicalHealthCarePayments");
            _nonEmployeeCompensation = dr.GetDecimal("NonEmployeeCompensation");
            _substitutePayments = dr.GetDecimal("SubstitutePayments");
            _payerMadeDirectSales = dr.GetBoolean("PayerMadeDirectSales");
            _cropInsuranceProceeds = dr.GetDecimal("CropInsuranceProceeds");
            _excessGoldenParachute = dr.GetDecimal("ExcessGoldenParachute");
            _grossProceedsToAttorney = dr.GetDecimal("GrossProceedsToAttorney");
            _section409ADeferrals = dr.GetDecimal("Section409ADeferrals");
            _section409AIncome = dr.GetDecimal("Section409AIncome");
            _stateTaxWithheldLine1 = dr.GetDecimal("StateTaxWithheldLine1");
            _statePayerStateNumberLine1 = dr.GetString("StatePayerStateNumberLine1");
            _stateIncomeLine1 = dr.GetDecimal("StateIncomeLine1");
            _stateTaxWithheldLine2 = dr.GetDecimal("StateTaxWithheldLine2");
            _statePayerStateNumberLine2 = dr.GetString("StatePayerStateNumberLine2");
            _stateIncomeLine2 = dr.GetDecimal("StateIncomeLine2");
            _FilerName = dr.GetString("FilerName");
            _FilerAddress = dr.GetString("FilerAddress");
            _FilerCityStateZip = dr.GetString("FilerCityStateZip");
            _FilerContact = dr.GetString("FilerContact");
            _FilerPhoneNumber = dr.GetString("FilerPhoneNumber");
            _FilerEmail = dr.GetString("FilerEmail");
            _FilerFax = dr.GetString("FilerFax");


            // Any exception while reading these three columns is swallowed. Whatever was assigned
            // before the failure stays, and the rest keep their defaults, so loading continues
            // either way.
            try
            {
                _SupplierIs1099 = dr.GetBoolean("SupplierIs1099");
                _RecipientEmail = dr.GetString("RecipientEmail");
                _RecipientPhone = dr.GetString("RecipientPhone");
            }
            catch
            {

            }


        }

        /// <summary>
        /// No child objects are loaded. Fetch still calls this after the rules run.
        /// </summary>
        private void FetchChildren(SafeDataReader dr)
        {
        }

        /// <summary>
        /// Runs inside the caller's transaction and does nothing for an unchanged item. MarkOld
        /// runs only after the procedure succeeds. If ExecuteNonQuery throws, the item stays new
        /// and dirty, so a retried save will attempt the insert again.
        /// </summary>
        internal void Insert(SqlTransaction tr, Form1099Items parent)
        {
            if (!IsDirty) return;

            ExecuteInsert(tr, parent);
            MarkOld();
            UpdateChildren(tr);
        }

        /// <summary>
        /// The command is created on the transaction's own connection and given the transaction
        /// explicitly. SqlClient refuses to execute a command on a connection with a pending local
        /// transaction unless Transaction is set.
        /// </summary>
        private void ExecuteInsert(SqlTransaction tr, Form1099Items parent)
        {
            using (var cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddForm1099Item";
                AddInsertParameters(cm, parent);

                cm.ExecuteNonQuery();
            }
        }

        private void AddInsertParameters(SqlCommand cm, Form1099Items parent)
        {
            cm.Parameters.AddWithValue("@RecipientID", _recipientID);
            if (_payer.Length > 0)
                cm.Parameters.AddWithValue("@Payer", _payer);
            else
                cm.Parameters.AddWithValue("@Payer", DBNull.Value);
            if (_payerEIN.Length > 0)
                cm.Parameters.AddWithValue("@PayerEIN", _payerEIN);
            else
                cm.Parameters.AddWithValue("@PayerEIN", DBNull.Value);
            if (_recipientFederalTaxID.Length > 0)
                cm.Parameters.AddWithValue("@RecipientFederalTaxID", _recipientFederalTaxID);
            else
                cm.Parameters.AddWithValue("@RecipientFederalTaxID", DBNull.Value);
            if (_recipientName.Length > 0)
                cm.Parameters.AddWithValue("@RecipientName", _recipientName);
            else
                cm.Parameters.AddWithValue("@RecipientName", DBNull.Value);
            if (_recipientAddress.Length > 0)
                cm.Parameters.AddWithValue("@RecipientAddress", _recipientAddress);
            else
                cm.Parameters.AddWithValue("@RecipientAddress", DBNull.Value);
            if (_recipientCity.Length > 0)
                cm.Parameters.AddWithValue("@RecipientCity", _recipientCity);
            else
                cm.Parameters.AddWithValue("@RecipientCity", DBNull.Value);
            // DBValue yields DBNull for an empty SmartDate and the date otherwise, so the dates
            // need no explicit empty check.
            cm.Parameters.AddWithValue("@FirstPaymentMade", _firstPaymentMade.DBValue);
            cm.Parameters.AddWithValue("@LastPaymentMade", _lastPaymentMade.DBValue);
            // A payment count of 0 is indistinguishable from missing once saved: both are sent as
            // null and read back as 0.
            if (_totalNumberofPayments != 0)
                cm.Parameters.AddWithValue("@TotalNumberofPayments", _totalNumberofPayments);
            else
                cm.Parameters.AddWithValue("@TotalNumberofPayments", DBNull.Value);
            if (_totalAmount != 0)
                cm.Parameters.AddWithValue("@TotalAmount", _totalAmount);
            else
                cm.Parameters.AddWithValue("@TotalAmount", DBNull.Value);
            if (_rents != 0)
                cm.Parameters.AddWithValue("@Rents", _rents);
            else
                cm.Parameters.AddWithValue("@Rents", DBNull.Value);
            if (_royalties != 0)
                cm.Parameters.AddWithValue("@Royalties", _royalties);
            else
                cm.Parameters.AddWithValue("@Royalties", DBNull.Value);
            if (_otherIncome != 0)
                cm.Parameters.AddWithValue("@OtherIncome", _otherIncome);
            else
                cm.Parameters.AddWithValue("@OtherIncome", DBNull.Value);
            if (_federalIncomeTaxWithheld != 0)
                cm.Parameters.AddWithValue("@FederalIncomeTaxWithheld", _federalIncomeTaxWithheld);
            else
                cm.Parameters.AddWithValue("@FederalIncomeTaxWithheld", DBNull.Value);
            if (_fishingBoatProceeds != 0)
                cm.Parameters.AddWithValue("@FishingBoatProceeds", _fishingBoatProceeds);
            else
                cm.Parameters.AddWithValue("@FishingBoatProceeds", DBNull.Value);
            if (_medicalHealthCarePayments != 0)
                cm.Parameters.AddWithValue("@MedicalHealthCarePayments", _medicalHealthCarePayments);
            else
                cm.Parameters.AddWithValue("@MedicalHealthCarePayments", DBNull.Value);
            if (_nonEmployeeCompensation != 0)
                cm.Parameters.AddWithValue("@NonEmployeeCompensation", _nonEmployeeCompensation);
            else
                cm.Parameters.AddWithValue("@NonEmployeeCompensation", DBNull.Value);
            if (_substitutePayments != 0)
                cm.Parameters.AddWithValue("@SubstitutePayments", _substitutePayments);
            else
                cm.Parameters.AddWithValue("@SubstitutePayments", DBNull.Value);
            // Only true is sent as a value; false becomes DBNull, which SafeDataReader later reads
            // back as false.
            if (_payerMadeDirectSales != false)
                cm.Parameters.AddWithValue("@PayerMadeDirectSales", _payerMadeDirectSales);
            else
                cm.Parameters.AddWithValue("@PayerMadeDirectSales", DBNull.Value);
            if (_cropInsuranceProceeds != 0)
                cm.Parameters.AddWithValue("@CropInsuranceProceeds", _cropInsuranceProceeds);
            else
                cm.Parameters.AddWithValue("@CropInsuranceProceeds", DBNull.Value);
            if (_excessGoldenParachute != 0)
                cm.Parameters.AddWithValue("@ExcessGoldenParachute", _excessGoldenParachute);
            else
                cm.Parameters.AddWithValue("@ExcessGoldenParachute", DBNull.Value);
            if (_grossProceedsToAttorney != 0)
                cm.Parameters.AddWithValue("@GrossProceedsToAttorney", _grossProceedsToAttorney);
            else
                cm.Parameters.AddWithValue("@GrossProceedsToAttorney", DBNull.Value);
            if (_section409ADeferrals != 0)
                cm.Parameters.AddWithValue("@Section409ADeferrals", _section409ADeferrals);
            else
                cm.Parameters.AddWithValue("@Section409ADeferrals", DBNull.Value);
            if (_section409AIncome != 0)
                cm.Parameters.AddWithValue("@Section409AIncome", _section409AIncome);
            else
                cm.Parameters.AddWithValue("@Section409AIncome", DBNull.Value);
            if (_stateTaxWithheldLine1 != 0)
                cm.Parameters.AddWithValue("@StateTaxWithheldLine1", _stateTaxWithheldLine1);
            else
                cm.Parameters.AddWithValue("@StateTaxWithheldLine1", DBNull.Value);
            // State number strings follow the same empty-to-null rule as the recipient fields.
            if (_statePayerStateNumberLine1.Length > 0)
                cm.Parameters.AddWithValue("@StatePayerStateNumberLine1", _statePayerStateNumberLine1);
            else
                cm.Parameters.AddWithValue("@StatePayerStateNumberLine1", DBNull.Value);
            if (_stateIncomeLine1 != 0)
                cm.Parameters.AddWithValue("@StateIncomeLine1", _stateIncomeLine1);
            else
                cm.Parameters.AddWithValue("@StateIncomeLine1", DBNull.Value);
            if (_stateTaxWithheldLine2 != 0)
                cm.Parameters.AddWithValue("@StateTaxWithheldLine2", _stateTaxWithheldLine2);
            else
                cm.Parameters.AddWithValue("@StateTaxWithheldLine2", DBNull.Value);
            if (_statePayerStateNumberLine2.Length > 0)
                cm.Parameters.AddWithValue("@StatePayerStateNumberLine2", _statePayerStateNumberLine2);
            else
                cm.Parameters.AddWithValue("@StatePayerStateNumberLine2", DBNull.Value);
            if (_stateIncomeLine2 != 0)
                cm.Parameters.AddWithValue("@StateIncomeLine2", _stateIncomeLine2);
            else
                cm.Parameters.AddWithValue("@StateIncomeLine2", DBNull.Value);
        }

        /// <summary>
        /// Skips unchanged items. Otherwise it runs the update procedure and then clears the dirty
        /// flag. As with Insert, a failing procedure leaves the item dirty, so a later save will
        /// try again.
        /// </summary>
        internal void Update(SqlTransaction tr, Form1099Items parent)
        {
            if (!IsDirty) return;

            if (IsDirty)
            {
                ExecuteUpdate(tr, parent);
                MarkOld();
            }
            UpdateChildren(tr);
        }

        /// <summary>
        /// Same transaction handling as ExecuteInsert, but it calls UpdateForm1099Item with the
        /// parameters from AddUpdateParameters.
        /// </summary>
        private void ExecuteUpdate(SqlTransaction tr, Form1099Items parent)
        {
            using (var cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateForm1099Item";
                AddUpdateParameters(cm, parent);

                cm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Produces the same parameters, with the same null mapping, as AddInsertParameters. A
        /// column added to one procedure must be added to both builders, or inserts and updates
        /// will disagree on what is stored.
        /// </summary>
        private void AddUpdateParameters(SqlCommand cm, Form1099Items parent)
        {
            cm.Parameters.AddWithValue("@RecipientID", _recipientID);
            if (_payer.Length > 0)
                cm.Parameters.AddWithValue("@Payer", _payer);
            else
                cm.Parameters.AddWithValue("@Payer", DBNull.Value);
            if (_payerEIN.Length > 0)
                cm.Parameters.AddWithValue("@PayerEIN", _payerEIN);
            else
                cm.Parameters.AddWithValue("@PayerEIN", DBNull.Value);
            if (_recipientFederalTaxID.Length > 0)
                cm.Parameters.AddWithValue("@RecipientFederalTaxID", _recipientFederalTaxID);
            else
                cm.Parameters.AddWithValue("@RecipientFederalTaxID", DBNull.Value);
            if (_recipientName.Length > 0)
                cm.Parameters.AddWithValue("@RecipientName", _recipientName);
            else
                cm.Parameters.AddWithValue("@RecipientName", DBNull.Value);
            if (_recipientAddress.Length > 0)
                cm.Parameters.AddWithValue("@RecipientAddress", _recipientAddress);
            else
                cm.Parameters.AddWithValue("@RecipientAddress", DBNull.Value);
            if (_recipientCity.Length > 0)
                cm.Parameters.AddWithValue("@RecipientCity", _recipientCity);
            else
                cm.Parameters.AddWithValue("@RecipientCity", DBNull.Value);
            cm.Parameters.AddWithValue("@FirstPaymentMade", _firstPaymentMade.DBValue);
            cm.Parameters.AddWithValue("@LastPaymentMade", _lastPaymentMade.DBValue);
            // The zero-to-null rule applies to updates as well, so clearing an amount to 0 writes
            // null to the row.
            if (_totalNumberofPayments != 0)
                cm.Parameters.AddWithValue("@TotalNumberofPayments", _totalNumberofPayments);
            else
                cm.Parameters.AddWithValue("@TotalNumberofPayments", DBNull.Value);
            if (_totalAmount != 0)
                cm.Parameters.AddWithValue("@TotalAmount", _totalAmount);
            else
                cm.Parameters.AddWithValue("@TotalAmount", DBNull.Value);
            if (_rents != 0)
                cm.Parameters.AddWithValue("@Rents", _rents);
            else
                cm.Parameters.AddWithValue("@Rents", DBNull.Value);
            if (_royalties != 0)
                cm.Parameters.AddWithValue("@Royalties", _royalties);
            else
                cm.Parameters.AddWithValue("@Royalties", DBNull.Value);
            if (_otherIncome != 0)
                cm.Parameters.AddWithValue("@OtherIncome", _otherIncome);
            else
                cm.Parameters.AddWithValue("@OtherIncome", DBNull.Value);
            if (_federalIncomeTaxWithheld != 0)
                cm.Parameters.AddWithValue("@FederalIncomeTaxWithheld", _federalIncomeTaxWithheld);
            else
                cm.Parameters.AddWithValue("@FederalIncomeTaxWithheld", DBNull.Value);
            if (_fishingBoatProceeds != 0)
                cm.Parameters.AddWithValue("@FishingBoatProceeds", _fishingBoatProceeds);
            else
                cm.Parameters.AddWithValue("@FishingBoatProceeds", DBNull.Value);
            if (_medicalHealthCarePayments != 0)
                cm.Parameters.AddWithValue("@MedicalHealthCarePayments", _medicalHealthCarePayments);
            else
                cm.Parameters.AddWithValue("@MedicalHealthCarePayments", DBNull.Value);
            if (_nonEmployeeCompensation != 0)
                cm.Parameters.AddWithValue("@NonEmployeeCompensation", _nonEmployeeCompensation);
            else
                cm.Parameters.AddWithValue("@NonEmployeeCompensation", DBNull.Value);
            if (_substitutePayments != 0)
                cm.Parameters.AddWithValue("@SubstitutePayments", _substitutePayments);
            else
                cm.Parameters.AddWithValue("@SubstitutePayments", DBNull.Value);
            // A false flag is written as null on update, exactly as on insert.
            if (_payerMadeDirectSales != false)
                cm.Parameters.AddWithValue("@PayerMadeDirectSales", _payerMadeDirectSales);
            else
                cm.Parameters.AddWithValue("@PayerMadeDirectSales", DBNull.Value);
            if (_cropInsuranceProceeds != 0)
                cm.Parameters.AddWithValue("@CropInsuranceProceeds", _cropInsuranceProceeds);
            else
                cm.Parameters.AddWithValue("@CropInsuranceProceeds", DBNull.Value);
            if (_excessGoldenParachute != 0)
                cm.Parameters.AddWithValue("@ExcessGoldenParachute", _excessGoldenParachute);
            else
                cm.Parameters.AddWithValue("@ExcessGoldenParachute", DBNull.Value);
            if (_grossProceedsToAttorney != 0)
                cm.Parameters.AddWithValue("@GrossProceedsToAttorney", _grossProceedsToAttorney);
            else
                cm.Parameters.AddWithValue("@GrossProceedsToAttorney", DBNull.Value);
            if (_section409ADeferrals != 0)
                cm.Parameters.AddWithValue("@Section409ADeferrals", _section409ADeferrals);
            else
                cm.Parameters.AddWithValue("@Section409ADeferrals", DBNull.Value);
            if (_section409AIncome != 0)
                cm.Parameters.AddWithValue("@Section409AIncome", _section409AIncome);
            else
                cm.Parameters.AddWithValue("@Section409AIncome", DBNull.Value);
            if (_stateTaxWithheldLine1 != 0)
                cm.Parameters.AddWithValue("@StateTaxWithheldLine1", _stateTaxWithheldLine1);
            else
                cm.Parameters.AddWithValue("@StateTaxWithheldLine1", DBNull.Value);
            if (_statePayerStateNumberLine1.Length > 0)
                cm.Parameters.AddWithValue("@StatePayerStateNumberLine1", _statePayerStateNumberLine1);
            else
                cm.Parameters.AddWithValue("@StatePayerStateNumberLine1", DBNull.Value);
            if (_stateIncomeLine1 != 0)
                cm.Parameters.AddWithValue("@StateIncomeLine1", _stateIncomeLine1);
            else
                cm.Parameters.AddWithValue("@StateIncomeLine1", DBNull.Value);
            if (_stateTaxWithheldLine2 != 0)
                cm.Parameters.AddWithValue("@StateTaxWithheldLine2", _stateTaxWithheldLine2);
            else
                cm.Parameters.AddWithValue("@StateTaxWithheldLine2", DBNull.Value);
            if (_statePayerStateNumberLine2.Length > 0)
                cm.Parameters.AddWithValue("@StatePayerStateNumberLine2", _statePayerStateNumberLine2);
            else
                cm.Parameters.AddWithValue("@StatePayerStateNumberLine2", DBNull.Value);
            if (_stateIncomeLine2 != 0)
                cm.Parameters.AddWithValue("@StateIncomeLine2", _stateIncomeLine2);
            else
                cm.Parameters.AddWithValue("@StateIncomeLine2", DBNull.Value);
        }

        /// <summary>
        /// No child objects are saved. Insert and Update still call this after their own row is
        /// written.
        /// </summary>
        private void UpdateChildren(SqlTransaction tr)
        {
        }

        /// <summary>
        /// Deletes only items that are both dirty and already stored. An item that was never
        /// inserted has no row to delete, so it returns early. MarkNew afterward means that saving
        /// the same object again would route it to Insert.
        /// </summary>
        internal void DeleteSelf(SqlTransaction tr)
        {
            if (!IsDirty) return;

            // if we're new then don't update the database
            if (IsNew) return;

            ExecuteDelete(tr);
            MarkNew();
        }

        /// <summary>
        /// The delete is keyed only on RecipientID, so it removes whatever row the stored procedure
        /// associates with that ID.
        /// </summary>
        private void ExecuteDelete(SqlTransaction tr)
        {
            using (var cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteForm1099Item";
                cm.Parameters.AddWithValue("@RecipientID", _recipientID);
                cm.ExecuteNonQuery();
            }
        }

        #endregion

        #region Validation Rules

        /// <summary>
        /// Add object-specific rules.
        /// </summary>
		private void AddCustomRules()
        {
            // CheckTotal is attached to all twelve income properties and TotalAmount with priority
            // 0. A mismatch therefore shows as a broken rule on each of those properties at once,
            // whichever one was edited.
            ValidationRules.AddRule<Form1099Item>(CheckTotal<Form1099Item>, "Rents", 0);
            ValidationRules.AddRule<Form1099Item>(CheckTotal<Form1099Item>, "Royalties", 0);
            ValidationRules.AddRule<Form1099Item>(CheckTotal<Form1099Item>, "OtherIncome", 0);
            ValidationRules.AddRule<Form1099Item>(CheckTotal<Form1099Item>, "FishingBoatProceeds", 0);
            ValidationRules.AddRule<Form1099Item>(CheckTotal<Form1099Item>, "MedicalHealthCarePayments", 0);
            ValidationRules.AddRule<Form1099Item>(CheckTotal<Form1099Item>, "NonEmployeeCompensation", 0);
            ValidationRules.AddRule<Form1099Item>(CheckTotal<Form1099Item>, "SubstitutePayments", 0);
            ValidationRules.AddRule<Form1099Item>(CheckTotal<Form1099Item>, "CropInsuranceProceeds", 0);
            ValidationRules.AddRule<Form1099Item>(CheckTotal<Form1099Item>, "ExcessGoldenParachute", 0);
            ValidationRules.AddRule<Form1099Item>(CheckTotal<Form1099Item>, "GrossProceedsToAttorney", 0);
            ValidationRules.AddRule<Form1099Item>(CheckTotal<Form1099Item>, "Section409ADeferrals", 0);
            ValidationRules.AddRule<Form1099Item>(CheckTotal<Form1099Item>, "Section409AIncome", 0);
            ValidationRules.AddRule<Form1099Item>(CheckTotal<Form1099Item>, "TotalAmount", 0);

        }
        /// <summary>
        /// Adds the twelve income fields and compares the result with TotalAmount. Example: Rents
        /// 100 and Royalties 50 give 150, which passes against a total of 150. Against a total of
        /// 200 the rule fails with the mismatch message. Federal and state withholding are excluded
        /// from the sum.
        /// </summary>
        private static bool CheckTotal<T>(T target, RuleArgs e) where T : Form1099Item
        {
            // new decimal() is zero, so the sum starts from 0 before the twelve fields are added.
            decimal total = new decimal();
            total = total + target._cropInsuranceProceeds 
                + target._excessGoldenParachute 
                + target._fishingBoatProceeds 
                + target._grossProceedsToAttorney
                + target._medicalHealthCarePayments
                + target._nonEmployeeCompensation
                + target._otherIncome
                + target._rents
                + target._royalties
                + target._section409ADeferrals
                + target._section409AIncome
                + target._substitutePayments;
            // The comparison is exact decimal equality, with no rounding tolerance. Decimal
            // equality ignores scale, so 150.00 equals 150, but 149.99 against 150 fails.
            if (total != target._totalAmount)
            {
                // The message embeds both values using decimal.ToString, so the trailing zeros of
                // each operand's scale appear as stored (for example "150.00").
                e.Description = "Items total (" + total.ToString() + ") do not equal Total Payments (" + target._totalAmount.ToString() + ") to vendor.  Please make sure items add up to total.";
                return false;
            }
                
            return true;
        }
        /// <summary>
        /// Add generic rules. These rules are applicable for most business objects.
        /// </summary>
        private void AddCommonRules()
        {
            // Maximum lengths for the string columns. Only PayerEIN is also required, and the
            // other strings may be empty, in which case they are saved as null.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Payer", 500));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PayerEIN", 10));
            ValidationRules.AddRule(CommonRules.StringRequired, "PayerEIN");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("RecipientFederalTaxID", 11));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("RecipientName", 150));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("RecipientAddress", 150));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("RecipientCity", 150));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("StatePayerStateNumberLine1", 20));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("StatePayerStateNumberLine2", 20));

        }

        /// <summary>
        /// Called by CSLA .NET when the object is to be indicate its broken rules for the UI. 
        /// </summary>
        protected override void AddBusinessRules()
        {
            // Registers all rules for the object: common field rules first, then the total rule.
            // CheckRules and PropertyHasChanged only evaluate rules that have been registered
            // here.
            AddCommonRules();
            AddCustomRules();
        }

        #endregion
    }
}
