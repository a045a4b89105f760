/*
 * Describes how an items view groups its rows: a grouping path, a sort path and direction, and a
 * list of header fields. The headers are cached in an ItemsGroupingFieldCollection over a child
 * property collection named "Headers". That child is created on the first added header, or
 * restored in onPropertiesSet when the grouping is loaded from existing properties.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.query.sort;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class ItemsGrouping : Propertied
    {
        private ItemsGroupingFieldCollection _headers;

        [Bindable(true)]
        [PathEditor]
        public string Path()
        {
            return Properties.String(Names.Path);
        }

        public ItemsGrouping Path(string path)
        {
            Properties.String(Names.Path, path);

            return this;
        }

        [Bindable(true)]
        [PathEditor]
        public string SortPath()
        {
            return Properties.String(Names.SortPath);
        }

        public ItemsGrouping SortPath(string path)
        {
            Properties.String(Names.SortPath, path);

            return this;
        }

        /// <summary>
        /// Appends rather than replaces: each call adds one more header, creating the child
        /// collection first when needed.
        /// </summary>
        public ItemsGrouping Headers(ItemsGroupingField header)
        {
            createHeaders();

            _headers.Add(header);

            return this;
        }

        /// <summary>
        /// Never returns null; with no headers, an empty ordered sequence is returned.
        /// </summary>
        public IOrdered<ItemsGroupingField> Headers()
        {
            IOrdered<ItemsGroupingField> headers = _headers;

            return headers ?? OrderedHelper<ItemsGroupingField>.Empty;
        }

        /// <summary>
        /// Lazy creation, so a grouping without headers carries no Headers child.
        /// </summary>
        private void createHeaders()
        {
            if (_headers == null)
            {
                _headers = new ItemsGroupingFieldCollection(Properties.New(Names.Headers));
            }
        }

        [Bindable(true)]
        public SortDirection SortDirection()
        {
            // SortDirection.Default is used when no direction is stored.
            return Properties.EnumOrDefault(Names.SortDirection, alnevan.galnelio.hub.query.sort.SortDirection.Default);
        }

        public ItemsGrouping SortDirection(SortDirection sortDirection)
        {
            Properties.Enum(Names.SortDirection, sortDirection);

            return this;
        }

        public ItemsGrouping()
            : base(Names.Grouping)
        { 
        }

        public ItemsGrouping(PropertyCollection properties)
            : base(properties)
        { 
        }

        /// <summary>
        /// After base handling, a stored Headers child is wrapped so Headers() returns the loaded
        /// entries.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var headers = Properties.Properties(Names.Headers);

            if (headers != null)
            {
                _headers = new ItemsGroupingFieldCollection(headers);
            }
        }

        static class Names
        {
            public const string Grouping = "Grouping";
            public const string Headers = "Headers";
            public const string Path = "Path";
            public const string SortPath = "SortPath";
            public const string SortDirection = "SortDirection";
        }
    }
}
