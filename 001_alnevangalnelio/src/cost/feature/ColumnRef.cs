/*
 * Refers to a column by Name inside a column group, with a Label, both stored as string
 * properties; createColumnRef is the factory ColumnRefCollection uses and accepts only elements
 * named "ColumnRef".
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.cost.feature
{
    [Bindable(true)]
    public class ColumnRef : Propertied
    {
        /// <summary>
        /// The "ColumnRef" element name here is the one createColumnRef checks, so refs created in
        /// code read back through the same factory.
        /// </summary>
        public ColumnRef() : base("ColumnRef")
        {
        }

        public ColumnRef(PropertyCollection properties) : base(properties)
        {
        }

        [Bindable(true)]
        public string Name() => Properties.String("Name");

        public ColumnRef Name(string name)
        {
            Properties.String("Name", name);
            return this;
        }


        [Bindable(true)]
        [LabelEditor]
        public string Label() => Properties.String("Label");

        public ColumnRef Label(string label)
        {
            Properties.String("Label", label);
            return this;
        }

        internal static ColumnRef createColumnRef(PropertyCollection properties)
        {
            // Any other element name throws NotImplementedException rather than being skipped.
            if (properties.PropertyName == Names.ColumnRef)
            {
                return new ColumnRef(properties);
            }
            throw new NotImplementedException($"Unknown column ref type '{properties.PropertyName}");
        }
        private static class Names
        {
            public const string ColumnRef = nameof(ColumnRef);
            public const string Name = nameof(Name);
            public const string Label = nameof(Label);

        }
    }
}
