#pragma warning disable 1591

namespace TELLATIA.WinNetStar.Business.CSPSAuthenticationApplicationWS {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void authenticateCompletedEventHandler(object sender, authenticateCompletedEventArgs e);
}

#pragma warning restore 1591
