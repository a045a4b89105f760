/*
 * Names and labels a group of columns and holds an ordered list of ColumnRef items kept in a
 * Columns child of its properties. The list field is filled from existing properties in
 * onPropertiesSet, or created on demand by ColumnRef and by IBuild.Prepare, so until then readers
 * see an empty ordered set rather than null.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.cost.feature
{
    [Bindable(true)]
    public class ColumnGroupDefinition : Propertied, IBuild
    {
        /// <summary>
        /// Null until a Columns child exists; Columns() substitutes the shared empty set while it
        /// is null.
        /// </summary>
        private ColumnRefCollection _columns;

        public ColumnGroupDefinition() : base("ColumnGroup")
        {
        }

        public ColumnGroupDefinition(PropertyCollection properties) : base(properties)
        {
        }
        //<ColumnGroup Name="" Label="">
        [Bindable(true)]
        public string Name() => Properties.String("Name");

        public ColumnGroupDefinition Name(string name)
        {
            Properties.String("Name", name);
            return this;
        }

        [Bindable(true)]
        [LabelEditor]
        public string Label() => Properties.String(Names.Label);

        public ColumnGroupDefinition Label(string label)
        {
            Properties.String("Label", label);
            return this;
        }


        [Bindable(true)]
        public IOrdered<ColumnRef> Columns() => _columns ?? OrderedHelper<ColumnRef>.Empty;

        /// <summary>
        /// Ensures the backing collection exists before appending and returns this, so refs can be
        /// chained one after another.
        /// </summary>
        public ColumnGroupDefinition ColumnRef(ColumnRef columnRef)
        {
            createColumnRefs();

            _columns.Add(columnRef);

            return this;
        }


        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // If the properties carry no Columns child, the field is left as it was and Columns()
            // stays empty.
            PropertyCollection columnsProperties = Properties.Properties(Names.Columns);

            if (columnsProperties != null)
            {
                _columns = new ColumnRefCollection(columnsProperties);
            }
        }

        private void createColumnRefs()
        {
            if (_columns == null)
            {
                _columns = new ColumnRefCollection(Properties.New(Names.Columns));
            }
        }

        /// <summary>
        /// Ensures the Columns collection exists, so after preparation Columns() no longer returns
        /// the shared empty set.
        /// </summary>
        void IBuild.Prepare() => createColumnRefs();

        internal static ColumnGroupDefinition createColumnGroupDefinition(PropertyCollection properties)
        {
            if (properties.PropertyName == Names.ColumnGroup)
            {
                return new ColumnGroupDefinition(properties);
            }

            throw new NotImplementedException(
                $"Unknown column group definition type '{properties.PropertyName}");

        }
        private static class Names
        {
            public const string ColumnGroup = nameof(ColumnGroup);
            public const string Name = nameof(Name);
            public const string Label = nameof(Label);
            public const string Columns = nameof(Columns);

        }
    }
}
