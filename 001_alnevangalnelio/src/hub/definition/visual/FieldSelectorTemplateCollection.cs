/*
 * Ordered collection of selector templates. Both constructors give the base the static factory,
 * which wraps each stored property collection in a FieldSelectorTemplate.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual
{
    public class FieldSelectorTemplateCollection : PropertiedCollection<FieldSelectorTemplate>
    {
        public FieldSelectorTemplateCollection(string name) :
            base(name, createFieldSelectorTemplate)
        {
        }

        public FieldSelectorTemplateCollection(PropertyCollection properties) :
            base(properties, createFieldSelectorTemplate)
        {
        }

        /// <summary>
        /// Passed as a method group to serve as the element factory.
        /// </summary>
        static FieldSelectorTemplate createFieldSelectorTemplate(PropertyCollection properties)
        {
            return new FieldSelectorTemplate(properties);
        }
    }
}
