/*
 * Converts a Field to and from its XML element: the scalar settings are separate named children,
 * and the field's values sit under a Values wrapper. FieldLoader hands each Value entry to
 * FieldValueLoader, so the element names from ExportImportXml must match on both sides for data to
 * survive a write and a read.
 */
using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.configuration.loader
{
    public class FieldLoader
    {
        /// <summary>
        /// Each setting is read independently through the utility getters, so a missing child only
        /// affects its own property; OutputType falls back to FieldOutputType.Default, which is
        /// passed as the default.
        /// </summary>
        public Field CreateFromXml(XElement fieldXml)
        {
            var field = new Field();
            field.Attribute = fieldXml.GetString(ExportImportXml.Attribute);
            field.Label = fieldXml.GetString(ExportImportXml.Label);
            field.IsLink = fieldXml.GetBool(ExportImportXml.IsLink);
            field.IsAttached = fieldXml.GetBool(ExportImportXml.IsAttached);
            field.BaseEntityDef = fieldXml.GetString(ExportImportXml.BaseEntityDef);
            field.OutputType = fieldXml.GetEnum<FieldOutputType>(ExportImportXml.OutputType, FieldOutputType.Default);
            
            // Values is optional: when it is absent, no entries are added and FieldValues is left
            // as the Field constructor set it.
            var valueListParentXml = fieldXml.Element(ExportImportXml.Values);
            if (valueListParentXml != null)
            {
                var fieldValueLoader = new FieldValueLoader();
                // Only children named Value are taken, in document order; any other child element
                // under Values is ignored.
                foreach (var valueXml in valueListParentXml.Elements(ExportImportXml.Value))
                {
                    var fieldValue = fieldValueLoader.CreateFromXml(valueXml);
                    field.FieldValues.Add(fieldValue);
                }
            }

            return field;
        }

        public XElement CreateXml(Field field)
        {
            var fieldXml = new XElement(ExportImportXml.Field);
            fieldXml.SetValue(ExportImportXml.Attribute, field.Attribute);
            fieldXml.SetValue(ExportImportXml.Label, field.Label);
            // The third argument is the default handed to the SetValue helper, and it matches what
            // the reader uses for these booleans and the output type.
            fieldXml.SetValue(ExportImportXml.IsLink, field.IsLink, false);
            fieldXml.SetValue(ExportImportXml.IsAttached, field.IsAttached, false);
            fieldXml.SetValue(ExportImportXml.BaseEntityDef, field.BaseEntityDef);
            fieldXml.SetValue(ExportImportXml.OutputType, field.OutputType, FieldOutputType.Default);

            // The Values wrapper is written only when there is at least one value, so a null or
            // empty list produces the same XML as a field with no Values element.
            if (field.FieldValues != null && field.FieldValues.Count > 0)
            {
                var valueListXml = new XElement(ExportImportXml.Values);
                var valueLoader = new FieldValueLoader();
                foreach (var fieldValue in field.FieldValues)
                {
                    XElement valueXml = valueLoader.CreateXml(fieldValue);
                    valueListXml.Add(valueXml);
                }
                fieldXml.Add(valueListXml);
            }

            return fieldXml;
        }
    }
}
