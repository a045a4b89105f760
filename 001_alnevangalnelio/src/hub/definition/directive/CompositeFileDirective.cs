/*
 * Describes a composite file directive: an output path and file name, an entities expression, and
 * an ordered list of CompositeFileItem entries. The items live in a collection backed by the
 * "Items" child of the directive's properties. That collection is created on the first Item call
 * or by IBuild.Prepare, and rebuilt from stored properties by onPropertiesSet. The directive
 * passes its own type to the generic Directive base, and its setters return it for chaining.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.directive.compositefile;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.directive
{
    [Bindable(true)]
    public class CompositeFileDirective : Directive<CompositeFileDirective>, IBuild
    {
        private CompositeFileItemCollection _items;

        [Bindable(true)]
        [PathEditor]
        public string OutputFilePath()
        {
            return Properties.String(Names.OutputFilePath);
        }

        public CompositeFileDirective OutputFilePath(string value)
        {
            Properties.String(Names.OutputFilePath, value);
            return this;
        }

        [Bindable(true)]
        [ExpressionEditor]
        public string Entities()
        {
            return Properties.String(Names.Entities);
        }

        public CompositeFileDirective Entities(string entities)
        {
            Properties.String(Names.Entities, entities);
            return this;
        }

        [Bindable(true)]
        public string OutputFileName()
        {
            return Properties.String(Names.OutputFileName);
        }

        public CompositeFileDirective OutputFileName(string value)
        {
            Properties.String(Names.OutputFileName, value);
            return this;
        }

        /// <summary>
        /// Creates the collection only once, so later calls keep the items already added.
        /// </summary>
        private void createItems()
        {
            if (_items == null)
            {
                _items = new CompositeFileItemCollection(Properties.New(Names.Items));
            }
        }

        /// <summary>
        /// Returns the shared empty list while no items exist, so callers can iterate without a
        /// null check.
        /// </summary>
        [Bindable(true)]
        public IOrdered<CompositeFileItem> Items()
        {
            var list = _items;
            return list != null ? list : OrderedHelper<CompositeFileItem>.Empty;
        }

        public CompositeFileDirective Item(CompositeFileItem value)
        {
            createItems();
            _items.Add(value);
            return this;
        }

        /// <summary>
        /// Calls the base hook first, then rewraps the stored "Items" child if there is one;
        /// otherwise the field is left as it was.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            PropertyCollection items;

            items = Properties.Properties(Names.Items);
            if (items != null)
            {
                _items = new CompositeFileItemCollection(items);
            }
        }

        /// <summary>
        /// Ensures the items collection exists, so Items() returns the live list afterwards.
        /// </summary>
        void IBuild.Prepare()
        {
            createItems();
        }

        public CompositeFileDirective()
            : base(Names.CompositeFile)
        {
        }

        public CompositeFileDirective(PropertyCollection properties)
            : base(properties)
        {
        }

        public static class Names
        {
            public const string CompositeFile = "CompositeFile";
            public const string OutputFilePath = "OutputFilePath";
            public const string OutputFileName = "OutputFileName";
            public const string Items = "Items";
            public const string Entities = "Entities";
        }
    }
}
