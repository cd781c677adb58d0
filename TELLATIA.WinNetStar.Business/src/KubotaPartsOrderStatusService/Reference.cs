namespace TELLATIA.WinNetStar.Business.KubotaPartsOrderStatusService {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void CallPartsOrderStatusCompletedEventHandler(object sender, CallPartsOrderStatusCompletedEventArgs e);
}
