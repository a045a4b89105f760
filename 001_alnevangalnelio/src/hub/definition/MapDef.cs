/*
 * Holds a map definition as a fluent wrapper over a property collection: a name plus four ordered
 * lists of assignments, mappings, projections and mapping links. Each list is created on first
 * add, restored from nested properties in onPropertiesSet, or created empty by IBuild.Prepare.
 * Until then its getter returns a shared empty list. MapDefCollection stores a list of these and
 * wraps each child as a MapDef.
 */
using System.ComponentModel;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.assignment;
using alnevan.galnelio.hub.definition.mapping;
using alnevan.galnelio.hub.definition.projection;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;

namespace alnevan.galnelio.hub.definition
{
    [Bindable( true )]
    public class MapDef : Propertied, IBuild
    {
        #region Identity Methods

        [Bindable( true )]
        public string Name()
        {
            return Properties.String( Names.Name );
        }

        public MapDef Name( string name )
        {
            Properties.String( Names.Name, name );
            return this;
        }

        /// <summary>
        /// Creates the list on first use, then appends. Mapping, Projection and MappingLink follow
        /// the same pattern.
        /// </summary>
        public MapDef Assignment( Assignment assignment )
        {
            createAssignments();
            _assignments.Add( assignment );
            return this;
        }

        private void createAssignments()
        {
            if( _assignments == null )
            {
                _assignments = new AssignmentCollection( Properties.New( Names.Assignments ) );
            }
        }

        public MapDef RemoveAssignment( Assignment assignment )
        {
            // Requires the assignments collection to exist already. RemoveMapping,
            // RemoveProjection and RemoveMappingLink have the same requirement for their own
            // lists.
            _assignments.Remove( assignment );
            return this;
        }

        [Bindable( true )]
        public IOrdered<Assignment> Assignments()
        {
            return _assignments ?? OrderedHelper<Assignment>.Empty;
        }

        public MapDef Mapping( Mapping mapping )
        {
            createMappings();
            _mappings.Add( mapping );
            return this;
        }

        private void createMappings()
        {
            if( _mappings == null )
            {
                _mappings = new MappingCollection( Properties.New( Names.Mappings ) );
            }
        }

        public MapDef RemoveMapping( Mapping mapping )
        {
            _mappings.Remove( mapping );
            return this;
        }

        [Bindable( true )]
        public IOrdered<Mapping> Mappings()
        {
            return _mappings ?? OrderedHelper<Mapping>.Empty;
        }

        public MapDef Projection( Projection projection )
        {
            createProjections();
            _projections.Add( projection );
            return this;
        }

        private void createProjections()
        {
            if( _projections == null )
            {
                // The key is nameof(Projections), which is "Projections", rather than a Names
                // constant. onPropertiesSet reads the same key.
                _projections = new ProjectionCollection( Properties.New( nameof( Projections ) ) );
            }
        }

        public MapDef RemoveProjection( Projection projection )
        {
            _projections.Remove( projection );
            return this;
        }

        public IOrdered<Projection> Projections()
        {
            return _projections ?? OrderedHelper<Projection>.Empty;
        }

        public MapDef MappingLink( MappingLink mappingLink )
        {
            createMappingLinks();
            _mappingLinks.Add( mappingLink );
            return this;
        }

        private void createMappingLinks()
        {
            if( _mappingLinks == null )
            {
                _mappingLinks = new MappingLinkCollection( Properties.New( Names.MappingLinks ) );
            }
        }

        public MapDef RemoveMappingLink( MappingLink mappingLink )
        {
            _mappingLinks.Remove( mappingLink );
            return this;
        }

        [Bindable( true )]
        public IOrdered<MappingLink> MappingLinks()
        {
            return _mappingLinks ?? OrderedHelper<MappingLink>.Empty;
        }

        #endregion

        #region MethodsAndProperties

        #region Constructors

        public MapDef() : base( Names.MapDef )
        {
        }

        public MapDef( PropertyCollection properties ) : base( properties )
        {
        }

        /// <summary>
        /// A missing key leaves its list null, so the getter keeps returning the shared empty list.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var assignments = Properties.Properties( Names.Assignments );
            if( assignments != null )
            {
                _assignments = new AssignmentCollection( assignments );
            }

            var mappings = Properties.Properties( Names.Mappings );
            if( mappings != null )
            {
                _mappings = new MappingCollection( mappings );
            }

            var projections = Properties.Properties( nameof( Projections ) );
            if( projections != null )
            {
                _projections = new ProjectionCollection( projections );
            }

            // The local variable has the same name as the field, so this. is needed below to
            // assign the field rather than the local.
            var _mappingLinks = Properties.Properties( Names.MappingLinks );
            if( _mappingLinks != null )
            {
                this._mappingLinks = new MappingLinkCollection( _mappingLinks );
            }
        }

        #region IBuild Implementation

        /// <summary>
        /// Ensures all four lists exist, so each appears in the properties even when empty.
        /// </summary>
        void IBuild.Prepare()
        {
            createAssignments();
            createMappings();
            createProjections();
            createMappingLinks();
        }
        #endregion

        #endregion

        #region Fields, Properties, and Backing Methods

        private AssignmentCollection _assignments;
        private MappingCollection _mappings;
        private ProjectionCollection _projections;
        private MappingLinkCollection _mappingLinks;

        // ReSharper disable InconsistentNaming
        #pragma warning disable CA1707
        private static class Names
        {
            /// <summary>
            /// These are the keys the definition is stored under. Changing one means data already
            /// stored under the old key is no longer found.
            /// </summary>
            public const string MapDef = "MapDef";
            public const string Assignments = "Assignments";
            public const string Mappings = "Mappings";
            public const string MappingLinks = "MappingLinks";
            public const string Name = "Name";
        }
        #pragma warning restore CA1707

        #endregion

        #endregion
    }

    public class MapDefCollection : PropertiedCollection<MapDef>
    {
        public MapDefCollection( string name ) : base( name, createMapDef )
        {
        }

        public MapDefCollection( PropertyCollection properties ) : base( properties, createMapDef )
        {
        }

        /// <summary>
        /// Factory handed to the base collection to wrap each child property collection as a
        /// MapDef.
        /// </summary>
        private static MapDef createMapDef( PropertyCollection properties )
        {
            return new MapDef( properties );
        }
    }
}
