/*
 * Manifest document set for an app that appends a nested AppLists array of further document sets
 * after the base Name and Documents fields.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace alnevan.galnelio.kpi.domain.snapshot
{
    public class ManifestApp : ManifestDocumentSet
    {
        public List<ManifestDocumentSet> AppLists { get; set; }

        /// <summary>
        /// Runs between the base's Documents array and its closing brace, so AppLists lands inside
        /// the same object; AppLists must be non-null or the foreach throws.
        /// </summary>
        protected override async Task SerializeAsyncOverride(JsonTextWriter writer)
        {
            await writer.WritePropertyNameAsync("AppLists");
            await writer.WriteStartArrayAsync();
            foreach (var m in AppLists)
            {
                await m.SerializeAsync(writer);
            }
            await writer.WriteEndArrayAsync();
        }

        protected override void SerializeOverride(JsonTextWriter writer)
        {
            writer.WritePropertyName("AppLists");
            writer.WriteStartArray();
            foreach (var m in AppLists)
            {
                m.Serialize(writer);
            }
            writer.WriteEndArray();
        }
    }
}
