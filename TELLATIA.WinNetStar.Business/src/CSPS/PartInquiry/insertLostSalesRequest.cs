namespace TELLATIA.WinNetStar.Business.CSPS.PartInquiry {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class insertLostSalesRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:partInquiry")]
        public string userId;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:ws.cnhi.com:partInquiry")]
        public string source;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:ws.cnhi.com:partInquiry", Order=0)]
        public TELLATIA.WinNetStar.Business.CSPS.PartInquiry.insertLostSalesType insertLostSales;
        
        public insertLostSalesRequest() {
        }
        
        public insertLostSalesRequest(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.PartInquiry.insertLostSalesType insertLostSales) {
            this.userId = userId;
            this.source = source;
            this.insertLostSales = insertLostSales;
        }
    }
}
