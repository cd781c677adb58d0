/*
 * Stores a location ID and, depending on the constructor called, a company ID and a debug flag in
 * private fields; fields the chosen constructor skips keep their defaults.
 */
using Csla;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Handles Honda interface functions
    /// </summary>
    public class HondaInterface
    {
        // Private Fields

        private int LocID;
        /// <summary>
        /// Stays zero unless the three-argument constructor is used.
        /// </summary>
        private int CompID;
        /// <summary>
        /// Stays false when only a location ID is given.
        /// </summary>
        private bool DEBUG;

        // Constructor
        public HondaInterface(int LocationID)
        {
            LocID = LocationID;
        }

        // Alternative constructor
        public HondaInterface(int LocationID, int CompanyID, bool debug)
        {
            LocID = LocationID;
            CompID = CompanyID;
            DEBUG = debug;
        }

        // Alternative constructor
        public HondaInterface(int LocationID, bool debug)
        {
            LocID = LocationID;
            DEBUG = debug;
        }


    }



}
