/*
 * Describes a log's data definition as a fluent wrapper over a property collection. Field
 * definitions, dynamic field definitions, explicits and filter groups are lists created lazily.
 * Field options, extract options, partition and a single condition are sub-objects kept in typed
 * fields alongside their nested property entries. The getters for field options, extract options
 * and partition create a default object on first read, so reading can add entries to the
 * properties. onPropertiesSet rebuilds the fields from loaded properties, IBuild.Prepare fills in
 * empty lists and options, and Culturize passes a tokenizer down to the filter groups.
 */
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition.log;
using alnevan.galnelio.hub.definition.visual;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.hub.query.explicits;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using System;

namespace alnevan.galnelio.hub.definition
{
    [Bindable( true )]
    public class LogDef : Propertied, IBuild
    {
        #region Identity Methods

        /// <summary>
        /// Creates the FieldDefs collection on first use, then appends, so earlier definitions are
        /// kept.
        /// </summary>
        public LogDef FieldDef( FieldDef fieldDef )
        {
            createFieldDefs();
            _fieldDefs.Add( fieldDef );
            return this;
        }
        
        private void createFieldDefs()
        {
            if( _fieldDefs == null )
            {
                _fieldDefs = new FieldDefCollection( Properties.New( Names.FieldDefs ) );
            }
        }

        public LogDef RemoveFieldDef( FieldDef fieldDef )
        {
            // Requires _fieldDefs to exist already. RemoveDynamicFieldDef has the same requirement
            // for its own collection.
            _fieldDefs.Remove( fieldDef );
            return this;
        }

        public IOrdered<FieldDef> FieldDefs()
        {
            return _fieldDefs ?? OrderedHelper<FieldDef>.Empty;
        }

        public LogDef DynamicFieldDef( FieldDef fieldDef )
        {
            createDynamicFieldDefs();
            _dynamicFieldDefs.Add( fieldDef );
            return this;
        }

        private void createDynamicFieldDefs()
        {
            if( _dynamicFieldDefs == null )
            {
                // Dynamic field definitions use the same collection type as FieldDefs but live
                // under their own key, so the two lists stay separate.
                _dynamicFieldDefs = new FieldDefCollection( Properties.New( Names.DynamicFieldDefs ) );
            }
        }

        public LogDef RemoveDynamicFieldDef( FieldDef fieldDef )
        {
            _dynamicFieldDefs.Remove( fieldDef );
            return this;
        }

        public IOrdered<FieldDef> DynamicFieldDefs()
        {
            return _dynamicFieldDefs ?? OrderedHelper<FieldDef>.Empty;
        }

        public LogDef Explicit( query.explicits.Explicit @explicit )
        {
            createExplicits();
            _explicits.Add( @explicit );
            return this;
        }

        private void createExplicits()
        {
            if( _explicits == null )
            {
                _explicits = new ExplicitCollection( Properties.New( Names.Explicits ) );
            }
        }

        public IOrdered<query.explicits.Explicit> Explicits()
        {
            return _explicits ?? OrderedHelper<query.explicits.Explicit>.Empty;
        }

        public FieldOptions FieldOptions()
        {

            // Reading creates a default FieldOptions through the setter. The first call stores a
            // new FieldOptions entry in the properties, and later calls return that same object.
            // ExtractOptions and Partition behave the same way.
            if( _fieldOptions == null )
            {
                FieldOptions( new FieldOptions() );
            }
            return _fieldOptions;
        }

        public LogDef FieldOptions( FieldOptions fieldOptions )
        {
            _fieldOptions = fieldOptions;
            Properties.Properties( Names.FieldOptions, fieldOptions?.Properties );
            return this;
        }

        public ExtractOptions ExtractOptions()
        {

            if( _extractOptions == null )
            {
                ExtractOptions( new ExtractOptions() );
            }
            return _extractOptions;
        }

        public LogDef ExtractOptions( ExtractOptions extractOptions )
        {
            _extractOptions = extractOptions;
            Properties.Properties( Names.ExtractOptions, extractOptions?.Properties );
            return this;
        }

        public Partition Partition()
        {
            if( _partition == null )
            {
                Partition( new Partition() );
            }

            return _partition;
        }

        public LogDef Partition( PartitionScope scope )
        {
            // Replaces any current partition with a new one that carries only the given scope, so
            // an Id set earlier is not kept.
            _partition = new Partition().Scope( scope );
            Properties.Properties( Names.Partition, _partition?.Properties );
            return this;
        }

        public LogDef Partition( Partition partition )
        {
            _partition = partition;
            Properties.Properties( Names.Partition, partition?.Properties );
            return this;
        }

        public LogDef Partition( long partitionId )
        {
            // Goes through the getter, so a default partition is created first when none exists.
            // An existing partition keeps its scope and only has its Id set.
            Partition().Id( partitionId );
            return this;
        }

        public Condition Condition()
        {
            // A single condition, read as the first item or null.
            return _conditions?.FirstOrDefault();
        }

        public LogDef Condition( Condition condition )
        {
            setCondition( condition );
            return this;
        }

        private void setCondition( Condition condition )
        {
            if( _conditions == null )
            {
                _conditions = new ConditionCollection( Properties.New( Names.Condition ) );
            }
            else
            {
                // This is a singleton so it is safe to clear it before creating a new one
                _conditions.Clear();
            }

            // A null argument leaves the collection empty, which makes Condition() return null.
            if( condition != null )
            {
                _conditions.Add( condition );
            }
        }

        [Bindable( true )]
        public IOrdered<log.filter.FilterGroupBase> FilterGroups()
        {
            return _filterGroups ?? OrderedHelper<log.filter.FilterGroupBase>.Empty;
        }

        public LogDef FilterGroup( log.filter.FilterGroupBase filterGroup )
        {
            createFilterGroups();
            _filterGroups.Add( filterGroup );
            return this;
        }

        public LogDef RemoveFilterGroup( log.filter.FilterGroupBase filterGroup )
        {
            _filterGroups?.Remove( filterGroup );
            return this;
        }

        private void createFilterGroups()
        {
            if( _filterGroups == null )
            {
                // The key comes from nameof and is "FilterGroups", the same key onPropertiesSet
                // reads.
                _filterGroups = new PropertiedCollection<log.filter.FilterGroupBase>( Properties.New( nameof( FilterGroups ) ) );
            }
        }

        #endregion

        #region MethodsAndProperties
      
        #region Constructors

        public LogDef() : base( Names.LogDef )
        {
        }

        public LogDef( PropertyCollection properties ) : base( properties )
        {
        }

        /// <summary>
        /// Restores each typed field from its nested collection when that key is present. Absent
        /// keys leave the field unchanged.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            
            var fieldDefs = Properties.Properties( Names.FieldDefs );
            if( fieldDefs != null )
            {
                _fieldDefs = new FieldDefCollection( fieldDefs );
            }

            var dynamicFieldDefs = Properties.Properties( Names.DynamicFieldDefs );
            if( dynamicFieldDefs != null )
            {
                _dynamicFieldDefs = new FieldDefCollection( dynamicFieldDefs );
            }

            var explicits = Properties.Properties( Names.Explicits );
            if( explicits != null )
            {
                _explicits = new ExplicitCollection( explicits );
            }

            var fieldOptions = Properties.Properties( Names.FieldOptions );
            if( fieldOptions != null )
            {
                _fieldOptions = new FieldOptions( fieldOptions );
            }

            var extractOptions = Properties.Properties( Names.ExtractOptions );
            if( extractOptions != null )
            {
                _extractOptions = new ExtractOptions( extractOptions );
            }

            var partition = Properties.Properties( Names.Partition );
            if( partition != null )
            {
                _partition = new Partition( partition );
            }

            var condition = Properties.Properties( Names.Condition );
            if( condition != null )
            {
                _conditions = new ConditionCollection( condition );
            }

            // Each filter group is built through FilterGroupFactory.Create. When the key is
            // absent, ?. sets the field to null rather than leaving it unchanged.
            _filterGroups = Properties.Properties( nameof( FilterGroups ) )?.ToPropertiedCollection( log.filter.FilterGroupFactory.Create );
        }

        #region IBuild Implementation

        /// <summary>
        /// Ensures all four lists exist, so each appears in the properties even when empty.
        /// </summary>
        void IBuild.Prepare()
        {
            createFieldDefs();
            createDynamicFieldDefs();
            createExplicits();
            createFilterGroups();

            // Options are created from a fresh nested collection only when missing, so options set
            // or loaded earlier are kept. The partition and condition are not touched here.
            if( _fieldOptions == null )
            {
                _fieldOptions = new FieldOptions( Properties.New( Names.FieldOptions ) );
            }

            if( _extractOptions == null )
            {
                _extractOptions = new ExtractOptions( Properties.New( Names.ExtractOptions ) );
            }
        }

        #endregion

        #region Culturize Methods 

        /// <summary>
        /// Fluent entry point. The work happens in the virtual culturize, which a subclass can
        /// override to extend it.
        /// </summary>
        public LogDef Culturize( Func<string, string> tokenizer )
        {
            culturize( tokenizer );
            return this;
        }

        protected virtual void culturize( Func<string, string> tokenizer )
        {
            // Only filter groups are culturized. With no filter groups, the tokenizer is never
            // called.
            if( _filterGroups != null )
            {
                foreach( var filterGroup in _filterGroups )
                {
                    filterGroup.Culturize( tokenizer );
                }
            }
        }
        #endregion

        #endregion

        #region Fields, Properties, and Backing Methods

        /// <summary>
        /// Typed views over nested property collections. Each is null until an add, a setter, a
        /// lazy getter, loading or Prepare creates it.
        /// </summary>
        private FieldDefCollection _fieldDefs;
        private FieldDefCollection _dynamicFieldDefs;
        private FieldOptions _fieldOptions;
        private ExplicitCollection _explicits;
        private ExtractOptions _extractOptions;
        private Partition _partition;
        private ConditionCollection _conditions;
        private PropertiedCollection<log.filter.FilterGroupBase> _filterGroups;

        // ReSharper disable InconsistentNaming
        #pragma warning disable CA1707
        private static class Names
        {
            /// <summary>
            /// These are the keys the definition is stored under. Changing one means data already
            /// stored under the old key is no longer found.
            /// </summary>
            public const string LogDef = @"LogDef";
            public const string FieldDefs = nameof( FieldDefs );
            public const string DynamicFieldDefs = nameof( DynamicFieldDefs );
            public const string FieldOptions = nameof( FieldOptions );
            public const string Explicits = nameof( Explicits );
            public const string ExtractOptions = nameof( ExtractOptions );
            public const string Partition = nameof( Partition );
            public const string Condition = nameof( Condition );
        }
        #pragma warning restore CA1707

        #endregion

        #endregion
    }
}
