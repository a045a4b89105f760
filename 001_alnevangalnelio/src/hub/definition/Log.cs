/*
 * Wraps a property collection as a fluent, bindable log definition. Plain settings such as label,
 * flags, type and indent are read and written directly through Properties under keys from the
 * nested Names class. Sub-objects such as sorts, fields, groupings, indicators, conditions,
 * partition, query, layout and permission are kept in typed fields that wrap nested property
 * collections. Collections appear on first add, when loaded properties are restored in
 * onPropertiesSet, or all together in IBuild.Prepare. Before then, getters return a shared empty
 * list or null. LogCollection stores a list of these and wraps each child collection as a Log.
 */
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition.log;
using alnevan.galnelio.hub.definition.visual;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.hub.query.grouping;
using alnevan.galnelio.hub.query.sort;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition
{
    /// <summary>
    /// Each member is a pair: the no-argument form reads, and the one-argument form stores and
    /// returns this so calls can be chained.
    /// </summary>
    [Bindable( true )]
    public class Log : Propertied, IBuild
    {
        #region Identity Methods

        [Bindable( true )]
        [LabelEditor]
        public string Label()
        {
            // Reads the label string stored under the Label key. The setter below writes to the
            // same key.
            return Properties.String( Names.Label );
        }

        public Log Label( string label )
        {
            Properties.String( Names.Label, label );
            return this;
        }

        public string Name()
        {
            return Properties.String( Names.Name );
        }

        public Log Name( string name )
        {
            Properties.String( Names.Name, name );
            return this;
        }

        [Bindable( true )]
        public bool? ShowPrinting()
        {
            // BoolOrDefault yields a nullable value, so null means the flag was never stored and
            // the caller picks its own default. The setter also accepts null.
            return Properties.BoolOrDefault( Names.ShowPrinting );
        }

        public Log ShowPrinting( bool? show )
        {
            Properties.Bool( Names.ShowPrinting, show );
            return this;
        }

        [Bindable( true )]
        public bool? ShowCharting()
        {
            return Properties.BoolOrDefault( Names.ShowCharting );
        }

        public Log ShowCharting( bool? show )
        {
            Properties.Bool( Names.ShowCharting, show );
            return this;
        }

        [Bindable( true )]
        public bool? ShowSearch()
        {
            return Properties.BoolOrDefault( Names.ShowSearch );
        }

        public Log ShowSearch( bool? show )
        {
            Properties.Bool( Names.ShowSearch, show );
            return this;
        }

        [Bindable( true )]
        public bool? ShowSettingsConfig()
        {
            return Properties.BoolOrDefault( Names.ShowSettingsConfig );
        }

        public Log ShowSettingsConfig( bool? show )
        {
            Properties.Bool( Names.ShowSettingsConfig, show );
            return this;
        }

        /// <summary>
        /// Unlike the other flags this one is marked not bindable. Its key comes from nameof, which
        /// yields "ShowSelectAll", the same text a Names constant would hold.
        /// </summary>
        [Bindable( false )]
        public bool? ShowSelectAll()
        {
            return Properties.BoolOrDefault( nameof( ShowSelectAll ) );
        }

        public Log ShowSelectAll( bool? show )
        {
            Properties.Bool( nameof( ShowSelectAll ), show );
            return this;
        }

        [Bindable( true )]
        public IOrdered<Sort> Sorts()
        {
            // When no sort has been added or loaded, a shared empty ordered list is returned
            // instead of creating storage, so reading never adds a Sorts entry to the properties.
            return _sorts ?? OrderedHelper<Sort>.Empty;
        }

        private void createSorts()
        {
            // Creates the nested Sorts collection only once. Later calls reuse it, so earlier
            // sorts are kept.
            if( _sorts == null )
            {
                _sorts = new SortCollection( Properties.New( Names.Sorts ) );
            }
        }

        public Log Sort( Sort sort )
        {
            createSorts();
            _sorts.Add( sort );
            return this;
        }

        [Bindable( true )]
        public Condition Condition()
        {
            // Conditions live in a collection but are used as a single value: the first item, or
            // null when the collection is absent or empty.
            return _conditions?.FirstOrDefault();
        }

        public Log Condition( Condition condition )
        {
            setCondition( condition );
            return this;
        }

        /// <summary>
        /// Replaces rather than appends. Condition(a) then Condition(b) leaves only b, and
        /// Condition(null) leaves an empty collection, so the getter returns null. The collection
        /// is created on the first call even when the argument is null.
        /// </summary>
        private void setCondition( Condition visible )
        {
            if( _conditions == null )
            {
                _conditions = new ConditionCollection( Properties.New( Names.Condition ) );
            }
            else
            {
                _conditions.Clear();
            }

            if( visible != null )
            {
                _conditions.Add( visible );
            }
        }

        public Log Field( Field field )
        {
            createFields();
            _fields.Add( field );
            return this;
        }

        private void createFields()
        {
            if( _fields == null )
            {
                _fields = new FieldCollection( Properties.New( Names.Fields ) );
            }
        }

        public Log RemoveField( Field field )
        {
            // Requires _fields to exist already, created by Field, by loaded properties or by
            // Prepare. RemoveGrouping and RemoveIndicator use ?. and tolerate a missing
            // collection.
            _fields.Remove( field );
            return this;
        }

        [Bindable( true )]
        public IOrdered<Field> Fields()
        {
            return _fields ?? OrderedHelper<Field>.Empty;
        }

        [Bindable( true )]
        public IOrdered<Grouping> Groupings()
        {
            return _groupings ?? OrderedHelper<Grouping>.Empty;
        }

        public Log Grouping( Grouping grouping )
        {
            createGroupings();
            _groupings.Add( grouping );
            return this;
        }

        public Log RemoveGrouping( Grouping grouping )
        {
            _groupings?.Remove( grouping );
            return this;
        }

        private void createGroupings()
        {
            if( _groupings == null )
            {
                _groupings = new GroupingCollection( Properties.New( Names.Groupings ) );
            }
        }

        [Bindable( true )]
        public IOrdered<LogIndicator> Indicators()
        {
            return _indicators ?? OrderedHelper<LogIndicator>.Empty;
        }

        public Log Indicator( LogIndicator indicator )
        {
            createIndicators();
            _indicators.Add( indicator );
            return this;
        }

        public Log RemoveIndicator( LogIndicator indicator )
        {
            _indicators?.Remove( indicator );
            return this;
        }

        private void createIndicators()
        {
            if( _indicators == null )
            {
                // Indicators use the generic collection type and the key "Indicators" from nameof.
                // onPropertiesSet reads back the same key.
                _indicators = new PropertiedCollection<LogIndicator>( Properties.New( nameof( Indicators ) ) );
            }
        }

        public Partition Partition()
        {
            return _partition;
        }

        public Log Partition( Partition partition )
        {
            // Both the typed field and the nested property entry are set, so the getter and the
            // stored properties describe the same partition. A null argument is passed on to
            // Properties as a null collection. ThumbnailLayout, Permission and Query follow the
            // same pattern.
            _partition = partition;
            Properties.Properties( Names.Partition, partition?.Properties );
            return this;
        }

        [Bindable( true )]
        public ThumbnailLayout ThumbnailLayout()
        {
            return _thumbnailLayout;
        }

        public Log ThumbnailLayout( ThumbnailLayout thumbnailLayout )
        {
            _thumbnailLayout = thumbnailLayout;
            Properties.Properties( nameof( ThumbnailLayout ), thumbnailLayout?.Properties );
            return this;
        }

        public Permission Permission()
        {
            return _permission;
        }

        public Log Permission( Permission permission )
        {
            _permission = permission;
            Properties.Properties( Names.Permission, permission?.Properties );
            return this;
        }

        public LogType Type()
        {
            // Falls back to LogType.Default when no type is stored. SelectionMode likewise falls
            // back to LogSelectionMode.Default.
            return Properties.EnumOrDefault<LogType>( Names.Type, LogType.Default );
        }

        public Log Type( LogType type )
        {
            Properties.Enum( Names.Type, type );
            return this;
        }

        public string FormName()
        {
            return Properties.String( Names.FormName );
        }

        public Log FormName( string formName )
        {
            Properties.String( Names.FormName, formName );
            return this;
        }

        public Query Query()
        {
            return _query;
        }

        public Log Query( Query query )
        {
            _query = query;
            Properties.Properties( Names.Query, query?.Properties );
            return this;
        }

        public LogSelectionMode SelectionMode()
        {
            return Properties.EnumOrDefault( Names.SelectionMode, LogSelectionMode.Default );
        }

        public Log SelectionMode( LogSelectionMode logSelectionMode )
        {
            Properties.Enum( Names.SelectionMode, logSelectionMode );
            return this;
        }

        public Condition EnableWhen()
        {
            // Same single-item reading as Condition: the first stored item or null.
            return _enableWhen?.FirstOrDefault();
        }

        public Log EnableWhen( Condition visibleWhen )
        {
            SetEnableWhen( visibleWhen );
            return this;
        }

        public void SetEnableWhen( Condition enableWhen )
        {
            // Unlike setCondition, a null argument only clears an existing collection and never
            // creates one, so EnableWhen(null) on a fresh Log adds no EnableWhen entry.
            _enableWhen?.Clear();
            if( enableWhen != null )
            {
                if( _enableWhen == null )
                {
                    _enableWhen = new ConditionCollection( Properties.New( Names.EnableWhen ) );

                }
                _enableWhen.Add( enableWhen );
            }
        }

        public int IndentMultiplier()
        {
            // The default 32 is given to IntOrDefault and again after ??, so both a missing value
            // and a null result come out as 32. With nothing stored, the getter returns 32.
            return Properties.IntOrDefault( Names.IndentMultiplier, 32 ) ?? 32;
        }

        public Log IndentMultiplier( int indentMultiplier )
        {
            Properties.Int( Names.IndentMultiplier, indentMultiplier );
            return this;
        }

        #endregion

        #region MethodsAndProperties

        #region Constructors

        /// <summary>
        /// The parameterless constructor gives the base class the name Names.Log. The other
        /// constructor wraps an existing property collection, and the typed fields for that
        /// collection are restored in onPropertiesSet.
        /// </summary>
        public Log() : base( Names.Log )
        {
        }

        public Log( PropertyCollection properties ) : base( properties )
        {
        }

        /// <summary>
        /// Each nested collection found in the stored properties is wrapped in its typed class. A
        /// missing key leaves the matching field as it was, so the getters fall back to their empty
        /// or null results.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var sorts = Properties.Properties( Names.Sorts );
            if( sorts != null )
            {
                _sorts = new SortCollection( sorts );
            }

            var condition = Properties.Properties( Names.Condition );
            if( condition != null )
            {
                _conditions = new ConditionCollection( condition );
            }

            var fields = Properties.Properties( Names.Fields );
            if( fields != null )
            {
                _fields = new FieldCollection( fields );
            }

            var groupings = Properties.Properties( Names.Groupings );
            if( groupings != null )
            {
                _groupings = new GroupingCollection( groupings );
            }

            // Indicators are built through LogIndicatorFactory.Create for each child. Because of
            // ?., the field becomes null when the key is absent, rather than keeping its previous
            // value as the other fields do.
            _indicators = Properties.Properties( nameof( Indicators ) )?.ToPropertiedCollection( LogIndicatorFactory.Create );

            var partition = Properties.Properties( Names.Partition );
            if( partition != null )
            {
                _partition = new Partition( partition );
            }

            var query = Properties.Properties( Names.Query );
            if( query != null )
            {
                _query = new Query( query );
            }

            var thumbnailLayout = Properties.Properties( nameof( ThumbnailLayout ) );
            if( thumbnailLayout != null )
            {
                _thumbnailLayout = new ThumbnailLayout( thumbnailLayout );
            }

            var permission = Properties.Properties( Names.Permission );
            if( permission != null )
            {
                _permission = new Permission( permission );
            }
            
            var enableWhen = Properties.Properties( Names.EnableWhen );
            if( enableWhen != null )
            {
                _enableWhen = new ConditionCollection( enableWhen );
            }
        }

        #region IBuild Implementation

        /// <summary>
        /// Creates the four list collections so each has an entry in the properties, even when
        /// empty. Conditions, enable-when and the single sub-objects are not created here.
        /// </summary>
        void IBuild.Prepare()
        {
            createFields(); 
            createSorts();
            createGroupings();
            createIndicators();
        }

        #endregion

        #endregion

        #region Fields, Properties, and Backing Methods

        /// <summary>
        /// Typed views over nested property collections. Each stays null until an add, a setter,
        /// loading or Prepare creates it.
        /// </summary>
        private FieldCollection _fields;
        private SortCollection _sorts;
        private ConditionCollection _conditions;
        private ConditionCollection _enableWhen;
        private GroupingCollection _groupings;
        private PropertiedCollection<LogIndicator> _indicators;
        private Partition _partition;
        private Query _query;
        private ThumbnailLayout _thumbnailLayout;
        private Permission _permission;

        // ReSharper disable InconsistentNaming
        #pragma warning disable CA1707
        private static class Names
        {
            /// <summary>
            /// These are the keys values are stored under. Changing one means data already stored
            /// under the old key is no longer found by the getters or by onPropertiesSet.
            /// </summary>
            public const string Log = @"Log";
            public const string Name = @"Name";
            public const string Condition = nameof( Condition );
            public const string Sorts = nameof( Sorts );
            public const string Fields = nameof( Fields );
            public const string Label = nameof( Label );
            public const string ShowPrinting = nameof( ShowPrinting );
            public const string ShowCharting = nameof( ShowCharting );
            public const string ShowSearch = nameof( ShowSearch );
            public const string ShowSettingsConfig = nameof( ShowSettingsConfig );
            public const string Groupings = nameof( Groupings );
            public const string Partition = nameof( Partition );
            public const string Type = nameof( Type );
            public const string FormName = nameof( FormName );
            public const string Query = nameof( Query );
            public const string SelectionMode = nameof( SelectionMode );
            public const string Permission = nameof( Permission );
            public const string EnableWhen = nameof( EnableWhen );
            public const string IndentMultiplier = nameof( IndentMultiplier );
        }
        #pragma warning restore CA1707

        #endregion

        #endregion
    }

    /// <summary>
    /// Stores a list of logs as properties. createLog is handed to the base collection to wrap each
    /// child property collection as a Log.
    /// </summary>
    public class LogCollection : PropertiedCollection<Log>
    {
        public LogCollection( string name ) : base( name, createLog )
        {
        }

        public LogCollection( PropertyCollection properties ) : base( properties, createLog )
        {
        }

        private static Log createLog( PropertyCollection properties )
        {
            return new Log( properties );
        }
    }
}
