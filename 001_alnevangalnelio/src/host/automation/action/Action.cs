/*
 * Base for automation actions stored as properties. String accessors for AutomatonPath and Eventor
 * read and write property values, and Value keeps a cached wrapper in step with a "Value" child
 * collection. Create picks the concrete type from the hyphen-separated property name: names
 * starting with "Interface" go on to InterfaceAction, and all others return null.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.host.automation.action
{
    public class Action : Propertied
    {
        private Value _value;

        public Action(string name) : base(name)
        {
        }

        public Action(PropertyCollection properties) : base(properties)
        {
        }

        public string AutomatonPath()
        {
            return Properties.String("AutomatonPath");
        }

        public Action AutomatonPath(string automatonPath)
        {
            Properties.String("AutomatonPath", automatonPath);
            return this;
        }

        public string Eventor()
        {
            return Properties.String("Eventor");
        }

        public Action Eventor(string eventor)
        {
            Properties.String("Eventor", eventor);
            return this;
        }

        public Value Value()
        {
            return _value;
        }

        public Action Value(Value value)
        {
            // The child properties are written before the cache; a null value passes null
            // properties and also clears the cached wrapper.
            Properties.Properties("Value", value?.Properties);
            _value = value;
            return this;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var value = Properties.Properties("Value");
            if (value != null)
            {
                _value = new Value(value);
            }
        }

        public static Action Create(PropertyCollection properties)
        {
            // Example: "Interface-Command-Invoke" splits into three segments, the first being
            // "Interface"; a name with no hyphen gives one segment and returns null.
            var segments = properties.PropertyName.Split('-');
            if (segments.Length > 1)
            {
                if (segments[0] == "Interface")
                {
                    return InterfaceAction.Create(properties, segments);
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }
    }
}
