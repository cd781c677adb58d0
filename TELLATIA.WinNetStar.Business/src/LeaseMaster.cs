using System;
using System.ComponentModel;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// The status codes lease contracts are stored with, and the handler type their detail lists
    /// report changes through.
    /// </summary>
    public static class LeaseMaster
    {
        public delegate void Del(object sender, ListChangedEventArgs e);

        public enum eStatus : int
        {
            eNA = 0,
            eOpen = 1,
            eClosed = 2,
            eVoided = 3,
        }
    }
}
