/*
 * Abstract base for analytics dimensions that stores Name, Label and AppName as strings in its
 * property collection, each with a getter and a chaining setter. The string passed to the base
 * constructor is the property name that DimensionCollection switches on, so each subtype supplies
 * its own.
 */
using System.ComponentModel;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.property;

namespace alnevan.galnelio.feature.analytics
{
    [Bindable(true)]
    public abstract class Dimension : Propertied
    {
        public Dimension() : base(Names.Dimension) { }
        public Dimension(string name) : base(name) { }

        [Bindable(true)]
        public string Name() => Properties.String(Names.Name);
        public Dimension Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        [Bindable(true)]
        [LabelEditor]
        public string Label() => Properties.String(Names.Label);
        public Dimension Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }

        /// <summary>
        /// Marked Bindable(false), unlike Name and Label, though it is read and written in the same
        /// way.
        /// </summary>
        [Bindable(false)]
        public string AppName() => Properties.String(Names.AppName);
        public Dimension AppName(string appName)
        {
            Properties.String(Names.AppName, appName);
            return this;
        }

        public Dimension(PropertyCollection properties) : base(properties) { }

        private static class Names
        {
            public const string Dimension = "Dimension";
            public const string Name = "Name";
            public const string Label = "Label";
            public const string AppName = "AppName";
        }
    }
}
