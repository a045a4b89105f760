/*
 * Describes an increment link built on MathDataLink that adds a Value of type
 * DirectiveEntityAttributeValue. The Value is stored as a Value child of the properties and cached
 * in a field.
 */
using alnevan.galnelio.hub.definition.directive;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.datalink
{
    [Bindable(true)]
    public class IncrementDataLink : MathDataLink
    {
        public static class Names
        {
            public const string Increment = "Increment";
            public const string Value = "Value";
        }

        private DirectiveEntityAttributeValue _value;

        [Bindable(true)]
        public DirectiveEntityAttributeValue Value()
        {
            return _value;
        }
        
        public IncrementDataLink Value(DirectiveEntityAttributeValue value)
        {
            // Stores the child properties together with the object, so the cache and the persisted
            // Value agree. onPropertiesSet rebuilds the cache from the stored child.
            Properties.Properties("Value", value?.Properties);
            _value = value;
            return this;
        }

        public IncrementDataLink()
            : base(Names.Increment)
        {
        }

        public IncrementDataLink(alnevan.galnelio.property.PropertyCollection properties)
            : base(properties)
        {
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var value = Properties.Properties("Value");
            if (value != null)
            {
                _value = new DirectiveEntityAttributeValue(value);
            }
        }
    }
}
