/*
 * Describes a batch directive entry whose only setting is an items path, stored as a named string
 * property; the setter returns the entry for chaining.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.directive
{
    public class BatchEntry : EntryOf<BatchEntry>
    {
        private static class Names
        {
            public const string Batch = "Batch";
            public const string ItemsPath = "ItemsPath";
        }


        public string ItemsPath()
        {
            return Properties.String(Names.ItemsPath);
        }

        public BatchEntry ItemsPath(string itemsPath)
        {
            Properties.String(Names.ItemsPath, itemsPath);            
            return this;
        }

        /// <summary>
        /// True only when an items path is set and non-empty, so an empty string counts the same as
        /// no path.
        /// </summary>
        public bool IsItemsBatch()
        {
            return !string.IsNullOrEmpty(ItemsPath());
        }

        public BatchEntry() : base(Names.Batch)
        {

        }

        public BatchEntry(PropertyCollection properties) : base(properties)
        {

        }
    }
}
