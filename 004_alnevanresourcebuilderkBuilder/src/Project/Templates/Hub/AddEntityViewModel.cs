/*
 * Collects one entity's name, label, description, flags and a list of attribute child view models,
 * then on finish writes labels, references, an entity definition, a table, columns, data tags and
 * lookup lists into the application view model. The name and label setters keep a shared
 * DataTypeInfo in step, so other attributes can point at this entity as a data type. Each
 * attribute child is subscribed to PropertyChanged so that CanNavigationMoveNext is raised again,
 * which is why every add or remove pairs a subscribe with an unsubscribe. Persist and Hydrate
 * round-trip the state through an AddEntity XML element.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Linq;
using alnevan.galnelio.common;
using alnevan.galnelio.datastore;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.data.defaultvalue;
using alnevan.galnelio.entity.data.lookup;
using alnevan.galnelio.app;
using alnevan.galnelio.culture;
using alnevan.galnelio.ui;
using alnevan.galnelio.utility;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Project.App;
using alnevan.resourcebuilder.kBuilder.Project.App.Reference;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared;
using alnevan.resourcebuilder.kBuilder.Project.App.EntityDef;
using alnevan.resourcebuilder.kBuilder.Project.App.EntityDef.Attribute;
using alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.DataTagConfiguration.DataTag;
using alnevan.resourcebuilder.kBuilder.Project.App.DataStore.Table;
using alnevan.resourcebuilder.kBuilder.Project.App.DataStore.Table.Column;
using alnevan.resourcebuilder.kBuilder.Project.App.Label;
using alnevan.resourcebuilder.kBuilder.Project.App.LookupList;
using alnevan.resourcebuilder.kBuilder.Shell;


namespace alnevan.resourcebuilder.kBuilder.Project.Templates.Hub
{
    public class AddEntityViewModel : ViewModel, ICanNavigationMoveNext, IFinishNavigation, IHandleXml
    {
        // The Entity's Name (e.g. Maintenance). This field is required to be entered by the user
        private string _entityName = string.Empty;
        // The Entity's Label (e.g. Maintenance Entity). This field defaults to using the Entity's name as the value.  The user can change the value if they choose.
        private string _entityLabel = string.Empty;
        // The Entity's Description (e.g. Maintenance Entity). This field defaults to using the Entity's label as the value.  The user can change the value if they choose.
        private string _entityDescription = string.Empty;
        // Identifies whether or not the entity is configurable in the EntityDef.
        private bool? _isConfigurable = true;
        // Identifies whether or not this is the primary entity in the project.  This flag is used primarily for backwards compatibility.
        private bool _isPrimary = false;
        // Identifies whether or not the entity has an associated reference collection.
        private bool _useReferences = false;
        /// <summary>
        /// The attribute currently picked in the list, or null when none is picked;
        /// CanRemoveAttribute, CanMoveUp and CanMoveDown all depend on it.
        /// </summary>
        private EntityAttributeViewModel _selectedAttribute = null;

        // Contains the initial values to use when the base data type is selected. 
        // The entity attributes associated with a selected entity definition can be edited by the user.  
        private EntityAttributeViewModel.DataTypeInfo _dataTypeInfo = new EntityAttributeViewModel.DataTypeInfo { Type = EntityAttributeDataType.Entity, ReferenceType = EntityReferenceType.Owner };

        public AddEntityViewModel()
        {
        }


        public override string Name
        {
            // We will just the DisplayEntityName to determine the name to be displayed in the tree.
            get => DisplayEntityName;
            // Writes are ignored because the name is derived from EntityName and IsPrimary.
            set { }
        }


        /// <summary>
        /// Identifies the name to be used for display purposes for the item in the tree.
        /// </summary>
        public string DisplayEntityName => $"{(string.IsNullOrEmpty(EntityName) ? "No Name" : EntityName)}{(IsPrimary ? " (Primary)" : "")}";

        /// <summary>
        /// The setter cleans the value, then validates it, and throws on empty or invalid input; it
        /// raises display and navigation notifications in both outcomes.
        /// </summary>
        public string EntityName
        {
            get => _entityName;
            set
            {
                // The Entity Name is a required field.
                if (string.IsNullOrEmpty(value))
                {
                    // Throwing here leaves the previous name and DataTypeInfo untouched.
                    throw new Exception("Invalid Entity Name");
                }

                // Spaces become underscores and quotes and parentheses are dropped; for example
                // "My Entity (v2)" becomes "My_Entity_v2".
                _entityName = value.Replace(' ', '_').Replace("'", string.Empty).Replace("(", string.Empty).Replace(")", string.Empty);

                // Once the name has been updated we will need to verify that the name is valid.
                if (!ViewModel.Shell.ApplicationService.IsValidName(_entityName))
                {
                    // The rejected name is already stored in _entityName at this point, so these
                    // notifications let the tree and the navigation state show it and report that
                    // the step cannot move on.
                    NotifyOfPropertyChange("DisplayEntityName");
                    NotifyOfPropertyChange("CanNavigationMoveNext");
                    throw new Exception("Invalid Entity Name");
                }

                // Keeps the type descriptor that other attributes use for this entity matched to
                // the current name.
                _dataTypeInfo.Name = _entityName;
                _dataTypeInfo.SelectTemplate = _entityName;

                // If the entity label is not set we will default the label to the entity name and append "(Entity)" to the end of the label
                if (string.IsNullOrEmpty(EntityLabel))
                {
                    // Applies only while no label is set; for example the name "Asset" gives the
                    // type label "Asset (Entity)".
                    _dataTypeInfo.Label = $"{(string.IsNullOrEmpty(EntityName) ? "No Name" : _entityName)} (Entity)";
                }

                NotifyOfPropertyChange("EntityName");
                NotifyOfPropertyChange("DisplayEntityName");
                NotifyOfPropertyChange("CanNavigationMoveNext");
            }
        }

        /// <summary>
        /// A non-primary entity is always an item. The primary entity counts only when another
        /// entity under the same AddEntitiesViewModel has an Entity-typed OneToMany attribute whose
        /// data type name equals this EntityName.
        /// </summary>
        public bool IsItems => !IsPrimary || GetParentViewModel<AddEntitiesViewModel>().GetChildren<AddEntityViewModel>().Where(e => e != this).Any(e => e.GetChildren<EntityAttributeViewModel>().Any(a => a.DataType != null && a.DataType.Type == EntityAttributeDataType.Entity && a.Cardinality == EntityAttributeViewModel.AttributeCardinality.OneToMany && a.DataType.Name == EntityName));

        public bool IsPrimary
        {
            get => _isPrimary;
            set
            {
                // The equality guard stops repeated notifications when the value does not change.
                if (_isPrimary != value)
                {
                    _isPrimary = value;
                    NotifyOfPropertyChange("IsPrimary");
                }
            }
        }

        /// <summary>
        /// Besides storing the label, the setter fills an empty EntityName and an empty
        /// EntityDescription from it and rebuilds the type label in DataTypeInfo.
        /// </summary>
        public string EntityLabel
        {
            get => _entityLabel;
            set
            {
                _entityLabel = value;

                if (string.IsNullOrEmpty(EntityName))
                {
                    // This goes through the EntityName setter, so the label is cleaned there and
                    // can throw, after _entityLabel has already been stored.
                    EntityName = value;
                }

                if (string.IsNullOrEmpty(EntityDescription))
                {
                    EntityDescription = value;
                }

                // For example, the label "Maintenance" gives "Maintenance (Entity)"; an empty
                // label falls back to the entity name with the same suffix.
                _dataTypeInfo.Label = _entityLabel;

                if (string.IsNullOrEmpty(_dataTypeInfo.Label))
                {
                    _dataTypeInfo.Label = $"{(string.IsNullOrEmpty(EntityName) ? "No Name" : _entityName)} (Entity)";
                }
                else
                {
                    _dataTypeInfo.Label += " (Entity)";
                }
                
                NotifyOfPropertyChange("EntityLabel");
            }
        }

        public string EntityDescription
        {
            get => _entityDescription;
            set
            {
                _entityDescription = value;
                NotifyOfPropertyChange("EntityDescription");
            }
        }

        /// <summary>
        /// Nullable and true by default; Finish turns it into the entity definition's flag through
        /// ToBooleanType.
        /// </summary>
        public bool? IsConfigurable
        {
            get => _isConfigurable;
            set
            {
                if (_isConfigurable != value)
                {
                    _isConfigurable = value;
                    NotifyOfPropertyChange("IsConfigurable");
                }
            }
        }

        /// <summary>
        /// Turning the flag on or off adds or removes the OutwardReferences child. The equality
        /// guard keeps repeated sets from adding the child twice.
        /// </summary>
        public bool UseReferences
        {
            get => _useReferences;
            set
            {
                if (_useReferences != value)
                {
                    _useReferences = value;
                    UpdateReferences();
                    NotifyOfPropertyChange("UseReferences");
                }
            }
        }


        /// <summary>
        /// Each change raises the availability of remove, move-up and move-down, because all three
        /// are computed from the selection.
        /// </summary>
        public EntityAttributeViewModel SelectedAttribute {
            get => _selectedAttribute;
            set
            {
                if (_selectedAttribute != value)
                {
                    _selectedAttribute = value;
                    
                    NotifyOfPropertyChange("SelectedAttribute");

                    NotifyOfPropertyChange(() => CanRemoveAttribute);
                    NotifyOfPropertyChange(() => CanMoveUp);
                    NotifyOfPropertyChange(() => CanMoveDown);
                }
            }
        }

        public EntityAttributeViewModel.DataTypeInfo DataTypeInfo => _dataTypeInfo;

        /// <summary>
        /// Uses the selected attribute's position among Children; the first position, index 0,
        /// cannot move up.
        /// </summary>
        public bool CanMoveUp => SelectedAttribute != null && Children.IndexOf(SelectedAttribute) > 0;
        /// <summary>
        /// The last position, Count - 1, cannot move down.
        /// </summary>
        public bool CanMoveDown => SelectedAttribute != null && Children.IndexOf(SelectedAttribute) < Children.Count - 1;
        public bool CanRemoveAttribute => SelectedAttribute != null;
        /// <summary>
        /// Returns false when the entity name is invalid, when two attribute children share a Name,
        /// or when any child reports that it cannot move next.
        /// </summary>
        public bool CanNavigationMoveNext {
            get
            {
                if (!ViewModel.Shell.ApplicationService.IsValidName(EntityName))
                {
                    return false;
                }
                
                // The set uses default string equality, so the names are compared
                // case-sensitively. Two attributes named "Status" block the step, while "Status"
                // and "status" do not.
                var names = new HashSet<string>();
                foreach (var child in GetChildren<ICanNavigationMoveNext>())
                {
                    if (child is EntityAttributeViewModel attributeModel)
                    {
                        if (names.Contains(attributeModel.Name))
                        {
                            return false;
                        }
                        names.Add(attributeModel.Name);
                    }
                    
                    if (!child.CanNavigationMoveNext)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Appends a blank attribute, subscribes to it, and selects it.
        /// </summary>
        public void AddAttribute()
        {
            var attributeModel = new EntityAttributeViewModel();
            Children.Add(attributeModel);
            // Through this subscription, edits to the attribute's fields re-evaluate whether this
            // step can move next.
            attributeModel.PropertyChanged += OnAttributePropertyChanged;

            NotifyOfPropertyChange(() => CanNavigationMoveNext);

            // Going through the property setter also raises the remove and move availability for
            // the new selection.
            SelectedAttribute = attributeModel;
        }

        /// <summary>
        /// Every property change on any attribute raises the event; the property name is not
        /// filtered.
        /// </summary>
        private void OnAttributePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyOfPropertyChange(() => CanNavigationMoveNext);
        }

        /// <summary>
        /// Needs a selected attribute, which CanRemoveAttribute requires before the command is
        /// enabled.
        /// </summary>
        public void RemoveAttribute()
        {
            // To remove the outward references we will want to clear the UseReferences flag.
            if (SelectedAttribute.Name == "OutwardReferences")
            {
                // The references attribute is removed through the flag, so the flag and the child
                // cannot disagree. UpdateReferences does the removal and clears the selection.
                UseReferences = false;
                return;
            }

            // Unsubscribing first stops the removed attribute from raising this view model's
            // notifications later.
            SelectedAttribute.PropertyChanged -= OnAttributePropertyChanged;
            Children.Remove(SelectedAttribute);
            SelectedAttribute = null;

            NotifyOfPropertyChange(() => CanNavigationMoveNext);
        }

        /// <summary>
        /// When the flag is on, appends a read-only OutwardReferences attribute whose type is the
        /// reference base entity. When the flag is off, finds that attribute by name, unsubscribes
        /// from it, clears the selection if it was selected, and removes it.
        /// </summary>
        private void UpdateReferences()
        {
            if (UseReferences)
            {
                var attribute = new EntityAttributeViewModel
                {
                    Name = "OutwardReferences",
                    Label = "References",
                    Description = "References",
                    DataType =
                        new()
                        {
                            Type = EntityAttributeDataType.Entity,
                            SelectTemplate = "alnevan_Reference.Reference",
                            Name = "alnevan_Reference.alnevan_ReferenceBase",
                            Label = "Reference (Entity)"
                        },
                    IsReadOnly = true
                };
                Children.Add(attribute);
                attribute.PropertyChanged += OnAttributePropertyChanged;
            }
            else
            {
                var attribute = GetChildren<EntityAttributeViewModel>().FirstOrDefault(a => a.Name == "OutwardReferences");
                attribute.PropertyChanged -= OnAttributePropertyChanged;

                // Clears the selection before removal so that SelectedAttribute never points at a
                // child that is gone.
                if (SelectedAttribute == attribute)
                {
                    SelectedAttribute = null;
                }
                Children.Remove(attribute);
            }

            NotifyOfPropertyChange(() => CanNavigationMoveNext);
        }

        /// <summary>
        /// Moves the selected child one position earlier, for example from index 3 to index 2. The
        /// selection stays the same, so the move availability is raised here by hand.
        /// </summary>
        public void MoveUp()
        {
            var index = Children.IndexOf(SelectedAttribute);
            Children.Move(index, index - 1);
            NotifyOfPropertyChange(() => CanMoveUp);
            NotifyOfPropertyChange(() => CanMoveDown);
        }

        /// <summary>
        /// Mirrors MoveUp, moving the selected child one position later, for example from index 2
        /// to index 3.
        /// </summary>
        public void MoveDown()
        {
            var index = Children.IndexOf(SelectedAttribute);
            Children.Move(index, index + 1);
            NotifyOfPropertyChange(() => CanMoveUp);
            NotifyOfPropertyChange(() => CanMoveDown);
        }

        bool IFinishNavigation.FinishNavigation()
        {
            return false;
        }

        bool IFinishNavigation.BeforeFinish()
        {
            return true;
        }

        /// <summary>
        /// Applies the collected data to the first ApplicationInfoViewModel under the ancestor
        /// navigation prompt; First throws if there is none. The steps run in this order: app
        /// settings, labels, references, the entity definition and table, one set of items per
        /// attribute, and then five fixed text attributes.
        /// </summary>
        void IFinishNavigation.Finish()
        {
            var applicationInfoModel = GetAncestorViewModel<NavigationPromptViewModel>().GetChildren<ApplicationInfoViewModel>().First();
            applicationInfoModel.App.ImportCultures = "alnevan_Core";
            applicationInfoModel.App.PermissionMode = AppPermissionMode.RevokeByDefault;

            // Add a label for the Entity Label and the Entity Description.
            applicationInfoModel.App.Labels.Add(new LabelViewModel(new Label{Key = $"{EntityName}Label", Value = EntityLabel}));
            // For the entity name "Maintenance", the keys are "MaintenanceLabel" and
            // "MaintenanceDescription"; the entity definition refers to them in brackets, as
            // "[MaintenanceLabel]".
            applicationInfoModel.App.Labels.Add(new LabelViewModel(new Label { Key = $"{EntityName}Description", Value = EntityDescription }));

            // Need to figure out the references needed by the entity definition.  Any attribute with a data type of Entity will need to have a reference.
            foreach (var attribute in GetChildren<EntityAttributeViewModel>())
            {
                // Only Entity-typed attributes with composite names lead to a reference. Unlike
                // the later loop, this loop includes OutwardReferences. The Any check adds each
                // app name once, even when several attributes point into the same app.
                if (attribute.DataType.Type == EntityAttributeDataType.Entity && ObjectNameHelper.IsCompositeName(attribute.DataType.Name))
                {
                    var referenceName = ObjectNameHelper.GetAppNameFromRefValue(attribute.DataType.Name);

                    if (!applicationInfoModel.App.References.Any(r => r.Name == referenceName))
                    {
                        applicationInfoModel.App.References.Add(new ReferenceViewModel(new AppRef { Ref = referenceName }));
                    }
                }
            }

            // Add an entitydef.  Having an entitydef requires a table to be added as well.

            var entityDef = new EntityDefViewModel(new EntityDef
                {
                    Name = EntityName,
                    Label = $"[{EntityName}Label]",
                    Description = $"[{EntityName}Description]",
                    IsConfigurable = IsConfigurable.ToBooleanType(),
                    OwnerDeleteDeactivatesOwnerChildren = BooleanType.True,
                    IsSearchable = BooleanType.True
                });
            // The entity definition is added before the attribute loop, which later appends
            // attributes and Deactivates entries to it.
            applicationInfoModel.App.EntityDefs.Children.Add(entityDef);

            // The table is tied to the entity definition by the composite of the app name and
            // EntityName.
            var table = new TableViewModel(new Table {EntityDefName = ObjectNameHelper.CreateCompositeObjectName(applicationInfoModel.App.Name, EntityName) });
            applicationInfoModel.App.DataStore.Tables.Add(table);
            
            foreach (var attribute in GetChildren<EntityAttributeViewModel>())
            {
                // OutwardReferences only adds a reference above; it gets no column, labels,
                // attribute or data tag.
                if (attribute.Name == "OutwardReferences")
                {
                    continue;
                }

                // Add an entity def attribute and datastore table column for each attribute
                table.Columns.Add(new ColumnViewModel(new Column { AttributeName = attribute.Name }));
                
                // For the attribute "Status" on "Maintenance", this writes the keys
                // "Maintenance_StatusLabel", "Maintenance_StatusLabelCaps" (with an upper-cased
                // value) and "Maintenance_StatusDescription".
                applicationInfoModel.App.Labels.Add(new LabelViewModel(new Label { Key = $"{EntityName}_{attribute.Name}Label", Value = attribute.Label }));
                applicationInfoModel.App.Labels.Add(new LabelViewModel(new Label { Key = $"{EntityName}_{attribute.Name}LabelCaps", Value = attribute.Label.ToUpper() }));
                applicationInfoModel.App.Labels.Add(new LabelViewModel(new Label { Key = $"{EntityName}_{attribute.Name}Description", Value = attribute.Description }));

                // Stays null for any data type other than Entity.
                string linkedEntityDefName = null;
                if (attribute.DataType.Type == EntityAttributeDataType.Entity)
                {
                    // A composite name is kept as it is; a plain name is qualified with this
                    // application's name, so it points at an entity in the same app.
                    linkedEntityDefName = ObjectNameHelper.IsCompositeName(attribute.DataType.Name) ? attribute.DataType.Name : ObjectNameHelper.CreateCompositeObjectName(applicationInfoModel.ApplicationName, attribute.DataType.Name);

                    if (attribute.DataType.ReferenceType == EntityReferenceType.Owner)
                    {
                        // The collection is created on the first owner-typed attribute; each such
                        // attribute then adds one Deactivate entry keyed by its own name.
                        if (entityDef.Resource.Deactivates == null)
                        {
                            entityDef.Resource.Deactivates = new DeactivateCollection("Deactivates");
                        }
                        entityDef.Resource.Deactivates.Add(new Deactivate().Path(attribute.Name).WithParent(true).WhenRemoved(true));
                    }
                }

                // The cardinality mapping sends OneToMany across unchanged and turns every other
                // value into OneToOne.
                var attributeViewModel = new AttributeViewModel(
                    new EntityDefAttribute
                    {
                        Name = attribute.Name,
                        Label = $"[{EntityName}_{attribute.Name}Label]",
                        Description = $"[{EntityName}_{attribute.Name}Description]",
                        DataType = attribute.DataType.Type,
                        LinkedEntityDefName = linkedEntityDefName,
                        IsConfigurable = attribute.IsConfigurable,
                        Cardinality = attribute.Cardinality == EntityAttributeViewModel.AttributeCardinality.OneToMany ? Cardinality.OneToMany : Cardinality.OneToOne,
                        ReferenceType = attribute.DataType.ReferenceType
                    });
                entityDef.Attributes.Add(attributeViewModel);

                // Add lookuplists for any attributes that are lookuplists
                var fieldLabelKey = $"{EntityName}_{attribute.Name}Label";
                // Each attribute gets a data tag, for example "Maintenance_Status", that shares
                // the attribute's label key and carries its required flag.
                applicationInfoModel.App.DataTags.Add(new DataTagViewModel(new DataTag
                    { Name = $"{EntityName}_{attribute.Name}", Label = $"[{fieldLabelKey}]", CultureLabelKey = fieldLabelKey, IsRequired = attribute.IsRequired.ToBooleanType() }));
                // A Lookup attribute also gets its own label pair and a lookup list named, for
                // example, "Maintenance_StatusLookup", and the attribute is linked to that list by
                // its composite name.
                if (attribute.DataType.Type == EntityAttributeDataType.Lookup)
                {
                    applicationInfoModel.App.Labels.Add(new LabelViewModel(new Label { Key = $"{EntityName}_{attribute.Name}LookupLabel", Value = attribute.Label }));
                    applicationInfoModel.App.Labels.Add(new LabelViewModel(new Label { Key = $"{EntityName}_{attribute.Name}LookupDescription", Value = attribute.Description }));
                    applicationInfoModel.App.LookupLists.Add(new LookupListViewModel(new LookupList { Name = $"{EntityName}_{attribute.Name}Lookup", Label = $"[{EntityName}_{attribute.Name}LookupLabel]", Description = $"[{EntityName}_{attribute.Name}LookupDescription]", ConfigurationDisabled = false}));
                    attributeViewModel.LookupListName = ObjectNameHelper.CreateCompositeObjectName(applicationInfoModel.ApplicationName, $"{EntityName}_{attribute.Name}Lookup");
                }
            }

            // Add the hub elements AppNameLabel, ShortLabel, and LongLabel
            var appNameLabelAttribute = new AttributeViewModel(new EntityDefAttribute { Name = "AppNameLabel", DataType = EntityAttributeDataType.Text, IsConfigurable = true});
            // These five text attributes come after the user's attributes. AppNameLabel defaults
            // to "[AppLabel]" and the other four default to the entity's label key.
            appNameLabelAttribute.DefaultValues.Add(new DefaultTextViewModel(new DefaultText("[AppLabel]")));
            entityDef.Attributes.Add(appNameLabelAttribute);

            var shortLabelAttribute = new AttributeViewModel(new EntityDefAttribute { Name = "ShortLabel", DataType = EntityAttributeDataType.Text, IsConfigurable = true });
            shortLabelAttribute.DefaultValues.Add(new DefaultTextViewModel(new DefaultText($"[{EntityName}Label]")));
            entityDef.Attributes.Add(shortLabelAttribute);

            var longLabelAttribute = new AttributeViewModel( new EntityDefAttribute { Name = "LongLabel", DataType = EntityAttributeDataType.Text, IsConfigurable = true });
            longLabelAttribute.DefaultValues.Add(new DefaultTextViewModel(new DefaultText($"[{EntityName}Label]")));
            entityDef.Attributes.Add(longLabelAttribute);

            var detailLabelAttribute = new AttributeViewModel(new EntityDefAttribute { Name = "DetailLabel", DataType = EntityAttributeDataType.Text, IsConfigurable = true });
            detailLabelAttribute.DefaultValues.Add(new DefaultTextViewModel(new DefaultText($"[{EntityName}Label]")));
            entityDef.Attributes.Add(detailLabelAttribute);

            var recycleBinLabelAttribute = new AttributeViewModel(new EntityDefAttribute { Name = "RecycleBinLabel", DataType = EntityAttributeDataType.Text, IsConfigurable = true });
            recycleBinLabelAttribute.DefaultValues.Add(new DefaultTextViewModel(new DefaultText($"[{EntityName}Label]")));
            entityDef.Attributes.Add(recycleBinLabelAttribute);
        }
    
        /// <summary>
        /// Writes the scalar values as attributes of one AddEntity element. Each IHandleXml child
        /// then appends its own content, so the XML follows the order of Children.
        /// </summary>
        public void Persist(XElement element)
        {
            var addEntity = new XElement("AddEntity");
            addEntity.AddAttribute("EntityName", EntityName);
            addEntity.AddAttribute("EntityLabel", EntityLabel);
            addEntity.AddAttribute("EntityDescription", EntityDescription);
            addEntity.AddAttribute("IsConfigurable", IsConfigurable);
            addEntity.AddAttribute("IsPrimary", IsPrimary);
            addEntity.AddAttribute("UseReferences", UseReferences);
            
            foreach (var elementHandler in GetChildren<IHandleXml>())
            {
                elementHandler.Persist(addEntity);
            }
            element.Add(addEntity);
        }

        /// <summary>
        /// Order matters here: EntityName is set before EntityLabel so that the label setter finds
        /// a name and does not replace it. The name setter throws if the stored name is empty or
        /// invalid.
        /// </summary>
        public void Hydrate(XElement element)
        {
            EntityName = element.GetString("EntityName");
            EntityLabel = element.GetString("EntityLabel");
            EntityDescription = element.GetString("EntityDescription");
            IsConfigurable = element.GetBool("IsConfigurable");
            IsPrimary = element.GetBool("IsPrimary", true);
            // The field is written directly, bypassing UpdateReferences, because the
            // OutwardReferences attribute is restored from the child elements below; the setter
            // would add a second one.
            _useReferences = element.GetBool("UseReferences");
            NotifyOfPropertyChange("UseReferences");

            // Only child elements named EntityAttribute are loaded; all others are ignored.
            Children.Clear();
            foreach (var elem in element.Elements())
            {
                if (elem.Name == "EntityAttribute")
                {
                    var attribute = new EntityAttributeViewModel();
                    attribute.Hydrate(elem);
                    // The references attribute's type is rebuilt from fixed values rather than
                    // taken from the XML, and this also sets PluralName.
                    if (attribute.Name == "OutwardReferences")
                    {
                        attribute.DataType = new EntityAttributeViewModel.DataTypeInfo
                        {
                            Type = EntityAttributeDataType.Entity,
                            SelectTemplate = "alnevan_Reference.Reference",
                            Name = "alnevan_Reference.alnevan_ReferenceBase",
                            Label = "Reference (Entity)",
                            PluralName = "References"
                        };
                    }
                    // Loaded attributes get the same change handler that AddAttribute
                    // attaches.
                    Children.Add(attribute);
                    attribute.PropertyChanged += OnAttributePropertyChanged;
                } 
            }
        }

        /// <summary>
        /// Runs a second pass after loading, forwarding the call to every attribute child.
        /// </summary>
        public void AllHydrated()
        {
            foreach (var attributeModel in GetChildren<EntityAttributeViewModel>())
            {
                attributeModel.AllHydrated();
            }
        }
    }
}
