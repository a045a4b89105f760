/*
 * Describes a mapping action. It holds From, To and condition Sourcing blocks, a Merge block, the
 * string settings MapDef, Store and MappingExcludes, two nullable flags, and three ordered lists
 * of assignments, mappings and mapping links. The scalar settings live only in the inherited
 * Properties collection. Each nested block is cached in a field that its setter writes together
 * with the nested collection, and onPropertiesSet rebuilds every cached field from what is stored.
 * The three lists are created lazily under their own keys by the first add or by IBuild.Prepare,
 * and the list getters return a shared empty list while none exists.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.assignment;
using alnevan.galnelio.hub.definition.mapping;
using alnevan.galnelio.property;
using System.ComponentModel;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.form.action
{
    [Bindable(true)]
    public class MapAction : Action, IBuild
    {
        internal class Names
        {
            public const string Map              = "Map";
            public const string Assignments      = "Assignments";
            public const string Mappings         = "Mappings";
            public const string MappingExcludes  = "MappingExcludes";
            public const string From             = "From";
            public const string To               = "To";
            public const string MapCondition     = "MapCondition";
            public const string Store            = "Store";
            public const string MapDef           = "MapDef";
            public const string Merge            = "Merge";
            public const string DisableAutoMap   = "DisableAutoMap";
            public const string DisablePersistence = "DisablePersistence";
            public const string MappingLinks     = "MappingLinks";
        }

        /// <summary>
        /// Cached wrappers read by the getters. They reflect Properties only after a setter or
        /// onPropertiesSet has assigned them.
        /// </summary>
        private Sourcing? _from;
        private Sourcing? _to;
        private Sourcing? _mapCondition;
        /// <summary>
        /// Null until the first add, a Prepare call, or a stored list found by onPropertiesSet.
        /// </summary>
        private AssignmentCollection? _assignments;
        private MappingCollection? _mappings;
        private MappingLinkCollection? _mappingLinks;
        private Merge? _mergeData;

        [Bindable(true)]
        public Sourcing? From()
        {
            return _from;
        }

        public MapAction From(Sourcing? mapData)
        {
            Properties.Properties(Names.From, mapData?.Properties);
            _from = mapData;

            return this;
        }

        [Bindable(true)]
        public Sourcing? To()
        {
            return _to;
        }

        public MapAction To(Sourcing? mapData)
        {
            Properties.Properties(Names.To, mapData?.Properties);
            this._to = mapData;

            return this;
        }

        [Bindable(true)]
        public Sourcing? MapConditional()
        {
            return _mapCondition;
        }

        /// <summary>
        /// Passing null despite the non-nullable parameter type hands null on to Properties for
        /// MapCondition and clears the field.
        /// </summary>
        public MapAction MapConditional(Sourcing mapData)
        {
            Properties.Properties(Names.MapCondition, mapData?.Properties);
            _mapCondition = mapData;

            return this;
        }
        
        [Bindable(true)]
        public Merge? Merge()
        {
            return _mergeData;
        }

        /// <summary>
        /// Stores the Merge block's own collection under the Merge key and caches the object; null
        /// clears the field.
        /// </summary>
        public MapAction Merge(Merge? mergeData)
        {
            Properties.Properties(Names.Merge, mergeData?.Properties);
            _mergeData = mergeData;

            return this;
        }


        /// <summary>
        /// The MapDefEditor attribute is attached here, and the value is stored as a plain string.
        /// </summary>
        [Bindable(true)]
        [MapDefEditor]
        public string? MapDef()
        {
            return Properties.String(Names.MapDef);
        }

        public MapAction MapDef(string? mapDef)
        {
            Properties.String(Names.MapDef, mapDef);
            return this;
        }



        /// <summary>
        /// Unlike SaveAction's flags, no fallback value is passed, so the result stays nullable;
        /// DisablePersistence is read the same way.
        /// </summary>
        [Bindable(true)]
        public bool? DisableAutoMap()
        {
            return Properties.BoolOrDefault(Names.DisableAutoMap);
        }

        public MapAction DisableAutoMap(bool? disableAutoMap)
        {
            Properties.Bool(Names.DisableAutoMap, disableAutoMap);
            return this;
        }


        [Bindable(true)]
        public bool? DisablePersistence()
        {
            return Properties.BoolOrDefault(Names.DisablePersistence);
        }

        public MapAction DisablePersistence(bool? disablePersistence)
        {
            Properties.Bool(Names.DisablePersistence, disablePersistence);
            return this;
        }

        [Bindable(true)]
        public string? Store()
        {
            return Properties.String(Names.Store);
        }

        public MapAction Store(string? store)
        {
            Properties.String(Names.Store, store);
            return this;
        }


        /// <summary>
        /// Creates the Assignments list on first use and then appends to it; Mapping and
        /// MappingLink follow the same pattern.
        /// </summary>
        public MapAction Assignment(Assignment assignment)
        {
            createAssignments();
            _assignments!.Add(assignment);

            return this;
        }

        /// <summary>
        /// Creates the list through Properties.New under the Assignments key only when none is
        /// cached, so a loaded or earlier list is kept.
        /// </summary>
        private void createAssignments()
        {
            if (_assignments == null)
            {
                _assignments = new AssignmentCollection(Properties.New(Names.Assignments));
            }
        }

        /// <summary>
        /// Requires the list to exist from an earlier add, a Prepare call or loaded properties;
        /// otherwise the null-forgiving dereference throws a NullReferenceException. RemoveMapping
        /// and RemoveMappingLink have the same precondition.
        /// </summary>
        public MapAction RemoveAssignment(Assignment assignment)
        {
            _assignments!.Remove(assignment);
            return this;
        }

        /// <summary>
        /// Returns the live list when it exists and otherwise OrderedHelper's shared empty list, so
        /// callers need not test for null.
        /// </summary>
        [Bindable(true)]
        public IOrdered<Assignment> Assignments()
        {
            return _assignments ?? OrderedHelper<Assignment>.Empty;
        }

        public MapAction Mapping(Mapping mapping)
        {
            createMappings();
            _mappings!.Add(mapping);

            return this;
        }

        private void createMappings()
        {
            if (_mappings == null)
            {
                _mappings = new MappingCollection(Properties.New(Names.Mappings));
            }
        }

        public MapAction RemoveMapping(Mapping mapping)
        {
            _mappings!.Remove(mapping);
            return this;
        }

        [Bindable(true)]
        public IOrdered<Mapping> Mappings()
        {
            return _mappings ?? OrderedHelper<Mapping>.Empty;
        }

        /// <summary>
        /// Kept as a single string value, not as a list.
        /// </summary>
        [Bindable(true)]
        public string? MappingExcludes()
        {
            return Properties.String(Names.MappingExcludes);
        }

        public MapAction MappingExcludes(string? excludes)
        {
            Properties.String(Names.MappingExcludes, excludes);
            return this;
        }

        public MapAction MappingLink(MappingLink mappingLink)
        {
            createMappingLinks();
            _mappingLinks!.Add(mappingLink);

            return this;
        }

        private void createMappingLinks()
        {
            if (_mappingLinks == null)
            {
                _mappingLinks = new MappingLinkCollection(Properties.New(Names.MappingLinks));
            }
        }

        public MapAction RemoveMappingLink(MappingLink mappingLink)
        {
            _mappingLinks!.Remove(mappingLink);
            return this;
        }

        [Bindable(true)]
        public IOrdered<MappingLink> MappingLinks()
        {
            return _mappingLinks ?? OrderedHelper<MappingLink>.Empty;
        }



        /// <summary>
        /// Passes the "Map" name to the base; all lists and blocks start as null.
        /// </summary>
        public MapAction() : base(Names.Map)
        {

        }

        /// <summary>
        /// Nothing is read here; the cached fields depend on onPropertiesSet.
        /// </summary>
        public MapAction(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// Checks each of the seven nested keys separately, and a missing key leaves its field
        /// unchanged. Mappings and Assignments are read first, then the Sourcing blocks, then
        /// Merge, then MappingLinks.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var mappings = Properties.Properties(Names.Mappings);
            if (mappings != null)
            {
                _mappings = new MappingCollection(mappings);
            }

            var assignments = Properties.Properties(Names.Assignments);
            if (assignments != null)
            {
                _assignments = new AssignmentCollection(assignments);
            }

            var from = Properties.Properties(Names.From);
            if (from != null)
            {
                _from = new Sourcing(from);
            }

            var to = Properties.Properties(Names.To);
            if (to != null)
            {
                _to = new Sourcing(to);
            }

            var mapCondition = Properties.Properties(Names.MapCondition);
            if (mapCondition != null)
            {
                _mapCondition = new Sourcing(mapCondition);
            }

            var merge = Properties.Properties(Names.Merge);
            if (merge != null)
            {
                _mergeData = new Merge(merge);
            }

            var mappingLinks = Properties.Properties(Names.MappingLinks);
            if (mappingLinks != null)
            {
                _mappingLinks = new MappingLinkCollection(mappingLinks);
            }
        }


        /// <summary>
        /// Creates all three lists so they exist even while empty; the Sourcing and Merge blocks
        /// are not created here.
        /// </summary>
        void IBuild.Prepare()
        {
            createMappings();
            createAssignments();
            createMappingLinks();
        }
    }
}
