/*
 * Models one attribute being defined on an entity in the hub template wizard: its name, label,
 * description, data type, cardinality and display flags, each of which raises a property-change
 * notification for binding. Data types come from built-in value kinds in the enum, from entity
 * links read out of EntityDataTypes.xml beside the entry assembly, and, once the view model is
 * initialized, from the other entities being added in the same wizard. Persist writes the state as
 * an EntityAttribute element. Hydrate reads it back but keeps the data type and anchor section
 * only as names, and AllHydrated later turns those names into objects by searching the surrounding
 * view models.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using alnevan.galnelio.entity;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.utility;
using alnevan.resourcebuilder.kBuilder.Core;

using Gemini.Modules.Inspector;
using Gemini.Modules.Inspector.Inspectors;

namespace alnevan.resourcebuilder.kBuilder.Project.Templates.Hub
{
    public sealed class EntityAttributeViewModel : ViewModel, ICanNavigationMoveNext, IHandleXml
    {
        #region Fields

        private string _name = String.Empty;
        private string _label = String.Empty;
        private string _description = String.Empty;
        /// <summary>
        /// Names read by Hydrate, held until AllHydrated resolves them and then cleared. While
        /// _dataTypeName is non-empty, the DataType setter leaves Cardinality alone, so a loaded
        /// cardinality is not replaced by the type's default.
        /// </summary>
        private string _dataTypeName, _anchorSectionName;
        private AttributeCardinality _cardinality;
        private string _cardinalityText;
        private bool _isCardinalityEnabled;
        private bool _isOnItemsPanel = true;
        private bool _isOnItemsFields = true;
        private bool _isOnItemsPanelEnabled = true;
        private bool _isOnItemsFieldsEnabled = true;
        private DataTypeInfo _dataType;

        /// <summary>
        /// Filled per instance at construction through GetInfos, so each new view model reads
        /// EntityDataTypes.xml from disk.
        /// </summary>
        private OwnerObservableCollection<DataTypeInfo> _dataTypes = new(DataTypeInfo.GetInfos());

        private bool _isConfigurable = true, _isRequired;
        private bool _inDataView = true, _inListView = true, _isReadOnly;
        private AnchorSectionViewModel _anchorSection;

        #endregion

        #region Properties

        public override string Name
        {
            get => this._name;
            set
            {
                if ( this._name != value )
                {
                    // Spaces, apostrophes and parentheses are stripped before validation, so "Due
                    // Date (UTC)" is stored as "DueDateUTC". The change check above compares the
                    // raw value, so setting "Due Date" when "DueDate" is stored still reassigns
                    // and notifies.
                    var name = value.Replace( " ", string.Empty ).Replace( "'", string.Empty ).Replace( "(", string.Empty ).Replace( ")", string.Empty );

                    // Validation only runs while AddAttribute is true; an invalid name is not
                    // stored, so the previous name stays in place.
                    if ( AddAttribute )
                    {
                        if ( !Shell.ApplicationService.IsValidName( name ) )
                        {
                            // Raised before throwing so that bound controls re-read
                            // CanNavigationMoveNext. The exception reaches whoever assigned Name,
                            // including the Label setter and Hydrate.
                            NotifyOfPropertyChange( "CanNavigationMoveNext" );
                            throw new Exception( "Invalid Attribute Name" );
                        }
                    }
                    this._name = name;

                    NotifyOfPropertyChange();
                }
            }
        }

        public string Label
        {
            get => this._label;
            set
            {
                if ( this._label != value )
                {
                    this._label = value;
                    // An empty Name is filled through its own setter, so the label is stripped and
                    // validated too. If validation throws, _label has already been stored.
                    if ( string.IsNullOrEmpty( Name ) )
                        Name = value;
                    if ( string.IsNullOrEmpty( Description ) )
                        Description = value;
                    NotifyOfPropertyChange();
                }
            }
        }

        public string Description
        {
            get => this._description;
            set
            {
                if ( this._description != value )
                {
                    this._description = value;
                    NotifyOfPropertyChange();
                }
            }
        }

        public AttributeCardinality Cardinality
        {
            get => this._cardinality;
            set
            {
                if ( this._cardinality != value )
                {
                    this._cardinality = value;
                    // Keeps the display text in step with the value, so OneToMany gives "One to
                    // Many" from its EnumDisplayName attribute.
                    this.CardinalityText = DisplayNameHelper.GetDisplayName( value );
                    NotifyOfPropertyChange();
                }
            }
        }

        public string CardinalityText
        {
            get => this._cardinalityText;
            set { if ( this._cardinalityText != value ) { this._cardinalityText = value; NotifyOfPropertyChange(); } }
        }

        public bool IsCardinalityEnabled
        {
            get => this._isCardinalityEnabled;
            set
            {
                if ( this._isCardinalityEnabled != value )
                {
                    this._isCardinalityEnabled = value;
                    NotifyOfPropertyChange();
                }
            }
        }

        public bool IsOnItemsPanel
        {
            get => this._isOnItemsPanel;
            set
            {
                if ( this._isOnItemsPanel != value )
                {
                    this._isOnItemsPanel = value;
                    NotifyOfPropertyChange();
                }
            }
        }

        public bool IsOnItemsFields
        {
            get => this._isOnItemsFields;
            set
            {
                if ( this._isOnItemsFields != value )
                {
                    this._isOnItemsFields = value;
                    NotifyOfPropertyChange();
                }
            }
        }

        public bool IsOnItemsPanelEnabled
        {
            get => this._isOnItemsPanelEnabled;
            set
            {
                if ( this._isOnItemsPanelEnabled != value )
                {
                    this._isOnItemsPanelEnabled = value;
                    NotifyOfPropertyChange();
                }
            }
        }

        public bool IsOnItemsFieldsEnabled
        {
            get => this._isOnItemsFieldsEnabled;
            set
            {
                if ( this._isOnItemsFieldsEnabled != value )
                {
                    this._isOnItemsFieldsEnabled = value;
                    NotifyOfPropertyChange();
                }
            }
        }

        public DataTypeInfo DataType
        {
            get => this._dataType;
            set
            {
                // The cast to object makes this a reference comparison, so a different instance
                // with equal contents still counts as a change.
                if ( (object) this._dataType != value )
                {
                    this._dataType = value;
                    // Cardinality is only editable for entity-link types; a null type disables it.
                    this.IsCardinalityEnabled = value?.Type == EntityAttributeDataType.Entity;

                    // initialize cardinally based on type
                    if ( string.IsNullOrEmpty( this._dataTypeName ) && this._dataType != null )
                        Cardinality = this._dataType.Cardinality;

                    NotifyOfPropertyChange();
                }
            }
        }

        /// <summary>
        /// Builds a fresh collection on every read with hidden types left out, so bindings see the
        /// current set of sibling entities.
        /// </summary>
        public OwnerObservableCollection<DataTypeInfo> DataTypes => GetDataTypeInfos( false );

        public OwnerObservableCollection<Gemini.Modules.Inspector.Inspectors.EnumValueViewModel<AttributeCardinality>> Cardinalities { get; private set; }

        #region ICanNavigationMoveNext Members

        public bool CanNavigationMoveNext
        {
            get
            {
                // Moving on requires both a name and a data type; a name rejected by the setter
                // is never stored.
                if ( string.IsNullOrEmpty( Name ) || DataType == null )
                {
                    return false;
                }
                return true;
            }
        }

        #endregion

        /// <summary>
        /// Before initialization, returns the loaded list (already ordered by label) with hidden
        /// entries optionally filtered. After it, appends the DataTypeInfo of every
        /// AddEntityViewModel under the AddEntitiesViewModel ancestor except this attribute's own
        /// parent, so an entity can't link to itself, then re-sorts everything by Label. Sibling
        /// entries are not filtered by IsHidden.
        /// </summary>
        private OwnerObservableCollection<DataTypeInfo> GetDataTypeInfos( bool includeHidden = false )
        {
            var result = _dataTypes.AsEnumerable();

            if ( !includeHidden )
                result = result.Where( dt => !dt.IsHidden );

            if ( IsViewModelInitialized )
            {
                var parentAddEntity = GetParentViewModel<AddEntityViewModel>();

                var fromAllAddEntities = GetAncestorViewModel<AddEntitiesViewModel>().GetChildren<AddEntityViewModel>()
                    .Where( aevm => aevm != parentAddEntity ).Select( e => e.DataTypeInfo );

                return new OwnerObservableCollection<DataTypeInfo>( result.Concat( fromAllAddEntities ).OrderBy( dti => ( dti.Label ) ) );
            }

            return new OwnerObservableCollection<DataTypeInfo>( result );
        }

        public bool IsConfigurable
        {
            get => this._isConfigurable;
            set { if ( this._isConfigurable != value ) { this._isConfigurable = value; NotifyOfPropertyChange(); } }
        }

        public bool IsRequired
        {
            get => this._isRequired;
            set { if ( this._isRequired != value ) { this._isRequired = value; NotifyOfPropertyChange(); } }
        }

        public bool InDataView
        {
            get => this._inDataView;
            set
            {
                if ( this._inDataView != value )
                {
                    this._inDataView = value;
                    NotifyOfPropertyChange();
                    // Leaving the data view also removes the attribute from the list view. Turning
                    // InDataView back on does not restore InListView.
                    if ( !value )
                        InListView = false;
                }
            }
        }
        public bool InListView
        {
            get => this._inListView;
            set
            {
                if ( this._inListView != value )
                {
                    this._inListView = value;
                    NotifyOfPropertyChange();
                }
            }
        }

        public bool IsReadOnly
        {
            get => this._isReadOnly;
            set
            {
                if ( this._isReadOnly != value )
                {
                    this._isReadOnly = value;
                    NotifyOfPropertyChange();
                }
            }
        }

        public AnchorSectionViewModel AnchorSection
        {
            get => this._anchorSection;
            set { if ( (object) this._anchorSection != value ) { this._anchorSection = value; NotifyOfPropertyChange(); } }
        }

        /// <summary>
        /// Gates the name validation in the Name setter; when false, any stripped name is accepted.
        /// </summary>
        public bool AddAttribute { get; set; } = true;

        #endregion

        /// <summary>
        /// Two types (for now):
        ///     Enumerable value types (integers, strings, dates, datetime, percentages, duration, loc amts, and foreign currencies)
        ///     Ref types
        /// </summary>
        public sealed class DataTypeInfo : Caliburn.Micro.PropertyChangedBase
        {
            public EntityAttributeDataType Type { get; set; }

            public string Label { get; set; }
            public string PluralName { get; set; }
            public string Name { get; set; }
            public string SelectTemplate { get; set; }
            public string ItemsDataSource { get; set; }
            public string CustomReturnAttribute { get; set; }
            public EntityReferenceType ReferenceType { get; set; }
            public PartitionScope Scope { get; set; } = PartitionScope.Domain;

            public AttributeCardinality Cardinality { get; set; }
            public alnevan.galnelio.data.DefaultModeType DefaultMode { get; set; }
            public bool IsHidden { get; set; } = false;

            /// <summary>
            /// Produces one entry per plain value kind, followed by one entity-link entry per child
            /// element of the XML root, ordered by label.
            /// </summary>
            public static IEnumerable<DataTypeInfo> GetInfos()
            {
                var result = new List<DataTypeInfo>();

                // Only plain value types become built-in entries; link, file, media and layout
                // kinds are excluded here and links come from the XML file instead.
                // Of these kinds galnelio's EntityAttributeDataType holds Entity, File and Image.
                var types = Enum.GetValues( typeof( EntityAttributeDataType ) ).Cast<EntityAttributeDataType>().Where( d => d != EntityAttributeDataType.Entity && d != EntityAttributeDataType.File &&
                        d != EntityAttributeDataType.Image );

                foreach ( var type in types )
                {
                    // For built-in kinds, Label and Name are both the enum member name.
                    result.Add( new DataTypeInfo { Type = type, Label = type.ToString(), Name = type.ToString() } );
                }

                // The file is resolved against the entry assembly's directory, not the working
                // directory.
                var doc = System.Xml.Linq.XDocument.Load( System.IO.Path.Combine( System.IO.Path.GetDirectoryName( System.Reflection.Assembly.GetEntryAssembly().Location ), "EntityDataTypes.xml" ) );

                foreach ( var element in doc.Root.Elements() )
                {
                    // Label, PluralName and Name are read without a null check, so each element
                    // needs them. The remaining attributes fall back to the defaults given, such
                    // as OneToOne cardinality and Domain scope. A Label of "Customer" becomes
                    // "Customer (Entity)".
                    var dt = new DataTypeInfo
                    {
                        Type = EntityAttributeDataType.Entity,
                        Label = element.Attribute( "Label" ).Value + " (Entity)",
                        PluralName = element.Attribute( "PluralName" ).Value,
                        Name = element.Attribute( "Name" ).Value,
                        SelectTemplate = element.Attribute( "SelectTemplate" )?.Value,
                        ItemsDataSource = element.Attribute( "ItemsDataSource" )?.Value,
                        CustomReturnAttribute = element.Attribute( "CustomReturnAttribute" )?.Value,
                        ReferenceType = element.GetEnum( "ReferenceType", EntityReferenceType.Default ),
                        Cardinality = element.GetEnum<AttributeCardinality>( "Cardinality", AttributeCardinality.OneToOne ),
                        DefaultMode = element.GetEnum( "DefaultMode", alnevan.galnelio.data.DefaultModeType.None ),
                        Scope = element.GetEnum( "Scope", PartitionScope.Domain ),
                        IsHidden = element.GetBool( "IsHidden", false )
                    };

                    result.Add( dt );
                }

                // Sorting by label interleaves XML entries with built-in kinds rather than keeping
                // them in separate groups.
                return result.OrderBy( d => d.Label );
            }

            public override string ToString()
            {
                return this.Label;
            }
        }

        /// <summary>
        /// The display-name attributes supply the text used by CardinalityText and the
        /// Cardinalities picker.
        /// </summary>
        public enum AttributeCardinality
        {
            [EnumDisplayNameAttribute( "One to One" )]
            OneToOne = 0,

            [EnumDisplayNameAttribute( "One to Many" )]
            OneToMany = 1
        }

        #region Ctors and Private methods

        public EntityAttributeViewModel()
        {
            // Cardinality starts at OneToOne (0) here, so its text is set directly, because the
            // setter only runs on a change.
            this.CardinalityText = DisplayNameHelper.GetDisplayName( this.Cardinality );
            // Lists every cardinality with its display name as the choices for the picker.
            this.Cardinalities = new OwnerObservableCollection<Gemini.Modules.Inspector.Inspectors.EnumValueViewModel<AttributeCardinality>>(
                Enum.GetValues( typeof( AttributeCardinality ) ).Cast<AttributeCardinality>().Select( x => new Gemini.Modules.Inspector.Inspectors.EnumValueViewModel<AttributeCardinality> { Value = x, DisplayName = DisplayNameHelper.GetDisplayName( x ) } ) );
        }

        #endregion

        #region Persist/Hydrate

        /// <summary>
        /// Appends one EntityAttribute child to the given element. DataType is dereferenced without
        /// a check, so it must be set first; CanNavigationMoveNext already requires this. The
        /// anchor section is written only when present.
        /// </summary>
        public void Persist( System.Xml.Linq.XElement element )
        {
            var attElement = new XElement( "EntityAttribute" );

            attElement.AddAttribute( "Name", Name );
            attElement.AddAttribute( "Label", Label );
            attElement.AddAttribute( "Description", Description );
            attElement.AddAttribute( "IsConfigurable", IsConfigurable );
            attElement.AddAttribute( "IsRequired", IsRequired );
            attElement.AddAttribute( "InDataView", InDataView );
            attElement.AddAttribute( "InListView", InListView );
            attElement.AddAttribute( "DataType", this.DataType.Name );
            attElement.AddAttribute( "IsReadOnly", IsReadOnly );
            attElement.AddAttribute( "Cardinality", this.Cardinality );
            attElement.AddAttribute( "IsOnItemsFields", this.IsOnItemsFields );
            attElement.AddAttribute( "IsOnItemsFieldsEnabled", this.IsOnItemsFieldsEnabled );
            attElement.AddAttribute( "IsOnItemsPanel", this.IsOnItemsPanel );
            attElement.AddAttribute( "IsOnItemsPanelEnabled", this.IsOnItemsPanelEnabled );
            if ( this.AnchorSection != null )
                attElement.AddAttribute( "AnchorSection", this.AnchorSection.Name );

            element.Add( attElement );
        }

        /// <summary>
        /// Elements with any other name are ignored. Missing IsConfigurable, InDataView and
        /// InListView read as false, whereas a new instance starts with them true. InDataView is
        /// assigned before InListView, so its cascade cannot override the loaded list-view flag.
        /// Name goes through its setter and can throw while AddAttribute is true.
        /// </summary>
        public void Hydrate( System.Xml.Linq.XElement element )
        {
            if ( element.Name != "EntityAttribute" )
                return;

            Name = element.GetString( "Name", string.Empty );
            Label = element.GetString( "Label", string.Empty );
            Description = element.GetString( "Description", string.Empty );
            IsConfigurable = element.GetBool( "IsConfigurable", false );
            IsRequired = element.GetBool( "IsRequired", false );
            InDataView = element.GetBool( "InDataView", false );
            InListView = element.GetBool( "InListView", false );
            IsReadOnly = element.GetBool( "IsReadOnly", false );
            IsOnItemsPanel = element.GetBool( "IsOnItemsPanel", true );
            IsOnItemsPanelEnabled = element.GetBool( "IsOnItemsPanelEnabled", true );
            IsOnItemsFields = element.GetBool( "IsOnItemsFields", true );
            IsOnItemsFieldsEnabled = element.GetBool( "IsOnItemsFieldsEnabled", true );
            // Only the names are kept here; matching them needs the data types and anchor sections
            // of other view models, which AllHydrated looks up.
            _dataTypeName = element.GetString( "DataType" );
            _anchorSectionName = element.GetString( "AnchorSection" );

            Cardinality = element.GetEnum( "Cardinality", AttributeCardinality.OneToOne );
            // Re-derives the text even when the Cardinality setter skipped an unchanged value.
            CardinalityText = DisplayNameHelper.GetDisplayName( Cardinality );
        }

        public void AllHydrated()
        {
            // Includes hidden types, so a saved attribute whose type is hidden in the picker still
            // resolves. If nothing matches, DataType stays null.
            if ( !string.IsNullOrEmpty( _dataTypeName ) && DataType == null )
                DataType = GetDataTypeInfos( true ).FirstOrDefault( d => d.Name == _dataTypeName );

            // Cleared only after DataType is assigned, so the setter saw a non-empty name and kept
            // the hydrated cardinality. Later type changes from the UI then reset cardinality to
            // the type's default.
            _dataTypeName = null;

            if ( !string.IsNullOrEmpty( _anchorSectionName ) && AnchorSection == null )
                AnchorSection = GetAncestorViewModel<kBuilder.Shell.NavigationPromptViewModel>()
                    .GetChildren<AnchorSectionsViewModel>().First().GetChildren<AnchorSectionViewModel>()
                    .FirstOrDefault( a => a.Name == _anchorSectionName );

            _anchorSectionName = null;
        }

        #endregion
    }
}
