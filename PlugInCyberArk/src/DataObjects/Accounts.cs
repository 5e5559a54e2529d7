/*
 * Shapes for deserializing an account list with Newtonsoft.Json: Accounts holds the entries under
 * "value" and a number under "count", and each Value maps one account's JSON fields to properties.
 */
using Newtonsoft.Json;

namespace PlugInCyberArk.DataObjects
{
    public class Accounts
    {
        [JsonProperty("value")]
        public Value[] Value { get; set; }

        [JsonProperty("count")]
        public long Count { get; set; }
    }

    public class Value
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// With NullValueHandling.Ignore, a JSON null leaves the property at its current value when
        /// reading, and a null property is left out when writing.
        /// </summary>
        [JsonProperty("userName", NullValueHandling = NullValueHandling.Ignore)]
        public string UserName { get; set; }

        [JsonProperty("platformId")]
        public string PlatformId { get; set; }

        [JsonProperty("safeName")]
        public string SafeName { get; set; }

        [JsonProperty("secretType")]
        public string SecretType { get; set; }

        [JsonProperty("platformAccountProperties")]
        public PlatformAccountProperties PlatformAccountProperties { get; set; }

        [JsonProperty("secretManagement")]
        public SecretManagement SecretManagement { get; set; }

        /// <summary>
        /// A non-nullable long, so this field needs a numeric JSON value.
        /// </summary>
        [JsonProperty("createdTime")]
        public long CreatedTime { get; set; }

        [JsonProperty("address", NullValueHandling = NullValueHandling.Ignore)]
        public string Address { get; set; }
    }

}
