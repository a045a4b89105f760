/*
 * Edits one attribute of an entity and saves it to and loads it from an "EntityAttribute" XML
 * element. Setters raise change notifications and keep linked values in step: the cleaned Name,
 * text seeded from Label, cardinality text, and list-view visibility. Loading happens in two
 * phases. Hydrate copies plain values and keeps the data type and anchor section only as names.
 * AllHydrated then looks those names up among the offered data types and the anchor sections under
 * the NavigationPromptViewModel ancestor. So AllHydrated must run after Hydrate, once this view
 * model sits in its parent tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Caliburn.Micro;
using Gemini.Modules.Inspector;
using Gemini.Modules.Inspector.Inspectors;
using alnevan.galnelio.data;
using alnevan.galnelio.entity;
using alnevan.galnelio.utility;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Shell;

namespace alnevan.resourcebuilder.kBuilder.Project.Templates.Cost
{
    public sealed class EntityAttributeViewModel : ViewModel, ICanNavigationMoveNext, IHandleXml
    {
        /// <summary>
        /// Each member carries an EnumDisplayName text. The constructor and the Cardinality setter
        /// pass members to DisplayNameHelper.GetDisplayName to fill CardinalityText and the
        /// Cardinalities list.
        /// </summary>
        public enum AttributeCardinality
        {
            [EnumDisplayName("One to One")]
            OneToOne,
            [EnumDisplayName("One to Many")]
            OneToMany
        }

        #region ## Properties

        private string _name = string.Empty;
        public override string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    // Spaces, apostrophes and parentheses are removed before validation and
                    // storage. For example, "Unit Cost (USD)" becomes "UnitCostUSD". The change
                    // check compares the raw input, so setting "Unit Cost" while Name is
                    // "UnitCost" cleans and notifies again.
                    var name = value.Replace(" ", string.Empty).Replace("'", string.Empty).Replace("(", string.Empty).Replace(")", string.Empty);
                    // Validation applies only while AddAttribute is true. With AddAttribute false,
                    // any cleaned name is accepted.
                    if (AddAttribute && !Shell.ApplicationService.IsValidName(name))
                    {
                        // The navigation state is refreshed before the throw lets the binding
                        // report the error.
                        NotifyOfPropertyChange("CanNavigationMoveNext");
                        throw new Exception("Invalid Attribute Name");
                    }
                    _name = name;

                    NotifyOfPropertyChange("Name");
                }
            }
        }

        private string _label = string.Empty;
        public string Label
        {
            get { return _label; }
            set
            {
                if (_label != value)
                {
                    _label = value;
                    // Name and Description are seeded only while they are empty, so later label
                    // edits leave them alone. For example, Label "Unit Cost" on a blank attribute
                    // gives Name "UnitCost" and Description "Unit Cost". If the seeded name fails
                    // validation, the exception leaves _label changed and Description unseeded.
                    if (string.IsNullOrEmpty(Name))
                    {
                        Name = value;
                    }
                    if (string.IsNullOrEmpty(Description))
                    {
                        Description = value;
                    }
                    NotifyOfPropertyChange("Label");
                }
            }
        }

        private string _description = string.Empty;
        public string Description
        {
            get { return _description; }
            set
            {
                if (_description != value)
                {
                    _description = value;
                    NotifyOfPropertyChange("Description");
                }
            }
        }

        /// <summary>
        /// These two are plain auto-properties with no change notification. Persist writes them and
        /// Hydrate reads them with a null default.
        /// </summary>
        public string OverrideLabel { get; set; }
        public string OverrideLabelCapitalized { get; set; }

        private AttributeCardinality _cardinality;
        public AttributeCardinality Cardinality
        {
            get { return _cardinality; }
            set
            {
                if (_cardinality != value)
                {
                    _cardinality = value;
                    // CardinalityText is refreshed only when the cardinality actually changes. The
                    // constructor and Hydrate therefore also set it directly.
                    CardinalityText = DisplayNameHelper.GetDisplayName(value);
                    NotifyOfPropertyChange("Cardinality");
                }
            }
        }
        private string _cardinalityText;
        public string CardinalityText
        {
            get { return _cardinalityText; }
            set
            {
                if (_cardinalityText != value)
                {
                    _cardinalityText = value;
                    NotifyOfPropertyChange("CardinalityText");
                }
            }
        }

        private bool _isCardinalityEnabled;
        public bool IsCardinalityEnabled
        {
            get { return _isCardinalityEnabled; }
            set
            {
                if (_isCardinalityEnabled != value)
                {
                    _isCardinalityEnabled = value;
                    NotifyOfPropertyChange("IsCardinalityEnabled");
                }
            }
        }
        private bool _isOnItemsPanel = true;
        public bool IsOnItemsPanel
        {
            get { return _isOnItemsPanel; }
            set
            {
                if (_isOnItemsPanel != value)
                {
                    _isOnItemsPanel = value;
                    NotifyOfPropertyChange("IsOnItemsPanel");
                }
            }
        }

        private bool _isOnItemsFields = true;
        public bool IsOnItemsFields
        {
            get { return _isOnItemsFields; }
            set
            {
                if (_isOnItemsFields != value)
                {
                    _isOnItemsFields = value;
                    NotifyOfPropertyChange("IsOnItemsFields");
                }
            }
        }

        private bool _isOnItemsPanelEnabled = true;
        public bool IsOnItemsPanelEnabled
        {
            get { return _isOnItemsPanelEnabled; }
            set
            {
                if (_isOnItemsPanelEnabled != value)
                {
                    _isOnItemsPanelEnabled = value;
                    NotifyOfPropertyChange("IsOnItemsPanelEnabled");
                }
            }
        }

        private bool _isOnItemsFieldsEnabled = true;
        public bool IsOnItemsFieldsEnabled
        {
            get { return _isOnItemsFieldsEnabled; }
            set
            {
                if (_isOnItemsFieldsEnabled != value)
                {
                    _isOnItemsFieldsEnabled = value;
                    NotifyOfPropertyChange("IsOnItemsFieldsEnabled");
                }
            }
        }

        private DataTypeInfo _dataType;
        public DataTypeInfo DataType
        {
            get { return _dataType; }
            set
            {
                if (_dataType != value)
                {
                    _dataType = value;
                    // Cardinality can be edited only for Entity-type data types. A null data type
                    // disables it.
                    IsCardinalityEnabled = value?.Type == EntityAttributeDataType.Entity;
                    // The type's default cardinality is adopted only while no hydrated data type
                    // name is pending. When AllHydrated assigns DataType, _dataTypeName is still
                    // set, so the cardinality loaded from XML is kept instead of being replaced by
                    // the type's default.
                    if (string.IsNullOrEmpty(_dataTypeName) && _dataType != null)
                    {
                        Cardinality = _dataType.Cardinality;
                    }
                    NotifyOfPropertyChange("DataType");
                }
            }
        }

        /// <summary>
        /// The field initializer runs for every instance, so each construction calls GetInfos and
        /// reads EntityDataTypes.xml from disk.
        /// </summary>
        private OwnerObservableCollection<DataTypeInfo> _dataTypes = new OwnerObservableCollection<DataTypeInfo>(DataTypeInfo.GetInfos());
        /// <summary>
        /// A new collection is built on every read, so each read reflects the sibling entities
        /// present at that moment.
        /// </summary>
        public OwnerObservableCollection<DataTypeInfo> DataTypes { get { return GetDataTypeInfos(); } }

        public bool AddAttribute { get; set; } = true;

        /// <summary>
        /// Moving on requires a non-empty Name and a chosen DataType. A change notification for
        /// this property is raised only on the Name setter's failure path.
        /// </summary>
        public bool CanNavigationMoveNext
        {
            get
            {
                if (string.IsNullOrEmpty(Name) || DataType == null)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Hidden types are dropped unless includeHidden is set. Once the view model is
        /// initialized, the DataTypeInfo of every other AddEntityViewModel under the
        /// AddEntitiesViewModel ancestor is appended. The parent entity is left out, so it is not
        /// offered as its own attribute type, and the merged list is re-sorted by Label.
        /// </summary>
        private OwnerObservableCollection<DataTypeInfo> GetDataTypeInfos(bool includeHidden = false)
        {
            var result = from dt in _dataTypes select dt;
            if (!includeHidden)
            {
                result = result.Where(dt => !dt.IsHidden);
            }

            if (IsViewModelInitialized)
            {
                var parentAddEntity = GetParentViewModel<AddEntityViewModel>();
                // The appended sibling entries are not passed through the IsHidden filter.
                var dataTypes = from aevm in GetAncestorViewModel<AddEntitiesViewModel>().GetChildren<AddEntityViewModel>().Where(aevm => aevm != parentAddEntity) select aevm.DataTypeInfo;
                return new OwnerObservableCollection<DataTypeInfo>(result.Concat(dataTypes).OrderBy(dti => dti.Label));
            }

            return new OwnerObservableCollection<DataTypeInfo>(result);
        }

        public OwnerObservableCollection<EnumValueViewModel<AttributeCardinality>> Cardinalities { get; private set; }

        /// <summary>
        /// Persist writes each entry as a Propagation element's Path attribute. Hydrate appends to
        /// this list without clearing it first.
        /// </summary>
        public List<string> Propagations { get; private set; } = new List<string>();

        private bool _isConfigurable = true;
        public bool IsConfigurable
        {
            get { return _isConfigurable; }
            set
            {
                if (_isConfigurable != value)
                {
                    _isConfigurable = value;
                    NotifyOfPropertyChange("IsConfigurable");
                }
            }
        }

        private bool _isRequired;
        public bool IsRequired
        {
            get { return _isRequired; }
            set
            {
                if (_isRequired != value)
                {
                    _isRequired = value;
                    NotifyOfPropertyChange("IsRequired");
                }
            }
        }

        private bool _inDataView = true;
        public bool InDataView
        {
            get { return _inDataView; }
            set
            {
                if (_inDataView != value)
                {
                    _inDataView = value;
                    NotifyOfPropertyChange("InDataView");
                    // Clearing InDataView also clears InListView, but setting it leaves InListView
                    // unchanged. Hydrate sets InDataView before InListView, so the saved
                    // InListView value is the one that stays.
                    if (value == false)
                    {
                        InListView = false;
                    }
                }
            }
        }

        private bool _inListView = true;
        public bool InListView
        {
            get { return _inListView; }
            set
            {
                if (_inListView != value)
                {
                    _inListView = value;
                    NotifyOfPropertyChange("InListView");
                }
            }
        }

        private bool _isReadOnly;
        public bool IsReadOnly
        {
            get { return _isReadOnly; }
            set
            {
                if (_isReadOnly != value)
                {
                    _isReadOnly = value;
                    NotifyOfPropertyChange("IsReadOnly");
                }
            }
        }

        private bool _isEditable = true;
        public bool IsEditable
        {
            get { return _isEditable; }
            set
            {
                if (_isEditable != value)
                {
                    _isEditable = value;
                    NotifyOfPropertyChange("IsEditable");
                }
            }
        }

        private bool _canRemove = true;
        public bool CanRemove
        {
            get { return _canRemove; }
            set
            {
                if (_canRemove != value)
                {
                    _canRemove = value;
                    NotifyOfPropertyChange("CanRemove");
                }
            }
        }

        private AnchorSectionViewModel _anchorSection;
        public AnchorSectionViewModel AnchorSection
        {
            get { return _anchorSection; }
            set
            {
                if (_anchorSection != value)
                {
                    _anchorSection = value;
                    NotifyOfPropertyChange("AnchorSection");
                }
            }
        }

        #endregion

        #region ## Constructor
        /// <summary>
        /// The cardinality field starts at OneToOne and its setter skips unchanged values, so the
        /// text is set directly here. Cardinalities gets one entry per enum member, each with its
        /// display name.
        /// </summary>
        public EntityAttributeViewModel()
        {
            CardinalityText = DisplayNameHelper.GetDisplayName(Cardinality);
            Cardinalities = new OwnerObservableCollection<EnumValueViewModel<AttributeCardinality>>(((AttributeCardinality[])Enum.GetValues(typeof(AttributeCardinality))).Select(x => new EnumValueViewModel<AttributeCardinality>{Value = x,
                 DisplayName = DisplayNameHelper.GetDisplayName(x)}));
        }
        #endregion

        #region ## Methods, Event Handlers

        /// <summary>
        /// Appends one EntityAttribute child to element, using the attribute names that Hydrate
        /// reads back. DataType must be set, because its Name is read unconditionally.
        /// AnchorSection is written only when present, and the Propagations element only when the
        /// list is non-empty.
        /// </summary>
        public void Persist(XElement element)
        {
            var eleAttribute = new XElement("EntityAttribute");
            eleAttribute.AddAttribute("Name", Name);
            eleAttribute.AddAttribute("Label", Label);
            eleAttribute.AddAttribute("Description", Description);
            eleAttribute.AddAttribute("IsConfigurable", IsConfigurable);
            eleAttribute.AddAttribute("IsRequired", IsRequired);
            eleAttribute.AddAttribute("InDataView", InDataView);
            eleAttribute.AddAttribute("InListView", InListView);
            eleAttribute.AddAttribute("CanRemove", CanRemove);
            eleAttribute.AddAttribute("AddAttribute", AddAttribute);
            eleAttribute.AddAttribute("DataType", DataType.Name);
            eleAttribute.AddAttribute("OverrideLabel", OverrideLabel);
            eleAttribute.AddAttribute("OverrideLabelCapitalized", OverrideLabelCapitalized);
            eleAttribute.AddAttribute("IsReadOnly", IsReadOnly);
            eleAttribute.AddAttribute("Cardinality", Cardinality);
            eleAttribute.AddAttribute("IsOnItemsFields", IsOnItemsFields);
            eleAttribute.AddAttribute("IsOnItemsFieldsEnabled", IsOnItemsFieldsEnabled);
            eleAttribute.AddAttribute("IsOnItemsPanel", IsOnItemsPanel);
            eleAttribute.AddAttribute("IsOnItemsPanelEnabled", IsOnItemsPanelEnabled);


            if (AnchorSection != null)
            {
                eleAttribute.AddAttribute("AnchorSection", AnchorSection.Name);
            }

            if (Propagations.Count > 0)
            {
                var eleProps = new XElement("Propagations");
                foreach (var prop in Propagations)
                {
                    eleProps.Add(new XElement("Propagation", new XAttribute("Path", prop)));
                }

                eleAttribute.Add(eleProps);
            }
            element.Add(eleAttribute);
        }

        /// <summary>
        /// These hold names read by Hydrate until AllHydrated resolves them. Both are cleared once
        /// that has run.
        /// </summary>
        private string _dataTypeName;
        private string _anchorSectionName;

        /// <summary>
        /// Elements with any other name are ignored. Several missing attributes fall back to false,
        /// which differs from the initial true values; for example, an absent InDataView yields
        /// false.
        /// </summary>
        public void Hydrate(XElement element)
        {
            if (element.Name != "EntityAttribute")
            {
                return;
            }
            // AddAttribute is read first because the Name setter validates only when it is true.
            // That decides whether the stored name is checked by IsValidName.
            AddAttribute = element.GetBool("AddAttribute", true);
            Name = element.GetString("Name", string.Empty);
            Label = element.GetString("Label", string.Empty);
            Description = element.GetString("Description", string.Empty);
            OverrideLabel = element.GetString("OverrideLabel", null);
            OverrideLabelCapitalized = element.GetString("OverrideLabelCapitalized", null);
            IsConfigurable = element.GetBool("IsConfigurable", false);
            IsRequired = element.GetBool("IsRequired", false);
            InDataView = element.GetBool("InDataView", false);
            InListView = element.GetBool("InListView", false);
            IsReadOnly = element.GetBool("IsReadOnly", false);
            CanRemove = element.GetBool("CanRemove", true);
            IsOnItemsPanel = element.GetBool("IsOnItemsPanel", false);
            IsOnItemsPanelEnabled = element.GetBool("IsOnItemsPanelEnabled", true);
            IsOnItemsFields = element.GetBool("IsOnItemsFields", false);
            IsOnItemsFieldsEnabled = element.GetBool("IsOnItemsFieldsEnabled", true);
            // Only the names are kept here. Resolving them needs the parent view models, which
            // AllHydrated reaches.
            _dataTypeName = element.GetString("DataType");
            _anchorSectionName = element.GetString("AnchorSection");
            // The text is set again because the Cardinality setter does nothing when the stored
            // value equals the current one, for example the default OneToOne.
            Cardinality = element.GetEnum<AttributeCardinality>("Cardinality", AttributeCardinality.OneToOne);
            CardinalityText = DisplayNameHelper.GetDisplayName(Cardinality);

            // Propagation children whose Path is missing or empty are skipped.
            var elePropagations = element.Element("Propagations");
            if (elePropagations != null)
            {
                foreach (var prop in elePropagations.Elements())
                {
                    var attrPath = prop.Attribute("Path");
                    if (attrPath != null && !string.IsNullOrEmpty(attrPath.Value))
                    {
                        Propagations.Add(attrPath.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Each lookup runs only when a name was loaded and the target is still unset. Hidden types
        /// are searched too, so a saved attribute can still find a type that the picker hides. An
        /// unmatched name leaves DataType or AnchorSection null.
        /// </summary>
        public void AllHydrated()
        {
            if (!string.IsNullOrEmpty(_dataTypeName) &&
                DataType == null)
            {
                DataType = GetDataTypeInfos(true).FirstOrDefault(d => d.Name == _dataTypeName);
            }
            // Clearing the name afterwards lets later DataType changes adopt the new type's
            // default cardinality again. It also makes a second AllHydrated call do nothing.
            _dataTypeName = null;

            if (!string.IsNullOrEmpty(_anchorSectionName) &&
                AnchorSection == null)
            {
                // Uses the first AnchorSectionsViewModel child of the NavigationPromptViewModel
                // ancestor. First throws if there is none, while an unknown section name only
                // yields null.
                AnchorSection = GetAncestorViewModel<NavigationPromptViewModel>().GetChildren<AnchorSectionsViewModel>().First().GetChildren<AnchorSectionViewModel>().FirstOrDefault(a => a.Name == _anchorSectionName);
            }
            _anchorSectionName = null;
        }

        #endregion

        #region **** Nested Classes

        /// <summary>
        /// Describes one selectable data type. Entries read from EntityDataTypes.xml are
        /// Entity-typed and carry plural name, select template, data source, reference type, scope,
        /// cardinality, default mode and visibility.
        /// </summary>
        public sealed class DataTypeInfo : PropertyChangedBase
        {
            #region ## Properties
            public EntityAttributeDataType Type { get; set; }
            public string Label { get; set; }
            public string PluralName { get; set; }
            public string Name { get; set; }
            public string SelectTemplate { get; set; }
            public string ItemsDataSource { get; set; }
            public string CustomReturnAttribute { get; set; }
            public EntityReferenceType ReferenceType { get; set; }
            public alnevan.galnelio.hub.query.PartitionScope Scope { get; set; } = alnevan.galnelio.hub.query.PartitionScope.Domain;
            public AttributeCardinality Cardinality { get; set; }
            public DefaultModeType DefaultMode { get; set; }
            public bool IsHidden { get; set; }
            #endregion

            #region ## Methods, Event Handlers

            /// <summary>
            /// Combines the remaining enum types, each labelled and named by its enum name, with
            /// one Entity entry per root child element of EntityDataTypes.xml. That file is looked
            /// up in the entry assembly's directory. The whole list is sorted by Label.
            /// </summary>
            public static IEnumerable<DataTypeInfo> GetInfos()
            {
                var result = new List<DataTypeInfo>();

                // These types are left out of the plain list; Entity is offered only through the
                // file-defined entries below. Of the link, file and media kinds galnelio's
                // EntityAttributeDataType holds Entity, Image, File, Url and Money.
                foreach (EntityAttributeDataType type in Enum.GetValues(typeof(EntityAttributeDataType)).Cast<EntityAttributeDataType>().Where(d => d != EntityAttributeDataType.Entity &&
                        d != EntityAttributeDataType.Image &&
                        d != EntityAttributeDataType.File &&
                        d != EntityAttributeDataType.Url &&
                        d != EntityAttributeDataType.Money))
                {
                    result.Add(new DataTypeInfo { Type = type, Label = type.ToString(), Name = type.ToString() });
                }

                XDocument doc = XDocument.Load(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(
                                Assembly.GetEntryAssembly().Location), "EntityDataTypes.xml"));

                foreach (var ele in doc.Root.Elements())
                {
                    // Label, PluralName and Name are read through .Value without null checks, so
                    // each element must have them. The other attributes are optional and fall back
                    // to null or the given enum defaults. For example, Label "Customer" is shown
                    // as "Customer (Entity)".
                    var info = new DataTypeInfo
                    {
                        Type = EntityAttributeDataType.Entity,
                        Label = ele.Attribute("Label").Value + " (Entity)",
                        PluralName = ele.Attribute("PluralName").Value,
                        Name = ele.Attribute("Name").Value,
                        SelectTemplate = ele.Attribute("SelectTemplate")?.Value,
                        ItemsDataSource = ele.Attribute("ItemsDataSource")?.Value,
                        CustomReturnAttribute = ele.Attribute("CustomReturnAttribute")?.Value,
                        ReferenceType = ele.GetEnum("ReferenceType", EntityReferenceType.Default),
                        Cardinality = ele.GetEnum("Cardinality", AttributeCardinality.OneToOne),
                        DefaultMode = ele.GetEnum("DefaultMode", DefaultModeType.None),
                        Scope = ele.GetEnum("Scope", alnevan.galnelio.hub.query.PartitionScope.Domain),
                        IsHidden = ele.GetBool("IsHidden", false)
                    };
                    result.Add(info);
                }
                return result.OrderBy(d => d.Label);
            }

            /// <summary>
            /// Returns Label, so anything that shows the object as text displays its label.
            /// </summary>
            public override string ToString()
            {
                return Label;
            }
            #endregion
        }

        #endregion
    }
}
