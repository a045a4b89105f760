/*
 * Holds the definition of a data source: where its data comes from, the columns to select,
 * filters, sorting, grouping, parameters, scripts, and the modes for access, saving and selecting.
 * Every constructor calls initialize first, so the defaults are in place before names or copied
 * values are assigned. The copy constructor builds new collections and fills them with new
 * elements made by each element type's own copy constructor. Scalar and string values are assigned
 * directly. Most collection properties are created on first read, so their getters never return
 * null. Each instance is read through DataSourceLoader, as the Loader attribute states.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.common;
using alnevan.galnelio.condition;
using alnevan.galnelio.data.loader;
using alnevan.galnelio.domain;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.hub.query.match;
using alnevan.galnelio.loader;
using alnevan.galnelio.parameter;
using alnevan.galnelio.permission;
using alnevan.galnelio.script;
using alnevan.galnelio.service;
using alnevan.galnelio.service.get;
using alnevan.galnelio.utility;
using alnevan.galnelio.workflow;
using From = alnevan.galnelio.data.From;

namespace alnevan.galnelio.data
{
    [Loader(typeof(DataSourceLoader))]
    [Bindable(true)]
    public class DataSource : AppResourceBase
    {
        #region Constructors
        public DataSource()
        {
            // Sets the defaults: Read access, IsDirty save mode, Data select mode and App
            // partition scope.
            initialize();
        }

        public DataSource( string name )
        {
            initialize();
            // Name is assigned after initialize, which never touches Name.
            Name = name;
        }

        /// <summary>
        /// The base copy runs first. initialize then resets the four defaulted properties, and the
        /// assignments below replace them with the source's values.
        /// </summary>
        public DataSource( DataSource dataSource )
            : base( dataSource )
        {
            initialize();

            Access = dataSource.Access;
            ChildPartitionMode = dataSource.ChildPartitionMode;
            Description = dataSource.Description;
            Source = dataSource.Source;
            SourceField = dataSource.SourceField;
            LoadDefaultsWithContext = dataSource.LoadDefaultsWithContext;
            LineageEntityDef = dataSource.LineageEntityDef;
            Deleted = dataSource.Deleted;
            ConvertToQuery = dataSource.ConvertToQuery;

            // Each collection is copied only when the source's backing field is non-null and
            // non-empty. Reading the private field, not the property, avoids creating empty lists
            // on the source. It also leaves this instance's field null, so its getter creates the
            // list on first read.
            if (dataSource._notificationEntityDefs?.Any() == true)
            {
                _notificationEntityDefs = new HashSet<string>();
                foreach ( var notificationEntityDef in dataSource._notificationEntityDefs )
                {
                    // The set holds strings, so the values are added as they are, with no
                    // per-element copy.
                    _notificationEntityDefs.Add( notificationEntityDef );
                }
            }
            if (dataSource._from?.Any() == true)
            {
                _from = new List<From>();
                foreach (var from in dataSource._from)
                {
                    // Each element gets its own copy, so the new list and its top-level items are
                    // separate from the source's.
                    _from.Add(new From(from));
                }
            }
            if (dataSource._getResults?.Any() == true)
            {
                _getResults = new List<GetResult>();
                foreach (var getResult in dataSource._getResults)
                {
                    _getResults.Add(new GetResult(getResult));
                }
            }
            if (dataSource._group?.Any() == true)
            {
                _group = new List<DataSourceGroup>();
                foreach (var group in dataSource._group)
                {
                    _group.Add(new DataSourceGroup(group));
                }
            }
            IsProtected = dataSource.IsProtected;
            Label = dataSource.Label;
            Name = dataSource.Name;
            if (dataSource._parameters?.Any() == true)
            {
                _parameters = new ParameterCollection();
                foreach ( var parameter in dataSource._parameters )
                {
                    _parameters.Add( new Parameter( parameter ) );
                }
            }

            // DomainScope, PartitionScope, Permission, Ref and SaveMode are assigned directly,
            // without a per-object copy.
            DomainScope = dataSource.DomainScope;
            PartitionScope = dataSource.PartitionScope;
            Permission = dataSource.Permission;
            Ref = dataSource.Ref;
            SaveMode = dataSource.SaveMode;
            if (dataSource._select?.Any() == true)
            {
                _select = new List<Select>(); 
                foreach ( var select in dataSource._select )
                {
                    _select.Add(new Select(select));
                }
            }
            SelectMode = dataSource.SelectMode;
            if (dataSource._sort?.Any() == true)
            {
                _sort = new List<Sort>();
                foreach ( var sort in dataSource._sort )
                {
                    _sort.Add( new Sort( sort ) );
                }
            }
            // The dictionary reference is shared, not copied. Reading dataSource.SortStates also
            // creates an empty dictionary on the source if it had none, and both instances then
            // hold that same dictionary. A sort state changed through either instance shows up in
            // the other.
            SortStates = dataSource.SortStates;
            Version = dataSource.Version;
            if (dataSource._where?.Any() == true)
            {
                _where = new List<Conditional>();
                foreach ( var conditional in dataSource._where )
                {
                    _where.Add( new Conditional( conditional ) );
                }
            }
            // Unlike the other collections, this copy goes through the Matches property. If the
            // source had no collection, one named "Matches" is created on the source before its
            // properties are cloned into a new collection for this instance.
            Matches = new MatchCollection( dataSource.Matches.Properties.Clone() );
            // Query and the two script settings are copied only when the source's field is set.
            // This keeps the ScriptSettings getters from creating empty settings on the source,
            // and on this copy.
            if ( dataSource._query != null )
            {
                _query = new Query( dataSource._query );
            }
            if ( dataSource._hostScript != null )
            {
                _hostScript = new ScriptSettings( dataSource._hostScript );
            }
            if ( dataSource._platformScript != null )
            {
                _platformScript = new ScriptSettings( dataSource._platformScript );
            }
            if (dataSource._entityDefDependencies?.Any() == true)
            {
                _entityDefDependencies = new List<EntityDefDependency>();
                foreach (var entityDefDependency in dataSource._entityDefDependencies)
                {
                    _entityDefDependencies.Add(new EntityDefDependency(entityDefDependency));
                }
            }

            // In has no lazy getter, so it stays null here whenever the source's In is null.
            if (dataSource.In != null)
            {
                In = new In(dataSource.In);
            }
        }
        #endregion

        private BooleanType _loadDefaultsWithContext;
        public BooleanType LoadDefaultsWithContext
        {
            get => _loadDefaultsWithContext;
            set => _loadDefaultsWithContext = value;
        }

        private List<EntityDefDependency> _entityDefDependencies;

        /// <summary>
        /// The getter checks for null on every read, so even after null is stored through the
        /// setter, the next read returns a new empty list. The other lazily created collections
        /// below follow the same rule.
        /// </summary>
        public List<EntityDefDependency> EntityDefDependencies
        {
            get
            {
                if (_entityDefDependencies == null)
                {
                    _entityDefDependencies = new List<EntityDefDependency>();
                }

                return _entityDefDependencies;
            }
            set => _entityDefDependencies = value;
        }

        public DomainType DomainScope { get; set; }

        private PartitionScope _partitionScope;

        public PartitionScope PartitionScope
        {
            get => _partitionScope;
            set => _partitionScope = value;
        }

        private List<From> _from;
        public List<From> From
        {
            get
            {
                if ( _from == null )
                {
                    _from = new List<From>();
                }

                return _from;
            }
            set => _from = value;
        }

        private List<GetResult> _getResults;
        public List<GetResult> GetResults
        {
            get
            {
                if ( _getResults == null )
                {
                    _getResults = new List<GetResult>();
                }

                return _getResults;
            }
            set => _getResults = value;
        }

        private string _lineageEntityDef;
        public string LineageEntityDef
        {
            get => _lineageEntityDef;
            set => _lineageEntityDef = value;
        }

        private List<DataSourceGroup> _group;
        public List<DataSourceGroup> Group
        {
            get
            {
                if ( _group == null )
                {
                    _group = new List<DataSourceGroup>();
                }

                return _group;
            }
            set => _group = value;
        }

        private string _ref;
        public string Ref
        {
            get => _ref;
            set => _ref = value;
        }

        private ParameterCollection _parameters;
        public ParameterCollection Parameters
        {
            get
            {
                if ( _parameters == null )
                {
                    _parameters = new ParameterCollection();
                }
                return _parameters;
            }
            set => _parameters = value;
        }

        private Permission _permission;
        public Permission Permission
        {
            get => _permission;
            set => _permission = value;
        }

        private Query _query;
        public Query Query
        {
            get => _query;
            set => _query = value;
        }

        private DataSourceSaveMode _saveMode;
        public DataSourceSaveMode SaveMode
        {
            get => _saveMode;
            set => _saveMode = value;
        }

        private HashSet<string> _notificationEntityDefs;
        public HashSet<string> NotificationEntityDefs
        {
            get
            {
                if ( _notificationEntityDefs == null )
                {
                    _notificationEntityDefs = new HashSet<string>();
                }

                return _notificationEntityDefs;
            }
            set => _notificationEntityDefs = value;
        }

        private List<Select> _select;
        public List<Select> Select
        {
            get
            {
                if ( _select == null )
                {
                    _select = new List<Select>();
                }

                return _select;
            }
            set => _select = value;
        }

        private DataSourceSelectMode _selectMode;
        public DataSourceSelectMode SelectMode
        {
            get => _selectMode;
            set => _selectMode = value;
        }

        private DataSourceChildPartitionMode _childPartitionMode;
        public DataSourceChildPartitionMode ChildPartitionMode
        {
            get => _childPartitionMode;
            set => _childPartitionMode = value;
        }

        private List<Sort> _sort;
        public List<Sort> Sort
        {
            get
            {
                if ( _sort == null )
                {
                    _sort = new List<Sort>();
                }

                return _sort;
            }
            set => _sort = value;
        }

        private List<Conditional> _where;
        public List<Conditional> Where
        {
            get
            {
                if ( _where == null )
                {
                    _where = new List<Conditional>();
                }

                return _where;
            }
            set => _where = value;
        }

        /// <summary>
        /// Called first by each constructor. In the copy constructor, these values are then
        /// overwritten by the source's.
        /// </summary>
        private void initialize()
        {
            Access = DataSourceAccessType.Read;
            SaveMode = DataSourceSaveMode.IsDirty;
            SelectMode = DataSourceSelectMode.Data;
            PartitionScope = PartitionScope.App;
        }

        /// <summary>
        ///     Gets if the data source has the specified parameter.
        /// </summary>
        public bool HasParameter( string parameterName )
        {
            // Reads the backing field, so no empty collection is created. Returns false when there
            // are no parameters. Names are compared with ==, which is ordinal and case-sensitive:
            // "Mode" does not match "mode".
            return _parameters?.Any( p => p.Name == parameterName ) == true;
        }

        /// <summary>
        ///     Gets the value of the specified parameter.
        /// </summary>
        public string GetParameterValue( string parameterName )
        {
            // Takes the first parameter whose name matches exactly. Returns string.Empty when
            // there are no parameters or no match. A missing parameter and one whose value is
            // empty therefore look the same to the caller.
            Parameter p = _parameters?.FirstOrDefault( (x) => { return x.Name == parameterName; } );
            if ( p != null )
            {
                return p.Value;
            }
            return string.Empty;
        }

        private DataSourceAccessType _access;
        public DataSourceAccessType Access
        {
            get => _access;
            set => _access = value;
        }

        public bool IsFeatureDataSource
        {
            get
            {
                // The From getter never returns null, so the null check never short-circuits, and
                // reading this property creates an empty From list if none existed. True only when
                // at least one From entry has the Feature type.
                return this.From?.Any(x => x.Type == FromSourceType.Feature) == true;
            }
        }

        public bool IsEqualTo( string dataSourceName )
        {
            // Both names are first reduced by GetObjectNameFromCompositeName. Names that differ
            // only in the part that call strips therefore compare equal.
            var name = this.Name.GetObjectNameFromCompositeName();
            var otherName = dataSourceName.GetObjectNameFromCompositeName();

            // Both sides are lowercased with the current culture, so the match ignores case.
            return name.ToLower() == otherName.ToLower();
        }
        public bool CheckAccess( DataSourceAccessType access )
        {
            // Bit test: true only when every bit set in access is also set in Access. If Access
            // held Read and Write combined, asking for Read passes. If Access held only Read,
            // asking for Read and Write together fails, because the mask yields Read, which is not
            // equal to the request. An argument with no bits set always passes.
            return (this.Access & access) == access;
        }

        private string _description;
        public string Description
        {
            get => _description;
            set => _description = value;
        }

        private string _label;
        public string Label
        {
            get => _label;
            set => _label = value;
        }

        private string _version;
        public string Version
        {
            get => _version;
            set => _version = value;
        }

        private ScriptSettings _platformScript;
        public ScriptSettings PlatformScript
        {
            get
            {
                if (_platformScript == null)
                {
                    _platformScript = new ScriptSettings();
                }

                return _platformScript;
            }
            set => _platformScript = value;
        }

        private ScriptSettings _hostScript;
        public ScriptSettings HostScript
        {
            get
            {
                if (_hostScript == null)
                {
                    _hostScript = new ScriptSettings();
                }

                return _hostScript;
            }
            set => _hostScript = value;
        }

        /// <summary>
        /// Maps a string key to the sort order recorded for it. The copy constructor shares this
        /// dictionary by reference.
        /// </summary>
        private Dictionary<string, Sort.SortOrder> _sortStates;
        public Dictionary<string, Sort.SortOrder> SortStates
        {
            get
            {
                if ( _sortStates == null )
                {
                    _sortStates = new Dictionary<string, Sort.SortOrder>();
                }

                return _sortStates;
            }
            set => _sortStates = value;
        }

        private MatchCollection _matches;
        public MatchCollection Matches
        {
            get
            {
                if ( _matches == null )
                {
                    // The lazily created collection is given the name "Matches".
                    _matches = new MatchCollection( "Matches" );
                }

                return _matches;
            }
            set => _matches = value;
        }

        private string _source;
        public string Source
        {
            get => _source;
            set => _source = value;
        }
        private string _sourceField;
        public string SourceField
        {
            get => _sourceField;
            set => _sourceField = value;
        }
        private bool _deleted;
        public bool Deleted
        {
            get => _deleted;
            set => _deleted = value;
        }
        /// <summary>
        /// ConvertToQuery defaults to false, and In stays null until assigned. Neither is touched
        /// by initialize.
        /// </summary>
        public bool ConvertToQuery { get; set; }
        public In In { get; set; }
    }
}
