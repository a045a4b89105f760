/*
 * Items-field subtype with no settings of its own. The parameterless constructor names it
 * FileIcon, the other wraps stored properties, and it does not override Type here.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class FileIconItemsField : ItemsField<FileIconItemsField>
    {
        #region Names

        private static class Names
        {
            public const string FileIcon = nameof(FileIcon);
        }
        #endregion

        public FileIconItemsField() : base(Names.FileIcon)
        {
        }

        public FileIconItemsField(PropertyCollection properties)
            : base(properties)
        {
        }
    }
}
