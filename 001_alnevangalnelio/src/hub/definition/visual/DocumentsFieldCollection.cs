/*
 * Collects DocumentsField items. It gives the base collection a factory that wraps each property
 * node in a DocumentsField, both for a collection created by name and for an existing node.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual
{
    public class DocumentsFieldCollection : PropertiedCollection<DocumentsField>
    {
        public DocumentsFieldCollection(string name) : base(name, createDocumentField)
        {
        }

        public DocumentsFieldCollection(PropertyCollection properties) : base(properties, createDocumentField)
        {
        }

        private static DocumentsField createDocumentField(PropertyCollection properties)
        {
            return new DocumentsField(properties);
        }
    }
}
