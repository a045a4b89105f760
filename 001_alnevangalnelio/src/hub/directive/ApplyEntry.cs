using System;
using alnevan.galnelio.common;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.directive
{
    /// <summary>
    /// A class that represents an application of a local
    /// </summary>
    public class ApplyEntry : EntryOf<ApplyEntry>
    {
        public string Name()
        {
            return Properties.String(Names.Name);
        }

        /// <summary>
        /// Sets the name of the ApplyEntry
        /// </summary>
        public ApplyEntry Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        /// <summary>
        /// The entry name "ApplyEntry" matches Names.ApplyEntry.
        /// </summary>
        public ApplyEntry() : base("ApplyEntry") {}
        public ApplyEntry(PropertyCollection properties) : base(properties) {}

        private static class Names
        {
            public const string ApplyEntry = "ApplyEntry";
            public const string Name = "Name";
        }
    }
}
