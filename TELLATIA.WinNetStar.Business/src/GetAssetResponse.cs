/*
 * Maps a paged asset listing from JSON: a data array of resources, each with an id, type, links,
 * attributes and relationships, plus first and next page links. Newtonsoft.Json fills the nested
 * classes by their JsonProperty names, so renaming a C# property is harmless while its attribute
 * stays. Each relationship holds only link URIs to related resources, not their content.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TELLATIA.WinNetStar.Business
{

    public class GetAssetResponse
    {
        [JsonProperty("data")]
        public List<Datum> Data { get; set; }

        [JsonProperty("links")]
        public GetAssetResponseLinks Links { get; set; }
    }

    public class Datum
    {
        /// <summary>
        /// The id must parse as a GUID; any other string makes deserialization throw.
        /// </summary>
        [JsonProperty("id")]
        public Guid Id { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("links")]
        public DatumLinks Links { get; set; }

        [JsonProperty("attributes")]
        public Attributes Attributes { get; set; }

        [JsonProperty("relationships")]
        public Relationships Relationships { get; set; }
    }

    public class Attributes
    {
        [JsonProperty("vin")]
        public string Vin { get; set; }

        [JsonProperty("serial_number")]
        public string SerialNumber { get; set; }

        /// <summary>
        /// These timestamps are parsed into DateTimeOffset, so the JSON strings must be in a date
        /// format Json.NET recognizes, and their offset is kept.
        /// </summary>
        [JsonProperty("created_at")]
        public DateTimeOffset CreatedAt { get; set; }

        [JsonProperty("updated_at")]
        public DateTimeOffset UpdatedAt { get; set; }

        [JsonProperty("make")]
        public string Make { get; set; }

        [JsonProperty("model")]
        public string Model { get; set; }

        /// <summary>
        /// Typed as object, so it takes whatever JSON value arrives: null, a string, or a JObject
        /// for nested content.
        /// </summary>
        [JsonProperty("engine_make")]
        public object EngineMake { get; set; }

        [JsonProperty("engine_name")]
        public string EngineName { get; set; }

        [JsonProperty("year")]
        public string Year { get; set; }

        /// <summary>
        /// Odometer value and unit stay strings; any numeric conversion is left to the caller.
        /// </summary>
        [JsonProperty("odometer_value")]
        public string OdometerValue { get; set; }

        [JsonProperty("odometer_unit")]
        public string OdometerUnit { get; set; }

        [JsonProperty("vmrs_asset_type")]
        public string VmrsAssetType { get; set; }

        [JsonProperty("notes")]
        public string Notes { get; set; }

        [JsonProperty("unit_number")]
        public string UnitNumber { get; set; }
    }

    public class DatumLinks
    {
        [JsonProperty("platform_api")]
        public Uri PlatformApi { get; set; }

        [JsonProperty("self")]
        public Uri Self { get; set; }
    }

    public class Relationships
    {
        [JsonProperty("build_information")]
        public BuildInformation BuildInformation { get; set; }

        /// <summary>
        /// Campaigns, recalls, service history and warranties reuse BuildInformation because each
        /// is only a links object with self and related URIs.
        /// </summary>
        [JsonProperty("campaigns")]
        public BuildInformation Campaigns { get; set; }

        [JsonProperty("recalls")]
        public BuildInformation Recalls { get; set; }

        [JsonProperty("service_history")]
        public BuildInformation ServiceHistory { get; set; }

        [JsonProperty("warranties")]
        public BuildInformation Warranties { get; set; }
    }

    public class BuildInformation
    {
        [JsonProperty("links")]
        public BuildInformationLinks Links { get; set; }
    }

    public class BuildInformationLinks
    {
        [JsonProperty("self")]
        public Uri Self { get; set; }

        [JsonProperty("related")]
        public Uri Related { get; set; }
    }

    public class GetAssetResponseLinks
    {
        [JsonProperty("first")]
        public Uri First { get; set; }

        /// <summary>
        /// If the reply has no next key, this stays null.
        /// </summary>
        [JsonProperty("next")]
        public Uri Next { get; set; }
    }
}
