/*
 * Keeps a copy directive's target step, view name and optional partition id, plus two ordered
 * lists: data explicits and maps. The lists are stored as child property collections that are
 * created on first add or by IBuild.Prepare, and are rebuilt from stored properties in
 * onPropertiesSet. The scalar settings are read and written directly in Properties, and every
 * setter returns this so calls can be chained.
 */
using System.Collections.Generic;
using System.ComponentModel;

using alnevan.galnelio.collection;
using alnevan.galnelio.hub.query.explicits;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.directive
{
    [Bindable(true)]
    public class CopyDirective : Directive, IBuild
    {
        private static class Names
        {
            /// <summary>
            /// Must equal the "Copy" case in Directive.Create; the remaining names are storage
            /// keys.
            /// </summary>
            public const string Copy = "Copy";
            public const string Explicits = "Explicits";
            public const string PartitionId = "PartitionId";
            public const string ToStep = "ToStep";
            public const string Maps = "Maps";
            public const string View = "View";
        }

        /// <summary>
        /// Both lists use the generic PropertiedCollection rather than a dedicated collection type,
        /// and stay null until they are loaded, added to or prepared.
        /// </summary>
        private PropertiedCollection<MapDef> _maps;
        private PropertiedCollection<DataExplicit> _explicits;

        public CopyDirective()
            : base(Names.Copy)
        {
        }

        public CopyDirective(PropertyCollection properties)
            : base(properties)
        {
        }

        [Bindable(true)]
        public IOrdered<DataExplicit> Explicits()
        {
            return _explicits ?? OrderedHelper<DataExplicit>.Empty;
        }

        public CopyDirective Explicits(IEnumerable<DataExplicit> explicits)
        {
            // Appends every item of explicits after any already present, so two calls accumulate
            // rather than replace. The collection is created first if needed.
            createExplicits();
            _explicits.AddRange(explicits);

            return this;
        }

        [Bindable(true)]
        public IOrdered<MapDef> Maps()
        {
            return _maps ?? OrderedHelper<MapDef>.Empty;
        }

        public CopyDirective Map(MapDef map)
        {
            createMaps();
            _maps.Add(map);
            return this;
        }

        [Bindable(true), StepEditor]
        public string ToStep()
        {
            return Properties.String(Names.ToStep);
        }

        public CopyDirective ToStep(string toStep)
        {
            Properties.String(Names.ToStep, toStep);
            return this;
        }

        [Bindable(true)]
        public string View()
        {
            return Properties.String(Names.View);
        }

        public CopyDirective View(string view)
        {
            Properties.String(Names.View, view);
            return this;
        }

        public CopyDirective Explicit(DataExplicit @explicit)
        {
            createExplicits();
            _explicits.Add(@explicit);
            return this;
        }

        private void createExplicits()
        {
            if (_explicits == null)
            {
                // Created only when absent, so Explicits(IEnumerable) and Explicit share one
                // collection and keep earlier items.
                _explicits = new PropertiedCollection<DataExplicit>(Properties.New(Names.Explicits));
            }
        }

        private void createMaps()
        {
            if (_maps == null)
            {
                _maps = new PropertiedCollection<MapDef>(Properties.New(Names.Maps));
            }
        }

        public long? PartitionId()
        {
            // Returns a nullable long read through LongOrDefault; the setter also accepts null and
            // passes it on to Properties.Long.
            return Properties.LongOrDefault(Names.PartitionId);
        }

        public CopyDirective PartitionId(long? partitionId)
        {
            Properties.Long(Names.PartitionId, partitionId);
            return this;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var explicits = Properties.Properties(Names.Explicits);

            if (explicits != null)
            {
                _explicits = new PropertiedCollection<DataExplicit>(explicits);
            }

            var maps = Properties.Properties(Names.Maps);

            if (maps != null)
            {
                _maps = new PropertiedCollection<MapDef>(maps);
            }
        }

        /// <summary>
        /// Creates both lists if they do not exist yet, so after Prepare Explicits() and Maps()
        /// return stored collections rather than the shared empty list.
        /// </summary>
        void IBuild.Prepare()
        {
            createExplicits();
            createMaps();
        }
    }
}
