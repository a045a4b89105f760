/*
 * Field subtype with no settings beyond those Field provides. Its Type and its collection name
 * both come from the single FileIcon constant, so the two stay equal.
 */
using alnevan.galnelio.hub.definition.file;
using alnevan.galnelio.property;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class FileIcon : Field<FileIcon>
    {
        #region Names

        private static class Names
        {
            public const string FileIcon = nameof(FileIcon);
        }
        #endregion

        public override string Type => Names.FileIcon;

        public FileIcon() :
            base(Names.FileIcon)
        {
        }

        public FileIcon(PropertyCollection properties) :
            base(properties)
        {
        }
    }
}
