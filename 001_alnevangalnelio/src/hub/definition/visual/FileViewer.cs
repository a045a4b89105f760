/*
 * Field for viewing a file with two extra string settings, a markup id and a page. Each is stored
 * under a key taken from nameof of its own getter rather than from Names.
 */
using alnevan.galnelio.property;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class FileViewer : Field<FileViewer>
    {
        #region Names

        private static class Names
        {
            public const string FileViewer = nameof(FileViewer);
        }
        #endregion

        [Bindable(true)]
        public virtual String MarkupId()
        {
            return Properties.String(nameof(MarkupId));
        }

        /// <summary>
        /// Stores the argument as the MarkupId entry.
        /// </summary>
        public FileViewer MarkupId(string path)
        {
            Properties.String(nameof(MarkupId), path);

            return this;
        }

        [Bindable(true)]
        public virtual string Page()
        {
            return Properties.String(nameof(Page));
        }

        public FileViewer Page(string page)
        {
            Properties.String(nameof(Page), page);

            return this;
        }

        public FileViewer() : base(Names.FileViewer)
        {
        }

        public FileViewer(PropertyCollection properties) 
            : base(properties)
        {
        }

        /// <summary>
        /// Type repeats the constructor's collection name, FileViewer.
        /// </summary>
        public override string Type => nameof(FileViewer);
    }
}
