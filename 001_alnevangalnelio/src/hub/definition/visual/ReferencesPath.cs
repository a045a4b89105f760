/*
 * A ReferencesPath entry pairing a path with a ReferencesColumnName enum, and the ordered
 * collection that holds these entries. Both values are stored in the entry's Properties. The
 * collection's factory wraps each stored child as a ReferencesPath.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;


namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class ReferencesPath : Propertied
    {
        public ReferencesPath() : base("ReferencesPath") { }

        public ReferencesPath(PropertyCollection properties) : base(properties) { }

        [Bindable(true)]
        [PathEditor]
        public string Path()
        {
            return Properties.String("Path");
        }

        public ReferencesPath Path(string path)
        {
            Properties.String("Path", path);
            return this;
        }

        [Bindable(true)]
        public ReferencesColumnName ReferencesColumnName()
        {
            // Reads the enum without a default value argument, unlike the EnumOrDefault reads
            // elsewhere.
            return Properties.Enum<ReferencesColumnName>("ReferencesColumnName");
        }

        public ReferencesPath ReferencesColumnName(ReferencesColumnName name)
        {
            Properties.Enum("ReferencesColumnName", name);
            return this;
        }
    }

    public class ReferencesPathCollection : PropertiedCollection<ReferencesPath>
    {
        public ReferencesPathCollection(string collectionName) : base(collectionName, createReferencesPath) { }

        public ReferencesPathCollection(PropertyCollection properties) : base(properties, createReferencesPath) { }


        /// <summary>
        /// Every child becomes a ReferencesPath whatever its property name; there is no name check
        /// like the one in ReferenceDocumentSourceCollection.
        /// </summary>
        private static ReferencesPath createReferencesPath(PropertyCollection properties)
        {
            return new ReferencesPath(properties);
        }
    }
}
