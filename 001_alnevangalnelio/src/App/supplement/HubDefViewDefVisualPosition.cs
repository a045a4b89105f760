/*
 * Describes where a visual is placed: an optional position type and a "Named" string, kept in the
 * property collection. Setters return this so calls can be chained. The parameterless constructor
 * names a new instance "Position" from the nested Names constant, and the other wraps loaded
 * properties.
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    public class HubDefViewDefVisualPosition : Propertied
    {
        internal class Names
        {
            public const String Position = "Position";
        }
        public HubDefVisualPositionType? Type()
        {
            return Properties.EnumOrNull<HubDefVisualPositionType>("Type");
        }
        public HubDefViewDefVisualPosition Type(HubDefVisualPositionType? type)
        {
            Properties.Enum("Type", type);
            return this;
        }
        public String Named()
        {
            return Properties.String("Named");
        }
        public HubDefViewDefVisualPosition Named(String named)
        {
            Properties.String("Named", named);
            return this;
        }

        public HubDefViewDefVisualPosition() : base(Names.Position) { }
        public HubDefViewDefVisualPosition(PropertyCollection properties) : base(properties) { }
    }
}
