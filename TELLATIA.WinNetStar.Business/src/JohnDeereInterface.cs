/*
 * Holds a location ID, with an optional company ID and debug flag, and returns a fixed install
 * directory path.
 */
namespace TELLATIA.WinNetStar.Business
{
    public class JohnDeereInterface
    {
        int LocID;
        int CompID;
        bool DEBUG;

        public JohnDeereInterface(int LocationID)
        {
            LocID = LocationID;
        }
        public JohnDeereInterface(int LocationID, int CompanyID,bool debug)
        {
            LocID = LocationID;
            CompID = CompanyID;
            DEBUG = debug;
        }
        public JohnDeereInterface(int LocationID,bool debug)
        {
            LocID = LocationID;
            DEBUG = debug;
        }

        /// <summary>
        /// The path is a constant and does not depend on the stored IDs or the flag.
        /// </summary>
        public string GetJohnDeereInstallDirectory() {
            return "C:\\APPS\\JDIS\\PROG\\COMM";
        }
    }
}
