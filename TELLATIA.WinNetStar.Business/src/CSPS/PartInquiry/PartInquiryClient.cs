namespace TELLATIA.WinNetStar.Business.CSPS.PartInquiry {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class PartInquiryClient : System.ServiceModel.ClientBase<PartInquiry>, PartInquiry {
        
        public PartInquiryClient() {
        }
        
        public PartInquiryClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public PartInquiryClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PartInquiryClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PartInquiryClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getAvailabilityResponse TELLATIA.WinNetStar.Business.CSPS.PartInquiry.PartInquiry.getAvailability(TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getAvailabilityRequest request) {
            return base.Channel.getAvailability(request);
        }
        
        public TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getAvailabilityResponseType getAvailability(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getAvailabilityType getAvailability1) {
            TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getAvailabilityRequest inValue = new TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getAvailabilityRequest();
            inValue.userId = userId;
            inValue.source = source;
            inValue.getAvailability = getAvailability1;
            TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getAvailabilityResponse retVal = ((TELLATIA.WinNetStar.Business.CSPS.PartInquiry.PartInquiry)(this)).getAvailability(inValue);
            return retVal.getAvailabilityResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getNotesResponse TELLATIA.WinNetStar.Business.CSPS.PartInquiry.PartInquiry.getNotes(TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getNotesRequest request) {
            return base.Channel.getNotes(request);
        }
        
        public TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getNotesResponseType getNotes(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getNotesType getNotes1) {
            TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getNotesRequest inValue = new TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getNotesRequest();
            inValue.userId = userId;
            inValue.source = source;
            inValue.getNotes = getNotes1;
            TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getNotesResponse retVal = ((TELLATIA.WinNetStar.Business.CSPS.PartInquiry.PartInquiry)(this)).getNotes(inValue);
            return retVal.getNotesResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getPriceResponse TELLATIA.WinNetStar.Business.CSPS.PartInquiry.PartInquiry.getPrice(TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getPriceRequest request) {
            return base.Channel.getPrice(request);
        }
        
        public TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getPriceResponseType getPrice(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getPriceType getPrice1) {
            TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getPriceRequest inValue = new TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getPriceRequest();
            inValue.userId = userId;
            inValue.source = source;
            inValue.getPrice = getPrice1;
            TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getPriceResponse retVal = ((TELLATIA.WinNetStar.Business.CSPS.PartInquiry.PartInquiry)(this)).getPrice(inValue);
            return retVal.getPriceResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getDimensionsResponse TELLATIA.WinNetStar.Business.CSPS.PartInquiry.PartInquiry.getDimensions(TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getDimensionsRequest request) {
            return base.Channel.getDimensions(request);
        }
        
        public TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getDimensionsResponseType getDimensions(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getDimensionsType getDimensions1) {
            TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getDimensionsRequest inValue = new TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getDimensionsRequest();
            inValue.userId = userId;
            inValue.source = source;
            inValue.getDimensions = getDimensions1;
            TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getDimensionsResponse retVal = ((TELLATIA.WinNetStar.Business.CSPS.PartInquiry.PartInquiry)(this)).getDimensions(inValue);
            return retVal.getDimensionsResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getGeneralInfoResponse TELLATIA.WinNetStar.Business.CSPS.PartInquiry.PartInquiry.getGeneralInfo(TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getGeneralInfoRequest request) {
            return base.Channel.getGeneralInfo(request);
        }
        
        public TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getGeneralInfoResponseType getGeneralInfo(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getGeneralInfoType getGeneralInfo1) {
            TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getGeneralInfoRequest inValue = new TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getGeneralInfoRequest();
            inValue.userId = userId;
            inValue.source = source;
            inValue.getGeneralInfo = getGeneralInfo1;
            TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getGeneralInfoResponse retVal = ((TELLATIA.WinNetStar.Business.CSPS.PartInquiry.PartInquiry)(this)).getGeneralInfo(inValue);
            return retVal.getGeneralInfoResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getSupersessionResponse TELLATIA.WinNetStar.Business.CSPS.PartInquiry.PartInquiry.getSupersession(TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getSupersessionRequest request) {
            return base.Channel.getSupersession(request);
        }
        
        public TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getSupersessionResponseType getSupersession(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getSupersessionType getSupersession1) {
            TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getSupersessionRequest inValue = new TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getSupersessionRequest();
            inValue.userId = userId;
            inValue.source = source;
            inValue.getSupersession = getSupersession1;
            TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getSupersessionResponse retVal = ((TELLATIA.WinNetStar.Business.CSPS.PartInquiry.PartInquiry)(this)).getSupersession(inValue);
            return retVal.getSupersessionResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TELLATIA.WinNetStar.Business.CSPS.PartInquiry.insertLostSalesResponse TELLATIA.WinNetStar.Business.CSPS.PartInquiry.PartInquiry.insertLostSales(TELLATIA.WinNetStar.Business.CSPS.PartInquiry.insertLostSalesRequest request) {
            return base.Channel.insertLostSales(request);
        }
        
        public TELLATIA.WinNetStar.Business.CSPS.PartInquiry.insertLostSalesResponseType insertLostSales(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.PartInquiry.insertLostSalesType insertLostSales1) {
            TELLATIA.WinNetStar.Business.CSPS.PartInquiry.insertLostSalesRequest inValue = new TELLATIA.WinNetStar.Business.CSPS.PartInquiry.insertLostSalesRequest();
            inValue.userId = userId;
            inValue.source = source;
            inValue.insertLostSales = insertLostSales1;
            TELLATIA.WinNetStar.Business.CSPS.PartInquiry.insertLostSalesResponse retVal = ((TELLATIA.WinNetStar.Business.CSPS.PartInquiry.PartInquiry)(this)).insertLostSales(inValue);
            return retVal.insertLostSalesResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getRemanInfoResponse TELLATIA.WinNetStar.Business.CSPS.PartInquiry.PartInquiry.getRemanInfo(TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getRemanInfoRequest request) {
            return base.Channel.getRemanInfo(request);
        }
        
        public TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getRemanInfoResponseType getRemanInfo(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getRemanInfoType getRemanInfo1) {
            TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getRemanInfoRequest inValue = new TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getRemanInfoRequest();
            inValue.userId = userId;
            inValue.source = source;
            inValue.getRemanInfo = getRemanInfo1;
            TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getRemanInfoResponse retVal = ((TELLATIA.WinNetStar.Business.CSPS.PartInquiry.PartInquiry)(this)).getRemanInfo(inValue);
            return retVal.getRemanInfoResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getVintageAvailabilityResponse TELLATIA.WinNetStar.Business.CSPS.PartInquiry.PartInquiry.getVintageAvailability(TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getVintageAvailabilityRequest request) {
            return base.Channel.getVintageAvailability(request);
        }
        
        public TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getVintageAvailabilityResponseType getVintageAvailability(string userId, string source, TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getVintageAvailabilityType getVintageAvailability1) {
            TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getVintageAvailabilityRequest inValue = new TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getVintageAvailabilityRequest();
            inValue.userId = userId;
            inValue.source = source;
            inValue.getVintageAvailability = getVintageAvailability1;
            TELLATIA.WinNetStar.Business.CSPS.PartInquiry.getVintageAvailabilityResponse retVal = ((TELLATIA.WinNetStar.Business.CSPS.PartInquiry.PartInquiry)(this)).getVintageAvailability(inValue);
            return retVal.getVintageAvailabilityResponse1;
        }
    }
}
