/*
 * Describes a "New" directive as typed accessors over the base directive's property bag. Scalar
 * settings such as On, To, ToVariable, append mode and DisablePersistence are read and written
 * straight through Properties. The entity list and the partition are also cached as wrapper
 * objects over nested property collections. The setters and createEntities write those nested
 * collections into Properties, and onPropertiesSet rebuilds the wrappers from them. Lock makes
 * sure a partition exists before the base lock runs, and every setter returns the directive so
 * calls can be chained.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.entity;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.directive
{
    [Bindable( true )]
    public class NewDirective : Directive, IBuild
    {
        /// <summary>
        /// Null until the first entity is added, Prepare runs, or onPropertiesSet finds a stored
        /// collection under "Entities". Once set, it wraps the nested collection kept under that
        /// key.
        /// </summary>
        private PropertiedCollection<DirectiveEntity>? _entities;

        /// <summary>
        /// Cached wrapper for the nested collection under the "Partition" key. It is set through
        /// Partition(NewEntityPartition) or rebuilt in onPropertiesSet.
        /// </summary>
        private NewEntityPartition? _partition;

        private static class Names
        {
            public const string New = "New";
            public const string Partition = "Partition";
        }

        [Bindable(true)]
        public IOrdered<DirectiveEntity> Entities()
        {
            // When no collection exists yet, returns the shared empty helper instead of null, so
            // callers can enumerate without a check. Nothing is created or stored here.
            return _entities ?? OrderedHelper<DirectiveEntity>.Empty;
        }

        public NewDirective Entity( DirectiveEntity newEntity )
        {
            // Creates the collection on first use so the null-forgiving Add below always has a
            // target.
            createEntities();
            _entities!.Add( newEntity );
            return this;
        }

        /// <summary>
        /// Directive constructor called by PropertyCollectible to provide instance of class of specific type of directive.
        /// </summary>
        public NewDirective() 
            : base( Names.New )
        {
        }

        /// <summary>
        /// Directive constructor called by InstanceTypeDispatcher to provide instance of class of specific type of directive.
        /// </summary>
        /// <param name="properties"></param>
        public NewDirective( PropertyCollection properties ) 
            : base( properties )
        {
        }

        [ Bindable(true) ]
        [ ExpressionEditor ]
        public string? On()
        {
            return Properties.String( "On" );
        }

        public NewDirective On( string? on )
        {
            Properties.String( "On", on );
            return this;
        }

        [Bindable( true )]
        [EntityDefAttributeEditor]
        public string? To()
        {
            return Properties.String( "To" );
        }

        public NewDirective To( string? to )
        {
            Properties.String( "To", to );
            return this;
        }

        [Bindable( true )]
        [ExpressionEditor]
        public string? ToVariable()
        {
            return Properties.String( "ToVariable" );
        }

        public NewDirective ToVariable( string? toVariable )
        {
            Properties.String( "ToVariable", toVariable );
            return this;
        }

        public bool? ToVariableAppendMode()
        {
            return Properties.BoolOrDefault( "ToVariableAppendMode" );
        }

        public NewDirective ToVariableAppendMode( bool? appendMode )
        {
            Properties.Bool( "ToVariableAppendMode", appendMode );
            return this;
        }

        private void createEntities()
        {
            if( _entities == null )
            {
                // The nested collection is created under "Entities", the same key onPropertiesSet
                // reads back, so later loads wrap the same entries.
                _entities = new PropertiedCollection<DirectiveEntity>( Properties.New( "Entities" ) );
            }
        }

        void IBuild.Prepare()
        {
            // Builds the entity collection even when no entity was added. After this, Entities()
            // returns the directive's own collection rather than the shared empty one.
            createEntities();
        }

        [Bindable( true )]
        public bool? DisablePersistence()
        {
            return Properties.BoolOrDefault( "DisablePersistence" );
        }

        public NewDirective DisablePersistence( bool? disablePersistence )
        {
            Properties.Bool( "DisablePersistence", disablePersistence );
            return this;
        }

        [ Bindable( true ) ]
        public NewEntityPartition? Partition()
        {
            // Reading through this overload creates and stores a default partition when none is
            // set, so a plain getter call can change the property bag.
            return Partition( true );
        }

        public NewEntityPartition? Partition(bool defaultPartionIfEmpty)
        {
            // Example: with no partition set, Partition(false) returns null, while Partition(true)
            // stores a new NewEntityPartition through the setter and returns it.
            if ( _partition == null && defaultPartionIfEmpty )
            {
                Partition( new NewEntityPartition() );
            }

            return _partition;
        }

        public NewDirective Partition( NewEntityPartition? partition )
        {
            _partition = partition;
            // Writes the partition's own property collection under the "Partition" key, where
            // onPropertiesSet looks for it. A null partition clears the field and passes null
            // through.
            Properties.Properties( Names.Partition, partition?.Properties );
            return this;
        }

        public override void Lock()
        {
            // Guarantees a partition before base.Lock, so a locked directive always has one. The
            // default is added before the base lock runs.
            if ( _partition == null )
            {
                Partition( new NewEntityPartition() );
            }

            base.Lock();
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // Rebuilds the cached wrappers from nested collections found in the newly set
            // properties. When a key is missing, the existing field is left unchanged.
            PropertyCollection? entitiesCollection = Properties.Properties( "Entities" );
            if ( entitiesCollection != null )
            {
                _entities = new PropertiedCollection<DirectiveEntity>( entitiesCollection );
            }

            PropertyCollection? partitionCollection = Properties.Properties( Names.Partition );
            if( partitionCollection != null )
            {
                _partition = new NewEntityPartition( partitionCollection );
            }
        }
    }
}
