/*
 * Turns a list of entity definition attributes into an Attributes element with one Attribute child
 * per item, and back again. Each item is delegated to a shared EntityDefAttributeLoader, and the
 * list order is kept.
 */
using alnevan.galnelio.loader;
using System;
using System.Xml.Linq;

namespace alnevan.galnelio.entity.loader
{
    public class EntityDefAttributeListLoader
        : LoaderBase<EntityDefAttributeList>
    {
        public static class Xml
        {
            public const String Attribute = "Attribute";
            public const String Attributes = "Attributes";
            public const String AttributesList = "AttributesList";
        }

        /// <summary>
        /// Created once by the static constructor and used by all instances.
        /// </summary>
        private static EntityDefAttributeLoader _entityDefAttributeLoader;

        static EntityDefAttributeListLoader() {
            _entityDefAttributeLoader = new EntityDefAttributeLoader();
        }

        public EntityDefAttributeListLoader()
            : base(Xml.Attributes, Xml.AttributesList) { }

        protected override void createFromXml(XElement attributesXml, EntityDefAttributeList attributes)
        {
            // Only children named Attribute are read; other child elements are ignored, and items
            // are added to the end of the given list.
            foreach (var attrXml in attributesXml.Elements(Xml.Attribute))
            {
                var attr = _entityDefAttributeLoader.CreateFromXml(attrXml);
                attributes.Add(attr);
            }
        }

        protected override void createXml(EntityDefAttributeList attributes, XElement attributesXml)
        {
            foreach (var attribute in attributes)
            {
                var attributeXml = _entityDefAttributeLoader.CreateXml(attribute);
                attributesXml.Add(attributeXml);
            }
        }
    }
}
