/*
 * Maps a customer resource from JSON: a single data object whose attributes carry identifiers,
 * contact and address fields and audit stamps, plus first and next links. DatumLinks is shared
 * with the asset reply, so both read platform_api and self the same way. All attributes are
 * strings, so timestamps and ids need parsing by the caller.
 */
using System;
using Newtonsoft.Json;

namespace TELLATIA.WinNetStar.Business
{
    public class GetCustomerResponse
    {
        [JsonProperty("data")]
        public CustomerData Data { get; set; }

        [JsonProperty("links")]
        public GetCustomerResponseLinks Links { get; set; }
    }

    public class CustomerData
    {
        /// <summary>
        /// Id is an int, unlike the GUID asset id, so a non-numeric id in the reply makes
        /// deserialization throw.
        /// </summary>
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("links")]
        public DatumLinks Links { get; set; }

        [JsonProperty("attributes")]
        public CustomerAttributes Attributes { get; set; }
    }

    public class GetCustomerResponseLinks
    {
        [JsonProperty("first")]
        public Uri First { get; set; }

        [JsonProperty("next")]
        public Uri Next { get; set; }
    }

    public class CustomerAttributes
    {
        /// <summary>
        /// customer_id, asset_id, dms_id and uuid are all read as plain strings, so none is checked
        /// for format here.
        /// </summary>
        [JsonProperty("customer_id")]
        public string CustomerId { get; set; }

        [JsonProperty("asset_id")]
        public string AssetId { get; set; }

        [JsonProperty("vin")]
        public string Vin { get; set; }

        [JsonProperty("serial_number")]
        public string SerialNumber { get; set; }

        [JsonProperty("unit_number")]
        public string UnitNumber { get; set; }

        /// <summary>
        /// created_at and updated_at stay strings here, unlike in Attributes, where they become
        /// DateTimeOffset.
        /// </summary>
        [JsonProperty("created_at")]
        public string CreatedAt { get; set; }

        [JsonProperty("created_by")]
        public string CreatedBy { get; set; }

        [JsonProperty("updated_at")]
        public string UpdatedAt { get; set; }

        [JsonProperty("updated_by")]
        public string UpdatedBy { get; set; }

        [JsonProperty("service_location_id")]
        public string ServiceLocationId { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("address1")]
        public string Address1 { get; set; }

        [JsonProperty("address2")]
        public string Address2 { get; set; }

        [JsonProperty("city")]
        public string City { get; set; }

        [JsonProperty("state")]
        public string State { get; set; }

        [JsonProperty("postal_code")]
        public string PostalCode { get; set; }

        [JsonProperty("country")]
        public string Country { get; set; }

        [JsonProperty("phone")]
        public string Phone { get; set; }

        [JsonProperty("fax")]
        public string Fax { get; set; }

        [JsonProperty("email")]
        public string Email { get; set; }

        [JsonProperty("note")]
        public string Note { get; set; }

        [JsonProperty("account_number")]
        public string AccountNumber { get; set; }

        [JsonProperty("dms_id")]
        public string DmsId { get; set; }

        [JsonProperty("uuid")]
        public string Uuid { get; set; }
    }
}
