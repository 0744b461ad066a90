/*
 * JSON shape of a fax send result. JsonPropertyName binds the properties to lower-case and
 * snake_case field names. To and From are marked required and must be present when deserializing;
 * every other field may be missing.
 */
using System;
using System.Text.Json.Serialization;

namespace TeldeDex.IO.Models
{
    public class Fax
    {
        [JsonPropertyName("time")]
        public string? Time { get; set; }

        [JsonPropertyName("type")]
        public string? Type { get; set; }

        [JsonPropertyName("created_at")]
        public string? Created { get; set; }

        [JsonPropertyName("modified_at")]
        public string? Modified { get; set; }

        [JsonPropertyName("status")]
        public string? Status { get; set; }

        [JsonPropertyName("pages")]
        public int? Pages { get; set; }

        [JsonPropertyName("duration")]
        public int? Duration { get; set; }

        [JsonPropertyName("attempts")]
        public int? Attempts { get; set; }
        
        [JsonPropertyName("id")]
        public Guid? Id { get; set; }

        [JsonPropertyName("direction")]
        public string? Direction { get; set; }

        [JsonPropertyName("to")]
        public required string To { get; set; }

        [JsonPropertyName("from")]
        public required string From { get; set; }

        [JsonPropertyName("url")]
        public string? Url { get; set; }

        [JsonPropertyName("error")]
        public FaxError? Error { get; set; }
    }

    /// <summary>
    /// Error details for a fax. Its members have no JsonPropertyName, so they bind as 'code' and
    /// 'description' under the serializer options in use.
    /// </summary>
    public class FaxError
    {
        public FaxErrorCode code { get; set; }
        public string? description { get; set; }
    }
}
