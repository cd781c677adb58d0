namespace TELLATIA.WinNetStar.Business.KubotaPartsInquiryService {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void CallPartsInquiryCompletedEventHandler(object sender, CallPartsInquiryCompletedEventArgs e);
}

namespace TELLATIA.WinNetStar.Business.KubotaPartsInquiryService {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void DealerInventoryCheckCompletedEventHandler(object sender, DealerInventoryCheckCompletedEventArgs e);
}
