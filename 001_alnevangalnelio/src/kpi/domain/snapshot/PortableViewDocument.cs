/*
 * Document subtype for a named portable view, written as one object holding the base EntityId and
 * FileName plus Name.
 */
using Newtonsoft.Json;
using System.Threading.Tasks;

namespace alnevan.galnelio.kpi.domain.snapshot
{
    public class PortableViewDocument : Document
    {
        public string Name { get; set; }

        public override async Task SerializeAsync(JsonTextWriter writer)
        {
            await writer.WriteStartObjectAsync();
            await base.SerializeAsync(writer);
            await writer.WritePropertyNameAsync("Name");
            await writer.WriteValueAsync(Name);
            await writer.WriteEndObjectAsync();
        }
    }
}
