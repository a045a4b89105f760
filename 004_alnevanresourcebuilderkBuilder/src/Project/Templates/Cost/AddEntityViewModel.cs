/*
 * A wizard page model that gathers one entity's name, label, description, flags and ordered
 * attribute list, and on finish writes that entity into the application model being built. Each
 * attribute is an EntityAttributeViewModel in Children and is subscribed to
 * OnAttributePropertyChanged, so any attribute edit re-raises CanNavigationMoveNext and the Next
 * button stays current. Finish reads ApplicationInfoViewModel and CostInfoViewModel from a
 * NavigationPromptViewModel ancestor. From them it adds labels, references, an entity definition,
 * a data table, data tags, lookup lists and an optional markup behavior. Persist and Hydrate
 * round-trip the page through an "AddEntity" XML element, and each attribute writes and reads its
 * own child element.
 */
namespace alnevan.resourcebuilder.kBuilder.Project.Templates.Cost
{
    using Caliburn.Micro;
    using alnevan.galnelio.entity;
    using alnevan.galnelio.utility;
    using alnevan.resourcebuilder.kBuilder.Core;
    using alnevan.resourcebuilder.kBuilder.Helpers;
    using alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.DataTagConfiguration.DataTag;
    using alnevan.resourcebuilder.kBuilder.Project.App.DataStore.Table;
    using alnevan.resourcebuilder.kBuilder.Project.App.DataStore.Table.Column;
    using alnevan.resourcebuilder.kBuilder.Project.App.EntityDef;
    using alnevan.resourcebuilder.kBuilder.Project.App.EntityDef.Attribute;
    using alnevan.resourcebuilder.kBuilder.Project.App.EntityDef.Attribute.Propagation;
    using alnevan.resourcebuilder.kBuilder.Project.App.EntityDef.Behavior;
    using alnevan.resourcebuilder.kBuilder.Project.App.EntityDef.ParentEntityDef;
    using alnevan.resourcebuilder.kBuilder.Project.App.Label;
    using alnevan.resourcebuilder.kBuilder.Project.App.LookupList;
    using alnevan.resourcebuilder.kBuilder.Project.App.Reference;
    using alnevan.resourcebuilder.kBuilder.Project.App.Shared;
    using alnevan.resourcebuilder.kBuilder.Shell;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using alnevan.galnelio.app;
    using alnevan.galnelio.common;
    using alnevan.galnelio.hub.behavior;
    using alnevan.galnelio.culture;
    using alnevan.galnelio.datastore;
    using alnevan.galnelio.entity.data.lookup;
    using alnevan.galnelio.entity.data.defaultvalue;
    using alnevan.galnelio.ui;

    /// <summary>
    /// Instances sort by Name, which is DisplayEntityName. A primary entity therefore sorts with
    /// its " (Primary)" suffix included.
    /// </summary>
    public class AddEntityViewModel : ViewModel, ICanNavigationMoveNext, IFinishNavigation, IHandleXml, IComparable<AddEntityViewModel>
    {
        private string _entityName = string.Empty;
        private bool _isPrimary;
        private bool _isCost;
        private bool _isVisible = true;
        private string _entityLabel = string.Empty;
        private string _entityDescription = string.Empty;
        private EntityType _entityType;
        private bool? _isConfigurable = true;
        private bool _useReferences;
        private EntityAttributeViewModel _selectedAttribute;
        /// <summary>
        /// Describes this entity as an Owner reference target for other entities' attributes. The
        /// EntityName and EntityLabel setters keep its Name, SelectTemplate and Label in step.
        /// </summary>
        private EntityAttributeViewModel.DataTypeInfo _dataTypeInfo = new EntityAttributeViewModel.DataTypeInfo { Type = EntityAttributeDataType.Reference, ReferenceType = EntityReferenceType.Owner };

        public AddEntityViewModel()
        {
        }

        /// <summary>
        /// Sets are ignored, and reads always return DisplayEntityName. A primary entity named
        /// "Invoice" reports "Invoice (Primary)".
        /// </summary>
        public override string Name
        {
            get
            {
                return DisplayEntityName;
            }
            set
            {
            }
        }

        public string DisplayEntityName
        {
            get
            {
                // An empty name shows as the placeholder "No Name" rather than a blank tab or list
                // entry.
                var name = string.IsNullOrEmpty(EntityName) ? "No Name" : EntityName;

                if (_isPrimary == true)
                {
                    return name + " (Primary)";
                }

                return name;
            }
        }

        public string EntityName
        {
            get
            {
                return _entityName;
            }
            set
            {
                // Null or empty input throws before sanitising. Any caller, including EntityLabel
                // and Hydrate, must supply a non-empty name.
                if (string.IsNullOrEmpty(value))
                {
                    throw new Exception("Invalid Entity Name");
                }
                // Spaces become underscores, and apostrophes and parentheses are dropped. For
                // example "Cost Item (old)" becomes "Cost_Item_(old)" and then "Cost_Item_old".
                var sanitisedName = value.Replace(' ', '_').Replace("'", string.Empty).Replace("(", string.Empty).Replace(")", string.Empty);
                // A sanitised name that fails validation is not stored in _entityName. The
                // change notifications still fire so the display text and the Next button are
                // refreshed before the exception reaches the binding.
                if (!Shell.ApplicationService.IsValidName(sanitisedName))
                {
                    this.NotifyOfPropertyChange("DisplayEntityName");
                    this.NotifyOfPropertyChange("CanNavigationMoveNext");
                    throw new Exception("Invalid Entity Name");
                }
                _entityName = sanitisedName;
                _dataTypeInfo.Name = _entityName;
                _dataTypeInfo.SelectTemplate = _entityName;
                // The reference label falls back to the name only while no explicit label exists,
                // e.g. "Cost_Item (Entity)". Once EntityLabel is set, its own setter owns that
                // label.
                if (string.IsNullOrEmpty(EntityLabel))
                {
                    var name = string.IsNullOrEmpty(EntityName) ? "No Name" : _entityName;
                    _dataTypeInfo.Label = name + " (Entity)";
                }
                // DisplayEntityName and CanNavigationMoveNext both derive from the name, so they
                // are raised with it.
                this.NotifyOfPropertyChange("EntityName");
                this.NotifyOfPropertyChange("DisplayEntityName");
                this.NotifyOfPropertyChange("CanNavigationMoveNext");
            }
        }

        public bool IsPrimary
        {
            get
            {
                return _isPrimary;
            }
            set
            {
                if (_isPrimary != value)
                {
                    _isPrimary = value;
                    this.NotifyOfPropertyChange("IsPrimary");
                    // IsItems reads _isPrimary, so bound views must re-query it too.
                    this.NotifyOfPropertyChange("IsItems");
                }
            }
        }

        public bool IsCost
        {
            get
            {
                return _isCost;
            }
            set
            {
                if (_isCost != value)
                {
                    _isCost = value;
                    this.NotifyOfPropertyChange("IsCost");
                    // IsItems reads _isCost, so it is raised alongside IsCost.
                    this.NotifyOfPropertyChange("IsItems");
                }
            }
        }

        /// <summary>
        /// Decides whether this entity acts as a cost item. Finish uses it to choose the CostItem
        /// parent definition over CostItemDocument.
        /// </summary>
        public bool IsItems
        {
            get
            {
                // A cost entity that is not primary is always treated as items, and no sibling
                // scan is needed.
                if (!_isPrimary && _isCost)
                {
                    return true;
                }
                else
                {
                    // Otherwise it scans every other entity under the AddEntitiesViewModel parent.
                    // It is true if any has a one-to-many Reference attribute whose data type name
                    // equals this EntityName. The parent must exist for this to work.
                    return this.GetParentViewModel<AddEntitiesViewModel>().GetChildren<AddEntityViewModel>().Where(e => !ReferenceEquals(e, this)).Any(e => e.GetChildren<EntityAttributeViewModel>().Any(a => a.DataType != null && a.DataType.Type == EntityAttributeDataType.Reference && a.Cardinality == EntityAttributeViewModel.AttributeCardinality.OneToMany && a.DataType.Name == EntityName));
                }
            }
        }

        public bool IsVisible
        {
            get
            {
                return _isVisible;
            }
            set
            {
                if (_isVisible != value)
                {
                    _isVisible = value;
                    this.NotifyOfPropertyChange("IsVisible");
                }
            }
        }

        /// <summary>
        /// Setting the label also seeds an empty EntityName and an empty EntityDescription from it.
        /// The name passes through the sanitising setter, so an empty label with an empty name
        /// throws there.
        /// </summary>
        public string EntityLabel
        {
            get
            {
                return _entityLabel;
            }
            set
            {
                // The field is stored before EntityName is seeded, so the EntityName setter sees a
                // non-empty label and leaves the reference label to the steps below.
                _entityLabel = value;
                if (string.IsNullOrEmpty(EntityName))
                {
                    EntityName = value;
                }
                if (string.IsNullOrEmpty(EntityDescription))
                {
                    EntityDescription = value;
                }
                _dataTypeInfo.Label = _entityLabel;
                // Example: label "Cost Item" gives DataTypeInfo.Label "Cost Item (Entity)". An
                // empty label falls back to the name, giving "Cost_Item (Entity)".
                if (string.IsNullOrEmpty(_dataTypeInfo.Label))
                {
                    var name = string.IsNullOrEmpty(EntityName) ? "No Name" : _entityName;
                    _dataTypeInfo.Label = name + " (Entity)";
                }
                else
                {
                    _dataTypeInfo.Label += " (Entity)";
                }
                this.NotifyOfPropertyChange("EntityLabel");
            }
        }

        public string EntityDescription
        {
            get
            {
                return _entityDescription;
            }
            set
            {
                _entityDescription = value;
                this.NotifyOfPropertyChange("EntityDescription");
            }
        }

        public EntityType EntityType
        {
            get
            {
                return _entityType;
            }
            set
            {
                if (_entityType != value)
                {
                    _entityType = value;
                    this.NotifyOfPropertyChange("EntityType");
                }
            }
        }

        /// <summary>
        /// Nullable so the view can show an indeterminate state. Finish converts it with
        /// ToBooleanType when building the entity definition.
        /// </summary>
        public bool? IsConfigurable
        {
            get
            {
                return _isConfigurable;
            }

            set
            {
                if (_isConfigurable != value)
                {
                    _isConfigurable = value;
                    this.NotifyOfPropertyChange("IsConfigurable");
                }
            }
        }

        public bool UseReferences
        {
            get
            {
                return _useReferences;
            }
            set
            {
                if (_useReferences != value)
                {
                    _useReferences = value;
                    // UpdateReferences runs after the field changes, because it branches on
                    // UseReferences to add or remove the OutwardReferences attribute.
                    UpdateReferences();
                    this.NotifyOfPropertyChange("UseReferences");
                }
            }
        }

        /// <summary>
        /// Changing the selection re-raises the three command guards, since each one depends on
        /// which attribute is selected.
        /// </summary>
        public EntityAttributeViewModel SelectedAttribute
        {
            get
            {
                return _selectedAttribute;
            }

            set
            {
                if (_selectedAttribute != value)
                {
                    _selectedAttribute = value;
                    this.NotifyOfPropertyChange("SelectedAttribute");
                    this.NotifyOfPropertyChange(() => this.CanRemoveAttribute);
                    this.NotifyOfPropertyChange(() => this.CanMoveUp);
                    this.NotifyOfPropertyChange(() => this.CanMoveDown);
                }
            }
        }

        public EntityAttributeViewModel.DataTypeInfo DataTypeInfo
        {
            get
            {
                return _dataTypeInfo;
            }
        }

        public bool CanMoveUp
        {
            get
            {
                // Only a selection that is not already first can move up.
                return SelectedAttribute != null && Children.IndexOf(SelectedAttribute) > 0;
            }
        }

        public bool CanMoveDown
        {
            get
            {
                // Only a selection that is not already last can move down.
                return SelectedAttribute != null && Children.IndexOf(SelectedAttribute) < Children.Count - 1;
            }
        }

        public bool CanRemoveAttribute
        {
            get
            {
                // With no selection there is nothing to remove, so the guard is false.
                return SelectedAttribute?.CanRemove ?? false;
            }
        }

        /// <summary>
        /// Next is allowed only if the name is non-empty and has no spaces, no two attribute
        /// children share a Name, and every child that is an ICanNavigationMoveNext allows it too.
        /// </summary>
        public bool CanNavigationMoveNext
        {
            get
            {
                if (string.IsNullOrEmpty(EntityName) || EntityName.Contains(" "))
                {
                    return false;
                }

                var names = new HashSet<string>();

                foreach (var canNavigationMoveNext in this.GetChildren<ICanNavigationMoveNext>())
                {
                    if (canNavigationMoveNext is EntityAttributeViewModel attribute)
                    {
                        // A duplicate name fails at its second occurrence. Two attributes both
                        // named "Amount" return false when the second one is reached.
                        if (names.Contains(attribute.Name))
                        {
                            return false;
                        }
                        names.Add(attribute.Name);
                    }
                    if (!canNavigationMoveNext.CanNavigationMoveNext)
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// The new attribute is subscribed and selected right away. Selecting it re-raises
        /// CanMoveUp, CanMoveDown and CanRemoveAttribute for the new last item.
        /// </summary>
        public void AddAttribute()
        {
            var attribute = new EntityAttributeViewModel();
            Children.Add(attribute);
            attribute.PropertyChanged += OnAttributePropertyChanged;
            this.NotifyOfPropertyChange<bool>(() => this.CanNavigationMoveNext);
            SelectedAttribute = attribute;
        }

        /// <summary>
        /// Any property change on any attribute relays here, because names and attribute validity
        /// both feed CanNavigationMoveNext.
        /// </summary>
        private void OnAttributePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            this.NotifyOfPropertyChange<bool>(() => this.CanNavigationMoveNext);
        }

        /// <summary>
        /// Expects a selection, as guarded by CanRemoveAttribute. The OutwardReferences attribute
        /// is not removed directly: clearing UseReferences removes it through UpdateReferences,
        /// which keeps the flag and the list in agreement.
        /// </summary>
        public void RemoveAttribute()
        {
            if (SelectedAttribute.Name == "OutwardReferences")
            {
                UseReferences = false;
                return;
            }

            // Unsubscribing before removal means a detached attribute no longer re-raises this
            // page's validation.
            SelectedAttribute.PropertyChanged -= OnAttributePropertyChanged;
            Children.Remove(SelectedAttribute);
            SelectedAttribute = null;
            this.NotifyOfPropertyChange<bool>(() => this.CanNavigationMoveNext);
        }

        /// <summary>
        /// Keeps the OutwardReferences attribute in Children matching UseReferences. Turning it on
        /// appends one. Turning it off removes the existing one, which must be present.
        /// </summary>
        private void UpdateReferences()
        {
            if (UseReferences)
            {
                var attribute = new EntityAttributeViewModel();
                attribute.Name = "OutwardReferences";
                attribute.Label = "References";
                attribute.Description = "References";
                attribute.DataType = new EntityAttributeViewModel.DataTypeInfo
                {
                    Type = EntityAttributeDataType.Reference,
                    SelectTemplate = "alnevan_Reference.Reference",
                    Name = "alnevan_Reference.alnevan_ReferenceBase",
                    Label = "Reference (Entity)"
                };
                // Read-only, with AddAttribute false. Finish therefore creates no labels or full
                // definition for it, and only builds an entity attribute if it has propagations.
                attribute.IsReadOnly = true;
                attribute.AddAttribute = false;
                Children.Add(attribute);
                attribute.PropertyChanged += OnAttributePropertyChanged;
            }
            else
            {
                var attribute = this.GetChildren<EntityAttributeViewModel>().FirstOrDefault(a => a.Name == "OutwardReferences");
                attribute.PropertyChanged -= OnAttributePropertyChanged;
                // The selection is cleared before removal so the command guards don't refer to a
                // detached attribute.
                if (SelectedAttribute == attribute)
                {
                    SelectedAttribute = null;
                }
                Children.Remove(attribute);
            }
            this.NotifyOfPropertyChange<bool>(() => this.CanNavigationMoveNext);
        }

        /// <summary>
        /// Callers rely on CanMoveUp. The order of Children is the order Finish uses for columns,
        /// data tags and entity attributes.
        /// </summary>
        public void MoveUp()
        {
            var index = Children.IndexOf(SelectedAttribute);
            Children.Move(index, index - 1);
            this.NotifyOfPropertyChange<bool>(() => this.CanMoveUp);
            this.NotifyOfPropertyChange<bool>(() => this.CanMoveDown);
        }

        /// <summary>
        /// Callers rely on CanMoveDown, since the index plus one must still be inside Children.
        /// </summary>
        public void MoveDown()
        {
            var index = Children.IndexOf(SelectedAttribute);
            Children.Move(index, index + 1);
            this.NotifyOfPropertyChange<bool>(() => this.CanMoveUp);
            this.NotifyOfPropertyChange<bool>(() => this.CanMoveDown);
        }

        /// <summary>
        /// Writes the fields directly. This skips the setters' validation and notifications and
        /// leaves DataTypeInfo unchanged.
        /// </summary>
        public void ClearName()
        {
            _entityDescription = null;
            _entityLabel = null;
            _entityName = null;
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
        /// Expects the ancestor prompt to hold both an ApplicationInfoViewModel and a
        /// CostInfoViewModel, since First throws when either is missing. Every addition lands in
        /// the application model shared by all wizard pages.
        /// </summary>
        void IFinishNavigation.Finish()
        {
            var application = this.GetAncestorViewModel<NavigationPromptViewModel>(int.MaxValue).GetChildren<ApplicationInfoViewModel>().First();
            var costInfoViewModel = this.GetAncestorViewModel<NavigationPromptViewModel>(int.MaxValue).GetChildren<CostInfoViewModel>().First();
            application.App.ImportCultures = "alnevan_Core";
            application.App.PermissionMode = AppPermissionMode.RevokeByDefault;
            // Label keys are the entity name plus a suffix, e.g. "Cost_ItemLabel" and
            // "Cost_ItemDescription". The entity definition below refers to them as
            // "[Cost_ItemLabel]".
            application.App.Labels.Add(new LabelViewModel(new Label { Key = (EntityName + "Label"), Value = EntityLabel }));
            application.App.Labels.Add(new LabelViewModel(new Label { Key = (EntityName + "Description"), Value = EntityDescription }));

            // Each reference attribute whose type name is composite needs its owning app as an
            // application reference. The Any check keeps one reference per app name when several
            // attributes share it.
            foreach (var childEntityAttribute in GetChildren<EntityAttributeViewModel>())
            {
                if (childEntityAttribute.DataType.Type == EntityAttributeDataType.Reference && ObjectNameHelper.IsCompositeName(childEntityAttribute.DataType.Name))
                {
                    var referenceName = ObjectNameHelper.GetAppNameFromRefValue(childEntityAttribute.DataType.Name);
                    if (!application.App.References.Any(r => r.Name == referenceName))
                    {
                        application.App.References.Add(new ReferenceViewModel(new AppRef { Ref = referenceName }));
                    }
                }
            }

            // Owner deletion deactivating owner children and searchability are set on for every
            // entity built here, whatever the wizard choices.
            var entityDefViewModel = new EntityDefViewModel(new EntityDef
            {
                Name = EntityName,
                Label = "[" + EntityName + "Label]",
                Description = "[" + EntityName + "Description]",
                IsConfigurable = _isConfigurable.ToBooleanType(),
                EntityType = EntityType,
                OwnerDeleteDeactivatesOwnerChildren = BooleanType.True,
                IsSearchable = BooleanType.True
            });
            application.App.EntityDefs.Children.Add(entityDefViewModel);

            if (IsCost)
            {
                // IsItems selects the parent definition, CostItem for item entities and
                // CostItemDocument otherwise.
                entityDefViewModel.ParentEntityDefs.Add(new ParentEntityDefViewModel(new ParentEntityDef { Name = IsItems ? "alnevan_Cost.CostItem" : "alnevan_Cost.CostItemDocument" }));
            }

            if (costInfoViewModel.UseCalculationTemplates)
            {
                // Only when calculation templates are chosen does the entity get a Cost markup
                // behavior. It is wired to the Items, Markups, CalculationTemplate and
                // SummaryGroups paths.
                var behaviors = new BehaviorsViewModel(new Behaviors("Behaviors"));
                behaviors.DisplayName = "Behaviors";
                entityDefViewModel.Behaviors = behaviors;
                entityDefViewModel.Behaviors.PersistBehaviors.Add(new MarkupBehaviorViewModel(new MarkupBehavior().Name("Cost").Enabled(true).ItemsPath("Items").MarkupsPath("Markups").CalculationTemplate("CalculationTemplate").SummaryPath("SummaryGroups")));
            }

            // The table is bound to the entity by a composite name built from the application name
            // and EntityName.
            var tableViewModel = new TableViewModel(new Table { EntityDefName = ObjectNameHelper.CreateCompositeObjectName(application.App.Name, EntityName) });
            application.App.DataStore.Tables.Add(tableViewModel);

            // Every attribute, custom or not, gets a table column and a data tag. Whether it gets
            // labels and a full attribute definition depends on AddAttribute.
            foreach (var childEntityAttribute in GetChildren<EntityAttributeViewModel>())
            {
                tableViewModel.Columns.Add(new ColumnViewModel(new Column { AttributeName = childEntityAttribute.Name }));

                // The default key is entity, attribute and "Label", e.g. "Cost_Item_AmountLabel".
                // An attribute not added by the user may supply OverrideLabel to reuse an existing
                // key instead.
                var labelKey = EntityName + "_" + childEntityAttribute.Name + "Label";
                if (!childEntityAttribute.AddAttribute && !string.IsNullOrEmpty(childEntityAttribute.OverrideLabel))
                {
                    labelKey = childEntityAttribute.OverrideLabel;
                }
                application.App.DataTags.Add(new DataTagViewModel(new DataTag { Name = (EntityName + "_" + childEntityAttribute.Name), Label = "[" + labelKey + "]", CultureLabelKey = labelKey, IsRequired = childEntityAttribute.IsRequired.ToBooleanType() }));

                // Attributes with AddAttribute false get an entity attribute only when they carry
                // propagations. It holds just name, type, linked entity and propagation paths.
                if (!childEntityAttribute.AddAttribute)
                {
                    if (childEntityAttribute.Propagations.Count > 0)
                    {
                        string referenceEntity = null;
                        if (childEntityAttribute.DataType.Type == EntityAttributeDataType.Reference)
                        {
                            // A composite type name is used as is. A bare name is prefixed with
                            // this application's name so it resolves to an entity defined in the
                            // same app.
                            referenceEntity = ObjectNameHelper.IsCompositeName(childEntityAttribute.DataType.Name) ? childEntityAttribute.DataType.Name : ObjectNameHelper.CreateCompositeObjectName(application.ApplicationName, childEntityAttribute.DataType.Name);
                        }

                        var entityDefAttribute = new EntityDefAttribute { Name = childEntityAttribute.Name, DataType = childEntityAttribute.DataType.Type, LinkedEntityDefName = referenceEntity };
                        entityDefAttribute.Prepare();
                        entityDefAttribute.AttributePropagations.AddRange(childEntityAttribute.Propagations.Select(p => new Propagation().Path(p)));
                        entityDefViewModel.Attributes.Add(new AttributeViewModel(entityDefAttribute));
                    }
                }
                else
                {
                    // Added attributes get three labels keyed from entity and attribute names: the
                    // label, an upper-case copy for the "LabelCaps" key, and a description.
                    application.App.Labels.Add(new LabelViewModel(new Label { Key = (EntityName + "_" + childEntityAttribute.Name + "Label"), Value = childEntityAttribute.Label }));
                    application.App.Labels.Add(new LabelViewModel(new Label { Key = (EntityName + "_" + childEntityAttribute.Name + "LabelCaps"), Value = childEntityAttribute.Label.ToUpper() }));
                    application.App.Labels.Add(new LabelViewModel(new Label { Key = (EntityName + "_" + childEntityAttribute.Name + "Description"), Value = childEntityAttribute.Description }));

                    string referenceEntity = null;
                    if (childEntityAttribute.DataType.Type == EntityAttributeDataType.Reference)
                    {
                        referenceEntity = ObjectNameHelper.IsCompositeName(childEntityAttribute.DataType.Name) ? childEntityAttribute.DataType.Name : ObjectNameHelper.CreateCompositeObjectName(application.ApplicationName, childEntityAttribute.DataType.Name);
                        // An Owner reference adds a Deactivate entry on the attribute's path. The
                        // Deactivates collection is created on first need and then shared by later
                        // owner attributes.
                        if (childEntityAttribute.DataType.ReferenceType == EntityReferenceType.Owner)
                        {
                            if (entityDefViewModel.Resource.Deactivates == null)
                            {
                                entityDefViewModel.Resource.Deactivates = new DeactivateCollection("Deactivates");
                            }
                            entityDefViewModel.Resource.Deactivates.Add(new Deactivate().Path(childEntityAttribute.Name).WithParent(true).WhenRemoved(true));
                        }
                    }

                    var attributeViewModel = new AttributeViewModel(new EntityDefAttribute
                    {
                        Name = childEntityAttribute.Name,
                        Label = $"[{EntityName}_{childEntityAttribute.Name}Label]",
                        Description = $"[{EntityName}_{childEntityAttribute.Name}Description]",
                        DataType = childEntityAttribute.DataType.Type,
                        LinkedEntityDefName = referenceEntity,
                        IsConfigurable = childEntityAttribute.IsConfigurable,
                        Cardinality = ((int)childEntityAttribute.Cardinality == 0) ? Cardinality.OneToOne : Cardinality.OneToMany,
                        ReferenceType = childEntityAttribute.DataType.ReferenceType
                    });
                    entityDefViewModel.Attributes.Add(attributeViewModel);
                    foreach (var childPropagation in childEntityAttribute.Propagations)
                    {
                        attributeViewModel.Propagations.Add(new PropagationViewModel(new Propagation().Path(childPropagation)));
                    }

                    // Variant attributes get their own lookup list named entity_attribute plus
                    // "Lookup", with matching labels. The attribute points at that list through
                    // its composite name.
                    if (childEntityAttribute.DataType.Type == EntityAttributeDataType.Variant)
                    {
                        application.App.Labels.Add(new LabelViewModel(new Label { Key = (EntityName + "_" + childEntityAttribute.Name + "LookupLabel"), Value = childEntityAttribute.Label }));
                        application.App.Labels.Add(new LabelViewModel(new Label { Key = (EntityName + "_" + childEntityAttribute.Name + "LookupDescription"), Value = childEntityAttribute.Description }));
                        application.App.LookupLists.Add(new LookupListViewModel(new LookupList { Name = EntityName + "_" + childEntityAttribute.Name + "Lookup", Label = $"[{EntityName}_{childEntityAttribute.Name}LookupLabel]", Description = $"[{EntityName}_{childEntityAttribute.Name}LookupDescription]", ConfigurationDisabled = false }));
                        attributeViewModel.LookupListName = ObjectNameHelper.CreateCompositeObjectName(application.ApplicationName, EntityName + "_" + childEntityAttribute.Name + "Lookup");
                    }
                }
            }

            // Five text attributes are appended after the user's attributes. AppNameLabel defaults
            // to "[AppLabel]", and the four display labels default to this entity's label key.
            var appNameLabelAttribute = new AttributeViewModel(new EntityDefAttribute { Name = "AppNameLabel", DataType = EntityAttributeDataType.Text, IsConfigurable = true });
            appNameLabelAttribute.DefaultValues.Add(new DefaultTextViewModel(new DefaultText("[AppLabel]")));
            entityDefViewModel.Attributes.Add(appNameLabelAttribute);
            var shortLabelAttribute = new AttributeViewModel(new EntityDefAttribute { Name = "ShortLabel", DataType = EntityAttributeDataType.Text, IsConfigurable = true });
            shortLabelAttribute.DefaultValues.Add(new DefaultTextViewModel(new DefaultText("[" + EntityName + "Label]")));
            entityDefViewModel.Attributes.Add(shortLabelAttribute);
            var longLabelAttribute = new AttributeViewModel(new EntityDefAttribute { Name = "LongLabel", DataType = EntityAttributeDataType.Text, IsConfigurable = true });
            longLabelAttribute.DefaultValues.Add(new DefaultTextViewModel(new DefaultText("[" + EntityName + "Label]")));
            entityDefViewModel.Attributes.Add(longLabelAttribute);
            var detailLabelAttribute = new AttributeViewModel(new EntityDefAttribute { Name = "DetailLabel", DataType = EntityAttributeDataType.Text, IsConfigurable = true });
            detailLabelAttribute.DefaultValues.Add(new DefaultTextViewModel(new DefaultText("[" + EntityName + "Label]")));
            entityDefViewModel.Attributes.Add(detailLabelAttribute);
            var recycleBinLabelAttribute = new AttributeViewModel(new EntityDefAttribute { Name = "RecycleBinLabel", DataType = EntityAttributeDataType.Text, IsConfigurable = true });
            recycleBinLabelAttribute.DefaultValues.Add(new DefaultTextViewModel(new DefaultText("[" + EntityName + "Label]")));
            entityDefViewModel.Attributes.Add(recycleBinLabelAttribute);
        }

        /// <summary>
        /// Writes the page's fields as attributes on a new "AddEntity" element. Each IHandleXml
        /// child then writes into that element, which is added to the parent last.
        /// </summary>
        public void Persist(XElement element)
        {
            var child = new XElement("AddEntity");
            child.AddAttribute("EntityName", EntityName);
            child.AddAttribute("EntityLabel", EntityLabel);
            child.AddAttribute("EntityDescription", EntityDescription);
            child.AddAttribute("IsConfigurable", IsConfigurable);
            child.AddAttribute("IsPrimary", IsPrimary);
            child.AddAttribute("UseReferences", UseReferences);
            child.AddAttribute("IsCost", IsCost);
            child.AddAttribute("IsVisible", IsVisible);
            child.AddAttribute("EntityType", EntityType);

            foreach (var handleXml in GetChildren<IHandleXml>())
            {
                handleXml.Persist(child);
            }

            element.Add(child);
        }

        /// <summary>
        /// Order matters: EntityName is set before EntityLabel, so the label setter finds a name
        /// and leaves it unchanged. The stored description then replaces any value the label setter
        /// seeded. IsPrimary defaults to true and IsConfigurable to false when absent.
        /// </summary>
        public void Hydrate(XElement element)
        {
            EntityName = element.GetString("EntityName", string.Empty);
            EntityLabel = element.GetString("EntityLabel", string.Empty);
            EntityDescription = element.GetString("EntityDescription", string.Empty);
            IsConfigurable = element.GetBool("IsConfigurable", false);
            IsPrimary = element.GetBool("IsPrimary", true);
            IsCost = element.GetBool("IsCost", false);
            IsVisible = element.GetBool("IsVisible", true);
            EntityType = element.GetEnum<EntityType>("EntityType", EntityType.Default);
            // The field is written directly so UpdateReferences does not run. Any
            // OutwardReferences attribute is rebuilt from the stored EntityAttribute elements
            // below instead.
            _useReferences = element.GetBool("UseReferences", false);
            this.NotifyOfPropertyChange("UseReferences");

            // Existing children are dropped first, so hydrating rebuilds the attribute list purely
            // from the XML, in stored order.
            Children.Clear();
            foreach (var child in element.Elements())
            {
                if (child.Name == "EntityAttribute")
                {
                    var attribute = new EntityAttributeViewModel();
                    attribute.Hydrate(child);
                    // A loaded OutwardReferences attribute has its data type reset to the fixed
                    // reference description, with the plural name "References" added.
                    if (attribute.Name == "OutwardReferences")
                    {
                        attribute.DataType = new EntityAttributeViewModel.DataTypeInfo
                        {
                            Type = EntityAttributeDataType.Reference,
                            SelectTemplate = "alnevan_Reference.Reference",
                            Name = "alnevan_Reference.alnevan_ReferenceBase",
                            Label = "Reference (Entity)",
                            PluralName = "References"
                        };
                    }
                    // Loaded attributes are subscribed to OnAttributePropertyChanged, like
                    // those added through AddAttribute or UpdateReferences.
                    Children.Add(attribute);
                    attribute.PropertyChanged += OnAttributePropertyChanged;
                }
            }
        }

        /// <summary>
        /// Passes the post-load step to each attribute after the whole document is hydrated. Work
        /// that needs other entities already present can then run there.
        /// </summary>
        public void AllHydrated()
        {
            foreach (var child in this.GetChildren<EntityAttributeViewModel>())
            {
                child.AllHydrated();
            }
        }

        /// <summary>
        /// Compares display names with string.CompareTo, so the " (Primary)" suffix takes part in
        /// ordering. A null other throws.
        /// </summary>
        int IComparable<AddEntityViewModel>.CompareTo(AddEntityViewModel other)
        {
            return this.Name.CompareTo(other.Name);
        }
    }
}
