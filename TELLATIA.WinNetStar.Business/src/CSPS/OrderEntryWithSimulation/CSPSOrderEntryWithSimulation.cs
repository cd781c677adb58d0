#pragma warning disable 1591
namespace TELLATIA.WinNetStar.Business.CSPS.OrderEntryWithSimulation {
    using System.Xml.Serialization;

    using System.Web.Services;
    using Csla;
}
