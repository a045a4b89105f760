/*
 * Defines a field visual whose own setting is DescriptionPath, a path string edited with the path
 * editor and stored under that key.
 */
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.property;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class DocumentReferences : Field<DocumentReferences>
    {
        public override string Type
        {
            get
            {
                return "DocumentReferences";
            }
        }

        public DocumentReferences() : base("DocumentReferences") { }
        public DocumentReferences(PropertyCollection properties) : base(properties) { }

        [Bindable(true)]
        [PathEditor]
        public string DescriptionPath()
        {
            // Returns null when no description path has been stored.
            return Properties.String("DescriptionPath");
        }

        public DocumentReferences DescriptionPath(string descriptionPath)
        {
            Properties.String("DescriptionPath", descriptionPath);
            return this;
        }

        private static class Names
        {
            public const string DocumentReferences = "DocumentReferences";
        }
    }
}
