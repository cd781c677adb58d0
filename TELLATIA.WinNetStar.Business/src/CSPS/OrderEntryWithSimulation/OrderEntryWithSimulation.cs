namespace TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="urn:ws.cnhi.com:orderEntryWithSimulation", ConfigurationName="CSPS.OrderEntryWithSimulation.OrderEntryWithSimulation")]
    public interface OrderEntryWithSimulation {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:orderEntryWithSimulation/getListOpenOrders", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.getListOpenOrdersResponse getListOpenOrders(TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.getListOpenOrdersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.ixrarex.com:orderEntryWithSimulation/getOpenOrderDetails", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.getOpenOrderDetailsResponse getOpenOrderDetails(TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.getOpenOrderDetailsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:orderEntryWithSimulation/simulateOpenOrder", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.simulateOpenOrderResponse simulateOpenOrder(TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.simulateOpenOrderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:orderEntryWithSimulation/submitOpenOrder", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.submitOpenOrderResponse submitOpenOrder(TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.submitOpenOrderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:orderEntryWithSimulation/cancelOpenOrder", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.cancelOpenOrderResponse cancelOpenOrder(TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.cancelOpenOrderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ws.cnhi.com:orderEntryWithSimulation/getBOATInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.getBOATInfoResponse getBOATInfo(TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation.getBOATInfoRequest request);
    }
}
