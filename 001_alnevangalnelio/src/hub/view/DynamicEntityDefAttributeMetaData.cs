/*
 * Describes one attribute of a dynamic entity definition: name, label, visibility, data type,
 * cardinality, linked entity definition, lookup list name and definition id. Each value is a named
 * entry in the object's property data. Each getter reads its key, and each setter writes that key
 * and returns the object so calls can be chained.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.view
{
    public class DynamicEntityDefAttributeMetaData : Propertied
    {
        public string Name()
        {
            return Properties.String("Name");
        }

        public DynamicEntityDefAttributeMetaData Name(string name)
        {
            Properties.String("Name", name);
            return this;
        }

        public string Label()
        {
            return Properties.String("Label");
        }

        public DynamicEntityDefAttributeMetaData Label(string label)
        {   
            Properties.String("Label", label);
            return this;
        }

        public bool IsVisible()
        {
            // An absent flag reads as false, so callers cannot tell an unset flag from an explicit
            // false.
            return Properties.BoolOrDefault("IsVisible", false).GetValueOrDefault();
        }

        public DynamicEntityDefAttributeMetaData IsVisible(bool isVisible)
        {
            Properties.Bool("IsVisible", isVisible);
            return this;
        }

        public EntityAttributeDataType? DataType()
        {
            // Returns null when no data type is stored, so callers must handle the missing case.
            return Properties.EnumOrNull<EntityAttributeDataType>("DataType");
        }

        public DynamicEntityDefAttributeMetaData DataType(EntityAttributeDataType? dataType)
        {
            // Accepts a nullable value, so a caller may pass null; how that is stored is up to
            // Properties.Enum.
            Properties.Enum("DataType", dataType);
            return this;
        }

        public Cardinality? Cardinality()
        {
            return Properties.EnumOrNull<Cardinality>("Cardinality");
        }

        public DynamicEntityDefAttributeMetaData Cardinality(Cardinality? cardinality)
        {
            Properties.Enum("Cardinality", cardinality);
            return this;
        }

        public string LinkedEntityDef()
        {
            return Properties.String("LinkedEntityDef");
        }

        public DynamicEntityDefAttributeMetaData LinkedEntityDef(string linkedEntityDef)
        {
            Properties.String("LinkedEntityDef", linkedEntityDef);
            return this;
        }

        public string LookupListName()
        {
            return Properties.String("LookupListName");
        }

        public DynamicEntityDefAttributeMetaData LookupListName(string lookupListName)
        {
            Properties.String("LookupListName", lookupListName);
            return this;
        }

        public long AttributeDefinitionId()
        {
            // An absent id reads as 0, which callers cannot tell apart from a stored 0.
            return Properties.LongOrDefault("AttributeDefinitionId", 0).GetValueOrDefault();
        }

        public DynamicEntityDefAttributeMetaData AttributeDefinitionId(long attributeDefinitionId)
        {
            Properties.Long("AttributeDefinitionId", attributeDefinitionId);
            return this;
        }

        /// <summary>
        /// New instances are rooted under the type's own name.
        /// </summary>
        public DynamicEntityDefAttributeMetaData() : base("DynamicEntityDefAttributeMetaData")
        {
        }

        public DynamicEntityDefAttributeMetaData(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// Static factory with the PropertyCollection-to-instance shape that typed collections use
        /// to wrap stored entries.
        /// </summary>
        public static DynamicEntityDefAttributeMetaData Create(PropertyCollection properties)
        {
            return new DynamicEntityDefAttributeMetaData(properties);
        }
    }
}
