/*
 * Deserialization target for an OAuth2 token reply. JsonProperty maps the snake_case keys, and
 * expires_in and created_at must be JSON integers within Int32 range.
 */
using Newtonsoft.Json;

namespace TELLATIA.WinNetStar.Business
{
    public class DecisivOauth2Token
    {
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }

        [JsonProperty("token_type")]
        public string TokenType { get; set; }

        [JsonProperty("expires_in")]
        public int ExpiresIn { get; set; }

        [JsonProperty("refresh_token")]
        public string RefreshToken { get; set; }

        [JsonProperty("created_at")]
        public int CreatedAt { get; set; }
    }
}
