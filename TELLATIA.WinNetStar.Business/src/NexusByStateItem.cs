/*
 * Loads one company's sales tax nexus settings as a read-only object. GetNexusByStateItem hands a
 * Criteria holding the company ID to the CSLA data portal. The portal builds the object through
 * the private constructor and runs DataPortal_Fetch. That method calls the GetNexusByStateItem
 * stored procedure and copies one row, column by column, into the integer fields: the company key,
 * the tax group, one flag per state and an all-other flag. Only DataPortal_Fetch assigns the
 * fields, and each property getter checks read permission before returning its field.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// A company's sales tax nexus by state (read-only): for each ship-to state, and for all other
    /// states, 1 when the company has nexus there; and the tax group used for ship-to sales into a
    /// state without nexus (0 for the location's group).
    /// </summary>
    [Serializable()]
    public class NexusByStateItem : ReadOnlyBase<NexusByStateItem>
    {
        #region Business Methods

        /// <summary>
        /// Holds the CompanyID column of the returned row after the fetch, or 0 when the procedure
        /// returned no row, so it need not equal the ID that was asked for.
        /// </summary>
        private int _companyID;
        /// <summary>
        /// Zero both when the column holds 0 and when no row was read, so a caller cannot tell
        /// those two cases apart from this value alone.
        /// </summary>
        private int _salesTaxGroupID;
        /// <summary>
        /// Each state field from here down holds the integer column of the same name as read in
        /// DataPortal_Fetch; there are no setters, so they change only when a fetch runs.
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
        /// Filled from the AllOther column like the state fields; it is one value shared by all
        /// states outside the named fields rather than a value per state.
        /// </summary>
        private int _allOther;

        /// <summary>
        /// CanReadProperty with true throws when the current user may not read the property, so a
        /// denied read fails with an exception instead of returning a value; every getter in this
        /// class follows the same pattern.
        /// </summary>
        public int CompanyID
        {
            get
            {
                // The string must match the property name, since CSLA keys its authorization rules
                // on that name; renaming the property without renaming the string would check a
                // different name.
                CanReadProperty("CompanyID", true);
                return _companyID;
            }
        }

        public int SalesTaxGroupID
        {
            get
            {
                CanReadProperty("SalesTaxGroupID", true);
                return _salesTaxGroupID;
            }
        }

        /// <summary>
        /// Like every state property, returns the raw integer from the row; a state without nexus
        /// and a company with no row both read as 0.
        /// </summary>
        public int Alabama
        {
            get
            {
                CanReadProperty("Alabama", true);
                return _alabama;
            }
        }

        public int Alaska
        {
            get
            {
                CanReadProperty("Alaska", true);
                return _alaska;
            }
        }

        public int Arizona
        {
            get
            {
                CanReadProperty("Arizona", true);
                return _arizona;
            }
        }

        public int Arkansas
        {
            get
            {
                CanReadProperty("Arkansas", true);
                return _arkansas;
            }
        }

        public int California
        {
            get
            {
                CanReadProperty("California", true);
                return _california;
            }
        }

        public int Colorado
        {
            get
            {
                CanReadProperty("Colorado", true);
                return _colorado;
            }
        }

        public int Connecticut
        {
            get
            {
                CanReadProperty("Connecticut", true);
                return _connecticut;
            }
        }

        public int Delaware
        {
            get
            {
                CanReadProperty("Delaware", true);
                return _delaware;
            }
        }

        public int Florida
        {
            get
            {
                CanReadProperty("Florida", true);
                return _florida;
            }
        }

        public int Georgia
        {
            get
            {
                CanReadProperty("Georgia", true);
                return _georgia;
            }
        }

        public int Hawaii
        {
            get
            {
                CanReadProperty("Hawaii", true);
                return _hawaii;
            }
        }

        public int Idaho
        {
            get
            {
                CanReadProperty("Idaho", true);
                return _idaho;
            }
        }

        public int Illinois
        {
            get
            {
                CanReadProperty("Illinois", true);
                return _illinois;
            }
        }

        public int Indiana
        {
            get
            {
                CanReadProperty("Indiana", true);
                return _indiana;
            }
        }

        public int Iowa
        {
            get
            {
                CanReadProperty("Iowa", true);
                return _iowa;
            }
        }

        public int Kansas
        {
            get
            {
                CanReadProperty("Kansas", true);
                return _kansas;
            }
        }

        public int Kentucky
        {
            get
            {
                CanReadProperty("Kentucky", true);
                return _kentucky;
            }
        }

        public int Louisiana
        {
            get
            {
                CanReadProperty("Louisiana", true);
                return _louisiana;
            }
        }

        public int Maine
        {
            get
            {
                CanReadProperty("Maine", true);
                return _maine;
            }
        }

        public int Maryland
        {
            get
            {
                CanReadProperty("Maryland", true);
                return _maryland;
            }
        }

        public int Massachusetts
        {
            get
            {
                CanReadProperty("Massachusetts", true);
                return _massachusetts;
            }
        }

        public int Michigan
        {
            get
            {
                CanReadProperty("Michigan", true);
                return _michigan;
            }
        }

        public int Minnesota
        {
            get
            {
                CanReadProperty("Minnesota", true);
                return _minnesota;
            }
        }

        public int Mississippi
        {
            get
            {
                CanReadProperty("Mississippi", true);
                return _mississippi;
            }
        }

        public int Missouri
        {
            get
            {
                CanReadProperty("Missouri", true);
                return _missouri;
            }
        }

        public int Montana
        {
            get
            {
                CanReadProperty("Montana", true);
                return _montana;
            }
        }

        public int Nebraska
        {
            get
            {
                CanReadProperty("Nebraska", true);
                return _nebraska;
            }
        }

        public int Nevada
        {
            get
            {
                CanReadProperty("Nevada", true);
                return _nevada;
            }
        }

        public int NewHampshire
        {
            get
            {
                CanReadProperty("NewHampshire", true);
                return _newHampshire;
            }
        }

        public int NewJersey
        {
            get
            {
                CanReadProperty("NewJersey", true);
                return _newJersey;
            }
        }

        public int NewMexico
        {
            get
            {
                CanReadProperty("NewMexico", true);
                return _newMexico;
            }
        }

        public int NewYork
        {
            get
            {
                CanReadProperty("NewYork", true);
                return _newYork;
            }
        }

        public int NorthCarolina
        {
            get
            {
                CanReadProperty("NorthCarolina", true);
                return _northCarolina;
            }
        }

        public int NorthDakota
        {
            get
            {
                CanReadProperty("NorthDakota", true);
                return _northDakota;
            }
        }

        public int Ohio
        {
            get
            {
                CanReadProperty("Ohio", true);
                return _ohio;
            }
        }

        public int Oklahoma
        {
            get
            {
                CanReadProperty("Oklahoma", true);
                return _oklahoma;
            }
        }

        public int Oregon
        {
            get
            {
                CanReadProperty("Oregon", true);
                return _oregon;
            }
        }

        public int Pennsylvania
        {
            get
            {
                CanReadProperty("Pennsylvania", true);
                return _pennsylvania;
            }
        }

        public int RhodeIsland
        {
            get
            {
                CanReadProperty("RhodeIsland", true);
                return _rhodeIsland;
            }
        }

        public int SouthCarolina
        {
            get
            {
                CanReadProperty("SouthCarolina", true);
                return _southCarolina;
            }
        }

        public int SouthDakota
        {
            get
            {
                CanReadProperty("SouthDakota", true);
                return _southDakota;
            }
        }

        public int Tennessee
        {
            get
            {
                CanReadProperty("Tennessee", true);
                return _tennessee;
            }
        }

        public int Texas
        {
            get
            {
                CanReadProperty("Texas", true);
                return _texas;
            }
        }

        public int Utah
        {
            get
            {
                CanReadProperty("Utah", true);
                return _utah;
            }
        }

        public int Vermont
        {
            get
            {
                CanReadProperty("Vermont", true);
                return _vermont;
            }
        }

        public int Virginia
        {
            get
            {
                CanReadProperty("Virginia", true);
                return _virginia;
            }
        }

        public int Washington
        {
            get
            {
                CanReadProperty("Washington", true);
                return _washington;
            }
        }

        public int WestVirginia
        {
            get
            {
                CanReadProperty("WestVirginia", true);
                return _westVirginia;
            }
        }

        public int Wisconsin
        {
            get
            {
                CanReadProperty("Wisconsin", true);
                return _wisconsin;
            }
        }

        public int Wyoming
        {
            get
            {
                CanReadProperty("Wyoming", true);
                return _wyoming;
            }
        }

        public int AllOther
        {
            get
            {
                CanReadProperty("AllOther", true);
                return _allOther;
            }
        }

        /// <summary>
        /// CSLA uses this value as the object's identity, so two items loaded for the same company
        /// compare equal; an item whose fetch found no row reports 0.
        /// </summary>
        protected override object GetIdValue()
        {
            return _companyID;
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Private so instances come only through the data portal, which reaches this constructor
        /// by reflection when it creates the object to fetch into.
        /// </summary>
        private NexusByStateItem()
        { /* require use of factory methods */ }

        /// <summary>
        /// Loads the nexus settings of the given company.
        /// </summary>
        public static NexusByStateItem GetNexusByStateItem(int companyID)
        {
            // Example: GetNexusByStateItem(12) sends a Criteria with companyID 12; the portal
            // creates an instance, runs its DataPortal_Fetch and returns that instance whether or
            // not a row was found.
            return DataPortal.Fetch<NexusByStateItem>(new Criteria(companyID));
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Serializable because the data portal may carry the criteria across a process boundary to
        /// wherever DataPortal_Fetch runs.
        /// </summary>
        [Serializable()]
        private class Criteria
        {
            public int companyID;

            public Criteria(int companyID)
            {
                this.companyID = companyID;
            }
        }

        /// <summary>
        /// Called by the data portal rather than by callers; it fills the fields of the fresh
        /// instance in place and returns nothing.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
            // The using blocks close the reader, command and connection even when a read throws,
            // in the reverse of the order they were opened.
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    // A timeout of 0 lets the command run with no time limit instead of the
                    // ADO.NET default of 30 seconds.
                    cm.CommandTimeout = 0;
                    cm.CommandText = "GetNexusByStateItem";
                    // The company ID is the only input; the procedure alone decides which row
                    // matches it.
                    cm.Parameters.AddWithValue("@CompanyID", criteria.companyID);
                    // SafeDataReader turns database nulls into defaults, so a null column becomes
                    // 0 below instead of raising an error.
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        // Only the first row is read. If the procedure returns none, every field
                        // keeps its default of 0, and any further rows are ignored.
                        if (dr.Read())
                        {
                            // Columns are looked up by name, so the procedure's column order does
                            // not matter, but a renamed or missing column makes GetInt32 throw.
                            _companyID = dr.GetInt32("CompanyID");
                            _salesTaxGroupID = dr.GetInt32("SalesTaxGroupID");
                            // Each state column maps to the field of the same name; a column whose
                            // type is not an integer fails here rather than being converted.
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
                        }
                    }
                }
            }
        }

        #endregion
    }
}
