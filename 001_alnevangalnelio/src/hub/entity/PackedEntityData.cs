/*
 * Serializable pair of byte arrays, stored as "pack" and "strings", produced by Packer from entity
 * data. The parameterless constructor lets a serializer fill in the properties.
 */
using alnevan.galnelio.hub.entity.pack;
using System.Runtime.Serialization;

namespace alnevan.galnelio.hub.entity
{
    [DataContract]
    public class PackedEntityData
    {
        [DataMember(Name = "pack")]
        public byte[] Pack { get; set; }
        [DataMember(Name = "strings")]
        public byte[] Strings { get; set; }

        public PackedEntityData(byte[] pack, byte[] strings)
        {
            Pack = pack;
            Strings = strings;
        }

        public PackedEntityData()
        {
        }

        public PackedEntityData(EntityData entityData)
        {
            // Packs a one-element array, so this object always holds exactly one entity.
            Packer.Pack(new[] { entityData }, out var pack, out var strings);

            Pack = pack;
            Strings = strings;
        }
    }
}
