/*
 * Newtonsoft.Json targets for an error reply: a top-level "errors" array whose items carry title,
 * detail, code and status, all read as strings, including status.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TELLATIA.WinNetStar.Business
{
    
    public class DecisivErrorResponse
    {
        [JsonProperty("errors")]
        public List<DecisivError> DecisivErrors { get; set; }
    }
    public class DecisivError
    {
        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("detail")]
        public string Detail { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }
    }
}
