/*
 * Maps a dynamic entity definition to and from XML, including its list of attribute definitions
 * nested in an Attributes child element. The scalar fields are read and written one by one, while
 * the nested list is handed to a single shared DynamicAttributeDefLoader in both directions. An
 * empty attribute list and a null one both write no Attributes element, and reading such XML adds
 * nothing to the list.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.entity.loader
{
    public class DynamicEntityDefLoader : LoaderBase<DynamicEntityDef>
    {
        /// <summary>
        /// Created once in the static constructor and shared by every DynamicEntityDefLoader
        /// instance.
        /// </summary>
        private static DynamicAttributeDefLoader _dynamicAttributeDefLoader;

        static DynamicEntityDefLoader()
        {
            _dynamicAttributeDefLoader = new DynamicAttributeDefLoader();
        }

        public DynamicEntityDefLoader() : base(Xml.DynamicEntityDef, Xml.DynamicEntityDefs)
        {
        }

        protected override void createFromXml(XElement xml, DynamicEntityDef dynamicEntityDef)
        {
            dynamicEntityDef.DynamicEntityDefId = xml.GetLong(Xml.DynamicEntityDefId);
            dynamicEntityDef.Name = xml.GetString(Xml.Name);
            dynamicEntityDef.AppId = xml.GetInt(Xml.AppId);
            dynamicEntityDef.EntityDefId = xml.GetInt(Xml.EntityDefId);
            dynamicEntityDef.ParentEntityDefs = xml.GetString(Xml.ParentEntityDefs);
            dynamicEntityDef.IsActive = xml.GetBool(Xml.IsActive);

            var attributesXml = xml.Element(Xml.Attributes);
            if (attributesXml != null)
            {
                // AddRange appends to the Attributes list already on the object rather than
                // replacing it, so that list must exist before this runs.
                dynamicEntityDef.Attributes.AddRange(_dynamicAttributeDefLoader.CreateListFromXml(attributesXml));
            }
        }

        protected override void createXml(DynamicEntityDef dynamicEntityDef, XElement xml)
        {
            xml.SetValue(Xml.DynamicEntityDefId, dynamicEntityDef.DynamicEntityDefId);
            xml.SetValue(Xml.Name, dynamicEntityDef.Name);
            xml.SetValue(Xml.AppId, dynamicEntityDef.AppId);
            xml.SetValue(Xml.EntityDefId, dynamicEntityDef.EntityDefId);
            xml.SetValue(Xml.ParentEntityDefs, dynamicEntityDef.ParentEntityDefs);
            xml.SetValue(Xml.IsActive, dynamicEntityDef.IsActive);

            //Attributes
            if (dynamicEntityDef.Attributes?.Any() == true)
            {
                // The attribute loader is given Attributes as the list element name, which is the
                // same name the read side looks for.
                var attributesXml = _dynamicAttributeDefLoader.CreateListXml(dynamicEntityDef.Attributes, Xml.Attributes);
                xml.Add(attributesXml);
            }
        }

        public static class Xml
        {
            public const String DynamicEntityDef = "DynamicEntityDef";
            public const String DynamicEntityDefs = "DynamicEntityDefs";
            public const String DynamicEntityDefId = "DynamicEntityDefId";
            public const String Name = "Name";
            public const String AppId = "AppId";
            public const String EntityDefId = "EntityDefId";
            public const String ParentEntityDefs = "ParentEntityDefs";
            public const String IsActive = "IsActive";
            public const String Attributes = "Attributes";
        }
    }
}
