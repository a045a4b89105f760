/*
 * Maps a FieldValue to and from a Value element with Attribute and Text children; FieldLoader
 * calls it once for each entry under a field's Values wrapper.
 */
using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.configuration.loader
{
    public class FieldValueLoader
    {
        public FieldValue CreateFromXml(XElement fieldValueXml)
        {
            return new FieldValue
            {
                Attribute = fieldValueXml.GetString(ExportImportXml.Attribute),
                Text = fieldValueXml.GetString(ExportImportXml.Text)
            };
        }

        public XElement CreateXml(FieldValue fieldValue)
        {
            // The element is named Value because FieldLoader looks only for Elements(Value) when
            // it reads the list back.
            var fieldValueXml = new XElement(ExportImportXml.Value);
            fieldValueXml.SetValue(ExportImportXml.Attribute, fieldValue.Attribute);
            fieldValueXml.SetValue(ExportImportXml.Text, fieldValue.Text);
            return fieldValueXml;
        }
    }
}
