/*
 * Loadable application resource that carries a list of entity attribute definitions, with a copy
 * constructor that copies the base resource fields and every attribute.
 */
using System.Collections.Generic;
using alnevan.galnelio.appresource;
using alnevan.galnelio.common;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.entity
{
    [Loader(typeof(alnevan.galnelio.entity.loader.AttributeTemplateLoader))]
    public class AttributeTemplate : AppResourceBase, INamedObject
    {
        private List<EntityDefAttribute> _attributes;
        public List<EntityDefAttribute> Attributes { get { return _attributes; } set { _attributes = value; } }

        // constructors
        public AttributeTemplate() { Attributes = new List<EntityDefAttribute>(); }
        /// <summary>
        /// Each attribute is copied through its own copy constructor, so the two lists share no
        /// items; a null source list gives an empty list.
        /// </summary>
        public AttributeTemplate(AttributeTemplate attributeTemplate) : base((AppResourceBase)attributeTemplate)
        {
            Attributes = new List<EntityDefAttribute>();

            if (attributeTemplate.Attributes != null)
            {
                foreach (EntityDefAttribute attribute in attributeTemplate.Attributes)
                {
                    Attributes.Add(new EntityDefAttribute(attribute));
                }
            }
        }
    }
}
