/*
 * Edits one entity: its name, label, description, flags and an ordered list of attribute rows that
 * can be added, removed and moved. _dataTypeInfo describes this entity as a Link reference data
 * type whose name, select template and label follow EntityName and EntityLabel. Finish writes the
 * entity into the application found through the NavigationPromptViewModel ancestor: labels, app
 * references, an entity definition with its attributes, data tags, lookup lists, a write data
 * source and a select template. Persist and Hydrate round-trip the entity as an AddEntity element
 * with EntityAttribute children, and UseReferences adds or removes the special OutwardReferences
 * row.
 */
using alnevan.galnelio.condition;
using alnevan.galnelio.culture;
using alnevan.galnelio.data;
using alnevan.galnelio.datasource;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.data.lookup;
using alnevan.galnelio.parameter;
using alnevan.galnelio.ui;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Core.Dynamic;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Project.App.Reference;
using alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.DataTagConfiguration.DataTag;
using alnevan.resourcebuilder.kBuilder.Project.App.DataSource;
using alnevan.resourcebuilder.kBuilder.Project.App.EntityDef;
using alnevan.resourcebuilder.kBuilder.Project.App.EntityDef.Attribute;
using alnevan.resourcebuilder.kBuilder.Project.App.Label;
using alnevan.resourcebuilder.kBuilder.Project.App.LookupList;
using alnevan.resourcebuilder.kBuilder.Project.App.SelectTemplate;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.Conditional;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.Parameter;
using alnevan.resourcebuilder.kBuilder.Shell;
using alnevan.galnelio.utility;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;

namespace alnevan.resourcebuilder.kBuilder.Project.Templates.Legacy
{
    public class AddEntityViewModel : ViewModel,
        ICanNavigationMoveNext,
        IFinishNavigation,
        IHandleXml
    {
        /// <summary>
        /// Starts empty; because the EntityName setter rejects empty values, it stays empty only
        /// until the first assignment.
        /// </summary>
        private string _entityName = string.Empty;
        private string _entityLabel = string.Empty;
        private string _entityDescription = string.Empty;
        private bool _isPrimary;
        /// <summary>
        /// Null is a third state here; Finish converts it with ToBooleanType, while Hydrate sets
        /// false when nothing is stored.
        /// </summary>
        private bool? _isConfigurable;
        private bool _useReferences;
        private EntityAttributeViewModel _selectedAttribute;

        /// <summary>
        /// Type and ReferenceType are fixed; Name, SelectTemplate and Label are filled in by the
        /// EntityName and EntityLabel setters.
        /// </summary>
        private EntityAttributeViewModel.DataTypeInfo _dataTypeInfo = new EntityAttributeViewModel.DataTypeInfo()
        {
            Type = EntityAttributeDataType.Reference,
            ReferenceType = EntityReferenceType.Link
        };

        public override string Name
        {
            get { return "Add Entity"; }
            set { }
        }

        /// <summary>
        /// For example, "Order" marked primary shows as "Order (Primary)".
        /// </summary>
        public string DisplayEntityName
        {
            get { return IsPrimary ? EntityName + " (Primary)" : EntityName; }
        }

        public string EntityName
        {
            get { return _entityName; }
            set
            {
                // A null or empty name throws; spaces become underscores, so "Sales Order" is
                // stored as "Sales_Order".
                if (string.IsNullOrEmpty(value))
                {
                    throw new System.Exception("Invalid Entity Name");
                }

                _entityName = value.Replace(' ', '_');
                _dataTypeInfo.Name = _entityName;
                _dataTypeInfo.SelectTemplate = _entityName;

                // The data-type label follows the name only while no label is set: name "Order"
                // with an empty label gives "Order (Entity)".
                if (string.IsNullOrEmpty(EntityLabel))
                {
                    _dataTypeInfo.Label = _entityName + " (Entity)";
                }


                DirtyNotifyOfPropertyChange(() => EntityName);

                NotifyOfPropertyChange(() => DisplayEntityName);
                // The parent listens to PropertyChanged, so this also refreshes its CanAddEntity
                // and navigation state.
                NotifyOfPropertyChange(() => CanNavigationMoveNext);
            }
        }

        public bool IsPrimary
        {
            get { return _isPrimary; }
            set
            {
                // Only a real change marks the entity dirty.
                if (_isPrimary != value)
                {
                    _isPrimary = value;
                    DirtyNotifyOfPropertyChange(() => IsPrimary);
                }
            }
        }

        public string EntityLabel
        {
            get { return _entityLabel; }
            set
            {
                _entityLabel = value;
                _dataTypeInfo.Label = _entityLabel;
                // An empty label falls back to the name, and " (Entity)" is always appended: label
                // "Sales order" gives "Sales order (Entity)", and an empty label with name "Order"
                // gives "Order (Entity)".
                if (string.IsNullOrEmpty(_dataTypeInfo.Label))
                {
                    _dataTypeInfo.Label = EntityName;
                }
                _dataTypeInfo.Label += " (Entity)";
                DirtyNotifyOfPropertyChange(() => EntityLabel);
            }
        }

        public string EntityDescription
        {
            get { return _entityDescription; }
            set
            {
                _entityDescription = value;
                DirtyNotifyOfPropertyChange(() => EntityDescription);
            }
        }

        public bool? IsConfigurable
        {
            get { return _isConfigurable; }
            set
            {
                if (_isConfigurable != value)
                {
                    _isConfigurable = value;
                    DirtyNotifyOfPropertyChange(() => IsConfigurable);
                }
            }
        }

        public bool UseReferences
        {
            get { return _useReferences; }
            set
            {
                // Only a real change calls UpdateReferences, so switching from false to true adds
                // the OutwardReferences row once, and switching back removes it.
                if (_useReferences != value)
                {
                    _useReferences = value;
                    UpdateReferences();
                    DirtyNotifyOfPropertyChange(() => UseReferences);
                }
            }
        }

        public EntityAttributeViewModel SelectedAttribute
        {
            get { return _selectedAttribute; }
            set
            {
                // The selection decides whether the remove and move commands are enabled, so all
                // three are refreshed.
                if (_selectedAttribute != value)
                {
                    _selectedAttribute = value;
                    DirtyNotifyOfPropertyChange(() => SelectedAttribute);
                    NotifyOfPropertyChange(() => CanRemoveAttribute);
                    NotifyOfPropertyChange(() => CanMoveUp);
                    NotifyOfPropertyChange(() => CanMoveDown);
                }
            }
        }

        /// <summary>
        /// Returns the live instance that the name and label setters keep changing.
        /// </summary>
        public EntityAttributeViewModel.DataTypeInfo DataTypeInfo
        {
            get { return _dataTypeInfo; }
        }

        public bool CanMoveUp
        {
            // With three attributes, the row at index 0 cannot move up and the row at index 2
            // cannot move down.
            get { return SelectedAttribute != null && Children.IndexOf(SelectedAttribute) > 0; }
        }

        public bool CanMoveDown
        {
            get { return SelectedAttribute != null && Children.IndexOf(SelectedAttribute) < Children.Count - 1; }
        }

        public bool CanRemoveAttribute
        {
            get { return SelectedAttribute != null; }
        }

        /// <summary>
        /// Returns false for an empty name, a name containing a space, two attributes with the same
        /// Name (a case-sensitive match, caught at the second "Code"), or any child that refuses to
        /// move on.
        /// </summary>
        public bool CanNavigationMoveNext
        {
            get
            {
                if (string.IsNullOrEmpty(EntityName) || EntityName.Contains(" "))
                {
                    return false;
                }

                var names = new System.Collections.Generic.HashSet<string>();

                foreach (var child in this.GetChildren<ICanNavigationMoveNext>())
                {
                    var attribute = child as EntityAttributeViewModel;
                    if (attribute != null)
                    {
                        if (names.Contains(attribute.Name))
                        {
                            return false;
                        }
                        names.Add(attribute.Name);
                    }

                    if (child.CanNavigationMoveNext == false)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// The new row is appended and subscribed, so renaming it rechecks for duplicate names.
        /// </summary>
        public void AddAttribute()
        {
            var attribute = new EntityAttributeViewModel();
            Children.Add(attribute);
            attribute.PropertyChanged += OnAttributePropertyChanged;
            NotifyOfPropertyChange(() => CanNavigationMoveNext);
        }

        private void OnAttributePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyOfPropertyChange(() => CanNavigationMoveNext);
        }

        public void RemoveAttribute()
        {
            // Removing OutwardReferences goes through UseReferences, so the flag and the row stay
            // in step; UpdateReferences then removes the row. A selected attribute is expected,
            // which CanRemoveAttribute reports.
            if (SelectedAttribute.Name == "OutwardReferences")
            {
                UseReferences = false;
                return;
            }

            SelectedAttribute.PropertyChanged -= OnAttributePropertyChanged;
            Children.Remove(SelectedAttribute);
            SelectedAttribute = null;

            NotifyOfPropertyChange(() => CanNavigationMoveNext);
        }

        private void UpdateReferences()
        {
            // Turning references on appends a fixed, read-only OutwardReferences row whose data
            // type points at composite reference names; turning them off finds that row by name,
            // detaches it, clears the selection if the row was selected, and removes it.
            if (UseReferences)
            {
                var attribute = new EntityAttributeViewModel();
                attribute.Name = "OutwardReferences";
                attribute.Label = "References";
                attribute.Description = "References";
                attribute.DataType = new EntityAttributeViewModel.DataTypeInfo()
                {
                    Type = EntityAttributeDataType.Reference,
                    SelectTemplate = "alnevan_Reference.Reference",
                    Name = "alnevan_Reference.alnevan_ReferenceBase",
                    Label = "Reference (Entity)"
                };
                attribute.IsReadOnly = true;
                Children.Add(attribute);
                attribute.PropertyChanged += OnAttributePropertyChanged;
            }
            else
            {
                var attribute = this.GetChildren<EntityAttributeViewModel>().FirstOrDefault(a => a.Name == "OutwardReferences");
                attribute.PropertyChanged -= OnAttributePropertyChanged;
                if (SelectedAttribute == attribute)
                {
                    SelectedAttribute = null;
                }
                Children.Remove(attribute);
            }
            NotifyOfPropertyChange(() => CanNavigationMoveNext);
        }

        /// <summary>
        /// Moves the selected row one place; CanMoveUp keeps index - 1 from going below zero.
        /// </summary>
        public void MoveUp()
        {
            var index = Children.IndexOf(SelectedAttribute);
            Children.Move(index, index - 1);
            NotifyOfPropertyChange(() => CanMoveUp);
            NotifyOfPropertyChange(() => CanMoveDown);
        }

        public void MoveDown()
        {
            var index = Children.IndexOf(SelectedAttribute);
            // CanMoveDown keeps index + 1 within the list.
            Children.Move(index, index + 1);
            NotifyOfPropertyChange(() => CanMoveUp);
            NotifyOfPropertyChange(() => CanMoveDown);
        }

        bool IFinishNavigation.FinishNavigation()
        {
            return false;
        }

        /// <summary>
        /// An entity imposes no check of its own, so the parent's BeforeFinish never stops at an
        /// entity.
        /// </summary>
        bool IFinishNavigation.BeforeFinish()
        {
            return true;
        }

        void IFinishNavigation.Finish()
        {
            // The application is the first ApplicationInfoViewModel child of the nearest
            // NavigationPromptViewModel; First throws if there is none. Every entity's Finish
            // writes the same ImportCultures and PermissionMode values.
            var app = this.GetAncestorViewModel<NavigationPromptViewModel>().GetChildren<ApplicationInfoViewModel>().First();

            app.App.ImportCultures = "alnevan_Core";
            app.App.PermissionMode = alnevan.galnelio.app.AppPermissionMode.Ignore;
            // Label keys combine the entity name with a suffix, and the definition below refers to
            // them in brackets: entity "Order" gets key "OrderLabel", which the definition uses as
            // "[OrderLabel]".
            app.App.Labels.Add(new LabelViewModel(new Label() { Key = EntityName + "Label", Value = EntityLabel }));
            app.App.Labels.Add(new LabelViewModel(new Label() { Key = EntityName + "Description", Value = EntityDescription }));

            foreach (var attribute in this.GetChildren<EntityAttributeViewModel>())
            {
                if (attribute.DataType.Type == EntityAttributeDataType.Reference)
                {
                    // Only reference attributes with a composite target name add an app reference,
                    // one per attribute, built from the application part of that name; the list is
                    // not checked for duplicates here.
                    if (ObjectNameHelper.IsCompositeName(attribute.DataType.Name))
                    {
                        app.App.References.Add(new ReferenceViewModel(new alnevan.galnelio.app.AppRef()
                        {
                            Ref = ObjectNameHelper.GetAppNameFromRefValue(attribute.DataType.Name),
                        }));
                    }
                }
            }

            // The definition is added to the application first and receives its attributes in the
            // next loop.
            var entityDef = new EntityDefViewModel(new EntityDef()
            {
                Name = EntityName,
                Label = "[" + EntityName + "Label]",
                Description = "[" + EntityName + "Description]",
                IsConfigurable = IsConfigurable.ToBooleanType(),
                OwnerDeleteDeactivatesOwnerChildren = alnevan.galnelio.common.BooleanType.True,
            });

            app.App.EntityDefs.Children.Add(entityDef);

            foreach (var attribute in this.GetChildren<EntityAttributeViewModel>())
            {
                if (attribute.Name == "OutwardReferences")
                {
                    // OutwardReferences gets no labels, definition or data tag of its own; the
                    // loop moves on to the next row.
                    continue;
                }

                // Each attribute gets three labels keyed on entity and attribute name: "Order"
                // with "Total" gives "Order_TotalLabel", "Order_TotalLabelCaps" (the label
                // upper-cased) and "Order_TotalDescription".
                app.App.Labels.Add(new LabelViewModel(new Label() { Key = EntityName + "_" + attribute.Name + "Label", Value = attribute.Label }));
                app.App.Labels.Add(new LabelViewModel(new Label() { Key = EntityName + "_" + attribute.Name + "LabelCaps", Value = attribute.Label.ToUpper() }));
                app.App.Labels.Add(new LabelViewModel(new Label() { Key = EntityName + "_" + attribute.Name + "Description", Value = attribute.Description }));

                // LinkedEntityDefName keeps a composite data-type name as it is and prefixes a
                // plain name with this application's name; it is set for every attribute, whatever
                // its type.
                entityDef.Attributes.Add(new AttributeViewModel(new EntityDefAttribute()
                {
                    Name = attribute.Name,
                    Label = string.Format("[{0}_{1}Label]", EntityName, attribute.Name),
                    Description = string.Format("[{0}_{1}Description]", EntityName, attribute.Name),
                    DataType = attribute.DataType.Type,
                    LinkedEntityDefName = ObjectNameHelper.IsCompositeName(attribute.DataType.Name) ? attribute.DataType.Name : ObjectNameHelper.CreateCompositeObjectName(app.ApplicationName, attribute.DataType.Name),
                    IsConfigurable = attribute.IsConfigurable,
                    IsRequired = attribute.IsRequired,
                    Cardinality = attribute.Cardinality,
                    ReferenceType = attribute.DataType.ReferenceType
                }));

                // The data tag reuses the attribute's label key as its culture key.
                var label = EntityName + "_" + attribute.Name + "Label";
                app.App.DataTags.Add(new DataTagViewModel(new DataTag()
                {
                    Name = EntityName + "_" + attribute.Name,
                    Label = "[" + label + "]",
                    CultureLabelKey = label,
                }));

                // Lookup attributes also get a list named "<Attribute>Lookup"; its label keys use
                // only the attribute name, so two entities with the same attribute name produce
                // the same keys.
                if (attribute.DataType.Type == EntityAttributeDataType.Lookup)
                {
                    app.App.Labels.Add(new LabelViewModel(new Label() { Key = attribute.Name + "LookupLabel", Value = attribute.Label }));
                    app.App.Labels.Add(new LabelViewModel(new Label() { Key = attribute.Name + "LookupDescription", Value = attribute.Description }));
                    app.App.LookupLists.Add(new LookupListViewModel(new LookupList()
                    {
                        Name = attribute.Name + "Lookup",
                        Label = "[" + attribute.Name + "LookupLabel]",
                        Description = "[" + attribute.Name + "LookupDescription]",
                        ConfigurationDisabled = false,
                    }));
                }
            }

            var ds = new DataSourceViewModel(new DataSource()
            {
                Name = EntityName + "Data",
            });

            // The data source selects every attribute, OutwardReferences included, each by the
            // composite of entity name and attribute name.
            foreach (var attribute in this.GetChildren<EntityAttributeViewModel>())
            {
                var selectAttr = new App.DataSource.Select.AttributeViewModel(new Select()
                {
                    Name = ObjectNameHelper.CreateCompositeObjectName(EntityName, attribute.Name),
                });
                ds.Attributes.Add(selectAttr);

                if (attribute.DataType.Type == EntityAttributeDataType.Reference)
                {
                    // Reference selects get a select template: a composite template name is kept,
                    // and a plain one is prefixed with the application name.
                    selectAttr.SelectTemplate = new SelectTemplateViewModel(new SelectTemplate()
                    {
                        Ref = ObjectNameHelper.IsCompositeName(attribute.DataType.SelectTemplate) ? attribute.DataType.SelectTemplate : ObjectNameHelper.CreateCompositeObjectName(app.ApplicationName, attribute.DataType.SelectTemplate),
                        DefaultMode = attribute.DataType.DefaultMode,
                    });

                    // This one data-type name always gets Summary mode, whatever its data type
                    // set.
                    if (attribute.DataType.Name == "alnevan_Address.Address")
                    {
                        selectAttr.DefaultMode = alnevan.galnelio.data.DefaultModeType.Summary;
                    }
                }
            }

            ds.Parameters.Add(new ParameterViewModel(new Parameter()
            {
                Name = "Id",
            }));

            // Rows are filtered to those whose entity Id equals the Id parameter added above.
            ds.Where.Add(new ConditionalViewModel(new Conditional()
            {
                Type = alnevan.galnelio.condition.ConditionalType.Attribute,
                Name = ObjectNameHelper.CreateCompositeObjectName(EntityName, "Id"),
                Operator = alnevan.galnelio.condition.OperatorType.Equals,
                Parameter = "Id"
            }));

            ds.Access = DataSourceAccessType.Write;

            // The source reads this application's entity by composite name, aliased by the plain
            // entity name.
            ds.From.EntityDef = ObjectNameHelper.CreateCompositeObjectName(app.ApplicationName, EntityName);
            ds.From.Name = ObjectNameHelper.CreateCompositeObjectName(app.ApplicationName, EntityName);
            ds.From.Type = FromSourceType.Entity;
            ds.From.Alias = EntityName;

            // The data source is stored through a LegacyDataSource wrapper under its "DataSource"
            // property before being added.
            DynamicViewModel<LegacyDataSource> ldsvm = new DynamicViewModel<LegacyDataSource>(new LegacyDataSource());
            ldsvm.SetPropertyValue("DataSource", ds);
            app.App.DataSources.Children.Add(ldsvm);

            // The select template is named after the entity and lists every attribute by plain
            // name, in the current row order.
            var st = new SelectTemplateViewModel(new SelectTemplate { Name = EntityName ?? "" });
            foreach (var attribute in this.GetChildren<EntityAttributeViewModel>())
            {
                st.Attributes.Add(new App.DataSource.Select.AttributeViewModel(new Select { Name = attribute.Name }));
            }

            app.App.SelectTemplates.Add(st);
        }

        public void Persist(XElement element)
        {
            // Scalar fields become XML attributes, and each child row writes its own nested
            // element.
            var node = new XElement("AddEntity");

            node.AddAttribute("EntityName", EntityName);
            node.AddAttribute("EntityLabel", EntityLabel);
            node.AddAttribute("EntityDescription", EntityDescription);
            node.AddAttribute("IsConfigurable", IsConfigurable);
            node.AddAttribute("IsPrimary", IsPrimary);
            node.AddAttribute("UseReferences", UseReferences);

            foreach (var child in this.GetChildren<IHandleXml>())
            {
                child.Persist(node);
            }

            element.Add(node);
        }

        public void Hydrate(XElement element)
        {
            // EntityName is set before EntityLabel so the label setter can fall back to the name.
            // An empty stored name is skipped (the field starts empty), since the setter throws on it.
            var entityName = element.GetString("EntityName", string.Empty);
            if (!string.IsNullOrEmpty(entityName))
            {
                EntityName = entityName;
            }
            EntityLabel = element.GetString("EntityLabel", string.Empty);
            EntityDescription = element.GetString("EntityDescription", string.Empty);
            // When these values are absent, IsConfigurable reads as false and IsPrimary as true.
            IsConfigurable = element.GetBool("IsConfigurable", false);
            IsPrimary = element.GetBool("IsPrimary", true);
            // The field is set directly, skipping UpdateReferences; a stored OutwardReferences row
            // is read below, and going through the setter would add a second one.
            _useReferences = element.GetBool("UseReferences", false);
            NotifyOfPropertyChange(() => UseReferences);

            // Earlier rows are discarded and rebuilt from EntityAttribute elements in their stored
            // order.
            Children.Clear();

            foreach (var child in element.Elements())
            {
                if (child.Name == "EntityAttribute")
                {
                    var attribute = new EntityAttributeViewModel();
                    attribute.Hydrate(child);
                    // A stored OutwardReferences row always gets back the same fixed data type
                    // that UpdateReferences gives it, whatever was saved.
                    if (attribute.Name == "OutwardReferences")
                    {
                        attribute.DataType = new EntityAttributeViewModel.DataTypeInfo()
                        {
                            Type = EntityAttributeDataType.Reference,
                            SelectTemplate = "alnevan_Reference.Reference",
                            Name = "alnevan_Reference.alnevan_ReferenceBase",
                            Label = "Reference (Entity)"
                        };
                    }
                    Children.Add(attribute);
                    attribute.PropertyChanged += OnAttributePropertyChanged;
                }
            }
        }

        /// <summary>
        /// Passes the all-hydrated signal on to each attribute row.
        /// </summary>
        public void AllHydrated()
        {
            foreach (var child in this.GetChildren<EntityAttributeViewModel>())
            {
                child.AllHydrated();
            }
        }
    }
}
