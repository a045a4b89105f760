/*
 * Describes one mapping entry of an entity data link: a From source, a To target and a
 * MappingFromType, all stored as properties of an element named Map.
 */
using alnevan.galnelio.hub.definition.mapping;
using System;
using System.ComponentModel;
using System.Linq;

namespace alnevan.galnelio.hub.definition.datalink
{
    [Bindable(true)]
    public class EntityDataLinkMap: alnevan.galnelio.property.Propertied
    {

        private static class Names
        {
            public const string Map = "Map";
        }

        [Bindable(true)]
        public string To() { return Properties.String("To"); }
        /// <summary>
        /// Keys are inline literals, so the getter and setter of each pair must keep the same
        /// spelling.
        /// </summary>
        public EntityDataLinkMap To(string to) { Properties.String("To", to); return this; }

        [Bindable(true)]
        public string From() { return Properties.String("From"); }
        public EntityDataLinkMap From(string from) { Properties.String("From", from); return this; }

        [Bindable(true)]
        public MappingFromType FromType() { return Properties.EnumOrDefault("FromType", MappingFromType.Default); }
        public EntityDataLinkMap FromType(MappingFromType fromType) { Properties.Enum("FromType", fromType); return this; }

        public EntityDataLinkMap()
            : base(Names.Map)
        {
        }

        public EntityDataLinkMap(alnevan.galnelio.property.PropertyCollection properties)
            : base(properties)
        {
        }
    }
}
