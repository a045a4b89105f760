/*
 * The JSON shape of one gateway event for Newtonsoft.Json. Each property is bound to a short JSON
 * key through JsonProperty. The keys are public constants, so other code can use the same names
 * without repeating literals. For example, the JSON key "mac" fills MACAddress and "ts" fills
 * TimeStamp.
 */
namespace alnevan.galnelio.bluecats
{
    using System;

    using Newtonsoft.Json;

    public class GatewayEvent
    {
        public const string FieldEddyUID = "eddyUID";

        public const string FieldEnterZone = "enZone";

        public const string FieldEvent = "event";

        public const string FieldExitZone = "exZone";

        public const string FieldMacAddress = "mac";

        public const string FieldTimeStamp = "ts";

        [JsonProperty(PropertyName = FieldEddyUID)]
        public string EddyUID { get; set; }

        [JsonProperty(PropertyName = FieldEnterZone)]
        public string EnterZone { get; set; }

        [JsonProperty(PropertyName = FieldEvent)]
        public string Event { get; set; }

        [JsonProperty(PropertyName = FieldExitZone)]
        public string ExitZone { get; set; }

        [JsonProperty(PropertyName = FieldMacAddress)]
        public string MACAddress { get; set; }

        /// <summary>
        /// Json.NET must be able to read the "ts" value as a DateTime. A value it cannot convert
        /// makes deserialization of the whole event fail.
        /// </summary>
        [JsonProperty(PropertyName = FieldTimeStamp)]
        public DateTime TimeStamp { get; set; }
    }
}
