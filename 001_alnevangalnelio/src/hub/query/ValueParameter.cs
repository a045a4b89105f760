/*
 * A query parameter that holds a plain string value beside its name. It is rooted as Parameter,
 * the name QueryParameters maps back to this type. QueryEvent.Parameter builds one per call using
 * the chained Name and Value setters.
 */
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.query
{
    [Bindable(true)]
    public class ValueParameter : QueryParameter<ValueParameter>
    {
        private static class Names
        {
            public const string Parameter = "Parameter";
            public const string Value = "Value";
        }

        [Bindable(true)]
        public string Value()
        {
            return Properties.String(ValueParameter.Names.Value);
        }

        public ValueParameter Value(string value)
        {
            Properties.String(ValueParameter.Names.Value, value);
            return this;
        }

        public ValueParameter() : base(ValueParameter.Names.Parameter)
        {
            
        }

        public ValueParameter(PropertyCollection properties) : base(properties)
        {
            
        }
    }
}
