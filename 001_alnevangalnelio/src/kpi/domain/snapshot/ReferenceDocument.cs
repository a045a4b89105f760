/*
 * Document subtype pointing at a file item, written as one object holding the base fields plus
 * FileItemId.
 */
using Newtonsoft.Json;
using System.Threading.Tasks;

namespace alnevan.galnelio.kpi.domain.snapshot
{
    public class ReferenceDocument : Document
    {
        public long FileItemId { get; set; }

        public override async Task SerializeAsync(JsonTextWriter writer)
        {
            await writer.WriteStartObjectAsync();
            await base.SerializeAsync(writer);
            await writer.WritePropertyNameAsync("FileItemId");
            // FileItemId is emitted as a JSON string, so 42 becomes "42" rather than a number.
            await writer.WriteValueAsync(FileItemId.ToString());
            await writer.WriteEndObjectAsync();
        }
    }
}
