/*
 * Maps a dynamic attribute definition to and from an XML element. One method reads each field from
 * the element, and the other writes the same fields back under the same names. Both directions
 * take their names from the nested Xml constants, so renaming a constant changes the read and
 * write format together. DataType is the only optional field: it is read only when present and
 * written only when set, so an absent value stays absent through a round trip.
 */
using System;
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.entity.loader
{
    public class DynamicAttributeDefLoader : LoaderBase<DynamicAttributeDef>
    {
        /// <summary>
        /// The base class receives the element name for one definition and the name for a list of
        /// them.
        /// </summary>
        public DynamicAttributeDefLoader() : base(Xml.DynamicEntityAttributeDef, Xml.DynamicEntityAttributeDefs)
        {
        }

        protected override void createFromXml(XElement xml, DynamicAttributeDef dynamicEntityAttributeDef)
        {
            dynamicEntityAttributeDef.DynamicAttributeDefId = xml.GetLong(Xml.DynamicAttributeDefId);
            dynamicEntityAttributeDef.AttributeNameId = xml.GetInt(Xml.AttributeNameId);
            dynamicEntityAttributeDef.Name = xml.GetString(Xml.Name);
            dynamicEntityAttributeDef.Label = xml.GetString(Xml.Label);
            dynamicEntityAttributeDef.LinkedEntityDef = xml.GetString(Xml.LinkedEntityDef);
            // ManyToMany is passed as the fallback value for Cardinality.
            dynamicEntityAttributeDef.Cardinality = xml.GetEnum<Cardinality>(Xml.Cardinality, Cardinality.ManyToMany);
            dynamicEntityAttributeDef.IsActive = xml.GetBool(Xml.IsActive);

            // When the DataType attribute is missing, DataType is not assigned and keeps whatever
            // value the new object starts with; the String fallback comes into play only once the
            // attribute exists.
            if (xml.Attribute(Xml.DataType) != null)
                dynamicEntityAttributeDef.DataType = xml.GetEnum<EntityAttributeDataType>(Xml.DataType, EntityAttributeDataType.String);
        }

        protected override void createXml(DynamicAttributeDef dynamicEntityAttributeDef, XElement xml)
        {
            xml.SetValue(Xml.DynamicAttributeDefId, dynamicEntityAttributeDef.DynamicAttributeDefId);
            xml.SetValue(Xml.AttributeNameId, dynamicEntityAttributeDef.AttributeNameId);
            xml.SetValue(Xml.Name, dynamicEntityAttributeDef.Name);
            xml.SetValue(Xml.Label, dynamicEntityAttributeDef.Label);
            xml.SetValue(Xml.LinkedEntityDef, dynamicEntityAttributeDef.LinkedEntityDef);
            xml.SetValue(Xml.Cardinality, dynamicEntityAttributeDef.Cardinality);
            xml.SetValue(Xml.IsActive, dynamicEntityAttributeDef.IsActive);

            // Matches the check on read: a null DataType writes no attribute, so reading the
            // element back skips the assignment again.
            if (dynamicEntityAttributeDef.DataType != null)
            {
                xml.SetValue(Xml.DataType, dynamicEntityAttributeDef.DataType);
            }
        }

        public static class Xml
        {
            public const String DynamicEntityAttributeDef = "DynamicEntityAttributeDef";
            public const String DynamicEntityAttributeDefs = "DynamicEntityAttributeDefs";
            public const String DynamicAttributeDefId = "DynamicAttributeDefId";
            public const String AttributeNameId = "AttributeNameId";
            public const String Name = "Name";
            public const String Label = "Label";
            public const String DataType = "DataType";
            public const String LinkedEntityDef = "LinkedEntityDef";
            public const String Cardinality = "Cardinality";
            public const String IsActive = "IsActive";
        }
    }
}
