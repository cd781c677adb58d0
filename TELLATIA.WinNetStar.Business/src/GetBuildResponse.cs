/*
 * Maps a single build-information resource from JSON: one data object with a GUID id, a type and
 * attributes. Every attribute, including dates and weight, is kept as a string, so no date or
 * number parsing happens during deserialization.
 */
using System;
using Newtonsoft.Json;

namespace TELLATIA.WinNetStar.Business
{

    public class GetBuildResponse
    {
        [JsonProperty("data")]
        public BuildData BuildData { get; set; }
    }

    public class BuildData
    {
        /// <summary>
        /// Here data is one object rather than an array, so a JSON array under data would fail to
        /// deserialize.
        /// </summary>
        [JsonProperty("id")]
        public Guid Id { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("attributes")]
        public BuildAttributes Attributes { get; set; }
    }

    public  class BuildAttributes
    {
        [JsonProperty("engine_make")]
        public string EngineMake { get; set; }

        [JsonProperty("gross_vehicle_weight")]
        public string GrossVehicleWeight { get; set; }

        [JsonProperty("in_service_date")]
        public string InServiceDate { get; set; }

        [JsonProperty("model_year")]
        public string ModelYear { get; set; }

        [JsonProperty("vehicle_assembly_date")]
        public string VehicleAssemblyDate { get; set; }

        [JsonProperty("vehicle_make")]
        public string VehicleMake { get; set; }

        [JsonProperty("vehicle_model_number")]
        public string VehicleModelNumber { get; set; }
    }
}
