using System.Collections.Generic;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Parts availability answer: one entry per part, each with the warehouses holding it.
    /// </summary>
    public class GPAvailabilityResponse
    {
        public GPAvailabilityResponse()
        {
            this.Parts = new List<GPAvailabilityResponsePart>();
        }

        public bool Error { get; set; }
        public List<GPAvailabilityResponsePart> Parts { get; set; }
    }

    /// <summary>
    /// Availability of one part.
    /// </summary>
    public class GPAvailabilityResponsePart
    {
        public GPAvailabilityResponsePart()
        {
            this.Warehouses = new List<GPAvailabilityWarehouse>();
        }

        public string PartNumber { get; set; }
        public string PartStatus { get; set; }
        public List<GPAvailabilityWarehouse> Warehouses { get; set; }
    }

    /// <summary>
    /// Quantity of a part available in one warehouse.
    /// </summary>
    public class GPAvailabilityWarehouse
    {
        public string Warehouse { get; set; }
        public int AvailableQty { get; set; }
    }
}
