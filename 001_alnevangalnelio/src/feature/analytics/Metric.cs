/*
 * Abstract base for analytics metrics that stores Name, Label and AppName as strings in its
 * property collection, each with a getter and a chaining setter. The string passed to the base
 * constructor is the property name that MetricCollection switches on, for example "Number" or
 * "Currency".
 */
using System.ComponentModel;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.property;

namespace alnevan.galnelio.feature.analytics
{
    [Bindable(true)]
    public abstract class Metric : Propertied
    {
        public Metric() : base(Names.Metric) { }
        public Metric(string name) : base(name) { }

        [Bindable(true)]
        public string Name() => Properties.String(Names.Name);
        public Metric Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        [Bindable(true)]
        [LabelEditor]
        public string Label() => Properties.String(Names.Label);
        public Metric Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }

        /// <summary>
        /// Marked Bindable(false), unlike Name and Label, though it is stored and read in the same
        /// way.
        /// </summary>
        [Bindable(false)]
        public string AppName() => Properties.String(Names.AppName);
        public Metric AppName(string appName)
        {
            Properties.String(Names.AppName, appName);
            return this;
        }

        public Metric(PropertyCollection properties) : base(properties) { }

        private static class Names
        {
            public const string Metric = "Metric";
            public const string Name = "Name";
            public const string Label = "Label";
            public const string AppName = "AppName";
        }
    }
}
