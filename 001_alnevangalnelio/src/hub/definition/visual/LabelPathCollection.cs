/*
 * An ordered collection of LabelPath entries with a Default fallback string stored on the
 * collection's own properties. Each item is wrapped by createLabelPath. The constructors differ
 * only in using the LabelPaths name, a given name, or an existing property collection.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class LabelPathCollection : PropertiedCollection<LabelPath>
    {
        protected static class Names
        {
            public const string LabelPaths = "LabelPaths";
            public const string Default = "Default";
        }

        [Bindable(true)]
        public string Default()
        {
            return Properties.String(Names.Default);
        }

        public LabelPathCollection Default(string @default)
        {
            Properties.String(Names.Default, @default);
            return this;
        }

        public LabelPathCollection() : base(Names.LabelPaths, createLabelPath)
        {
        }

        public LabelPathCollection(string collectionName) : base(collectionName, createLabelPath)
        {

        }

        public LabelPathCollection(PropertyCollection properties) : base(properties, createLabelPath)
        {

        }

        /// <summary>
        /// Factory handed to the base class to turn each item's property collection into a
        /// LabelPath.
        /// </summary>
        private static LabelPath createLabelPath(PropertyCollection properties)
        {
            return new LabelPath(properties);
        }
    }
}
