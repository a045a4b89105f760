/*
 * Holds one entity attribute being edited: its name, label, description, flags, cardinality, data
 * type and anchor section, each raising a dirty change notification when set. The data types
 * offered are the built-in attribute types plus reference types read from EntityDataTypes.xml.
 * Once the view model is initialized, the entities defined by AddEntityViewModel instances under
 * the ancestor AddEntitiesViewModel are offered too. Persist writes the attribute as an
 * EntityAttribute element. Hydrate reads one back but keeps the data type and anchor section only
 * as names, which AllHydrated resolves later against the surrounding view model tree.
 */
using alnevan.galnelio.entity;
using alnevan.resourcebuilder.kBuilder.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using EntityAttributeDataType = alnevan.galnelio.entity.EntityAttributeDataType;
using alnevan.resourcebuilder.kBuilder.Shell;
using alnevan.galnelio.utility;
using alnevan.galnelio.data;
using System.IO;
using System.Reflection;

namespace alnevan.resourcebuilder.kBuilder.Project.Templates.Legacy
{
    public sealed class EntityAttributeViewModel : ViewModel, ICanNavigationMoveNext, IHandleXml
    {
        /// <summary>
        /// Describes one selectable data type. Only Reference entries built from the XML file fill
        /// in the select template, data source, return attribute, reference type, cardinality and
        /// default mode.
        /// </summary>
        public sealed class DataTypeInfo
        {
            public EntityAttributeDataType Type { get; set; }
            public string Label { get; set; }
            public string Name { get; set; }
            public string SelectTemplate { get; set; }
            public string ItemsDataSource { get; set; }
            public string CustomReturnAttribute { get; set; }
            public EntityReferenceType ReferenceType { get; set; }
            public Cardinality Cardinality { get; set; }
            public DefaultModeType DefaultMode { get; set; }

            /// <summary>
            /// Builds one entry per enum value except Reference, using the value's name as both
            /// Label and Name. It then adds one Reference entry per root child of
            /// EntityDataTypes.xml and sorts the whole list by Label.
            /// </summary>
            public static IEnumerable<DataTypeInfo> GetInfos()
            {
                var infos = new List<DataTypeInfo>();

                foreach ( var type in Enum.GetValues(typeof (EntityAttributeDataType)).Cast<EntityAttributeDataType>()
                    .Where(d => d != EntityAttributeDataType.Reference))
                {
                    infos.Add(new DataTypeInfo { Type = type, Label = type.ToString(), Name = type.ToString() });
                }

                // The file is read from the folder of the entry assembly, not from the working
                // directory, and it is read again on every call.
                var xdoc = XDocument.Load(Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "EntityDataTypes.xml"));

                foreach (var element in xdoc.Root.Elements())
                {
                    var selectTemplateAttribute = element.Attribute("SelectTemplate");
                    var itemsDataSourceAttribute = element.Attribute("ItemsDataSource");
                    string selectTemplate = null, itemsDataSource = null;

                    if (selectTemplateAttribute != null)
                    {
                        selectTemplate = selectTemplateAttribute.Value;
                    }
                    if (itemsDataSourceAttribute != null)
                    {
                        itemsDataSource = itemsDataSourceAttribute.Value;
                    }
                    // The Label and Name attributes must be present, while the other attributes
                    // fall back to null or the given enum defaults. For example, an element with
                    // Label="Customer" gets the label "Customer (Entity)".
                    DataTypeInfo info = new DataTypeInfo
                        {
                            Type = EntityAttributeDataType.Reference,
                            Label = element.Attribute("Label").Value + " (Entity)",
                            Name = element.Attribute("Name").Value,
                            SelectTemplate = selectTemplate,
                            ItemsDataSource = itemsDataSource,
                            CustomReturnAttribute = element.Attribute("CustomReturnAttribute")?.Value,
                            ReferenceType = element.GetEnum<EntityReferenceType>("ReferenceType", EntityReferenceType.Default),
                            Cardinality = element.GetEnum<Cardinality>("Cardinality", Cardinality.NotSet),
                            DefaultMode = element.GetEnum<DefaultModeType>("DefaultMode")
                        };
                    infos.Add(info);
                }
                // OrderBy is deferred, so the sort runs again each time the returned sequence is
                // enumerated.
                return infos.OrderBy(d => d.Label);
            }
        }

        string _name = string.Empty;
        public override string Name
        {
            get { return _name; }
            // The new value is stored and announced before it is checked, so an empty name or one
            // containing a space throws but stays set. Assigning an unchanged value skips both
            // steps, so setting String.Empty on a fresh instance does not throw.
            set
            {
                if(_name != value)
                {
                    _name = value;
                    DirtyNotifyOfPropertyChange(nameof(Name));
                    if(String.IsNullOrEmpty(value))
                    {
                        throw new Exception("Invalid Attribute Name");
                    }
                    if(value.Contains(" "))
                    {
                        throw new Exception("Attribute Name cannot contain spaces");
                    }
                }
            }
        }

        string _label = string.Empty;
        public string Label
        {
            get { return _label; }
            set
            {
                if(_label != value)
                {
                    _label = value;
                    DirtyNotifyOfPropertyChange(nameof(Label));
                }
            }
        }

        string _description = string.Empty;
        public string Description
        {
            get { return _description; }
            set
            {
                if(_description != value)
                {
                    _description = value;
                    DirtyNotifyOfPropertyChange(nameof(Description));
                }
            }
        }

        /// <summary>
        /// Holds the data type name read by Hydrate until AllHydrated can look it up; null or empty
        /// means no lookup is pending.
        /// </summary>
        string _dataTypeName;

        /// <summary>
        /// Holds the anchor section name read by Hydrate until AllHydrated resolves it.
        /// </summary>
        string _anchorSectionName;

        Cardinality _cardinality;
        public Cardinality Cardinality
        {
            get { return _cardinality; }
            set
            {
                if (_cardinality != value)
                {
                    _cardinality = value;
                    DirtyNotifyOfPropertyChange(nameof(Cardinality));
                }
            }
        }

        /// <summary>
        /// Computed once per instance at construction, so each new view model reads the XML file.
        /// </summary>
        IEnumerable<DataTypeInfo> _dataTypes = DataTypeInfo.GetInfos(); 

        DataTypeInfo _dataType;
        public DataTypeInfo DataType
        {
            get { return _dataType; }
            // A new data type copies its Cardinality straight into the field, with no Cardinality
            // change notification, and only when no hydrated name is pending. While AllHydrated
            // resolves a loaded data type, _dataTypeName is still set, so the cardinality read
            // from XML is kept.
            set
            {
                if (_dataType != value)
                {
                    _dataType = value;
                    if (string.IsNullOrEmpty(_dataTypeName) && _dataType != null)
                    {
                        _cardinality = _dataType.Cardinality;
                    }
                    
                    DirtyNotifyOfPropertyChange(nameof(DataType));
                }
            }
        }
        public IEnumerable<DataTypeInfo> DataTypes
        {
            // After initialization, this adds the data type of each AddEntityViewModel under the
            // ancestor AddEntitiesViewModel and sorts the combined list by Label. The list is
            // rebuilt on every read, so newly added entities appear.
            get
            {
                if(!IsViewModelInitialized)
                {
                    // if XML is loading, just return; entities aren't here yet.
                    return _dataTypes;
                }
                var entityDataTypes = GetAncestorViewModel<AddEntitiesViewModel>().GetChildren<AddEntityViewModel>().Select(e => e.DataTypeInfo);
                return _dataTypes.Concat(entityDataTypes).OrderBy(dti => dti.Label);
            }
        }

        public IEnumerable<Cardinality> Cardinalities
        {
            get { return Enum.GetValues(typeof(Cardinality)).Cast<Cardinality>(); }
        }

        bool _isConfigurable;
        public bool IsConfigurable
        {
            get { return _isConfigurable; }
            set
            {
                if(_isConfigurable != value)
                {
                    _isConfigurable = value;
                    DirtyNotifyOfPropertyChange(nameof(IsConfigurable));
                }
            }
        }

        bool _isRequired;
        public bool IsRequired
        {
            get { return _isRequired; }
            set
            {
                if(_isRequired != value)
                {
                    _isRequired = value;
                    DirtyNotifyOfPropertyChange(nameof(IsRequired));
                }
            }
        }

        bool _inDataView;
        public bool InDataView
        {
            get { return _inDataView; }
            // Turning InDataView off also turns InListView off, but turning InListView on leaves
            // InDataView as it is.
            set 
            {
                if(_inDataView != value)
                {
                    _inDataView = value;
                    DirtyNotifyOfPropertyChange(nameof(InDataView));
                    if (!value)
                    {
                        InListView = false;
                    }
                }
            }
        }

        bool _inListView;
        public bool InListView
        {
            get { return _inListView; }
            set 
            {
                if(_inListView != value)
                {
                    _inListView = value;
                    DirtyNotifyOfPropertyChange(nameof(InListView));
                }
            }
        }

        bool _isReadOnly;
        public bool IsReadOnly
        {
            get { return _isReadOnly; }
            set 
            {
                if(_isReadOnly != value)
                {
                    _isReadOnly = value;
                    DirtyNotifyOfPropertyChange(nameof(IsReadOnly));
                }
            }
        }

        AnchorSectionViewModel _anchorSection;
        public AnchorSectionViewModel AnchorSection
        {
            get { return _anchorSection; }
            set 
            {
                if(_anchorSection != value)
                {
                    _anchorSection = value;
                    DirtyNotifyOfPropertyChange(nameof(AnchorSection));
                }
            }
        }

        /// <summary>
        /// Moving to the next step is allowed only when Name is non-empty and has no space, the
        /// same two rules the Name setter throws on.
        /// </summary>
        bool ICanNavigationMoveNext.CanNavigationMoveNext
        {
            get 
            {
                if(String.IsNullOrEmpty(Name) || Name.Contains(" "))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Appends one EntityAttribute child to the given element. DataType must be set, because
        /// its Name is always written. The AnchorSection attribute is written only when a section
        /// is chosen.
        /// </summary>
        public void Persist(XElement element)
        {
            var entityAttributeElement = new XElement("EntityAttribute");
            entityAttributeElement.AddAttribute("Name", Name);
            entityAttributeElement.AddAttribute("Label", Label);
            entityAttributeElement.AddAttribute("Description", Description);
            entityAttributeElement.AddAttribute("IsConfigurable", IsConfigurable);
            entityAttributeElement.AddAttribute("IsRequired", IsRequired);
            entityAttributeElement.AddAttribute("InDataView", InDataView);
            entityAttributeElement.AddAttribute("InListView", InListView);
            entityAttributeElement.AddAttribute("DataType", DataType.Name);
            entityAttributeElement.AddAttribute("IsReadOnly", IsReadOnly);
            entityAttributeElement.AddAttribute("Cardinality", Cardinality);
            
            if(AnchorSection != null)
            {
                entityAttributeElement.AddAttribute("AnchorSection", AnchorSection.Name);
            }
            
            element.Add(entityAttributeElement);
        }

        public void Hydrate(XElement element)
        {
            // Elements with any other name are ignored, and every property stays unchanged.
            if(element.Name != "EntityAttribute")
            {
                return;
            }

            // Values go through the property setters, so each change raises its dirty notification
            // and the Name checks apply. Missing flags become false.
            Name = element.GetString("Name", String.Empty);
            Label = element.GetString("Label", String.Empty);
            Description = element.GetString("Description", String.Empty);
            IsConfigurable = element.GetBool("IsConfigurable", false);
            IsRequired = element.GetBool("IsRequired", false);
            InDataView = element.GetBool("InDataView", false);
            InListView = element.GetBool("InListView", false);
            IsReadOnly = element.GetBool("IsReadOnly", false);
            // DataType and AnchorSection are kept only as names here because the entities and
            // anchor sections they refer to may not be loaded yet; AllHydrated turns them into
            // objects.
            _dataTypeName = element.GetString("DataType");
            _anchorSectionName = element.GetString("AnchorSection");
            Cardinality = element.GetEnum("Cardinality",  Cardinality.NotSet);
        }

        public void AllHydrated()
        {
            // Looks up the pending name in DataTypes, which includes entity types; the first match
            // by Name wins, and no match leaves DataType null. A data type that is already set is
            // kept. Clearing the name afterwards lets later DataType choices copy their
            // cardinality again.
            if (!string.IsNullOrEmpty(_dataTypeName) && DataType == null)
            {
                DataType = DataTypes.FirstOrDefault(d => d.Name == _dataTypeName);
            }
            _dataTypeName = null;

            // Walks to the NavigationPromptViewModel ancestor and takes its first
            // AnchorSectionsViewModel child, which must exist because First throws otherwise. It
            // then picks the first AnchorSectionViewModel whose Name matches, and no match leaves
            // AnchorSection null.
            if (!string.IsNullOrEmpty(_anchorSectionName) &&  AnchorSection == null)
            {
                AnchorSection = GetAncestorViewModel<NavigationPromptViewModel>().GetChildren<AnchorSectionsViewModel>().First().GetChildren<AnchorSectionViewModel>().FirstOrDefault(a => a.Name == _anchorSectionName);
            }
            _anchorSectionName = null;
        }
    }
}
