/*
 * Holds a visual's position as two properties: a nullable HubDefVisualPositionType under Type and
 * a string under Named.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.app.supplement
{
    //////////////////////////////////////////////////////////////////////////////
    //                     Auto-Generated HubDefContentRegionVisualPosition     //
    //////////////////////////////////////////////////////////////////////////////

    public class HubDefContentRegionVisualPosition : Propertied
    {

        public HubDefVisualPositionType? Type()
        {
            return Properties.EnumOrNull<HubDefVisualPositionType>("Type");
        }

        /// <summary>
        /// Accepts null, which is passed to Properties.Enum unchanged.
        /// </summary>
        public HubDefContentRegionVisualPosition Type(HubDefVisualPositionType? type)
        {
            Properties.Enum("Type", type);
            return this;
        }

        /// <summary>
        /// Named is stored and returned as raw text, with no parsing.
        /// </summary>
        public String Named()
        {
            return Properties.String("Named");
        }

        public HubDefContentRegionVisualPosition Named(String named)
        {
            Properties.String("Named", named);
            return this;
        }

        /// <summary>
        /// The parameterless form names the instance Position, taken from the nested Names class.
        /// </summary>
        public HubDefContentRegionVisualPosition() : base(Names.Position) { }
        public HubDefContentRegionVisualPosition(PropertyCollection properties) : base(properties) { }

        internal class Names
        {
            public const string Position = "Position";
        }
    }


}
