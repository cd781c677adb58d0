/*
 * Exception GenerateXML and its helpers throw for blank required fields.
 */
using System;

namespace TELLATIA.WinNetStar.Business
{
    public class STARException: Exception
    {
        public STARException(string message)
            : base(message)
        { }
    }
}
