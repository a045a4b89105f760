/*
 * The JSON request body that carries a batch of gateway events, bound through Newtonsoft.Json.
 * Each property maps to a short key named by a public constant. Events holds the individual
 * GatewayEvent entries, each with its own key set.
 */
namespace alnevan.galnelio.bluecats
{
    using System.Collections.Generic;

    using Newtonsoft.Json;

    public class GatewayEventRequest
    {
        public const string FieldDomainKey = "domainkey";

        public const string FieldEdgeMac = "edgeMAC";

        public const string FieldEvents = "events";

        public const string FieldGPS = "gps";

        public const string FieldPartition = "partition";

        public const string FieldResolvePartition = "resolvePartition";

        [JsonProperty(PropertyName = FieldDomainKey)]
        public string DomainKey { get; set; }

        [JsonProperty(PropertyName = FieldEvents)]
        public List<GatewayEvent> Events { get; set; }

        /// <summary>
        /// The request-level MAC is read from "edgeMAC". Each event's MAC comes from its own "mac"
        /// key, so the two are kept apart.
        /// </summary>
        [JsonProperty(PropertyName = FieldEdgeMac)]
        public string MACAddress { get; set; }

        [JsonProperty(PropertyName = FieldPartition)]
        public string Partition { get; set; }

        [JsonProperty(PropertyName = FieldResolvePartition)]
        public string ResolvePartition { get; set; }
    }
}
