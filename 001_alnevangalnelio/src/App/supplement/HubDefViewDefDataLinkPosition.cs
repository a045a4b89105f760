/*
 * Describes where a data link is placed: an optional position type and a "Named" string, both read
 * and written through the property collection, with setters returning this for chaining. The
 * parameterless constructor names a new instance "Position" from the nested Names constant; the
 * other constructor wraps properties that already exist.
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    public class HubDefViewDefDataLinkPosition : Propertied
    {
        internal class Names
        {
            public const String Position = "Position";
        }
        public HubDefDataLinkPositionType? Type()
        {
            return Properties.EnumOrNull<HubDefDataLinkPositionType>("Type");
        }
        public HubDefViewDefDataLinkPosition Type(HubDefDataLinkPositionType? type)
        {
            Properties.Enum("Type", type);
            return this;
        }
        public String Named()
        {
            return Properties.String("Named");
        }
        public HubDefViewDefDataLinkPosition Named(String named)
        {
            Properties.String("Named", named);
            return this;
        }

        public HubDefViewDefDataLinkPosition() : base(Names.Position) { }
        public HubDefViewDefDataLinkPosition(PropertyCollection properties) : base(properties) { }
    }
}
