using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.entityevents
{
    /// <summary>Source entity event with condition and action and attribute properties.</summary>
    public class AttributeEntityEvent : SourceEntityEvent
    {
        /// <summary>Construct new instance of the expression with a name.</summary>
        public AttributeEntityEvent(string name) : base(name) { }
        /// <summary>Construct new instance of the expression with properties.</summary>
        public AttributeEntityEvent(PropertyCollection properties) : base(properties) { }

        /// <summary>Attribute.</summary>
        /// <remarks>Not applicable to all events.</remarks>
        public string Attribute()
        {
            return Properties.String(Names.Attribute);
        }
        /// <summary>Attribute.</summary>
        /// <remarks>Not applicable to all events and readonly.</remarks>
        public AttributeEntityEvent Attribute(string attribute)
        {
            Properties.String(Names.Attribute, attribute);
            return this;
        }

        /// <summary>Attributes.</summary>
        /// <remarks>Not applicable to all events and readonly.</remarks>
        public string Attributes()
        {
            return Properties.String(Names.Attributes);
        }
        /// <summary>Attributes.</summary>
        /// <remarks>Not applicable to all events and readonly.</remarks>
        public AttributeEntityEvent Attributes(string attributes)
        {
            Properties.String(Names.Attributes, attributes);
            return this;
        }


        /// <summary>
        /// Protected so derived events can reach these keys, which are also their property names.
        /// </summary>
        protected static class Names
        {
            public const string Attribute = "Attribute";
            public const string Attributes = "Attributes";
        }
    }
}
