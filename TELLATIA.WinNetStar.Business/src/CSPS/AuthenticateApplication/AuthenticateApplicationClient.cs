namespace TELLATIA.WinNetStar.Business.CSPS.AuthenticateApplication {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="authenticationRequest", WrapperNamespace="http://auth.ixrarex.com", IsWrapped=true)]
    public partial class authenticateApplicationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://auth.ixrarex.com", Order=0)]
        public string userid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://auth.ixrarex.com", Order=1)]
        public string password;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://auth.ixrarex.com", Order=2)]
        public string appName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://auth.ixrarex.com", Order=3)]
        public bool auditFlag;
        
        public authenticateApplicationRequest() {
        }
        
        public authenticateApplicationRequest(string userid, string password, string appName, bool auditFlag) {
            this.userid = userid;
            this.password = password;
            this.appName = appName;
            this.auditFlag = auditFlag;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="authenticationResponse", WrapperNamespace="http://auth.ixrarex.com", IsWrapped=true)]
    public partial class authenticateApplicationResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://auth.ixrarex.com", Order=0)]
        public string token;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://auth.ixrarex.com", Order=1)]
        public string userid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://auth.ixrarex.com", Order=2)]
        public string appName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://auth.ixrarex.com", Order=3)]
        public System.Nullable<System.DateTime> responseTime;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://auth.ixrarex.com", Order=4)]
        public string processingTime;
        
        public authenticateApplicationResponse() {
        }
        
        public authenticateApplicationResponse(string token, string userid, string appName, System.Nullable<System.DateTime> responseTime, string processingTime) {
            this.token = token;
            this.userid = userid;
            this.appName = appName;
            this.responseTime = responseTime;
            this.processingTime = processingTime;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class AuthenticateApplicationClient : System.ServiceModel.ClientBase<TELLATIA.WinNetStar.Business.CSPS.AuthenticateApplication.AuthenticateApplication>, TELLATIA.WinNetStar.Business.CSPS.AuthenticateApplication.AuthenticateApplication {
        
        public AuthenticateApplicationClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TELLATIA.WinNetStar.Business.CSPS.AuthenticateApplication.authenticateApplicationResponse TELLATIA.WinNetStar.Business.CSPS.AuthenticateApplication.AuthenticateApplication.authenticate(TELLATIA.WinNetStar.Business.CSPS.AuthenticateApplication.authenticateApplicationRequest request) {
            return base.Channel.authenticate(request);
        }
        
        public string authenticate(ref string userid, string password, ref string appName, bool auditFlag, out System.Nullable<System.DateTime> responseTime, out string processingTime) {
            TELLATIA.WinNetStar.Business.CSPS.AuthenticateApplication.authenticateApplicationRequest inValue = new TELLATIA.WinNetStar.Business.CSPS.AuthenticateApplication.authenticateApplicationRequest();
            inValue.userid = userid;
            inValue.password = password;
            inValue.appName = appName;
            inValue.auditFlag = auditFlag;
            TELLATIA.WinNetStar.Business.CSPS.AuthenticateApplication.authenticateApplicationResponse retVal = ((TELLATIA.WinNetStar.Business.CSPS.AuthenticateApplication.AuthenticateApplication)(this)).authenticate(inValue);
            userid = retVal.userid;
            appName = retVal.appName;
            responseTime = retVal.responseTime;
            processingTime = retVal.processingTime;
            return retVal.token;
        }
    }
}
