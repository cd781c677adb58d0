namespace TELLATIA.WinNetStar.Business.KubotaPartsInquiryService {
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="PartsInquirySOAPBinding", Namespace="http://inquiry.parts.services.kl.kubota.com")]
    public class PartsInquiry : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback CallPartsInquiryOperationCompleted;
        
        private System.Threading.SendOrPostCallback DealerInventoryCheckOperationCompleted;

        private bool useDefaultCredentialsSetExplicitly;

        public PartsInquiry() {
            this.Url = global::TELLATIA.WinNetStar.Business.Properties.Settings.Default.TELLATIA_WinNetStar_Business_KubotaPartsInquiryService_PartsInquiry;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event CallPartsInquiryCompletedEventHandler CallPartsInquiryCompleted;
        
        public event DealerInventoryCheckCompletedEventHandler DealerInventoryCheckCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="PartsInquiryRequest", RequestNamespace="http://inquiry.parts.services.kl.kubota.com", ResponseElementName="PartsInquiryResponse", ResponseNamespace="http://inquiry.parts.services.kl.kubota.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("ResponseCode", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int CallPartsInquiry(
                    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://bo.inquiry.parts.services.kl.kubota.com")] KubotaWSHeader KubotaWSHeader, 
                    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://bo.inquiry.parts.services.kl.kubota.com")] PartsInquiryReq PartsInquiryReq, 
                    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out string ResponseMsg, 
                    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://bo.inquiry.parts.services.kl.kubota.com")] out PartsInquiryResp PartsInquiryResp, 
                    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://bo.inquiry.parts.services.kl.kubota.com")] out string Ext1, 
                    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://bo.inquiry.parts.services.kl.kubota.com")] out string Ext2, 
                    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://bo.inquiry.parts.services.kl.kubota.com")] out int Ext3, 
                    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://bo.inquiry.parts.services.kl.kubota.com"), System.Xml.Serialization.XmlIgnoreAttribute()] out bool Ext3Specified) {
            object[] results = this.Invoke("CallPartsInquiry", new object[] {
                        KubotaWSHeader,
                        PartsInquiryReq});
            ResponseMsg = ((string)(results[1]));
            PartsInquiryResp = ((PartsInquiryResp)(results[2]));
            Ext1 = ((string)(results[3]));
            Ext2 = ((string)(results[4]));
            Ext3 = ((int)(results[5]));
            Ext3Specified = ((bool)(results[6]));
            return ((int)(results[0]));
        }
        
        public void CallPartsInquiryAsync(KubotaWSHeader KubotaWSHeader, PartsInquiryReq PartsInquiryReq) {
            this.CallPartsInquiryAsync(KubotaWSHeader, PartsInquiryReq, null);
        }
        
        public void CallPartsInquiryAsync(KubotaWSHeader KubotaWSHeader, PartsInquiryReq PartsInquiryReq, object userState) {
            if ((this.CallPartsInquiryOperationCompleted == null)) {
                this.CallPartsInquiryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCallPartsInquiryOperationCompleted);
            }
            this.InvokeAsync("CallPartsInquiry", new object[] {
                        KubotaWSHeader,
                        PartsInquiryReq}, this.CallPartsInquiryOperationCompleted, userState);
        }
        
        private void OnCallPartsInquiryOperationCompleted(object arg) {
            if ((this.CallPartsInquiryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CallPartsInquiryCompleted(this, new CallPartsInquiryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("/DealerInventoryCheck", RequestElementName="DealerInventoryCheckRequest", RequestNamespace="http://inquiry.parts.services.kl.kubota.com", ResponseNamespace="http://inquiry.parts.services.kl.kubota.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("ResponseCode", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int DealerInventoryCheck(
                    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://bo.inquiry.parts.services.kl.kubota.com")] KubotaWSHeader KubotaWSHeader, 
                    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://bo.inquiry.parts.services.kl.kubota.com")] DealerInventoryReq DealerInventoryReq, 
                    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out string ResponseMsg, 
                    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://bo.inquiry.parts.services.kl.kubota.com")] out DealerInventoryResp DealerInventoryResp, 
                    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://bo.inquiry.parts.services.kl.kubota.com")] out string Ext1, 
                    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://bo.inquiry.parts.services.kl.kubota.com")] out string Ext2, 
                    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://bo.inquiry.parts.services.kl.kubota.com")] out int Ext3, 
                    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://bo.inquiry.parts.services.kl.kubota.com"), System.Xml.Serialization.XmlIgnoreAttribute()] out bool Ext3Specified) {
            object[] results = this.Invoke("DealerInventoryCheck", new object[] {
                        KubotaWSHeader,
                        DealerInventoryReq});
            ResponseMsg = ((string)(results[1]));
            DealerInventoryResp = ((DealerInventoryResp)(results[2]));
            Ext1 = ((string)(results[3]));
            Ext2 = ((string)(results[4]));
            Ext3 = ((int)(results[5]));
            Ext3Specified = ((bool)(results[6]));
            return ((int)(results[0]));
        }
        
        public void DealerInventoryCheckAsync(KubotaWSHeader KubotaWSHeader, DealerInventoryReq DealerInventoryReq) {
            this.DealerInventoryCheckAsync(KubotaWSHeader, DealerInventoryReq, null);
        }
        
        public void DealerInventoryCheckAsync(KubotaWSHeader KubotaWSHeader, DealerInventoryReq DealerInventoryReq, object userState) {
            if ((this.DealerInventoryCheckOperationCompleted == null)) {
                this.DealerInventoryCheckOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDealerInventoryCheckOperationCompleted);
            }
            this.InvokeAsync("DealerInventoryCheck", new object[] {
                        KubotaWSHeader,
                        DealerInventoryReq}, this.DealerInventoryCheckOperationCompleted, userState);
        }
        
        private void OnDealerInventoryCheckOperationCompleted(object arg) {
            if ((this.DealerInventoryCheckCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DealerInventoryCheckCompleted(this, new DealerInventoryCheckCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
