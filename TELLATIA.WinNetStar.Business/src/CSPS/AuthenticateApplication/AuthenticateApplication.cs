namespace TELLATIA.WinNetStar.Business.CSPS.AuthenticateApplication {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://auth.ixrarex.com", ConfigurationName="CSPS.AuthenticateApplication.AuthenticateApplication")]
    public interface AuthenticateApplication {
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        TELLATIA.WinNetStar.Business.CSPS.AuthenticateApplication.authenticateApplicationResponse authenticate(TELLATIA.WinNetStar.Business.CSPS.AuthenticateApplication.authenticateApplicationRequest request);
    }
}
