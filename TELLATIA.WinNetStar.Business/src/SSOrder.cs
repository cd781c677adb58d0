using System;
using Csla;
using Csla.Data;
using Csla.Core;
using System.Data.SqlClient;


namespace TELLATIA.WinNetStar.Business
{
#if NET
#else
    [global::System.Serializable]
#endif
    public partial class SSOrder
    {
        private bool _isBackOrderSSO;
        public bool IsBackOrderSSO
        {
            get
            {
                return _isBackOrderSSO;
            }
        }
    }
}
