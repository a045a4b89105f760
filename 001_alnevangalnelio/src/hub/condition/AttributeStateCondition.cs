/*
 * Condition stored under the name "AttributeState" with two settings kept in Properties: a Path
 * string and an AttributeState value. Each setter writes its property and returns this, so calls
 * chain.
 */
using alnevan.galnelio.property;
using System.ComponentModel;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.condition
{
    [Bindable(true)]
    public class AttributeStateCondition : Condition
    {
        public static class Names
        {
            public const string AttributeState = "AttributeState";

            public const string Path = "Path";
            public const string State = "State";
        }

        [Bindable(true)][PathEditor] public string Path() => Properties.String(Names.Path);
        public AttributeStateCondition Path(string path) { Properties.String(Names.Path, path); return this; }

        /// <summary>
        /// When no State is stored, the getter returns AttributeState.Defaulted, so a new condition
        /// reads as Defaulted until State is set.
        /// </summary>
        [Bindable(true)] public AttributeState State() => Properties.EnumOrDefault(Names.State, AttributeState.Defaulted);
        public AttributeStateCondition State (AttributeState attributeState) { Properties.Enum(Names.State, attributeState); return this; }

        public AttributeStateCondition() : base("AttributeState")
        {
        }
        public AttributeStateCondition(PropertyCollection properties) : base(properties)
        {
        }
    }
}
