/*
 * Holds one location's per-state tax settings: an int code for each of the fifty states, one code
 * for all other states, the location key and a database ID. An object comes either empty from
 * NewMultiStateTaxProfileItem or filled from a reader row by GetMultiStateTaxProfileItem, and both
 * kinds are marked as children. The owning MultiStateTaxProfileItems list passes an open
 * connection to Insert, Update or DeleteSelf, and each runs one stored procedure. Insert and
 * Update share AddParameters, so the properties, Fetch and AddParameters must all use the same
 * names.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// A location's multi-state tax profile (editable child of MultiStateTaxProfileItems): for each
    /// ship-to state, and for all other states, 0 (item setting stands), 1 (taxable) or 2 (not
    /// taxable). Saved with AddMultiStateTaxProfile, UpdateMultiStateTaxProfile and
    /// DeleteMultiStateTaxProfile.
    /// </summary>
    [Serializable()]
    public class MultiStateTaxProfileItem : BusinessBase<MultiStateTaxProfileItem>
    {
        #region Business Methods

        private int _id;
        private int _parentID;
        /// <summary>
        /// Each state field holds that state's code, read from the column of the same name. No
        /// field is range-checked, so any int is kept and saved.
        /// </summary>
        private int _alabama;
        private int _alaska;
        private int _arizona;
        private int _arkansas;
        private int _california;
        private int _colorado;
        private int _connecticut;
        private int _delaware;
        private int _florida;
        private int _georgia;
        private int _hawaii;
        private int _idaho;
        private int _illinois;
        private int _indiana;
        private int _iowa;
        private int _kansas;
        private int _kentucky;
        private int _louisiana;
        private int _maine;
        private int _maryland;
        private int _massachusetts;
        private int _michigan;
        private int _minnesota;
        private int _mississippi;
        private int _missouri;
        private int _montana;
        private int _nebraska;
        private int _nevada;
        private int _newHampshire;
        private int _newJersey;
        private int _newMexico;
        private int _newYork;
        private int _northCarolina;
        private int _northDakota;
        private int _ohio;
        private int _oklahoma;
        private int _oregon;
        private int _pennsylvania;
        private int _rhodeIsland;
        private int _southCarolina;
        private int _southDakota;
        private int _tennessee;
        private int _texas;
        private int _utah;
        private int _vermont;
        private int _virginia;
        private int _washington;
        private int _westVirginia;
        private int _wisconsin;
        private int _wyoming;
        /// <summary>
        /// Code for every state that has no field of its own; loaded from and saved to AllOther.
        /// </summary>
        private int _allOther;

        /// <summary>
        /// Joins the description of each broken rule and puts a newline after each one; rules A and
        /// B give "A", newline, "B", newline, and no broken rules give an empty string.
        /// </summary>
        public string BrokenRules
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (BrokenRule b in this.BrokenRulesCollection)
                {
                    sb.Append(b.Description + Environment.NewLine);
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// Marks Id as primary key and identity for data-source designers; it has no setter because
        /// the database assigns the value.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get
            {
                // With true, CanReadProperty throws when read access is denied instead of
                // returning false; every getter below works the same way.
                CanReadProperty("Id", true);
                return _id;
            }
        }

        /// <summary>
        /// Setter pattern shared by every code property: check write access, store the value only
        /// when it differs, then call PropertyHasChanged, which marks the object dirty, reruns the
        /// rules for that property and notifies bound controls.
        /// </summary>
        public int Alabama
        {
            get
            {
                CanReadProperty("Alabama", true);
                return _alabama;
            }
            set
            {
                CanWriteProperty("Alabama", true);
                if (!_alabama.Equals(value))
                {
                    _alabama = value;
                    PropertyHasChanged("Alabama");
                }
            }
        }

        public int Alaska
        {
            get
            {
                CanReadProperty("Alaska", true);
                return _alaska;
            }
            set
            {
                CanWriteProperty("Alaska", true);
                // Example: Alaska holds 1. Setting 1 again skips the block, so nothing is raised
                // and IsDirty keeps its earlier value. Setting 2 stores it and calls
                // PropertyHasChanged.
                if (!_alaska.Equals(value))
                {
                    _alaska = value;
                    PropertyHasChanged("Alaska");
                }
            }
        }

        public int Arizona
        {
            get
            {
                CanReadProperty("Arizona", true);
                return _arizona;
            }
            set
            {
                // CanWriteProperty with true throws when the caller may not set this property, so
                // a refused write leaves the field as it was.
                CanWriteProperty("Arizona", true);
                if (!_arizona.Equals(value))
                {
                    _arizona = value;
                    PropertyHasChanged("Arizona");
                }
            }
        }

        public int Arkansas
        {
            get
            {
                CanReadProperty("Arkansas", true);
                return _arkansas;
            }
            set
            {
                CanWriteProperty("Arkansas", true);
                if (!_arkansas.Equals(value))
                {
                    _arkansas = value;
                    PropertyHasChanged("Arkansas");
                }
            }
        }

        public int California
        {
            get
            {
                CanReadProperty("California", true);
                return _california;
            }
            set
            {
                // No range check: a value such as 3 or -1 is stored and later sent as @California
                // unchanged.
                CanWriteProperty("California", true);
                if (!_california.Equals(value))
                {
                    _california = value;
                    PropertyHasChanged("California");
                }
            }
        }

        public int Colorado
        {
            get
            {
                CanReadProperty("Colorado", true);
                return _colorado;
            }
            set
            {
                CanWriteProperty("Colorado", true);
                if (!_colorado.Equals(value))
                {
                    _colorado = value;
                    PropertyHasChanged("Colorado");
                }
            }
        }

        public int Connecticut
        {
            get
            {
                CanReadProperty("Connecticut", true);
                return _connecticut;
            }
            set
            {
                // The name string must equal the property name exactly, because authorization
                // rules and PropertyChanged listeners match on it.
                CanWriteProperty("Connecticut", true);
                if (!_connecticut.Equals(value))
                {
                    _connecticut = value;
                    PropertyHasChanged("Connecticut");
                }
            }
        }

        public int Delaware
        {
            get
            {
                CanReadProperty("Delaware", true);
                return _delaware;
            }
            set
            {
                CanWriteProperty("Delaware", true);
                if (!_delaware.Equals(value))
                {
                    _delaware = value;
                    PropertyHasChanged("Delaware");
                }
            }
        }

        public int Florida
        {
            get
            {
                CanReadProperty("Florida", true);
                return _florida;
            }
            set
            {
                // Changing a fetched item makes IsDirty true, which is what lets Update send it;
                // Update skips an item that has not changed.
                CanWriteProperty("Florida", true);
                if (!_florida.Equals(value))
                {
                    _florida = value;
                    PropertyHasChanged("Florida");
                }
            }
        }

        public int Georgia
        {
            get
            {
                CanReadProperty("Georgia", true);
                return _georgia;
            }
            set
            {
                CanWriteProperty("Georgia", true);
                if (!_georgia.Equals(value))
                {
                    _georgia = value;
                    PropertyHasChanged("Georgia");
                }
            }
        }

        public int Hawaii
        {
            get
            {
                CanReadProperty("Hawaii", true);
                return _hawaii;
            }
            set
            {
                CanWriteProperty("Hawaii", true);
                if (!_hawaii.Equals(value))
                {
                    _hawaii = value;
                    PropertyHasChanged("Hawaii");
                }
            }
        }

        public int Idaho
        {
            get
            {
                CanReadProperty("Idaho", true);
                return _idaho;
            }
            set
            {
                CanWriteProperty("Idaho", true);
                if (!_idaho.Equals(value))
                {
                    _idaho = value;
                    PropertyHasChanged("Idaho");
                }
            }
        }

        public int Illinois
        {
            get
            {
                CanReadProperty("Illinois", true);
                return _illinois;
            }
            set
            {
                CanWriteProperty("Illinois", true);
                if (!_illinois.Equals(value))
                {
                    _illinois = value;
                    PropertyHasChanged("Illinois");
                }
            }
        }

        public int Indiana
        {
            get
            {
                CanReadProperty("Indiana", true);
                return _indiana;
            }
            set
            {
                CanWriteProperty("Indiana", true);
                if (!_indiana.Equals(value))
                {
                    _indiana = value;
                    PropertyHasChanged("Indiana");
                }
            }
        }

        public int Iowa
        {
            get
            {
                CanReadProperty("Iowa", true);
                return _iowa;
            }
            set
            {
                CanWriteProperty("Iowa", true);
                if (!_iowa.Equals(value))
                {
                    _iowa = value;
                    PropertyHasChanged("Iowa");
                }
            }
        }

        public int Kansas
        {
            get
            {
                CanReadProperty("Kansas", true);
                return _kansas;
            }
            set
            {
                CanWriteProperty("Kansas", true);
                if (!_kansas.Equals(value))
                {
                    _kansas = value;
                    PropertyHasChanged("Kansas");
                }
            }
        }

        public int Kentucky
        {
            get
            {
                CanReadProperty("Kentucky", true);
                return _kentucky;
            }
            set
            {
                CanWriteProperty("Kentucky", true);
                if (!_kentucky.Equals(value))
                {
                    _kentucky = value;
                    PropertyHasChanged("Kentucky");
                }
            }
        }

        public int Louisiana
        {
            get
            {
                CanReadProperty("Louisiana", true);
                return _louisiana;
            }
            set
            {
                CanWriteProperty("Louisiana", true);
                if (!_louisiana.Equals(value))
                {
                    _louisiana = value;
                    PropertyHasChanged("Louisiana");
                }
            }
        }

        public int Maine
        {
            get
            {
                CanReadProperty("Maine", true);
                return _maine;
            }
            set
            {
                CanWriteProperty("Maine", true);
                if (!_maine.Equals(value))
                {
                    _maine = value;
                    PropertyHasChanged("Maine");
                }
            }
        }

        public int Maryland
        {
            get
            {
                CanReadProperty("Maryland", true);
                return _maryland;
            }
            set
            {
                CanWriteProperty("Maryland", true);
                if (!_maryland.Equals(value))
                {
                    _maryland = value;
                    PropertyHasChanged("Maryland");
                }
            }
        }

        public int Massachusetts
        {
            get
            {
                CanReadProperty("Massachusetts", true);
                return _massachusetts;
            }
            set
            {
                CanWriteProperty("Massachusetts", true);
                if (!_massachusetts.Equals(value))
                {
                    _massachusetts = value;
                    PropertyHasChanged("Massachusetts");
                }
            }
        }

        public int Michigan
        {
            get
            {
                CanReadProperty("Michigan", true);
                return _michigan;
            }
            set
            {
                CanWriteProperty("Michigan", true);
                if (!_michigan.Equals(value))
                {
                    _michigan = value;
                    PropertyHasChanged("Michigan");
                }
            }
        }

        public int Minnesota
        {
            get
            {
                CanReadProperty("Minnesota", true);
                return _minnesota;
            }
            set
            {
                CanWriteProperty("Minnesota", true);
                if (!_minnesota.Equals(value))
                {
                    _minnesota = value;
                    PropertyHasChanged("Minnesota");
                }
            }
        }

        public int Mississippi
        {
            get
            {
                CanReadProperty("Mississippi", true);
                return _mississippi;
            }
            set
            {
                CanWriteProperty("Mississippi", true);
                if (!_mississippi.Equals(value))
                {
                    _mississippi = value;
                    PropertyHasChanged("Mississippi");
                }
            }
        }

        public int Missouri
        {
            get
            {
                CanReadProperty("Missouri", true);
                return _missouri;
            }
            set
            {
                CanWriteProperty("Missouri", true);
                if (!_missouri.Equals(value))
                {
                    _missouri = value;
                    PropertyHasChanged("Missouri");
                }
            }
        }

        public int Montana
        {
            get
            {
                CanReadProperty("Montana", true);
                return _montana;
            }
            set
            {
                CanWriteProperty("Montana", true);
                if (!_montana.Equals(value))
                {
                    _montana = value;
                    PropertyHasChanged("Montana");
                }
            }
        }

        public int Nebraska
        {
            get
            {
                CanReadProperty("Nebraska", true);
                return _nebraska;
            }
            set
            {
                CanWriteProperty("Nebraska", true);
                if (!_nebraska.Equals(value))
                {
                    _nebraska = value;
                    PropertyHasChanged("Nebraska");
                }
            }
        }

        public int Nevada
        {
            get
            {
                CanReadProperty("Nevada", true);
                return _nevada;
            }
            set
            {
                CanWriteProperty("Nevada", true);
                if (!_nevada.Equals(value))
                {
                    _nevada = value;
                    PropertyHasChanged("Nevada");
                }
            }
        }

        public int NewHampshire
        {
            get
            {
                CanReadProperty("NewHampshire", true);
                return _newHampshire;
            }
            set
            {
                // Two-word states use one PascalCase name with no space for the property, the
                // permission string, the column and the parameter.
                CanWriteProperty("NewHampshire", true);
                if (!_newHampshire.Equals(value))
                {
                    _newHampshire = value;
                    PropertyHasChanged("NewHampshire");
                }
            }
        }

        public int NewJersey
        {
            get
            {
                CanReadProperty("NewJersey", true);
                return _newJersey;
            }
            set
            {
                CanWriteProperty("NewJersey", true);
                if (!_newJersey.Equals(value))
                {
                    _newJersey = value;
                    PropertyHasChanged("NewJersey");
                }
            }
        }

        public int NewMexico
        {
            get
            {
                CanReadProperty("NewMexico", true);
                return _newMexico;
            }
            set
            {
                CanWriteProperty("NewMexico", true);
                if (!_newMexico.Equals(value))
                {
                    _newMexico = value;
                    PropertyHasChanged("NewMexico");
                }
            }
        }

        public int NewYork
        {
            get
            {
                CanReadProperty("NewYork", true);
                return _newYork;
            }
            set
            {
                CanWriteProperty("NewYork", true);
                if (!_newYork.Equals(value))
                {
                    _newYork = value;
                    PropertyHasChanged("NewYork");
                }
            }
        }

        public int NorthCarolina
        {
            get
            {
                CanReadProperty("NorthCarolina", true);
                return _northCarolina;
            }
            set
            {
                CanWriteProperty("NorthCarolina", true);
                if (!_northCarolina.Equals(value))
                {
                    _northCarolina = value;
                    PropertyHasChanged("NorthCarolina");
                }
            }
        }

        public int NorthDakota
        {
            get
            {
                CanReadProperty("NorthDakota", true);
                return _northDakota;
            }
            set
            {
                CanWriteProperty("NorthDakota", true);
                if (!_northDakota.Equals(value))
                {
                    _northDakota = value;
                    PropertyHasChanged("NorthDakota");
                }
            }
        }

        /// <summary>
        /// Reading a property never marks the object dirty; only a setter that changes a value
        /// does.
        /// </summary>
        public int Ohio
        {
            get
            {
                CanReadProperty("Ohio", true);
                return _ohio;
            }
            set
            {
                CanWriteProperty("Ohio", true);
                if (!_ohio.Equals(value))
                {
                    _ohio = value;
                    PropertyHasChanged("Ohio");
                }
            }
        }

        public int Oklahoma
        {
            get
            {
                CanReadProperty("Oklahoma", true);
                return _oklahoma;
            }
            set
            {
                CanWriteProperty("Oklahoma", true);
                if (!_oklahoma.Equals(value))
                {
                    _oklahoma = value;
                    PropertyHasChanged("Oklahoma");
                }
            }
        }

        public int Oregon
        {
            get
            {
                CanReadProperty("Oregon", true);
                return _oregon;
            }
            set
            {
                CanWriteProperty("Oregon", true);
                if (!_oregon.Equals(value))
                {
                    _oregon = value;
                    PropertyHasChanged("Oregon");
                }
            }
        }

        public int Pennsylvania
        {
            get
            {
                CanReadProperty("Pennsylvania", true);
                return _pennsylvania;
            }
            set
            {
                CanWriteProperty("Pennsylvania", true);
                if (!_pennsylvania.Equals(value))
                {
                    _pennsylvania = value;
                    PropertyHasChanged("Pennsylvania");
                }
            }
        }

        public int RhodeIsland
        {
            get
            {
                CanReadProperty("RhodeIsland", true);
                return _rhodeIsland;
            }
            set
            {
                CanWriteProperty("RhodeIsland", true);
                if (!_rhodeIsland.Equals(value))
                {
                    _rhodeIsland = value;
                    PropertyHasChanged("RhodeIsland");
                }
            }
        }

        public int SouthCarolina
        {
            get
            {
                CanReadProperty("SouthCarolina", true);
                return _southCarolina;
            }
            set
            {
                CanWriteProperty("SouthCarolina", true);
                if (!_southCarolina.Equals(value))
                {
                    _southCarolina = value;
                    PropertyHasChanged("SouthCarolina");
                }
            }
        }

        public int SouthDakota
        {
            get
            {
                CanReadProperty("SouthDakota", true);
                return _southDakota;
            }
            set
            {
                CanWriteProperty("SouthDakota", true);
                if (!_southDakota.Equals(value))
                {
                    _southDakota = value;
                    PropertyHasChanged("SouthDakota");
                }
            }
        }

        public int Tennessee
        {
            get
            {
                CanReadProperty("Tennessee", true);
                return _tennessee;
            }
            set
            {
                // Only the field changes here; nothing reaches the database until the owning list
                // is saved and calls Insert or Update.
                CanWriteProperty("Tennessee", true);
                if (!_tennessee.Equals(value))
                {
                    _tennessee = value;
                    PropertyHasChanged("Tennessee");
                }
            }
        }

        public int Texas
        {
            get
            {
                CanReadProperty("Texas", true);
                return _texas;
            }
            set
            {
                CanWriteProperty("Texas", true);
                if (!_texas.Equals(value))
                {
                    _texas = value;
                    PropertyHasChanged("Texas");
                }
            }
        }

        public int Utah
        {
            get
            {
                CanReadProperty("Utah", true);
                return _utah;
            }
            set
            {
                CanWriteProperty("Utah", true);
                if (!_utah.Equals(value))
                {
                    _utah = value;
                    PropertyHasChanged("Utah");
                }
            }
        }

        public int Vermont
        {
            get
            {
                CanReadProperty("Vermont", true);
                return _vermont;
            }
            set
            {
                CanWriteProperty("Vermont", true);
                if (!_vermont.Equals(value))
                {
                    _vermont = value;
                    PropertyHasChanged("Vermont");
                }
            }
        }

        public int Virginia
        {
            get
            {
                CanReadProperty("Virginia", true);
                return _virginia;
            }
            set
            {
                CanWriteProperty("Virginia", true);
                if (!_virginia.Equals(value))
                {
                    _virginia = value;
                    PropertyHasChanged("Virginia");
                }
            }
        }

        public int Washington
        {
            get
            {
                CanReadProperty("Washington", true);
                return _washington;
            }
            set
            {
                CanWriteProperty("Washington", true);
                if (!_washington.Equals(value))
                {
                    _washington = value;
                    PropertyHasChanged("Washington");
                }
            }
        }

        public int WestVirginia
        {
            get
            {
                CanReadProperty("WestVirginia", true);
                return _westVirginia;
            }
            set
            {
                CanWriteProperty("WestVirginia", true);
                if (!_westVirginia.Equals(value))
                {
                    _westVirginia = value;
                    PropertyHasChanged("WestVirginia");
                }
            }
        }

        public int Wisconsin
        {
            get
            {
                CanReadProperty("Wisconsin", true);
                return _wisconsin;
            }
            set
            {
                CanWriteProperty("Wisconsin", true);
                if (!_wisconsin.Equals(value))
                {
                    _wisconsin = value;
                    PropertyHasChanged("Wisconsin");
                }
            }
        }

        public int Wyoming
        {
            get
            {
                CanReadProperty("Wyoming", true);
                return _wyoming;
            }
            set
            {
                // Wyoming is the last state property. Adding a state takes a field, a property, a
                // Fetch line and an AddParameters line, all with matching names.
                CanWriteProperty("Wyoming", true);
                if (!_wyoming.Equals(value))
                {
                    _wyoming = value;
                    PropertyHasChanged("Wyoming");
                }
            }
        }

        /// <summary>
        /// Same checks and change tracking as the state codes; this one value covers every state
        /// without a property of its own.
        /// </summary>
        public int AllOther
        {
            get
            {
                CanReadProperty("AllOther", true);
                return _allOther;
            }
            set
            {
                CanWriteProperty("AllOther", true);
                if (!_allOther.Equals(value))
                {
                    _allOther = value;
                    PropertyHasChanged("AllOther");
                }
            }
        }

        /// <summary>
        /// Public face of _parentID. Unlike Id it can be set, and its permission and notification
        /// name is LocationID, not the field's name.
        /// </summary>
        public int LocationID
        {
            get
            {
                CanReadProperty("LocationID", true);
                return _parentID;
            }
            set
            {
                CanWriteProperty("LocationID", true);
                if (!_parentID.Equals(value))
                {
                    _parentID = value;
                    PropertyHasChanged("LocationID");
                }
            }
        }

        /// <summary>
        /// Returns the database key. Every item not yet inserted reports 0, and CSLA uses this
        /// value when it compares items.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion

        #region Validation Rules

        /// <summary>
        /// Registers no rules, so the CheckRules calls find nothing to break and BrokenRules stays
        /// empty.
        /// </summary>
        protected override void AddBusinessRules()
        {
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Internal, so only this assembly creates profiles. The new object has ID, LocationID and
        /// every code at 0, and it counts as new.
        /// </summary>
        internal static MultiStateTaxProfileItem NewMultiStateTaxProfileItem()
        {
            return new MultiStateTaxProfileItem();
        }

        /// <summary>
        /// Expects a reader already positioned on a row that contains every column Fetch reads.
        /// </summary>
        internal static MultiStateTaxProfileItem GetMultiStateTaxProfileItem(SafeDataReader dr)
        {
            return new MultiStateTaxProfileItem(dr);
        }

        protected MultiStateTaxProfileItem()
        {
            // Rules are checked first. MarkAsChild then makes the object refuse a direct Save, so
            // it is written only through its parent list.
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        protected MultiStateTaxProfileItem(SafeDataReader dr)
        {
            // Marked as a child before loading, so fetched items and new items go through the same
            // save path.
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            // Column names match the property names, with ID and LocationID for the keys;
            // SafeDataReader turns a null column into 0.
            _id = dr.GetInt32("ID");
            _parentID = dr.GetInt32("LocationID");
            _alabama = dr.GetInt32("Alabama");
            _alaska = dr.GetInt32("Alaska");
            _arizona = dr.GetInt32("Arizona");
            _arkansas = dr.GetInt32("Arkansas");
            _california = dr.GetInt32("California");
            _colorado = dr.GetInt32("Colorado");
            _connecticut = dr.GetInt32("Connecticut");
            _delaware = dr.GetInt32("Delaware");
            _florida = dr.GetInt32("Florida");
            _georgia = dr.GetInt32("Georgia");
            _hawaii = dr.GetInt32("Hawaii");
            _idaho = dr.GetInt32("Idaho");
            _illinois = dr.GetInt32("Illinois");
            _indiana = dr.GetInt32("Indiana");
            _iowa = dr.GetInt32("Iowa");
            _kansas = dr.GetInt32("Kansas");
            _kentucky = dr.GetInt32("Kentucky");
            _louisiana = dr.GetInt32("Louisiana");
            _maine = dr.GetInt32("Maine");
            _maryland = dr.GetInt32("Maryland");
            _massachusetts = dr.GetInt32("Massachusetts");
            _michigan = dr.GetInt32("Michigan");
            _minnesota = dr.GetInt32("Minnesota");
            _mississippi = dr.GetInt32("Mississippi");
            _missouri = dr.GetInt32("Missouri");
            _montana = dr.GetInt32("Montana");
            _nebraska = dr.GetInt32("Nebraska");
            _nevada = dr.GetInt32("Nevada");
            _newHampshire = dr.GetInt32("NewHampshire");
            _newJersey = dr.GetInt32("NewJersey");
            _newMexico = dr.GetInt32("NewMexico");
            _newYork = dr.GetInt32("NewYork");
            _northCarolina = dr.GetInt32("NorthCarolina");
            _northDakota = dr.GetInt32("NorthDakota");
            _ohio = dr.GetInt32("Ohio");
            _oklahoma = dr.GetInt32("Oklahoma");
            _oregon = dr.GetInt32("Oregon");
            _pennsylvania = dr.GetInt32("Pennsylvania");
            _rhodeIsland = dr.GetInt32("RhodeIsland");
            _southCarolina = dr.GetInt32("SouthCarolina");
            _southDakota = dr.GetInt32("SouthDakota");
            _tennessee = dr.GetInt32("Tennessee");
            _texas = dr.GetInt32("Texas");
            _utah = dr.GetInt32("Utah");
            _vermont = dr.GetInt32("Vermont");
            _virginia = dr.GetInt32("Virginia");
            _washington = dr.GetInt32("Washington");
            _westVirginia = dr.GetInt32("WestVirginia");
            _wisconsin = dr.GetInt32("Wisconsin");
            _wyoming = dr.GetInt32("Wyoming");
            _allOther = dr.GetInt32("AllOther");
            // MarkOld clears the new flag and the dirty flag, so a profile that was just loaded is
            // not written back, and its next save runs Update rather than Insert.
            MarkOld();
            ValidationRules.CheckRules();
        }

        /// <summary>
        /// Runs AddMultiStateTaxProfile on the caller's open connection. A clean item returns
        /// before any database call.
        /// </summary>
        internal void Insert(SqlConnection cn, MultiStateTaxProfileItems parent)
        {
            if (!IsDirty) return;

            // The using block disposes only the command; the connection stays open and still
            // belongs to the caller.
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "AddMultiStateTaxProfile";
                AddParameters(cm);
                // AddWithValue with _id types the parameter as int. Switching it to Output makes
                // the key assigned by the procedure available in Value after the call.
                cm.Parameters.AddWithValue("@NewID", _id);
                cm.Parameters["@NewID"].Direction = ParameterDirection.Output;
                cm.ExecuteNonQuery();
                // The cast throws InvalidCastException if the procedure leaves @NewID null.
                // MarkOld is then never reached, so the item stays new.
                _id = (int)cm.Parameters["@NewID"].Value;
            }
            // After MarkOld the item is neither new nor dirty, so its next save goes through
            // Update with the stored ID.
            MarkOld();
        }

        internal void Update(SqlConnection cn, MultiStateTaxProfileItems parent)
        {
            // Skips clean items; a profile that was fetched and never changed sends nothing.
            if (!IsDirty) return;

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateMultiStateTaxProfile";
                // @ID is added before the shared parameters. Stored-procedure parameters bind by
                // name, so their order makes no difference to the call.
                cm.Parameters.AddWithValue("@ID", _id);
                AddParameters(cm);
                cm.ExecuteNonQuery();
            }
            // Clears the dirty flag only after a successful update. If ExecuteNonQuery throws,
            // this line is never reached and the item stays dirty.
            MarkOld();
        }

        private void AddParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@LocationID", _parentID);
            cm.Parameters.AddWithValue("@Alabama", _alabama);
            cm.Parameters.AddWithValue("@Alaska", _alaska);
            cm.Parameters.AddWithValue("@Arizona", _arizona);
            cm.Parameters.AddWithValue("@Arkansas", _arkansas);
            cm.Parameters.AddWithValue("@California", _california);
            cm.Parameters.AddWithValue("@Colorado", _colorado);
            cm.Parameters.AddWithValue("@Connecticut", _connecticut);
            cm.Parameters.AddWithValue("@Delaware", _delaware);
            cm.Parameters.AddWithValue("@Florida", _florida);
            cm.Parameters.AddWithValue("@Georgia", _georgia);
            cm.Parameters.AddWithValue("@Hawaii", _hawaii);
            cm.Parameters.AddWithValue("@Idaho", _idaho);
            cm.Parameters.AddWithValue("@Illinois", _illinois);
            cm.Parameters.AddWithValue("@Indiana", _indiana);
            cm.Parameters.AddWithValue("@Iowa", _iowa);
            cm.Parameters.AddWithValue("@Kansas", _kansas);
            cm.Parameters.AddWithValue("@Kentucky", _kentucky);
            cm.Parameters.AddWithValue("@Louisiana", _louisiana);
            cm.Parameters.AddWithValue("@Maine", _maine);
            cm.Parameters.AddWithValue("@Maryland", _maryland);
            cm.Parameters.AddWithValue("@Massachusetts", _massachusetts);
            cm.Parameters.AddWithValue("@Michigan", _michigan);
            cm.Parameters.AddWithValue("@Minnesota", _minnesota);
            cm.Parameters.AddWithValue("@Mississippi", _mississippi);
            cm.Parameters.AddWithValue("@Missouri", _missouri);
            cm.Parameters.AddWithValue("@Montana", _montana);
            cm.Parameters.AddWithValue("@Nebraska", _nebraska);
            cm.Parameters.AddWithValue("@Nevada", _nevada);
            cm.Parameters.AddWithValue("@NewHampshire", _newHampshire);
            cm.Parameters.AddWithValue("@NewJersey", _newJersey);
            cm.Parameters.AddWithValue("@NewMexico", _newMexico);
            cm.Parameters.AddWithValue("@NewYork", _newYork);
            cm.Parameters.AddWithValue("@NorthCarolina", _northCarolina);
            cm.Parameters.AddWithValue("@NorthDakota", _northDakota);
            cm.Parameters.AddWithValue("@Ohio", _ohio);
            cm.Parameters.AddWithValue("@Oklahoma", _oklahoma);
            cm.Parameters.AddWithValue("@Oregon", _oregon);
            cm.Parameters.AddWithValue("@Pennsylvania", _pennsylvania);
            cm.Parameters.AddWithValue("@RhodeIsland", _rhodeIsland);
            cm.Parameters.AddWithValue("@SouthCarolina", _southCarolina);
            cm.Parameters.AddWithValue("@SouthDakota", _southDakota);
            cm.Parameters.AddWithValue("@Tennessee", _tennessee);
            cm.Parameters.AddWithValue("@Texas", _texas);
            cm.Parameters.AddWithValue("@Utah", _utah);
            cm.Parameters.AddWithValue("@Vermont", _vermont);
            cm.Parameters.AddWithValue("@Virginia", _virginia);
            cm.Parameters.AddWithValue("@Washington", _washington);
            cm.Parameters.AddWithValue("@WestVirginia", _westVirginia);
            cm.Parameters.AddWithValue("@Wisconsin", _wisconsin);
            cm.Parameters.AddWithValue("@Wyoming", _wyoming);
            cm.Parameters.AddWithValue("@AllOther", _allOther);
        }

        internal void DeleteSelf(SqlConnection cn)
        {
            // A profile that was never inserted has no row, so there is nothing to delete.
            if (IsNew) return;

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                // Deletes by ID alone; neither the location nor any code is sent.
                cm.CommandText = "DeleteMultiStateTaxProfile";
                cm.Parameters.AddWithValue("@ID", _id);
                cm.ExecuteNonQuery();
            }
            // MarkNew makes the item new and dirty again, so saving it afterwards would insert a
            // fresh row and overwrite _id with the new key.
            MarkNew();
        }

        #endregion
    }
}
