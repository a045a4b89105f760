/*
 * One named entity attribute with string value and data type, written to JSON by hand as its own
 * object in matching async and blocking versions.
 */
using alnevan.galnelio.file;
using Newtonsoft.Json;
using System.Runtime.Serialization;
using System.Threading.Tasks;

namespace alnevan.galnelio.kpi.domain.snapshot
{
    public class EntityAttribute : IJsonStreamable
    {
        public string Name { get; set; }

        public string Value { get; set; }

        public string DataType { get; set; }

        /// <summary>
        /// EmitDefaultValue applies to DataContract-based serialization; the hand-written methods
        /// below skip this property on their own.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string EntityDefName { get; set; }

        public async Task SerializeAsync(JsonTextWriter writer)
        {
            await writer.WriteStartObjectAsync();
            await writer.WritePropertyNameAsync("Name");
            await writer.WriteValueAsync(Name);
            await writer.WritePropertyNameAsync("Value");
            await writer.WriteValueAsync(Value);
            await writer.WritePropertyNameAsync("DataType");
            await writer.WriteValueAsync(DataType);

            // EntityDefName is written only when it is non-empty, so a null or empty value leaves
            // the key out and the object holds just Name, Value and DataType.
            if (!string.IsNullOrEmpty(EntityDefName))
            {
                await writer.WritePropertyNameAsync("EntityDefName");
                await writer.WriteValueAsync(EntityDefName);
            }
            await writer.WriteEndObjectAsync();
        }

        /// <summary>
        /// Must emit the same fields in the same order as SerializeAsync so both paths produce
        /// identical JSON.
        /// </summary>
        public void Serialize(JsonTextWriter writer)
        {
            writer.WriteStartObject();
            writer.WritePropertyName("Name");
            writer.WriteValue(Name);
            writer.WritePropertyName("Value");
            writer.WriteValue(Value);
            writer.WritePropertyName("DataType");
            writer.WriteValue(DataType);

            if (!string.IsNullOrEmpty(EntityDefName))
            {
                writer.WritePropertyName("EntityDefName");
                writer.WriteValue(EntityDefName);
            }
            writer.WriteEndObject();
        }
    }
}
