/*
 * Describes one display field of a documents field. Path, labels, visibility, field type, path
 * type and data type are stored as entries in the field's own property collection. Getters fall
 * back to defaults for value types, and setters write the entry and return the field for chaining.
 */
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.property;
using alnevan.galnelio.entity;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.visual
{
    [System.ComponentModel.Bindable(true)]
    public class DocumentsField : Propertied, IDocumentsComponentField, IPathed
    {
        /// <summary>
        /// Private, so only this class uses the Field node name given to a new instance.
        /// </summary>
        private static class Names
        {
            public const string Field = "Field";
        }

        public DocumentsField() : base(Names.Field)
        {
        }

        public DocumentsField(PropertyCollection properties) : base(properties)
        {
        }

        [System.ComponentModel.Bindable(true)]
        [PathEditor]
        public string Path()
        {
            return this.Properties.String("Path");
        }

        public DocumentsField Path(string path)
        {
            this.Properties.String("Path", path);
            return this;
        }

        /// <summary>
        /// Non-fluent form of Path(string) that writes the same Path entry.
        /// </summary>
        public void SetPath(string path)
        {
            this.Path(path);
        }

        [System.ComponentModel.Bindable(true)]
        [LabelEditor]
        public string Label()
        {
            return this.Properties.String("Label");
        }

        public DocumentsField Label(string label)
        {
            this.Properties.String("Label", label);
            return this;
        }

        [System.ComponentModel.Bindable(true)]
        [LabelEditor]
        public string LabelUpper()
        {
            // Stored separately from Label, and Documents.Culturize tokenizes the two
            // independently.
            return this.Properties.String("LabelUpper");
        }

        public DocumentsField LabelUpper(string label)
        {
            this.Properties.String("LabelUpper", label);
            return this;
        }

        [System.ComponentModel.Bindable(true)]
        public bool IsVisible()
        {
            // Visible unless IsVisible is stored as false.
            return this.Properties.BoolOrDefault("IsVisible", true).GetValueOrDefault();
        }

        public DocumentsField IsVisible(bool value)
        {
            this.Properties.Bool("IsVisible", value);
            return this;
        }

        [System.ComponentModel.Bindable(true)]
        public DocumentsComponentFieldType FieldType()
        {
            // Both enum getters, this one and FieldPathType, fall back to their Default member
            // when nothing is stored.
            return this.Properties.EnumOrDefault<DocumentsComponentFieldType>("FieldType",
                DocumentsComponentFieldType.Default);
        }

        public DocumentsField FieldType(DocumentsComponentFieldType fieldType)
        {
            this.Properties.Enum<DocumentsComponentFieldType>("FieldType", fieldType);
            return this;
        }

        [System.ComponentModel.Bindable(true)]
        public DocumentsComponentFieldPathType FieldPathType()
        {
            return this.Properties.EnumOrDefault<DocumentsComponentFieldPathType>("FieldPathType",
                DocumentsComponentFieldPathType.Default);
        }

        public DocumentsField FieldPathType(DocumentsComponentFieldPathType fieldPathType)
        {
            this.Properties.Enum<DocumentsComponentFieldPathType>("FieldPathType", fieldPathType);
            return this;
        }

        /// <summary>
        /// Carries no Bindable attribute, unlike the other getters here.
        /// </summary>
        public AttributeType DataType()
        {
            // Falls back to AttributeType.String when no DataType is stored.
            return this.Properties.EnumOrDefault<AttributeType>("DataType", AttributeType.String);
        }

        public DocumentsField DataType(AttributeType attributeType)
        {
            this.Properties.Enum<AttributeType>("DataType", attributeType);
            return this;
        }

        public void Datatize(EntityDef entityDef, EntityDefAttribute entityDefAttribute,
            EntityDef entityDefAttributeEntityDef)
        {
            
        }
    }
}
