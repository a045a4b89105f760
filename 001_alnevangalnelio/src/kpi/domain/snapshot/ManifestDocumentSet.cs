/*
 * Writes a named group of documents as a JSON object through a fixed three-step sequence. A
 * private start step opens the object and writes Name and the Documents array, a protected virtual
 * hook lets subclasses add fields, and a private end step closes the object. Async and blocking
 * paths follow the same steps. DomainShareId and PartitionId are held but not written.
 */
using alnevan.galnelio.file;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace alnevan.galnelio.kpi.domain.snapshot
{
    public class ManifestDocumentSet : IJsonStreamable
    {
        public string Name { get; set; }

        public string DomainShareId { get; set; }

        public long PartitionId { get; set; }

        public List<Document> Documents { get; set; }

        /// <summary>
        /// The order start, hook, end must stay fixed: anything a subclass writes after
        /// EndSerializeAsync would fall outside this object.
        /// </summary>
        public async Task SerializeAsync(JsonTextWriter writer)
        {
            await StartSerializeAsync(writer);
            await SerializeAsyncOverride(writer);
            await EndSerializeAsync(writer);
        }

        public void Serialize(JsonTextWriter writer)
        {
            StartSerialize(writer);
            SerializeOverride(writer);
            EndSerialize(writer);
        }

        protected virtual Task SerializeAsyncOverride(JsonTextWriter writer)
        {
            // Task.Delay(0) returns an already completed task, so the default hook writes nothing.
            return Task.Delay(0);
        }

        protected virtual void SerializeOverride(JsonTextWriter writer)
        {
           
        }

        private async Task StartSerializeAsync(JsonTextWriter writer)
        {
            await writer.WriteStartObjectAsync();
            await writer.WritePropertyNameAsync("Name");
            await writer.WriteValueAsync(Name);
            await writer.WritePropertyNameAsync("Documents");
            await writer.WriteStartArrayAsync();
            // Documents must be non-null; each Document writes a complete object of its own.
            foreach (var d in Documents)
            {
                await d.SerializeAsync(writer);
            }
            await writer.WriteEndArrayAsync();
        }

        private async Task EndSerializeAsync(JsonTextWriter writer)
        {
            await writer.WriteEndObjectAsync();
        }

        private void StartSerialize(JsonTextWriter writer)
        {
            writer.WriteStartObject();
            writer.WritePropertyName("Name");
            writer.WriteValue(Name);
            writer.WritePropertyName("Documents");
            writer.WriteStartArray();
            foreach (var d in Documents)
            {
                // Each element goes through Document.SerializeAsync, as in StartSerializeAsync, which
                // writes its own object.
                d.SerializeAsync(writer).GetAwaiter().GetResult();
            }
            writer.WriteEndArray();
        }

        private void EndSerialize(JsonTextWriter writer)
        {
            writer.WriteEndObject();
        }
    }
}
