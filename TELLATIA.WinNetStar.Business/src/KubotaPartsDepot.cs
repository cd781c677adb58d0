/*
 * Asks a parts-inquiry web service about stock for one location and turns the DataSet it returns
 * into an availability response. Part numbers are copied into a string array and submitted, and
 * then the response is fetched. Each row of PartsInquiryResultList creates one part. Rows of
 * PartsInquiryAvailabilityList then attach warehouse quantities to the matching part by
 * origPartNumber.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace TELLATIA.WinNetStar.Business
{
    public static class KubotaPartsDepot
    {
        public static GPAvailabilityResponse KubotaPartsDepotAvailability(int locationID, List<KubotaInquiryPart> aParts)
        {
            //retrieving the info from the database
            var wsKubota = FTPServices.GetFTPServicesByServiceAndLocationID("KubotaWebServices", locationID);

            KubotaPartsInquiryWebService webService = new KubotaPartsInquiryWebService(locationID);

            // The array has one slot per inquiry part and is filled in list order, so an empty
            // list submits an empty array.
            var parts = new string[aParts.Count];

            var partsNumberList = 0;
            foreach (KubotaInquiryPart part in aParts)
            {
                parts[partsNumberList] = part.PartNumber;
                partsNumberList++;
            }

            var submitResponse = webService.Submit(parts);          
            var resultSet = webService.GetResponse(aParts);

            GPAvailabilityResponse availResp = new GPAvailabilityResponse();
            availResp.Error = false;


            var tbList = resultSet.Tables["PartsInquiryResultList"];

            // Parts are added in the table's row order, one per row, even when part numbers
            // repeat.
            foreach (DataRow row in tbList.Rows)
            {
                GPAvailabilityResponsePart apart = new GPAvailabilityResponsePart() {
                    PartNumber = Convert.ToString(row["origPartNumber"]),
                    PartStatus = Convert.ToString(row["msgText"])
                };

                availResp.Parts.Add(apart);
            }



            var tbWarehouses = resultSet.Tables["PartsInquiryAvailabilityList"];

            foreach (DataRow row in tbWarehouses.Rows)
            {
                var partNumber = Convert.ToString(row["origPartNumber"]);
                var warehouseName = Convert.ToString(row["warehouseName"]);
                // Convert.ToInt32 throws on non-numeric text; a DBNull quantity counts as 0.
                var warehouseQty = row.IsNull("quantity") ? 0 : Convert.ToInt32(row["quantity"]);


                // Find returns the first part with that number, so for a repeated number only that
                // first entry gets warehouses.
                var aPart = availResp.Parts.Find(x => x.PartNumber == partNumber);
                

                // Availability rows whose number has no result row are dropped.
                if (aPart != null)
                {
                    GPAvailabilityWarehouse warehouseAvail = new GPAvailabilityWarehouse()
                    {
                        Warehouse = warehouseName,
                        AvailableQty = warehouseQty
                    };

                    aPart.Warehouses.Add(warehouseAvail);
                }
            }

            return availResp;
        }
    }
}
