/*
 * Wraps a PropertyCollection so that each assignment of it, from a constructor, a subclass or the
 * Definition XML text, goes through the Properties setter and then the onPropertiesSet hook.
 * Definition turns the collection into XML text and back, and Lock passes the call on to the
 * collection when one is set.
 */
using System.Dynamic;
using System.Xml.Linq;
using alnevan.galnelio.utility;
using Newtonsoft.Json;

namespace alnevan.galnelio.property
{
    [JsonConverter(typeof(PropertiedJsonConverter))]
    public class Propertied : IPropertied
    {
        private PropertyCollection _properties;
        [JsonIgnore]
        public virtual PropertyCollection Properties
        {
            get => _properties;
            // The setter is protected, so only this class and subclasses can swap the collection,
            // and the hook runs after the field already holds the new value.
            protected set{
                _properties = value;
                onPropertiesSet();
            }
        }

        [JsonIgnore]
        public string Definition
        {
            get => Properties.CreateXml().ToString();
            set
            {
                XElement propertiesXml = XElement.Parse(value);
                // Parsing builds a whole new collection and assigns it through Properties, so a
                // new definition fires onPropertiesSet just as the constructors do.
                Properties = new PropertyCollection(propertiesXml, "", null, null);
            }
        }

        public Propertied(string name)
        {
            // onPropertiesSet is virtual, so an override runs here before the subclass constructor
            // body, while the subclass's own fields are still unset.
            Properties = new PropertyCollection(name);
        }

        public Propertied(PropertyCollection properties)
        {
            Properties = properties;
        }

        public virtual void Lock()
        {
            Properties?.Lock();
        }

        protected virtual void onPropertiesSet()
        {
        }
    }
}
