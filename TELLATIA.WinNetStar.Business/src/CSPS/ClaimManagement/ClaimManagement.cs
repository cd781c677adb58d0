namespace TELLATIA.WinNetStar.Business.CSPS.ClaimManagement {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="urn:ws.cnhi.com:claimManagement", ConfigurationName="CSPS.ClaimManagement.ClaimManagement")]
    public interface ClaimManagement {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:claimManagement/createClaim", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.ClaimManagement.createClaimResponse createClaim(TELLATIA.WinNetStar.Business.CSPS.ClaimManagement.createClaimRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:claimManagement/getClaimDetails", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.ClaimManagement.getClaimDetailsResponse getClaimDetails(TELLATIA.WinNetStar.Business.CSPS.ClaimManagement.getClaimDetailsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:claimManagement/cancelAttachment", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.ClaimManagement.cancelAttachmentResponse cancelAttachment(TELLATIA.WinNetStar.Business.CSPS.ClaimManagement.cancelAttachmentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:claimManagement/getNotes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.ClaimManagement.getNotesResponse getNotes(TELLATIA.WinNetStar.Business.CSPS.ClaimManagement.getNotesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:claimManagement/writeNote", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.ClaimManagement.writeNoteResponse writeNote(TELLATIA.WinNetStar.Business.CSPS.ClaimManagement.writeNoteRequest request);
    }
}
