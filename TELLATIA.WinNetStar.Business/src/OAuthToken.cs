/*
 * Newtonsoft.Json fills these two classes from a JSON token response: one holds the fields of a
 * successful OAuth 2 token, the other the error body, whose sample is shown below. Each
 * JsonProperty names the snake_case key its property binds to.
 */
using System;
using Newtonsoft.Json;

namespace TELLATIA.WinNetStar.Business
{
    public class oauth2Token
    {
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }

        /// <summary>
        /// Newtonsoft.Json turns this URL string into a Uri object instead of keeping it as text.
        /// </summary>
        [JsonProperty("instance_url")]
        public Uri InstanceUrl { get; set; }

        [JsonProperty("id")]
        public Uri Id { get; set; }

        [JsonProperty("token_type")]
        public string TokenType { get; set; }

        /// <summary>
        /// Kept as a string, so it is not converted to a date when read.
        /// </summary>
        [JsonProperty("issued_at")]
        public string IssuedAt { get; set; }

        [JsonProperty("signature")]
        public string Signature { get; set; }
    }

    public class TokenErrorResponse
    {
        //    Sample
        //HTTP/1.1 400 BAD_REQUEST
        //Cache-Control: no-cache, no-store
        //Content-Type: application/json;charset=UTF-8
        //{"error":"invalid_grant","error_description":"authentication failure"}

        [JsonProperty("error")]
        public string Error { get; set; }

        [JsonProperty("error_description")]
        public string ErrorDescription { get; set; }
    }
}
