/*
 * Match settings for a mapping: a direction, a match mode and an attribute name. Each is stored in
 * the property collection, and the enum-typed ones are read back with a fallback member.
 */
using System.ComponentModel;
using alnevan.galnelio.hub.definition.directive;

using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.mapping
{
    [Bindable(true)]
    public class Match : Propertied
    {
        [Bindable(true)]
        public alnevan.galnelio.hub.definition.directive.Direction Direction()
        {
            // Falls back to Direction.None when the key is absent.
            return Properties.EnumOrDefault<alnevan.galnelio.hub.definition.directive.Direction>(Names.Direction, alnevan.galnelio.hub.definition.directive.Direction.None);
        }

        /// <summary>
        /// Takes the direction as a string and stores it as text under the same key that
        /// Direction() reads as the Direction enum.
        /// </summary>
        public Match Direction(string direction)
        {
            Properties.String(Names.Direction, direction);
            return this;
        }


        /// <summary>
        /// MatchMode.None is the fallback when no mode was stored.
        /// </summary>
        [Bindable(true)]
        public MatchMode Mode() => Properties.EnumOrDefault<MatchMode>(Names.Mode, MatchMode.None);

        public Match Mode(MatchMode mode)
        {
            Properties.Enum(Names.Mode, mode);
            return this;
        }

        [Bindable(true)]
        public string Attribute() => Properties.String(Names.Attribute);

        public Match Attribute(string attribute)
        {
            Properties.String(Names.Attribute, attribute);
            return this;
        }
        
        public Match() : base(Names.Match)
        {
        }

        public Match(PropertyCollection properties) : base(properties)
        {
        }

        static class Names
        {
            public const string Match = "Match";
            public const string Mode = "Mode";
            public const string Attribute = "Attribute";
            public const string Direction = "Direction";
        }
    }
}
