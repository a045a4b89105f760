/*
 * Describes a file directive entry through three string properties (data, extension and filter),
 * each with a getter and a chaining setter. New instances name their property collection "File",
 * which EntryCollection turns back into a FileEntry when reading nested entries.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.directive
{
    public class FileEntry : EntryOf<FileEntry>
    {
        internal static class Names
        {
            public const string File = "File";
            public const string Data = "Data";
            public const string Extension = "Extension";
            public const string Filter = "Filter";
        }

        /// <summary>
        /// Returns the stored text as is, with no decoding or checking here.
        /// </summary>
        public string Data()
        {
            return Properties.String(Names.Data);
        }

        public FileEntry Data(string data)
        {
            Properties.String(Names.Data, data);
            return this;
        }

        public string Extension()
        {
            return Properties.String(Names.Extension);
        }

        public FileEntry Extension(string extension)
        {
            Properties.String(Names.Extension, extension);
            return this;
        }

        public string Filter()
        {
            return Properties.String(Names.Filter);
        }

        public FileEntry Filter(string filter)
        {
            Properties.String(Names.Filter, filter);
            return this;
        }

        public FileEntry() : base(Names.File)
        {

        }

        public FileEntry(PropertyCollection properties) : base(properties)
        {

        }
    }
}
