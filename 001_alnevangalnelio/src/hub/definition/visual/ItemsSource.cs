/*
 * Describes where a list's items come from: a query name, an anchor Path with its PathScope, and
 * DisplayPath, ValuePath and KeyPath strings. Query parameter paths, sorts and a single Where
 * condition are held in lazily created collections. onPropertiesSet wraps any stored collections,
 * and IBuild.Prepare forces the parameter-path and sort collections to exist.
 * ItemsSourceExtensions turns the query and paths into a QueryReference, combining the anchor path
 * with the display and value paths; KeyPath, sorts, parameters and the condition are not carried
 * into it.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.query.sort;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;
using System.Linq;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class ItemsSource : Propertied, IBuild
    {
        /// <summary>
        /// Holds at most one condition when filled through Where; null until set or loaded.
        /// </summary>
        private ConditionCollection _where;
        /// <summary>
        /// Null until a path is added, Prepare runs, or stored data is loaded.
        /// </summary>
        private alnevan.galnelio.hub.query.QueryParameterPathCollection _queryParameterPaths;
        private SortCollection _sorts;

        [Bindable(true)]
        [PathEditor]
        public string DisplayPath()
        {
            return Properties.String(Names.DisplayPath);
        }

        public ItemsSource DisplayPath(string displayPath)
        {
            Properties.String(Names.DisplayPath, displayPath);
            return this;
        }

        [Bindable(true)]
        [QueryEditor]
        public string Query()
        {
            return Properties.String(Names.Query);
        }

        public ItemsSource Query(string query)
        {
            Properties.String(Names.Query, query);
            return this;
        }

        [Bindable(true)]
        [PathEditor]
        public string Path()
        {
            return Properties.String(Names.Path);
        }

        public ItemsSource Path(string path)
        {
            Properties.String(Names.Path, path);
            return this;
        }

        [Bindable(true)]
        public PathScope PathScope()
        {
            // The default is written fully qualified because inside this class the bare name
            // PathScope in an expression binds to this method, not the enum type. Unset reads as
            // PathScope.Default.
            return Properties.EnumOrDefault<PathScope>(Names.PathScope, alnevan.galnelio.hub.definition.visual.PathScope.Default);
        }

        public ItemsSource PathScope(PathScope pathScope)
        {
            Properties.Enum<PathScope>(Names.PathScope, pathScope);
            return this;
        }

        /// <summary>
        /// Appends after creating the collection if needed.
        /// </summary>
        public ItemsSource QueryParameterPath(alnevan.galnelio.hub.query.QueryParameterPath queryParameterPath)
        {
            createQueryParameterPaths();
            _queryParameterPaths.Add(queryParameterPath);
            return this;
        }

        [Bindable(true)]
        public IOrdered<alnevan.galnelio.hub.query.QueryParameterPath> QueryParameterPaths()
        {
            // Never null; falls back to the shared empty list.
            return _queryParameterPaths ?? OrderedHelper<alnevan.galnelio.hub.query.QueryParameterPath>.Empty;
        }

        public ItemsSource RemoveQueryParameterPath(alnevan.galnelio.hub.query.QueryParameterPath queryParameterPath)
        {
            // Does nothing when nothing was ever added.
            _queryParameterPaths?.Remove(queryParameterPath);
            return this;
        }

        private void createQueryParameterPaths()
        {
            if (_queryParameterPaths == null)
            {
                // Keyed by QueryParameterPaths, the key onPropertiesSet looks up on reload.
                _queryParameterPaths = new alnevan.galnelio.hub.query.QueryParameterPathCollection(Properties.New(Names.QueryParameterPaths));
            }
        }

        /// <summary>
        /// Appends a sort, creating the Sorts collection first.
        /// </summary>
        public ItemsSource Sort(Sort sort)
        {
            createSorts();
            _sorts.Add(sort);
            return this;
        }

        [Bindable(true)]
        public IOrdered<Sort> Sorts()
        {
            return _sorts ?? OrderedHelper<Sort>.Empty;
        }

        private void createSorts()
        {
            if (_sorts == null)
            {
                _sorts = new SortCollection(Properties.New(Names.Sorts));
            }
        }

        [Bindable(true)]
        [PathEditor]
        public string ValuePath()
        {
            return Properties.String(Names.ValuePath);
        }

        public ItemsSource ValuePath(string valuePath)
        {
            Properties.String(Names.ValuePath, valuePath);
            return this;
        }

        [Bindable(true)]
        [PathEditor]
        public string KeyPath()
        {
            // Uses a literal key rather than a Names entry, so the getter and setter must spell it
            // the same way.
            return Properties.String("KeyPath");
        }

        public ItemsSource KeyPath(string keyPath)
        {
            Properties.String("KeyPath", keyPath);
            return this;
        }

        [Bindable(true)]
        public Condition Where()
        {
            return _where?.FirstOrDefault();
        }

        /// <summary>
        /// Replaces any earlier condition; null empties the collection and Where() then returns
        /// null.
        /// </summary>
        public ItemsSource Where(Condition where)
        {
            _where?.Clear();
            if (where != null)
            {
                if (_where == null)
                {
                    _where = new ConditionCollection(Properties.New(Names.Where));
                }
                _where.Add(where);
            }
            return this;
        }

        private static class Names
        {
            public const string ItemsSource = "ItemsSource";
            public const string DisplayPath = "DisplayPath";
            public const string Query = "Query";
            public const string QueryParameterPaths = "QueryParameterPaths";
            public const string Path = "Path";
            public const string PathScope = "PathScope";
            public const string Sorts = "Sorts";
            public const string ValuePath = "ValuePath";
            public const string Where = "Where";
        }

        public ItemsSource() : base(Names.ItemsSource)
        {


        }

        public ItemsSource(PropertyCollection properties) : base(properties)
        {

        }

        /// <summary>
        /// Creates wrappers only for keys present in the loaded properties, leaving the others
        /// null.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            PropertyCollection queryParameterPathsProperties = Properties.Properties(Names.QueryParameterPaths);
            if(queryParameterPathsProperties != null)
            {
                _queryParameterPaths = new alnevan.galnelio.hub.query.QueryParameterPathCollection(queryParameterPathsProperties);
            }

            PropertyCollection sortsProperties = Properties.Properties(Names.Sorts);
            if (sortsProperties != null)
            {
                _sorts = new SortCollection(sortsProperties);
            }

            PropertyCollection whereProperties = Properties.Properties(Names.Where);
            if (whereProperties != null)
            {
                _where = new ConditionCollection(whereProperties);
            }
        }

        /// <summary>
        /// Creates the parameter-path and sort collections even when empty; the Where collection is
        /// left alone.
        /// </summary>
        void IBuild.Prepare()
        {
            createQueryParameterPaths();
            createSorts();
        }
    }

    public static class ItemsSourceExtensions
    {
        /// <summary>
        /// Returns null when there is no source or no query. Otherwise the anchor Path, if any, is
        /// added first, then DisplayPath and ValuePath resolved against it. For Path "Order.Lines"
        /// and DisplayPath "Product.Name" the added entries are "Order.Lines" and
        /// "Order.Lines.Product.Name".
        /// </summary>
        public static alnevan.galnelio.hub.query.QueryReference ToQueryReference(this ItemsSource itemsSource)
        {
            string query = itemsSource?.Query();
            if (string.IsNullOrEmpty(query))
            {
                return null;
            }

            var qr = new alnevan.galnelio.hub.query.QueryReference().Query(query);

            // itemsSource cannot be null here, since a null source gives a null query and returns
            // above.
            string anchorPath = itemsSource.Path();
            if (!string.IsNullOrEmpty(anchorPath))
            {
                qr.DataExplicits(new[] { anchorPath });
            }

            // DisplayPath / ValuePath are relative to the anchor path; prefix them into a full path.
            AddDataExplicit(qr, anchorPath, itemsSource.DisplayPath());
            AddDataExplicit(qr, anchorPath, itemsSource.ValuePath());

            return qr;
        }

        /// <summary>
        /// Adds one path to the query's data explicits, skipping empty ones. With anchor
        /// "Order.Lines", "Order.Lines.Qty" is kept as is and "Qty" becomes "Order.Lines.Qty"; with
        /// no anchor any path is used unchanged. Only the anchor followed by a dot counts as a
        /// prefix, so a path equal to the anchor itself is still prefixed.
        /// </summary>
        private static void AddDataExplicit(alnevan.galnelio.hub.query.QueryReference qr, string itemsSourcePath, string explicitPath)
        {
            if (string.IsNullOrEmpty(explicitPath)) return;

            // If no ItemsSource path is defined, or if the explicit path already starts with the ItemsSource path,
            // use it directly.
            if (string.IsNullOrEmpty(itemsSourcePath) || explicitPath.StartsWith(itemsSourcePath + "."))
            {
                qr?.DataExplicits(new[] { explicitPath });
            }
            else
            {
                qr?.DataExplicits(new[] { itemsSourcePath + "." + explicitPath });
            }
        }
    }
}
